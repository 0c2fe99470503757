using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Protocol;
using DG.Tweening;

// 游戏流程管理类

public class GameStateMgr : MonoBehaviour
{
    public static bool NeedGuide;
    public static bool NeedReLink;
    public static bool Connected;
    public static bool NeedUpdateVersions;

    private eGameState m_gameState;
    private static GameStateMgr m_instance = null;

    // 用来检测卡顿
    private float m_fStartHang = 0.0f;

    public static GameStateMgr Instance()
    {
        return m_instance;
    }

    public eGameState GameState
    {
        get
        {
            return this.m_gameState;
        }

        set
        {
            this.StateEnd(this.m_gameState);
            this.m_gameState = value;
            this.StateBegin(this.m_gameState);
        }
    }

    public eGameState CurrentGameState
    {
        get
        {
            return m_gameState;
        }
    }

    void Awake()
    {
        m_instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
#if UNITY_ANDROID || UNITY_IOS
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
#endif
        BuglyAgent.ConfigDebugMode(false);
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        // 初始化SDK
        BuglyAgent.EnableExceptionHandler();
        // 捕获异常
        BuglyAgent.RegisterLogCallback(LogCallback);
        // 注册日志回调
        if (Singleton<ProtoManager>.instance == null)
        {
            gameObject.AddComponent<ProtoManager>();
        }
    }

    private void LogCallback(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Log || type == LogType.Warning)
        {
            return;
        }
        BuglyAgent.ReportException(condition, stackTrace, type.ToString());
    }

    void Start()
    {
        ThirdInterFace.Instance().Init();
        UmengStatistics.Instance().Init();
        ChatMgr.Instance.ChatSDKInit();
        ChangeGameState(eGameState.eGameState_Load);
    }

    void Update()
    {
    }

    public void ChangeGameState(eGameState state)
    {
        this.GameState = state;
    }

    private void StateEnd(eGameState state)
    {
        switch (state)
        {
            case eGameState.eGameState_None:
                break;

            case eGameState.eGameState_Load:
                break;

            case eGameState.eGameState_FastLogin:
                {
                    LoginPanel.Instance().SetEnable(false);
                }
                break;

            case eGameState.eGameState_Login:
                {
                    LoginPanel.Instance().SetEnable(false);
                }
                break;

            case eGameState.eGameState_Guide:
                break;

            case eGameState.eGameState_Hall:
                {
                    BulletinMgr.Instance().m_eventBulletinEnd -= CheckGusetNotice;
                    AccountInfoPanel.Instance().SetEnable(false);
                    AllLogResultPanel.Instance().SetEnable(false);
                    BoxConfirmPanel.Instance().SetEnable(false);
                    BoxNoticePanel.Instance().SetEnable(false);
                    BulletinPanel.Instance().SetEnable(false);
                    BuyGoldPanel.Instance().SetEnable(false);
                    ChargeSelectPanel.Instance().SetEnable(false);
                    ChestPanel.Instance().SetEnable(false);
                    ChildPifuPanel.Instance().SetEnable(false);
                    ChildShengYiPanel.Instance().SetEnable(false);
                    DiscontinuedPanel.Instance().SetEnable(false);
                    EndPanel.Instance().SetEnable(false);
                    ExchangeCodePanel.Instance().SetEnable(false);
                    ExtendPanel.Instance().SetEnable(false);
                    FireChangeRecordPanel.Instance().SetEnable(false);
                    FireEndPanel.Instance().SetEnable(false);
                    FireHallPanel.Instance().SetEnable(false);
                    FirstChargePanel.Instance().SetEnable(false);
                    GradeChangePanel.Instance().SetEnable(false);
                    GuestNoticePanel.Instance().SetEnable(false);
                    GuidePanel.Instance().SetEnable(false);
                    HallPanel.Instance().SetEnable(false);
                    ImageShowPanel.Instance().SetEnable(false);
                    MailItemPanel.Instance().SetEnable(false);
                    MailPanel.Instance().SetEnable(false);
                    MessageReplyPanel.Instance().SetEnable(false);
                    ModifyPanel.Instance().SetEnable(false);
                    MyHongBaoPanel.Instance().SetEnable(false);
                    OrganizePanel.Instance().SetEnable(false);
                    PersonChildInfoPanel.Instance().SetEnable(false);
                    QueuePanel.Instance().SetEnable(false);
					QueryWaitPanel.Instance().SetEnable(false);
                    QuitPanel.Instance().SetEnable(false);
                    RankPanel.Instance().SetEnable(false);
                    FacescorePanel.Instance().SetEnable(false);
                    RankInfoPanel.Instance().SetEnable(false);
                    RegisterPanel.Instance().SetEnable(false);
                    RegisterPasswordPanel.Instance().SetEnable(false);
                    RegisterPhonePanel.Instance().SetEnable(false);
                    RelationPanel.Instance().SetEnable(false);
                    ReLinkPanel.Instance().SetEnable(false);
                    SelectHeadIconPanel.Instance().SetEnable(false);
                    SetPersonInfoPanel.Instance().SetEnable(false);
                    SetUpPanel.Instance().SetEnable(false);
                    SharePanel.Instance().SetEnable(false);
                    ShengYiPanel.Instance().SetEnable(false);
                    ShowGetitemPanel.Instance().SetEnable(false);
                    ShowRecordPanel.Instance().SetEnable(false);
                    SurePanel.Instance().SetEnable(false);
                    TipPanel.Instance().SetEnable(false);
                    WaitPanel.Instance().SetEnable(false);
                    InviteNotice.Instance().SetEnable(false);
                    VestmentShowPanel.Instance().SetEnable(false);
                    GiftRecordPanel.Instance().SetEnable(false);
                    GiftActivityPanel.Instance().SetEnable(false);
                    GiftRankingPanel.Instance().SetEnable(false);
                    MonthCardPanel.Instance().SetEnable(false);
                    TTGoodGiftPanel.Instance().SetEnable(false);
                    ChatPanel.Instance().SetEnable(false);
                    MysteryStorePanel.Instance().SetEnable(false);

                    RoomPlayerMgr.Instance().ClearAllPlayer();
                    RoomBallMgr.Instance().ClearRoomBalls();
                    SkinNeedlingMgr.Instance().ClearAll();
                    SurpriseMgr.Instance().ClearAll();
                    ElementMgr.Instance().ClearAll();
                    SporeMgr.Instance().ClearAll();
                    Timer.Instance().Clear(eTimerType.eTimerType_InHall);
                }
                break;

            case eGameState.eGameState_Game:
                {
                    Timer.Instance().Clear(eTimerType.eTimerType_InRoom);
                    TeamMgr.Instance().ClearRoomTeam();
                    TeamMgr.Instance().Reset();
                    GameLoadingPanel.Instance().SetEnable(false);
                    RelivePanel.Instance().SetEnable(false);
                    ReconnectPanel.Instance().SetEnable(false);
                    RoomBallMgr.Instance().ClearRoomBalls();
                    SkinNeedlingMgr.Instance().ClearAll();
                    SurpriseMgr.Instance().ClearAll();
                    ElementMgr.Instance().ClearAll();
                    SporeMgr.Instance().ClearAll();
                    RoomPlayerMgr.Instance().ClearAllPlayer();
                    CameraMgr.Instance().SetTrackMainPlayer(false, 0);
                    ObserverMgr.Instance().InObserver = false;

                    GamePanel.Instance().SetEnable(false);
                    ObserverPanel.Instance().SetEnable(false);
                    AudioMgr.Instance().DestroyMusic();
                    CameraMgr.Instance().Reset();
                    ResLoadMgr.Instance().ClearAllLoadedAsset();
                    InnerSetPanel.Instance().SetEnable(false);
                    TTGoodGiftPanel.Instance().SetEnable(false);
                    ChatPanel.Instance().SetEnable(false);
                    MysteryStorePanel.Instance().SetEnable(false);
                }
                break;

            case eGameState.eGameState_End:
                ServerMsgMgr.Instance().DisConnectActive((int)eDisConnectEvent.ENE_ReLogin);
                AccountInfoMgr.Instance().CurHongBao = 0;
                EndPanel.Instance().SetEnable(false);
                FireEndPanel.Instance().SetEnable(false);
                ShowRecordPanel.Instance().SetEnable(false);
                break;
            default:
                break;
        }
    }

    private bool FastLogin()
    {
        if (!GameDefine.USE_FAST_LOGIN)
        {
            return false;
        }

        if (AccountInfoMgr.Instance().LoginModel == GameDefine.LOGIN_TAG_GUEST)
        {
            String memberguestID = AccountInfoMgr.Instance().GuestID;
            if (memberguestID != String.Empty && memberguestID != string.Empty)
            {
                ServerMsgMgr.Instance().RoleLogin(memberguestID, GameDefine.LOGIN_TAG_GUEST, String.Empty, String.Empty, String.Empty);
                return true;
            }
        }
        else if (AccountInfoMgr.Instance().LoginModel == GameDefine.LOGIN_TAG_PLATFORM)
        {
            AccountInfoMgr.Instance().PlayerID = 0;
            ThirdInterFace.Instance().Login();
            return true;
        }
        else
        {
            String memberName = AccountInfoMgr.Instance().MemberID;
            String pwd = AccountInfoMgr.Instance().MemberPwd;
            if (memberName != String.Empty && memberName != string.Empty && pwd != String.Empty && pwd != string.Empty)
            {
                ServerMsgMgr.Instance().RoleLogin(String.Empty, GameDefine.LOGIN_TAG_ACCOUNT, memberName, pwd, String.Empty);
                return true;
            }
        }
        return false;
    }

    void CheckGusetNotice()
    {
        if (SeasonMatchMgr.Instance().isLoginOpen)
        {
            SeasonMatchMgr.Instance().RefreshSeasonData();
        }

        if (AccountInfoMgr.Instance().LoginModel != GameDefine.LOGIN_TAG_GUEST)
        {
            return;
        }

        if (!ThirdInterFace.Instance().SelfPackage)
        {
            return;
        }

        DateTime curDateTime = DateTime.Today;
        string date = curDateTime.ToLongDateString();
        if (date != AccountInfoMgr.Instance().LastNoticeDate)
        {
            AccountInfoMgr.Instance().LastNoticeDate = date;
            GuestNoticePanel.Instance().SetEnable(true);
        }
    }


    private void StateBegin(eGameState state)
    {
        switch (state)
        {
            //加载
            case eGameState.eGameState_Load:
                {
                    ResDownMgr.Instance().Init();
                }
                break;

            //登录
            case eGameState.eGameState_Login:
                {
                    if (ChestPanel.Instance() != null)
                        ChestPanel.Instance().ClearBox();
                    LoadingPanel.Instance().SetEnable(false);
                    LoginPanel.Instance().SetEnable(true);
                }
                break;

            //快速登录
            case eGameState.eGameState_FastLogin:
                {
                    if (ChestPanel.Instance() != null)
                        ChestPanel.Instance().ClearBox();
                    LoginPanel.Instance().SetEnable(true);
                    if (!FastLogin())
                    {
                        ChangeGameState(eGameState.eGameState_Login);
                    }
                }
                break;

            case eGameState.eGameState_Guide:
                {
                    FocusMgr.Instance().CheckStart();
                    NeedGuide = PlayerPrefs.GetInt(GameDefine.KEY_FIRSTGUIDE, 0) == 0;
                    if (NeedGuide)
                    {
                        GuidePanel.Instance().SetEnable(true);
                        GuidePanel.Instance().StartGuide();
                    }
                    else
                    {
                        ChangeGameState(eGameState.eGameState_Hall);
                    }
                }
                break;

            //大厅
            case eGameState.eGameState_Hall:
                {
                    BulletinMgr.Instance().m_eventBulletinEnd += CheckGusetNotice;
                    LoadingPanel.Instance().SetEnable(false);

                    OSInterface.CheckOrder();
                    ObserverMgr.Instance().InObserver = false;
                    ObserverMgr.Instance().ObServerdID = 0;
                    ObserverMgr.Instance().ObserversNum = 0;
                    if (NeedReLink)
                    {
                        ReLinkPanel.Instance().SetEnable(true);
                    }
                    else
                    {
                        BulletinMgr.Instance().StartBulletin();
                        HallPanel.Instance().SetEnable(true);
                        InternalPushMgr.Instance().CheckNotice();
                    }
                }
                break;

            case eGameState.eGameState_Game:
                {
                    AccountInfoMgr.Instance().CurHongBao = 0; //新一局游戏红包从0开始
                    if (ObserverMgr.Instance().InObserver)
                    {
                        ObserverPanel.Instance().SetEnable(true);
                    }
                    else
                    {
                        GamePanel.Instance().SetEnable(true);
                    }
                    MainRoomPlayer mainRoomPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
                    if (mainRoomPlayer != null)
                    {
                        CameraMgr.Instance().SetTrackMainPlayer(true, mainRoomPlayer.PlayerID);
                    }
                    else
                    {
                        CameraMgr.Instance().SetTrackMainPlayer(true, 0);
                    }
                    AudioMgr.Instance().PlayAudio((int)eGameSound.AE_INROOM);
                }
                break;

            case eGameState.eGameState_End:
                {
                    ProceduresSettlementMgr.Instance().StartProcedures();
                }
                break;

            default:
                {
                }
                break;
        }
    }

    IEnumerator DoRestart()
    {
        yield return new WaitForEndOfFrame();
        ChangeGameState(eGameState.eGameState_Load);
    }

    public void Restart()
    {
        StateEnd(this.m_gameState);
        this.m_gameState = eGameState.eGameState_None;
        AccountInfoMgr.Instance().LogOut();
        ResLoadMgr.Instance().ClearAllLoadedAsset();
        ResDownMgr.Instance().Reset();
        StartCoroutine(DoRestart());
    }

    void OnApplicationFocus(Boolean focusStatus)
    {
        // 丢与得时间
        float fHangTime = Time.realtimeSinceStartup - m_fStartHang;
        if (focusStatus)
        {
            if (fHangTime > GameDefine.ROOMDELAYTIME)
            {
                if (GameState == eGameState.eGameState_Game && LuaFramework.NetworkManager.Instance().HttpTimeOut())
                    ServerMsgMgr.Instance().ReconnectInRoom();
            }
            else
            {
                // 避免在网卡的时候返回，导致的界面停顿
                if (GameState != eGameState.eGameState_Load && GameState != eGameState.eGameState_Login && GameState != eGameState.eGameState_FastLogin && GameState != eGameState.eGameState_None)
                    LuaFramework.NetworkManager.Instance().SendHttpHeartBeat();
            }
        }
        else
        {
            m_fStartHang = Time.realtimeSinceStartup;
        }
    }
}
