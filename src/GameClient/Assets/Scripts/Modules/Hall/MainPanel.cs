/*
 * Hall main page that wires each entry button to open its panel and runs single-player start.
 * OnStartSingle takes the server at m_nCurServer from ServerMsgMgr's list and connects to it. When
 * OnConnect reports success, it asks to join room 0; on failure, OnConnect restores the hall.
 * GetServerGateId reads the gate id of that same list entry.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大厅主页: 单人模式开局, 以及大厅各功能的入口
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

        AddOpenButton("ButtonTeam", () => { OrganizePanel.Instance().SetEnable(true); });
        // Survival and Fire open the same hall panel and differ only in the argument to
        // RefreshData, 0 or 1.
        AddOpenButton("ButtonSurvival", () => { FireHallPanel.Instance().RefreshData(0); });
        AddOpenButton("ButtonFire", () => { FireHallPanel.Instance().RefreshData(1); });
        AddOpenButton("ButtonZD", () => { ZDYulanPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonChest", () => { ChestPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonRank", () => { RankPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonFaceScore", () => { FacescorePanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonCharm", () => { GiftRankingPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonShop", () => { ExtendPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonShengYi", () => { ShengYiPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonMystery", () => { MysteryStorePanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonBag", () => { BagPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonMail", () => { MailPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonFriend", () => { RelationPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonPerson", () => { AccountInfoPanel.Instance().SetEnable(true, PageTab.PageTab_Person); });
        AddOpenButton("ButtonSet", () => { SetUpPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonActivity", () => { DalyActivityPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonFeast", () => { FeastActivityPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonSevenLand", () => { SevenLandPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonFirstCharge", () => { FirstChargePanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonMonthCard", () => { MonthCardPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonGift", () => { TTGoodGiftPanel.Instance().SetEnable(true); });
        // Share calls InviteShare directly instead of opening a panel through SetEnable.
        AddOpenButton("ButtonShare", () => { SharePanel.Instance().InviteShare(); });
        AddOpenButton("ButtonCharge", () => { BuyGoldPanel.Instance().SetEnable(true); });
        AddOpenButton("ButtonExchange", () => { ExchangePanel.Instance().SetEnable(true); });
    }

    /// <summary>
    /// The named child must exist and carry a Button. Otherwise Find or GetComponent yields null,
    /// and the AddListener call throws during Awake.
    /// </summary>
    void AddOpenButton(string strName, Action action)
    {
        Button btn = transform.Find(strName).GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            action();
        });
    }

    /// <summary>
    /// 加入房间时所连服务器的网关ID
    /// </summary>
    public ushort GetServerGateId()
    {
        // Returns 0 when the index is past the end of the list; for example, an empty list gives
        // 0.
        if (m_nCurServer < ServerMsgMgr.Instance().ServerList.Count)
        {
            return ServerMsgMgr.Instance().ServerList[m_nCurServer].servergateid;
        }
        return 0;
    }

    //单人模式
    void OnStartSingle()
    {
        // Uses the same bounds rule as GetServerGateId: with no entry at the index, notice 5008 is
        // shown and nothing else changes.
        if (ServerMsgMgr.Instance().ServerList.Count <= m_nCurServer)
        {
            NoticeMgr.Instance().Notice(5008);
            return;
        }

        // The room type is set before connecting, so it is already single when OnConnect calls
        // JoinRoom.
        AccountInfoMgr.Instance().RoomType = GameDefine.ROOMTYPE_SINGLE;
        // An existing connection is closed first, tagged with the match-game disconnect reason,
        // before the new ConnectServer call.
        if (NetManager.Instance().OnLineState == GameDefine.eNetState.eNetState_On)
        {
            ServerMsgMgr.Instance().DisConnectActive((int)eDisConnectEvent.eDisconnect_MatchGame);
        }

        msg_class.server serInfo = ServerMsgMgr.Instance().ServerList[m_nCurServer];
        ServerMsgMgr.Instance().ConnectServer(serInfo.serverip, serInfo.port, OnConnect);
        // The loading panel replaces the hall at once; OnConnect swaps them back if the connection
        // fails.
        GameLoadingPanel.Instance().SetEnable(true);
        HallPanel.Instance().SetEnable(false);
    }

    void OnConnect(bool bConnect)
    {
        if (!bConnect)
        {
            // The failure path undoes OnStartSingle: game state goes back to hall, loading is
            // hidden, the hall is shown, then notice 5008 appears.
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);

            GameLoadingPanel.Instance().SetEnable(false);
            HallPanel.Instance().SetEnable(true);

            Debug.LogError("JoinRoom connect but not ok");
            NoticeMgr.Instance().Notice(5008);
            return;
        }

        // The join key is emptied before the request, so a key from an earlier join does not carry
        // over.
        AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
        ServerMsgMgr.Instance().JoinRoom(0);
    }
}
