/// <summary>
/// 房间延迟测试: 进入房间后发心跳, 每收到一次回包 (TimeSynchronization.RoomDelay 更新) 隔 GameDefine.CONFIG_HEART_BEAT 秒再发下一次
/// </summary>
public class TestDelayMgr
{
    private static TestDelayMgr m_instance;

    private int m_nTimerID = 0;

    public static TestDelayMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TestDelayMgr();
        }
        return m_instance;
    }

    public void InitCallBack()
    {
        // Removing first means repeated InitCallBack calls still leave just one subscription.
        TimeSynchronization.m_eventRoomDelay -= OnRoomDelay;
        TimeSynchronization.m_eventRoomDelay += OnRoomDelay;
    }

    public void ResetCallBack()
    {
        TimeSynchronization.m_eventRoomDelay -= OnRoomDelay;
        StopTimer();
    }

    public void StartTest()
    {
        // Only the first heartbeat is sent here; later ones are scheduled by OnRoomDelay.
        StopTimer();
        ServerMsgMgr.Instance().HeartBeat();
    }

    private void OnRoomDelay(float fDelay)
    {
        // Each reply cancels any pending timer and schedules one heartbeat. The loop goes on only
        // while replies keep arriving, and a beat is sent only in the game state.
        StopTimer();
        m_nTimerID = Timer.Instance().AddTimer(GameDefine.CONFIG_HEART_BEAT, false, () =>
        {
            // The ID is cleared first, so a later StopTimer does not remove a timer that has
            // already fired.
            m_nTimerID = 0;
            if (GameStateMgr.Instance().CurrentGameState == eGameState.eGameState_Game)
            {
                ServerMsgMgr.Instance().HeartBeat();
            }
        }, eTimerType.eTimerType_InRoom);
    }

    private void StopTimer()
    {
        if (m_nTimerID != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID);
            m_nTimerID = 0;
        }
    }
}
