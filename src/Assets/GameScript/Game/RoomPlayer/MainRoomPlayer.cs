/*
 * Holds the local player's steering state and merge bookkeeping. SetForce and StopForce store a
 * direction and a strength, and GetTargetPosition projects them ahead of the player's bounds.
 * m_dicMerge records which ball is being absorbed into which. Balls created here are tagged and
 * layered as main-player balls, which MainRoomBall's trigger handlers match by tag. The skill and
 * eat hooks at the end are empty virtual methods.
 */
using System.Collections.Generic;
using UnityEngine;
using msg_class;


/// <summary>
/// Parameters of a pending skill use: the ball, the skill ID and type, and a delay that defaults to
/// 0.1.
/// </summary>
public class SkillHandUpData
{
    public ushort m_nMainBallID;
    public ushort m_nSkillID;
    public eSkillType m_eSkillType;
    public float m_fDelayTime = 0.1f;

}

public class MainRoomPlayer : RoomPlayer
{
    private float m_fforceStrength = 0;//移动力量[0-1]
    private Vector2 m_forceDir = Vector2.one;//施加力的方向

    protected SkillHandUpData m_skillHandUpData = null;

    protected float m_fMergeCD = GameDefine.MergePublicCD;//所有分身公共Merge cd
    protected Dictionary<ushort,ushort> m_dicMerge = new Dictionary<ushort,ushort>();//BallID->BallID  beEaten   ball
    public override bool Die
    {
        get{ return m_bIsDie; }
        // Setting true also ends the hide state. Any assignment, true or false, sets force
        // strength to zero.
        set{
            m_bIsDie = value;
            if (m_bIsDie) {
                SetHideState(false, 1.0F, 0.0F, 1.0F);  //播放隐藏结束
            }
            StopForce();
        }
    }
    public Vector2 ForceDir 
    {
        get{ return m_forceDir; }
        set {
            if (m_forceDir!=value) {
                m_forceDir = value;
            }
        }
    }
    public float ForceStrength 
    {
        get{ return  m_fforceStrength; }
        set{ 
            if (m_fforceStrength!=value) {
                m_fforceStrength = value;
            }
        }
    }
	public bool CanMerge{ get { return m_fMergeCD <= 0; } }
	/// <summary>
	/// True only when the player's skill is the hide type and the player is not hidden. No skill,
	/// or any other type, gives false.
	/// </summary>
	public bool SwhitchSkillOpen {
		get {
			if (Skill == null) {
				return false;
			}
			eSkillType type = (eSkillType)Skill.skilltype;
			switch (type) {
			case eSkillType.eSkillType_Hide : {
					return !HideState;
				}
			default: {
					break;
				}
			}
			return false;
		}
	}


  	public void SetForce(Vector2 dir,float fForce)
    {
        ForceDir = dir;
        ForceStrength = fForce;
    }
    public void StopForce()
    {
        ForceStrength = 0;
    }
    public Vector2 GetTargetPosition()
    {
        // The offset length is the larger side of Rect plus 20, times strength, times ForceDir as
        // stored (not normalized). Example: center (100,50), Rect 40x30, dir (1,0) and strength
        // 0.5 give 100 + 60*0.5, so (130,50).
        Vector2 targetPos = new Vector2(Center.x,Center.y) + ForceDir * (Mathf.Max(Rect.width,Rect.height)+20) * ForceStrength;
        return targetPos;
    }
    void Awake()
    {
       
    }
    protected override void Update()
    {
        base.Update();
    }
    public bool AddMerge(ushort beEatenBall,ushort ballID)
    {
        // The pair is rejected when either ID is already a key, so a ball being absorbed cannot be
        // added again or start absorbing another. Values are not checked.
        if (m_dicMerge.ContainsKey(beEatenBall)) {
            return false;
        }
        if (m_dicMerge.ContainsKey(ballID)) {
            return false;
        }
        m_dicMerge.Add(beEatenBall,ballID);
        return true;
    }
    public void RemoveMerge(ushort beEatenBall,ushort ballID)
    {
        // Removes the entry only when the stored partner matches, so a call naming a different
        // pair leaves it in place.
        if (m_dicMerge.ContainsKey(beEatenBall) && m_dicMerge[beEatenBall]==ballID) {
            m_dicMerge.Remove(beEatenBall);
        }
    }

    public override RoomBall CreateBall(ushort ballID)
    {
        RoomBall roomBall = base.CreateBall(ballID);
        // The tag and layer set here are what MainRoomBall's TAG_MAINPLAYER trigger branches
        // match.
        roomBall.gameObject.tag = GameDefine.TAG_MAINPLAYER;
        roomBall.gameObject.layer = LayerMask.NameToLayer(GameDefine.MAINPLAYER_LAYER);
        return roomBall;
    }

    public override void DeleteBall(ushort ballID)
    { base.DeleteBall(ballID); }

    protected override void BallWeight(ushort ballID, float w)
    { base.BallWeight(ballID,w); }

    public virtual void SendCacheElement() { }
    public virtual void UseDivision() {}
    public virtual void UseSpitSpore() {}
    public virtual void UseVestmentSkill() {}
    public virtual void CloseVestmentSkill() {}
    public virtual void RealyUseSkill(eSkillType skillType, ushort nSkillID, ushort ballID) { }
}
