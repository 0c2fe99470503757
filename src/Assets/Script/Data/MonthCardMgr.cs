/*
 * Tracks which of the two month cards (charge ids 7 and 8) the player owns and whether their
 * rewards are claimable. GetData takes the card list, picks a VipStateType from the ids present,
 * pushes a matching state number to AccountInfoMgr, and tells MonthCardPanel which buy option to
 * show. It then sorts the list and hands it to the panel for a refresh. GetRewardState interprets
 * its arguments through the VipType set by GetData, so GetData must run first. HasRewardVip
 * combines both reward flags.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One card record as received by GetData; only chargeId is read here, the three time fields pass
/// through to MonthCardPanel untouched.
/// </summary>
public class MonthCardData
{
    public uint chargeId;
    public uint startTime;
    public uint endTime;
    public uint rewardTime;
}


public class MonthCardMgr : MonoBehaviour
{
    private static GameObject container;
    private static MonthCardMgr _instance;

    /// <summary>
    /// Created lazily on first access: a new GameObject named MonthCardMgr is made and the
    /// component attached; Unity's overloaded null check also treats a destroyed instance as
    /// missing and builds a fresh one.
    /// </summary>
    public static MonthCardMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                container = new GameObject();
                container.name = "MonthCardMgr";
                _instance = container.AddComponent(typeof(MonthCardMgr)) as MonthCardMgr;
            }
            return _instance;
        }
    }

    List<MonthCardData> listMonthCardData = new List<MonthCardData>();
    private VipStateType m_eState;
    private int m_highVip;

    private bool m_bHasGetRewardVip = false;
    private bool m_bHasGetRewardSvip = false;

    public VipStateType VipType
    {
        get { return m_eState; }
        set
        {
            if(m_eState != value)
            {
                m_eState = value;
            }
        }
    }
    public int HighVipState
    {
        get { return m_highVip; }
        set { m_highVip = value; }
    }

    /// <summary>
    /// Linear scan returning true on the first matching record; duplicates change nothing and an
    /// empty list gives false.
    /// </summary>
    private bool IsCharge(List<MonthCardData> listData,uint chargeId)
    {
        for(int i = 0; i < listData.Count;i++)
        {
            if(listData[i].chargeId == chargeId)
            {
                return true;
            }
        }
        return false;
    }

    public void GetData(List<MonthCardData> listData)
    {
        bool bVip = IsCharge(listData,7);
        bool bSvip = IsCharge(listData,8);
        // HighVipState is assigned only in the Svip-only branch; the other branches keep whatever
        // value it already held.
        if(bSvip && bVip)
        {
            VipType = VipStateType.AllVip;
            AccountInfoMgr.Instance().MonthCardState = 2;
            MonthCardPanel.Instance().ShowBuy(101, true);
        }
        else if (bSvip)
        {
            VipType = VipStateType.Svip;
            AccountInfoMgr.Instance().MonthCardState = 2;
            HighVipState = 2;
            MonthCardPanel.Instance().ShowBuy(8, true);
        }
        else if (bVip)
        {
            VipType = VipStateType.Vip;
            AccountInfoMgr.Instance().MonthCardState = 1;
            MonthCardPanel.Instance().ShowBuy(7, true);
        }
        else
        {
            VipType = VipStateType.NoneVip;
            AccountInfoMgr.Instance().MonthCardState = 0;
            MonthCardPanel.Instance().ShowBuy(0, false);
        }

        // The caller's list is kept by reference and sorted in place, so the caller sees it
        // reordered too; for example ids [8, 7] become [7, 8].
        listMonthCardData = listData;
        listMonthCardData.Sort((MonthCardData x,MonthCardData y) => { return x.chargeId.CompareTo(y.chargeId); });
        MonthCardPanel.Instance().GetMonthMgrData(listMonthCardData);
        MonthCardPanel.Instance().RefreshData();
    }


    public void GetRewardState(int chargeId,bool hasGet)
    {
        // The flag written depends on VipType more than on chargeId: under Vip, any chargeId
        // writes the Vip flag; NoneVip clears both whatever hasGet is; under AllVip, ids other
        // than 7 and 8 change nothing.
        switch(VipType)
        {
            case VipStateType.NoneVip:
                {
                    m_bHasGetRewardVip = false;
                    m_bHasGetRewardSvip = false;
                }break;
            case VipStateType.Vip:
                {
                    m_bHasGetRewardVip = hasGet;
                }break;
            case VipStateType.Svip:
                {
                    m_bHasGetRewardSvip = hasGet;
                }
                break;
            case VipStateType.AllVip:
                {
                    if (chargeId == 7)
                    {
                        m_bHasGetRewardVip = hasGet;
                    }
                    else if (chargeId == 8)
                    {
                        m_bHasGetRewardSvip = hasGet;
                    }
                }
                break;
        }
    }

    //检查红点提示
    public bool HasRewardVip()
    {
        // True when either card's flag is set, so one claimable card is enough.
        if (m_bHasGetRewardVip || m_bHasGetRewardSvip)
        {
            return true;
        }

        return false;
    }
}
