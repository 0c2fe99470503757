/*
 * Builds the main ball's skill requests. Split and spit return message objects aimed along the
 * owning player's ForceDir, or null when the ball weighs too little. Blast, fire and thunder
 * collect the IDs of enemy balls in reach and pass them, with this ball's ID and position, to
 * ServerMsgMgr. m_roomBall must be set before any call, since every method reads it.
 */
using UnityEngine;
using System.Collections.Generic;
using msg_class;

/// <summary>
/// 主角球的技能: 分裂、吐孢子的请求数据, 以及爆破/火焰/雷电对范围内敌方球的释放
/// </summary>
public class SkillComponent : MonoBehaviour
{
    public MainRoomBall m_roomBall;

    public void Initialize()
    {
        // 技能数据都在使用时从球和玩家身上取, 这里没有要重置的状态
    }

    /// <summary>
    /// 分裂: 重量够的球向摇杆方向分出一个球
    /// </summary>
    public skill_ball UseDivision()
    {
        // A light ball gets null rather than an empty request, so the caller must check for null
        // before sending.
        if (m_roomBall.GetWeight() < GameDefine.SPLIT_WEIGHT)
        {
            return null;
        }
        skill_ball data = new skill_ball();
        data.ballid = m_roomBall.BallID;
        // Half the diameter is added so the target lies DIVISION_DISTANCE beyond the ball's edge,
        // not its centre.
        data.targetballpos.Add(TargetPos(GameDefine.DIVISION_DISTANCE + m_roomBall.Diameter / 2));
        return data;
    }

    /// <summary>
    /// 吐孢子: 重量够的球向摇杆方向吐出一个孢子
    /// </summary>
    public spit_ball UseSpitSpore()
    {
        if (m_roomBall.GetWeight() < GameDefine.SPIT_WEIGHT)
        {
            return null;
        }
        spit_ball data = new spit_ball();
        data.ballid = m_roomBall.BallID;
        data.ballpos = new pos(transform.position.x, transform.position.y);
        data.targetballpos = TargetPos(GameDefine.SPIT_FLY_DISTANCE + m_roomBall.Diameter / 2);
        return data;
    }

    public void UseBlastSkill()
    {
        ServerMsgMgr.Instance().UseSkillBlastEnemy(m_roomBall.BallID, transform.position, FindEnemyBalls());
    }

    public void UseFireSkill()
    {
        ServerMsgMgr.Instance().UseSkillFireEnemy(m_roomBall.BallID, transform.position, FindEnemyBalls());
    }

    public void UseThunderSkill()
    {
        ServerMsgMgr.Instance().UseThunderSkillEnemy(m_roomBall.BallID, transform.position, FindEnemyBalls());
    }

    /// <summary>
    /// For example, ForceDir (3,4) normalizes to (0.6,0.8), and a distance of 10 from (5,5) gives
    /// (11,13) before clamping to the scene. A zero direction falls back to the right. The cast
    /// needs the owner to be a MainRoomPlayer.
    /// </summary>
    private pos TargetPos(float fDistance)
    {
        Vector2 dir = ((MainRoomPlayer)m_roomBall.RoomPlayer).ForceDir;
        if (dir.magnitude <= 0)
        {
            dir = Vector2.right;
        }
        dir.Normalize();
        pos p = new pos();
        p.posx = Mathf.Clamp(transform.position.x + dir.x * fDistance, 0, GameDefine.SCENE_WITH);
        p.posy = Mathf.Clamp(transform.position.y + dir.y * fDistance, 0, GameDefine.SCENE_HEIGHT);
        return p;
    }

    /// <summary>
    /// 技能范围(技能作用半径 + 自身半径)内的敌方球
    /// </summary>
    private List<ushort> FindEnemyBalls()
    {
        List<ushort> listBalls = new List<ushort>();
        RoomPlayer self = m_roomBall.RoomPlayer;
        Protoskill skill = self.Skill;
        if (skill == null)
        {
            return listBalls;
        }
        float fRange = skill.targetarea + m_roomBall.Diameter / 2;
        Vector2 v2Self = new Vector2(transform.position.x, transform.position.y);
        foreach (KeyValuePair<ushort, RoomBall> pair in RoomBallMgr.Instance().GetAllRoomBall())
        {
            RoomBall ball = pair.Value;
            // Unowned balls, this player's own balls and balls of the same faction are skipped.
            if (ball == null || ball.RoomPlayer == null || ball.RoomPlayer == self || self.SameFaction(ball.RoomPlayer.FactionID))
            {
                continue;
            }
            Vector2 v2Ball = new Vector2(ball.transform.position.x, ball.transform.position.y);
            // Reach is counted edge to edge. With targetarea 5, own diameter 4 and an enemy of
            // diameter 6 whose centre is 9 away, 9 − 3 = 6 ≤ 5 + 2, so it is hit.
            if (Vector2.Distance(v2Self, v2Ball) - ball.Diameter / 2 <= fRange)
            {
                listBalls.Add(ball.BallID);
            }
        }
        return listBalls;
    }
}
