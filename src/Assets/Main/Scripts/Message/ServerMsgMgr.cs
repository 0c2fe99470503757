/*
 * Receives decoded server messages through handle_* methods and sends client requests. Each
 * handler casts the untyped payload to its message Data class and pushes the values into singleton
 * managers and UI panels. Each request fills a shared MessageSender data object and passes its
 * bytes to m_netServer. Connection state is kept in fields that several methods share: the last IP
 * and port from ConnectServer feed reconnects, m_uReconnectTimes counts reconnect attempts, and
 * the m_nTimerID_* fields hold pending timeout timers, each removed before a new one is armed.
 * Entering a match goes JoinRoom, then handle_join_room_s2c switches to the game state and calls
 * GetRoomData, and watching a player reaches the same GetRoomData step through RequestWatch and
 * handle_watch_join_room_s2c.
 */
using System;
using System.Collections.Generic;
using msg_class;
using LuaFramework;
using UnityEngine;
using anysdk;

public partial class ServerMsgMgr
{
    /// <summary>
    /// Shows a hongbao notice and then refreshes the hongbao display. The notice is built only when
    /// the broadcast role is a player known to RoomPlayerMgr: the local player gets the personal
    /// text, and anyone else gets the text that names them. The timer start and the level/amount
    /// update at the end run whether or not a notice was shown.
    /// </summary>
    private void handle_open_hongbao_s2c(object msg)
    {
        open_hongbao_s2c.Data v = (open_hongbao_s2c.Data)msg;
        string strNoticeInfo = string.Empty;
        RoomPlayer player = RoomPlayerMgr.Instance().GetRoomPlayer(v.broadcast_roleid);
        if (player != null)
        {
            if (v.broadcast_roleid == AccountInfoMgr.Instance().PlayerID)
            {
                strNoticeInfo = "恭喜您获得了<color=#E7FF0EFF>" + v.broadcast_hongbaobi + "</color>个元宝";
                GamePanel.Instance().HongBaoNotice(strNoticeInfo);
            }
            else
            {
                strNoticeInfo = "恭喜玩家<color=#3DFFE7FF>" + player.StrName + "</color>获得了<color=#E7FF0EFF>" + v.broadcast_hongbaobi + "</color>个元宝";
                GamePanel.Instance().HongBaoOtherNotice(strNoticeInfo);
            }
        }

        GamePanel.Instance().StartHongBao(v.hongbaotime);
        GamePanel.Instance().GetHongBao(v.level, v.hongbaobi);
    }

    /// <summary>
    /// Applies buff effect 18 to every ball the given role currently owns. An unknown role ends the
    /// handler. Ball IDs that RoomBallMgr no longer resolves are skipped, so a partly stale ball
    /// list does not stop the loop.
    /// </summary>
    private void handle_over_athletics_5s_s2c(object msg)
    {
        over_athletics_5s_s2c.Data v = (over_athletics_5s_s2c.Data)msg;
        RoomPlayer armyPlayer = RoomPlayerMgr.Instance().GetRoomPlayer(v.roleid);
        if (armyPlayer == null)
            return;

        List<UInt16> balls = armyPlayer.GetBalls();
        for (int i = 0; i < balls.Count; i++)
        {
            RoomBall ball = RoomBallMgr.Instance().GetRoomBall(balls[i]);
            if (ball == null)
                continue;

            ball.m_buffComponent.AddEffect(18);
        }
    }

    /// <summary>
    /// Spawns the map objects listed in the message, but only while in the game state; a message
    /// arriving in any other state is dropped whole. Each entry's type picks the manager: plain
    /// elements, skin needlings, spores, or packages created as Surprise. A null from a Create call
    /// skips just that entry, and unknown types are ignored.
    /// </summary>
    private void handle_element_s2c(object message)
    {
        if (GameStateMgr.Instance().GameState != eGameState.eGameState_Game)
            return;

        create_element_s2c.Data v = (create_element_s2c.Data)message;
        for (int i = 0; i < v.elementdata.Count; i++)
        {
            if (v.elementdata[i].type == (int)eElementType.eElementType_Element)
            {
                Element e = ElementMgr.Instance().CreateElement(v.elementdata[i].id);
                if (e == null)
                    continue;

                e.InitPosition(v.elementdata[i].posx, v.elementdata[i].posy);
            }
            else if (v.elementdata[i].type == (int)eElementType.eElementType_SkinNeedling)
            {
                SkinNeedling ee = SkinNeedlingMgr.Instance().CreateSkinNeedling(v.elementdata[i].id);
                if (ee == null)
                    continue;

                // Weight is assigned before InitPosition, the same as for packages below.
                ee.Weight = v.elementdata[i].weight;
                ee.InitPosition(v.elementdata[i].posx, v.elementdata[i].posy);
            }
            else if (v.elementdata[i].type == (int)eElementType.eElementType_Spore)
            {
                // Spores from this message are always created with 0 as the second argument.
                Spore spore = SporeMgr.Instance().CreateSpore(v.elementdata[i].id, 0);
                if (spore == null)
                    continue;

                spore.InitPosition(v.elementdata[i].posx, v.elementdata[i].posy);
            }
            else if (v.elementdata[i].type == (int)eElementType.eElementType_Package)
            {
                Surprise ss = SurpriseMgr.Instance().CreateSurprise(v.elementdata[i].id);
                if (ss == null)
                    continue;

                ss.Weight = v.elementdata[i].weight;
                ss.InitPosition(v.elementdata[i].posx, v.elementdata[i].posy);
            }
        }
    }

    /// <summary>
    /// Recomputes RoomDelay as ServerTime minus LastPairTime, so 1500 and 1420 give 80; the message
    /// content itself is not read.
    /// </summary>
    private void handle_heart_beat_s2c(object message)
    {
        TimeSynchronization.RoomDelay = TimeSynchronization.ServerTime - TimeSynchronization.LastPairTime;
    }

    /// <summary>
    /// Applies the full attribute list sent at login. Each kv carries an ePlayerAttr key, and its
    /// value sits in the typed field that matches that attribute (string, int, short, sbyte or
    /// bool). Unknown keys are logged with the player ID and otherwise ignored. Keys are applied in
    /// message order, so a repeated key keeps its last value.
    /// </summary>
    private void handle_init_role_s2c(object message)
    {
        init_role_s2c.Data v = (init_role_s2c.Data)message;
        // Filled from the LastFans and NewFans keys during the loop; only nNewFansCount is read
        // afterwards.
        int nLastFansCount = 0;
        int nNewFansCount = 0;
        foreach (msg_class.kv a in v.attrs)
        {
            switch (a.key)
            {
                // Unlike the update handler, this case also logs into YWSoundMgr's IM with the
                // account ID and persists the account info.
                case (int)ePlayerAttr.eRoleAttr_Account:
                    AccountInfoMgr.Instance().AccountID = a._value_string;
                    YWSoundMgr.Instance().ImLogIn(AccountInfoMgr.Instance().AccountID, "9999");
                    AccountInfoMgr.Instance().SaveAccountInfo();
                    break;
                case (int)ePlayerAttr.eRoleAttr_Name:
                    AccountInfoMgr.Instance().Name = a._value_string;
                    break;
                case (int)ePlayerAttr.eRoleAttr_NickChoose:
                    break;
                case (int)ePlayerAttr.eRoleAttr_FirstChargeAward:
                    AccountInfoMgr.Instance().m_attr.sFirstChargeState = a._value_sbyte;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Exp:
                    AccountInfoMgr.Instance().m_attr.nExp = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Money:
                    AccountInfoMgr.Instance().Money = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Gold:
                    AccountInfoMgr.Instance().Gold = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Token:
                    AccountInfoMgr.Instance().Token = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_HongBao:
                    AccountInfoMgr.Instance().HongBao = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_CurModifyCost:
                    AccountInfoMgr.Instance().m_attr.nCurModifyCost = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_HeadIconID:
                    AccountInfoMgr.Instance().m_attr.sHeadIconID = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Level:
                    AccountInfoMgr.Instance().m_attr.sLevel = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_LoginCount:
                    break;
                case (int)ePlayerAttr.eRoleAttr_Sex:
                    AccountInfoMgr.Instance().m_attr.sSex = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_VipType:
                    AccountInfoMgr.Instance().m_attr.bVIP = a._value_bool;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Age:
                    AccountInfoMgr.Instance().m_attr.sAge = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Area:
                    AccountInfoMgr.Instance().m_attr.strArea = a._value_string;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Signature:
                    AccountInfoMgr.Instance().m_attr.strSignature = a._value_string;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Stars:
                    AccountInfoMgr.Instance().m_attr.sStar = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Grade:
                    AccountInfoMgr.Instance().m_attr.sGrade = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_BoxHouseLevel:
                    AccountInfoMgr.Instance().m_attr.sBoxHouseLevel = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_BoxHouseExp:
                    AccountInfoMgr.Instance().m_attr.sBoxHouseExp = a._value_short;
                    break;
                // Attention and fan counts are mirrored into RelationshipMgr so that its counters
                // start from the server values.
                case (int)ePlayerAttr.eRoleAttr_Attention:
                    AccountInfoMgr.Instance().m_attr.nAttention = a._value_int;
                    RelationshipMgr.Instance().RelationFollow = AccountInfoMgr.Instance().m_attr.nAttention;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Fans:
                    AccountInfoMgr.Instance().m_attr.nFans = a._value_int;
                    RelationshipMgr.Instance().RelationFocused = AccountInfoMgr.Instance().m_attr.nFans;
                    break;
                case (int)ePlayerAttr.eRoleAttr_FaceScore:
                    AccountInfoMgr.Instance().m_attr.nFaceScore = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Exchangetimes:
					AccountInfoMgr.Instance().m_attr.nExchangeTimes = a._value_short;
                    break;
                case (int)ePlayerAttr.ekRoleAttr_LastFans:
                    nLastFansCount = a._value_int;
                    break;
                case (int)ePlayerAttr.ekRoleAttr_NewFans:
                    nNewFansCount = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_ChatUserName:
                    ChatMgr.Instance.RegUserName = a._value_string;
                    break;
                default:
                    Debugger.LogError("Get error key when init player attr with key is " + a.key + "PlayerID is" + AccountInfoMgr.Instance().PlayerID);
                    break;
            }
        }

        // Flags new fans when the stored fan count exceeds the NewFans value: 12 fans with NewFans
        // 10 sets the flag, while 10 and 10 does not. If the NewFans key did not arrive, the
        // comparison is against 0.
        if (AccountInfoMgr.Instance().m_attr.nFans > nNewFansCount)
        {
            RelationshipMgr.Instance().HasNewFans = true;
        }

        // Runs after the loop so that the account ID, name, level and age it reads are the values
        // just applied. m_strLastIP is the address given to the last ConnectServer call.
        ThirdInterFace.Instance().SetAccount(AccountInfoMgr.Instance().AccountID, AccountInfoMgr.Instance().Name, AccountType.ANONYMOUS, AccountInfoMgr.Instance().m_attr.sLevel.ToString(),
            AccountInfoMgr.Instance().m_attr.sAge.ToString(), AccountOperate.LOGIN, AccountGender.UNKNOWN, m_strLastIP);
    }

    /// <summary>
    /// Applies incremental attribute changes. The switch covers fewer keys than
    /// handle_init_role_s2c: chat name and last/new fan keys fall into the logging default here,
    /// and a changed account ID does not trigger IM login or saving.
    /// </summary>
    private void handle_role_object_up_s2c(object message)
    {
        role_object_up_s2c.Data v = (role_object_up_s2c.Data)message;
        foreach (kv a in v.attrs)
        {
            switch (a.key)
            {
                case (int)ePlayerAttr.eRoleAttr_Name:
                    AccountInfoMgr.Instance().Name = a._value_string;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Account:
                    AccountInfoMgr.Instance().AccountID = a._value_string;
                    break;
                case (int)ePlayerAttr.eRoleAttr_NickChoose:
                    break;
                case (int)ePlayerAttr.eRoleAttr_FirstChargeAward:
                    AccountInfoMgr.Instance().m_attr.sFirstChargeState = a._value_sbyte;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Exp:
                    AccountInfoMgr.Instance().m_attr.nExp = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Money:
                    AccountInfoMgr.Instance().Money = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Gold:
                    AccountInfoMgr.Instance().Gold = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Token:
                    AccountInfoMgr.Instance().Token = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_HongBao:
                    AccountInfoMgr.Instance().HongBao = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_CurModifyCost:
                    AccountInfoMgr.Instance().m_attr.nCurModifyCost = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_HeadIconID:
                    AccountInfoMgr.Instance().m_attr.sHeadIconID = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Level:
                    AccountInfoMgr.Instance().m_attr.sLevel = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_LoginCount:
                    break;
                case (int)ePlayerAttr.eRoleAttr_Sex:
                    AccountInfoMgr.Instance().m_attr.sSex = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_VipType:
                    AccountInfoMgr.Instance().m_attr.bVIP = a._value_bool;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Age:
                    AccountInfoMgr.Instance().m_attr.sAge = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Area:
                    AccountInfoMgr.Instance().m_attr.strArea = a._value_string;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Signature:
                    AccountInfoMgr.Instance().m_attr.strSignature = a._value_string;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Stars:
                    AccountInfoMgr.Instance().m_attr.sStar = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Grade:
                    AccountInfoMgr.Instance().m_attr.sGrade = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_BoxHouseLevel:
                    AccountInfoMgr.Instance().m_attr.sBoxHouseLevel = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_BoxHouseExp:
                    AccountInfoMgr.Instance().m_attr.sBoxHouseExp = a._value_short;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Attention:
                    AccountInfoMgr.Instance().m_attr.nAttention = a._value_int;
                    RelationshipMgr.Instance().RelationFollow = AccountInfoMgr.Instance().m_attr.nAttention;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Fans:
                    AccountInfoMgr.Instance().m_attr.nFans = a._value_int;
                    // This comparison must run before RelationFocused is overwritten below. With 8
                    // known fans, a new value of 9 sets HasNewFans, while a drop to 7 leaves the
                    // flag as it was.
                    if (AccountInfoMgr.Instance().m_attr.nFans > RelationshipMgr.Instance().RelationFocused)
                    {
                        RelationshipMgr.Instance().HasNewFans = true;
                    }
                    RelationshipMgr.Instance().RelationFocused = AccountInfoMgr.Instance().m_attr.nFans;
                    break;
                case (int)ePlayerAttr.eRoleAttr_FaceScore:
                    AccountInfoMgr.Instance().m_attr.nFaceScore = a._value_int;
                    break;
                case (int)ePlayerAttr.eRoleAttr_Exchangetimes:
                    AccountInfoMgr.Instance().m_attr.nExchangeTimes = a._value_short;
                    break;
                default:
                    Debugger.LogError("Get error key when init player attr with key is " + a.key + "PlayerID is" + AccountInfoMgr.Instance().PlayerID);
                    break;
            }

            // Runs after the switch for every kv, unknown keys included, so UpdateAttr sees the
            // fields already updated.
            AccountInfoMgr.Instance().UpdateAttr(a);
        }
    }

    /// <summary>
    /// Handles a player leaving the room in three cases, checked in order; only the first match
    /// runs.
    /// </summary>
    private void handle_leave_room_s2c(object message)
    {
        leave_room_s2c.Data v = (leave_room_s2c.Data)message;
        // The local player left, so the join key is cleared and the level finish is reported for
        // the current room type.
        if (AccountInfoMgr.Instance().PlayerID == v.playerid)
        {
            AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
            ThirdInterFace.Instance().FinishLevel(AccountInfoMgr.Instance().RoomType.ToString());
        }
        else if (v.playerid == ObserverMgr.Instance().ObServerdID && ObserverMgr.Instance().InObserver)
        {
            // The watched player left while observing, so the callback returns to the hall once
            // the notice is dismissed. This branch does not remove the player from TeamMgr or
            // RoomPlayerMgr.
            AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
            NoticePanel.Instance().SetNotice("你所观察的玩家已退出游戏", () => 
            {
                GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
            });
        }
        else
        {
            // Any other player is removed from the team first and then from the room player list.
            TeamMgr.Instance().DelRoomPlayer(v.playerid);
            RoomPlayerMgr.Instance().DeleteRoomPlayer(v.playerid);
        }
    }

    /// <summary>
    /// Confirms room entry. Room types above 100 are divided by 100 with integer division, so 305
    /// becomes 3 and 7 stays 7, and the result is cast to byte.
    /// </summary>
    private void handle_join_room_s2c(object message)
    {
        join_room_s2c.Data v = (join_room_s2c.Data)message;

        AccountInfoMgr.Instance().RoomType = v.roomtype > 100 ? (byte)(v.roomtype / 100) : (byte)v.roomtype;

        // Cancels the pending join-room timer, if any, before switching to the game state and
        // requesting the room snapshot through GetRoomData.
        if (m_nTimerID_JoinRoom != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID_JoinRoom);
            m_nTimerID_JoinRoom = 0;
        }

        GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Game);
        GetRoomData();
    }

    /// <summary>
    /// Stores the endpoint before connecting; ReconnectInRoom, the ReconnectRoom retries and the
    /// SetAccount report in handle_init_role_s2c all read these fields.
    /// </summary>
    public void ConnectServer(string strIP, int nPort, NetManager.EventNetOperaete callback)
    {
        m_strLastIP = strIP;
        m_nLastPort = nPort;
        m_netServer.SendConnect(strIP, nPort, callback);
    }
    public void HasDisConnect()
    {

    }
    private void ClearRoomData()
    {
        //加入房间重置所有
        GameLoadingPanel.Instance().SetEnable(false);
        RelivePanel.Instance().SetEnable(false);
        InnerSetPanel.Instance().SetEnable(false);
        RoomBallMgr.Instance().DeleteRoomBallAll();
        SkinNeedlingMgr.Instance().ClearAll();
        SurpriseMgr.Instance().ClearAll();
        ElementMgr.Instance().ClearAll();
        SporeMgr.Instance().ClearAll();
        RoomPlayerMgr.Instance().ClearAllPlayer();
    }
    /// <summary>
    /// Starts an in-room reconnect. It shows the reconnect panel, closes the socket with code 1 and
    /// clears room data in the close callback. It then reconnects to the last endpoint with
    /// ReconnectRoom as the result callback. The attempt counter is reset before connecting, so the
    /// first callback counts as attempt 1.
    /// </summary>
    public void ReconnectInRoom()
    {
        ReconnectPanel.Instance().SetEnable(true);
        m_netServer.DisConnect(1, (bool bOK) => 
        {
            ClearRoomData();
        });
        m_uReconnectTimes = 0;
        m_netServer.SendConnect(m_strLastIP, m_nLastPort, ReconnectRoom);
    }
    public void HasConnect()
    {

    }

    public void StopHeartBeat()
    {
        m_netServer.StopHearBeat();
    }

    /// <summary>
    /// Result callback for each reconnect attempt. It does nothing unless CurrentGameState is the
    /// game state, which also stops further retries once the player has left the game.
    /// </summary>
    public void ReconnectRoom(bool bOK)
    {
        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Game)
            return;

        // Failed attempts retry the same endpoint until the count exceeds
        // GameDefine.ReconnectTimes. With a limit of 3, failures 1 to 3 retry; the fourth failure
        // gives up, hides the panel, reports the level failure, clears the join key and returns to
        // the hall.
        m_uReconnectTimes++;
        if (bOK == false)
        {
            if (m_uReconnectTimes > GameDefine.ReconnectTimes)
            {
                ReconnectPanel.Instance().SetEnable(false);
                NoticeMgr.Instance().Notice("重新连接失败");
                ThirdInterFace.Instance().FailLevel(AccountInfoMgr.Instance().RoomType.ToString(), "重连失败");
                AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
                GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
            }
            else
            {
                m_netServer.SendConnect(m_strLastIP, m_nLastPort, ReconnectRoom);
            }
            return;
        }

        // On success the counter resets, and the reconnect request carries the player ID and the
        // stored JoinRoomKey.
        m_uReconnectTimes = 0;
        msg_class.reconnet_room_c2s.Data v = MessageSender.Reconnet_room_c2s_data;
        v.playerid = AccountInfoMgr.Instance().PlayerID;
        v.reconnetkey = AccountInfoMgr.Instance().JoinRoomKey;

        m_netServer.Send(msg_class.reconnet_room_c2s.MSGID, v.ToBytes());

        // Replaces any pending room-data timer with a new one. If it fires, a timeout notice is
        // shown, the reconnect and loading panels are hidden, the hall panel is shown and the
        // state returns to the hall.
        if (m_nTimerID_GetRoomData != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID_GetRoomData);
            m_nTimerID_GetRoomData = 0;
        }

        m_nTimerID_GetRoomData = Timer.Instance().AddTimer(GameDefine.ROOMDELAYTIME, false, () =>
        {
            NoticeMgr.Instance().Notice("重连获取数据超时");
            ReconnectPanel.Instance().SetEnable(false);
            GameLoadingPanel.Instance().SetEnable(false);
            HallPanel.Instance().SetEnable(true);
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
        }, eTimerType.eTimerType_Normal);
    }

    /// <summary>
    /// Closes the connection on purpose for the given reason. nEvent is mapped to a text that is
    /// used only in the error log, and values outside the listed cases log the raw number.
    /// </summary>
    public void DisConnectActive(int nEvent)
    {
        string strError = "未知";
        switch (nEvent)
        {
            case (int)eDisConnectEvent.eDisConnectEvent_HandleNotice:
                strError = "handle_notice_s2c id < 50";
                break;
            case (int)eDisConnectEvent.eDisConnectEvent_HandleForceOffline:
                strError = "handle_notice_s2c id = 301";
                break;
            case (int)eDisConnectEvent.eDisConnectEvent_LoginRoom:
                strError = "handle_join_room_errorkey";
                break;
            case (int)eDisConnectEvent.eDisConnectEvent_OtherLogin:
                strError = "handle_other_login_s2c";
                break;
            case (int)eDisConnectEvent.eDisConnectEvent_OtherLogout:
                strError = "handle_role_logout_s2c";
                break;
            case (int)eDisConnectEvent.eDisConnectEvent_GetPause:
                strError = "OnApplicationPause true";
                break;
            case (int)eDisConnectEvent.eDisConnectEvent_ChangeLineServer:
                strError = "Change server line";
                break;
            case (int)eDisConnectEvent.eDisConnectEvent_GameEnd:
                strError = " GameState End";
                break;
            case (int)eDisConnectEvent.eDisConnectEvent_CloseOldSocket:
                strError = "when join room close old socket";
                break;
            case (int)eDisConnectEvent.eDisConnectEvent_JoinRoomTimeOut:
                strError = "get join room msg time out";
                break;
            default:
                strError = "未知 nEvent" + nEvent;
                break;
        }

        // GameEnd, LoginRoom, OtherLogout and CloseOldSocket are left out of the error log; every
        // other reason is logged together with the local IP address.
        if (nEvent != (int)eDisConnectEvent.eDisConnectEvent_GameEnd &&
            nEvent != (int)eDisConnectEvent.eDisConnectEvent_LoginRoom &&
            nEvent != (int)eDisConnectEvent.eDisConnectEvent_OtherLogout &&
            nEvent != (int)eDisConnectEvent.eDisConnectEvent_CloseOldSocket)
        {
            Debug.LogError(Network.player.ipAddress + " Disconnect socket error with:" + strError);
        }

        // The relink panel is hidden for every reason. The socket is closed with code 2 only while
        // NetManager reports the online state, so a call made while offline just hides the panel.
        ReLinkPanel.Instance().SetEnable(false);

        if (NetManager.Instance().OnLineState == GameDefine.eNetState.eNetState_On)
            m_netServer.DisConnect(2);
    }

    public void ClearServerList()
    {
        m_listServer.Clear();
    }

    /// <summary>
    /// Sends the login request. The arguments are first kept in fields, then packed into a kv list
    /// under ePlayerAttr keys; the login type travels under the HeadIconID key. The order of the
    /// Add calls below is the order of the attributes in the message.
    /// </summary>
    public void RoleLogin(string strAccount, short sGameDefineLogType, string strPlatAccount, string strPlatPwd, string stringSdkJson)
    {
        m_strLoginGuest = strAccount;
        m_strLoginMemberID = strPlatAccount;
        m_strLoginMemberPwd = strPlatPwd;
        m_strLoginKey = stringSdkJson;
        m_nLoginModel = sGameDefineLogType;

        kv kvAccount = new kv((int)ePlayerAttr.eRoleAttr_Name, strAccount);

        kv kvHeadIconID = new kv((int)ePlayerAttr.eRoleAttr_HeadIconID, sGameDefineLogType);
        kv kvMemberID = new kv((int)ePlayerAttr.eRoleAttr_LoginMemberid, strPlatAccount);

        // The password goes out hashed: MD5 of the current UTC file time followed by the password,
        // and the same file time is sent under LoginTime. For time 133000000000000000 and password
        // abc, the hashed string is 133000000000000000abc. The unhashed value stays in
        // m_strLoginMemberPwd.
        long nDateTime = DateTime.UtcNow.ToFileTimeUtc();
        strPlatPwd = Util.md5(nDateTime.ToString() + strPlatPwd);

        kv kvLoginMemberPwd = new kv((int)ePlayerAttr.eRoleAttr_LoginMemberPwd, strPlatPwd);
        kv kvLoginTime = new kv((int)ePlayerAttr.eRoleAttr_LoginTime, nDateTime);
        // Picks the device identifier: Unity's deviceUniqueIdentifier by default, the MAC address
        // from AndroidInterface on Android, and AccountInfoMgr.IDAF on iPhone and macOS players.
        kv kvIMEI = new kv((int)ePlayerAttr.eRoleAttr_LoginIMEI, SystemInfo.deviceUniqueIdentifier);
        if (Application.platform == RuntimePlatform.Android)
        { 
            kvIMEI = new kv((int)ePlayerAttr.eRoleAttr_LoginIMEI, AndroidInterface.GetMacAddr());
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer || 
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            kvIMEI = new kv((int)ePlayerAttr.eRoleAttr_LoginIMEI, AccountInfoMgr.Instance().IDAF);
        }
        kv kvLoginKey = new kv((int)ePlayerAttr.eRoleAttr_LoginKey, stringSdkJson);
        // m_nQueueID is cast to int before it is packed into the kv.
        kv kvQueueID = new kv((int)ePlayerAttr.eRoleAttr_HeroTurnId, (int)m_nQueueID);

        string channel = ThirdInterFace.Instance().GetChannelID();
        kv kvChannel = new kv((int)ePlayerAttr.eRoleAttr_Channel, channel);

        List<kv> listAttr = new List<kv>();
        listAttr.Add(kvAccount);
        listAttr.Add(kvHeadIconID);
        listAttr.Add(kvMemberID);
        listAttr.Add(kvLoginMemberPwd);
        listAttr.Add(kvLoginTime);
        listAttr.Add(kvIMEI);
        listAttr.Add(kvLoginKey);
        listAttr.Add(kvQueueID);
        listAttr.Add(kvChannel);

        // Reuses the shared cached data object: its platform list is cleared and then replaced by
        // the new list before serialization.
        role_login_c2s.Data v = MessageSender.Role_login_c2s_data;
        v.platform.Clear();
        v.account = strAccount;
        v.platform = listAttr;

        m_netServer.Send(role_login_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Requests the room data and arms a timeout of GameDefine.ROOMDELAYTIME. Any earlier timer is
    /// removed first, so only the newest one is pending. If it fires, a timeout notice is shown,
    /// loading is hidden and the state returns to the hall.
    /// </summary>
    public void GetRoomData()
    {
        get_room_data_c2s.Data v = MessageSender.Get_room_data_c2s_data;
        m_netServer.Send(get_room_data_c2s.MSGID, v.ToBytes());

        if(m_nTimerID_GetRoomData != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID_GetRoomData);
            m_nTimerID_GetRoomData = 0;
        }

        m_nTimerID_GetRoomData = Timer.Instance().AddTimer(GameDefine.ROOMDELAYTIME, false, () => 
        {
            NoticeMgr.Instance().Notice("获取数据超时");
            GameLoadingPanel.Instance().SetEnable(false);
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
        }, eTimerType.eTimerType_Normal);
    }

    /// <summary>
    /// Sends the join-room request. The join key is the MD5 of the device ID, login time and player
    /// ID concatenated as strings, with the device ID chosen the same way as in RoleLogin.
    /// </summary>
    public void JoinRoom(UInt16 uAthletics)
    {
        string imei = SystemInfo.deviceUniqueIdentifier;
        if (Application.platform == RuntimePlatform.Android)
        {
            imei = AndroidInterface.GetMacAddr();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            imei = AccountInfoMgr.Instance().IDAF;
        }
        string joinKey = Util.md5(imei + AccountInfoMgr.Instance().LoginTime + AccountInfoMgr.Instance().PlayerID);

        join_room_c2s.Data v = MessageSender.Join_room_c2s_data;
        v.addition.Clear();
        v.playerid = AccountInfoMgr.Instance().PlayerID;
        v.roomtype = AccountInfoMgr.Instance().RoomType;
        v.servergateid = MainPanel.Instance().GetServerGateId();
        v.joinroomkey = joinKey;
        v.gamename = AccountInfoMgr.Instance().RoomName;
        v.athleticsid = uAthletics;

        // The client message version is sent under the HeadIconID key of the addition list. That
        // list is cleared first because the data object is shared.
        kv kvMsgVersion = new kv((short)ePlayerAttr.eRoleAttr_HeadIconID, GameDefine.SERVERMSGVERSION);
        v.addition.Add(kvMsgVersion);

        // A team ID, under the LoginTime key, is added only for team rooms when the local player
        // leads a team of more than one. A leader with 3 members adds it; a leader alone does not.
        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_TEAM && TeamMgr.Instance().IsTeamLeader(AccountInfoMgr.Instance().PlayerID))
        {
            UInt64 teamID = TeamMgr.Instance().GetTeamID();
            int nMemberCount = TeamMgr.Instance().GetTeamMemberCount(teamID);
            if (nMemberCount > 1)
            {
                kv teamNumber = new kv((short)ePlayerAttr.eRoleAttr_LoginTime, (Int64)teamID);
                v.addition.Add(teamNumber);
            }
        }

        m_netServer.Send(join_room_c2s.MSGID, v.ToBytes());

        // Any pending join-room timer is removed after sending.
        if(m_nTimerID_JoinRoom != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID_JoinRoom);
            m_nTimerID_JoinRoom = 0;
        }
    }

    /// <summary>
    /// Reports that eatballid ate targetID; only these two IDs go into the message.
    /// </summary>
    public void Eat(UInt16 eatballid, float posX, float posY, UInt16 targetID, eBallType type)
    {
        eat_ball_c2s.Data v = MessageSender.Eat_ball_c2s_data;
        v.eatballid = eatballid;
        v.targetballid = targetID;
        m_netServer.Send(eat_ball_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Sends several eats in one message; the caller's list reference is assigned to the shared
    /// data object.
    /// </summary>
    public void EatMoreElement(List<msg_class.eatball> data)
    {
        eat_more_balls_c2s.Data v = MessageSender.Eat_more_balls_c2s_data;
        v.balls = data;
        m_netServer.Send(eat_more_balls_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Applies batched eat results. An eater's weight is updated only if the ball exists and the
    /// weight is at least 1, so 0.6 is ignored. Each listed target is destroyed through ElementMgr
    /// even when the eater is unknown.
    /// </summary>
    public void handle_eat_more_balls_s2c(object message)
    {
        eat_more_balls_s2c.Data v = (eat_more_balls_s2c.Data)message;
        
        for (int i = 0; i < v.balls.Count; i++)
        {
            RoomBall ball = RoomBallMgr.Instance().GetRoomBall(v.balls[i].eatballid);
            if (ball != null 
                && v.balls[i].weight >= 1f)
            {
                ball.SetWeight(v.balls[i].weight);
            }

            for (int j = 0; j < v.balls[i].targetballids.Count; j++)
            {
                ElementMgr.Instance().DestroyElement(v.balls[i].targetballids[j]);
            }
        }
    }

    /// <summary>
    /// Sends a revive request; no fields are set here.
    /// </summary>
    public void RecoverLife()
    {
        recover_life_c2s.Data v = MessageSender.Recover_life_c2s_data;
        m_netServer.Send(recover_life_c2s.MSGID, v.ToBytes());
    }

    public void UseSkill(byte skillID, List<msg_class.skill_ball> balls)
    {
        msg_class.use_skill_c2s.Data v = MessageSender.Use_skill_c2s_data;
        v.skillid = skillID;
        v.skillball = balls;
        m_netServer.Send(msg_class.use_skill_c2s.MSGID, v.ToBytes());
    }

    public void UseSpitSkill(List<msg_class.spit_ball> listSpitBalls, List<ushort> skBalls)
    {
        msg_class.spit_skill_c2s.Data v = MessageSender.Spit_skill_c2s_data;
        // Spit messages always carry eUseSkillType.None as the skill ID; the spit balls and
        // needling ball IDs carry the payload.
        v.skillid = (byte)eUseSkillType.None;
        v.spitball = listSpitBalls;
        v.skinneedlingballids = skBalls;
        m_netServer.Send(msg_class.spit_skill_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Sends the current positions of the player's own balls and their target positions as two
    /// separate lists.
    /// </summary>
    public void BallMove(List<msg_class.ball_posinfo> listCurrentPos, List<msg_class.ball_posinfo> listFuturePos)
    {
        role_move_pos_c2s.Data v = MessageSender.Role_move_pos_c2s_data;
        v.selfballpos = listCurrentPos;
        v.movepos = listFuturePos;
        m_netServer.Send(role_move_pos_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Sends exactly one eaten ID; the list is cleared first because the data object is shared.
    /// </summary>
    public void Merge(UInt16 ballID0, UInt16 ballID1)
    {
        merge_ball_c2s.Data v = MessageSender.Merge_ball_c2s_data;
        v.ballid = ballID0;
        v.eatballids.Clear();
        v.eatballids.Add(ballID1);
        m_netServer.Send(merge_ball_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Only the eater ID, the needling ID and the positions of the balls to create are sent.
    /// </summary>
    public void EatSkinNeeding(UInt16 eatBallID, UInt16 eatSkinNeed, float posX, float posY, List<msg_class.pos> list)
    {
        eat_skinneedling_c2s.Data v = MessageSender.Eat_skinneedling_c2s_data;
        v.eatballid = eatBallID;
        v.targetballid = eatSkinNeed;
        v.createballpos = list;
        m_netServer.Send(eat_skinneedling_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Sends a voice clip URL; incoming clips from handle_voice_chat_s2c go to YWSoundMgr together
    /// with the sender's ID.
    /// </summary>
    public void SendTalk(string strUrl)
    {
        msg_class.voice_chat_c2s.Data v = MessageSender.Voice_chat_c2s_data;
        v.voiceurl = strUrl;

        m_netServer.Send(msg_class.voice_chat_c2s.MSGID, v.ToBytes());
    }

    private void handle_voice_chat_s2c(object message)
    {
        voice_chat_s2c.Data v = (voice_chat_s2c.Data)message;
        YWSoundMgr.Instance().ReceiveTalk(v.playerid, v.voiceurl);
    }

    /// <summary>
    /// Shows the end-of-game results. Results for another game ID, and all results in ZDMATCH
    /// rooms, are ignored. Otherwise the join key is cleared, the level finish is reported, both
    /// result panels are filled and the state switches to End.
    /// </summary>
    private void handle_game_result_s2c(object msg)
    {
        msg_class.game_result_s2c.Data v = (msg_class.game_result_s2c.Data)msg;
        if (v.gameid != AccountInfoMgr.Instance().GameID)
        {
            return;
        }

        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_ZDMATCH)
        {
            return;
        }

        AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
        ThirdInterFace.Instance().FinishLevel(AccountInfoMgr.Instance().RoomType.ToString());

        ShowRecordPanel.Instance().SetData(v.resultdata);
        EndPanel.Instance().SetData(v.resultdata);
        GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_End);
    }

    /// <summary>
    /// Records that the server still holds the player in a room. NeedReLink is set, the reconnect
    /// key is stored, and the relink target is saved with the room type normalized as in
    /// handle_join_room_s2c. The relink panel replaces the hall only when the state is the hall.
    /// </summary>
    private void handle_in_room_s2c(object msg)
    {
        msg_class.in_room_s2c.Data v = (msg_class.in_room_s2c.Data)msg;

        GameStateMgr.NeedReLink = true;
        AccountInfoMgr.Instance().JoinRoomKey = v.reconnetkey;

        byte uRoomType = v.roomtype > 100 ? (byte)(v.roomtype / 100) : (byte)v.roomtype;
        ReLinkPanel.Instance().SetRelinkData(v.ip, v.port, uRoomType);

        if(GameStateMgr.Instance().GameState == eGameState.eGameState_Hall)
        {
            ReLinkPanel.Instance().SetEnable(true);
            HallPanel.Instance().SetEnable(false);
        }
    }

    /// <summary>
    /// Flag 1 means use and -1 means stop using. handle_use_skin_s2c treats only 1 as use, so any
    /// other reply value unequips.
    /// </summary>
    public void RequestUseSkin(int nID, bool bUse)
    {
        use_skin_c2s.Data v = MessageSender.Use_skin_c2s_data;
        v.skinid = nID;
        if (bUse)
        {
            v.flag = 1;
        }
        else
        {
            v.flag = -1;
        }

        m_netServer.Send(use_skin_c2s.MSGID, v.ToBytes());
    }

    private void handle_use_skin_s2c(object msg)
    {
        msg_class.use_skin_s2c.Data v = (msg_class.use_skin_s2c.Data)msg;
        bool bUse = v.flag == 1;
        AccountInfoMgr.Instance().UseSkin(v.skinid, bUse);
    }

    private void handle_add_skin_s2c(object msg)
    {
        msg_class.add_skin_s2c.Data v = (msg_class.add_skin_s2c.Data)msg;
        AccountInfoMgr.Instance().AddSkin(v.skinid);
    }

    /// <summary>
    /// Rebuilds the mall from scratch: CleanData runs first, then each entry is copied into a new
    /// SaleProduct keyed by its mall ID.
    /// </summary>
    private void handle_init_mall_s2c(object msg)
    {
        msg_class.init_mall_s2c.Data v = (msg_class.init_mall_s2c.Data)msg;

        MallMgr.Instance().CleanData();
        for (int i = 0; i < v.data.Count; i++)
        {
            SaleProduct sale = new SaleProduct();
            sale.id = v.data[i].mallid;
            sale.itemID = (int)v.data[i].itemid;
            sale.lable = v.data[i].lable;
            sale.money = v.data[i].money;
            sale.moneyType = v.data[i].moneytype;
            sale.timeStart = v.data[i].timestart;
            sale.timeEnd = v.data[i].timeend;
            sale.type = v.data[i].malltype;
            MallMgr.Instance().AddProduct(sale.id, sale);
        }
    }

    /// <summary>
    /// Loads skin data. Timed skins go to TimerSkinMgr with their creation time; the equipped
    /// emojis, owned skins and used skins are then set on AccountInfoMgr.
    /// </summary>
    private void handle_init_skin_s2c(object msg)
    {
        msg_class.init_skin_s2c.Data v = (msg_class.init_skin_s2c.Data)msg;
        for (int i = 0; i < v.time_skins.Count; i++)
        {
            TimerSkinMgr.Instance().AddTimerSkin(v.time_skins[i].skinid, v.time_skins[i].createtime);
        }
        AccountInfoMgr.Instance().EquipedEmoji = v.emojis;
        AccountInfoMgr.Instance().SetAllSkins(v.all_skinids);
        AccountInfoMgr.Instance().SetUsedSkins(v.used_skinids);
    }

    /// <summary>
    /// The flag is the inverse of the bool: equipping sends 0 and unequipping sends 1.
    /// </summary>
    public void EquipEmojis(int id, bool bEquip)
    {
        equip_emoji_c2s.Data v = MessageSender.Equip_emoji_c2s_data;
        v.emojiid = id;
        v.flag = (short)(bEquip ? 0 : 1);
        m_netServer.Send(equip_emoji_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Result 0 replaces the equipped emoji list; any other value is shown as a notice containing
    /// the numeric code.
    /// </summary>
    private void handle_equip_emoji_s2c(object msg)
    {
        msg_class.equip_emoji_s2c.Data v = (msg_class.equip_emoji_s2c.Data)msg;
        if (v.result == 0)
        {
            AccountInfoMgr.Instance().SetEquipEmojis(v.emojiids);
        }
        else
        {
            NoticeMgr.Instance().Notice(v.result.ToString());
        }
    }

    public void UesEmojis(int id)
    {
        use_emoji_c2s.Data v = MessageSender.Use_emoji_c2s_data;
        v.emojiid = id;
        m_netServer.Send(use_emoji_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Plays the emoji on the sending player only if that player is in the room.
    /// </summary>
    private void handle_use_emoji_s2c(object msg)
    {
        msg_class.use_emoji_s2c.Data v = (msg_class.use_emoji_s2c.Data)msg;
        RoomPlayer player = RoomPlayerMgr.Instance().GetRoomPlayer(v.playerid);
        if (player != null)
        {
            player.UseEmoji(v.emojiid);
        }
    }

    private void handle_up_timerskin_s2c(object msg)
    {
        msg_class.up_timerskin_s2c.Data v = (msg_class.up_timerskin_s2c.Data)msg;
        TimerSkinMgr.Instance().UpdateTimerSkin(v.skinid, v.createtime);
    }

    /// <summary>
    /// Sets the owned clothes, then marks the current clothes as used.
    /// </summary>
    private void handle_init_clothes_s2c(object msg)
    {
        msg_class.init_clothes_s2c.Data v = (msg_class.init_clothes_s2c.Data)msg;
        AccountInfoMgr.Instance().SetAllClothes(v.allclothesids);
        AccountInfoMgr.Instance().SetUsedClothes(v.curclothesid, true);
    }

    /// <summary>
    /// The type is cast to UInt16, so values above 65535 wrap.
    /// </summary>
    public void RequestFirework(int nType)
    {
        fireworks_c2s.Data v = MessageSender.Fireworks_c2s_data;
        v.fireworktype = (UInt16)nType;
        m_netServer.Send(fireworks_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Handles a firework broadcast. On a nonzero result only the sender sees the error notice. On
    /// success the sender's gold is set from the message, and the firework's effect and sound are
    /// looked up by type; an unknown type ends the handler without an effect.
    /// </summary>
    private void handle_fireworks_s2c(object msg)
    {
        fireworks_s2c.Data v = (fireworks_s2c.Data)msg;
        if (v.result != 0)
        {
            if (v.playerid == AccountInfoMgr.Instance().PlayerID)
            {
                NoticeMgr.Instance().Notice((int)v.result);
            }
            return;
        }
        if (v.playerid == AccountInfoMgr.Instance().PlayerID)
        {
            AccountInfoMgr.Instance().Gold = (int)v.gold;
        }

        Protofireworks info = Singleton<ProtoManager>.instance.ProtoFireWorkTable.get(v.fireworktype);
        if (info == null)
            return;

        // The effect is parented to the observer panel while observing, and to the game panel
        // otherwise.
        Transform tfParent = ObserverMgr.Instance().InObserver ? ObserverPanel.Instance().transform : GamePanel.Instance().transform;
        UIEffectMgr.Instance().AddEffect(info.effect, tfParent, Vector3.one, Vector3.zero, null);
        AudioMgr.Instance().PlayAudio(info.aodiu);
    }

    // 观战
    private int m_nObserverGiftID = 0;

    /// <summary>
    /// Starts watching a player. When already online, the watch request goes out at once. Otherwise
    /// it connects to the first entry of ServerList, which needs at least one entry, and sends the
    /// request only if the connection succeeds; on failure it shows notice 5008.
    /// </summary>
    public void RequestWatch(ulong uWatchID)
    {
        if (NetManager.Instance().OnLineState == GameDefine.eNetState.eNetState_On)
        {
            WatchJoinRoom(uWatchID);
            return;
        }

        server sv = ServerList[0];
        ConnectServer(sv.serverip, sv.port, (bool bConnect) =>
        {
            if (!bConnect)
            {
                NoticeMgr.Instance().Notice(5008);
                return;
            }
            WatchJoinRoom(uWatchID);
        });
    }

    /// <summary>
    /// The watch request carries the player's own ID, the target ID and the current JoinRoomKey.
    /// </summary>
    private void WatchJoinRoom(ulong uWatchID)
    {
        watch_join_room_c2s.Data v = MessageSender.Watch_join_room_c2s_data;
        v.selfroleid = AccountInfoMgr.Instance().PlayerID;
        v.watchroleid = uWatchID;
        v.joinroomkey = AccountInfoMgr.Instance().JoinRoomKey;
        m_netServer.Send(watch_join_room_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// On failure the watched ID is reset and the result code is shown. On success the rank and
    /// relation panels are closed, and InObserver is set before the state change and GetRoomData,
    /// so observer mode is already on when they run.
    /// </summary>
    private void handle_watch_join_room_s2c(object msg)
    {
        watch_join_room_s2c.Data v = (watch_join_room_s2c.Data)msg;
        if (v.result != 0)
        {
            ObserverMgr.Instance().ObServerdID = 0;
            NoticeMgr.Instance().Notice((int)v.result);
            return;
        }

        RankInfoPanel.Instance().SetEnable(false);
        RelationPanel.Instance().SetEnable(false);
        RankPanel.Instance().SetEnable(false);

        ObserverMgr.Instance().InObserver = true;
        GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Game);
        GetRoomData();
    }

    /// <summary>
    /// The watched ID is taken from the message only in observer mode; the viewer count is stored
    /// in every case.
    /// </summary>
    private void handle_watch_room_init(object msg)
    {
        watch_room_init_s2c.Data v = (watch_room_init_s2c.Data)msg;
        if (ObserverMgr.Instance().InObserver)
        {
            ObserverMgr.Instance().ObServerdID = v.watchroleid;
        }
        ObserverMgr.Instance().ObserversNum = v.watchroles;
    }

    private void handle_update_watch_rolenums_s2c(object msg)
    {
        update_watch_rolenums_s2c.Data v = (update_watch_rolenums_s2c.Data)msg;
        ObserverMgr.Instance().ObserversNum = v.watchroles;
    }

    public void ExitObserver()
    {
        watch_leave_room_c2s.Data v = MessageSender.Watch_leave_room_c2s_data;
        m_netServer.Send(watch_leave_room_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Leaving observer mode clears the join key and returns to the hall; the message content is
    /// not read.
    /// </summary>
    private void handle_watch_leave_room_s2c(object msg)
    {
        AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
        GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
    }

    /// <summary>
    /// Asks to turn from a viewer into a player in the room named by RoomName.
    /// </summary>
    public void JoinWithObservered()
    {
        watch_become_gamer_c2s.Data v = MessageSender.Watch_become_gamer_c2s_data;
        v.gamename = AccountInfoMgr.Instance().RoomName;
        m_netServer.Send(watch_become_gamer_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Result 1 gets a fixed "game already started" notice, and other nonzero results show their
    /// code. On 0 observer mode ends, the watched ID is cleared and room data is requested again;
    /// the game state is not changed here.
    /// </summary>
    private void handle_watch_become_gamer_s2c(object msg)
    {
        watch_become_gamer_s2c.Data v = (watch_become_gamer_s2c.Data)msg;
        if (v.result == 1)
        {
            NoticeMgr.Instance().Notice("游戏已经开始，无法加入");
            return;
        }
        if (v.result != 0)
        {
            NoticeMgr.Instance().Notice((int)v.result);
            return;
        }

        ObserverMgr.Instance().InObserver = false;
        ObserverMgr.Instance().ObServerdID = 0;
        GetRoomData();
    }

    public void SendBarrage(string strWords)
    {
        watch_chat_c2s.Data v = MessageSender.Watch_chat_c2s_data;
        v.words = strWords;
        m_netServer.Send(watch_chat_c2s.MSGID, v.ToBytes());
    }

    /// <summary>
    /// Chat lines arrive as Barrage entries with only a source name and text; gift broadcasts below
    /// fill the target and gift fields instead.
    /// </summary>
    private void handle_watch_chat_s2c(object msg)
    {
        watch_chat_s2c.Data v = (watch_chat_s2c.Data)msg;
        Barrage br = new Barrage();
        br.strSourceName = v.wordsrolename;
        br.strMessage = v.words;
        BarrageMgr.Instance().OnReceiveBarrage(br);
    }

    /// <summary>
    /// The gift ID is kept in m_nObserverGiftID because handle_watch_send_gift_s2c reads it from
    /// there rather than from the reply. If two gifts are sent before a reply arrives, the later ID
    /// is used.
    /// </summary>
    public void SendGiftInObserver(int nGiftID, int nGiftNum)
    {
        m_nObserverGiftID = nGiftID;
        watch_send_gift_c2s.Data v = MessageSender.Watch_send_gift_c2s_data;
        v.toplayerid = ObserverMgr.Instance().ObServerdID;
        v.giftid = nGiftID;
        v.giftnum = nGiftNum;
        m_netServer.Send(watch_send_gift_c2s.MSGID, v.ToBytes());
    }

    private void handle_watch_send_gift_s2c(object msg)
    {
        watch_send_gift_s2c.Data v = (watch_send_gift_s2c.Data)msg;
        if (v.result != 0)
        {
            NoticeMgr.Instance().Notice((int)v.result);
            return;
        }
        ObserverGiftPanel.Instance().ReceiveGive(m_nObserverGiftID);
    }

    private void handle_watch_gift_s2c(object msg)
    {
        watch_gift_s2c.Data v = (watch_gift_s2c.Data)msg;
        Barrage br = new Barrage();
        br.strSourceName = v.giftrolename;
        br.strTargetName = v.torolename;
        br.nGiftID = v.giftid;
        br.nGiftNum = v.giftnum;
        BarrageMgr.Instance().OnReceiveBarrage(br);
    }

    /// <summary>
    /// Watch voice clips go to the same YWSoundMgr.ReceiveTalk call as room voice chat.
    /// </summary>
    private void handle_watch_voice_s2c(object msg)
    {
        watch_voice_s2c.Data v = (watch_voice_s2c.Data)msg;
        YWSoundMgr.Instance().ReceiveTalk(v.voiceroleid, v.voice);
    }

    /// <summary>
    /// Reacts only while observing, and only when the dead role is the watched one.
    /// </summary>
    private void handle_watch_role_die_s2c(object msg)
    {
        watch_role_die_s2c.Data v = (watch_role_die_s2c.Data)msg;
        if (!ObserverMgr.Instance().InObserver || v.dieroleid != ObserverMgr.Instance().ObServerdID)
            return;

        // 被观察者死亡，镜头跟随击杀者直到其复活
        ObserverMgr.Instance().ObserverdDie(v.enemyroleid);
        CameraMgr.Instance().SetTrackMainPlayer(true, v.enemyroleid);
        ObserverPanel.Instance().GameNotice("你观察的玩家被" + v.enemyname + "吃掉了");
    }

    // 服务器询问是否在游戏中，在房间中则应答
    private void handle_ask_ingame_s2c(object msg)
    {
        // Outside the game state the question gets no answer; inside it, an empty reply is sent.
        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Game)
            return;

        ask_ingame_c2s.Data v = MessageSender.Ask_ingame_c2s_data;
        m_netServer.Send(ask_ingame_c2s.MSGID, v.ToBytes());
    }
}
