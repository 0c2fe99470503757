/*
 * Tracks two kinds of team state for the local player. In the lobby it holds one TeamInfo plus the
 * leader ID, rebuilt from server data or recreated as a one-member team after leaving, and it
 * raises delegates so panels can redraw. When the leader starts a game, DoJoinGameWithTeam
 * reconnects to the given server and OnConnectWithTeam sends the stored follow key. In a room it
 * gathers team-to-member lists through AddRoomTeamPlayer, and it reports teammates arriving and
 * leaving only after FindMyRoomTeam has located the local player.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 组队: 大厅里自己所在的队伍 (队员, 队长, 收到的邀请, 队长开局后跟随进房间),
/// 以及房间里各队伍的成员 (找出自己的队友)
/// </summary>
public class TeamMgr
{
    public delegate void EventTeamInfoChange(TeamInfo info);
    public delegate void EventPlayerLeave(ushort uIndex);
    public delegate void EventAddRoomTeamPlayer(ulong uPlayerID, bool bSelf);
    public delegate void EventDelRoomTeamPlayer(ulong uPlayerID);

    /// <summary>
    /// Raised after the lobby team is created, replaced or gains a member; a departure raises
    /// m_eventplayerLeave with the freed slot instead.
    /// </summary>
    public EventTeamInfoChange m_eventTeamInfoChange;
    public EventPlayerLeave m_eventplayerLeave;
    public EventAddRoomTeamPlayer m_evnetAddRoomTeamPlayer;
    public EventDelRoomTeamPlayer m_eventDelRoomTeamPlayer;

    private static TeamMgr m_instance;

    // 大厅的队伍
    private TeamInfo m_teamInfo = new TeamInfo();
    /// <summary>
    /// 0 means no leader is known; IsTeamLeader is then false for everyone.
    /// </summary>
    private ulong m_uLeaderID = 0;
    // 正在显示, 还没回复的邀请
    private InviterInfo m_inviter;
    /// <summary>
    /// Held between DoJoinGameWithTeam and OnConnectWithTeam, since the connect callback receives
    /// only a success flag.
    /// </summary>
    private string m_strFollowKey = string.Empty;

    // 房间里的队伍: 队伍ID -> 队员
    private Dictionary<ulong, List<ulong>> m_dicRoomTeam = new Dictionary<ulong, List<ulong>>();
    /// <summary>
    /// Stays 0 until FindMyRoomTeam finds a room team that contains the local player; while it is
    /// 0, AddRoomTeamPlayer and ClearRoomTeam raise no events.
    /// </summary>
    private ulong m_uMyRoomTeamID = 0;

    public static TeamMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TeamMgr();
        }
        return m_instance;
    }

    public void Init()
    {
        Reset();
    }

    /// <summary>
    /// 离开队伍: 清掉大厅的队伍, 还没回复的邀请不再显示
    /// </summary>
    public void Reset()
    {
        // The new TeamInfo has team ID 0 and no members. No change event fires here, so callers
        // that need a redraw follow with CreateTeam.
        m_teamInfo = new TeamInfo();
        m_uLeaderID = 0;
        if (m_inviter != null)
        {
            m_inviter = null;
            InviteNotice.Instance().SetEnable(false);
        }
    }

    #region 大厅的队伍
    /// <summary>
    /// 打开组队界面时还没有队伍: 自己当队长, 队伍只有自己 (服务器在有人加入时给出队伍ID)
    /// </summary>
    public void CreateTeam()
    {
        AccountInfoMgr account = AccountInfoMgr.Instance();

        TeamPlayerInfo self = new TeamPlayerInfo();
        self.uPlayerID = account.PlayerID;
        self.strAccountName = account.Name;
        self.strRoomName = account.RoomName;
        self.uHeadIcon = (ushort)account.m_attr.sHeadIconID;
        self.uSex = (ushort)account.m_attr.sSex;
        // Slot 0 is the one InitData treats as the leader.
        self.uTeamIndex = 0;

        m_teamInfo = new TeamInfo();
        m_teamInfo.strTeamName = account.Name;
        m_teamInfo.dicPlayerInfo.Add(self.uPlayerID, self);
        m_uLeaderID = self.uPlayerID;

        NotifyTeamInfoChange();
    }

    public ulong GetTeamID()
    {
        return m_teamInfo.uTeamID;
    }

    public void SetTeamID(ulong uTeamID)
    {
        m_teamInfo.uTeamID = uTeamID;
    }

    public TeamInfo GetTeamInfo()
    {
        return m_teamInfo;
    }

    /// <summary>
    /// 服务器下发的整个队伍 (加入队伍时), 排第一的是队长
    /// </summary>
    public void InitData(TeamInfo info)
    {
        m_teamInfo = info;
        m_uLeaderID = 0;
        // If several members claim slot 0, whichever one the dictionary enumerates last becomes
        // leader; if none does, the leader stays 0.
        foreach (KeyValuePair<ulong, TeamPlayerInfo> kv in info.dicPlayerInfo)
        {
            if (kv.Value.uTeamIndex == 0)
            {
                m_uLeaderID = kv.Key;
            }
        }
        NotifyTeamInfoChange();
    }

    public void RefreshTeamInfo(TeamInfo info)
    {
        // The leader ID is kept as it was; only InitData recomputes it.
        m_teamInfo = info;
        NotifyTeamInfoChange();
    }

    public int GetTeamMemberCount(ulong uTeamID)
    {
        // Any team ID other than the lobby team's gives 0. Before the server assigns an ID the
        // lobby ID is 0, so asking for 0 returns the solo team's size.
        if (uTeamID != m_teamInfo.uTeamID)
        {
            return 0;
        }
        return m_teamInfo.dicPlayerInfo.Count;
    }

    public bool IsTeamLeader(ulong uPlayerID)
    {
        return m_uLeaderID != 0 && m_uLeaderID == uPlayerID;
    }

    public bool IsMyTeamMember(ulong uPlayerID)
    {
        return m_teamInfo.dicPlayerInfo.ContainsKey(uPlayerID);
    }

    /// <summary>
    /// 有人接受邀请加入了队伍: 放在第一个空位上
    /// </summary>
    public void OtherJoinMyTeam(TeamPlayerInfo info)
    {
        if (m_teamInfo.dicPlayerInfo.ContainsKey(info.uPlayerID))
        {
            // A member already present keeps its slot, and only its details are replaced.
            info.uTeamIndex = m_teamInfo.dicPlayerInfo[info.uPlayerID].uTeamIndex;
            m_teamInfo.dicPlayerInfo[info.uPlayerID] = info;
        }
        else
        {
            // Takes the lowest free slot: with slots 0, 1 and 3 taken, the loop stops at 2.
            ushort uIndex = 0;
            while (IsIndexUsed(uIndex))
            {
                ++uIndex;
            }
            info.uTeamIndex = uIndex;
            m_teamInfo.dicPlayerInfo.Add(info.uPlayerID, info);
        }
        NotifyTeamInfoChange();
    }

    /// <summary>
    /// 队员离开或被踢出
    /// </summary>
    public void OtherLeaveMyTeam(ulong uPlayerID)
    {
        TeamPlayerInfo info = null;
        if (!m_teamInfo.dicPlayerInfo.TryGetValue(uPlayerID, out info))
        {
            return;
        }
        // The freed slot number goes out so the panel can clear it, and OtherJoinMyTeam may reuse
        // that slot for the next arrival. Unknown IDs return above with no event.
        m_teamInfo.dicPlayerInfo.Remove(uPlayerID);
        if (m_eventplayerLeave != null)
        {
            m_eventplayerLeave(info.uTeamIndex);
        }
    }

    /// <summary>
    /// 自己被队长踢出: 回到只有自己的队伍
    /// </summary>
    public void BeAskedToLeave()
    {
        // Reset first hides any pending invite and empties the team; CreateTeam then rebuilds the
        // solo team and raises the change event.
        Reset();
        NoticeMgr.Instance().Notice("你已被移出队伍");
        CreateTeam();
    }

    /// <summary>
    /// 队长离开, 队伍解散: 回到只有自己的队伍
    /// </summary>
    public void DissolutionTeam(ulong uTeamID, ushort uIsNotice)
    {
        // A dissolve for a team other than the current one is ignored.
        if (uTeamID != m_teamInfo.uTeamID)
        {
            return;
        }
        Reset();
        if (uIsNotice != 0)
        {
            NoticeMgr.Instance().Notice("队长已离开, 队伍解散");
        }
        CreateTeam();
    }

    private bool IsIndexUsed(ushort uIndex)
    {
        foreach (KeyValuePair<ulong, TeamPlayerInfo> kv in m_teamInfo.dicPlayerInfo)
        {
            if (kv.Value.uTeamIndex == uIndex)
            {
                return true;
            }
        }
        return false;
    }

    private void NotifyTeamInfoChange()
    {
        if (m_eventTeamInfoChange != null)
        {
            m_eventTeamInfoChange(m_teamInfo);
        }
    }
    #endregion

    #region 邀请
    /// <summary>
    /// 收到组队邀请
    /// </summary>
    public void ReceiveInviter(InviterInfo info)
    {
        m_inviter = info;
        InviteNotice.Instance().Notice(info);
    }

    /// <summary>
    /// 邀请已经回复
    /// </summary>
    public void ResetInviter()
    {
        // Only drops the stored invitation, so a later Reset will not hide InviteNotice.
        m_inviter = null;
    }
    #endregion

    #region 队长开局, 队员跟随进房间
    public void DoJoinGameWithTeam(string strIP, uint uPort, string strReconnectKey, byte uRoomType, ulong uTeamID)
    {
        AccountInfoMgr.Instance().RoomType = uRoomType;
        // The room type and follow key are stored before connecting, and an existing connection is
        // closed first so the new one replaces it.
        m_strFollowKey = strReconnectKey;
        if (NetManager.Instance().OnLineState == GameDefine.eNetState.eNetState_On)
        {
            ServerMsgMgr.Instance().DisConnectActive((int)eDisConnectEvent.eDisConnectEvent_CloseOldSocket);
        }

        OrganizePanel.Instance().SetEnable(false);
        GameLoadingPanel.Instance().SetEnable(true);
        ServerMsgMgr.Instance().ConnectServer(strIP, (int)uPort, OnConnectWithTeam);
    }

    private void OnConnectWithTeam(bool bConnect)
    {
        // On failure the lobby state, the hall panel and the team panel are restored, and a notice
        // is shown.
        if (!bConnect)
        {
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
            GameLoadingPanel.Instance().SetEnable(false);
            HallPanel.Instance().SetEnable(true);
            OrganizePanel.Instance().SetEnable(true);
            NoticeMgr.Instance().Notice(5008);
            return;
        }

        AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
        // Room teams from any previous room are cleared before the follow key is sent, which
        // raises leave events for the old teammates.
        ClearRoomTeam();
        ServerMsgMgr.Instance().TeamFollowJoinRoom(m_strFollowKey);
    }
    #endregion

    #region 房间里的队伍
    public void AddRoomTeamPlayer(ulong uTeamID, ulong uPlayerID)
    {
        // Entries with team ID 0 are not recorded, so 0 never becomes a room team key.
        if (uTeamID == 0)
        {
            return;
        }
        List<ulong> listMember = null;
        if (!m_dicRoomTeam.TryGetValue(uTeamID, out listMember))
        {
            listMember = new List<ulong>();
            m_dicRoomTeam.Add(uTeamID, listMember);
        }
        // A repeated report for the same player is ignored, so no duplicate add event fires.
        if (listMember.Contains(uPlayerID))
        {
            return;
        }
        // Before FindMyRoomTeam has run, players are only recorded; after it has run, a teammate
        // who enters later raises the add event here.
        listMember.Add(uPlayerID);

        // 队友后来进入房间
        if (m_uMyRoomTeamID != 0 && uTeamID == m_uMyRoomTeamID && uPlayerID != AccountInfoMgr.Instance().PlayerID)
        {
            if (m_evnetAddRoomTeamPlayer != null)
            {
                m_evnetAddRoomTeamPlayer(uPlayerID, false);
            }
        }
    }

    /// <summary>
    /// 房间的队伍都收到后, 找出自己的队伍, 通知自己和每个队友
    /// </summary>
    public void FindMyRoomTeam()
    {
        ulong uSelf = AccountInfoMgr.Instance().PlayerID;
        // The first team list that contains the local player wins. If there is no such team, or no
        // listener, no events fire.
        m_uMyRoomTeamID = 0;
        foreach (KeyValuePair<ulong, List<ulong>> kv in m_dicRoomTeam)
        {
            if (kv.Value.Contains(uSelf))
            {
                m_uMyRoomTeamID = kv.Key;
                break;
            }
        }
        if (m_uMyRoomTeamID == 0 || m_evnetAddRoomTeamPlayer == null)
        {
            return;
        }

        // The local player is reported first with bSelf true, then every other member with false.
        m_evnetAddRoomTeamPlayer(uSelf, true);
        List<ulong> listMember = m_dicRoomTeam[m_uMyRoomTeamID];
        for (int i = 0; i < listMember.Count; ++i)
        {
            if (listMember[i] != uSelf)
            {
                m_evnetAddRoomTeamPlayer(listMember[i], false);
            }
        }
    }

    /// <summary>
    /// 玩家离开房间
    /// </summary>
    public void DelRoomPlayer(ulong uPlayerID)
    {
        foreach (KeyValuePair<ulong, List<ulong>> kv in m_dicRoomTeam)
        {
            // The player is removed from the first list that holds them, and the delete event
            // fires only for the local player's team. Emptied lists stay in the dictionary.
            if (kv.Value.Remove(uPlayerID))
            {
                if (kv.Key == m_uMyRoomTeamID && m_eventDelRoomTeamPlayer != null)
                {
                    m_eventDelRoomTeamPlayer(uPlayerID);
                }
                return;
            }
        }
    }

    /// <summary>
    /// 清掉房间的队伍, 自己的队友逐个通知离开
    /// </summary>
    public void ClearRoomTeam()
    {
        List<ulong> listMember = null;
        // Each teammate except the local player gets a delete event before all room teams are
        // dropped and the team ID returns to 0.
        if (m_uMyRoomTeamID != 0 && m_dicRoomTeam.TryGetValue(m_uMyRoomTeamID, out listMember) && m_eventDelRoomTeamPlayer != null)
        {
            ulong uSelf = AccountInfoMgr.Instance().PlayerID;
            for (int i = 0; i < listMember.Count; ++i)
            {
                if (listMember[i] != uSelf)
                {
                    m_eventDelRoomTeamPlayer(listMember[i]);
                }
            }
        }
        m_dicRoomTeam.Clear();
        m_uMyRoomTeamID = 0;
    }
    #endregion
}
