/*
 * Drives the in-match heads-up display: a touch joystick that steers the main player, the divide
 * and spit buttons, skill widgets, rank boards, countdowns, latency and network icons, voice-chat
 * controls and the HongBao reward effects. Awake caches every child widget by path once;
 * SetEnable(true) then calls InitShowData, which resets the widgets for the current room type and
 * starts repeating Timer callbacks for the rank, weight and clock refreshes. OnEnable and
 * OnDisable add and remove the handlers for the voice, observer and player manager events. Room
 * and HongBao countdowns are held as milliseconds and lowered by 1000 on each one-second tick. The
 * isShowSelf, isShowSmallHongBao and isDaHongBao flags carry choices from the notice calls to the
 * effect callbacks started in GetHongBao.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using msg;

/// <summary>
/// Receives pointer down, drag and up events from the EventSystem over this panel's rect and turns
/// them into joystick movement and force on the main player.
/// </summary>
public class GamePanel : MonoBehaviour, IPointerUpHandler ,IDragHandler,IPointerDownHandler
{
    /// <summary>
    /// Set in Awake and returned by Instance(), so it holds the most recently awakened panel and
    /// stays null until then.
    /// </summary>
    static private GamePanel m_instance = null;
    private RectTransform m_tfJoystick = null;
    private RectTransform m_tfJoystickBar = null;
    private Text m_textRoomLeftTime = null;
    private Text m_textWeight = null;
    private Text m_textWeightDescribe = null;
    private Transform m_tfGameNotice = null;
    private Text m_textGameNotice = null;
    private Transform m_tfHongBaoNotice = null;
    private Text m_textHongBaoNotice = null;
    private Transform m_tfHongBaoNoticeNormal = null;
    private Text m_textHongBaoNoticeNormal = null;
    /// <summary>
    /// Set by HongBaoNotice (true) and HongBaoOtherNotice (false); it picks which big display the
    /// GetHongBao callback shows.
    /// </summary>
    private bool isShowSelf = true;
    /// <summary>
    /// Cleared by HongBaoNotice so the next GetHongBao skips its small open animation; set back to
    /// true in that callback's else branch or in PlayBigHongBaoEffect.
    /// </summary>
    private bool isShowSmallHongBao = true;
    /// <summary>
    /// Marks that a big display is pending; set by either notice method and cleared by the
    /// GetHongBao callback after it shows one.
    /// </summary>
    private bool isDaHongBao = false;
    private Transform m_tfHongBaoOther = null;
    private Text m_textHongBaoOther = null;

    private Transform m_parentSelfHp = null;
    private Text m_textSelfHp = null;

    /// <summary>
    /// The last joystick offset sent to the player, compared in OnDrag so an unchanged offset does
    /// not call SetForce again.
    /// </summary>
    private Vector2 m_originalOffset = Vector2.zero;
    private List<Entries> m_listRankEntries = new List<Entries>();
    private List<Entries> m_listFactionRank = new List<Entries>();
    private List<Entries> m_listZDRank = new List<Entries>();
    private List<Transform> m_listFeedbackFlag = new List<Transform>();
    /// <summary>
    /// One row of a rank board; m_tfXin and m_textXinShu are filled only for the RankSingle rows
    /// and stay null in the team and ZD rows.
    /// </summary>
    private class Entries
    {
        public Transform m_transform;
        public Text m_text;
        public Transform m_tfXin;
        public Text m_textXinShu;
    }
    private Transform m_tfHongBao = null;
    private Text m_textHongBaoTime = null;
    private Text m_textTotalHongBao = null;
    /// <summary>
    /// Room time left in milliseconds, set by SetRoomTime and lowered by 1000 on each tick of the
    /// room timer.
    /// </summary>
    private uint m_uRoomTime = 0;
    /// <summary>
    /// HongBao countdown in milliseconds, set by StartHongBao and lowered by 1000 in TickHongBao.
    /// </summary>
    private uint m_uHongBaoLeftTime = 0;
    /// <summary>
    /// Timer ids returned by Timer.AddTimer; 0 means no timer is held, and each is removed before a
    /// new one is stored so only one of each kind runs.
    /// </summary>
    private int m_nTimerForHongBao = 0;
    private int m_nTimerRoom = 0;
    private int m_nTimerNotice = 0;
    private int m_nTimerHongBaoNotice = 0;
    private int m_nTimerReceiveTalk = 0;

    private Transform m_tfTalkFlag = null;
    /// <summary>
    /// Seconds left in the local player's own talk, counted down from 5 by OnTalkTimer.
    /// </summary>
    private int m_nTalkTime = 0;
    private int m_nTimerID = 0;
    /// <summary>
    /// Local panel position where the current press began; the drag offset is measured from here,
    /// and OnPointerUp overwrites it with the release point.
    /// </summary>
    private Vector2 m_originalLocalPointerPosition = Vector2.zero;
    private Vector2 m_currentLocalPosinterPosition = Vector2.zero;
    /// <summary>
    /// Press position and Time.time at press, compared on release to tell a short tap from a drag.
    /// </summary>
    private Vector2 m_fingerDownPosition = Vector2.zero;
    private float m_fFingerDownTime = 0;

    private Text m_textMathNum = null;
    private Text m_textMatchInTeam = null;
    private Text m_textMatchInZD = null;

    private Text m_textSelfRank = null;
    private Text m_textSelfName = null;

    private Transform m_tfRrank = null;
    private Transform m_tfFactionRank = null;
    private Transform m_tfRankZD = null;
    private Toggle m_tgSelfRankCtrl = null;
    private Toggle m_tgFactionRankCtrl = null;
    private Toggle m_tgZDRankCtrl = null;
    private Transform m_tfSelfRankBG = null;
    private Transform m_tfFactionRankBG = null;
    private Transform m_tfZDRankBG = null;

    /// <summary>
    /// Reused buffer of per-player snapshots, cleared and refilled on each RefreshRank so no new
    /// list is made every two seconds.
    /// </summary>
    private List<RoleInfo> m_listTempRoleInfos = new List<RoleInfo>();

    /// <summary>
    /// Id of the player whose voice message is playing; 0 means none, and the care and blacklist
    /// buttons do nothing while it is 0.
    /// </summary>
    private ulong m_nReceiveTalkPlayer = 0;
    private Button m_btnStartTalk = null;
    private Text m_textLeftTime = null;
    private Button m_btnReceiveTalk = null;
    private Text m_textReceiveName = null;

    private Transform m_tfActiveSkill = null;
    private UISkill m_uiSkillExtend = null;
    private UISwitchSkill m_uiSwitchSkill = null;
    private Image m_imageRoomDelay = null;
    private Text m_textRoomDelay = null;
    private Transform m_tfDelay1 = null;
    private Transform m_tfDelay2 = null;
    private Transform m_tfDelay3 = null;
    private PressButton m_pbtnSpit = null;
    private ButtonExp m_btnSpit = null;
    private Transform m_tfNetType0 = null;
    private Transform m_tfNetType1 = null;
    private Transform m_tfNetType2 = null;
    private Transform m_tfRecordFeedback = null;

    private EmojiCtrl m_ctrlEmoji = null;
    private YanHuaCtrl m_ctrlYanHua = null;
    private LeftCtrl m_tfLeftCtrl = null;
    private Button m_btnLeftExtend = null;


    private Animator m_hbAnimator = null;
    private Text m_textHongBaoBi = null;
    private Animation m_aniBigHongBao = null;
    private Button m_btnAddBlackList = null;

    private MemberPointerComponent m_teamPointer = null;

    /// <summary>
    /// The HongBao notice text color seen on the previous LateUpdate, seeded in Start.
    /// </summary>
    private Color m_lastColor;
    /// <summary>
    /// Caches all child widgets by fixed hierarchy paths; any path missing from the prefab gives a
    /// null whose use throws, except RoomDelay and NetType, whose lookups are checked. The
    /// component adds and listener setups happen here once, so they are not repeated by later
    /// SetEnable calls.
    /// </summary>
    private void Awake()
    {
        m_instance = this;

        m_tfJoystick = transform.Find("Joystick") as RectTransform;
        m_tfJoystickBar = transform.Find("Joystick/JoystickBar") as RectTransform;
        // The joystick stays hidden until OnPointerDown places it under the finger.
        m_tfJoystick.gameObject.SetActive(false);

        m_textRoomLeftTime = transform.Find("LeftTime").GetComponent<Text>();


        m_tfTalkFlag = transform.Find("ButtonTalk/Flag");
        m_tfTalkFlag.gameObject.SetActive(false);

        var pointer = transform.Find("MemberPointerComponent");
        // Behaviour components are added at runtime here, not taken from the prefab, so each Awake
        // adds fresh instances.
        m_teamPointer = pointer.gameObject.AddComponent<MemberPointerComponent>();

        m_tfActiveSkill = transform.Find("Skills/ActiveSkills");
        var tfSkillExtend = m_tfActiveSkill.Find("Extend");
        m_uiSkillExtend = tfSkillExtend.gameObject.AddComponent<UISkill>();
        m_uiSkillExtend.SetEnable(false);

        var tfswitchSkill = m_tfActiveSkill.Find("SwithSkill");
        m_uiSwitchSkill = tfswitchSkill.gameObject.AddComponent<UISwitchSkill>();
        m_uiSwitchSkill.SetEnable(false);
        m_tfActiveSkill.gameObject.SetActive(false);

        var btnDivision = transform.Find("Skills/Division").GetComponent<ButtonExp>();
        btnDivision.OnClickExp.AddListener(OnDivision);

        m_btnSpit = transform.Find("Skills/Spit").GetComponent<ButtonExp>();
        m_btnSpit.OnClickExp.AddListener(OnSpit);
        m_pbtnSpit = m_btnSpit.gameObject.GetComponent<PressButton>();
        m_pbtnSpit.onTrigger.AddListener(OnContinuitySpit);
        // Sets how long the hold-to-repeat spit button waits between its onTrigger calls.
        m_pbtnSpit.OneceActionTime = GameDefine.CONTINUITYDIVISIONONCETIME;

        m_btnStartTalk = transform.Find("ButtonTalk").GetComponent<Button>();
        m_btnStartTalk.onClick.AddListener(() =>
        {
            // The start-talk request is sent only when the account may use voice; otherwise the
            // click does nothing.
            if (AccountInfoMgr.Instance().IsCanVoice())
            {
                ServerMsgMgr.Instance().RequestStartTalk();
            }
        });
        m_textLeftTime = transform.Find("ButtonTalk/Text").GetComponent<Text>();

        m_btnReceiveTalk = transform.Find("ButtonReceive").GetComponent<Button>();
        m_btnReceiveTalk.onClick.AddListener(StopPlayTalk);

        var btnCare = transform.Find("ButtonReceive/ButtonCare").GetComponent<Button>();
        btnCare.onClick.AddListener(OnClickCare);

        m_btnAddBlackList = transform.Find("ButtonReceive/ButtonAddBlackList").GetComponent<Button>();
        m_btnAddBlackList.onClick.AddListener(AddBlackList);

        m_textReceiveName = transform.Find("ButtonReceive/Text").GetComponent<Text>();

        m_textWeightDescribe = transform.Find("Weightbg/Text").GetComponent<Text>();
        m_textWeight = transform.Find("Weight").GetComponent<Text>();

        m_tfRrank = transform.Find("RankSingle");
        m_tfSelfRankBG = transform.Find("RankSingle/bg");

        m_tgSelfRankCtrl = transform.Find("RankSingle/titlebg/Toggle").GetComponent<Toggle>();
        m_tgSelfRankCtrl.onValueChanged.AddListener((bool bSelect) =>
        {
            m_tfSelfRankBG.gameObject.SetActive(bSelect);
        });
        // Each of the three rank boards has exactly 10 row objects, Entries0 to Entries9, and the
        // Refresh methods index these lists from 0 to 9 without checks.
        for (int i = 0; i < 10; ++i)
        {
            Entries entries = new Entries();
            entries.m_transform = transform.Find("RankSingle/bg/Entries" + i);
            entries.m_text = transform.Find("RankSingle/bg/Entries" + i + "/Text").GetComponent<Text>();
            entries.m_tfXin = transform.Find("RankSingle/bg/Entries" + i + "/Xin");
            entries.m_textXinShu = transform.Find("RankSingle/bg/Entries" + i + "/Xin/Text").GetComponent<Text>();
            entries.m_tfXin.gameObject.SetActive(false);
            entries.m_transform.gameObject.SetActive(false);
            m_listRankEntries.Add(entries);
        }

        // The self row sits under the same bg as the top ten rows, so collapsing the board with
        // its toggle also hides the player's own rank.
        m_parentSelfHp = transform.Find("RankSingle/bg/EntriesSelf/Xin").transform;
        m_textSelfHp = transform.Find("RankSingle/bg/EntriesSelf/Xin/Text").GetComponent<Text>();
        m_parentSelfHp.gameObject.SetActive(false);
        m_textSelfRank = transform.FindChild("RankSingle/bg/EntriesSelf/TextNUM").GetComponent<Text>();
        m_textSelfRank.text = string.Empty;
        m_textSelfName = transform.FindChild("RankSingle/bg/EntriesSelf/Text").GetComponent<Text>();

        m_textMathNum = transform.FindChild("RankSingle/bg/MatchInfo/TextNUM").GetComponent<Text>();

        // The latency widget is optional; when it is missing the delay fields stay null.
        var tfNetworkDelay = transform.Find("RoomDelay");
        if (tfNetworkDelay != null)
        {
            m_imageRoomDelay = tfNetworkDelay.GetComponent<Image>();
            var tfNetworkText = tfNetworkDelay.Find("Text");
            if (tfNetworkText != null)
            {
                m_textRoomDelay = tfNetworkText.GetComponent<Text>();
            }
            m_tfDelay1 = tfNetworkDelay.Find("Delay_1");
            m_tfDelay2 = tfNetworkDelay.Find("Delay_2");
            m_tfDelay3 = tfNetworkDelay.Find("Delay_3");

            m_tfDelay3.gameObject.SetActive(false);
            m_tfDelay2.gameObject.SetActive(false);
            m_tfDelay1.gameObject.SetActive(false);
        }

        var tfNetType = transform.Find("NetType");
        if (tfNetType != null)
        {
            m_tfNetType0 = tfNetType.Find("Type0");
            m_tfNetType1 = tfNetType.Find("Type1");
            m_tfNetType2 = tfNetType.Find("Type2");

            m_tfNetType0.gameObject.SetActive(false);
            m_tfNetType1.gameObject.SetActive(false);
            m_tfNetType2.gameObject.SetActive(false);
        }

        m_tfHongBao = transform.Find("HongBao");
        m_textHongBaoTime = transform.Find("HongBao/hb/Text").GetComponent<Text>();
        m_textTotalHongBao = transform.Find("HongBao/Total").GetComponent<Text>();
        m_hbAnimator = transform.Find("HongBao/hb").GetComponent<Animator>();
        m_textHongBaoBi = transform.Find("HongBao/hb/HongBaoBi").GetComponent<Text>();


        m_tfFactionRank = transform.FindChild("RankTeam");
        m_tfFactionRankBG = transform.Find("RankTeam/bg");

        m_tgFactionRankCtrl = transform.Find("RankTeam/titlebg/Toggle").GetComponent<Toggle>();
        m_tgFactionRankCtrl.onValueChanged.AddListener((bool bSelect) =>
        {
            m_tfFactionRankBG.gameObject.SetActive(bSelect);
        });
        m_textMatchInTeam = transform.Find("RankTeam/bg/MatchInfo/TextNUM").GetComponent<Text>();
        m_textMathNum.text = "0";

        for (int i = 0; i < 10; ++i)
        {
            Entries entries = new Entries();
            entries.m_transform = transform.Find("RankTeam/bg/Entries" + i);
            entries.m_text = transform.Find("RankTeam/bg/Entries" + i + "/Text").GetComponent<Text>();
            entries.m_transform.gameObject.SetActive(false);
            m_listFactionRank.Add(entries);
        }

        m_tfRankZD = transform.FindChild("RankZD");
        m_tfZDRankBG = transform.Find("RankZD/bg");
        m_tgZDRankCtrl = transform.Find("RankZD/titlebg/Toggle").GetComponent<Toggle>();
        m_tgZDRankCtrl.onValueChanged.AddListener((bool bSelect) =>
        {
            m_tfZDRankBG.gameObject.SetActive(bSelect);
        });
        m_textMatchInZD = transform.Find("RankZD/bg/MatchInfo/TextNUM").GetComponent<Text>();
        m_textMatchInZD.text = "0";
        for (int i = 0; i < 10; ++i)
        {
            Entries entries = new Entries();
            entries.m_transform = transform.Find("RankZD/bg/Entries" + i);
            entries.m_text = transform.Find("RankZD/bg/Entries" + i + "/Text").GetComponent<Text>();
            entries.m_transform.gameObject.SetActive(false);
            m_listZDRank.Add(entries);
        }

        m_tfRecordFeedback = transform.Find("RecordFeedback");
        // The feedback widget needs children Flag0 to Flag4; OnRecordFeedback turns on the first
        // nLevel of them.
        for (int i = 0; i < 5; ++i)
        {
            Transform tfFlag = m_tfRecordFeedback.FindChild("Flag" + i);
            m_listFeedbackFlag.Add(tfFlag);
        }
        m_tfRecordFeedback.gameObject.SetActive(false);

        var btnSet = transform.Find("ButtonSet").GetComponent<Button>();
        btnSet.onClick.AddListener(()=>{
            InnerSetPanel.Instance().SetEnable(true);
        });

        m_tfGameNotice = transform.Find("Notice");
        m_textGameNotice = m_tfGameNotice.Find("Text").GetComponent<Text>();
        m_tfGameNotice.gameObject.SetActive(false);

        m_tfHongBaoNotice = transform.Find("HongBaoNotice");
        m_aniBigHongBao = m_tfHongBaoNotice.GetComponent<Animation>();
        m_textHongBaoNotice = m_tfHongBaoNotice.Find("Text").GetComponent<Text>();	
        m_tfHongBaoNotice.gameObject.SetActive(false);

        m_tfHongBaoOther = transform.Find("HongBaoOtherShow");
        m_textHongBaoOther = m_tfHongBaoOther.Find("Text").GetComponent<Text>();
        m_tfHongBaoOther.gameObject.SetActive(false);

        m_tfLeftCtrl = transform.Find("LeftCtrl").gameObject.AddComponent<LeftCtrl>();
        m_btnLeftExtend = transform.Find("LeftCtrl/Button").GetComponent<Button>();
        m_ctrlEmoji = transform.Find("LeftCtrl/EmojiCtrl").gameObject.AddComponent<EmojiCtrl>();
        m_ctrlYanHua = transform.Find("LeftCtrl/YanHuaCtrl").gameObject.AddComponent<YanHuaCtrl>();
        m_tfHongBaoNoticeNormal = transform.Find("HongBaoXiao");
        m_textHongBaoNoticeNormal = m_tfHongBaoNoticeNormal.Find("zhengti/Text").GetComponent<Text>(); 
    }

    /// <summary>
    /// When the Text's color differs from the cached one, it is set to a different value and then
    /// back, so that the last assignment through the color setter is a real change; a matching
    /// color does nothing.
    /// </summary>
    void LateUpdate()
    {
        if (m_textHongBaoNotice.color != m_lastColor)
        {
            m_lastColor = m_textHongBaoNotice.color;
            m_textHongBaoNotice.color = new Color();
            m_textHongBaoNotice.color = m_lastColor;
        }
    }
    /// <summary>
    /// Returns null until some GamePanel has run Awake.
    /// </summary>
    static public GamePanel Instance()
    {
        return m_instance;
    }

    void Start()
    {
        // m_lastColor is seeded here, after Awake, so the first LateUpdate compares against the
        // real starting color.
        GameDefine.UIScreenReset(transform);
        m_lastColor = m_textHongBaoNotice.color;
    }

    /// <summary>
    /// Shows one of three network icons; the caller passes Unity's NetworkReachability, where 0 is
    /// not reachable, 1 is carrier data and 2 is local area network. Any other value leaves all
    /// three hidden.
    /// </summary>
    public void SetNetType(Int16 sType)
    {
        m_tfNetType0.gameObject.SetActive(false);
        m_tfNetType1.gameObject.SetActive(false);
        m_tfNetType2.gameObject.SetActive(false);
        switch (sType)
        {
            case 0:
                {
                    m_tfNetType0.gameObject.SetActive(true);
                }
                break;
            case 1:
                {
                    m_tfNetType1.gameObject.SetActive(true);
                }
                break;
            case 2:
                {
                    m_tfNetType2.gameObject.SetActive(true);
                }
                break;
        }
    }
    /// <summary>
    /// Shows the extend-skill widget or the switch-skill widget depending on the main player's
    /// skill release type, and hides both when there is no player, no skill or an unknown type.
    /// </summary>
    void InitSkillData()
    {
        // initialize skill data. 
        var player = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if( player == null)
        {
            m_uiSkillExtend.gameObject.SetActive(false);
            m_uiSwitchSkill.gameObject.SetActive(false);
            return ;
        }
        var skill = player.Skill;
        if (skill == null)
        {
            m_uiSkillExtend.gameObject.SetActive(false);
            m_uiSwitchSkill.gameObject.SetActive(false);
        }
        else if (skill.releasetype == (Int16)ESkillReleaseType.eSkillReleaseType_Extend)
        {
            m_uiSkillExtend.gameObject.SetActive(true);
            m_uiSkillExtend.SetSkillData(skill);
            m_uiSwitchSkill.gameObject.SetActive(false);
        }
        else if (skill.releasetype == (Int16)ESkillReleaseType.eSkillReleaseType_Switch)
        {
            m_uiSkillExtend.gameObject.SetActive(false);
            m_uiSwitchSkill.gameObject.SetActive(true);
            m_uiSwitchSkill.SetSkillData(skill);
        }
        else
        {
            Debug.LogError("InitSkillUI eSkillReleaseType Error");
            m_uiSkillExtend.gameObject.SetActive(false);
            m_uiSwitchSkill.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// SetActive(true) runs OnEnable before InitShowData, so the event handlers are already
    /// attached when the display is reset. Disabling does no extra cleanup here; OnDisable removes
    /// only the room clock timer.
    /// </summary>
    public void SetEnable(bool b)
    {
        gameObject.SetActive(b);
        if (b)
        {
            InitShowData();
        }
        else
        {
        }
    }
    /// <summary>
    /// Resets the display for a new match. Each call adds new repeating timers and event handlers;
    /// only the room clock timer id is kept and replaced, the other timers are not tracked here.
    /// </summary>
    void InitShowData()
    {
        m_tfLeftCtrl.InitState();
        m_teamPointer.Reset();
        BarrageMgr.Instance().SetMoveModel(BarrageMoveModel.BarrageMoveModel_Single);
        var player = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if( player != null)
        {
            // Attaches the skill-active handler to a main player that already exists;
            // OnPlayerCreate attaches it to one created later.
            player.m_eventSkillActive += OnSkillActive;
        }
        ControlPanelWithType();

        m_ctrlEmoji.SetDropData(AccountInfoMgr.Instance().EquipedEmoji);
        m_ctrlYanHua.Init();

        TimeSynchronization.m_eventRoomDelay += RoomDelay;

        // initialize the room info . 
        m_textWeight.text = string.Empty;
        m_textMathNum.text = ObserverMgr.Instance().ObserversNum.ToString();
        m_textMatchInTeam.text = ObserverMgr.Instance().ObserversNum.ToString();
        m_textMatchInZD.text = ObserverMgr.Instance().ObserversNum.ToString();
        m_btnReceiveTalk.gameObject.SetActive(false);

        // Ranks refresh every 2 s and weight every 0.5 s; the team and ZD boards add their own 1 s
        // refresh below.
        Timer.Instance().AddTimer(2.0f, true, RefreshRank,eTimerType.eTimerType_InRoom);
        Timer.Instance().AddTimer(0.5f, true, RefreshWeight,eTimerType.eTimerType_InRoom);

        // Only one of the three rank boards is shown: team rooms show RankTeam, ZD match rooms
        // show RankZD, and all others show RankSingle.
        if( AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_TEAM)
        {
            m_tfFactionRank.gameObject.SetActive(true);
            m_tfRrank.gameObject.SetActive(false);
            m_tfRankZD.gameObject.SetActive(false);
            Timer.Instance().AddTimer(1.0f, true, RefreshForcesRank,eTimerType.eTimerType_InRoom);
        }
        else if(AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_ZDMATCH)
        {
            m_tfRankZD.gameObject.SetActive(true);
            m_tfFactionRank.gameObject.SetActive(false);
            m_tfRrank.gameObject.SetActive(false);
            Timer.Instance().AddTimer(1.0f, true, RefreshZDRank,eTimerType.eTimerType_InRoom);
        }
        else
        {
            m_tfFactionRank.gameObject.SetActive(false);
            m_tfRrank.gameObject.SetActive(true);
            m_tfRankZD.gameObject.SetActive(false);
        }
        // Exactly one spit input is enabled: the hold-to-repeat button when continuous spray is
        // on, otherwise the plain click button.
        m_pbtnSpit.enabled = AccountInfoMgr.Instance().ContinuitySpray;
        m_btnSpit.enabled = !AccountInfoMgr.Instance().ContinuitySpray;
        if (m_nTimerRoom != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerRoom);
            m_nTimerRoom = 0;
        }
        // Once a second, works out the remaining seconds and writes them as mm:ss. In HongBao and
        // Shengcun rooms the server-given millisecond count is used; in other rooms it is
        // BATTLETIME minus the synced server time, floored at 0.
        m_nTimerRoom = Timer.Instance().AddTimer(1.0f, true, () =>
        {
            float fLeftTime = 0;
            if (GameDefine.BATTLETIME > TimeSynchronization.ServerTime)
            {
                fLeftTime = GameDefine.BATTLETIME - TimeSynchronization.ServerTime;
            }
            if( AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
            {
                // Shows one second less than the stored time and then lowers it by 1000 ms.
                // Example: after SetRoomTime(65500) shows 01:05, this tick shows 65 - 1 = 64 as
                // 01:04 and leaves 64500. Below 1000 ms the unsigned 0 - 1 wraps, the int cast
                // gives -1, and the clamp below turns it into 0.
                fLeftTime = (int)(m_uRoomTime/1000 - 1);
                if (m_uRoomTime > 1000)
                {
                    m_uRoomTime -= 1000;
                }
                else
                {
                    m_uRoomTime = 0;
                }

                if (fLeftTime < 0)
                {
                    fLeftTime = 0;
                }
            }
           
            // The cast truncates the float. Example: 125.7 s becomes 125, giving 2 minutes and 5
            // seconds, shown as 02:05.
            uint nMin = (uint)fLeftTime / 60;
            uint nSec = (uint)fLeftTime % 60;
            string strLeftTime = string.Format("{0:D2}", nMin) + ":" + string.Format("{0:D2}", nSec);
            m_textRoomLeftTime.text = strLeftTime;
        },eTimerType.eTimerType_InRoom);

        for (int i = 0; i < m_listRankEntries.Count; ++i)
        {
            m_listRankEntries[i].m_text.text = string.Empty;
        }

        // The Unity reachability enum is cast to its numeric value to pick the icon.
        SetNetType((Int16)Application.internetReachability);

        m_tfJoystick.localPosition = Vector3.zero;
        m_tfJoystickBar.localPosition = Vector3.zero;
        m_tfJoystick.gameObject.SetActive(false);
        m_uiSwitchSkill.ResetCD();
        m_uiSkillExtend.ResetCD();
        // The running HongBao total is set to 0 for each new match before it is shown.
        AccountInfoMgr.Instance().CurHongBao = 0;
        m_textTotalHongBao.text = AccountInfoMgr.Instance().CurHongBao.ToString();
        m_tfHongBaoNoticeNormal.gameObject.SetActive(false);
        m_textHongBaoNoticeNormal.text = string.Empty;
    }


    void Update()
    {

    }

    /// <summary>
    /// Lights the first nLevel of the five flags: nLevel 3 shows Flag0 to Flag2, 0 or less shows
    /// none, and 5 or more shows all five.
    /// </summary>
    void OnRecordFeedback(int nLevel)
    {
        for (int i = 0; i < 5; ++i)
        {
            m_listFeedbackFlag[i].gameObject.SetActive(i < nLevel);
        }
    }



    /// <summary>
    /// Sets up buttons and widgets by room type: HongBao rooms hide the talk button and show the
    /// HongBao widget and own life count; Shengcun rooms hide both; other rooms set the weight
    /// label and show the talk button.
    /// </summary>
    void ControlPanelWithType()
    {
        m_parentSelfHp.gameObject.SetActive(false);

        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO)
        {
            m_btnStartTalk.gameObject.SetActive(false);
            m_tfHongBao.gameObject.SetActive(true);
            m_parentSelfHp.gameObject.SetActive(true);
        }
        else if(AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
        {
            m_btnStartTalk.gameObject.SetActive(false);
            m_tfHongBao.gameObject.SetActive(false);
        }
        else
        {
            m_textWeightDescribe.text = "体重:";
            m_btnStartTalk.gameObject.SetActive(true);
            m_tfHongBao.gameObject.SetActive(false);
        }
        m_tfGameNotice.gameObject.SetActive(false);

    }

    /// <summary>
    /// These handlers are attached on every enable and removed in OnDisable, so each is attached at
    /// most once while the panel is active.
    /// </summary>
    void OnEnable()
    {

        YWSoundMgr.Instance().m_evnetStartTalk += OnStartTalk;
        YWSoundMgr.Instance().m_eventReceiveVoice += OnReceiveTalk;
        ObserverMgr.Instance().m_eventObserversChange += OnObserversChange;
        RoomPlayerMgr.Instance().m_eventPlayerCreate += OnPlayerCreate;
        RoomPlayerMgr.Instance().m_eventPlayerDestroy += OnPlayerDestroy;

    }

    /// <summary>
    /// The same observer count is written to all three boards' match labels so whichever board is
    /// shown is current.
    /// </summary>
    void OnObserversChange(uint uNum)
    {
        m_textMathNum.text = uNum.ToString();
        m_textMatchInTeam.text = uNum.ToString();
        m_textMatchInZD.text = uNum.ToString();
    }

    /// <summary>
    /// Fills the team board with up to 10 faction names in the order FactionMgr returns them, and
    /// hides the rows past the end of that list.
    /// </summary>
    void RefreshForcesRank()
    {
        List<FactionInfo> ranks = FactionMgr.GetFactionRankList();
        for (int j = 0; j < 10; ++j)
        {
            if (j < ranks.Count)
            {
                m_listFactionRank[j].m_transform.gameObject.SetActive(true);
                m_listFactionRank[j].m_text.text = ranks[j].strName;
            }
            else
            {
                m_listFactionRank[j].m_transform.gameObject.SetActive(false);
            }
        }
    }

    void RefreshZDRank()
    {
        List<FactionInfo> rankFaction = ZDMgr.Instance().GetZDRankList();
        for (int j = 0; j < 10; ++j)
        {
            if (j < rankFaction.Count)
            {
                m_listZDRank[j].m_transform.gameObject.SetActive(true);
                m_listZDRank[j].m_text.text = rankFaction[j].strName;
            }
            else
            {
                m_listZDRank[j].m_transform.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the main player's summed weight truncated to an int, and in HongBao or Shengcun rooms
    /// also the player's life count; it does nothing while there is no main player.
    /// </summary>
    void RefreshWeight()
    {
        MainRoomPlayer mainPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if (mainPlayer != null)
        {
            m_textWeight.text = ((int)(mainPlayer.SumWeight)).ToString();
            if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
            {
                m_parentSelfHp.gameObject.SetActive(true);
                m_textSelfHp.text = mainPlayer.Lifes.ToString();
            }
            else
            {
                m_parentSelfHp.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Takes the delay in seconds and shows it in whole milliseconds; 0.085 is shown as 85ms. Up to
    /// DELAYTIMEGOOD lights Delay_3, up to DELAYTIMENORMAL lights Delay_2, and anything larger
    /// lights Delay_1.
    /// </summary>
    void RoomDelay(float fDelay)
    {
        if (m_textRoomDelay != null)
        {
            m_textRoomDelay.text = ((int)(fDelay * 1000)).ToString() + "ms";
        }
        if (fDelay <= GameDefine.DELAYTIMEGOOD)
        {
            m_tfDelay3.gameObject.SetActive(true);
            m_tfDelay2.gameObject.SetActive(false);
            m_tfDelay1.gameObject.SetActive(false);
        }
        else if (fDelay <= GameDefine.DELAYTIMENORMAL)
        {
            m_tfDelay3.gameObject.SetActive(false);
            m_tfDelay2.gameObject.SetActive(true);
            m_tfDelay1.gameObject.SetActive(false);
        }
        else if (fDelay <= GameDefine.DELAYTIMEBAD)
        {
            m_tfDelay3.gameObject.SetActive(false);
            m_tfDelay2.gameObject.SetActive(false);
            m_tfDelay1.gameObject.SetActive(true);
        }
        else
        {
            m_tfDelay3.gameObject.SetActive(false);
            m_tfDelay2.gameObject.SetActive(false);
            m_tfDelay1.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Removes the same handlers OnEnable attached, and stops the room clock so it does not keep
    /// ticking while the panel is hidden.
    /// </summary>
    void OnDisable()
    {
        YWSoundMgr.Instance().m_evnetStartTalk -= OnStartTalk;
        YWSoundMgr.Instance().m_eventReceiveVoice -= OnReceiveTalk;
        ObserverMgr.Instance().m_eventObserversChange -= OnObserversChange;
        RoomPlayerMgr.Instance().m_eventPlayerCreate -= OnPlayerCreate;
        RoomPlayerMgr.Instance().m_eventPlayerDestroy -= OnPlayerDestroy;

        if (m_nTimerRoom != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerRoom);
            m_nTimerRoom = 0;
        }
    }
    /// <summary>
    /// Hides the playing-voice button and stops playback; it runs on a click of that button and
    /// when the 6 s timer from OnReceiveTalk fires.
    /// </summary>
    void StopPlayTalk()
    {
        m_btnReceiveTalk.interactable = true;
        m_btnReceiveTalk.gameObject.SetActive(false);
        YWSoundMgr.Instance().StopPlayTalk();
    }

    void OnClickCare()
    {
        if (m_nReceiveTalkPlayer == 0)
        {
            return;
        }
        ServerMsgMgr.Instance().AttentionPlayer(m_nReceiveTalkPlayer);
    }

    private void AddBlackList()
    {
        if (m_nReceiveTalkPlayer == 0)
        {
            return;
        }
        ServerMsgMgr.Instance().AddBlackList(m_nReceiveTalkPlayer);
    }

    /// <summary>
    /// Shows who is speaking and plays their voice. The button ends up not interactable, and any
    /// earlier 6 s stop timer is replaced, so each new message gets a full 6 seconds before
    /// StopPlayTalk.
    /// </summary>
    void OnReceiveTalk(ulong uPlayerID)
    {
        m_nReceiveTalkPlayer = uPlayerID;
        m_btnReceiveTalk.gameObject.SetActive(true);
        m_btnReceiveTalk.interactable = true;
        RoomPlayer roomPlayer = RoomPlayerMgr.Instance().GetRoomPlayer(uPlayerID);
        // Assumes the speaker is a known room player; GetRoomPlayer's result is used without a
        // null check.
        m_textReceiveName.text = roomPlayer.StrName;
        m_btnReceiveTalk.interactable = false;
        YWSoundMgr.Instance().PlayPlayerTalk(m_nReceiveTalkPlayer);
        if (m_nTimerReceiveTalk != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerReceiveTalk);
            m_nTimerReceiveTalk = 0;
        }
        // The lambda clears the id first so StopPlayTalk's later calls never try to remove a timer
        // that has already fired.
        m_nTimerReceiveTalk = Timer.Instance().AddTimer(6f, false, () =>
        {
            m_nTimerReceiveTalk = 0;
            StopPlayTalk();
        },eTimerType.eTimerType_InRoom);
    }

    /// <summary>
    /// Attaches the skill handlers only when the created player is this account's own player.
    /// </summary>
    void OnPlayerCreate(ulong playerID)
    {
        if( playerID == AccountInfoMgr.Instance().PlayerID)
        {
            var mainPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
            mainPlayer.m_eventSkillChange += OnMainPlayerSkillChange;
            mainPlayer.m_eventSkillActive += OnSkillActive;
            mainPlayer.m_eventHideStateOperate += OnMainPlayerHideStateChange;
        }
    }

    void OnPlayerDestroy(ulong playerID)
    {

    }
    void OnSkillActive(bool bActive)
    {
        m_tfActiveSkill.gameObject.SetActive( bActive );
    }
    void OnMainPlayerSkillChange(Protoskill ps)
    {
        InitSkillData();
    }
    void OnMainPlayerHideStateChange(bool bHide)
    {
        if( m_uiSwitchSkill != null )
        {
            m_uiSwitchSkill.CheckOpenClose();
        }
    }
    /// <summary>
    /// Converts the press point into the panel's local space, places the joystick base there and
    /// records the time and place for tap detection on release.
    /// </summary>
    public void OnPointerDown(PointerEventData data)
    {
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, data.position, data.enterEventCamera, out m_originalLocalPointerPosition);
        m_currentLocalPosinterPosition = m_originalLocalPointerPosition;
        m_tfJoystick.gameObject.SetActive(true);
        m_tfJoystick.anchoredPosition = m_originalLocalPointerPosition;
        m_fingerDownPosition = m_originalLocalPointerPosition;
        m_fFingerDownTime = Time.time;
    }

    /// <summary>
    /// Hides the joystick and re-centres its bar. A release within 10 local units of the press
    /// point and under 0.3 s after it counts as a tap and stops the main player's movement.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        m_ctrlEmoji.LoseFocus();
        m_ctrlYanHua.LoseFocus();
        m_tfJoystick.gameObject.SetActive(false);
        m_tfJoystickBar.anchoredPosition = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, eventData.position, eventData.enterEventCamera, out m_originalLocalPointerPosition);
        if (Vector2.Distance(m_originalLocalPointerPosition, m_fingerDownPosition) < 10 && Time.time - m_fFingerDownTime < 0.3f)
        {

            MainRoomPlayer mainPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
            if (mainPlayer != null)
            {
                mainPlayer.StopForce();
            }
        }
    }

    /// <summary>
    /// Measures the finger's offset from the press point, clamps its length to
    /// JOYSTICK_MAX_DISTANCE for the bar position, and sends the direction and a strength from 0 to
    /// 1 to the main player. Nothing is done while the event's lastPress is set.
    /// </summary>
    public void OnDrag(PointerEventData data)
    {
        m_ctrlEmoji.LoseFocus();
        m_ctrlYanHua.LoseFocus();
        if (data.lastPress != null)
        {
            return;
        }
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, data.position, data.enterEventCamera, out m_currentLocalPosinterPosition);
        var offset = m_currentLocalPosinterPosition - m_originalLocalPointerPosition;
        Vector2 normalDirection = offset.normalized;
        // Example with a maximum of 100: an offset of (30,40) has length 50, so the bar sits at
        // (30,40) with strength 0.5; an offset of (300,400) is clamped to (60,80) with strength 1.
        float distance = Mathf.Min(offset.magnitude, GameDefine.JOYSTICK_MAX_DISTANCE);
        m_tfJoystickBar.anchoredPosition = normalDirection * distance;

        // 如果设置过，且与新的偏移值一致，就直接认为不需要设置，也就不会进行不必要的RPC。
        if (m_originalOffset.normalized != normalDirection || m_originalOffset.magnitude != distance)
        {
            // The stored offset is the clamped one, so dragging further past the limit in the same
            // direction compares equal and skips SetForce.
            m_originalOffset.x = normalDirection.x * distance;
            m_originalOffset.y = normalDirection.y * distance;

            MainRoomPlayer mainPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
            if (mainPlayer != null)
            {
                mainPlayer.SetForce(normalDirection, distance / GameDefine.JOYSTICK_MAX_DISTANCE);
            }
        }
    }

    void OnDivision()
    {
        MainRoomPlayer mainPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if (mainPlayer != null)
        {
            mainPlayer.UseDivision();
        }
    }
    /// <summary>
    /// Called once per repeat interval while the hold-to-repeat spit button is held; OnSpit below
    /// does the same work for a single click.
    /// </summary>
    void OnContinuitySpit()
    {
        MainRoomPlayer mainPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if (mainPlayer != null)
        {
            mainPlayer.UseSpitSpore();
        }
    }
    void OnSpit()
    {
        MainRoomPlayer mainPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if (mainPlayer != null)
        {
            mainPlayer.UseSpitSpore();
        }
    }


    /// <summary>
    /// Rebuilds the single-player board every 2 s from a snapshot of all room players, sorted from
    /// highest to lowest by lives in HongBao and Shengcun rooms and by weight in other rooms.
    /// </summary>
    void RefreshRank()
    {
        m_listTempRoleInfos.Clear();

        Dictionary<ulong, RoomPlayer> roomPlayers = RoomPlayerMgr.Instance().GetAllRoomPlayer();
        foreach (var i in roomPlayers)
        {
            RoleInfo info = new RoleInfo();
            info.playerID = i.Key;
            info.name = i.Value.StrName;
            info.weight = i.Value.SumWeight;
            info.factionid = i.Value.FactionID;
            info.lifes = (ushort)(i.Value.Lifes);

            m_listTempRoleInfos.Add(info);
        }

        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
        {
            // Negating CompareTo reverses the default ascending sort. Example: weights 120, 300
            // and 80 sort to 300, 120, 80.
            m_listTempRoleInfos.Sort((RoleInfo x, RoleInfo y) => { return -x.lifes.CompareTo(y.lifes); });
        }
        else
        {
            m_listTempRoleInfos.Sort((RoleInfo x, RoleInfo y) => { return -x.weight.CompareTo(y.weight); });
        }

        //刷新自己排名显示
        for (int i = 0; i < m_listTempRoleInfos.Count; ++i)
        {
            // The own rank is taken from the whole sorted list, so it is shown even outside the
            // top ten; in the example above the own player with weight 120 is shown as rank 2. If
            // the own id is not found, the previous rank text stays.
            if (m_listTempRoleInfos[i].playerID == AccountInfoMgr.Instance().PlayerID)
            {
                m_textSelfRank.text = (i + 1).ToString();
                MainRoomPlayer mainPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
                if (mainPlayer != null)
                {
                    m_textSelfName.text = mainPlayer.StrName;
                }
                else
                {
                    m_textSelfName.text = string.Empty;
                }

            }
        }

        // Fills the ten rows from the top of the sorted list and hides the rest; the life count
        // badge is shown only in HongBao and Shengcun rooms.
        for (int i = 0; i < 10; ++i)
        {
            if (i < m_listTempRoleInfos.Count)
            {
                m_listRankEntries[i].m_transform.gameObject.SetActive(true);
                m_listRankEntries[i].m_text.text = FactionMgr.GetFactionString(m_listTempRoleInfos[i].factionid, m_listTempRoleInfos[i].name);
                if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
                {
                    m_listRankEntries[i].m_tfXin.gameObject.SetActive(true);
                    m_listRankEntries[i].m_textXinShu.text = m_listTempRoleInfos[i].lifes.ToString();
                }
                else
                {
                    m_listRankEntries[i].m_tfXin.gameObject.SetActive(false);
                }

            }
            else
            {
                m_listRankEntries[i].m_transform.gameObject.SetActive(false);
            }
        }
    }


    void RefreshRankSelfInfo()
    {
    }


    /// <summary>
    /// Runs every second during the local player's own talk. Starting from 5 it shows 4, 3, 2, 1;
    /// at 0 it ends the talk, restores the button and removes its own timer.
    /// </summary>
    void OnTalkTimer()
    {
        m_nTalkTime--;
        m_textLeftTime.text = m_nTalkTime.ToString();
        if (m_nTalkTime <= 0)
        {
            m_btnStartTalk.interactable = true;
            m_textLeftTime.text = string.Empty;
            m_tfTalkFlag.gameObject.SetActive(false);
            m_tfRecordFeedback.gameObject.SetActive(false);
            YWSoundMgr.Instance().EndTalk();
            Timer.Instance().RemoveTimer(m_nTimerID);
            m_nTimerID = 0;
        }
    }
    /// <summary>
    /// For the own player it starts a 5 s visible countdown; for another speaker it shows the flag
    /// and re-enables the button after 5 s with a timer that is not tracked. The talk button is
    /// disabled in both cases.
    /// </summary>
    void OnStartTalk(ulong uPlayerID)
    {
        m_nTalkTime = 5;
        if (uPlayerID == AccountInfoMgr.Instance().PlayerID)
        {
            m_textLeftTime.text = m_nTalkTime.ToString();
            m_tfTalkFlag.gameObject.SetActive(false);
            if (m_nTimerID != 0)
            {
                Timer.Instance().RemoveTimer(m_nTimerID);
                m_nTimerID = 0;
            }
            m_nTimerID = Timer.Instance().AddTimer(1f, true, OnTalkTimer,eTimerType.eTimerType_InRoom);
        }
        else
        {
            m_tfTalkFlag.gameObject.SetActive(true);
            Timer.Instance().AddTimer(5f, false, () =>
            {
                m_btnStartTalk.interactable = true;
                m_textLeftTime.text = string.Empty;
                m_tfTalkFlag.gameObject.SetActive(false);
            },eTimerType.eTimerType_InRoom);
        }
        m_btnStartTalk.interactable = false;
    }

    /// <summary>
    /// Lowers the HongBao countdown by one second and shows it as mm:ss, stopping at 0 rather than
    /// wrapping the unsigned value. Example: 125000 ms becomes 124000 ms and is shown as 02:04.
    /// </summary>
    void TickHongBao()
    {
        if (m_uHongBaoLeftTime > 1000)
        {
            m_uHongBaoLeftTime -= 1000;
        }
        else
        {
            m_uHongBaoLeftTime = 0;
        }
        uint nMin = m_uHongBaoLeftTime / 1000 / 60;
        uint nSec = m_uHongBaoLeftTime / 1000 % 60;
        m_textHongBaoTime.text = string.Format("{0:d2}:{1:d2}", nMin, nSec);
    }

    /// <summary>
    /// Replaces any running HongBao countdown with one starting at uLeftTime milliseconds and shows
    /// the starting value at once, before the first tick.
    /// </summary>
    public void StartHongBao(uint uLeftTime)
    {
        if (m_nTimerForHongBao != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerForHongBao);
            m_nTimerForHongBao = 0;
        }

        m_uHongBaoLeftTime = uLeftTime;
        uint nMin = m_uHongBaoLeftTime / 1000 / 60;
        uint nSec = m_uHongBaoLeftTime / 1000 % 60;
        m_textHongBaoTime.text = string.Format("{0:d2}:{1:d2}", nMin, nSec);
        m_nTimerForHongBao = Timer.Instance().AddTimer(1.0f, true, TickHongBao, eTimerType.eTimerType_InRoom);
    }
    /// <summary>
    /// Stops the countdown, adds the reward to the running total, and plays effect 4006 at the top
    /// centre of the panel. Inside the callback given to AddEffect, it shows a pending big display,
    /// then either plays the small open animation and effect 4100 + uLevel (level 2 gives 4102) or
    /// skips them for this one reward.
    /// </summary>
    public void GetHongBao(UInt16 uLevel, uint uHongBao)
    {
        if (m_nTimerForHongBao != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerForHongBao);
            m_nTimerForHongBao = 0;
        }

        m_textHongBaoBi.text = uHongBao.ToString();
        AccountInfoMgr.Instance().CurHongBao += uHongBao;

        int uEffectID = 4100 + uLevel;
        var canvas = transform.GetComponent<RectTransform>();
        // Half the panel height puts the effect at the top edge, and half the HongBao widget's
        // width and negative half its height put the level effect at its centre from its top-left
        // corner.
        var canvasOffsetY = canvas.sizeDelta.y / 2;
        var hongBaoEffectOffsetX = m_tfHongBao.GetComponent<RectTransform>().sizeDelta.x/2;
        var hongBaoEffectOffsetY = -m_tfHongBao.GetComponent<RectTransform>().sizeDelta.y / 2;
        // The countdown text stays hidden until an effect callback shows it again.
        m_textHongBaoTime.gameObject.SetActive(false);

        UIEffectMgr.Instance().AddEffect(4006, transform, Vector3.one, new Vector3(0, canvasOffsetY, 1), ()=>
        {
            // The notice methods must run before this callback for their flags to take effect
            // here; the pending flag is cleared after one use.
            if (isDaHongBao)
            {
                if (isShowSelf)
                {
                    ShowBigHongBao();
                }
                else
                {
                    ShowOtherBigHongBao();
                }
                isDaHongBao = false;
            }

            if (isShowSmallHongBao)
            {
                m_hbAnimator.Play("hbopen");
                UIEffectMgr.Instance().AddEffect(uEffectID, m_tfHongBao, Vector3.one, new Vector3(hongBaoEffectOffsetX,hongBaoEffectOffsetY,0), () =>
                {
                    m_textHongBaoTime.gameObject.SetActive(true);
                    // In the skipped branch below the total is not updated here;
                    // PlayBigHongBaoEffect writes it when the big display ends.
                    m_textTotalHongBao.text = AccountInfoMgr.Instance().CurHongBao.ToString();
                });
            }
            else
            {
                m_textHongBaoTime.gameObject.SetActive(true);
                isShowSmallHongBao = true;
            }
        });
    }

    /// <summary>
    /// Stores the room time in milliseconds and shows it as mm:ss at once, without the one-second
    /// reduction the tick applies. Other room types show 00:00 here until the next tick writes
    /// BATTLETIME minus server time.
    /// </summary>
    public void SetRoomTime(uint uRoomTime)
    {
        m_uRoomTime = uRoomTime;
        float fLeftTime = 0;
        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
        {
            fLeftTime = (int)(m_uRoomTime/1000);
            if (fLeftTime < 0)
            {
                fLeftTime = 0;
            }
        }
        uint nMin = (uint)fLeftTime / 60;
        uint nSec = (uint)fLeftTime % 60;
        string strLeftTime = string.Format("{0:D2}", nMin) + ":" + string.Format("{0:D2}", nSec);
        m_textRoomLeftTime.text = strLeftTime;
    }

    /// <summary>
    /// Shows a notice for 2 s; a newer notice replaces the text and restarts the timer, so it
    /// always gets the full 2 seconds.
    /// </summary>
    public void GameNotice(string strNotice)
    {
        if (m_nTimerNotice != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerNotice);
            m_nTimerNotice = 0;
        }

        m_tfGameNotice.gameObject.SetActive(true);
        m_textGameNotice.text = strNotice;

        m_nTimerNotice = Timer.Instance().AddTimer(2f, false, () =>
        {
            m_tfGameNotice.gameObject.SetActive(false);
        },eTimerType.eTimerType_InRoom);
    }
    /// <summary>
    /// Only stores the text and flags; the display appears in the next GetHongBao callback, with
    /// the small animation still played.
    /// </summary>
    public void HongBaoOtherNotice(string strNotice)
    {
        m_textHongBaoOther.text = strNotice;
        isShowSelf = false;
        isDaHongBao = true;
    }
    /// <summary>
    /// Shows the other-player display for 5 s, replacing any earlier hide timer so a newer one is
    /// not cut short.
    /// </summary>
    private void ShowOtherBigHongBao()
    {
        if (m_nTimerHongBaoNotice != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerHongBaoNotice);
            m_nTimerHongBaoNotice = 0;
        }
        m_tfHongBaoOther.gameObject.SetActive(true);
        m_nTimerHongBaoNotice = Timer.Instance().AddTimer(5f, false, () =>
        {
            m_tfHongBaoOther.gameObject.SetActive(false);
        },eTimerType.eTimerType_InRoom);
    }

    /// <summary>
    /// Only stores the text and flags; the next GetHongBao callback shows the big display and skips
    /// the small animation for that reward.
    /// </summary>
    public void HongBaoNotice(string strNotice)
    {
        m_textHongBaoNotice.text = strNotice;
        isShowSmallHongBao = false;
        isShowSelf = true;
        isDaHongBao = true;
    }
    private void ShowBigHongBao()
    {
        m_tfHongBaoNotice.gameObject.SetActive(true);
        m_aniBigHongBao.Play("bighbopen");
    }
    /// <summary>
    /// Plays effect 4007 on the big display; its callback hides the display, allows the small
    /// animation again, and writes the updated HongBao total.
    /// </summary>
    public void PlayBigHongBaoEffect()
    {
        UIEffectMgr.Instance().AddEffect(4007, m_tfHongBaoNotice.transform, Vector3.one, Vector3.zero, () =>
        {
            m_tfHongBaoNotice.gameObject.SetActive(false);
            isShowSmallHongBao = true;
            m_textTotalHongBao.text = AccountInfoMgr.Instance().CurHongBao.ToString();
        });
    }

    public void ResetFocus()
    {
        m_ctrlEmoji.LoseFocus();
        m_ctrlYanHua.LoseFocus();
    }

    
    /// <summary>
    /// Does the same work as the room clock timer in InitShowData, but with a fixed 720 s in place
    /// of BATTLETIME for rooms other than HongBao and Shengcun.
    /// </summary>
    private void OnTick()
    {
        float fLeftTime = 0;
        if (720f > TimeSynchronization.ServerTime)
        {
            fLeftTime = 720f - TimeSynchronization.ServerTime;
        }
        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
        {
            fLeftTime = (int)(m_uRoomTime / 1000 - 1);
            if (m_uRoomTime > 1000)
            {
                m_uRoomTime -= 1000;
            }
            else
            {
                m_uRoomTime = 0;
            }

            if (fLeftTime < 0)
            {
                fLeftTime = 0;
            }
        }

        uint nMin = (uint)fLeftTime / 60;
        uint nSec = (uint)fLeftTime % 60;
        string strLeftTime = string.Format("{0:D2}", nMin) + ":" + string.Format("{0:D2}", nSec);          
        m_textRoomLeftTime.text = strLeftTime;
    }

    /// <summary>
    /// A per-refresh snapshot of one room player used only for sorting and showing the
    /// single-player board; lives are held as an unsigned 16-bit value.
    /// </summary>
    class RoleInfo
    {
        public ulong playerID;
        public float weight;
        public string name;
        public UInt16 factionid;
        public UInt16 lifes;
    }
}
