using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大厅主页: 单人模式开局, 宝箱入口
/// </summary>
public class MainPanel : UIPanel
{
    private static MainPanel m_instance;

    private int m_nCurServer = 0;   //所选服务器在服务器列表中的位置

    public static MainPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        Button btnSingle = transform.Find("ButtonSingle").GetComponent<Button>();
        btnSingle.onClick.AddListener(OnStartSingle);

        // 宝箱入口 (BoxNoticePanel 把新得的宝箱飞向这里)
        Button btnChest = transform.Find("ButtonChest").GetComponent<Button>();
        btnChest.onClick.AddListener(() => { ChestPanel.Instance().SetEnable(true); });
    }

    /// <summary>
    /// 加入房间时所连服务器的网关ID
    /// </summary>
    public ushort GetServerGateId()
    {
        if (m_nCurServer < ServerMsgMgr.Instance().ServerList.Count)
        {
            return ServerMsgMgr.Instance().ServerList[m_nCurServer].servergateid;
        }
        return 0;
    }

    //单人模式
    void OnStartSingle()
    {
        if (ServerMsgMgr.Instance().ServerList.Count <= m_nCurServer)
        {
            NoticeMgr.Instance().Notice(5008);
            return;
        }

        AccountInfoMgr.Instance().RoomType = GameDefine.ROOMTYPE_SINGLE;
        if (NetManager.Instance().OnLineState == GameDefine.eNetState.eNetState_On)
        {
            ServerMsgMgr.Instance().DisConnectActive((int)eDisConnectEvent.eDisconnect_MatchGame);
        }

        msg_class.server serInfo = ServerMsgMgr.Instance().ServerList[m_nCurServer];
        ServerMsgMgr.Instance().ConnectServer(serInfo.serverip, serInfo.port, OnConnect);
        GameLoadingPanel.Instance().SetEnable(true);
        HallPanel.Instance().SetEnable(false);
    }

    void OnConnect(bool bConnect)
    {
        if (!bConnect)
        {
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);

            GameLoadingPanel.Instance().SetEnable(false);
            HallPanel.Instance().SetEnable(true);

            Debug.LogError("JoinRoom connect but not ok");
            NoticeMgr.Instance().Notice(5008);
            return;
        }

        AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
        ServerMsgMgr.Instance().JoinRoom(0);
    }
}
