/*
 * Sends client requests to the game server and handles its replies for following a friend into a
 * room, season grade results, sharing rewards, exchange news, teams, settings, leave messages and
 * replies, channel login checks, and charm and gift features. Most senders take a data object from
 * MessageSender, fill it from their arguments or from AccountInfoMgr, serialize it with ToBytes
 * and send it through m_netServer under that message's MSGID. Most handlers cast the boxed reply
 * to its Data type, copy its fields into client-side records and hand them to a manager or panel
 * singleton. The only state this part keeps itself is m_nTimerID_JoinRoom, which FollowJoinRoom
 * arms and which either the follow reply or the timeout clears.
 */
using LuaFramework;
using UnityEngine;
using System;
using System.Collections.Generic;
using msg_class;

public partial class ServerMsgMgr
{
    /// <summary>
    /// 跟随好友直接进入房间处理
    /// </summary>
    /// <param name="followId">跟随好友玩家ID.</param>
    public void FollowJoinRoom(UInt64 followId)
    {
        string uuid = SystemInfo.deviceUniqueIdentifier;
        if (Application.platform == RuntimePlatform.Android)
        {
            uuid = AndroidInterface.GetMacAddr();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            uuid = AccountInfoMgr.Instance().IDAF;
        }

        // The request carries the player's own ID, the current join key and room name from
        // AccountInfoMgr, plus the ID of the friend to follow.
        msg_class.follow_join_room_c2s.Data sendMsg = MessageSender.Follow_join_room_c2s_data;
        sendMsg.playerid = AccountInfoMgr.Instance().PlayerID;
        sendMsg.joinroomkey = AccountInfoMgr.Instance().JoinRoomKey;
        sendMsg.gamename = AccountInfoMgr.Instance().RoomName;
        sendMsg.followid = followId;

        // The request goes out before the timeout is armed, so the timer always measures from this
        // send.
        m_netServer.Send(follow_join_room_c2s.MSGID, sendMsg.ToBytes());

        // A nonzero ID means a timeout is still pending from an earlier call. Removing it first
        // leaves only one pending join timeout, so a second FollowJoinRoom call replaces the
        // earlier timer instead of adding another.
        if (m_nTimerID_JoinRoom != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID_JoinRoom);
            m_nTimerID_JoinRoom = 0;
        }
        // One-shot timer: the false argument means it does not repeat. If no reply cancels it
        // within GameDefine.ROOMDELAYTIME, it shows a timeout notice, disconnects with code 9,
        // hides the loading panel, clears JoinRoomKey and returns to the hall state.
        m_nTimerID_JoinRoom = Timer.Instance().AddTimer(GameDefine.ROOMDELAYTIME, false,
            delegate ()
            {
                NoticeMgr.Instance().Notice("进入房间超时");
                DisConnectActive(9);
                GameLoadingPanel.Instance().SetEnable(false);
                AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
                GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
            },
            eTimerType.eTimerType_Normal);
    }

    /// <summary>
    /// 跟随好友直接进入房间结果返回
    /// </summary>
    /// <param name="msg">Message.</param>
    void handle_follow_join_room_s2c(System.Object msg)
    {
        msg_class.follow_join_room_s2c.Data recMsg = (msg_class.follow_join_room_s2c.Data)msg;
        // Only a zero errno counts as success and closes the three rank and relation panels. Any
        // other value is passed to NoticeMgr as a notice ID.
        if (recMsg.errno == 0)
        {
            //进入成功
            RankInfoPanel.Instance().SetEnable(false);
            RelationPanel.Instance().SetEnable(false);
            RankPanel.Instance().SetEnable(false);
        }
        else if (recMsg.errno != 0)
        {
            NoticeMgr.Instance().Notice((int)recMsg.errno);
        }

        // The timeout is cancelled on both success and failure. Any reply therefore stops the
        // timer from later forcing the disconnect and the return to the hall.
        if (m_nTimerID_JoinRoom != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID_JoinRoom);
            m_nTimerID_JoinRoom = 0;
        }
    }

    /// <summary>
    /// 现阶段版本新的赛季段位推送（赛季结束通知）
    /// </summary>
    /// <param name="msg">Message.</param>
    void handle_new_grade_match_s2c(System.Object msg)
    {
        msg_class.new_grade_match_s2c.Data recMsg = (msg_class.new_grade_match_s2c.Data)msg;

        // One list holds both reward kinds: match rewards first, then rank rewards, each in server
        // order. For example, two match rewards and one rank reward give three entries with the
        // rank reward last.
        List<ShowItem> items = new List<ShowItem>();
        SeasonMatchData matchData = new SeasonMatchData();
        matchData.hisgrade = recMsg.hisgrade;
        matchData.hisstar = recMsg.hisstar;
        matchData.nowgrade = recMsg.nowgrade;
        matchData.nowstar = recMsg.nowstar;
        matchData.hisrankno = recMsg.hisrankno;//add 段位排名
        for (int i = 0; i < recMsg.matchrewards.Count; i++)
        {
            ShowItem item = new ShowItem();
            // protoid is cast to int for ShowItem.nID.
            item.nID = (int)recMsg.matchrewards[i].protoid; //物品id
            item.nNum = recMsg.matchrewards[i].num; //物品数量
            items.Add(item);
        }

        for (int i = 0; i < recMsg.rankrewards.Count; i++)
        {
            ShowItem item = new ShowItem();
            item.nID = (int)recMsg.rankrewards[i].protoid; //物品id
            item.nNum = recMsg.rankrewards[i].num; //物品数量
            items.Add(item);
        }

        matchData.list = items;

        // The season result is always saved. The settlement panel is refreshed only in the hall
        // state, so a result that arrives in any other state is stored but not shown here.
        SeasonMatchMgr.Instance().SaveData(matchData);
        if (GameStateMgr.Instance().CurrentGameState == eGameState.eGameState_Hall)
        {
            //大厅状态下显示赛季结算界面
            SeasonSettlementPanel.Instance().Refresh(matchData);
        }
    }

    /// <summary>
    /// 查看当前赛季段位信息
    /// </summary>
    public void ReceiveViewGradeMatch()
    {
        // This request has no fields filled in here.
        msg_class.view_grade_match_c2s.Data sendMsg = MessageSender.View_grade_match_c2s_data;

        m_netServer.Send(view_grade_match_c2s.MSGID, sendMsg.ToBytes());
    }

    /// <summary>
    /// view_grade_match_s2c
    /// 查看当前赛季段位信息
    /// </summary>
    /// <param name="msg">Message.</param>
    void handle_view_grade_match_s2c(System.Object msg)
    {

    }

    void handle_share_web_s2c(System.Object msg)
    {
        // The reply's URL is passed straight to SharePanel.RefreshInViteDate.
        msg_class.share_web_s2c.Data recMsg = (msg_class.share_web_s2c.Data)msg;
        SharePanel.Instance().RefreshInViteDate(recMsg.url);
    }

    public void ShareWeb()
    {
        // Asks the server for the share URL. The answer arrives in handle_share_web_s2c.
        msg_class.share_web_c2s.Data sendMsg = MessageSender.Share_web_c2s_data;

        m_netServer.Send(share_web_c2s.MSGID, sendMsg.ToBytes());
    }
    void handle_share_web_ok_s2c(System.Object msg)
    {
        // Rewards are converted and shown only when the reply has at least one item. Notice 10011
        // is shown either way, even when there are no items.
        msg_class.share_web_ok_s2c.Data recMsg = (msg_class.share_web_ok_s2c.Data)msg;
        List<ShowItem> items = new List<ShowItem>();
        if (recMsg.items.Count > 0)
        {
            foreach (msg_class.itemdata dta in recMsg.items)
            {
                ShowItem item = new ShowItem();
                item.nID = (int)dta.protoid;
                item.nNum = dta.num;
                items.Add(item);
            }

            ShowGetitemPanel.Instance().SetReward(items);
        }
        NoticeMgr.Instance().Notice(10011);
    }
    public void ShareWebSuccess()
    {
        // Reports a completed share. Any reward comes back through handle_share_web_ok_s2c.
        msg_class.share_web_ok_c2s.Data sendMsg = MessageSender.Share_web_ok_c2s_data;

        m_netServer.Send(share_web_ok_c2s.MSGID, sendMsg.ToBytes());
    }

    /// <summary>
    /// 兑换播报信息
    /// </summary>
    /// <param name="msg">Message.</param>
    void handle_exchange_hbb_news_s2c(System.Object msg)
    {
        msg_class.exchange_hbb_news_s2c.Data recMsg = (msg_class.exchange_hbb_news_s2c.Data)msg;
        List<ExchangeHongBaoNew> list = new List<ExchangeHongBaoNew>();
        // When hbbdata is empty, SetData is never called, so ExchangeHongBaoNewMgr keeps whatever
        // list it had before. A reply with two entries replaces that list with two new records.
        if (recMsg.hbbdata.Count > 0)
        {
            for (int i = 0; i < recMsg.hbbdata.Count; i++)
            {
                ExchangeHongBaoNew exchangeNew = new ExchangeHongBaoNew();
                exchangeNew.id = recMsg.hbbdata[i].newsid;
                exchangeNew.roleName = recMsg.hbbdata[i].rolename;
                exchangeNew.exchangermb = recMsg.hbbdata[i].exchangermb;
                exchangeNew.exchangetime = recMsg.hbbdata[i].exchangetime;
                list.Add(exchangeNew);
            }
            ExchangeHongBaoNewMgr.Instance().SetData(list);

        }
    }

    /// <summary>
    /// 兑换红包播报
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void ExchangeHongBaoNews(uint id)
    {
        msg_class.exchange_hbb_news_c2s.Data sendMsg = MessageSender.Exchange_hbb_news_c2s_data;
        // The news ID chosen by the caller is sent as newsid.
        sendMsg.newsid = id;

        m_netServer.Send(exchange_hbb_news_c2s.MSGID, sendMsg.ToBytes());
    }

    public void RequestNews()
    {
        // This request carries no fields set here.
        msg_class.require_again_c2s.Data sendMsg = MessageSender.Require_again_c2s_data;

        m_netServer.Send(require_again_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_init_team_s2c(System.Object msg)
    {
        msg_class.init_team_s2c.Data recMsg = (msg_class.init_team_s2c.Data)msg;
        // Builds the full team snapshot that TeamMgr.InitData receives.
        TeamInfo teamInfo = new TeamInfo();
        teamInfo.uTeamID = recMsg.team.teamid;
        teamInfo.strTeamName = recMsg.team.teamname;
        for (int i = 0; i < recMsg.team.roles.Count; ++i)
        {
            TeamPlayerInfo player = new TeamPlayerInfo();
            player.uPlayerID = recMsg.team.roles[i].roleid;
            player.strAccountName = recMsg.team.roles[i].accountname;
            player.strRoomName = recMsg.team.roles[i].gamename;
            player.uHeadIcon = recMsg.team.roles[i].icon;
            player.uSex = recMsg.team.roles[i].sex;
            // The team index is the player's position in the server's roles list, so roles [A, B,
            // C] get indices 0, 1 and 2.
            player.uTeamIndex = (ushort)i;
            // Dictionary.Add throws ArgumentException if the same role ID appears twice in the
            // list, so InitData is never reached in that case.
            teamInfo.dicPlayerInfo.Add(player.uPlayerID, player);
        }

        TeamMgr.Instance().InitData(teamInfo);
    }

    /// <summary>
    /// 队伍邀请
    /// </summary>
    /// <param name="msg">Message.</param>
    void handle_team_notice_add_s2c(System.Object msg)
    {
        msg_class.team_notice_add_s2c.Data recMsg = (msg_class.team_notice_add_s2c.Data)msg;
        // Copies the inviter's team ID, name, grade, star, sex, icon, role ID and friend state
        // into an InviterInfo, then gives it to TeamMgr.ReceiveInviter.
        InviterInfo invitePlayer = new InviterInfo();
        invitePlayer.uTeamID = recMsg.teamid;
        invitePlayer.strAccountName = recMsg.noticer_name;
        invitePlayer.uGrade = recMsg.noticer_grade;
        invitePlayer.uStar = recMsg.noticer_star;
        invitePlayer.uSex = recMsg.noticer_sex;
        invitePlayer.uHeadIcon = recMsg.noticer_icon;
        invitePlayer.uPlayerID = recMsg.noticer_roleid;
        invitePlayer.uFriendstate = recMsg.friendstate;
        TeamMgr.Instance().ReceiveInviter(invitePlayer);
    }

    public void AnswerInviteNotice(InviterInfo info,bool bOK)
    {
        msg_class.team_ask_notice_add_c2s.Data senMsg = MessageSender.Team_ask_notice_add_c2s_data;
        // The ask value is inverted from the bool: accept sends 0 and refuse sends 1. The same
        // codes come back in handle_team_ask_request_s2c.
        senMsg.ask = (ushort)(bOK ? 0 : 1);
        senMsg.gamename = AccountInfoMgr.Instance().RoomName;
        senMsg.noticer_roleid = info.uPlayerID;
        senMsg.teamid = info.uTeamID;

        // The local invite is cleared before the answer is sent, so it is gone whatever the server
        // later replies.
        TeamMgr.Instance().ResetInviter();

        m_netServer.Send(team_ask_notice_add_c2s.MSGID, senMsg.ToBytes());
    }

    void handle_team_ask_request_s2c(System.Object msg)
    {
        msg_class.team_ask_request_s2c.Data recMsg = (msg_class.team_ask_request_s2c.Data)msg;
        // Case 0 (accepted) shows nothing. Cases 1, 4 and 5 put the other player's account name in
        // front of the notice text. Cases 2 and 3 show a notice by ID only. Any other code is
        // ignored.
        switch (recMsg.ask)
        {
            case 0: //接受组队
                break;
            case 1://拒绝
                {
                    string strTip = recMsg.accountname + NoticeMgr.Instance().GetNoticeString(5012);
                    NoticeMgr.Instance().Notice(strTip);
                }
                break;
            case 2://超时
                {
                    NoticeMgr.Instance().Notice(5011);//您并没有收到这个组队邀请
                }
                break;
            case 3://队伍已满
                {
                    NoticeMgr.Instance().Notice(5015);
                }
                break;
            case 4://玩家等级不符合
                {
                    string strTip = recMsg.accountname + NoticeMgr.Instance().GetNoticeString(5017);
                    NoticeMgr.Instance().Notice(strTip);//%s等级不满足要求
                }
                break;
            case 5://队伍不存在
                {
                    string strTip = recMsg.accountname + NoticeMgr.Instance().GetNoticeString(5018);
                    NoticeMgr.Instance().Notice(strTip);
                }
                break;
            default:
                break;
        }
    }

    public void NoticeChangeRoomNameInTeam()
    {
        
        // Tells the team which room this player is now in, using the player's own ID and current
        // room name.
        msg_class.team_chginfo_c2s.Data sendMsg = MessageSender.Team_chginfo_c2s_data;
        sendMsg.roleid = AccountInfoMgr.Instance().PlayerID;
        sendMsg.gamename = AccountInfoMgr.Instance().RoomName;

        m_netServer.Send(team_chginfo_c2s.MSGID, sendMsg.ToBytes());
    }

    /// <summary>
    /// 队伍中有玩家改变了房间
    /// </summary>
    /// <param name="msg">Message.</param>
    void handle_team_chginfo_s2c(System.Object msg)
    {
        msg_class.team_chginfo_s2c.Data recMsg = (msg_class.team_chginfo_s2c.Data)msg;
        // Only a role that is already in the team dictionary is updated. A change for an unknown
        // role ID is ignored, and no refresh happens.
        TeamInfo teamInfo = TeamMgr.Instance().GetTeamInfo();
        if (teamInfo.dicPlayerInfo.ContainsKey(recMsg.roleid) )
        {
            // The entry in the dictionary returned by GetTeamInfo is changed in place, and that
            // same TeamInfo is then passed to RefreshTeamInfo.
            teamInfo.dicPlayerInfo[recMsg.roleid].strRoomName = recMsg.gamename;
            TeamMgr.Instance().RefreshTeamInfo(teamInfo);
        }
    }

    /// <summary>
    /// 队友邀请
    /// </summary>
    /// <param name="listPlayerID">List player I.</param>
    public void InviteToTeam(List<UInt64> listPlayerID)
    {
        
        msg_class.team_request_add_c2s.Data sendMsg = MessageSender.Team_request_add_c2s_data;
        sendMsg.gamename = AccountInfoMgr.Instance().RoomName;
        // The caller's list is assigned to the request as is, together with this player's current
        // room name.
        sendMsg.addroleids = listPlayerID;

        m_netServer.Send(team_request_add_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_team_request_add_s2c(System.Object msg)
    {
        msg_class.team_request_add_s2c.Data recMsg = (msg_class.team_request_add_s2c.Data)msg;
        // A player who joins through this message gets no uTeamIndex, unlike players built in
        // handle_init_team_s2c.
        TeamPlayerInfo playerInfo = new TeamPlayerInfo();
        playerInfo.uPlayerID = recMsg.player.roleid;
        playerInfo.strAccountName = recMsg.player.accountname;
        playerInfo.strRoomName = recMsg.player.gamename;
        playerInfo.uHeadIcon = recMsg.player.icon;
        playerInfo.uSex = recMsg.player.sex;

        // The team ID is stored before the new member is added.
        TeamMgr.Instance().SetTeamID(recMsg.teamid);
        TeamMgr.Instance().OtherJoinMyTeam(playerInfo);
    }


    void handle_team_join_game_s2c(System.Object msg)
    {
        msg_class.team_join_game_s2c.Data recMsg = (msg_class.team_join_game_s2c.Data)msg;
        // Passes the server address, port, reconnect key, room type and team ID to TeamMgr, which
        // handles the actual join.
        TeamMgr.Instance().DoJoinGameWithTeam(recMsg.ip, recMsg.port, recMsg.reconnectkey, recMsg.roomtype, recMsg.teamid);
    }

    /// <summary>
    /// 队伍跟随
    /// </summary>
    /// <param name="strKey">Reconnect key.</param>
    public void TeamFollowJoinRoom(string strKey)
    {
        // Unlike FollowJoinRoom, this send arms no join timeout. The reconnect key goes in the
        // field named reconnetkey.
        msg_class.team_follow_join_c2s.Data sendMsg = MessageSender.Team_follow_join_c2s_data;
        sendMsg.playerid = AccountInfoMgr.Instance().PlayerID;
        sendMsg.reconnetkey = strKey;
        sendMsg.gamename = AccountInfoMgr.Instance().RoomName;

        m_netServer.Send(team_follow_join_c2s.MSGID, sendMsg.ToBytes());
    }

    public void RequestDelTeamPlayer(UInt64 uPlayerID)
    {
        msg_class.team_kick_role_c2s.Data sendMsg = MessageSender.Team_kick_role_c2s_data;
        // The player to remove from the team is sent as kickroleid.
        sendMsg.kickroleid = uPlayerID;

        m_netServer.Send(team_kick_role_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_team_kick_role_s2c(System.Object msg)
    {
        msg_class.team_kick_role_s2c.Data recMsg = (msg_class.team_kick_role_s2c.Data)msg;
        // Sent to the player who was kicked. Nothing in the payload is read.
        TeamMgr.Instance().BeAskedToLeave();
    }

    void handle_team_kick_other_s2c(System.Object msg)
    {
        msg_class.team_kick_other_s2c.Data recMsg = (msg_class.team_kick_other_s2c.Data)msg;
        // Sent to the members who remain. The kicked role ID is removed through OtherLeaveMyTeam.
        TeamMgr.Instance().OtherLeaveMyTeam(recMsg.kickroleid);
    }

    void handle_team_leader_out_s2c(System.Object msg)
    {
        msg_class.team_leader_out_s2c.Data recMsg = (msg_class.team_leader_out_s2c.Data)msg;
        // The team ID and the isnotice flag are both passed to DissolutionTeam.
        TeamMgr.Instance().DissolutionTeam(recMsg.teamid,recMsg.isnotice);
    }

    public void RequestLeaveTeam()
    {
        // Leaving the team needs no fields. The local team is reset only when
        // handle_team_request_out_s2c arrives.
        msg_class.team_request_out_c2s.Data sendMsg = MessageSender.Team_request_out_c2s_data;

        m_netServer.Send(team_request_out_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_team_request_out_s2c(System.Object msg)
    {
        msg_class.team_request_out_s2c.Data recMsg = (msg_class.team_request_out_s2c.Data)msg;
        // Clears all local team state once the server confirms that this player has left.
        TeamMgr.Instance().Reset();
    }

    void handle_team_request_other_out_s2c(System.Object msg)
    {
        msg_class.team_request_other_out_s2c.Data recMsg = (msg_class.team_request_other_out_s2c.Data)msg;
        // Another member left on their own, and is removed the same way as a kicked member.
        TeamMgr.Instance().OtherLeaveMyTeam(recMsg.roleid);
    }



    void handle_set_config_s2c(System.Object msg)
    {
        msg_class.set_config_s2c.Data recMsg = (msg_class.set_config_s2c.Data)msg;
    }

    void handle_get_config_s2c(System.Object msg)
    {
        msg_class.get_config_s2c.Data recMsg = (msg_class.get_config_s2c.Data)msg;
        // Each key/value pair from the server becomes a SetUpData entry. The list is handed over
        // through the SetUpMgr.Instance property.
        List<SetUpData> list = new List<SetUpData>();
        for (int i = 0; i < recMsg.data.Count; i++)
        {
            SetUpData setUpData = new SetUpData();
            setUpData.teamConfigState_key = recMsg.data[i].key;
            setUpData.teamConfigState_value = recMsg.data[i].value;
            list.Add(setUpData);
        }
        SetUpMgr.Instance.GetData(list);
    }



    public void GetConfig()
    {
        // Asks for every stored setting. The pairs come back in handle_get_config_s2c.
        msg_class.get_config_c2s.Data sendMsg = MessageSender.Get_config_c2s_data;

        m_netServer.Send(get_config_c2s.MSGID, sendMsg.ToBytes());
    }

    public void SetConfig(int configState_key, int configState_value)
    {
        msg_class.set_config_c2s.Data sendMsg = MessageSender.Set_config_c2s_data;
        // Both ints are cast to ushort, so values outside 0 to 65535 wrap in the default unchecked
        // context. For example, 65536 is sent as 0 and -1 as 65535.
        sendMsg.keyid = (ushort)configState_key;
        sendMsg.value = (ushort)configState_value;

        m_netServer.Send(set_config_c2s.MSGID, sendMsg.ToBytes());
    }

    /// <summary>
    /// 点赞留言
    /// </summary>
    /// <param name="strID">留言Id.</param>
    /// <param name="bLike">是否点赞.</param>
    public void FabulousMessage(string strID, bool bLike)
    {
        msg_class.like_message_c2s.Data sendMsg = MessageSender.Like_message_c2s_data;
        // The board owner is LeaveMessageMgr.CurOwner, so the like targets a message on the board
        // currently open. islike is 1 for a like and 0 for an unlike, the reverse of the ask
        // encoding used for team invites.
        sendMsg.playerid = LeaveMessageMgr.Instance().CurOwner;
        sendMsg.dataid = strID;
        sendMsg.islike = (ushort)(bLike?1:0);

        m_netServer.Send(like_message_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_like_message_s2c(System.Object msg)
    {
        msg_class.like_message_s2c.Data recMsg = (msg_class.like_message_s2c.Data)msg;
        // Local like state changes only on result 0. islike 1 records the message as liked, and
        // any other value removes it.
        if (recMsg.result == 0)
        {
            if ( recMsg.islike == 1) //点赞
            {
                LeaveMessageMgr.Instance().AddFabulousItem(recMsg.dataid);
            }
            else
            {
                LeaveMessageMgr.Instance().DelFabulousItem(recMsg.dataid);
            }
        }
    }

    public void ReplyMessage(UInt64 uPlayerTarget, bool bPrivce, bool bRelyPrivce, string strRepID, string strRepName, string strRepContent, string strContent)
    {
        // Only the new text is masked by GameDefine.RepMaskChar. The quoted reply words in
        // strRepContent are sent as given.
        strContent = GameDefine.RepMaskChar(strContent);

        msg_class.reply_message_c2s.Data sendMsg = MessageSender.Reply_message_c2s_data;
        // The board owner comes from CurOwner, while uPlayerTarget is the author being answered
        // and goes into replayplayerid.
        sendMsg.playerid = LeaveMessageMgr.Instance().CurOwner;
        sendMsg.replayplayerid = uPlayerTarget;
        sendMsg.isprivate = (ushort)(bPrivce ? 1:0);
        sendMsg.replaydataid = strRepID;
        sendMsg.replayname = strRepName;
        sendMsg.replaywords = strRepContent;
        sendMsg.words = strContent;
        sendMsg.replayprivate = (ushort)(bRelyPrivce ? 1 : 0);
        m_netServer.Send(reply_message_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_reply_message_s2c(System.Object msg)
    {
        msg_class.reply_message_s2c.Data recMsg = (msg_class.reply_message_s2c.Data)msg;
        // On result 0 the reply is stored as a reply entry under the board owner given in
        // recMsg.playerid. Other results change nothing.
        if (recMsg.result == 0)
        {
            LeaveMessage message = new LeaveMessage();
            message.bPrivce = recMsg.data.isprivate == 1;
            message.strContent = recMsg.data.words;
            message.strName = recMsg.data.name;
            message.uBoyOrGirl = recMsg.data.sex;
            message.uDate = recMsg.data.time;
            message.uFabulousNum = recMsg.data.likes;
            message.uIcon = recMsg.data.icon;
            message.strID = recMsg.data.dataid;
            message.uPlayerID = recMsg.data.roleid;
            message.uReplyPlayID = recMsg.data.replayplayerid;
            message.bReply = true;
            message.bReplyPrivce = recMsg.data.replyprivate == 1;
            message.strReplyName = recMsg.data.replyname;
            message.strReplyContent = recMsg.data.replywords;

            LeaveMessageMgr.Instance().AddNewLeaveMessage(recMsg.playerid, message);
        }
        else
        {

        }

    }

    /// <summary>
    /// 给某玩家创建新留言
    /// </summary>
    /// <param name="uPlayerTarget">U player target.</param>
    /// <param name="bPrivce">If set to <c>true</c> b privce.</param>
    /// <param name="strContent">String content.</param>
    public void CreateNewMessage(UInt64 uPlayerTarget,bool bPrivce,string strContent)
    {
        // The text is masked before sending. Here the target player is the board owner itself,
        // whereas ReplyMessage takes the owner from CurOwner.
        strContent = GameDefine.RepMaskChar(strContent);
        msg_class.write_message_c2s.Data sendMsg = MessageSender.Write_message_c2s_data;
        sendMsg.playerid = uPlayerTarget;
        sendMsg.isprivate = (ushort)(bPrivce ? 1 : 0);
        sendMsg.words = strContent;

        m_netServer.Send(write_message_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_write_message_s2c(System.Object msg)
    {
        msg_class.write_message_s2c.Data recMsg = (msg_class.write_message_s2c.Data)msg;
        // The new message is added whenever this reply arrives. It is marked as a non-reply with a
        // non-private reply part, and uReplyPlayID is left unset.
        LeaveMessage message = new LeaveMessage();
        message.bPrivce = recMsg.data.isprivate == 1;
        message.strContent = recMsg.data.words;
        message.strName = recMsg.data.name;
        message.uBoyOrGirl = recMsg.data.sex;
        message.uDate = recMsg.data.time;
        message.uFabulousNum = recMsg.data.likes;
        message.uIcon = recMsg.data.icon;
        message.strID = recMsg.data.dataid;
        message.uPlayerID = recMsg.data.roleid;
        message.strReplyName = recMsg.data.replyname;
        message.strReplyContent = recMsg.data.replywords;
        message.bReply = false;
        message.bReplyPrivce = false;
        LeaveMessageMgr.Instance().AddNewLeaveMessage(recMsg.playerid, message);
    }

    /// <summary>
    /// 有新留言通知
    /// </summary>
    /// <param name="msg">Message.</param>
    void handle_write_message_notice_s2c(System.Object msg)
    {

        // The payload is never read. A fixed one-message notice is queued, and clicking it opens
        // the account panel on the message tab.
        InternalPush message = new InternalPush();
        message.eType = ePushType.ePushType_LeaveMessage;
        message.strShow = "你有1条新的留言\n点击以查看";
        message.funcCallBack = delegate() {
            AccountInfoPanel.Instance().SetEnable(true, PageTab.PageTab_Message);
        };
        InternalPushMgr.Instance().AddNotice(message);
        // The notice is added first and then CheckNotice is called, so the new entry is already
        // queued when the manager checks.
        InternalPushMgr.Instance().CheckNotice();


    }

    public void RequestLeaveMessage(UInt64 uPlayerID,UInt32 uNum, UInt32 uStartID)
    {
        msg_class.get_message_c2s.Data sendMsg = MessageSender.Get_message_c2s_data;
        // Asks for one board's messages, sending uNum as pagenum and uStartID as startid.
        sendMsg.playerid = uPlayerID; 
        sendMsg.pagenum = uNum;
        sendMsg.startid = uStartID;

        m_netServer.Send(get_message_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_get_message_s2c(System.Object msg)
    {
        msg_class.get_message_s2c.Data recMsg = (msg_class.get_message_s2c.Data)msg;
        // Message IDs this player has already liked are recorded before the page is built.
        for (int i = 0; i < recMsg.likes_dataid.Count; ++i)
        {
            LeaveMessageMgr.Instance().AddFabulousItem(recMsg.likes_dataid[i]);
        }
        List<LeaveMessage> leaveMessageList = new List<LeaveMessage>();
        for (int i = 0; i < recMsg.datas.Count;++i)
        {
            LeaveMessage message = new LeaveMessage();
            message.bPrivce = recMsg.datas[i].isprivate == 1;
            message.strContent = recMsg.datas[i].words;
            message.strName = recMsg.datas[i].name;
            message.uBoyOrGirl = recMsg.datas[i].sex;
            message.uDate = recMsg.datas[i].time;
            message.uFabulousNum = recMsg.datas[i].likes;
            message.uIcon = recMsg.datas[i].icon;
            message.strID = recMsg.datas[i].dataid;
            message.uPlayerID = recMsg.datas[i].roleid;
            message.uReplyPlayID = recMsg.datas[i].replayplayerid;
            message.strReplyName = recMsg.datas[i].replyname;
            message.strReplyContent = recMsg.datas[i].replywords;
            // An entry counts as a reply when replayplayerid is nonzero. For example, 0 gives a
            // plain message and 1001 gives a reply.
            message.bReply = message.uReplyPlayID != 0;
            message.bReplyPrivce = recMsg.datas[i].replyprivate == 1;
            leaveMessageList.Add(message);
        }

        // The server's total msgnum is passed along with the page, keyed by the board owner's ID.
        LeaveMessageMgr.Instance().AddPlayerLeaveMessage(recMsg.playerid, recMsg.msgnum, leaveMessageList);
    }

    /// <summary>
    /// 删除留言请求
    /// </summary>
    /// <param name="uPlayerID">U player I.</param>
    /// <param name="strID">String I.</param>
    public void RequestDelLeaveMessage(UInt64 uPlayerID, string strID)
    {
        msg_class.del_message_c2s.Data sendMsg = MessageSender.Del_message_c2s_data;
        // Names the board owner and the message ID to delete.
        sendMsg.delroleid = uPlayerID;
        sendMsg.deldataid = strID;

        m_netServer.Send(del_message_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_del_message_s2c(System.Object msg)
    {
        msg_class.del_message_s2c.Data recMsg = (msg_class.del_message_s2c.Data)msg;
        // The local copy is removed only on result 0. Failures are silently ignored.
        if (recMsg.result == 0)
        {
            LeaveMessageMgr.Instance().DelPlayerLeaveMessage(recMsg.delroleid, recMsg.deldataid);
        }
        else
        {
            
        }
    }

    public void RequestDelAllMessageWithPlayerID(UInt64 uPlayerID)
    {
        msg_class.del_all_message_c2s.Data sendMsg = MessageSender.Del_all_message_c2s_data;
        // Deletes every message on the given player's board.
        sendMsg.delroleid = uPlayerID;

        m_netServer.Send(del_all_message_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_del_all_message_s2c(System.Object msg)
    {
        msg_class.del_all_message_s2c.Data recMsg = (msg_class.del_all_message_s2c.Data)msg;
        if (recMsg.result == 0)
        {
            // The local board is cleared only on result 0.
            LeaveMessageMgr.Instance().DelAllPlayerMessage(recMsg.delroleid);
        }
    }

    public void SetBlack(UInt64 uPlayerID)
    {
        msg_class.set_black_c2s.Data sendMsg = MessageSender.Set_black_c2s_data;
        // Adds the given player ID to the blacklist.
        sendMsg.blackroleid = uPlayerID;

        m_netServer.Send(set_black_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_set_black_s2c(System.Object msg)
    {
        msg_class.set_black_s2c.Data recMsg = (msg_class.set_black_s2c.Data)msg;
        // Success shows a fixed notice. Other results show nothing.
        if (recMsg.result == 0)
        {
            NoticeMgr.Instance().Notice("添加黑名单成功");
        }
    }

    public void ComplaintPlayerMessage(UInt64 uPlayerID,string strMessageID)
    {
        msg_class.complaint_message_c2s.Data sendMsg = MessageSender.Complaint_message_c2s_data;
        // Reports one message, identified by its author's ID and the message ID.
        sendMsg.playerid = uPlayerID;
        sendMsg.dataid = strMessageID;

        m_netServer.Send(complaint_message_c2s.MSGID, sendMsg.ToBytes());
    }

    void handle_complaint_message_s2c(System.Object msg)
    {
        msg_class.complaint_message_s2c.Data recMsg = (msg_class.complaint_message_s2c.Data)msg;
        // Only a zero result gets a notice.
        if (recMsg.result == 0)
        {
            NoticeMgr.Instance().Notice(5106);//举报成功
        }
    }

    public void RequestReplyMeData(UInt32 uNum, UInt32 uStartID)
    {
        msg_class.replay_panel_c2s.Data sendMsg = MessageSender.Replay_panel_c2s_data;
        // Pages through replies addressed to this player, with the same pagenum and startid pair
        // as RequestLeaveMessage.
        sendMsg.pagenum = uNum;
        sendMsg.startid = uStartID;

        m_netServer.Send(replay_panel_c2s.MSGID, sendMsg.ToBytes());
    }


    void handle_replay_panel_s2c(System.Object msg)
    {

        msg_class.replay_panel_s2c.Data recMsg = (msg_class.replay_panel_s2c.Data)msg;
        List<LeaveMessage> list = new List<LeaveMessage>();
        // Every entry from this list is marked as a reply, unlike handle_get_message_s2c, which
        // decides that from replayplayerid.
        for (int i = 0; i < recMsg.replays.Count; ++i)
        {
            LeaveMessage message = new LeaveMessage();
            message.bPrivce = recMsg.replays[i].isprivate == 1;
            message.strContent = recMsg.replays[i].words;
            message.strName = recMsg.replays[i].name;
            message.uBoyOrGirl = recMsg.replays[i].sex;
            message.uDate = recMsg.replays[i].time;
            message.uFabulousNum = recMsg.replays[i].likes;
            message.uIcon = recMsg.replays[i].icon;
            message.strID = recMsg.replays[i].dataid;
            message.uPlayerID = recMsg.replays[i].roleid;
            message.uReplyPlayID = recMsg.replays[i].replayplayerid;
            message.strReplyName = recMsg.replays[i].replyname;
            message.strReplyContent = recMsg.replays[i].replywords;
            message.bReply = true;
            message.bReplyPrivce = recMsg.replays[i].replyprivate == 1;
            list.Add(message);
        }

        // The server's replaynum is passed along with the list.
        LeaveMessageMgr.Instance().OnGetReplyData(recMsg.replaynum, list);
    }

    void handle_replay_notice_s2c(System.Object msg)
    {
        msg_class.replay_notice_s2c.Data recMsg = (msg_class.replay_notice_s2c.Data)msg;

        // uReplyPlayID is not copied into this single pushed reply.
        LeaveMessage message = new LeaveMessage();
        message.bPrivce = recMsg.replydata.isprivate == 1;
        message.strContent = recMsg.replydata.words;
        message.strName = recMsg.replydata.name;
        message.uBoyOrGirl = recMsg.replydata.sex;
        message.uDate = recMsg.replydata.time;
        message.uFabulousNum = recMsg.replydata.likes;
        message.uIcon = recMsg.replydata.icon;
        message.strID = recMsg.replydata.dataid;
        message.uPlayerID = recMsg.replydata.roleid;
        message.strReplyName = recMsg.replydata.replyname;
        message.strReplyContent = recMsg.replydata.replywords;
        message.bReply = true;
        message.bReplyPrivce = recMsg.replydata.replyprivate == 1;

        // The reply is stored before the push notice is queued. Clicking the notice opens
        // MessageReplyPanel.
        LeaveMessageMgr.Instance().AddNewReply(message);

        InternalPush replyMessage = new InternalPush();
        replyMessage.eType = ePushType.ePushType_ReplyMessage;
        replyMessage.funcCallBack = delegate() {
            MessageReplyPanel.Instance().SetEnable(true);
        };
        replyMessage.strShow = "你有1条新的回复\n点击以查看";
        InternalPushMgr.Instance().AddNotice(replyMessage);
        InternalPushMgr.Instance().CheckNotice();


    }

    void handle_init_message_notice_s2c(System.Object msg)
    {
        msg_class.init_message_notice_s2c.Data recMsg = (msg_class.init_message_notice_s2c.Data)msg;

        InternalPush replyMessage = new InternalPush();

        // One notice covers both counts. With newmsgnum above zero it is a leave-message notice
        // that names replies only when newreplaynum is nonzero, so 3 and 2 give
        // "你有3条新的留言和2新回复\n点击以查看". Otherwise it is a reply notice built from newreplaynum.
        if (recMsg.newmsgnum > 0) {

            replyMessage.eType = ePushType.ePushType_LeaveMessage;
            replyMessage.strShow = "你有" + recMsg.newmsgnum + "条新的留言";
            if (recMsg.newreplaynum == 0) {
                replyMessage.strShow += "\n点击以查看";
            } else {
                replyMessage.strShow += "和" + recMsg.newreplaynum + "新回复\n点击以查看";
            }

            replyMessage.funcCallBack = delegate() {
                AccountInfoPanel.Instance().SetEnable(true, PageTab.PageTab_Message);
            };
        } else {

            // This branch runs whenever newmsgnum is 0, and it queues a reply notice even when
            // newreplaynum is also 0.
            replyMessage.eType = ePushType.ePushType_ReplyMessage;
            replyMessage.strShow = "你有" + recMsg.newreplaynum + "新的回复\n点击以查看";
            replyMessage.funcCallBack = delegate() {
                MessageReplyPanel.Instance().SetEnable(true);
            };
        }


        InternalPushMgr.Instance().AddNotice(replyMessage);
        InternalPushMgr.Instance().CheckNotice();


    }

    /// <summary>
    /// handle_role_login_auth_s2c
    /// (第三方)登录验证返回
    /// </summary>
    /// <param name="msg">Message.</param>
    void handle_role_login_auth_s2c(System.Object msg)
    {
        msg_class.role_login_auth_s2c.Data recMsg = (msg_class.role_login_auth_s2c.Data)msg;

        // Routes the check result by channel ID string to the matching LoginAuthMgr method,
        // passing platform and result. Channel IDs with no case are ignored.
        switch(recMsg.channelid)
        {
            case "000033": { LoginAuthMgr.Instance.VIVOLoginAuth(recMsg.platform ,recMsg.result); }; break;
            case "000054": { LoginAuthMgr.Instance.HUAWEILoginAuth(recMsg.platform, recMsg.result); }; break;
            case "13744": { LoginAuthMgr.Instance.BAIDULoginAuth(recMsg.platform, recMsg.result); }; break;


            default: break;
        }

    }

    /// <summary>
    /// SendUserToken
    /// 按渠道发送登录验证信息
    /// </summary>
    public void SendUserToken(string channelId, string authToken, string loginSign, string appId, string playerId, string ts)
    {
        // Each channel's sender uses a different subset of the arguments: the second case sends
        // loginSign, appId, playerId and ts, the other two only authToken. Unknown channel IDs
        // send nothing.
        switch (channelId)
        {
            case "000033": { LoginAuthMgr.Instance.VIVOSendToken(m_netServer, channelId, authToken); }; break;
            case "000054": { LoginAuthMgr.Instance.HUAWEISendToken(m_netServer, channelId, loginSign, appId, playerId, ts); }; break;
            case "13744": { LoginAuthMgr.Instance.BAIDUSendToken(m_netServer, channelId, authToken); }; break;

            default: break;
        }
    }


    public void SendGetCharmInfo(UInt64 playerID, Int16 type)
    {
        // The player ID and list type go unchanged into the request. The same type comes back and
        // is cast to eCharmListType in the handler.
        msg_class.charm_info_c2s.Data sendMsg = MessageSender.Charm_info_c2s_data;
        sendMsg.playerid = playerID;
        sendMsg.type = type;

        m_netServer.Send(charm_info_c2s.MSGID, sendMsg.ToBytes());
    }

    private void handle_charm_info_s2c(System.Object msg)
    {
        msg_class.charm_info_s2c.Data recMsg = (msg_class.charm_info_s2c.Data)msg;

        // 构造
        List<CharmDataComponent.CharmFriendly> templist = new List<CharmDataComponent.CharmFriendly>();
        // The friendly list is built before it is known which player the reply belongs to.
        for (int i = 0; i < recMsg.datas.Count; ++i)
        {
            CharmDataComponent.CharmFriendly tempitem = new CharmDataComponent.CharmFriendly();
            tempitem.m_lPlayerID = recMsg.datas[i].playerid;
            tempitem.m_nIcon = recMsg.datas[i].icon;
            tempitem.m_strName = recMsg.datas[i].name;
            tempitem.m_nFriendly = recMsg.datas[i].friendly;
            templist.Add(tempitem);
        }

        // The data is routed by player ID. The own account is checked first, so if the viewed
        // player is also oneself, only AccountInfoMgr is updated. A reply for any other player is
        // dropped.
        if(recMsg.playerid == AccountInfoMgr.Instance().PlayerID) // 给自己
        {
            AccountInfoMgr.Instance().GetCharmDataComponent().SetCharmFriendly(templist, recMsg.charm, recMsg.friendly, (eCharmListType)recMsg.type);
        }
        else if(recMsg.playerid == RankPersonInfoMgr.Instance().PlayerID) // 给查看玩家
        {
            RankPersonInfoMgr.Instance().GetCharmDataComponent().SetCharmFriendly(templist, recMsg.charm, recMsg.friendly, (eCharmListType)recMsg.type);
        }
        else
        {

        }

    }

    /// <summary>
    /// 请求魅力榜
    /// </summary>
    public void SendGetCharmRank()
    {
        msg_class.get_rank_c2s.Data sendMsg = MessageSender.Get_rank_c2s_data;
        sendMsg.ranktype = 321;//魅力榜
        // The request carries the rank number RankMgr has stored for rank type 321, and the
        // handler compares the reply against that same stored value.
        sendMsg.ranknum = RankMgr.Instance().GetTypeRelation(sendMsg.ranktype);
        m_netServer.Send(get_rank_c2s.MSGID, sendMsg.ToBytes());
    }

    private void Handle_charm_rank_s2c(System.Object msg)
    {
        msg_class.charm_rank_s2c.Data recMsg = (msg_class.charm_rank_s2c.Data)msg;

        // 构造
        if (RankMgr.Instance().GetTypeRelation(recMsg.ranktype) != recMsg.ranknum)
        {
            RankMgr.Instance().UpdateTypeRelation(recMsg.ranktype, recMsg.ranknum);
            List<GiftRankingDataMgr.CharmThisWeekSingleData> templist = new List<GiftRankingDataMgr.CharmThisWeekSingleData>();
            for (int i = 0; i < recMsg.rankdata.Count; ++i)
            {
                GiftRankingDataMgr.CharmThisWeekSingleData tempitem = new GiftRankingDataMgr.CharmThisWeekSingleData();
                tempitem.m_nHeadIcon = recMsg.rankdata[i].icon;
                tempitem.m_nCharmValue = recMsg.rankdata[i].charm;
                tempitem.m_strName = recMsg.rankdata[i].name;
                tempitem.m_lPlayerID = recMsg.rankdata[i].playerid;
                templist.Add(tempitem);
            }

            GiftRankingDataMgr.Instance().SetThisWeekCharm(templist);
        }
    }

    /// <summary>
    /// 请求魅力榜Ⅲ(上周魅力榜数据)
    /// </summary>
    public void SendGetLastCharmRank()
    {
        // The request carries no fields. The reply's rankdata is passed on as is.
        msg_class.charm_third_rank_c2s.Data sendMsg = MessageSender.Charm_third_rank_c2s_data;
        m_netServer.Send(charm_third_rank_c2s.MSGID, sendMsg.ToBytes());
    }

    /// <summary>
    /// 请求魅力名人堂(历届周魅力第一)
    /// </summary>
    public void SendGetFirstCharmRank()
    {
        // The request carries no fields.
        msg_class.charm_first_rank_c2s.Data sendMsg = MessageSender.Charm_first_rank_c2s_data;
        m_netServer.Send(charm_first_rank_c2s.MSGID, sendMsg.ToBytes());
    }

    private void Handle_charm_third_rank_s2c(System.Object msg)
    {
        msg_class.charm_third_rank_s2c.Data recMsg = (msg_class.charm_third_rank_s2c.Data)msg;
        // Last week's rankdata goes to the manager unconverted.
        GiftRankingDataMgr.Instance().SetLastWeekCharm(recMsg.rankdata);
    }

    /// <summary>
    /// 魅力名人堂(历届周魅力第一)
    /// </summary>
    private void handle_charm_first_rank_s2c(System.Object msg)
    {
        msg_class.charm_first_rank_s2c.Data recMsg = (msg_class.charm_first_rank_s2c.Data)msg;
        // The hall-of-fame rankdata goes to the manager unconverted.
        GiftRankingDataMgr.Instance().SetHallOfFameCharm(recMsg.rankdata);
    }

    /// <summary>
    /// 请求礼物获赠记录
    /// </summary>
    public void SendGetGiftList()
    {
        // The request carries no fields. The records come back to the own account's charm
        // component.
        msg_class.gift_list_c2s.Data sendMsg = MessageSender.Gift_list_c2s_data;
        m_netServer.Send(gift_list_c2s.MSGID, sendMsg.ToBytes());
    }

    private void Handle_gift_list_s2c(System.Object msg)
    {
        msg_class.gift_list_s2c.Data recMsg = (msg_class.gift_list_s2c.Data)msg;

        List<CharmDataComponent.GiftRecordInfo> templist = new List<CharmDataComponent.GiftRecordInfo>();
        for (int i = 0; i < recMsg.datas.Count; ++i)
        {
            CharmDataComponent.GiftRecordInfo tempitem = new CharmDataComponent.GiftRecordInfo();
            tempitem.m_lPlayerID = recMsg.datas[i].playerid;
            tempitem.m_nIcon = recMsg.datas[i].icon;
            tempitem.m_strName = recMsg.datas[i].name;
            tempitem.m_giftTime = recMsg.datas[i].gifttime;
            // Each record carries its own nested list of gift ID and count pairs, added in server
            // order.
            for (int j = 0; j < recMsg.datas[i].gifts.Count; ++j)
            {
                CharmDataComponent.GiftSingleInfo gift = new CharmDataComponent.GiftSingleInfo();
                gift.m_nGiftID = recMsg.datas[i].gifts[j].giftid;
                gift.m_nGiftCount = recMsg.datas[i].gifts[j].giftnum;
                tempitem.m_listGifts.Add(gift);
            }
            templist.Add(tempitem);
        }

        // The record list is always stored on the own account, never on a viewed player.
        AccountInfoMgr.Instance().GetCharmDataComponent().SetGiftRecordData(templist);
    }

    /// <summary>
    /// 打开/关闭送礼界面
    /// </summary>
    public void SendBeforeSendGift()
    {
        // Sent when the gift panel opens. It is paired with SendEndSendGift when the panel closes.
        msg_class.before_send_c2s.Data sendMsg = MessageSender.Before_send_c2s_data;
        m_netServer.Send(before_send_c2s.MSGID, sendMsg.ToBytes());
    }

    public void SendEndSendGift()
    {
        // The closing message of the pair started by SendBeforeSendGift.
        msg_class.end_send_c2s.Data sendMsg = MessageSender.End_send_c2s_data;
        m_netServer.Send(end_send_c2s.MSGID, sendMsg.ToBytes());
    }

    /// <summary>
    /// 送礼物
    /// </summary>
    public void SendGift(UInt64 toPlayerID, Int32 giftID, Int32 giftNum)
    {
        msg_class.send_gift_c2s.Data sendMsg = MessageSender.Send_gift_c2s_data;
        // Recipient, gift ID and count go into the request unchanged.
        sendMsg.toplayerid = toPlayerID;
        sendMsg.giftid = giftID;
        sendMsg.giftnum = giftNum;
        m_netServer.Send(send_gift_c2s.MSGID, sendMsg.ToBytes());
    }

    private void Handle_send_gift_s2c(System.Object msg)
    {
        msg_class.send_gift_s2c.Data recMsg = (msg_class.send_gift_s2c.Data)msg;

        // 被送礼玩家的魅力值和自己对其的友爱值
        if (recMsg.toplayerid == RankPersonInfoMgr.Instance().PlayerID)
        {
            RankPersonInfoMgr.Instance().GetCharmDataComponent().AddCharmFriendly(AccountInfoMgr.Instance().PlayerID,
                recMsg.addcharm, recMsg.addfriendly, (ushort)AccountInfoMgr.Instance().m_attr.sHeadIconID, AccountInfoMgr.Instance().Name);
        }
        // GiveGiftPanel is told which gift was sent in every case, whoever the recipient was.
        GiveGiftPanel.Instance().ReceiveGive(recMsg.giftid);
    }

    private void handle_receive_gift_s2c(System.Object msg)
    {
        msg_class.receive_gift_s2c.Data recMsg = (msg_class.receive_gift_s2c.Data)msg;
        // One gift notice is shown per gift entry, with the sender's name and this player's own
        // name as the recipient.
        for (int i = 0; i < recMsg.gifts.Count; ++i)
        {
            NoticeMgr.Instance().NoticeGift(recMsg.sendname, AccountInfoMgr.Instance().Name, recMsg.gifts[i].giftnum, recMsg.gifts[i].giftid);
        }
    }

    private void handle_broadcast_send_gift_s2c(System.Object msg)
    {
        msg_class.broadcast_send_gift_s2c.Data recMsg = (msg_class.broadcast_send_gift_s2c.Data)msg;
        // A broadcast is shown only for gift IDs that NoticeMgr.NeedBroadCastGift accepts. All
        // others are dropped.
        if (NoticeMgr.Instance().NeedBroadCastGift(recMsg.giftid))
        {
            NoticeMgr.Instance().BroadcastGift(recMsg.sendname, recMsg.toname, recMsg.giftnum, recMsg.giftid);
        }
    }
}
