/*
 * Runs the daily wish screen: today's wish reward, which may be claimed, and a pick of one of
 * three candidate rewards for tomorrow. Awake binds the reward item, three toggled candidate items
 * and the refresh, confirm and cancel buttons, and subscribes to DailyWishMgr events that
 * OnDestroy removes. Picking a candidate only records it locally and shows confirm and cancel;
 * confirming sends the choice to the server. The selection-list and current-state events redraw
 * their halves at any time, while the general update event redraws only while the panel is
 * enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class DailyWishPanel : MonoBehaviour {
    const int SelectNum = 3;
    private static DailyWishPanel m_instance;

    private UIItem m_uiItemCur;
    private Button m_btnCur;
    private Transform m_tfCurEffect;

    private Button m_btnRefresh;
    private Button m_btnSure;
    private Button m_btnCancel;
    private Text m_textCost;

    private Transform m_tfTodayInfo;//没有祝福时出现
    private Transform m_tfTommrowInfo;

    private List<UIItem> m_listUIItem = new List<UIItem>();

    private bool m_bEnable = false;

    /// <summary>
    /// -1 means no candidate is picked; otherwise it holds 0 to 2.
    /// </summary>
    private int m_nCurSelect = -1;

    public static DailyWishPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_uiItemCur = transform.Find("RewardBg/UIItem").gameObject.AddComponent<UIItem>();
        m_btnCur = transform.Find("Button").GetComponent<Button>();
        m_btnCur.onClick.AddListener(OnClickGetReward);

        m_tfCurEffect = transform.Find("RewardBg/effect");

        //明日祝福
        for (int i = 0; i < SelectNum; i++)
        {
            UIItem script = transform.Find("SelectArea/SelectBg/UIItem" + i).gameObject.AddComponent<UIItem>();
            m_listUIItem.Add(script);

            int nIndex = i;
            var toggle = script.transform.GetComponent<Toggle>();
            // Only a toggle turning on counts as a pick; turning off is ignored.
            toggle.onValueChanged.AddListener((bool bSelect)=> {
                if(bSelect)
                    OnSelect(nIndex);
            });
        }
        m_btnRefresh = transform.Find("SelectArea/ButtonRefresh").GetComponent<Button>();
        m_btnRefresh.onClick.AddListener(RequestNewSelectList);

        m_btnSure = transform.Find("SelectArea/ButtonOK").GetComponent<Button>();
        m_btnSure.onClick.AddListener(OnSureSelect);

        m_btnCancel = transform.Find("SelectArea/ButtonCancel").GetComponent<Button>();
        m_btnCancel.onClick.AddListener(OnCancelSelect);

        m_textCost = transform.Find("SelectArea/ButtonRefresh/Cost").GetComponent<Text>();
        m_tfTodayInfo = transform.Find("RewardBg/LabelInfo");
        m_tfTommrowInfo = transform.Find("SelectArea/Text");

        DailyWishMgr.Instance().m_eventSelectListChange += RefreshTommrow;
        DailyWishMgr.Instance().m_eventCurStateChange += RefreshToday;
        DailyWishMgr.Instance().m_eventUpdate += OnForcesUpdate;
    }
    void OnDestroy()
    {
        DailyWishMgr.Instance().m_eventSelectListChange -= RefreshTommrow;
        DailyWishMgr.Instance().m_eventCurStateChange -= RefreshToday;
        DailyWishMgr.Instance().m_eventUpdate -= OnForcesUpdate;
    }

    void OnSelect(int nIndex)
    {
        m_nCurSelect = nIndex;
        m_btnSure.gameObject.SetActive(true);
        m_btnCancel.gameObject.SetActive(true);

        for (int i = 0; i < SelectNum; i++)
        {
            // Other candidates are cleared so only the picked one appears selected.
            if (i != nIndex)
            {
                m_listUIItem[i].SetSelect(false);
            }
        }
    }

    void OnSureSelect()
    {
        if (m_nCurSelect < 0)
        {
            return;
        }
        // The choice is sent as 1 to 3, matching TommrowSelect, where 0 means nothing chosen.
        ServerMsgMgr.Instance().SelectWish((UInt16)(m_nCurSelect+1));
    }
    void OnCancelSelect()
    {
        m_btnSure.gameObject.SetActive(false);
        m_btnCancel.gameObject.SetActive(false);
        m_nCurSelect = -1;
        for (int i = 0; i < SelectNum; i++)
        {
            m_listUIItem[i].SetSelect(false);
        }
    }

    void OnClickGetReward()
    {
        ServerMsgMgr.Instance().RequesetWishReward();
    }

    void RequestNewSelectList()
    {
        ServerMsgMgr.Instance().RequestRefreshWish();
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            m_bEnable = true;
            Refresh();
        }
    }

    void OnDisable()
    {
        m_bEnable = false;
    }

    void OnForcesUpdate()
    {
        if (m_bEnable)
        {
            Refresh();
        }        
    }

    void Refresh()
    {
        RefreshToday();
        RefreshTommrow();
    }

    void RefreshToday()
    {
        // Three cases: a received, nonzero reward is drawn as claimed with no button or effect; no
        // reward at all is drawn as an empty slot with the info text; any other reward is
        // claimable, with button and effect shown.
        if (DailyWishMgr.Instance().HasReceive && DailyWishMgr.Instance().TodayReward != 0)
        {
            Protoitem pItem = ItemsMgr.Instance().GetItemData(DailyWishMgr.Instance().TodayReward);
            // A missing item definition leaves the previous item data shown, but the state below
            // is still applied.
            if (pItem != null)
            {
                m_uiItemCur.SetItemData(DailyWishMgr.Instance().TodayRewardNum, pItem);
            }
            m_uiItemCur.SetSelect(true);
            m_btnCur.gameObject.SetActive(false);

            m_tfTodayInfo.gameObject.SetActive(false);

            m_tfCurEffect.gameObject.SetActive(false);
        }
        else if(DailyWishMgr.Instance().TodayReward == 0)
        {
            m_uiItemCur.SetItemData(0, null);
            m_uiItemCur.SetSelect(false);
            m_btnCur.gameObject.SetActive(false);
            m_tfTodayInfo.gameObject.SetActive(true);

            m_tfCurEffect.gameObject.SetActive(false);
        }
        else
        {
            Protoitem pItem = ItemsMgr.Instance().GetItemData(DailyWishMgr.Instance().TodayReward);
            if (pItem != null)
            {
                m_uiItemCur.SetItemData(DailyWishMgr.Instance().TodayRewardNum, pItem);
            }
            m_uiItemCur.SetSelect(false);
            m_btnCur.gameObject.SetActive(true);

            m_tfTodayInfo.gameObject.SetActive(false);

            m_tfCurEffect.gameObject.SetActive(true);
        }
    }
    
    void RefreshTommrow()
    {
        m_textCost.text = DailyWishMgr.Instance().RefreshCost.ToString();
        List<ShowItem> listShow = DailyWishMgr.Instance().GetSelectList();
        // With fewer than three candidates the list is left as it was, after the cost text has
        // already been updated.
        if (listShow == null || listShow.Count < SelectNum)
        {
            Debug.LogError("get select item not enough");
            return;
        }
        // Once tomorrow's wish is chosen, candidates are locked, the refresh button is hidden and
        // the info text shown; the chosen one is highlighted because TommrowSelect is its 1-based
        // index.
        bool isSel = DailyWishMgr.Instance().TommrowSelect == 0 ? false : true;
        for (int i = 0; i < SelectNum; i++)
        {
            m_listUIItem[i].SetInteractable(!isSel);
            Protoitem pItem = ItemsMgr.Instance().GetItemData(listShow[i].nID);
            if (pItem != null)
            {
                m_listUIItem[i].SetItemData(listShow[i].nNum, pItem);
            }
            m_listUIItem[i].SetSelect(DailyWishMgr.Instance().TommrowSelect == (i+1));
        }

        m_btnRefresh.gameObject.SetActive(!isSel);
        m_tfTommrowInfo.gameObject.SetActive(isSel);
        // Confirm and cancel are hidden on every redraw of this half, so a pick not yet confirmed
        // must be made again.
        m_btnSure.gameObject.SetActive(false);
        m_btnCancel.gameObject.SetActive(false);
    }
}
