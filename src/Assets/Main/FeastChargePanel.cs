/*
 * Charge-activity page shown inside the festival window. It lists one ChargeActiveItem per reward
 * entry from FeastChargeMgr, ordered by the gold each one needs, and writes the activity period
 * and description into the title. Manager events refresh one item after a reward claim, refresh
 * all items after a charge, or clear m_bInit so that the next SetEnable rebuilds the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic; 

public class FeastChargePanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; FeastActivityPanel reaches this page through Instance().
    /// </summary>
    static FeastChargePanel m_instance;

    Text m_textTitle;
    Transform m_tfItemParent;
    Transform m_tfTempNode;

    bool m_bInit;
    
    /// <summary>
    /// Keyed by the data key from FeastChargeMgr; items are reused across rebuilds and stay hidden
    /// when their key is absent.
    /// </summary>
    Dictionary<int, ChargeActiveItem> m_dicChargeItem = new Dictionary<int, ChargeActiveItem>();

    public FeastChargePanel()
    {
        
    }

    public static FeastChargePanel Instance()
    { 
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textTitle = transform.Find("Title/Text").GetComponent<Text>();
        m_tfItemParent = transform.Find("Scroll View/Viewport/Content");
        m_tfTempNode = m_tfItemParent.Find("TempelateItem");
        m_tfTempNode.gameObject.SetActive(false);

        // Subscribed for the object's lifetime and removed in OnDestroy, so events also arrive
        // while the page is hidden.
        FeastChargeMgr.Instance().m_eventGetReward += OnGetReward;
        FeastChargeMgr.Instance().m_eventChargeGold += OnChargeGold;
        FeastChargeMgr.Instance().m_eventForceUpdate += OnResetInit;
    }

    void OnDestroy()
    {
        FeastChargeMgr.Instance().m_eventGetReward -= OnGetReward;
        FeastChargeMgr.Instance().m_eventChargeGold -= OnChargeGold;
        FeastChargeMgr.Instance().m_eventForceUpdate -= OnResetInit;
    }

    void OnResetInit()
    {
        m_bInit = false;
    }

    void OnGetReward(int nID)
    {
        // Ids without an item are ignored.
        if (m_dicChargeItem.ContainsKey(nID))
        {
            m_dicChargeItem[nID].RefreshState();
        }
    }

    void OnChargeGold()
    {
        RefreshState();
    }

    public void SetEnable(bool bEnable)
    {
        // Disabling only hides the page object; nothing else happens on that path.
        gameObject.SetActive(bEnable);
        if (bEnable )
        { 
            // While m_bInit is false the list is rebuilt from data; otherwise only item states are
            // refreshed.
            if (!m_bInit)
            {
                InitData();
            }
            else
            {
                RefreshState();
            }
        } 
    }

    void InitData()
    {
        foreach (KeyValuePair<int, ChargeActiveItem> pair in m_dicChargeItem)
        { 
            pair.Value.gameObject.SetActive(false);
        }

        Dictionary<Int32, msg_class.protodata> data = FeastChargeMgr.Instance().GetData();
        // Sorts entries by needchargegold in ascending order, for example 100, 500, 1000, before
        // iterating.
        data = data.OrderBy( p => p.Value.needchargegold).ToDictionary( p => p.Key, o => o.Value );
        foreach(KeyValuePair<Int32, msg_class.protodata> pair in data)
        {
            // Existing items are shown again and given the new data; keys without an item get a
            // clone of the template.
            if (m_dicChargeItem.ContainsKey(pair.Key))
            {
                m_dicChargeItem[pair.Key].gameObject.SetActive(true);
                m_dicChargeItem[pair.Key].SetData( pair.Value );
            }
            else
            {
                ChargeActiveItem newItem = NewItem();
                newItem.SetData( pair.Value );
                m_dicChargeItem.Add(pair.Key, newItem);
            }
             
        }
        
        DateTime timeBegin =  GameDefine.ConvertIntDatetime( FeastChargeMgr.Instance().StartTime() );
        DateTime timeEnd = GameDefine.ConvertIntDatetime( FeastChargeMgr.Instance().EndTime() );
        // The start time shows year, month, day and hour, and the end time shows month, day and
        // hour, followed by the charge description from GameDefine.
        string strText = "活动时间:" + String.Format("{0:d}年{1:d}月{2:d}日{3:d}时至{4:d}月{5:d}日{6:d}时\n活动说明:\n{7:s}", timeBegin.Year, timeBegin.Month, timeBegin.Day, timeBegin.Hour, timeEnd.Month, timeEnd.Day, timeEnd.Hour, GameDefine.FEASTAVTIVEY_CHARGE_INFO);
        m_textTitle.text = strText;
    }

    void RefreshState()
    {
        foreach (KeyValuePair<int, ChargeActiveItem> pair in m_dicChargeItem)
        {
            pair.Value.RefreshState();
        } 
    }

    ChargeActiveItem NewItem()
    {
        GameObject obj = (GameObject)GameObject.Instantiate(m_tfTempNode.gameObject);
        obj.gameObject.SetActive(true);
        // Scale is captured before SetParent and restored after it, so the clone keeps the
        // template's scale.
        Vector3 scale = obj.transform.localScale;
        obj.transform.SetParent(m_tfItemParent);
        obj.transform.localScale = scale;
        ChargeActiveItem item = obj.AddComponent<ChargeActiveItem>();
        return item;
    }
}
