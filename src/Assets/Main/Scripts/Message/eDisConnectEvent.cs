// 主动断开连接的原因 (ServerMsgMgr.DisConnectActive 的参数)
public enum eDisConnectEvent
{
    eDisConnectEvent_HandleNotice = 0,          // handle_notice_s2c id < 50
    eDisConnectEvent_HandleForceOffline = 1,    // handle_notice_s2c id = 301
    eDisConnectEvent_LoginRoom = 2,             // handle_join_room_errorkey
    eDisConnectEvent_OtherLogin = 3,            // handle_other_login_s2c
    eDisConnectEvent_OtherLogout = 4,           // handle_role_logout_s2c
    eDisConnectEvent_GetPause = 5,
    eDisConnectEvent_ChangeLineServer = 6,
    eDisConnectEvent_GameEnd = 7,
    eDisConnectEvent_CloseOldSocket = 8,        // 进入房间前关闭旧连接
    eDisConnectEvent_JoinRoomTimeOut = 9,       // 进入房间超时

    /// <summary>
    /// These names repeat the values 2, 7 and 8, so a switch cannot tell them apart, and ToString
    /// may print either name.
    /// </summary>
    eState_JoinRoomKeyError = eDisConnectEvent_LoginRoom,
    ENE_ReLogin = eDisConnectEvent_GameEnd,
    eDisconnect_MatchGame = eDisConnectEvent_CloseOldSocket
}
