/*
 * Shows the end-of-fight results. SetData stores the score list, and enabling the panel runs
 * Refresh. Refresh puts the player's own team in slot 0, shows the other entries in the following
 * slots and sets the win or lose title. Any click on the panel clears the data, requests leaving
 * the room and hides the panel.
 */
using msg_class;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZDEndFightPanel : UIPanel, IPointerClickHandler
{
    const int TeamNum = 5;

    static ZDEndFightPanel m_instance;
    List<ZDEndContainer> m_listEndCon = new List<ZDEndContainer>();
    List<zhdui_score> m_listData = new List<zhdui_score>();
    Transform m_tfWin;
    Transform m_tfLose;

    public static ZDEndFightPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_tfWin = transform.Find("bg/TitleWin");
        m_tfLose = transform.Find("bg/TitleLose");

        // Expects children ZDEndContainer0 to ZDEndContainer4 under bg/Info, and gives each one
        // its row component.
        for (int i = 0; i < TeamNum; ++i)
        {
            Transform tfCon = transform.Find("bg/Info/ZDEndContainer" + i);
            ZDEndContainer zdCon = tfCon.gameObject.AddComponent<ZDEndContainer>();
            m_listEndCon.Add(zdCon);
        }
    }

    public void SetData(List<zhdui_score> zhduiscores)
    {
        m_listData.Clear();
        // Keeps a reference to the caller's list, not a copy, so the later Remove and Clear calls
        // act on that list.
        m_listData = zhduiscores;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            Refresh();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        DoBack();
    }

    void DoBack()
    {
        m_listData.Clear();
        ServerMsgMgr.Instance().RequestOutRoom();
        this.SetEnable(false);
    }

    void Refresh()
    {
        // The own entry is matched by team ID. If none matches, a notice is shown and the slots
        // keep their previous contents.
        var myInfo = m_listData.Find(o => o.zhanduiid == ZDMgr.Instance().GetMyID());
        if (myInfo == null)
        {
            NoticeMgr.Instance().Notice("接收了错误的结算信息,请重新登陆");
            return;
        }
        // Removing the own entry leaves only the other teams, so list index i maps to slot i + 1.
        m_listData.Remove(myInfo);
        m_tfWin.gameObject.SetActive(myInfo.winflag == 1);
        m_tfLose.gameObject.SetActive(myInfo.winflag == 0);

        // Slots 1 to 4 are hidden first so only filled ones show, so 3 entries including the
        // player's leave slots 3 and 4 hidden.
        for(int i = 1; i < TeamNum; ++i)
        {
            m_listEndCon[i].gameObject.SetActive(false);
        }

        m_listEndCon[0].SetData(myInfo);
        for (int i = 0; i < m_listData.Count; ++i)
        {
            m_listEndCon[i + 1].gameObject.SetActive(true);
            m_listEndCon[i + 1].SetData(m_listData[i]);
        }
    }
}
