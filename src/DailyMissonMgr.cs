/*
 * Keeps the daily quest state sent by the server and works out the activity score and reward
 * states from it. InitData replaces all three lists and raises m_eventForcesUpdate; MissionChanged
 * and HaveGetReward apply single updates and raise their own events. GetActiveValue sums the quest
 * table's activevalue over finished quests, GetRewardState compares that score with a reward's
 * threshold, and NeedNotice scans every reward for one that can be claimed.
 */
using System.Collections.Generic;
using msg_class;

/// <summary>
/// 每日任务: 接到的任务, 完成任务累积的活跃度, 活跃度奖励的领取
/// </summary>
public class DailyMissonMgr
{
    public const sbyte QUESTSTATE_FINISH = 1;      // 任务已完成

    private static DailyMissonMgr m_instance = null;

    public delegate void EventRewardStateChange();
    public EventRewardStateChange m_eventRewardStateChange;
    public delegate void EventMissionStateChange(int nID);
    public EventMissionStateChange m_eventMissionStateChange;
    public delegate void EventForcesUpdate();
    public EventForcesUpdate m_eventForcesUpdate;

    private List<qdata> m_listMission = new List<qdata>();      // 接到的任务
    private List<int> m_listFinish = new List<int>();           // 已完成的任务
    private List<int> m_listActReward = new List<int>();        // 已领的活跃度奖励

    public static DailyMissonMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new DailyMissonMgr();
        }
        return m_instance;
    }

    // 服务器的任务数据
    public void InitData(List<int> listFinish, List<qdata> listMission, List<int> listActReward)
    {
        // The lists are copied, so later changes to the caller's lists do not change the stored
        // state.
        m_listFinish = new List<int>(listFinish);
        m_listMission = new List<qdata>(listMission);
        m_listActReward = new List<int>(listActReward);

        if (m_eventForcesUpdate != null)
        {
            m_eventForcesUpdate();
        }
    }

    // 一个任务的进度或状态变了
    public void MissionChanged(qdata quest)
    {
        // Quests are matched by questid, so the list keeps at most one entry per id, and an update
        // replaces the old entry in place.
        int nIndex = m_listMission.FindIndex(q => q.questid == quest.questid);
        if (nIndex >= 0)
        {
            m_listMission[nIndex] = quest;
        }
        else
        {
            m_listMission.Add(quest);
        }

        if (m_eventMissionStateChange != null)
        {
            m_eventMissionStateChange(quest.questid);
        }
    }

    // 领到了活跃度奖励
    public void HaveGetReward(int nRewardID)
    {
        // A duplicate reward id is not added again, but the event is still raised.
        if (!m_listActReward.Contains(nRewardID))
        {
            m_listActReward.Add(nRewardID);
        }

        if (m_eventRewardStateChange != null)
        {
            m_eventRewardStateChange();
        }
    }

    public List<qdata> GetAllMission()
    {
        // Returns a copy; editing it does not affect the stored quests.
        return new List<qdata>(m_listMission);
    }


    // 活跃度: 每个完成了的任务算一次它的活跃值
    public int GetActiveValue()
    {
        // The set merges the finished ids with quests in state 1, so a quest in both lists counts
        // once. Example: finished {3}, and quests 3 and 5 both finished, with activevalue 10 and
        // 20, gives 30.
        HashSet<int> setDone = new HashSet<int>(m_listFinish);
        for (int i = 0; i < m_listMission.Count; i++)
        {
            if (m_listMission[i].state == QUESTSTATE_FINISH)
            {
                setDone.Add(m_listMission[i].questid);
            }
        }

        Dictionary<int, Protoquest> dicQuest = Singleton<ProtoManager>.instance.ProtoQuestTable.get();
        int nValue = 0;
        foreach (int nID in setDone)
        {
            Protoquest pt;
            // A finished id that is not in the quest table adds nothing.
            if (dicQuest.TryGetValue(nID, out pt))
            {
                nValue += pt.activevalue;
            }
        }
        return nValue;
    }

    // 活跃度奖励的状态: 已领 / 活跃度够了可领 / 还不够
    public eActiveItemState GetRewardState(int nRewardID)
    {
        // A claimed reward reports already claimed even if the score is now below its threshold.
        if (m_listActReward.Contains(nRewardID))
        {
            return eActiveItemState.eActiveItemState_already;
        }

        Protoactive_reward pt = Singleton<ProtoManager>.instance.ProtoActRewardTable.get(nRewardID);
        // A reward id that is not in the table is never claimable.
        if (pt != null && GetActiveValue() >= pt.activevlue)
        {
            return eActiveItemState.eActiveItemState_can;
        }
        return eActiveItemState.eActiveItemState_not;
    }

    // 红点: 有能领的活跃度奖励
    public bool NeedNotice()
    {
        // GetActiveValue is recomputed for each reward checked, so the cost grows with rewards
        // times quests.
        foreach (var item in Singleton<ProtoManager>.instance.ProtoActRewardTable.get())
        {
            if (GetRewardState(item.Key) == eActiveItemState.eActiveItemState_can)
            {
                return true;
            }
        }
        return false;
    }
}
