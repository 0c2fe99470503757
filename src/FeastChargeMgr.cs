/*
 * Keeps the client state for a timed recharge event: its time window, the gold charged so far, the
 * reward ids already claimed, and the reward protos keyed by reward id. Instance creates the
 * single object on first use. InitData replaces all of this at once and raises the force-update
 * event. HaveGetReward and ChargegoldChanged each change one value, raise their own event, then
 * recompute the notice flag. A reward can be claimed when the charged gold reaches its
 * needchargegold and its id is not in the claimed list. NeedNotice reports whether any reward is
 * in that state.
 */
using UnityEngine;
using System.Collections.Generic;
//==========================================
public class FeastChargeMgr
{
    /// <summary>
    /// Created by Instance, which also calls Awake directly to reset the fields.
    /// </summary>
    private static FeastChargeMgr m_instance = null;
    uint m_uStartTime = 0;      //开始时间
    uint m_uEndTime = 0;        //结束时间
    uint m_uChargeGold = 0;     //充值的元宝数量
    List<int> m_listHaved = new List<int>();     //已经领取的奖励
    Dictionary<int, msg_class.protodata> m_dicProtoData = new Dictionary<int, msg_class.protodata>();    //协议dic
    public delegate void GetReward(int nID);
    public GetReward m_eventGetReward;
    public delegate void ChargeGoldChanged();
    public ChargeGoldChanged m_eventChargeGold;
    public delegate void ForceUpdate();
    public ForceUpdate m_eventForceUpdate;
    /// <summary>
    /// Cached result of RefreshNoticeState; it changes only when InitData or an update method
    /// recomputes it.
    /// </summary>
    bool m_bNeedNotice = false;
    //===========================
    public static FeastChargeMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FeastChargeMgr();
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
        m_uChargeGold = 0;
        m_bNeedNotice = false;
        m_listHaved.Clear();
        m_dicProtoData.Clear();
    }
    //=============================
    public void InitData(uint uStartTime, uint uEndTime, uint uChargeGold, List<int> listHaved, List<msg_class.protodata> listPt)
    {
        // ResetData empties the old collections first, so nothing from an earlier round is left in
        // the dictionary.
        ResetData();
        m_uStartTime = uStartTime;
        m_uEndTime = uEndTime;
        m_uChargeGold = uChargeGold;
        // The caller's list is kept by reference, so later HaveGetReward calls add to that same
        // list object.
        m_listHaved = listHaved;
        for (int i = 0; i < listPt.Count;i++ )
        {
            // Dictionary.Add throws if two protos share a rewardid.
            m_dicProtoData.Add(listPt[i].rewardid, listPt[i]);
        }
        // The notice flag is computed before the force-update event, so listeners read the new
        // value.
        RefreshNoticeState();
        if (m_eventForceUpdate!=null)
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
    //======================
    void RefreshNoticeState()
    {
        m_bNeedNotice = false;
        foreach (var item in m_dicProtoData)
        {
            // Example: charged 300, with rewards needing 100 and 500 and reward 100 not yet
            // claimed, the flag becomes true. The loop stops at the first match.
            if (m_uChargeGold >= item.Value.needchargegold && !m_listHaved.Contains(item.Value.rewardid))
            {
                m_bNeedNotice = true;
                break;
            }
        }
    }
    //=================================
    //领奖成功了
    public void HaveGetReward(int nRewardID)
    {
        m_listHaved.Add(nRewardID);
        if (m_eventGetReward != null)
        {
            // The event fires before RefreshNoticeState, so a listener that reads NeedNotice
            // inside the callback still sees the old value.
            m_eventGetReward(nRewardID);
        }
        RefreshNoticeState();
    }
    //===========================
    //充值的元宝数量改变了
    public void ChargegoldChanged(uint uGold)
    {
        m_uChargeGold = uGold;
        if (m_eventChargeGold!=null)
        {
            // As in HaveGetReward, listeners run before the notice flag is updated.
            m_eventChargeGold();
        }
        RefreshNoticeState();
    }
    //=====================
    public Dictionary<int, msg_class.protodata> GetData()
    {
        return m_dicProtoData;
    }
    //===================
    //判断活动是否在时间内
    public bool IsActiveInTime()
    {
        // Both ends of the window are inclusive. After a reset both are 0, so only timestamp 0
        // would count as inside.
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
        // The claimed check comes first, so a claimed reward shows as already claimed whatever the
        // gold.
        if (m_listHaved.Contains(nID))
        {
            eState = eActiveItemState.eActiveItemState_already;
            return eState;
        }
        // Ids with no proto stay in the not state.
        if (m_dicProtoData.ContainsKey(nID))
        {
            var proto = m_dicProtoData[nID];
            if (proto!=null)
            {
                if (m_uChargeGold >= proto.needchargegold)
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
    public uint GetChargeGold()
    {
        return m_uChargeGold;
    }

    //================================
    //是否需要弹提示
    public bool NeedNotice()
    {
        return m_bNeedNotice;
    }
     
    
}
