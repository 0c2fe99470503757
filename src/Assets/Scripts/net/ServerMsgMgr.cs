/*
 * Lazily creates a single process-wide message manager, which on first access binds the shared
 * NetworkManager and runs InitMsg. It keeps the last connection endpoint, a queue ID, a reconnect
 * count, login credentials and timer IDs for the rest of the partial class to use. ResetRes drops
 * the connection and then the cached server list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CSSCENE;
using LuaFramework;
using Client.Log;
using Client.Control;
using Client.Notification;
using System.Net.Sockets;

public partial class ServerMsgMgr
{
    private static ServerMsgMgr m_instance = null;

    /// <summary>
    /// These callbacks are static, so they are shared by the whole process rather than held per
    /// instance.
    /// </summary>
    private static Action s_actCSMemberItemResult;
    private static Action s_actCSMemberInfoResult;
    private static Action s_actCSDWFundResult;
    private static Action s_actGetADImageListResult;
    private static Action s_actCSCompanyResult;
    private static Action s_actCSConfigResult;
    private static Action s_actCSRoomStatusResult;
    private static Action s_actCSLoginOKResult;
    private static Action s_actGameCardInfo;
    private static Action s_actPrizeInfo;
    private static Action s_actTransferReadySuc;
    private static Action s_actPayOkResult;

    private NetworkManager m_netServer = null;
    private int m_nIsChargeOkTimer = 0;
    private List<msg_class.server> m_listServer = new List<msg_class.server>();

    private string m_strLastIP = null;
    private int m_nLastPort = 0;
    private uint m_nQueueID = 0;
    private ushort m_uReconnectTimes = 0;
    private string m_strLoginGuest = null;
    private string m_strLoginMemberID = null;
    private string m_strLoginMemberPwd = null;
    private Int16 m_nLoginModel = 0;
    private String m_strLoginKey = null;


    public ServerMsgMgr()
    { }


    /// <summary>
    /// m_instance is assigned before Awake runs, so the nested Instance() call returns the new
    /// object instead of recursing.
    /// </summary>
    public static ServerMsgMgr Instance()
    {
        if (ServerMsgMgr.m_instance == null)
        {
            ServerMsgMgr.m_instance = new ServerMsgMgr();
            ServerMsgMgr.Instance().Awake();
        }

        return ServerMsgMgr.m_instance;
    }


    /// <summary>
    /// Returns the live list rather than a copy, so a caller's changes alter this manager's state.
    /// </summary>
    public List<msg_class.server> ServerList
    {		get { return m_listServer; }	}


    private void Awake()
    {
        m_netServer = NetworkManager.Instance();
        InitMsg();
    }

    public void ResetRes()
    {
        m_netServer.DisConnect(0, null);
        ClearServerList();
    }

    /// <summary>
    /// Zero is also the field's initial value, so this restores the queue ID's starting state.
    /// </summary>
    public void ResetLoginQueueID()
    {
        m_nQueueID = 0;
    }

    private int m_nTimerID_JoinRoom = 0;
    private int m_nTimerID_GetRoomData = 0; // 获取房间列表
}
