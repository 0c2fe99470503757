/*
 * MainRoomPlayer subclass for a player who is only watched. Every frame it marks the centre and
 * bounds dirty before the base update, so they are recomputed each time. Action methods such as
 * splitting, spitting, skills and sending cached elements have empty bodies here, so this player
 * does nothing when they are called.
 */
using UnityEngine;

//玩家数据类
public class ObserveredPlayer : MainRoomPlayer
{


    void Start()
    {
    }

    protected override void Update()
    {
        // Forces MainRoomPlayer to recompute the centre and rect on every frame rather than only
        // when its own code marks them dirty.
        m_bCenterDirty = true;
        m_bRectDirty = true;
        base.Update();
    }

    //创建球
    public override RoomBall CreateBall(ushort ballID)
    {
        RoomBall rb = base.CreateBall(ballID);

        return rb;
    }

    //删除球
    public override void DeleteBall(ushort ballID)
    {
        base.DeleteBall(ballID);
    }

    protected override void BallWeight(ushort ballID, float w)
    {
        base.BallWeight(ballID, w);
    }

    //OVERRIDE主体玩家操作相关
    public override void SendCacheElement()
    {

    }

    public override void UseDivision()
    {
    }

    public override void UseSpitSpore()
    {
    }

    public override void UseVestmentSkill()
    {
    }

    public override void CloseVestmentSkill()
    {
    }

    public override void RealyUseSkill(eSkillType skillType, ushort nSkillID, ushort ballID)
    {
    }
}
