/*
 * Runs the team-organizing screen: it shows the current team's member slots and a scrolling list
 * of followed players, and lets the team leader start a team match. Team data arrives through
 * TeamMgr events, which update the slots; friend data arrives through RelationshipMgr callbacks,
 * which refill a pool of reused row objects. Starting a match connects to the first listed server,
 * and OnConnect either joins a room or returns to the hall. Opening the panel with SetEnable(true)
 * closes other panels, fetches friends, starts a news timer and either creates a team or redraws
 * the existing one.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using msg_class;

public class OrganizePanel : UIPanel
{
    /// <summary>
    /// Height of one friend row, used both for the content height and for each row's position.
    /// </summary>
    const float fContainerHeight = 110;

    /// <summary>
    /// Set in Awake, so Instance() returns null until the panel object has been awakened.
    /// </summary>
    private static OrganizePanel m_instance;

    /// <summary>
    /// One container per team slot, indexed by the member's uTeamIndex.
    /// </summary>
    private List<ContainerTeamMember> m_listTeamContainer = new List<ContainerTeamMember>();
    /// <summary>
    /// Pool of friend rows; rows are added when a longer list arrives and are hidden, never
    /// destroyed, when a shorter one arrives.
    /// </summary>
    private List<ContainerViewFreind> m_listFrientContainer = new List<ContainerViewFreind>();

    private UnityEngine.Transform m_tfModelGroup;
    /// <summary>
    /// Filter mode 0, 1 or 2, written by the three toggles under ModelGroup; each toggle writes its
    /// value on any change, selected or not.
    /// </summary>
    private ushort m_uViewFriendMode = 0;

    /// <summary>
    /// Zero means no news timer is registered; SetEnable(true) and OnDisable keep this in step with
    /// the Timer.
    /// </summary>
    private int m_nMsgTimerID = 0;

    private Transform m_tfViewFriendParent;
    private Transform m_tfViewFriendTemplate;

    private Text m_textTeamName;

    private Button m_btnStart;

    public OrganizePanel() { }

    public static OrganizePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        // Every path found in Awake must exist in the prefab, or GetComponent is called on null
        // and Awake throws.
        m_btnStart = transform.Find("one/ButtonStart").GetComponent<Button>();
        m_btnStart.onClick.AddListener(OnStartGame);

        Button buttonClose = transform.Find("one/ButtonClose").GetComponent<Button>();
        buttonClose.onClick.AddListener(OnClose);

        Button buttonAll = transform.Find("one/bg/ButtonInviteAll").GetComponent<Button>();
        buttonAll.onClick.AddListener(OnIviteAll);

        Button buttonRefresh = transform.Find("one/bg/ButtonRefresh").GetComponent<Button>();
        buttonRefresh.onClick.AddListener(RequestFrindData);
        m_tfModelGroup = transform.Find("one/bg/ModelGroup");

        Toggle buttonOne = m_tfModelGroup.Find("FrendALL").GetComponent<Toggle>();
        buttonOne.onValueChanged.AddListener((bool bSelect) =>
        {
            m_uViewFriendMode = 0;
        });


        Toggle buttonTwo = m_tfModelGroup.Find("Frend0").GetComponent<Toggle>();
        buttonTwo.onValueChanged.AddListener((bool bSelect) =>
        {
            m_uViewFriendMode = 1;
        });

        Toggle buttonTheree = m_tfModelGroup.Find("Frend1").GetComponent<Toggle>();
        buttonTheree.onValueChanged.AddListener((bool bSelect) =>
        {
            m_uViewFriendMode = 2;
        });

        // The filter toggles stay wired but are hidden from the player.
        m_tfModelGroup.gameObject.SetActive(false);

        Transform tfTeam = transform.Find("one/bg/TeamBg");

        m_textTeamName = tfTeam.Find("TeamName").GetComponent<Text>();

        // Slots are named PlayerInfo0 to PlayerInfo{TeamMemberNum-1}, and all start empty.
        for (Int32 i = 0; i < GameDefine.TeamMemberNum; ++i)
        {
            Transform tfTeamChild = tfTeam.Find("PlayerInfo" + i);
            ContainerTeamMember member = tfTeamChild.gameObject.AddComponent<ContainerTeamMember>();
            member.SetData(null);
            m_listTeamContainer.Add(member);
        }

        m_tfViewFriendParent = transform.Find("one/bg/FriendView/Viewport/Content");
        m_tfViewFriendTemplate = m_tfViewFriendParent.Find("ButtonInfo");
        // The template stays inactive so it never shows as a row; RefreshFriendView activates each
        // clone.
        m_tfViewFriendTemplate.gameObject.SetActive(false);

        // These handlers stay subscribed while the panel is hidden and are removed only in
        // OnDestroy.
        TeamMgr.Instance().m_eventTeamInfoChange += TeamInfoChange;
        TeamMgr.Instance().m_eventplayerLeave += TeamPlayerLeave;
    }

    void Start()
    {

        GameDefine.UIScreenReset(transform);
    }

    void OnDestroy()
    {
        TeamMgr.Instance().m_eventTeamInfoChange -= TeamInfoChange;
        TeamMgr.Instance().m_eventplayerLeave -= TeamPlayerLeave;
    }

    void TeamInfoChange( TeamInfo info )
    {
        m_textTeamName.text = info.strTeamName + "的队伍";

        // Every slot is cleared first, so members missing from the new info disappear instead of
        // keeping stale data.
        for (int i = 0; i < m_listTeamContainer.Count;++i )
        {
            m_listTeamContainer[i].SetData(null);
        }

        foreach (KeyValuePair<ulong,TeamPlayerInfo> kv in info.dicPlayerInfo )
        {
            TeamPlayerInfo playerInfo = kv.Value;

            // A member whose index falls outside the slot list is skipped.
            if (kv.Value.uTeamIndex < m_listTeamContainer.Count)
            {
                m_listTeamContainer[kv.Value.uTeamIndex].SetData(kv.Value);
            }
        }

        // Only the team leader sees the start button.
        m_btnStart.gameObject.SetActive(TeamMgr.Instance().IsTeamLeader(AccountInfoMgr.Instance().PlayerID));
    }

    void TeamPlayerLeave(ushort uIndex)
    {
        if (uIndex < m_listTeamContainer.Count)
        {
            m_listTeamContainer[uIndex].SetData(null);
        }
    }

    void OnConnect(bool bConnect)
    {
        // On a failed connection, the hall state and hall panel are restored and this panel is
        // shown again, undoing what OnStartGame hid.
        if (!bConnect)
        {
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);

            GameLoadingPanel.Instance().SetEnable(false);
            HallPanel.Instance().SetEnable(true);
            SetEnable(true);


            Debug.LogError("JoinRoom connect but not ok");
            NoticeMgr.Instance().Notice(5008);
            return;
        }

        // On success, any pending join key and room team are cleared before the room request is
        // sent.
        AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
        TeamMgr.Instance().ClearRoomTeam();

        ServerMsgMgr.Instance().JoinRoom(0);
    }

    void OnStartGame()
    {

        AccountInfoMgr.Instance().RoomType = GameDefine.ROOMTYPE_TEAM;
        // An existing online connection is closed first, with the match-game reason, before the
        // new server connection is opened.
        if (NetManager.Instance().OnLineState == GameDefine.eNetState.eNetState_On)
        {
            ServerMsgMgr.Instance().DisConnectActive((int)eDisConnectEvent.eDisconnect_MatchGame);
        }

        server serInfo = ServerMsgMgr.Instance().ServerList[0];
        ServerMsgMgr.Instance().ConnectServer(serInfo.serverip, serInfo.port, OnConnect);
        // The loading panel covers the connection attempt; OnConnect hides it again on failure.
        GameLoadingPanel.Instance().SetEnable(true);
        SetEnable(false);
    }

    void OnGetDataToInviteAll(List<RelationInfo> listInfos)
    {
        List<ulong> listInvite = new List<ulong>();
        for (int i = 0; i < listInfos.Count; ++i)
        {
            // Only followed players in the lobby who are not already on this team are invited.
            if (listInfos[i].m_gameState == (uint)enCodeState.eRelationState_Lobby
                && !TeamMgr.Instance().IsMyTeamMember(listInfos[i].m_lRoleID))
            {
                listInvite.Add(listInfos[i].m_lRoleID);
            }
        }

        // No invite request is sent when nobody qualifies.
        if (listInvite.Count > 0)
            ServerMsgMgr.Instance().InviteToTeam(listInvite);
    }

    void OnIviteAll()
    {
        RelationshipMgr.Instance().RequestNewRelationsState(false,
            RelationType.RelationType_Follow, RelationOrderType.RelationOrderType_Normal,
            1, OnGetDataToInviteAll);

    }

    void OnClose()
    {
        // Local team state is reset before the leave request goes to the server.
        TeamMgr.Instance().Reset();
        ServerMsgMgr.Instance().RequestLeaveTeam();

        SetEnable(false);
    }

    void RequestFrindData()
    {
        RelationshipMgr.Instance().RequestNewRelationsState(false,
          RelationType.RelationType_Follow, RelationOrderType.RelationOrderType_Normal,
          1,
          RefreshFriendView);
    }

    void CloseOtherPanel()
    {
        AccountInfoPanel.Instance().SetEnable(false);
        RankInfoPanel.Instance().SetEnable(false);
        PersonChildInfoPanel.Instance().SetEnable(false);
        MessageReplyPanel.Instance().SetEnable(false);
        SetUpPanel.Instance().SetEnable(false);
        BoxNoticePanel.Instance().SetEnable(false);
        BulletinPanel.Instance().SetEnable(false);

        ShowBoxRewardPanel.Instance().SetEnable(false);
        ShowGetitemPanel.Instance().SetEnable(false);
        GradeChangePanel.Instance().SetEnable(false);
        RelationPanel.Instance().SetEnable(false);
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            CloseOtherPanel();
            RequestFrindData();
            // The guard keeps repeated opens from registering a second news timer.
            if (m_nMsgTimerID == 0)
            {
                m_nMsgTimerID = Timer.Instance().AddTimer(1, true, () =>
                {
                    ServerMsgMgr.Instance().RequestNews();
                }, eTimerType.eTimerType_InHall);
            }
            
            // Runs after the friend request is sent; the friend list fills in later, when the
            // callback arrives.
            Refresh();
        }
        else
        {
            // Hiding only deactivates the friend rows; the timer is removed in OnDisable.
            if (m_listFrientContainer.Count > 0)
            {
                for (int i = 0; i < m_listFrientContainer.Count; ++i)
                {
                    m_listFrientContainer[i].gameObject.SetActive(false);
                }
            }
        }
    }

    void OnDisable()
    {
        if (m_nMsgTimerID != 0)
        {
            Timer.Instance().RemoveTimer(m_nMsgTimerID);
            // Resetting to zero lets the next SetEnable(true) register a fresh timer.
            m_nMsgTimerID = 0;
        }
    }

    void Refresh()
    {
        ulong ulTeam = TeamMgr.Instance().GetTeamID();
        // A team ID of 0 means there is no team yet, so one is created and no slots are redrawn
        // here.
        if (ulTeam == 0)
        {
            TeamMgr.Instance().CreateTeam();
        }
        else
        {
            TeamInfoChange(TeamMgr.Instance().GetTeamInfo());
        }
    }

    void RefreshFriendView(List<RelationInfo> listInfos)
    {
        RectTransform fd = m_tfViewFriendParent.GetComponent<RectTransform>();
        Vector2 v = fd.sizeDelta;
        // Content height is rows times 110 plus 10; for example, 3 friends give 340.
        v.y = listInfos.Count * fContainerHeight + 10f;
        fd.sizeDelta = v;

        Vector3 pos = m_tfViewFriendParent.localPosition;
        // Setting y to 0 scrolls the list back to the top on every refresh.
        pos.y = 0;
        m_tfViewFriendParent.localPosition = pos;

        int nCount = m_listFrientContainer.Count;
        for (int i = 0; i < listInfos.Count; ++i)
        {
            // Existing rows are reused and re-shown; a new row is cloned only past the pool's
            // current size.
            if (i >= nCount)
            {
                GameObject go = GameObject.Instantiate(m_tfViewFriendTemplate.gameObject);
                go.gameObject.SetActive(true);
                go.transform.SetParent(m_tfViewFriendParent);
                // A row's position depends only on its index, so it is set once at creation; row 2
                // sits at -110*2 - 55 = -275.
                go.transform.localPosition = new Vector3(0, -fContainerHeight * i - (fContainerHeight / 2), 0);
                go.transform.localScale = Vector3.one;
                ContainerViewFreind contain = go.AddComponent<ContainerViewFreind>();
                contain.ViewFriendData(listInfos[i]);
                m_listFrientContainer.Add(contain);
            }
            else
            {
                m_listFrientContainer[i].gameObject.SetActive(true);
                m_listFrientContainer[i].ViewFriendData(listInfos[i]);
            }
        }

        // Pool rows beyond the new list length are hidden.
        for (int i = listInfos.Count; i < m_listFrientContainer.Count; ++i)
        {
            m_listFrientContainer[i].gameObject.SetActive(false);
        }
    }
}
