/*
 * Handles server replies for login, the login queue, server notices and live room play, and
 * applies them to singleton managers and UI panels. Each handle_* method casts the incoming object
 * to one msg_class Data type. Login runs in a chain: a successful role_login_s2c calls JoinGame,
 * and handle_role_join_game_s2c then stores the server list and moves to the Guide state. Queueing
 * keeps m_nQueueID, which QuitQueue sends back. handle_get_room_data_s2c rebuilds every room
 * player and ball from a snapshot, and the later in-room messages change that state one step at a
 * time, skipping ids the client does not know. m_nTimerID_JoinRoom and m_nTimerID_GetRoomData are
 * shared by several handlers, which cancel them and set them back to zero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using msg_class;
using LuaFramework;

public partial class ServerMsgMgr  {

	public void QueueLogin()
	{
		RoleLogin(m_strLoginGuest, m_nLoginModel, m_strLoginMemberID, m_strLoginMemberPwd, m_strLoginKey);
	}
	/// <summary>
	/// Tells the server to drop this client from the queue. It uses the message object from
	/// MessageSender.Login_outqueque_c2s_data and fills in the queue id that handle_login_queue_s2c
	/// stored.
	/// </summary>
	public void QuitQueue()
	{
		msg_class.login_outqueque_c2s.Data msg = MessageSender.Login_outqueque_c2s_data;
		msg.queueid = m_nQueueID;
		m_netServer.Send(msg_class.login_outqueque_c2s.MSGID, msg.ToBytes());
	}

	/// <summary>
	/// Passes the heartbeat reply straight to the network object, which handles the timing itself.
	/// </summary>
	private void handle_http_heart_beat_s2c(object message)
	{
		 m_netServer.http_heartbeat(message);
	}
	
	/// <summary>
	/// loginresult 0 means success. Each negative code, and any other value, shows a different
	/// failure path. Any nonzero result is also logged with the account's login model and ids.
	/// </summary>
	private void handle_role_login_s2c(object message)
	{
		msg_class.role_login_s2c.Data msg = (role_login_s2c.Data)message;
		switch(msg.loginresult) {
		// On success the role id and login time are stored, and the login time also seeds
		// TimeSynchronization.ServerTimestamp. handle_role_join_game_s2c later reads that
		// timestamp, so it has to be set before JoinGame sends its request.
		case 0:
			AccountInfoMgr.Instance().PlayerID = msg.roleid;
            AccountInfoMgr.Instance().LoginTime = msg.logintime;
            TimeSynchronization.ServerTimestamp = msg.logintime;
            QueuePanel.Instance().SetEnable(false);
            JoinGame();
            ThirdInterFace.Instance().SetPlayerData("1");
			break;
		// Codes -1 and -2 take the same steps. The state changes to Login only when it is not
		// already Login, so the login state is not entered twice. Then the login panel shows the
		// raw code through ErrorResult.
		case -1:
			if (GameStateMgr.Instance().GameState != eGameState.eGameState_Login){
				GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Login);
			}
            LoadingPanel.Instance().SetEnable(false);
            LoginPanel.Instance().SetEnable(true);
            LoginPanel.Instance().ErrorResult(msg.loginresult);
            break;
        case -2:
            if (GameStateMgr.Instance().GameState != eGameState.eGameState_Login){
                GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Login);
            }
            LoadingPanel.Instance().SetEnable(false);
            LoginPanel.Instance().SetEnable(true);
            LoginPanel.Instance().ErrorResult(msg.loginresult);
            break;
        // Shows a fixed text, and the move back to Login happens only in the callback, after the
        // user closes the notice.
        case -3:
			NoticePanel.Instance().SetNotice("此服务器账号已达上限", delegate() { GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Login); });
			break;
		// Unlike -1 and -2, this code shows a fixed timeout text in NoticePanel instead of passing
		// the code to the login panel.
		case -4:
			if (GameStateMgr.Instance().GameState != eGameState.eGameState_Login) {
                GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Login);
            }
            LoadingPanel.Instance().SetEnable(false);
            LoginPanel.Instance().SetEnable(true);
            NoticePanel.Instance().SetNotice("账号验证超时");
            break;
        // Any other code is shown through NoticeMgr only when the client was not already in the
        // Login state. If it was, only the debug log below records it.
        default:
            if (GameStateMgr.Instance().GameState != eGameState.eGameState_Login) {
                GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Login);
                NoticeMgr.Instance().Notice(msg.loginresult);
            }
            break;
        }
        if(msg.loginresult != 0)
        {
            Debug.Log(" handle_role_login_s2c " + msg.loginresult + "and loginMode is" + 
                      AccountInfoMgr.Instance().LoginModel.ToString() + " and GusetID is " +
                      AccountInfoMgr.Instance().GuestID + " and memberID is " + 
                      AccountInfoMgr.Instance().MemberID);
        }
    }

    /// <summary>
    /// queuenum 0 means it is this client's turn, so the stored login is sent again. A negative
    /// value shows notice string 303. A positive value is the queue position shown in QueuePanel.
    /// The queue id is saved first in every case, so QuitQueue can use it while waiting.
    /// </summary>
    private void handle_login_queue_s2c(object message)
    {
        msg_class.login_queue_s2c.Data msg = (login_queue_s2c.Data)message;
        m_nQueueID = msg.queueid;
        if (msg.queuenum == 0)
        {
            QueueLogin();
        }
        else if (msg.queuenum < 0)
        {
            string strnotice = NoticeMgr.Instance().GetNoticeString(303);
            NoticePanel.Instance().SetNotice(strnotice);
        }
        else
        {
            QueuePanel.Instance().RefreshNum(msg.queuenum);
        }
    }

    /// <summary>
    /// Sends the received message back to the server unchanged, under the same message id.
    /// </summary>
    private void handle_require_again_s2c(object message)
    {
        msg_class.require_again_s2c.Data msg = (require_again_s2c.Data)message;
        m_netServer.Send(msg_class.require_again_s2c.MSGID,msg.ToBytes());
    }

    /// <summary>
    /// Notice ids below eNoticeMsgID_Net_MaxNetNoticeID are treated as connection-ending. The
    /// handler disconnects with argument 0, cancels both room timers, hides the reconnect and
    /// loading panels and stops the heartbeat. The cycle warning id instead sends the player back
    /// to the hall, and every other id is only displayed.
    /// </summary>
    private void handle_notice_s2c(object message)
    {
        msg_class.notice_s2c.Data msg = (msg_class.notice_s2c.Data)message;
        if (msg.notice < (uint)eNoticeMsgID.eNoticeMsgID_Net_MaxNetNoticeID) 
        {
            Debug.LogError("Receive get noticesmg id is " + msg.notice);
            DisConnectActive(0);
            // Each timer id is set to 0 right after removal, because every handler in this file
            // checks for a nonzero id before removing. Without the reset, a stale id could be
            // removed again later.
            if (m_nTimerID_JoinRoom != 0)
            {
                Timer.Instance().RemoveTimer(m_nTimerID_JoinRoom);
                m_nTimerID_JoinRoom = 0;
            }
            if (m_nTimerID_GetRoomData != 0)
            {
                Timer.Instance().RemoveTimer(m_nTimerID_GetRoomData);
                m_nTimerID_GetRoomData = 0;
            }
            string strInfo = NoticeMgr.Instance().GetNoticeString((int)msg.notice);
            ReconnectPanel.Instance().SetEnable(false);
            GameLoadingPanel.Instance().SetEnable(false);
            // A reconnect error only shows its text. Every other network notice gets a confirm
            // callback that logs out, clears loaded assets, resets downloads and returns to the
            // Load state, so the client starts over from loading.
            if (msg.notice == (uint)eNoticeMsgID.eNoticeMsgID_Net_ReConnectError)
            {
                NoticePanel.Instance().SetNotice(strInfo);
            }
            else
            {
                NoticePanel.Instance().SetNotice(strInfo, delegate()
                {
                    AccountInfoMgr.Instance().LogOut();
                    ResLoadMgr.Instance().ClearAllLoadedAsset();
                    ResDownMgr.Instance().Reset();
                    GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Load);
                });
            }
            StopHeartBeat();
        }
        else if (msg.notice == (uint)eNoticeMsgID.eNoticeMsgID_Logic_CycleWarmNotice)
        {
            Debug.LogError("Receive get noticesmg id is " + msg.notice);
            NoticeMgr.Instance().Notice((int)msg.notice);
            ReconnectPanel.Instance().SetEnable(false);
            GameLoadingPanel.Instance().SetEnable(false);
            DisConnectActive(1);
            if (m_nTimerID_JoinRoom != 0)
            {
                Timer.Instance().RemoveTimer(m_nTimerID_JoinRoom);
                m_nTimerID_JoinRoom = 0;
            }
            if (m_nTimerID_GetRoomData != 0)
            {
                Timer.Instance().RemoveTimer(m_nTimerID_GetRoomData);
                m_nTimerID_GetRoomData = 0;
            }
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
            HallPanel.Instance().SetEnable(true);
        }
        else
        {
            NoticeMgr.Instance().Notice((int)msg.notice);
        }
    }

    /// <summary>
    /// Only msg.notice is read. It goes through the same NoticeMgr path as ordinary notices.
    /// </summary>
    private void handle_notice_value_s2c(object message)
    {
        msg_class.notice_value_s2c.Data msg = (msg_class.notice_value_s2c.Data)message;
        NoticeMgr.Instance().Notice((int)msg.notice);
    }

    /// <summary>
    /// A player already known by id is reused rather than created again. Either way it is marked
    /// online and its profile, skin and clothes fields are overwritten from the message.
    /// </summary>
    private void handle_other_join_room_s2c(object message) 
    {
        msg_class.other_join_room_s2c.Data msg = (other_join_room_s2c.Data)message;
        RoomPlayer r = RoomPlayerMgr.Instance().GetRoomPlayer(msg.player.playerid);
        if (r == null)
        {
            r = RoomPlayerMgr.Instance().CreateRoomPlayer(msg.player.playerid);
        }
        
        r.OnLine = true;
        r.FactionID = msg.player.factionid;
        r.ZD_ID = msg.player.zhanduiid;
        r.ZD_Icon = msg.player.zhanduiicon;
        r.ZD_Name = msg.player.zhanduiname;

        r.SetDefaultSkinID(msg.player.ballcolor);
        r.ClothesID = (short)msg.player.clothesid;
        r.ListSkins = msg.player.skinids;
        r.Charmrankno = msg.player.charmrankno;
        r.StrName = msg.player.gamename;
        // In ZDMATCH rooms, teamid in the message is overwritten with zhanduiid before
        // AddRoomTeamPlayer, so players are grouped by that id. handle_get_room_data_s2c does the
        // same.
        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_ZDMATCH) {
            msg.player.teamid = msg.player.zhanduiid;
        }
        TeamMgr.Instance().AddRoomTeamPlayer(msg.player.teamid, msg.player.playerid);
        // createtime is divided by 1000 to get seconds, so 2500 becomes 2.5f. Unlike the full
        // snapshot, this path sets no weight on the new balls.
        for( int i = 0;i<msg.player.ballmovedata.Count;i++)
        {
            RoomBall b = r.CreateBall(msg.player.ballmovedata[i].ballmovedata.ballid);
            b.CreateTime = (float)msg.player.ballmovedata[i].createtime/1000;
            b.InitPosition(msg.player.ballmovedata[i].ballmovedata.posx,msg.player.ballmovedata[i].ballmovedata.posy);
        }
        // Each attribute entry carries a key that picks which typed value field to read. Keys not
        // listed are ignored. The hide flag is true only when the sbyte value is exactly 1.
        for (int i = 0; i < msg.player.attrs.Count; ++i)
        {
            switch (msg.player.attrs[i].key)
            {
                case (int)ePlayerAttr.eRoleAttr_HideFlag:
                    r.InitHideState(msg.player.attrs[i]._value_sbyte == 1);
                    break;
                case (int)ePlayerAttr.eRoleAttr_Weaken:
                    r.InitWeaken(msg.player.attrs[i]._value_float);
                    break;
                case (int)ePlayerAttr.eRoleAttr_HideSpeedOperate:
                    r.InitHideSpeedOperate(msg.player.attrs[i]._value_float);
                    break;
                case (int)ePlayerAttr.eRoleAttr_Life:
                    r.Lifes = msg.player.attrs[i]._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_LifeTime:
                    r.LifeTimes = msg.player.attrs[i]._value_int;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Ignored outside the Game state. For each known surprise the direction is taken from start to
    /// end. For example, start (0,0) and end (3,4) give P1P2 (3,4), normalized to (0.6,0.8). It
    /// moves at the single speed in the message.
    /// </summary>
    private void handle_surprise_move_s2c(object message)
    {
        if (GameStateMgr.Instance().GameState != eGameState.eGameState_Game)
            return;
        msg_class.surprise_move_s2c.Data msg = (surprise_move_s2c.Data)message;
        for (int i = 0; i < msg.movedatas.Count; i++)
        {
            Surprise s = SurpriseMgr.Instance().GetSurprise(msg.movedatas[i].ballid);
            if (s != null)
            {
                float speed = msg.speed;
                Vector2 P1P2 = new Vector2(msg.movedatas[i].endposx - msg.movedatas[i].posx, msg.movedatas[i].endposy - msg.movedatas[i].posy);
                s.InitPosition(msg.movedatas[i].posx, msg.movedatas[i].posy);
                s.MoveTo(new Vector2(msg.movedatas[i].endposx, msg.movedatas[i].endposy), P1P2.normalized, speed);
            }
        }
    }

    /// <summary>
    /// Creates one new ball for the splitting player for each entry. The father ball is looked up
    /// in RoomBallMgr. Merge state is reset only when the runtime type is exactly MainRoomBall.
    /// </summary>
    private void handle_split_skill_s2c(object message)
    {
        msg_class.split_skill_s2c.Data msg = (split_skill_s2c.Data)message;
        RoomPlayer role = RoomPlayerMgr.Instance().GetRoomPlayer(msg.playerid);
        if (role == null)
            return;
        for (int i = 0; i < msg.splitskillballs.Count; i++)
        {
            RoomBall father = RoomBallMgr.Instance().GetRoomBall(msg.splitskillballs[i].fatherballid);
            RoomBall son = role.CreateBall(msg.splitskillballs[i].selfballid);
            if(father == null)
                continue;
            if (father.GetType() == typeof(MainRoomBall))
                ((MainRoomBall)father).ResetMerge();
            if (son.GetType() == typeof(MainRoomBall))
                ((MainRoomBall)son).ResetMerge();
            father.SetWeight(msg.splitskillballs[i].fatherweight);
            son.SetWeight(msg.splitskillballs[i].weight);
            // The son starts just outside the father's edge, in the direction of its server
            // target. The offset is the father's radius plus 0.1 plus the son's radius. A father
            // of diameter 4 and a son of diameter 2 give 2 + 0.1 + 1 = 3.1 units. From there it
            // tracks to the server position over SPLITBALLTIME. If the target is the father's
            // position, Normalize gives zero and the son starts at the father's centre.
            Vector2 vector = new Vector2(
                msg.splitskillballs[i].posx - father.transform.position.x,
                msg.splitskillballs[i].posy - father.transform.position.y);
            vector.Normalize();
            vector *= father.Diameter / 2 + 0.1f + son.Diameter / 2;
            son.InitPosition(father.transform.position.x + vector.x, father.transform.position.y + vector.y);
            son.TrackPosition(new Vector2(msg.splitskillballs[i].posx, msg.splitskillballs[i].posy), GameDefine.SPLITBALLTIME);
        }
    }

    /// <summary>
    /// Only runs in the Game state. Each known ball chases its server position over
    /// BALLMOVETARGETTIME, and unknown ball ids are skipped.
    /// </summary>
    private void handle_role_move_pos_s2c(object message)
    {
        if (GameStateMgr.Instance().GameState != eGameState.eGameState_Game)
            return;
        msg_class.role_move_pos_s2c.Data msg = (role_move_pos_s2c.Data)message;
        for (int i = 0; i < msg.posinfo.Count; i++)
        {
            RoomBall b = RoomBallMgr.Instance().GetRoomBall(msg.posinfo[i].ballid);
            if (b == null)
                continue;
            b.Chase(new Vector2(msg.posinfo[i].posx, msg.posinfo[i].posy),GameDefine.BALLMOVETARGETTIME);
        }
    }

    /// <summary>
    /// Has no game-state check. Balls owned by the local player (AccountInfoMgr.PlayerID) are
    /// skipped, so only other players' balls are steered by these frame updates.
    /// </summary>
    private void handle_frame_role_move_s2c(object message)
    {
        msg_class.frame_role_move_s2c.Data msg = (frame_role_move_s2c.Data)message;
        for (int i = 0; i < msg.posinfo.Count; i++)
        {
            RoomBall b = RoomBallMgr.Instance().GetRoomBall(msg.posinfo[i].ballid);
            if (b != null && b.RoomPlayer.PlayerID != AccountInfoMgr.Instance().PlayerID)
                b.Chase(new Vector2(msg.posinfo[i].posx, msg.posinfo[i].posy), GameDefine.BALLMOVETARGETTIME);
        }
    }

    /// <summary>
    /// Disconnects only when the current state is Game. It then clears the stored join key and both
    /// pending room timers, hides the loading and reconnect panels, and goes to the Hall after the
    /// user closes the notice.
    /// </summary>
    private void handle_join_room_errorkey(object message)
    {
        if(GameStateMgr.Instance().CurrentGameState == eGameState.eGameState_Game)
            DisConnectActive((int)eDisConnectEvent.eState_JoinRoomKeyError);
        Debug.LogError("Receive join room errorkey and reset my joinroomKey");
        AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
        if (m_nTimerID_JoinRoom != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID_JoinRoom);
            m_nTimerID_JoinRoom = 0;
        }
        if (m_nTimerID_GetRoomData != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID_GetRoomData);
            m_nTimerID_GetRoomData = 0;
        }
        GameLoadingPanel.Instance().SetEnable(false);
        ReconnectPanel.Instance().SetEnable(false);
        NoticePanel.Instance().SetNotice("房间已结束", delegate() {
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
        });
    }

    /// <summary>
    /// When the merge belongs to the local player, each eaten/kept pair is first removed from
    /// MainRoomPlayer's merge tracking. The cast requires the local player's object to be a
    /// MainRoomPlayer. If the surviving ball is unknown, the handler returns before deleting the
    /// eaten balls.
    /// </summary>
    private void handle_merge_ball_s2c(object message)
    {
        msg_class.merge_ball_s2c.Data msg = (merge_ball_s2c.Data)message;
        RoomPlayer r = RoomPlayerMgr.Instance().GetRoomPlayer(msg.playerid);
        if (r == null)
            return;
        if(msg.playerid == AccountInfoMgr.Instance().PlayerID)
        {
            MainRoomPlayer main = (MainRoomPlayer)RoomPlayerMgr.Instance().GetRoomPlayer(msg.playerid);
            for (int i = 0; i < msg.eatballids.Count;i++)
                main.RemoveMerge(msg.eatballids[i],msg.ballid);
        }
        RoomBall b = RoomBallMgr.Instance().GetRoomBall(msg.ballid);
        if (b == null)
            return;
        for (int i = 0; i < msg.eatballids.Count; i++)
            r.DeleteBall(msg.eatballids[i]);
        b.SetWeight(msg.weight);
        if (b.GetType() == typeof(MainRoomBall))
            ((MainRoomBall)b).ResetMerge();
    }

    /// <summary>
    /// Creates one spore per entry, even when its father ball is unknown. In that case the spore
    /// gets no position and no flight. Otherwise it starts at the father's radius plus 1 from its
    /// centre, toward the target: a radius of 3 puts it 4 units out. Its z comes from
    /// GetZWithWeight.
    /// </summary>
    private void handle_spit_skill_s2c(object message)
    {
        msg_class.spit_skill_s2c.Data msg = (spit_skill_s2c.Data)message;
        for (int i = 0; i < msg.spitskillballs.Count; i++)
        {
            Spore s = SporeMgr.Instance().CreateSpore(msg.spitskillballs[i].selfballid, msg.playerid);
            s.Weight = msg.spitskillballs[i].weight;
            RoomBall father = RoomBallMgr.Instance().GetRoomBall(msg.spitskillballs[i].fatherballid);
            if (father == null)
                continue;
            father.SetWeight(msg.spitskillballs[i].fatherweight);
            Vector2 vector = Vector2.zero;
            vector = new Vector2(
                msg.spitskillballs[i].posx - father.transform.position.x,
                msg.spitskillballs[i].posy - father.transform.position.y);
            vector.Normalize();
            vector *= father.Radius + 1f;
            s.InitPosition(father.transform.position.x + vector.x, father.transform.position.y + vector.y);
            // Looks for a pull entry with the same spore id. If one matches and its needle exists,
            // the spore flies to the needle and is destroyed through FlyEndDestroy, and the needle
            // flies to its own server position. A match with a missing needle, or no match at all,
            // sends the spore straight to its target.
            bool bIsExits = false;
            for (int j = 0; j < msg.pulls.Count; j++)
            {
                if(msg.pulls[j].selfballid == msg.spitskillballs[i].selfballid)
                {
                    bIsExits = true;
                    SkinNeedling need = SkinNeedlingMgr.Instance().GetSkinNeeding(msg.pulls[j].skinneedlingid);
                    if (need != null)
                    {
                        TrackAcceleratePlayer.TrackPosition(s.gameObject,
                            new Vector3(need.transform.position.x, need.transform.position.y, GameDefine.GetZWithWeight(s.Weight)),
                                GameDefine.SPOREMOVEINITSPEED, GameDefine.SPOREMOVEACCELERATESPEED, s.FlyEndDestroy, GameDefine.SPOREMOVEMAXTIME, 0f);
                        TrackAcceleratePlayer.TrackPosition(need.gameObject,
                            new Vector3(msg.pulls[j].skinneedling_posx, msg.pulls[j].skinneedling_posy, GameDefine.GetZWithWeight(need.Weight)),
                                GameDefine.SKINNEEDINGINITSPEED, GameDefine.SKINNEEDINGACCELERATESPEED, null,GameDefine.SKINNEEDINGMOVEMAXTIME, 0.2f);
                    }
                    else
                    {
                        TrackAcceleratePlayer.TrackPosition(s.gameObject,
                            new Vector3(msg.spitskillballs[i].posx, msg.spitskillballs[i].posy, GameDefine.GetZWithWeight(s.Weight)), 
                            GameDefine.SPOREMOVEINITSPEED, GameDefine.SPOREMOVEACCELERATESPEED, null,GameDefine.SPOREMOVEMAXTIME, 0f);
                    }
                    break;
                }
            }
            if (bIsExits == false)
            {
                TrackAcceleratePlayer.TrackPosition(s.gameObject,
                    new Vector3(msg.spitskillballs[i].posx, msg.spitskillballs[i].posy, GameDefine.GetZWithWeight(s.Weight)), 
                    GameDefine.SPOREMOVEINITSPEED, GameDefine.SPOREMOVEACCELERATESPEED, null,GameDefine.SPOREMOVEMAXTIME, 0f);
            }
        }
    }

    private void handle_skill_hand_action(object message)
    {
    }

    /// <summary>
    /// If the needle is not known locally, the new balls are created at their server positions
    /// without any flight.
    /// </summary>
    private void handle_eat_skinneedling_s2c(object message)
    {
        msg_class.eat_skinneedling_s2c.Data msg = (eat_skinneedling_s2c.Data)message;
        Vector2 vectorSkinNeedling = Vector2.zero;
        SkinNeedling sn = SkinNeedlingMgr.Instance().GetSkinNeeding(msg.skinneedlingballid);
        if (sn == null)
        {
            RoomPlayer r = RoomPlayerMgr.Instance().GetRoomPlayer(msg.playerid);
            if (r == null)
                return;
            for (int i = 0; i < msg.createballs.Count; i++)
            {
                RoomBall child = r.CreateBall(msg.createballs[i].ballid);
                child.SetWeight(msg.createballs[i].weight);
                child.InitPosition(msg.createballs[i].posx, msg.createballs[i].posy);
            }
            return;
        }
        // The needle position is read before DestroySkinNeedling, because the new child balls
        // start from that point and then track to their server positions over
        // EATSKINNEEDINGCHILDFLYTIME.
        vectorSkinNeedling.x = sn.transform.position.x;
        vectorSkinNeedling.y = sn.transform.position.y;
        SkinNeedlingMgr.Instance().DestroySkinNeedling(msg.skinneedlingballid);
        RoomBall playball = RoomBallMgr.Instance().GetRoomBall(msg.playballid);
        if (playball != null)
        {
            playball.SetWeight(msg.playballweight);
            if (playball.GetType() == typeof(MainRoomBall))
                ((MainRoomBall)playball).ResetMerge();
        }
        RoomPlayer r2 = RoomPlayerMgr.Instance().GetRoomPlayer(msg.playerid);
        if (r2 == null)
            return;
        for (int i = 0; i < msg.createballs.Count; i++)
        {
            RoomBall child = r2.CreateBall(msg.createballs[i].ballid);
            child.SetWeight(msg.createballs[i].weight);
            child.InitPosition(vectorSkinNeedling.x , vectorSkinNeedling.y );
            child.TrackPosition(new Vector2(msg.createballs[i].posx, msg.createballs[i].posy), GameDefine.EATSKINNEEDINGCHILDFLYTIME);
        }
    }

    /// <summary>
    /// Sends an empty join-game request. The reply arrives in handle_role_join_game_s2c.
    /// </summary>
    private void JoinGame()
    {
        msg_class.role_join_game_c2s.Data msg = new msg_class.role_join_game_c2s.Data();
        m_netServer.Send(msg_class.role_join_game_c2s.MSGID, msg.ToBytes());
    }

    /// <summary>
    /// Appends the returned servers to m_listServer without clearing it first, so repeated replies
    /// add to the list. It then enters the Guide state and starts the chat login.
    /// </summary>
    private void handle_role_join_game_s2c(object message)
    {
        msg_class.role_join_game_s2c.Data msg = (role_join_game_s2c.Data)message;
        for (int i = 0; i < msg.servers.Count; i++)
            m_listServer.Add(msg.servers[i]);
        GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Guide);
        ChatMgr.Instance.ChatLogin();
        // The stored refresh hour comes from the server timestamp set at login, and it is written
        // only when no value exists yet.
        DateTime now = GameDefine.ConvertIntDatetime(TimeSynchronization.ServerTimestamp);
        if (!PlayerPrefs.HasKey(GameDefine.KEY_MYSTERYREFRESHSTATE))
            PlayerPrefs.SetString(GameDefine.KEY_MYSTERYREFRESHSTATE, now.Hour.ToString());
        // The day check uses the device's local date as a long date string. Each stored string,
        // and its AccountInfoMgr field, is updated only when it differs from today's, which
        // happens on the first join of a new day.
        DateTime timeNow = System.DateTime.Today;
        string strToday = timeNow.ToLongDateString();//get today date
        if (strToday != PlayerPrefs.GetString(GameDefine.KEY_FIRSTLOGINTIME))
        {
            PlayerPrefs.SetString(GameDefine.KEY_FIRSTLOGINTIME, strToday);
            AccountInfoMgr.Instance().FirstLoginTime = strToday;
        }
        if (strToday != PlayerPrefs.GetString(GameDefine.KEY_MYSTERYGOODLOGINTIME))
        {
            PlayerPrefs.SetString(GameDefine.KEY_MYSTERYGOODLOGINTIME, strToday);
            AccountInfoMgr.Instance().MysteryLoginTime = strToday;
        }

    }

    /// <summary>
    /// Applies a full room snapshot. The get-room-data timer is cancelled because the reply has
    /// arrived. The join key is stored, and handle_join_room_errorkey clears it again. Teams and
    /// players are cleared before rebuilding, so players missing from the snapshot no longer exist
    /// locally.
    /// </summary>
    private void handle_get_room_data_s2c(object message)
    {
        GameLoadingPanel.Instance().GetData(true);
        if (m_nTimerID_GetRoomData != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID_GetRoomData);
            m_nTimerID_GetRoomData = 0;
        }
        msg_class.get_room_data_s2c.Data msg = (get_room_data_s2c.Data)message;
        AccountInfoMgr.Instance().JoinRoomKey = msg.joinroomkey;
        ReconnectPanel.Instance().SetEnable(false);
        AccountInfoMgr.Instance().GameID = msg.gameid;
        ThirdInterFace.Instance().StartLevel(AccountInfoMgr.Instance().RoomType.ToString(), "0");
        GamePanel.Instance().StartHongBao(msg.hongbaotime);
        TeamMgr.Instance().ClearRoomTeam();
        RoomPlayerMgr.Instance().ClearAllPlayer();
        for (int i = 0; i < msg.players.Count; i++)
        {
            RoomPlayer r = RoomPlayerMgr.Instance().CreateRoomPlayer(msg.players[i].playerid);
            r.FactionID = msg.players[i].factionid;
            r.ZD_ID = msg.players[i].zhanduiid;
            r.ZD_Icon = msg.players[i].zhanduiicon;
            r.ZD_Name = msg.players[i].zhanduiname;
            r.SetDefaultSkinID(msg.players[i].ballcolor);
            r.ClothesID = (short)msg.players[i].clothesid;
            r.ListSkins = msg.players[i].skinids;
            r.MainBallID = msg.players[i].skillmainball;
            // A player counts as online only when the state byte equals eOnLineState_OnLine.
            r.OnLine = msg.players[i].onlinestate == (byte)eOnLineState.eOnLineState_OnLine;
            r.Charmrankno = msg.players[i].charmrankno;
            r.StrName = msg.players[i].gamename;
            if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_ZDMATCH) {
                msg.players[i].teamid = msg.players[i].zhanduiid;
            }
            TeamMgr.Instance().AddRoomTeamPlayer(msg.players[i].teamid, msg.players[i].playerid);
            for (int j = 0; j < msg.players[i].attrs.Count; ++j)
            {
                switch (msg.players[i].attrs[j].key)
                {
                    case (int)ePlayerAttr.eRoleAttr_HideFlag:
                        r.InitHideState(msg.players[i].attrs[j]._value_sbyte == 1);
                        break;
                    case (int)ePlayerAttr.eRoleAttr_Weaken:
                        r.InitWeaken(msg.players[i].attrs[j]._value_float);
                        break;
                    case (int)ePlayerAttr.eRoleAttr_HideSpeedOperate:
                        r.InitHideSpeedOperate(msg.players[i].attrs[j]._value_float);
                        break;
                    case (int)ePlayerAttr.eRoleAttr_Life:
                        r.Lifes = msg.players[i].attrs[j]._value_short;
                        break;
                    case (int)ePlayerAttr.eRoleAttr_LifeTime:
                        r.LifeTimes = msg.players[i].attrs[j]._value_int;
                        break;
                    default:
                        break;
                }
            }
            // Each ball gets its creation time in seconds, its weight and its position. The
            // player's buff list is then applied to every ball, so 3 balls and 2 buffs make 6
            // AddBuff calls.
            for (int j = 0; j < msg.players[i].ballmovedata.Count; j++)
            {
                RoomBall b = r.CreateBall(msg.players[i].ballmovedata[j].ballmovedata.ballid);
                b.CreateTime = (float)msg.players[i].ballmovedata[j].createtime / 1000;
                b.SetWeight(msg.players[i].ballmovedata[j].weight);
                b.InitPosition(msg.players[i].ballmovedata[j].ballmovedata.posx, msg.players[i].ballmovedata[j].ballmovedata.posy);
                for (int k = 0; k < msg.players[i].buffs.Count; ++k)
                    b.m_buffComponent.AddBuff(msg.players[i].buffs[k].buffid, msg.players[i].buffs[k].effectid);
            }
        }
        // FindMyRoomTeam runs only after every player has been added to a team. Server time is
        // converted from milliseconds to seconds. The camera follows the observed player when
        // observing, and otherwise the local main player, which must exist by this point.
        TeamMgr.Instance().FindMyRoomTeam();
        TimeSynchronization.ServerTime = (float)msg.servertime / 1000;
        GamePanel.Instance().SetRoomTime(msg.lifetime);
        TestDelayMgr.Instance().StartTest();
		CameraMgr.Instance().SetTrackMainPlayer(true, ObserverMgr.Instance().InObserver ? ObserverMgr.Instance().ObServerdID : RoomPlayerMgr.Instance().GetMainRoomPlayer().PlayerID);
    }

    private void handle_role_stop_move_s2c(object message)    
    {
        
    }

    /// <summary>
    /// Ignored outside the Game state, and it needs the eating ball to be known. After the branch
    /// on target type, the eater's weight is updated for every target type, unless the role-ball
    /// branch returns early.
    /// </summary>
    private void handle_eat_ball_s2c(object message)
    {
        if (GameStateMgr.Instance().GameState != eGameState.eGameState_Game)
            return;
        msg_class.eat_ball_s2c.Data msg = (eat_ball_s2c.Data)message;
        RoomBall eat_ball = RoomBallMgr.Instance().GetRoomBall(msg.eatballid);
        if (eat_ball == null) {
            return;
        }
        // When a role ball is eaten, both players' life counts come from the message. A target
        // reaching 0 lives triggers notice 10004, formatted with the eater's and target's names,
        // and a sound. The target ball is deleted. Extra sounds play only when the local player is
        // the eater or the one eaten.
        if (msg.targettype == (int)ServerGameDefine.eFightType_RoleBall)
        {
            RoomBall target_ball = RoomBallMgr.Instance().GetRoomBall(msg.targetballid);
            if (target_ball == null) {
                return;
            }
            RoomBall eat_ball2 = RoomBallMgr.Instance().GetRoomBall(msg.eatballid);
            if (eat_ball2 == null) {
                return;
            }
            RoomPlayer eat_player = eat_ball2.RoomPlayer;
            RoomPlayer target_player = target_ball.RoomPlayer;
            eat_player.Lifes = (short)msg.eatlifes;
            target_player.Lifes = (short)msg.targetlifes;
            if(target_player.Lifes == 0)
            {
                string notice = NoticeMgr.Instance().GetNoticeString(10004);
                string soundNotice = string.Format(notice, eat_player.StrName, target_player.StrName);
                GamePanel.Instance().GameNotice(soundNotice);
                AudioMgr.Instance().PlayAudio((int)eGameSound.eGameSound_eatScoreDown);
            }
            target_player.DeleteBall(target_ball.BallID);
            if (eat_ball2.RoomPlayer.PlayerID == AccountInfoMgr.Instance().PlayerID)
            {
                //玩家吃人
                AudioMgr.Instance().PlayAudio((int)eGameSound.eGameSound_eatHuman);
            }
            else if (target_player.PlayerID == AccountInfoMgr.Instance().PlayerID)
            {
                //玩家被吃
                AudioMgr.Instance().PlayAudio((int)eGameSound.eGameSound_beEat);
            }
        }
        else if (msg.targettype == (int)ServerGameDefine.eFightType_Elment)
        {
            ElementMgr.Instance().DestroyElement(msg.targetballid);
        }
        else if (msg.targettype == (int)ServerGameDefine.eFightType_SkinNeedling)
        {
            SkinNeedlingMgr.Instance().DestroySkinNeedling(msg.targetballid);
            if (eat_ball.RoomPlayer.PlayerID == AccountInfoMgr.Instance().PlayerID)
            {
                //吃到插针
                AudioMgr.Instance().PlayAudio((int)eGameSound.eGameSound_eatHuman);
            }
        }
        else if (msg.targettype == (int)ServerGameDefine.eFightType_Spore)
        {
            SporeMgr.Instance().DestroySpore(msg.targetballid);
        }
        else if (msg.targettype == (int)ServerGameDefine.eFightType_Surprise)
        {
            SurpriseMgr.Instance().DestroySpore(msg.targetballid);
        }
        eat_ball.SetWeight(msg.weight);
    }

    /// <summary>
    /// Marks the local main player as dead, whichever player the message names, and opens the
    /// relive panel with msg.gamename and the value 5f.
    /// </summary>
    private void handle_die_s2c(object message)
    {
        msg_class.die_s2c.Data msg = (die_s2c.Data)message;
        MainRoomPlayer player = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if (player != null)
        {
            player.Die = true;
        }
        RelivePanel.Instance().SetRelive(msg.gamename, 5f);
    }

    /// <summary>
    /// Revives a player by creating one new ball with its creation time, position and weight. If
    /// that player is being observed, the observer is told too. Die is cleared only when it is the
    /// local player.
    /// </summary>
    private void handle_recover_life_s2c(object message)
    {
        msg_class.recover_life_s2c.Data msg = (recover_life_s2c.Data)message;
        RoomPlayer r = RoomPlayerMgr.Instance().GetRoomPlayer(msg.playerid);
        if (r == null)
            return;
        if (msg.playerid == ObserverMgr.Instance().ObServerdID)
            ObserverMgr.Instance().ObserverRelive();
        RoomBall b = r.CreateBall(msg.recoverball.ballmovedata.ballid);
        b.CreateTime = (float)msg.recoverball.createtime / 1000;
        b.InitPosition(msg.recoverball.ballmovedata.posx, msg.recoverball.ballmovedata.posy);
        b.SetWeight(msg.recoverball.weight);
        MainRoomPlayer main = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if (main != null && main.PlayerID == msg.playerid)
        {
            main.Die = false;
        }
    }

    /// <summary>
    /// Removes every listed buff id from each of the role's current balls. Ball ids that
    /// RoomBallMgr does not know are skipped.
    /// </summary>
    private void handle_del_buff_s2c(object msg)
    {
        msg_class.del_buff_s2c.Data message = (del_buff_s2c.Data)msg;
        RoomPlayer r = RoomPlayerMgr.Instance().GetRoomPlayer(message.roleid);
        if (r == null)
            return;
        
        List<ushort> balls = r.GetBalls();
        for (int i = 0; i < balls.Count; i++)
        {
            RoomBall b = RoomBallMgr.Instance().GetRoomBall(balls[i]);
            if (b == null)
                continue;
            for (int m = 0; m < message.buffid.Count; m++) 
                b.m_buffComponent.DelBuff(message.buffid[m]);
        }
    }

    /// <summary>
    /// Adds the one buff and effect to every ball the role has right now. Balls created later are
    /// not covered by this message.
    /// </summary>
    private void handle_add_buff_s2c(object msg)
    {
        msg_class.add_buff_s2c.Data message = (add_buff_s2c.Data)msg;
        RoomPlayer r = RoomPlayerMgr.Instance().GetRoomPlayer(message.roleid);
        if (r == null)
            return;

        List<ushort> balls = r.GetBalls();
        for (int i = 0; i < balls.Count; i++)
        {
            RoomBall b = RoomBallMgr.Instance().GetRoomBall(balls[i]);
            if (b == null)
                continue;
            b.m_buffComponent.AddBuff(message.buffid, message.effectid);
        }
    }
}
