/*
 * Shows seven daily sign-in reward slots and lets the player claim the current day. Awake binds
 * each slot's UIItem, highlight and button, and subscribes to DailySignMgr events that OnDestroy
 * removes. Refresh draws every slot from the manager's day counter and current sign state, while a
 * sign-state event only marks the given slot as claimed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class DailySignPanel : MonoBehaviour {
    const int Counts = 7;
    private static DailySignPanel m_instance;
    private List<UIItem> m_listUiItem = new List<UIItem>();
    private List<Button> m_litstBtn = new List<Button>();
    private List<Transform> m_listHighBg = new List<Transform>();
    private Button m_btnSign;
    private Transform m_tfEffect;//领取最后一天奖励特效

    private bool m_bEnable = false;
    public static DailySignPanel Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
        for (int i = 0; i < Counts; i++)
        {
            Transform tfItem = transform.Find("SignReward"+i + "/UIItem");
            UIItem script = tfItem.gameObject.AddComponent<UIItem>();
            m_listUiItem.Add(script);

            Transform tfHighBg = transform.Find("SignReward" + i + "/HighlightBg");
            m_listHighBg.Add(tfHighBg);

            Button btn = transform.Find("SignReward" + i + "/UIItem/Button").GetComponent<Button>();
            // The loop variable is copied so each listener keeps its own slot index instead of
            // sharing the final value of i.
            int nIndex = i;
            btn.onClick.AddListener(() => { OnClickSign(nIndex); });
            m_litstBtn.Add(btn);
        }
        DailySignMgr.Instance().m_eventSignStateChange += OnSignStateChange;
        DailySignMgr.Instance().m_eventForcesUpdate += OnForcesUpdate;
        m_tfEffect = transform.Find("SignReward" + (Counts - 1) + "/effect");
    }

    void OnDestroy()
    {
        DailySignMgr.Instance().m_eventSignStateChange -= OnSignStateChange;
        DailySignMgr.Instance().m_eventForcesUpdate -= OnForcesUpdate;
    }

    void OnClickSign(int nIndex)
    {
        // Only the slot at the current day count reacts, and the day is sent 1-based, so slot 0
        // requests day 1.
        if (nIndex != DailySignMgr.Instance().CurDays)
        {
            return;
        }
        ServerMsgMgr.Instance().RequestSignDay((ushort)(nIndex + 1));
    }

    void OnForcesUpdate()
    {
        if (m_bEnable)
        {
            Refresh();
        }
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

    void Refresh()
    {
        List<ShowItem> listShow = DailySignMgr.Instance().GetListReward();
        // Slots are filled by position in the reward list, which must hold no more than seven
        // entries.
        for (int i = 0; i < listShow.Count; i++)
        {
            Protoitem pItem = ItemsMgr.Instance().GetItemData(listShow[i].nID);
            m_listUiItem[i].SetItemData(listShow[i].nNum, pItem);

            //设置选中状态
            if (i < DailySignMgr.Instance().CurDays)
            {
                // Days before the current count are drawn as claimed and locked.
                m_listUiItem[i].SetSelect(true);
                m_litstBtn[i].interactable = false;
                m_listHighBg[i].gameObject.SetActive(false);
            }
            else if (i == DailySignMgr.Instance().CurDays)
            {
                // The current day is marked claimed only in the already state, and its button and
                // highlight are live only in the may state.
                m_listUiItem[i].SetSelect(DailySignMgr.Instance().GetCurState() == eSignState.eSignState_already);
                m_litstBtn[i].interactable = DailySignMgr.Instance().GetCurState() == eSignState.eSignState_may;

                m_listHighBg[i].gameObject.SetActive(DailySignMgr.Instance().GetCurState() == eSignState.eSignState_may);
            }
            else
            {
                m_listUiItem[i].SetSelect(false);
                // Later days keep an enabled button, but OnClickSign ignores any index other than
                // the current day.
                m_litstBtn[i].interactable = true;
                m_listHighBg[i].gameObject.SetActive(false);
            }
        }

        // The last-day effect is hidden only once day index 6, the seventh slot, is already
        // claimed.
        if (DailySignMgr.Instance().CurDays == 6 && DailySignMgr.Instance().GetCurState() == eSignState.eSignState_already)
        {
            m_tfEffect.gameObject.SetActive(false);
        }
        else
        {
            m_tfEffect.gameObject.SetActive(true);
        }
    }

    void OnSignStateChange(eSignState eState, UInt16 uIndex)
    {
        // uIndex is used directly as a slot index, so it must be 0 to 6.
        m_listUiItem[uIndex].SetSelect(true);        
        m_litstBtn[uIndex].interactable = false;
    }
}
