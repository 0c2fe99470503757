/*
 * Drives the local player's balls in a room. Each frame it runs the base update, sends cached
 * eaten-element IDs every half second, fires a delayed hand-up skill once its delay runs out, and
 * tries merges when the merge cooldown expires. Each physics step it reports balls whose force
 * direction changed, with their current position and a target projected along the force. Deleting
 * a ball or changing its weight recomputes the main ball and the vestment skill flag. The Use…
 * overrides send skill messages and play animation and audio. Blast, fire and thunder store a
 * SkillHandUpData that RealyUseSkill completes after the delay.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using msg_class;

public class RealMainPlayer : MainRoomPlayer
{
    /// <summary>
    /// Rebuilt on every flush and sent as a single message.
    /// </summary>
    private List<eatball> m_listEatCacheBalls = new List<eatball>();
    /// <summary>
    /// Flush interval in seconds, shared by every instance.
    /// </summary>
    private static float m_fCacheElementTime = 0.5f;

    private List<ball_posinfo> m_listCurrentPos = new List<ball_posinfo>();
    private List<ball_posinfo> m_listPos = new List<ball_posinfo>();
    /// <summary>
    /// Keeps each skin needling ID from being listed twice in one spit.
    /// </summary>
    private Dictionary<UInt16, UInt16> m_tempSpitSkinNeedling = new Dictionary<ushort, ushort>();
    private List<spit_ball> listSpitBalls = new List<spit_ball>();

    /// <summary>
    /// Reused move records so that FixedUpdate does not allocate. Each dirty ball takes two
    /// entries, so the 32 entries cover 16 dirty balls per step.
    /// </summary>
    private ball_posinfo[] m_ballPosPoolData = new ball_posinfo[32];
    /// <summary>
    /// Index of the next free pool entry; CheckBallMove resets it to 0 on each step.
    /// </summary>
    private int m_nPoolDataPos;

    private float m_fSendElementCacheTimer = 0;
    private bool m_bVestSkillActive;
    private void Awake()
    {
        // Fills the pool before the first FixedUpdate reads it.
        for (int i = 0; i < m_ballPosPoolData.Length; i++)
        {
            m_ballPosPoolData[i] = new ball_posinfo();
        }
    }
    protected override void Update()
    {
        m_bCenterDirty = true;
        m_bRectDirty = true;
        base.Update();
        UpDataSendCache();
        UpdateSkillHandUp();
        UpdateMergeCD();
    }

    private void FixedUpdate()
    {
        CheckBallMove();
    }

    /// <summary>
    /// The cooldown counts down, and at zero or below the merge pass runs and the cooldown is reset
    /// to MergePublicCD. At most one merge pass runs per cooldown period.
    /// </summary>
    private void UpdateMergeCD()
    {
        m_fMergeCD -= Time.fixedDeltaTime;
        if (m_fMergeCD <= 0)
        {
            ExeMerge();
            ResetMerge();
        }
    }

    private void ResetMerge()
    {
        m_fMergeCD = GameDefine.MergePublicCD;
    }

    /// <summary>
    /// When the delay reaches zero, the skill fires only if the main ball is still the one that
    /// started it. The data is cleared either way, so a change of main ball cancels the skill.
    /// </summary>
    private void UpdateSkillHandUp()
    {
        if (m_skillHandUpData != null)
        {
            m_skillHandUpData.m_fDelayTime -= Time.deltaTime;
            if (m_skillHandUpData.m_fDelayTime <= 0)
            {
                if (MainBallID == m_skillHandUpData.m_nMainBallID)
                {
                    RealyUseSkill(m_skillHandUpData.m_eSkillType, m_skillHandUpData.m_nSkillID, m_skillHandUpData.m_nMainBallID);
                }
                m_skillHandUpData = null;
            }
        }
    }

    /// <summary>
    /// AddSpeed takes effect at once in UseAddSpeed, so it has nothing to do here. Types not listed
    /// are ignored.
    /// </summary>
    public override void RealyUseSkill(eSkillType skillType, ushort nSkillID, ushort ballID)
    {
        switch (skillType)
        {
            case eSkillType.eSkillType_AddSpeed:
                {

                    break;
                }
            case eSkillType.eSkillType_Blast:
                {
                    UseBlastEnemy();
                    break;
                }
            case eSkillType.eSkillType_Fire:
                {
                    UseFireEnemy();
                    break;
                }
            case eSkillType.eSkillType_Thunder:
                {
                    UseThunderEnemy();

                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Looks for pairs of the player's MainRoomBalls in physical contact and merges the lighter
    /// ball into the heavier one. The pass returns after the first merge that succeeds, so at most
    /// one merge happens per cooldown.
    /// </summary>
    private void ExeMerge()
    {
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall myBall = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (myBall == null)
            {
                continue;
            }
            if (myBall.GetType() != typeof(MainRoomBall))
            {
                continue;
            }
            Dictionary<UInt16, UInt16> enterDic = ((MainRoomBall)myBall).DicPhysicEnterBalls;

            foreach (KeyValuePair<UInt16, UInt16> pair in enterDic)
            {
                RoomBall otherBall = RoomBallMgr.Instance().GetRoomBall(pair.Key);
                if (otherBall == null)
                {
                    continue;
                }
                if (otherBall.GetType() != typeof(MainRoomBall))
                {
                    continue;
                }
                // A pair is skipped only when neither ball can merge; one willing ball is enough.
                if (!((MainRoomBall)otherBall).CanMerge && !((MainRoomBall)myBall).CanMerge)
                {
                    continue;
                }
                // Centers must be within the larger radius. With radii 1.0 and 1.5, a distance of
                // 1.2 merges and 1.6 does not.
                if (Vector2.Distance(new Vector2(myBall.transform.position.x, myBall.transform.position.y),
                    new Vector2(otherBall.transform.position.x, otherBall.transform.position.y))
                    <= Mathf.Max(myBall.Radius, otherBall.Radius))
                {
                    // On equal weights the else branch runs, so otherBall merges into myBall.
                    if (myBall.GetWeight() < otherBall.GetWeight())
                    {
                        if (((MainRoomBall)myBall).m_mergeComponent.MergeMeToOther(otherBall.BallID))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (((MainRoomBall)otherBall).m_mergeComponent.MergeMeToOther(myBall.BallID))
                        {
                            return;
                        }
                    }
                }
            }
        }
    }

    private ball_posinfo GetPoolData()
    {
        if (m_nPoolDataPos >= 32)
        {
            Debug.Log("Can not Get PoolData");
        }

        return m_ballPosPoolData[m_nPoolDataPos++];
    }

    /// <summary>
    /// Runs only in the game state while alive. For each ball whose force direction changed, it
    /// records the current position and a target of position plus force times BALLMOVETARGETTIME. A
    /// ball at (10, 5) with force (2, 0) gets the target (10 + 2·T, 5).
    /// </summary>
    private void CheckBallMove()
    {
        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Game)
        {
            return;
        }
        if (Die)
        {
            return;
        }
        m_listCurrentPos.Clear();
        m_listPos.Clear();
        m_nPoolDataPos = 0;
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall myBall = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (myBall == null)
            {
                continue;
            }
            if (myBall.GetType() != typeof(MainRoomBall))
            {
                continue;
            }
            if (myBall.CurrentForceDirDirty)
            {
                ball_posinfo posInfo = GetPoolData();
                posInfo.ballid = myBall.BallID;
                posInfo.posx = myBall.transform.position.x;
                posInfo.posy = myBall.transform.position.y;

                m_listCurrentPos.Add(posInfo);

                ball_posinfo posInfo2 = GetPoolData();
                posInfo2.ballid = myBall.BallID;
                posInfo2.posx = myBall.transform.position.x + ((MainRoomBall)myBall).CurrentForce.x * GameDefine.BALLMOVETARGETTIME;
                posInfo2.posy = myBall.transform.position.y + ((MainRoomBall)myBall).CurrentForce.y * GameDefine.BALLMOVETARGETTIME;

                m_listPos.Add(posInfo2);
                // Clearing the flag means an unchanged ball is not reported again on the next
                // step.
                myBall.CurrentForceDirDirty = false;
            }
        }

        // A message goes out only when at least one ball changed.
        if (m_listPos.Count > 0)
        {
            ServerMsgMgr.Instance().BallMove(m_listCurrentPos, m_listPos);
        }
    }

    /// <summary>
    /// Accumulates frame time and flushes once it reaches 0.5 s.
    /// </summary>
    private void UpDataSendCache()
    {
        m_fSendElementCacheTimer += Time.deltaTime;
        if (m_fSendElementCacheTimer >= m_fCacheElementTime)
        {
            SendCacheElement();
        }
    }

    /// <summary>
    /// Builds one eatball per ball with a non-empty element cache, sends all of them in one
    /// message, then resets the timer and clears each reported cache. Balls with empty caches are
    /// skipped and their caches are not cleared.
    /// </summary>
    public override void SendCacheElement()
    {
        m_listEatCacheBalls.Clear();
        List<MainRoomBall> ballsList = new List<MainRoomBall>();
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall myBall = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (myBall == null || myBall.GetType() != typeof(MainRoomBall))
            {
                continue;
            }
            List<UInt16> listEat = ((MainRoomBall)myBall).GetElementCache();
            if (listEat.Count == 0)
            {
                continue;
            }
            eatball ball = new eatball();
            ball.eatballid = m_listBalls[i];
            ball.targetballids = listEat;
            m_listEatCacheBalls.Add(ball);

            ballsList.Add((MainRoomBall)myBall);
        }

        if (m_listEatCacheBalls.Count > 0)
        {
            ServerMsgMgr.Instance().EatMoreElement(m_listEatCacheBalls);
        }

        // The timer is reset even when nothing was sent, which restarts the half-second window.
        m_fSendElementCacheTimer = 0;

        for (int i = 0; i < ballsList.Count; i++)
        {
            ballsList[i].ClearElementCache();
        }
    }

    /// <summary>
    /// Finds the heaviest ball; on equal weights the first one in the list wins because the
    /// comparison is strict. The main ball switches only if the candidate is at least 1.3 times the
    /// current main ball's weight. With a current weight of 100, a 125 candidate does not take over
    /// and a 130 candidate does, and the server is told. A missing current ball counts as weight 0,
    /// so any different heaviest ball takes over.
    /// </summary>
    private void ComputeMainBall()
    {
        UInt16 nMainBallID = 0;
        float fSumVal = 0.0f;
        float fCurrentVal = 0;
        RoomBall mainBall = RoomBallMgr.Instance().GetRoomBall(MainBallID);
        if (mainBall != null)
        {
            fCurrentVal = mainBall.GetWeight();
        }

        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (ball != null && ball.GetWeight() > fSumVal)
            {
                nMainBallID = ball.BallID;
                fSumVal = ball.GetWeight();
            }
        }
        if (fSumVal >= fCurrentVal * 1.3f && MainBallID != nMainBallID)
        {
            MainBallID = nMainBallID;
            ServerMsgMgr.Instance().SetMainBall(MainBallID);

        }

        CheckSkillActive();
    }


    /// <summary>
    /// Applies a 50-point band below the vestment weight. With a vestment weight of 500, a
    /// SumWeight of 510 activates the skill, a drop to 470 keeps it active, and a drop to 440 turns
    /// it off. Rising from 440 to 480 keeps it off. The event fires on every call, not only when
    /// the state changes.
    /// </summary>
    private void CheckSkillActive()
    {
        if (Vestment == null)
        {
            return;
        }
        if (SumWeight > Vestment.weight)
        {
            m_bVestSkillActive = true;
        }
        else if (SumWeight > (Vestment.weight - 50))
        {
            if (m_bVestSkillActive)
            {
                m_bVestSkillActive = true;
            }
            else
            {
                m_bVestSkillActive = false;
            }
        }
        else
        {
            m_bVestSkillActive = false;
        }

        if (m_eventSkillActive != null)
        {
            m_eventSkillActive(m_bVestSkillActive);
        }
    }
    #region UseSkillVestment
    /// <summary>
    /// The speed request is sent at once. The hand-up animation plays only when the skill proto
    /// exists and the main ball is found, and no delayed data is stored.
    /// </summary>
    private void UseAddSpeed()
    {
        ServerMsgMgr.Instance().UseSkillAddSpeed(MainBallID);


        Protoskill proto = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get(Skill.id);
        if (proto != null)
        {
            RoomBall myBall = RoomBallMgr.Instance().GetRoomBall(MainBallID);
            if (myBall != null)
            {
                myBall.UseHandUpSkill(Skill.id);
            }
        }
    }

    /// <summary>
    /// The proto delay is in milliseconds; a delay of 1500 waits 1.5 s in UpdateSkillHandUp before
    /// RealyUseSkill runs.
    /// </summary>
    private void UseActiveSkillHandUp()
    {
        if (Skill == null)
        {
            return;
        }
        
        ServerMsgMgr.Instance().UseSkillHandUp(PlayerID, MainBallID, (ushort)Skill.id);

        Protoskill proto = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get(Skill.id);
        if (proto != null)
        {
            RoomBall myBall = RoomBallMgr.Instance().GetRoomBall(MainBallID);

            if (myBall != null)
            {
                myBall.UseHandUpSkill(Skill.id);

                m_skillHandUpData = new SkillHandUpData();
                m_skillHandUpData.m_nMainBallID = MainBallID;
                m_skillHandUpData.m_nSkillID = (UInt16)Skill.id;
                m_skillHandUpData.m_fDelayTime = proto.delaytime / 1000.0f;
                m_skillHandUpData.m_eSkillType = (eSkillType)Skill.skilltype;
            }
        }
    }

    /// <summary>
    /// Fires the blast through the main ball's skill component; it does nothing if the ball or its
    /// component is missing.
    /// </summary>
    private void UseBlastEnemy()
    {
        RoomBall myBall = RoomBallMgr.Instance().GetRoomBall(MainBallID);
        if (myBall == null)
        {
            return;
        }
        if (myBall.m_skillComponent == null)
        {
            return;
        }
        myBall.m_skillComponent.UseBlastSkill();
    }

    //技能-火焰
    private void UseFireEnemy()
    {
        RoomBall myBall = RoomBallMgr.Instance().GetRoomBall(MainBallID);
        if (myBall == null)
        {
            return;
        }
        if (myBall.m_skillComponent == null)
        {
            return;
        }
        myBall.m_skillComponent.UseFireSkill();
    }

    //技能-雷电
    private void UseThunderEnemy()
    {
        RoomBall myBall = RoomBallMgr.Instance().GetRoomBall(MainBallID);
        if (myBall == null)
        {
            return;
        }
        if (myBall.m_skillComponent == null)
        {
            return;
        }
        myBall.m_skillComponent.UseThunderSkill();
    }

    /// <summary>
    /// The hide message is sent before the proto is checked. A null Skill logs an error and skips
    /// only the audio.
    /// </summary>
    private void UseHide()
    {
        ServerMsgMgr.Instance().UseHidingSkill(true);

        Protoskill proto = Skill;
        if (proto == null)
        {
            Debug.LogError("Can not find Hide Skill");
            return;
        }
        AudioMgr.Instance().PlayAudio(proto.audio);
    }


    /// <summary>
    /// Turns hiding off on the server, plays the skill audio, then closes the skill by ID on every
    /// ball the player still has.
    /// </summary>
    private void CloseUseHide()
    {
        ServerMsgMgr.Instance().UseHidingSkill(false);
        AudioMgr.Instance().PlayAudio(Skill.audio);
        if (Skill == null)
        {
            return;
        }
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (ball != null)
            {
                ball.SkillClose(Skill.id);
            }
        }
    }
    #endregion

    /// <summary>
    /// The tag and layer mark balls as the main player's for lookups and collision filtering.
    /// </summary>
    public override RoomBall CreateBall(ushort ballID)
    {
        RoomBall ball = base.CreateBall(ballID);
        ball.gameObject.tag = GameDefine.TAG_MAINPLAYER;
        ball.gameObject.layer = LayerMask.NameToLayer(GameDefine.MAINPLAYER_LAYER);
        return ball;
    }

    /// <summary>
    /// The main ball and skill flag are recomputed after the base removes the ball, so the deleted
    /// ball is no longer a candidate.
    /// </summary>
    public override void DeleteBall(ushort ballID)
    {
        base.DeleteBall(ballID);
        ComputeMainBall();
    }

    /// <summary>
    /// Recomputed after the base applies the new weight, so the comparison uses current values.
    /// </summary>
    protected override void BallWeight(ushort ballID, float w)
    {
        base.BallWeight(ballID, w);
        ComputeMainBall();
    }

    #region Skill
    /// <summary>
    /// Uses skill proto 1. Splitting stops once the ball count reaches SPLIT_CHILDMAXCOUNT. Each
    /// ball's skill component decides whether that ball splits, and one message covers all balls
    /// that did.
    /// </summary>
    public override void UseDivision()
    {
        Protoskill proto = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get(1);
        if (proto == null)
        {
            Debug.LogError("Can not get Division Skill");
            return;
        }

        if (m_listBalls.Count >= GameDefine.SPLIT_CHILDMAXCOUNT)
        {
            return;
        }

        List<skill_ball> ballsData = new List<skill_ball>();

        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (ball == null || ball.m_skillComponent == null)
            {
                continue;
            }

            skill_ball data = ball.m_skillComponent.UseDivision();
            if (data == null)
            {
                continue;
            }
            ball.PlayAnim(proto.anima);
            ballsData.Add(data);
        }

        if (ballsData.Count > 0)
        {
            ServerMsgMgr.Instance().UseSkill(1, ballsData);
            AudioMgr.Instance().PlayAudio(proto.audio);
        }
    }

    /// <summary>
    /// Uses skill proto 2. Each ball's skill component decides whether it spits. When any ball
    /// spits, nearby skin needling IDs are sent together with the spit data.
    /// </summary>
    public override void UseSpitSpore()
    {
        Protoskill proto = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get(2);
        if (proto == null)
        {
            Debug.LogError("Can not get Division Skill");
            return;
        }
        List<UInt16> ballsData = new List<UInt16>();
        listSpitBalls.Clear();
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (ball == null || ball.m_skillComponent == null)
            {
                continue;
            }
            spit_ball data = ball.m_skillComponent.UseSpitSpore();
            if (data == null)
            {
                continue;
            }

            ball.PlayAnim(proto.anima);

            listSpitBalls.Add(data);
        }

        if (listSpitBalls.Count > 0)
        {
            Dictionary<UInt16, SkinNeedling> dicSkin = SkinNeedlingMgr.Instance().GetAllSkinNeeding();
            m_tempSpitSkinNeedling.Clear();
            // Half-extent of the search box around the player's center. With a rect width of 10 it
            // is about 7.07 plus SPIT_FLY_DISTANCE.
            float fDistanceX = Rect.width / 1.414f + GameDefine.SPIT_FLY_DISTANCE;
            float fDistanceY = Rect.height / 1.414f + GameDefine.SPIT_FLY_DISTANCE;
            foreach (KeyValuePair<UInt16, SkinNeedling> pair in dicSkin)
            {
                float fcX = Mathf.Abs(Center.x - pair.Value.transform.position.x);
                float fcY = Mathf.Abs(Center.y - pair.Value.transform.position.y);
                if ((fcX <= fDistanceX && fcY <= fDistanceY) && !m_tempSpitSkinNeedling.ContainsKey(pair.Value.BallID))
                {
                    m_tempSpitSkinNeedling.Add(pair.Value.BallID, pair.Value.BallID);
                    ballsData.Add(pair.Value.BallID);
                }
            }

            ServerMsgMgr.Instance().UseSpitSkill(listSpitBalls, ballsData);
            AudioMgr.Instance().PlayAudio(proto.audio);
        }
    }

    /// <summary>
    /// AddSpeed and Hide act at once. Blast, fire and thunder go through the delayed hand-up path.
    /// Other skill types do nothing.
    /// </summary>
    public override void UseVestmentSkill()
    {
        if (Skill == null)
        {
            return;
        }

        switch ((eSkillType)Skill.skilltype)
        {
            case eSkillType.eSkillType_AddSpeed:
                {
                    UseAddSpeed();
                    break;
                }
            case eSkillType.eSkillType_Blast:
                {
                    UseActiveSkillHandUp();
                    break;
                }
            case eSkillType.eSkillType_Hide:
                {
                    UseHide();
                    break;
                }
            case eSkillType.eSkillType_Fire:
                {
                    UseActiveSkillHandUp();
                    break;
                }
            case eSkillType.eSkillType_Thunder:
                {
                    UseActiveSkillHandUp();
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Only Hide has a close action; any other skill type returns without effect.
    /// </summary>
    public override void CloseVestmentSkill()
    {
        if (Skill == null)
        {
            return;
        }

        switch ((eSkillType)Skill.skilltype)
        {
            case eSkillType.eSkillType_Hide:
                {

                    CloseUseHide();
                    break;
                }
        }
    }
    #endregion
}
