/*
 * Shows a viewed player's charm value and up to 10 ranked entries of friendliness, for this week
 * or last week. SetEnable resets the panel to this week and asks the CharmDataComponent for data.
 * The toggles switch type through ChangeListType, which asks again only on a real change. The
 * component raises m_eventCharmFriendly, and CharmFriendlyChange redraws only while the panel is
 * active and the type matches. RefreshUI fills the fixed slots, hides the rest and records each
 * filled slot's player ID, so a head-icon click can open that role.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 查看其他玩家时的魅力页: 本周 / 上周的亲密度排行, 数据来自 RankPersonInfoMgr; 可给他送礼物
/// </summary>
public class RankCharmPanel : UIPanel
{
    /// <summary>
    /// Number of fixed row slots; Awake expects children named CharmSingleData0 through
    /// CharmSingleData9.
    /// </summary>
    static int m_nCharmShowCount = 10;

    private static RankCharmPanel m_instance;

    Text m_textCharmValue;
    Toggle m_toggleWeekList;
    Toggle m_toggleSumList;
    Transform m_tfNone;

    List<Transform> m_tfDataGrid = new List<Transform>();
    List<Slider> m_listValues = new List<Slider>();
    List<Text> m_listValuesText = new List<Text>();
    List<Image> m_listHeadIcons = new List<Image>();
    List<Text> m_listNames = new List<Text>();
    List<HeadIconItem> m_listHeadItems = new List<HeadIconItem>();
    /// <summary>
    /// Player IDs of the filled rows in slot order, read by head-icon clicks.
    /// </summary>
    List<ulong> m_listPlayerID = new List<ulong>();

    eCharmListType m_eCurrentCharmListType = eCharmListType.eCharmListType_ThisWeek;

    public static RankCharmPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textCharmValue = transform.Find("TitleBK/CharmValue").GetComponent<Text>();
        // 给这位玩家送礼物
        Button btnGift = transform.Find("TitleBK/ButtonGift").GetComponent<Button>();
        btnGift.onClick.AddListener(() =>
        {
            // The gift goes to the player being viewed, taken from RankPersonInfoMgr.
            GiveGiftPanel.Instance().SetEnable(true, transform, RankPersonInfoMgr.Instance().PlayerID);
        });

        m_toggleWeekList = transform.Find("InfoBK/Weak").GetComponent<Toggle>();
        m_toggleWeekList.onValueChanged.AddListener((bool b) =>
        {
            if (b)
            {
                ChangeListType(eCharmListType.eCharmListType_ThisWeek);
            }
        });
        m_toggleSumList = transform.Find("InfoBK/Sum").GetComponent<Toggle>();
        m_toggleSumList.onValueChanged.AddListener((bool b) =>
        {
            if (b)
            {
                ChangeListType(eCharmListType.eCharmListType_LastWeek);
            }
        });

        for (Int32 i = 0; i < m_nCharmShowCount; ++i)
        {
            Transform tfItem = transform.Find("DataGrid/CharmSingleData" + i.ToString());
            m_tfDataGrid.Add(tfItem);
            tfItem.gameObject.SetActive(false);
            m_listValues.Add(tfItem.Find("Value").GetComponent<Slider>());
            m_listValuesText.Add(tfItem.Find("CharmN").GetComponent<Text>());
            m_listHeadIcons.Add(tfItem.Find("HeadIcon").GetComponent<Image>());
            m_listNames.Add(tfItem.Find("Name").GetComponent<Text>());
            // A for loop shares one variable across iterations, so each handler captures its own
            // copy; without the copy every icon would pass 10.
            int nIndex = i;
            Button btnIcon = tfItem.Find("HeadIcon").GetComponent<Button>();
            btnIcon.onClick.AddListener(() =>
            {
                OnClickHeadIcon(nIndex);
            });
            // Slots start empty; RefreshUI creates each head icon item on first use.
            m_listHeadItems.Add(null);
        }

        m_tfNone = transform.Find("none");
        m_tfNone.gameObject.SetActive(false);

        RankPersonInfoMgr.Instance().GetCharmDataComponent().m_eventCharmFriendly += CharmFriendlyChange;
    }

    void OnDestroy()
    {
        RankPersonInfoMgr.Instance().GetCharmDataComponent().m_eventCharmFriendly -= CharmFriendlyChange;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            // The type is reset before the toggles are set, so the week toggle's handler sees no
            // change and only the request below is sent.
            m_eCurrentCharmListType = eCharmListType.eCharmListType_ThisWeek;
            m_toggleWeekList.isOn = true;
            m_toggleSumList.isOn = false;
            RankPersonInfoMgr.Instance().GetCharmDataComponent().GetCharmData(m_eCurrentCharmListType);
        }
    }

    void ChangeListType(eCharmListType eType)
    {
        if (m_eCurrentCharmListType != eType)
        {
            m_eCurrentCharmListType = eType;
            RankPersonInfoMgr.Instance().GetCharmDataComponent().GetCharmData(m_eCurrentCharmListType);
        }
    }

    void CharmFriendlyChange(ulong playerID, eCharmListType type)
    {
        // A reply for the tab that is not on screen is ignored.
        if (gameObject.activeSelf && type == m_eCurrentCharmListType)
        {
            RefreshUI();
        }
    }

    void RefreshUI()
    {
        CharmDataComponent charm = RankPersonInfoMgr.Instance().GetCharmDataComponent();
        // The list is cleared so its indices line up with the slots filled below.
        m_listPlayerID.Clear();
        m_textCharmValue.text = charm.Charm.ToString();

        List<CharmDataComponent.CharmFriendly> listCharmFri = charm.GetCharmFriendly(m_eCurrentCharmListType);
        // At most 10 rows are shown; a null list counts as empty and shows the none marker.
        int nCount = listCharmFri == null ? 0 : Math.Min(listCharmFri.Count, m_nCharmShowCount);
        m_tfNone.gameObject.SetActive(nCount == 0);

        for (Int32 i = 0; i < nCount; ++i)
        {
            // Bars are scaled to the first entry. With 200 first and 50 here, the bar is 0.25; a
            // first value of 0 gives every bar 0 instead of dividing by zero.
            uint nMax = listCharmFri[0].m_nFriendly;
            m_tfDataGrid[i].gameObject.SetActive(true);
            m_listNames[i].text = listCharmFri[i].m_strName;
            m_listValues[i].value = nMax == 0 ? 0f : ((float)listCharmFri[i].m_nFriendly) / nMax;
            m_listValuesText[i].text = listCharmFri[i].m_nFriendly.ToString();
            if (m_listHeadItems[i] == null)
            {
                m_listHeadItems[i] = HeadIconMgr.Instance.NewHeadIconItem(m_listHeadIcons[i].transform);
            }
            m_listHeadItems[i].SetData(listCharmFri[i].m_lPlayerID, (short)listCharmFri[i].m_nIcon);
            m_listPlayerID.Add(listCharmFri[i].m_lPlayerID);
        }
        // Slots beyond the data are hidden so rows from an earlier list don't linger.
        for (Int32 i = nCount; i < m_nCharmShowCount; ++i)
        {
            m_tfDataGrid[i].gameObject.SetActive(false);
        }
    }

    void OnClickHeadIcon(Int32 nIndex)
    {
        // Only filled slots have an ID, so any other index is ignored.
        if (nIndex < 0 || nIndex >= m_listPlayerID.Count)
        {
            return;
        }
        ServerMsgMgr.Instance().RequestViewRole(m_listPlayerID[nIndex]);
    }
}
