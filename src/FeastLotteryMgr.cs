/*
 * Holds the state of a lucky-lottery event: its time window, how many draws have been taken, the
 * gold and token cost of a draw, and the list of candidate items shown. InitData fills all of this
 * from a protolucklottery and raises force-update. OnTryLotteryResult finds where the drawn item
 * sat in the current list, swaps in the new list and cost, and reports that position to listeners.
 * NeedNotice is true inside the window while the player has not been notified yet or has draws
 * counted.
 */
using UnityEngine;
using System.Collections.Generic;
 //=========================================
public class FeastLotteryMgr
{
    private static FeastLotteryMgr m_instance = null;
    uint m_uStartTime = 0;      //开始时间
    uint m_uEndTime = 0;        //结束时间
    /// <summary>
    /// A ushort, so the count runs from 0 to 65535.
    /// </summary>
    ushort m_uTaken = 0;          //抽了多少次
    ushort m_uCostGold = 0;        //花费钻石
    ushort m_uCostToken = 0;        //花费点券
    public delegate void TokenChanged(ushort uToken);
    public TokenChanged m_eventTokenChanged;
    /// <summary>
    /// Starts true and is cleared only by OnNoticed; ResetData does not set it back.
    /// </summary>
    bool m_bNeedNotice = true;      //是否提示
    public List<msg_class.itemdata> m_listItems = new List<msg_class.itemdata>();
    public delegate void OnGetTryResult(int nIndex,uint uID,ushort uNum);
    public OnGetTryResult m_eventOnGetTryResult;
    public delegate void ForceUpdate();
    public ForceUpdate m_eventForceUpdate;
    //===========================
    public static FeastLotteryMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FeastLotteryMgr();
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
        m_uTaken = 0;
        // Clear empties the current list object, which after InitData is the rewarditems list of
        // the proto received earlier.
        m_listItems.Clear();
    }
    //=============================
    public void InitData(uint uStartTime, uint uEndTime,ushort uTaken, msg_class.protolucklottery ptLuckLottery)
    {
        ResetData();
        m_uStartTime = uStartTime;
        m_uEndTime = uEndTime;
        m_uTaken = uTaken;
        // The costs are not reset in ResetData; they are always overwritten here from the proto.
        m_uCostGold = ptLuckLottery.needgold;
        m_uCostToken = ptLuckLottery.needlotteryitem;
        // The field now refers to the proto's own list, so clearing it later empties that proto's
        // list too.
        m_listItems = ptLuckLottery.rewarditems;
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
    //=====================
    //领取次数发生变化了
    public void TakenChanged(ushort uToken)
    {
        // Despite the parameter name, the value stored and sent to listeners is the draw count.
        m_uTaken = uToken;
        if (m_eventTokenChanged!=null)
        {
            m_eventTokenChanged(m_uTaken);
        }
    }
    //===================
    public uint GetTakenCounts()
    {
        return m_uTaken;
    }
    //===================
    //判断活动是否在时间内
    public bool IsActiveInTime()
    {
        if (TimeSynchronization.ServerTimestamp >= m_uStartTime && TimeSynchronization.ServerTimestamp <= m_uEndTime)
            return true;
        else
            return false;
    }
    //===================
    //尝试抽奖的结果
    public void OnTryLotteryResult(msg_class.protolucklottery ptLuckLottery,msg_class.itemdata selectitem)
    {
        m_uCostGold = ptLuckLottery.needgold;
        m_uCostToken = ptLuckLottery.needlotteryitem;
        int nIndex =0 ;
        // The search runs on the old list, before it is replaced, so the index points to where the
        // item was shown. Example: list [(5,1),(7,2)] and selected (7,2) give index 1; no match
        // gives -1.
        nIndex = m_listItems.FindIndex((msg_class.itemdata o) =>
        {
            return o.protoid ==  selectitem.protoid && o.num == selectitem.num;
        });
        // Clears the old list object, then points the field at the new proto's rewarditems.
        m_listItems.Clear();
        m_listItems = ptLuckLottery.rewarditems;
        if (m_eventOnGetTryResult!=null)
        {
            m_eventOnGetTryResult(nIndex,selectitem.protoid,selectitem.num);
        }
    }
    //获取选择的物品列表
    public List<msg_class.itemdata> GetSelectItems()
    {
        return m_listItems;
    }
    //获取显示的消耗
    public string GetCostString()
    {
        if (m_uCostToken > 0)
        {
            // Example: gold 50 and tokens 2 give "消耗:50钻+2个券". With 0 tokens only the gold part is
            // shown.
            return "消耗:" + m_uCostGold + "钻+" + m_uCostToken + "个券";
        }
        return "消耗:" + m_uCostGold + "钻";
    }
    public void OnNoticed()
    {
        m_bNeedNotice = false;
    }
    //=====================
	public bool NeedNotice()
	{
        if (IsActiveInTime() == false)
        {
            return false;
        }
        // Example: inside the window, after OnNoticed with 0 draws this returns false, and with 3
        // draws it returns true.
        return m_bNeedNotice || m_uTaken>0;
	}
}
