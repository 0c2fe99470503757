/*
 * Shows one daily-activity reward tier as a popup. SetData stores the reward record and its claim
 * state, then Refresh fills the description, the activity threshold, the current activity value,
 * the button label and up to three reward item slots. The button is clickable only in the
 * claimable and make-up states. Pressing it sends a claim request with the record's id and closes
 * the popup at once, without waiting for a reply.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using Object = UnityEngine.Object;

public class ActiveRewardPanel : UIPanel
{
    static ActiveRewardPanel m_instance;
    Text m_textInfo;
    Text m_textLimit;
    Text m_textState;
    Text m_textActiveValue;
    Button m_btnDo;

    /// <summary>
    /// Claim state from SetData; it decides the button label and whether OnDo sends a request.
    /// </summary>
    eActiveItemState m_eState;
    Protoactive_reward m_ptData;
    private List<UIItem> m_listItem = new List<UIItem>();

    public static ActiveRewardPanel Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
        Button btnClose = transform.Find("bg/ButtonClose").GetComponent<Button>();
		btnClose.onClick.AddListener(delegate() {
			SetEnable (false);
		});
        m_textInfo = transform.Find("bg/Info").GetComponent<Text>();
        m_textLimit = transform.Find("bg/AreaShow/Text").GetComponent<Text>();
        m_btnDo = transform.Find("bg/Button").GetComponent<Button>();
		m_btnDo.onClick.AddListener(delegate() {
			OnDo();
		});
        m_textState = m_btnDo.transform.Find("Text").GetComponent<Text>();
        m_textActiveValue = transform.Find("bg/LabelNum").GetComponent<Text>();

        // Exactly three fixed slots, UIItem0 to UIItem2, so a reward can show at most three items.
        for (int i = 0;i<3;i++)
        {
            Transform trans = transform.Find("bg/AreaShow/UIItem" + i);
            UIItem item = trans.gameObject.AddComponent<UIItem>();
            m_listItem.Add(item);

        }
    }
    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
    }

    void OnDo()
    {
        // Only the claimable and make-up states may claim; not-reached and already-claimed return
        // with no request.
        if (m_eState != eActiveItemState.eActiveItemState_can && m_eState != eActiveItemState.eActiveItemState_pass)
        {
            return;
        }

        ServerMsgMgr.Instance().RequestGetquestreward(m_ptData.id);
        SetEnable(false);
    }
    public void SetData(Protoactive_reward ptReward,eActiveItemState eState)
    {
        m_ptData = ptReward;
        m_eState = eState;
        Refresh();
    }
    void Refresh()
    {
        // With no data the previous display stays unchanged.
        if (m_ptData == null)
        {
            return;
        }

        m_textInfo.text = m_ptData.gossip;
        // Puts the record's activevlue into the text; for example, 50 makes the threshold read 50.
        string limitArea = string.Format("每日活跃度达到{0:d}可领取", m_ptData.activevlue);
        m_textLimit.text = limitArea;
        m_textActiveValue.text = DailyMissonMgr.Instance().GetActiveValue().ToString();
		// A state not listed here leaves the button and its label as they were.
		switch (m_eState)
        {
            case eActiveItemState.eActiveItemState_can:
                m_btnDo.interactable = true;
                m_textState.text = "可领取";
                break;
            case eActiveItemState.eActiveItemState_not:
                m_btnDo.interactable = false;
                m_textState.text = "未达成";
                break;
            case eActiveItemState.eActiveItemState_already:
                m_btnDo.interactable = false;
                m_textState.text = "已领取";
                break;
            case eActiveItemState.eActiveItemState_pass:
                m_btnDo.interactable = true;
                m_textState.text = "可补领";
                break;
        }
        // All slots are hidden first, so slots left over from a larger earlier reward do not stay
        // visible.
        for (int i=0;i<m_listItem.Count;i++)
        {
            m_listItem[i].gameObject.SetActive(false);
        }
        // itemids must have at most three entries, and itemnums must be at least as long, because
        // both are read by the same index.
        for (int i = 0; i < m_ptData.itemids.Count; i++)
        {
            m_listItem[i].gameObject.SetActive(true);
            Protoitem proto = ItemsMgr.Instance().GetItemData(m_ptData.itemids[i]);
            m_listItem[i].SetItemData(m_ptData.itemnums[i],proto);
        }
    }
}
