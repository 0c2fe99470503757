/*
 * Main team screen with two tab groups: one for a player who has a team (info, members, honors and
 * a match hall button) and one for a player without (recruiting list, followed teams, create).
 * RefreshPage picks the group from ZDMgr's own team id, hides the other group and opens the first
 * tab of the shown one. It runs when the screen opens and whenever ZDMgr reports a team id change
 * while the screen is active. Each tab toggle switches its sub-panel through the action given to
 * AddTab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战队总界面: 有战队时分 信息 / 成员 / 荣誉 三页, 可进战队赛大厅; 没有战队时分 招募 / 关注 / 创建 三页
/// </summary>
public class ZDYulanPanel : UIPanel
{
    private static ZDYulanPanel m_instance;

    ZDInfoPanel m_infoPanel;
    ZDMemberPanel m_memberPanel;
    ZDHonorPanel m_honorPanel;
    ZDRecruitPanel m_recruitPanel;
    ZDCarePanel m_carePanel;
    ZDCreatePanel m_createPanel;

    Transform m_tfMineTabs;
    Transform m_tfJoinTabs;
    List<Toggle> m_listMineTog = new List<Toggle>();
    List<Toggle> m_listJoinTog = new List<Toggle>();

    public static ZDYulanPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        // The sub-panel components are added at runtime to existing child objects, then all hidden
        // until a tab opens one.
        m_infoPanel = transform.Find("one/ZDInfoPanel").gameObject.AddComponent<ZDInfoPanel>();
        m_memberPanel = transform.Find("one/ZDMemberPanel").gameObject.AddComponent<ZDMemberPanel>();
        m_honorPanel = transform.Find("one/ZDHonorPanel").gameObject.AddComponent<ZDHonorPanel>();
        m_recruitPanel = transform.Find("one/ZDRecruitPanel").gameObject.AddComponent<ZDRecruitPanel>();
        m_carePanel = transform.Find("one/ZDCarePanel").gameObject.AddComponent<ZDCarePanel>();
        m_createPanel = transform.Find("one/ZDCreatePanel").gameObject.AddComponent<ZDCreatePanel>();
        HideAll();

        m_tfMineTabs = transform.Find("MineSelect");
        AddTab(m_listMineTog, "MineSelect/TgInfo", (bool b) => { m_infoPanel.SetEnable(b); });
        AddTab(m_listMineTog, "MineSelect/TgMember", (bool b) => { m_memberPanel.SetEnable(b); });
        AddTab(m_listMineTog, "MineSelect/TgHonor", (bool b) => { m_honorPanel.SetEnable(b); });
        // 进入本战队的战队赛大厅
        Button btnMatch = transform.Find("MineSelect/ButtonMatch").GetComponent<Button>();
        btnMatch.onClick.AddListener(() =>
        {
            ServerMsgMgr.Instance().ZDGotoMatchHall();
        });

        m_tfJoinTabs = transform.Find("JoinSelect");
        AddTab(m_listJoinTog, "JoinSelect/TgRecruit", (bool b) => { m_recruitPanel.SetEnable(b); });
        AddTab(m_listJoinTog, "JoinSelect/TgCare", (bool b) => { m_carePanel.SetEnable(b); });
        AddTab(m_listJoinTog, "JoinSelect/TgCreate", (bool b) => { m_createPanel.SetEnable(b); });

        Button btnReturn = transform.Find("ButtonReturn").GetComponent<Button>();
        btnReturn.onClick.AddListener(() =>
        {
            SetEnable(false);
        });

        ZDMgr.Instance().m_eventZDIDChange += OnZDIDChange;
    }

    void OnDestroy()
    {
        ZDMgr.Instance().m_eventZDIDChange -= OnZDIDChange;
    }

    //同一组的页签互斥: 选中一页时关闭其它页
    void AddTab(List<Toggle> listTog, string strPath, System.Action<bool> action)
    {
        Toggle tog = transform.Find(strPath).GetComponent<Toggle>();
        // Each toggle switched off here runs its own listener with false, and that is what hides
        // its sub-panel.
        tog.onValueChanged.AddListener((bool bSelect) =>
        {
            if (bSelect)
            {
                for (int i = 0; i < listTog.Count; i++)
                {
                    if (listTog[i] != tog && listTog[i].isOn)
                    {
                        listTog[i].isOn = false;
                    }
                }
            }
            action(bSelect);
        });
        listTog.Add(tog);
    }

    void HideAll()
    {
        m_infoPanel.SetEnable(false);
        m_memberPanel.SetEnable(false);
        m_honorPanel.SetEnable(false);
        m_recruitPanel.SetEnable(false);
        m_carePanel.SetEnable(false);
        m_createPanel.SetEnable(false);
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            RefreshPage();
        }
        else
        {
            // Switching each toggle off also runs its sub-panel's SetEnable(false); HideAll then
            // covers any panel whose toggle was already off.
            for (int i = 0; i < m_listMineTog.Count; i++)
            {
                m_listMineTog[i].isOn = false;
            }
            for (int i = 0; i < m_listJoinTog.Count; i++)
            {
                m_listJoinTog[i].isOn = false;
            }
            HideAll();
        }
    }

    //加入, 创建或退出战队后切换页面
    void OnZDIDChange(ulong uID)
    {
        if (gameObject.activeSelf)
        {
            RefreshPage();
        }
    }

    void RefreshPage()
    {
        // A team id of 0 means the player has no team.
        bool bHasZD = ZDMgr.Instance().GetMyID() != 0;
        m_tfMineTabs.gameObject.SetActive(bHasZD);
        m_tfJoinTabs.gameObject.SetActive(!bHasZD);

        List<Toggle> listShow = bHasZD ? m_listMineTog : m_listJoinTog;
        List<Toggle> listHide = bHasZD ? m_listJoinTog : m_listMineTog;
        for (int i = 0; i < listHide.Count; i++)
        {
            listHide[i].isOn = false;
        }
        HideAll();
        for (int i = 0; i < listShow.Count; i++)
        {
            // A Toggle raises onValueChanged only when its value changes, so every toggle is first
            // set off; this makes the next line fire even if the first tab was already on,
            // reopening its sub-panel after HideAll.
            listShow[i].isOn = false;
        }
        // Each group gets three toggles in Awake, so index 0 exists.
        listShow[0].isOn = true;
    }
}
