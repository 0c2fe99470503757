// 解析服务器广播的技能结果, 交给房间里的玩家表现
public class SkillParsing
{
    // 加速技能: 主玩家释放时已在本地表现, 其他玩家在其主球上播放技能表现
    public static void SpeedAdd(ulong uPlayerID, byte uSkillID)
    {
        if (uPlayerID == AccountInfoMgr.Instance().PlayerID)
        {
            return;
        }
        // An unknown player id, or a player whose main ball is not in RoomBallMgr, ends the call
        // with no effect.
        RoomPlayer player = RoomPlayerMgr.Instance().GetRoomPlayer(uPlayerID);
        if (player == null)
        {
            return;
        }
        RoomBall ball = RoomBallMgr.Instance().GetRoomBall(player.MainBallID);
        if (ball == null)
        {
            return;
        }
        ball.UseHandUpSkill(uSkillID);
    }

    // 隐身技能: state 为 1 进入隐身, 0 退出; hidingtime 为渐变时长(毫秒)
    public static void HidingState(ulong uPlayerID, byte uSkillID, byte uState, uint uHidingTime, float fWeaken, float fLoseSpeed)
    {
        // Unlike SpeedAdd, this does not skip the local player.
        RoomPlayer player = RoomPlayerMgr.Instance().GetRoomPlayer(uPlayerID);
        if (player == null)
        {
            return;
        }
        // Only state 1 enters hiding; any other value leaves it. Milliseconds become seconds, so
        // 1500 gives 1.5.
        player.SetHideState(uState == 1, uHidingTime / 1000f, fWeaken, fLoseSpeed);
    }
}
