/*
 * Plain singleton, not a component, that relays mystery-shop data to subscribed delegates and
 * drives fixed-hour shop refreshes. Goods and buy-button updates are forwarded unchanged to the
 * matching delegate when one is attached. MysteryPanelRefreshed is meant to be polled. While
 * MysteryStorePanel is active and the saved hour differs from the current server hour, it lets
 * FixedTimeRefresh consume that hour's refresh point once. That schedules a SecretShop request
 * five seconds later. Nothing in this class sets a consumed point back to true.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Payload passed whole to RefreshMysteryGoods subscribers; this class reads none of its fields.
/// </summary>
public class MysteryGoods
{
    public System.Collections.Generic.List<msg_class.shopitems> ShopItems = new System.Collections.Generic.List<msg_class.shopitems>();
    public System.Collections.Generic.List<ushort> BuyShopIds = new System.Collections.Generic.List<ushort>();
    public ushort NextRefreshTime;
    public ushort HandRefreshMoneyAmount;
}

public class MysteryStoreMgr
{ 
    private static MysteryStoreMgr m_instance;
    public RefreshMysteryGoods m_eventRefreshMysteryGoods;
    public RefreshBuyState m_eventRefreshBuyState;
    private bool m_bShowRedDot = false;
    /// <summary>
    /// Server-time hours at which the shop refreshes; Awake's loop bound of 4 must match this
    /// array's length.
    /// </summary>
    private int[] m_arryTimePoint = { 9, 12, 18, 21 };
    private Dictionary<int, bool> m_dicTimeState = new Dictionary<int, bool>();

    public static MysteryStoreMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new MysteryStoreMgr();
            m_instance.Awake();
        }
        return m_instance;
    }

    private void Awake()
    {
        for(int i = 0; i< 4; i ++)
        {
            m_dicTimeState.Add(m_arryTimePoint[i], true);
        }
    }

    public bool ShowMysteryPanelRedDot
    {
        get { return m_bShowRedDot; }
        set { m_bShowRedDot = value; }
    }
    
    /// <summary>
    /// A null payload is dropped before reaching subscribers; with no subscriber the call does
    /// nothing.
    /// </summary>
    public void RefreshMysteryGoodData(MysteryGoods mData)
    {
        if(mData == null)
        {
            return;
        }

        if (m_eventRefreshMysteryGoods != null)
        {
            m_eventRefreshMysteryGoods(mData);
        }
    }

    public delegate void RefreshMysteryGoods(MysteryGoods data);

    public void RefreshBuyBtnState(ushort shopId)
    {
        if(m_eventRefreshBuyState != null)
        {
            m_eventRefreshBuyState(shopId);
        }
    }

    public delegate void RefreshBuyState(ushort shopId);

    /// <summary>
    /// The returned value does not reflect whether a refresh happened; it only reports whether
    /// AccountInfoMgr.MysteryLoginTime is non-empty.
    /// </summary>
    public bool MysteryPanelRefreshed()
    {
        DateTime nowTime = GameDefine.ConvertIntDatetime(TimeSynchronization.ServerTimestamp);
        if (MysteryStorePanel.Instance().transform.gameObject.activeSelf )
        {
            // The last refreshed hour is saved as a string, so the check survives restarts: at
            // 12:xx with "9" saved, FixedTimeRefresh(12) runs; at 13:xx, 13 is not a refresh point
            // and nothing happens.
            if (PlayerPrefs.GetString(GameDefine.KEY_MYSTERYREFRESHSTATE) != nowTime.Hour.ToString())
            {
                FixedTimeRefresh(nowTime.Hour);
            }
        }
        return AccountInfoMgr.Instance().MysteryLoginTime != string.Empty ;
    }

    private void FixedTimeRefresh(int t)
    {
        if(m_dicTimeState.ContainsKey(t))
        {
            if (m_dicTimeState[t])
            {
                m_dicTimeState[t] = false;
                // The shop request is delayed five seconds through ChatMgr.DelayDo, while the hour
                // is saved immediately.
                ChatMgr.Instance.DelayDo(5f, () => { ServerMsgMgr.Instance().SecretShop(); });

                PlayerPrefs.SetString(GameDefine.KEY_MYSTERYREFRESHSTATE, t.ToString());
            }

           
        }
    }



}
