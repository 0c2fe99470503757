/*
 * Hall-of-fame page of the charm leaderboard, showing one row per week's first place, up to 30
 * rows. Awake caches the row widgets and subscribes RefreshUI to GiftRankingDataMgr's hall-of-fame
 * event. SetEnable(true) sends the request and redraws at once from whatever the data manager
 * already holds. The event then redraws again when the reply arrives. m_listPlayerID is rebuilt on
 * each redraw, so row clicks map to the player currently shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 魅力榜 - 名人堂页: 打开时请求历届周魅力第一, 收到后一周一行显示
/// </summary>
public class CharmHallOfFame : MonoBehaviour
{
    /// <summary>
    /// Must not exceed the number of PlayerN rows under Content, or Find returns null and Awake
    /// throws.
    /// </summary>
    private static int m_nPlayerMaxCount = 30;

    private Transform m_tfNone;
    private List<Transform> m_listTf = new List<Transform>();
    private List<Text> m_listNames = new List<Text>();
    private List<Text> m_listWeeks = new List<Text>();
    private List<Text> m_listCharmValuesText = new List<Text>();
    private List<Image> m_listHeadIcons = new List<Image>();
    private List<HeadIconItem> m_listHeadItems = new List<HeadIconItem>();
    private List<ulong> m_listPlayerID = new List<ulong>();

    void Awake()
    {
        for (int i = 0; i < m_nPlayerMaxCount; i++)
        {
            Transform tf = transform.Find("Scroll View/Viewport/Content/Player" + i.ToString());
            m_listTf.Add(tf);
            m_listNames.Add(tf.Find("Name").GetComponent<Text>());
            m_listWeeks.Add(tf.Find("Week").GetComponent<Text>());
            m_listCharmValuesText.Add(tf.Find("CharmN").GetComponent<Text>());
            m_listHeadIcons.Add(tf.Find("HeadIcon").GetComponent<Image>());
            m_listHeadItems.Add(null);
            // Copy per iteration; otherwise the lambda would capture the shared loop variable and
            // every button would pass 30.
            int nIndex = i;
            tf.Find("HeadIcon").GetComponent<Button>().onClick.AddListener(() => { OnClickHeadIcon(nIndex); });
        }
        m_tfNone = transform.Find("none");
        GiftRankingDataMgr.Instance().m_eventHallOfFameReceive += RefreshUI;
    }

    void OnDestroy()
    {
        // Unsubscribe so the data manager does not call RefreshUI on a destroyed page.
        GiftRankingDataMgr.Instance().m_eventHallOfFameReceive -= RefreshUI;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            ServerMsgMgr.Instance().SendGetFirstCharmRank();
            RefreshUI();
        }
    }

    private void RefreshUI()
    {
        m_listPlayerID.Clear();
        List<msg_class.firstrank> listValues = GiftRankingDataMgr.Instance().GetHallOfFameCharm();
        // Rows past the data are hidden. With 12 entries, rows 0 to 11 show, rows 12 to 29 hide
        // and the none marker stays off. With 0 entries only the marker shows.
        int nCount = Mathf.Min(listValues.Count, m_nPlayerMaxCount);
        for (int i = 0; i < nCount; i++)
        {
            m_listPlayerID.Add(listValues[i].playerid);
            m_listTf[i].gameObject.SetActive(true);
            m_listNames[i].text = listValues[i].name;
            m_listWeeks[i].text = listValues[i].year + "年第" + listValues[i].week + "周";
            m_listCharmValuesText[i].text = listValues[i].charm.ToString();
            // Head icon items are created once per row on first use and reused on later redraws.
            if (m_listHeadItems[i] == null)
            {
                m_listHeadItems[i] = HeadIconMgr.Instance.NewHeadIconItem(m_listHeadIcons[i].transform);
            }
            m_listHeadItems[i].SetData(listValues[i].playerid, (short)listValues[i].icon);
        }
        for (int j = nCount; j < m_nPlayerMaxCount; j++)
        {
            m_listTf[j].gameObject.SetActive(false);
        }
        m_tfNone.gameObject.SetActive(nCount == 0);
    }

    private void OnClickHeadIcon(int nIndex)
    {
        // Guard against a row index that has no player in the latest data.
        if (nIndex >= 0 && nIndex < m_listPlayerID.Count)
        {
            ServerMsgMgr.Instance().RequestViewRole(m_listPlayerID[nIndex]);
        }
    }
}
