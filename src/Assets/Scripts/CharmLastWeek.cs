/*
 * Last week's charm leaderboard page, showing the top three. Awake caches three rows and
 * subscribes RefreshUI to GiftRankingDataMgr's last-week event. SetEnable(true) sends the request
 * and redraws at once from data already held, and the event redraws again when the reply comes.
 * Clicking a head icon asks the server for that row's player, using the ids rebuilt on each
 * redraw.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 魅力榜 - 上周榜: 打开时向服务器请求上周魅力榜, 收到后显示上周的前三名
/// </summary>
public class CharmLastWeek : MonoBehaviour
{
    private static int m_nPlayerMaxCount = 3;

    private Transform m_tfNone;
    private List<Transform> m_listTf = new List<Transform>();
    private List<Text> m_listNames = new List<Text>();
    private List<Image> m_listHeadIcons = new List<Image>();
    private List<HeadIconItem> m_listHeadItems = new List<HeadIconItem>();
    private List<ulong> m_listPlayerID = new List<ulong>();

    void Awake()
    {
        for (int i = 0; i < m_nPlayerMaxCount; i++)
        {
            Transform tf = transform.Find("Player" + i.ToString());
            m_listTf.Add(tf);
            m_listNames.Add(tf.Find("Name").GetComponent<Text>());
            m_listHeadIcons.Add(tf.Find("HeadIcon").GetComponent<Image>());
            m_listHeadItems.Add(null);
            // Copy of i for the click lambda, so each button passes its own row rather than the
            // final loop value 3.
            int nIndex = i;
            tf.Find("HeadIcon").GetComponent<Button>().onClick.AddListener(() => { OnClickHeadIcon(nIndex); });
        }
        m_tfNone = transform.Find("none");
        GiftRankingDataMgr.Instance().m_eventLastWeekReceive += RefreshUI;
    }

    void OnDestroy()
    {
        // Drop the subscription so a destroyed page is not redrawn.
        GiftRankingDataMgr.Instance().m_eventLastWeekReceive -= RefreshUI;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            ServerMsgMgr.Instance().SendGetLastCharmRank();
            RefreshUI();
        }
    }

    private void RefreshUI()
    {
        m_listPlayerID.Clear();
        List<msg_class.thirdrank> listValues = GiftRankingDataMgr.Instance().GetLastWeekCharm();
        // Entries beyond three are ignored. With 2 entries rows 0 and 1 show and row 2 hides; with
        // none, only the none marker shows.
        int nCount = Mathf.Min(listValues.Count, m_nPlayerMaxCount);
        for (int i = 0; i < nCount; i++)
        {
            m_listPlayerID.Add(listValues[i].playerid);
            m_listTf[i].gameObject.SetActive(true);
            m_listNames[i].text = listValues[i].name;
            // Each row's head icon item is made on first use and kept.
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
        if (nIndex >= 0 && nIndex < m_listPlayerID.Count)
        {
            ServerMsgMgr.Instance().RequestViewRole(m_listPlayerID[nIndex]);
        }
    }
}
