/*
 * Ranked match waiting screen with five fixed team slots. Awake attaches a ZDMatchContainer to
 * each slot object and subscribes RefreshMember to ZDMgr's match-waiting event. SetEnable clears
 * the slots and starts a once-per-second counter that reports the waiting state to the server and
 * turns the timer text red near the timeout. RefreshMember places incoming teams into slots and
 * keeps each team in the slot it already holds.
 */
using System.Collections;
using System.Collections.Generic;
using msg_class;
using UnityEngine;
using UnityEngine.UI;

public class ZDMatchWaitingPanel : UIPanel
{
    const int MatchNum = 5;
    const ushort uStateWaiting = 2;     // 2:排位赛匹配中

    private static ZDMatchWaitingPanel m_instance = null;

    Text m_textTitle = null;
    Text m_textTimeInfo = null;
    Transform m_tfTimeOunt = null;
    Transform m_tfNormal = null;

    Button m_btnExit = null;
    /// <summary>
    /// Slot i is the child named ZDMatchContainer followed by i, found in Awake.
    /// </summary>
    ZDMatchContainer[] m_arrayCon = new ZDMatchContainer[MatchNum];

    int m_nRunTime = 0;


    public static ZDMatchWaitingPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textTitle = transform.Find("bg/Title").GetComponent<Text>();
        m_textTimeInfo = transform.Find("bg/TimeInfo").GetComponent<Text>();
        m_tfTimeOunt = transform.Find("bg/NoticeOutTime");
        m_tfNormal = transform.Find("bg/Notice");

        m_btnExit = transform.Find("bg/Button").GetComponent<Button>();
        m_btnExit.onClick.AddListener(ExitMatch);

        for (int i=0;i<MatchNum;i++)
        {
            Transform tf1 = transform.Find("bg/MatchArea/ZDMatchContainer" + i);

            ZDMatchContainer con = tf1.gameObject.AddComponent<ZDMatchContainer>();

            m_arrayCon[i] = con;
        }

        ZDMgr.Instance().m_eventMatchWaiting += RefreshMember;
    }

    void OnDestroy()
    {
        ZDMgr.Instance().m_eventMatchWaiting -= RefreshMember;
    }

    void ExitMatch()
    {
        ServerMsgMgr.Instance().ZDMatchOutWaiting();
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        // Stops any earlier counter, so re-enabling restarts the timer from zero instead of
        // running two counters.
        StopAllCoroutines();

        if (bEnable)
        {
            m_textTitle.text = NoticeMgr.Instance().GetNoticeString(13000);

            for (int i = 0; i < MatchNum; i++)
            {
                m_arrayCon[i].Clean();
            }

            StartCoroutine(Counter());
        }
        else
        {
            StopAllCoroutines();
        }
    }

    /// <summary>
    /// Sends the waiting state once at the start and again after each one-second wait, for
    /// ZDMatchMaxTime ticks, then ends with no further messages. The text turns red in the final 30
    /// seconds: with a maximum of 120, ticks 91 through 120 are red.
    /// </summary>
    IEnumerator Counter()
    {
        m_nRunTime = 0;
        m_textTimeInfo.text = "队伍匹配中..." + m_nRunTime +"s";
        m_textTimeInfo.gameObject.SetActive(true);
        m_tfTimeOunt.gameObject.SetActive(false);

        ServerMsgMgr.Instance().ZDInLine(uStateWaiting);

        for (int i=0;i<Singleton<ProtoManager>.instance.ZDMatchMaxTime;i++)
        {
            yield return new WaitForSeconds(1f);

            m_nRunTime++;

            // 剩余30秒提醒
            if (m_nRunTime > Singleton<ProtoManager>.instance.ZDMatchMaxTime-30)
            {
                m_textTimeInfo.text ="<color=#fe5050>匹配即将超时..."+ m_nRunTime + "s</color>";
            }
            else
            {
                m_textTimeInfo.text = "<color=#ffffff>队伍匹配中..." + m_nRunTime + "s</color>";
            }

            ServerMsgMgr.Instance().ZDInLine(uStateWaiting);
        }
    }


    void RefreshMember(List<waitting_member> members,bool bStartSure)
    {
        // The exit button is disabled when the start flag is set, and it is shown only to the
        // match leader.
        m_btnExit.interactable = !bStartSure;

        if (ZDMgr.Instance().GetMatchLeaderID() != AccountInfoMgr.Instance().PlayerID)
        {
            m_btnExit.gameObject.SetActive(false);
        }
        else
        {
            m_btnExit.gameObject.SetActive(true);
        }

        // Slot ids claimed in this refresh; 0 means the slot is still free for a new team.
        ulong[] arrayID = new ulong[MatchNum];
        for (int i = 0; i < MatchNum; i++)
        {
            arrayID[i] = 0;
        }

        for (int i = 0; i < members.Count; i++)
        {
            bool bExist = false;
            for (int j = 0; j < MatchNum; j++)
            {
                if (m_arrayCon[j].GetID() == members[i].zhanduiid)
                {
                    bExist = true;

                    arrayID[j] = members[i].zhanduiid;

                    m_arrayCon[j].SetData(members[i].zhanduiid, members[i].icon, members[i].zhanduinames);
                    break;
                }
            }

            // A new team takes the first slot not yet claimed in this pass. Example: slots show
            // A,B,-,-,- and members arrive as B then C. B keeps slot 1, C takes slot 0 because A
            // was not claimed, and slots 2 to 4 are cleaned. Members beyond the free slots are not
            // shown.
            if (!bExist)
            {
                for (int j = 0; j < MatchNum; j++)
                {
                    if (arrayID[j] == 0)
                    {
                        arrayID[j] = members[i].zhanduiid;
                        m_arrayCon[j].SetData(members[i].zhanduiid, members[i].icon, members[i].zhanduinames);
                        break;
                    }
                }
            }
        }

        for (int j = 0; j < MatchNum; j++)
        {
            if (arrayID[j] == 0)
            {
                m_arrayCon[j].Clean();
            }
        }
    }
}
