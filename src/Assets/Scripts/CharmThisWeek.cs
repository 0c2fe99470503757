/*
 * Shows this week's charm ranking as a horizontal row of up to 30 prebuilt player slots. Awake
 * caches each slot's widgets and subscribes RefreshUI to the ranking manager's this-week event,
 * and OnDestroy removes that subscription. SetEnable shows the panel, asks the server for the
 * ranking and redraws at once from the data the manager already holds. The panel redraws again
 * whenever the event fires. RefreshUI fills one slot per entry and records player IDs in slot
 * order, so a click on a head icon can request that player's role view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharmThisWeek : MonoBehaviour
{
    /// <summary>
    /// Spacing per slot: slot i is centred at 200 * (i + 0.5), so slot 2 sits at x = 500.
    /// </summary>
    private static float m_fStandardWidth = 200;
    /// <summary>
    /// Awake looks up children "Player0" to "Player29", so the hierarchy must contain all of them.
    /// </summary>
    private static int m_nPlayerMaxCount = 30;
    private static float m_fMinContentWidth = 1700;

    private RectTransform m_tfContent;
    private Transform m_tfNone;
    private ScrollRect m_scroll;
    private HeadIconItem m_hItem;
    /// <summary>
    /// These lists run in parallel: the same index refers to the same slot in each.
    /// </summary>
    private List<RectTransform> m_listTf = new List<RectTransform>();
    private List<Slider> m_listCharmValues = new List<Slider>();
    private List<Text> m_listCharmValuesText = new List<Text>();
    private List<Image> m_listHeadIcons = new List<Image>();
    private List<Text> m_listNames = new List<Text>();
    private List<ulong> m_listPlayerID = new List<ulong>();
    private List<HeadIconItem> m_listHeadItems = new List<HeadIconItem>();

    void Awake()
    {
        for (int i = 0; i < m_nPlayerMaxCount; i++)
        {
            m_scroll = transform.Find("Scroll View").GetComponent<ScrollRect>();
            Transform tf = transform.Find("Scroll View/Viewport/Content/Player" + i.ToString());
            m_listTf.Add(tf.GetComponent<RectTransform>());
            m_listCharmValues.Add(tf.Find("CharmValue").GetComponent<Slider>());
            m_listHeadIcons.Add(tf.Find("HeadIcon").GetComponent<Image>());
            m_listNames.Add(tf.Find("Name").GetComponent<Text>());
            m_listCharmValuesText.Add(tf.Find("CharmN").GetComponent<Text>());
            // Copies i so each listener captures its own slot index rather than the shared loop
            // variable.
            int nIndex = i;
            tf.Find("HeadIcon").GetComponent<Button>().onClick.AddListener(() => { OnClickHeadIcon(nIndex); });
            // RefreshUI replaces this entry with a new head-icon item whenever it is null.
            m_listHeadItems.Add(m_hItem);
        }

        m_tfNone = transform.Find("none");
        m_tfContent = transform.Find("Scroll View/Viewport/Content").GetComponent<RectTransform>();
        GiftRankingDataMgr.Instance().m_eventThisWeekReceive += RefreshUI;
    }

    void OnDestroy()
    {
        GiftRankingDataMgr.Instance().m_eventThisWeekReceive -= RefreshUI;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            ServerMsgMgr.Instance().SendGetCharmRank();
            RefreshUI();
        }
    }

    private void RefreshUI()
    {
        m_listPlayerID.Clear();
        List<GiftRankingDataMgr.CharmThisWeekSingleData> listValues = GiftRankingDataMgr.Instance().GetThisWeekCharm();
        if (listValues != null && listValues.Count > 0)
        {
            // Bars are scaled against the first entry, so its bar is full, and a value of 500
            // against a first value of 2000 gives 0.25.
            float fMaxValueCharm = listValues[0].m_nCharmValue;
            // Each entry needs its own slot, so the ranking must hold at most 30 entries.
            for (int i = 0; i < listValues.Count; i++)
            {
                m_listPlayerID.Add(listValues[i].m_lPlayerID);
                m_listTf[i].gameObject.SetActive(true);
                m_listTf[i].anchoredPosition = new Vector2(m_fStandardWidth * (i + 0.5f), m_listTf[i].anchoredPosition.y);
                m_listNames[i].text = listValues[i].m_strName;
                m_listCharmValues[i].value = listValues[i].m_nCharmValue / fMaxValueCharm;
                m_listCharmValuesText[i].text = listValues[i].m_nCharmValue.ToString();
                int nIndex = i;
                if (m_listHeadItems[nIndex] == null)
                {
                    // Created once for each slot and reused on every later refresh.
                    m_listHeadItems[nIndex] = HeadIconMgr.Instance.NewHeadIconItem(m_listHeadIcons[nIndex].transform);
                }
                m_listHeadItems[nIndex].SetData(listValues[i].m_lPlayerID, (short)listValues[i].m_nHeadIcon);
            }
            // Hides slots left visible by an earlier, longer ranking.
            for (int j = listValues.Count; j < m_nPlayerMaxCount; j++)
            {
                m_listTf[j].gameObject.SetActive(false);
            }
            m_tfNone.gameObject.SetActive(listValues.Count == 0);
            // With 5 entries the width is 200 * 5.5 = 1100, which is raised to the 1700 minimum.
            // With 10 entries it is 2100.
            m_tfContent.sizeDelta = new Vector2(Mathf.Max(m_fStandardWidth * (listValues.Count + 0.5f), m_fMinContentWidth), m_tfContent.sizeDelta.y);
        }
        else
        {
            for (int i = 0; i < m_nPlayerMaxCount; i++)
            {
                m_listTf[i].gameObject.SetActive(false);
            }
            m_tfNone.gameObject.SetActive(true);
        }
        // Scrolls back to the left edge so the first-ranked player is in view.
        m_scroll.horizontalNormalizedPosition = 0f;
    }

    /// <summary>
    /// Builds a sprite over the whole texture with a centred pivot for each icon whose object name
    /// appears in the resource name. It stops at once if the resource is not a Texture2D.
    /// </summary>
    private void LoadHeadIcon(BundleRes br)
    {
        for (int i = 0; i < m_listHeadIcons.Count; i++)
        {
            if (br.m_strResName.Contains(m_listHeadIcons[i].name))
            {
                Texture2D tex2d = br.m_resObj as Texture2D;
                if (tex2d == null)
                {
                    return;
                }
                m_listHeadIcons[i].sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5F, 0.5F));
            }
        }
    }

    private void OnClickHeadIcon(int nIndex)
    {
        // Clicks on slots beyond the current ranking's length are ignored.
        if (nIndex >= 0 && nIndex < m_listPlayerID.Count)
        {
            ServerMsgMgr.Instance().RequestViewRole(m_listPlayerID[nIndex]);
        }
    }
}
