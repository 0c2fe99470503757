/*
 * Offers to reconnect to a room after a disconnect. SetRelinkData has to be called before the
 * confirm button is pressed. That button stores the room type, connects when offline or continues
 * at once when online, and then closes the panel. The close button drops the relink, disconnects
 * the room and returns to the hall.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReLinkPanel : UIPanel
{
    static ReLinkPanel m_instance;

    /// <summary>
    /// Connection target and room type stored by SetRelinkData for the confirm button.
    /// </summary>
    string m_strIP;
    uint m_uPort;
    byte m_bRoomType;

    public static ReLinkPanel Instance()
    {
        return m_instance;
    }
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// On failure it shows a notice, then switches to the game state if not already there, or
    /// otherwise shows the hall. On success it acts only when NeedReLink is set, clearing that flag
    /// before asking ServerMsgMgr to reconnect the room.
    /// </summary>
    void OnConnected(bool bOK)
    {
        if (!bOK)
        {
            NoticeMgr.Instance().Notice("创建连接失败");

            if(GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Game)
            {
                GameStateMgr.Instance().ChangeGameState( eGameState.eGameState_Game );
            }
            else
            {
                HallPanel.Instance().SetEnable( true );
            }
           
            return;
        }

        if (GameStateMgr.NeedReLink)
        {
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Game);
            GameStateMgr.NeedReLink = false;
            ServerMsgMgr.Instance().ReconnectRoom(true);
        }
    }

    void Awake()
    {
        m_instance = this;

        Button btn = this.transform.FindChild("Button").GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            AccountInfoMgr.Instance().RoomType = m_bRoomType;

            if (NetManager.Instance().OnLineState == GameDefine.eNetState.eNetState_On)
            {
                OnConnected(true);
            }
            else
            {
                ServerMsgMgr.Instance().ConnectServer(m_strIP, (int)m_uPort, OnConnected);
            }

            this.SetEnable(false);
        });

        Button btnClose = this.transform.FindChild("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            // Clearing NeedReLink first means a connect result that arrives later does nothing in
            // OnConnected.
            GameStateMgr.NeedReLink = false;
            ServerMsgMgr.Instance().DisConnectRoom();
            this.SetEnable(false);
            LoadingPanel.Instance().SetEnable(false);
            HallPanel.Instance().SetEnable(true);
            GameLoadingPanel.Instance().SetEnable(false);
        });

    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
    }

    public void SetRelinkData(string ip, uint uPort, byte roomType)
    {
        m_strIP = ip;
        m_uPort = uPort;
        m_bRoomType = roomType;
    }
}
