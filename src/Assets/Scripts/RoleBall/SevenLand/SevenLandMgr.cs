/*
 * Holds the seven-day login activity state: start and end times, make-up cost, and each reward's
 * claim state by reward id. InitData replaces everything with the server's data, HaveGetReward
 * marks one reward claimed, and both fire m_eventLandRewardStateChange. Reset clears the data
 * without firing the event.
 */
using System.Collections.Generic;

/// <summary>
/// 七日登陆: 活动时间, 每一天奖励的领取状态, 补签的花费
/// </summary>
public class SevenLandMgr
{
    public delegate void EventLandRewardStateChange();

    public EventLandRewardStateChange m_eventLandRewardStateChange;

    // 补签一天需要的钻石
    public uint ResignMoney = 0;

    private static SevenLandMgr m_instance;

    private uint m_uStartTime = 0;
    private uint m_uEndTime = 0;
    private Dictionary<int, eSevenLandState> m_dicState = new Dictionary<int, eSevenLandState>();

    public static SevenLandMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new SevenLandMgr();
        }
        return m_instance;
    }

    public void Init()
    {
        Reset();
    }

    public void Reset()
    {
        m_uStartTime = 0;
        m_uEndTime = 0;
        ResignMoney = 0;
        m_dicState.Clear();
    }

    /// <summary>
    /// 服务器下发的七日登陆数据 (init_sevenland_s2c)
    /// </summary>
    public void InitData(uint uStartTime, uint uEndTime, List<msg_class.sevenland_reward> listRewards, uint uResignMoney)
    {
        m_uStartTime = uStartTime;
        m_uEndTime = uEndTime;
        ResignMoney = uResignMoney;
        m_dicState.Clear();
        for (int i = 0; i < listRewards.Count; ++i)
        {
            // The server's numeric state is cast directly to the enum. A repeated rewardid keeps
            // the last entry.
            m_dicState[listRewards[i].rewardid] = (eSevenLandState)listRewards[i].state;
        }
        NotifyChange();
    }

    /// <summary>
    /// 某一天的奖励已领取 (签到或补签成功)
    /// </summary>
    public void HaveGetReward(int nID)
    {
        // Adds the id if it was not listed, so any id can be marked claimed.
        m_dicState[nID] = eSevenLandState.eSevenLandState_already;
        NotifyChange();
    }

    public eSevenLandState GetLandState(int nID)
    {
        eSevenLandState eState = eSevenLandState.eSevenLandState_not;
        m_dicState.TryGetValue(nID, out eState);
        return eState;
    }

    public string GetActiveTimeStamp()
    {
        // Shows the active period as start and end, each formatted to the minute by GameDefine,
        // joined with " - ".
        return GameDefine.GetDateTimeShortToMinute(m_uStartTime) + " - " + GameDefine.GetDateTimeShortToMinute(m_uEndTime);
    }

    /// <summary>
    /// Fires only when at least one listener is attached.
    /// </summary>
    private void NotifyChange()
    {
        if (m_eventLandRewardStateChange != null)
        {
            m_eventLandRewardStateChange();
        }
    }
}
