/*
 * Tracks a timed spending event: its time window, the contribution (spent amount) so far, the
 * claimed reward ids, and the friendly reward protos keyed by reward id. The layout and flow match
 * the recharge manager. Here, though, HaveGetReward and OnContributionChanged recompute the notice
 * flag before raising their events, so listeners see the updated value. A reward can be claimed
 * when the contribution reaches its friendlyvalue and its id, cast to uint, is not in the claimed
 * list.
 */
using UnityEngine;
using msg_class;
using System.Collections.Generic;
//=================================
public class FeastCostMgr
{
    private static FeastCostMgr m_instance = null;
    uint m_uStartTime = 0;      //开始时间
    uint m_uEndTime = 0;        //结束时间
    uint m_uContribution = 0;     //消费的元宝数量
    /// <summary>
    /// Stores ids as uint, so int reward ids are cast both when added and when checked.
    /// </summary>
    List<uint> m_listHaved = new List<uint>();     //已经领取的奖励
    Dictionary<int, protofriendly> m_dicProtoData = new Dictionary<int, protofriendly>();    //协议dic
    /// <summary>
    /// ResetData does not clear this flag, but InitData recomputes it right after the reset.
    /// </summary>
    bool m_bNeedNotice = false;
    public delegate void GetReward(int nID);
    public GetReward m_eventGetReward;
    public delegate void ContributionChanged();
    public ContributionChanged m_eventContribution;
    public delegate void ForceUpdate();
    public ForceUpdate m_eventForceUpdate;
    //===========================
    public static FeastCostMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FeastCostMgr();
            m_instance.Awake();
        }
        return m_instance;
    }
    //==========================
    void Awake()
    {
        ResetData();
    }
    //================================
    void ResetData()
    {
        m_uStartTime = 0;
        m_uEndTime = 0;
        m_uContribution = 0;
        m_listHaved.Clear();
        m_dicProtoData.Clear();
    }
    //=============================
    public void InitData(uint uStartTime, uint uEndTime, uint uContribution, List<uint> listHaved, List<protofriendly> listPt)
    {
        ResetData();
        m_uStartTime = uStartTime;
        m_uEndTime = uEndTime;
        m_uContribution = uContribution;
        // The caller's list is kept by reference; HaveGetReward later appends to that same list
        // object.
        m_listHaved = listHaved;
        for (int i = 0; i < listPt.Count; i++)
        {
            // Dictionary.Add throws if two protos share a rewardid.
            m_dicProtoData.Add(listPt[i].rewardid, listPt[i]);
        }
        RefreshNoticeState();
        if (m_eventForceUpdate != null)
        {
            m_eventForceUpdate();
        }
    }
    //===================================
    public uint StartTime()
    {
        return m_uStartTime;
    }
    public uint EndTime()
    {
        return m_uEndTime;
    }
    //=================
    //领奖成功了
    public void HaveGetReward(int nRewardID)
    {
        m_listHaved.Add((uint)nRewardID);
        // The flag is refreshed before the event, so a listener's NeedNotice call already reflects
        // the claim.
        RefreshNoticeState();
        if (m_eventGetReward != null)
        {
            m_eventGetReward(nRewardID);
        }
    }
    //===========================
    //消费钻石改变了
    public void OnContributionChanged(uint uDegree)
    {
        m_uContribution = uDegree;
        // Recomputed before the event fires, as in HaveGetReward.
        RefreshNoticeState();
        if (m_eventContribution != null)
        {
            m_eventContribution();
        }
    }
    //=====================
    public Dictionary<int, protofriendly> GetData()
    {
        return m_dicProtoData;
    }
    //===================
    //判断活动是否在时间内
    public bool IsActiveInTime()
    {
        // Both ends of the window are inclusive.
        if (TimeSynchronization.ServerTimestamp >= m_uStartTime && TimeSynchronization.ServerTimestamp <= m_uEndTime)
            return true;
        else
            return false;
    }
    //===================
    //获取奖励的状态
    public eActiveItemState GetRewardState(int nID)
    {
        eActiveItemState eState = eActiveItemState.eActiveItemState_not;
        // A claimed id returns already claimed at once, before any threshold check.
        if (m_listHaved.Contains((uint)nID))
        {
            eState = eActiveItemState.eActiveItemState_already;
            return eState;
        }
        if (m_dicProtoData.ContainsKey(nID))
        {
            var proto = m_dicProtoData[nID];
            if (proto != null)
            {
                // Example: contribution 800 against a friendlyvalue of 500 gives can; against 1000
                // it gives not.
                if (m_uContribution >= proto.friendlyvalue)
                {
                    eState = eActiveItemState.eActiveItemState_can;
                }
                else
                {
                    eState = eActiveItemState.eActiveItemState_not;
                }
            }
        }
        return eState;
    }
    //=======================
    public uint GetContribution()
    {
        return m_uContribution;
    }
    //检测是否需要提示
    void RefreshNoticeState()
    {
        m_bNeedNotice = false;
        foreach(var item in m_dicProtoData)
        {
            // Stops at the first reward that has been reached but not claimed.
            if (m_uContribution >= item.Value.friendlyvalue && !m_listHaved.Contains((uint)item.Value.rewardid))
            {
                m_bNeedNotice = true;
                break;
            }
        }
    }
    //判断是否要提示
    public bool NeedNotice()
    {
        return m_bNeedNotice;
    }
}
