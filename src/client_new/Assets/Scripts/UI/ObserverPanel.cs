/*
 * Drives the spectator overlay shown while watching a player in a room. It wires up buttons,
 * player and faction rank lists, latency and network icons, a room countdown, and a barrage
 * message input with preset and history lists. Awake looks up children by fixed paths, builds the
 * ten-row rank tables and the history text pool, then hides the panel. SetEnable(true) shows it,
 * subscribes to voice and observer-count events, and calls InitShowData, which starts repeating
 * Timer callbacks and the room-delay subscription. Deactivating the panel runs OnDisable to remove
 * those timers and that subscription, while SetEnable(false) removes the other two handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObserverPanel : MonoBehaviour
{
    /// <summary>
    /// Handles for one rank row. Rank rows fill all four fields; TeamRank rows fill only
    /// m_transform and m_text, so m_tfXin and m_textXinShu stay null for faction rows and faction
    /// code must not touch them.
    /// </summary>
    class Entries
    {
        public Transform m_transform;
        public Text m_text;
        public Transform m_tfXin;
        public Text m_textXinShu;
    }
    /// <summary>
    /// Per-refresh snapshot of a room player built by RefreshRank, so the panel sorts and trims its
    /// own list rather than anything held by RoomPlayerMgr.
    /// </summary>
    class RoleInfo
    {
        public ulong playerID;
        public float weight;
        public string name;
        public ushort factionid;
        /// <summary>
        /// Filled by narrowing the player's Lifes to ushort, and this narrowed value is what the
        /// lives sort compares.
        /// </summary>
        public ushort lifes;
    }
    /// <summary>
    /// Set in Awake; Instance() returns null until some panel has run Awake.
    /// </summary>
    private static ObserverPanel m_instance = null;
    private Button m_btnReceiveTalk = null;
    private Text m_textReceiveName = null;
    private Text m_textRoomLeftTime = null;
    private Text m_textWeight = null;
    private Text m_textWeightDescribe = null;
    private Transform m_tfGameNotice = null;
    private Text m_textGameNotice = null;
    private Transform m_parentSelfHp = null;
    /// <summary>
    /// Timer ids returned by Timer.AddTimer; 0 means no timer is registered, which every removal
    /// checks before calling RemoveTimer and resetting the id to 0.
    /// </summary>
    private int m_nTimerRoom = 0;
    private int m_nTimerNotice = 0;
    private int m_nTimerID = 0;
    private int m_nTimerWeight = 0;
    private int m_nTimerForces = 0;
    private int m_nTimerReceiveTalk = 0;
    /// <summary>
    /// Value given to SetRoomTime. It is divided by 1000 for display and lowered by 1000 on each
    /// room-timer tick, stopping at 0.
    /// </summary>
    private ulong m_uRoomTime = 0;
    private Text m_textMathNum = null;
    private Text m_textInTeam = null;
    private Transform m_tfRrank = null;
    private Transform m_tfFactionRank = null;
    private Image m_imageRoomDelay = null;
    private Text m_textRoomDelay = null;
    private Transform m_tfDelay1 = null;
    private Transform m_tfDelay2 = null;
    private Transform m_tfDelay3 = null;
    private Transform m_tfNetType0 = null;
    private Transform m_tfNetType1 = null;
    private Transform m_tfNetType2 = null;
    /// <summary>
    /// Both lists hold exactly ten rows built in Awake, and the refresh loops index 0 to 9
    /// directly, so Entries0 to Entries9 must exist under Rank and TeamRank.
    /// </summary>
    private List<Entries> m_listRankEntries = new List<Entries>();
    private List<Entries> m_listFactionRank = new List<Entries>();
    /// <summary>
    /// Fixed pool of MAX_HISTORY_BARRAGENUM cloned rows that RefreshHistoryBarrage rewrites instead
    /// of creating rows per message.
    /// </summary>
    private List<Text> m_listHisText = new List<Text>();
    /// <summary>
    /// Reused across RefreshRank calls and cleared at the start of each one.
    /// </summary>
    private List<RoleInfo> m_listTempRoleInfos = new List<RoleInfo>();
    MemberPointerComponent m_teamPointer = null;
    Button m_btnExit = null;
    Button m_btnJoin = null;
    Button m_btnSendGift = null;
    Toggle m_tgReceiveMessage = null;
    Transform m_tfMessageCtrl = null;
    Button m_btnHistory = null;
    Button m_btnPreset = null;
    Button m_btnSend = null;
    InputField m_input = null;
    Transform m_tfHistoryView = null;
    Transform m_tfPresetView = null;
    Transform m_tfHistoryParent = null;
    Transform m_tfPresetParent = null;
    Transform m_tmpHistory = null;
    Transform m_tmpPreset = null;
    /// <summary>
    /// Stops InitPreset from cloning the preset buttons again, since InitShowData calls it on every
    /// show.
    /// </summary>
    bool m_bPresetInited = false;
    // 外部函数
    public static ObserverPanel Instance()
    {
        return m_instance;
    }

    /// <summary>
    /// Children are found by fixed paths and most results go straight into GetComponent, so a
    /// renamed or missing child throws here. Only the RoomDelay, RoomDelay/Text and NetType lookups
    /// are null-checked.
    /// </summary>
    void Awake()
    {
        m_instance = this;

        m_textRoomLeftTime = transform.Find("LeftTime").GetComponent<Text>();
        m_textRoomLeftTime.gameObject.SetActive(false);
        m_btnReceiveTalk = transform.Find("ButtonReceive").GetComponent<Button>();
        m_textReceiveName = transform.Find("ButtonReceive/Text").GetComponent<Text>();

        Transform tfPointer = transform.Find("MemberPointerComponent");
        // The pointer component is added at runtime, and InitShowData resets it on each show.
        m_teamPointer = tfPointer.gameObject.AddComponent<MemberPointerComponent>();

        m_textWeightDescribe = transform.Find("Weightbg/Text").GetComponent<Text>();
        m_textWeight = transform.Find("Weight").GetComponent<Text>();

        {
            m_tfRrank = transform.Find("Rank");
            for (int i = 0; i < 10; ++i)
            {
                Entries ets = new Entries();
                ets.m_transform = transform.Find("Rank/Entries" + i + "");
                ets.m_text = transform.Find("Rank/Entries" + i + "/Text").GetComponent<Text>();
                ets.m_tfXin = transform.Find("Rank/Entries" + i + "/Xin");
                ets.m_textXinShu = transform.Find("Rank/Entries" + i + "/Xin/Text").GetComponent<Text>();
                ets.m_tfXin.gameObject.SetActive(false);
                // Rows start hidden; RefreshRank shows only as many rows as there are players, up
                // to ten.
                ets.m_transform.gameObject.SetActive(false);
                m_listRankEntries.Add(ets);
            }
            m_textMathNum = transform.FindChild("Rank/MatchInfo/TextNUM").GetComponent<Text>();
            // Placeholder count; InitShowData and OnObserversChange overwrite it with
            // ObserverMgr's number.
            m_textMathNum.text = "0";
            m_textInTeam = transform.Find("TeamRank/MatchInfo/TextNUM").GetComponent<Text>();
            m_textInTeam.text = string.Empty;

        }
        {
            // The panel starts hidden, and Awake keeps running to the end after this call.
            // SetEnable(true) is what shows it.
            this.gameObject.SetActive(false);
        }
        {
            Transform tfRoomDelay = transform.Find("RoomDelay");
            // When RoomDelay or NetType is absent, their fields stay null.
            if(tfRoomDelay != null)
            {
                m_imageRoomDelay = tfRoomDelay.GetComponent<Image>();
                Transform tfRoomDelayText = tfRoomDelay.Find("Text");
                if (tfRoomDelayText != null)
                {
                    m_textRoomDelay = tfRoomDelayText.GetComponent<Text>();
                }

                m_tfDelay1 = tfRoomDelay.Find("Delay_1");
                m_tfDelay2 = tfRoomDelay.Find("Delay_2");
                m_tfDelay3 = tfRoomDelay.Find("Delay_3");

                m_tfDelay3.gameObject.SetActive(false);
                m_tfDelay2.gameObject.SetActive(false);
                m_tfDelay1.gameObject.SetActive(false);
            }

            Transform tfNetType = transform.Find("NetType");
            if(tfNetType != null)
            {
                m_tfNetType0 = tfNetType.Find("Type0");
                m_tfNetType1 = tfNetType.Find("Type1");
                m_tfNetType2 = tfNetType.Find("Type2");

                m_tfNetType0.gameObject.SetActive(false);
                m_tfNetType1.gameObject.SetActive(false);
                m_tfNetType2.gameObject.SetActive(false);
            }

        }

        {
            m_tfFactionRank = transform.FindChild("TeamRank");
            for (int i = 0; i < 10; ++i)
            {
                Entries ets = new Entries();
                ets.m_transform = transform.Find("TeamRank/Entries" + i + "");
                ets.m_text = transform.Find("TeamRank/Entries" + i + "/Text").GetComponent<Text>();
                ets.m_transform.gameObject.SetActive(false);
                m_listFactionRank.Add(ets);
            }

        }
        {
            Button btnSet = transform.Find("ButtonSet").GetComponent<Button>();
            btnSet.onClick.AddListener(() =>
            {
                InnerSetPanel.Instance().SetEnable(true);
            });

            m_tfGameNotice = transform.Find("Notice");
            m_textGameNotice = m_tfGameNotice.Find("Text").GetComponent<Text>();
            m_tfGameNotice.gameObject.SetActive(false);

            m_btnExit = transform.Find("ButtonExit").GetComponent<Button>();
            m_btnExit.onClick.AddListener(ExitObserver);

            m_btnJoin = transform.Find("ButtonJoin").GetComponent<Button>();
            m_btnJoin.onClick.AddListener(JoinWithObservered);

            m_btnSendGift = transform.Find("OperArea/ButtonGift").GetComponent<Button>();
            m_btnSendGift.onClick.AddListener(OnClickGift);

            m_btnSend = transform.Find("OperArea/MessageCtrl/ButtonSend").GetComponent<Button>();
            m_btnSend.onClick.AddListener(OnClickSendMessage);

            m_tfMessageCtrl = transform.Find("OperArea/MessageCtrl");

            m_tgReceiveMessage = transform.Find("OperArea/Toggle").GetComponent<Toggle>();
            // One toggle controls both whether the message controls are visible and whether
            // BarrageMgr receives messages, through OnReceiveChange.
            m_tgReceiveMessage.onValueChanged.AddListener(OnReceiveChange);

            // 设置历史记录
            m_tfHistoryView = m_tfMessageCtrl.Find("ViewHistory");
            m_tfPresetView = m_tfMessageCtrl.Find("ViewPreSet");
            m_tfHistoryParent = m_tfMessageCtrl.Find("ViewHistory/Viewport/Content");
            m_tmpHistory = m_tfHistoryParent.Find("Text");
            // Each clone's localScale is saved and restored around SetParent, because SetParent
            // keeps the world transform by default and would otherwise change the local scale
            // under the content node.
            for (int i = 0; i < GameDefine.MAX_HISTORY_BARRAGENUM; ++i)
            {
                GameObject oTextNew = (GameObject)GameObject.Instantiate(m_tmpHistory.gameObject);
                Vector3 oScale = oTextNew.transform.localScale;
                oTextNew.transform.SetParent(m_tfHistoryParent);
                oTextNew.transform.localScale = oScale;
                Text oText = oTextNew.GetComponent<Text>();
                oText.gameObject.SetActive(false);
                m_listHisText.Add(oText);
            }
            // The template is hidden only after cloning, so it never appears as an extra history
            // row.
            m_tmpHistory.gameObject.SetActive(false);
            // preset
            m_tfPresetParent = m_tfMessageCtrl.Find("ViewPreSet/Viewport/Content");
            m_tmpPreset = m_tfPresetParent.Find("Button");
            // The preset template stays hidden, and InitPreset activates each clone it makes from
            // it.
            m_tmpPreset.gameObject.SetActive(false);

            m_btnPreset = m_tfMessageCtrl.Find("ButtonPreSet").GetComponent<Button>();
            m_btnPreset.onClick.AddListener(OnClickPreset);
            m_btnHistory = m_tfMessageCtrl.Find("ButtonHistory").GetComponent<Button>();
            m_btnHistory.onClick.AddListener(OnClickHistory);


            m_input = m_tfMessageCtrl.Find("InputField").GetComponent<InputField>();
            m_input.onValueChanged.AddListener(OnInPutChange);
            m_input.shouldHideMobileInput = true;


        }


    }

    void OnReceiveChange(bool bSelect)
    {
        m_tfMessageCtrl.gameObject.SetActive(bSelect);
        BarrageMgr.Instance().ReceiveMsg = bSelect;
    }

    void ExitObserver()
    {
        ServerMsgMgr.Instance().ExitObserver();
    }

    void JoinWithObservered()
    {
        ServerMsgMgr.Instance().JoinWithObservered();
    }

    /// <summary>
    /// Toggles the gift panel. Both branches pass this transform and ObserverMgr's ObServerdID;
    /// only the enable flag differs.
    /// </summary>
    void OnClickGift()
    {
        if (ObserverGiftPanel.Instance().IsEnable())
        {
            ObserverGiftPanel.Instance().SetEnable(false, this.transform, ObserverMgr.Instance().ObServerdID);
        }
        else
        {
            ObserverGiftPanel.Instance().SetEnable(true, this.transform, ObserverMgr.Instance().ObServerdID);
        }
    }

    // 预设
    public void OnSelectPrestItem(string str)
    {
        // Reached from PresetItem clicks. It closes the preset list and only fills the input, so
        // the send button still has to be pressed.
        m_tfPresetView.gameObject.SetActive(false);
        m_input.text = str;
    }
    // 发送消息
    void OnClickSendMessage()
    {
        string strText = m_input.text;
        // Empty input sends nothing, but the field is cleared either way.
        if (strText != string.Empty && strText != "")
        {
            ServerMsgMgr.Instance().SendBarrage(strText);
        }
        m_input.text = string.Empty;
    }
    // 打开预设界面
    void OnClickPreset()
    {
        // The preset and history views are exclusive: opening one closes the other, and clicking
        // an open one only closes it.
        if (m_tfPresetView.gameObject.activeSelf)
        {
            m_tfPresetView.gameObject.SetActive(false);
        }
        else
        {
            m_tfPresetView.gameObject.SetActive(true);
            m_tfHistoryView.gameObject.SetActive(false);
        }
    }
    // 打开历史记录界面
    void OnClickHistory()
    {
        if (m_tfHistoryView.gameObject.activeSelf)
        {
            m_tfHistoryView.gameObject.SetActive(false);
        }
        else
        {
            m_tfHistoryView.gameObject.SetActive(true);
            m_tfPresetView.gameObject.SetActive(false);
            // History is rebuilt only when the view opens, so messages that arrive while it is
            // open appear after it is reopened.
            RefreshHistoryBarrage();
        }
    }

    void Start()
    {
        // Start runs once, on the frame after the panel first becomes active. Because Awake hides
        // the panel, that is after the first SetEnable(true).
        GameDefine.UIScreenReset(this.transform);
    }

    public void SetNetType(short sType)
    {
        // All three icons are hidden first, so values outside 0 to 2 leave none shown. Unity's
        // NetworkReachability values NotReachable, ReachableViaCarrierDataNetwork and
        // ReachableViaLocalAreaNetwork cast to 0, 1 and 2.
        m_tfNetType0.gameObject.SetActive(false);
        m_tfNetType1.gameObject.SetActive(false);
        m_tfNetType2.gameObject.SetActive(false);
        switch (sType)
        {
            case 0:
                m_tfNetType0.gameObject.SetActive(true);
                break;
            case 1:
                m_tfNetType1.gameObject.SetActive(true);
                break;
            case 2:
                m_tfNetType2.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }


    public void SetEnable(bool b)
    {
        // Activating comes before subscribing and InitShowData, so setup runs on a live panel.
        // Deactivating fires OnDisable, which stops the timers and the delay event. Each call with
        // true adds both handlers once more, and each call with false removes one copy.
        this.gameObject.SetActive(b);
        if (b)
        {
            YWSoundMgr.Instance().m_eventReceiveVoice += OnReceiveTalk;
            ObserverMgr.Instance().m_eventObserversChange += OnObserversChange;
            InitShowData();
        }
        else
        {
            YWSoundMgr.Instance().m_eventReceiveVoice -= OnReceiveTalk;
            ObserverMgr.Instance().m_eventObserversChange -= OnObserversChange;
        }
    }

    /// <summary>
    /// Ends a talk display by re-enabling and hiding the button and stopping playback in
    /// YWSoundMgr.
    /// </summary>
    void StopPlayTalk()
    {
        m_btnReceiveTalk.interactable = true;
        m_btnReceiveTalk.gameObject.SetActive(false);
        YWSoundMgr.Instance().StopPlayTalk();
    }

    void OnReceiveTalk(ulong uPlayerID)
    {
        m_btnReceiveTalk.gameObject.SetActive(true);
        m_btnReceiveTalk.interactable = true;
        // Shows the speaker's name and starts playback. The button stays non-interactable until
        // StopPlayTalk re-enables it.
        RoomPlayer oRoomPlayer = RoomPlayerMgr.Instance().GetRoomPlayer(uPlayerID);
        m_textReceiveName.text = oRoomPlayer.StrName;
        m_btnReceiveTalk.interactable = false;
        YWSoundMgr.Instance().PlayPlayerTalk(uPlayerID);
        // A new talk cancels the previous stop timer, so an older timer cannot hide the button
        // partway through this talk.
        if (m_nTimerReceiveTalk != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerReceiveTalk);
            m_nTimerReceiveTalk = 0;
        }
        m_nTimerReceiveTalk = Timer.Instance().AddTimer(6, false, () =>
        {
            // The id is cleared before stopping, so a later talk does not try to remove a timer
            // that has already fired.
            m_nTimerReceiveTalk = 0;
            StopPlayTalk();
        }, eTimerType.eTimerType_InRoom);
    }

    void OnObserversChange(uint uNum)
    {
        // Both labels get the count because only one of the Rank and TeamRank tables is visible
        // for a given room type.
        m_textMathNum.text = uNum.ToString();
        m_textInTeam.text = uNum.ToString();
    }

    // 初始预设
    void InitPreset()
    {
        if (m_bPresetInited)
        {
            return;
        }
        // Creates one button per preset-table entry. Each clone is activated before AddComponent,
        // so PresetItem.Awake runs at once and finds its label before SetString is called.
        Dictionary<int, Protopresetmsg> oPreSetMsgDict = Singleton<ProtoManager>.instance.ProtoPresetTable.get();
        foreach (var item in oPreSetMsgDict)
        {
            GameObject goClone = (GameObject)GameObject.Instantiate(m_tmpPreset.gameObject);
            goClone.SetActive(true);
            Vector3 scale = goClone.transform.localScale;
            goClone.transform.SetParent(m_tfPresetParent);
            goClone.transform.localScale = scale;
            PresetItem  oPresetItem = goClone.AddComponent<PresetItem>();
            oPresetItem.SetString(item.Value.content);
        }
        m_bPresetInited = true;
    }
    // 刷新历史记录弹幕
    void RefreshHistoryBarrage()
    {
        // Shows the first MAX_HISTORY_BARRAGENUM barrages as "source:message" and hides the unused
        // rows. With 3 messages, rows 0 to 2 show and the rest hide; entries beyond the pool size
        // are not shown.
        List<Barrage> oBarrageList = BarrageMgr.Instance().GetBarrageList();
        int nCount = oBarrageList.Count;
        for (int i = 0; i < GameDefine.MAX_HISTORY_BARRAGENUM; ++i)
        {
            if (i < nCount)
            {
                m_listHisText[i].gameObject.SetActive(true);
                m_listHisText[i].text = oBarrageList[i].strSourceName + ":" + oBarrageList[i].strMessage;
            }else
            {
                m_listHisText[i].gameObject.SetActive(false);
            }
        }
    }

    void InitShowData()
    {
        m_teamPointer.Reset();
        // Resets barrage state for a fresh show: multiply move model, receiving on with the toggle
        // matching it, and history cleared.
        BarrageMgr.Instance().SetMoveModel(BarrageMoveModel.BarrageMoveModel_Multiply);
        m_tgReceiveMessage.isOn = true;
        BarrageMgr.Instance().ReceiveMsg = true;
        BarrageMgr.Instance().ResetHistory();
        // 重置预设
        InitPreset();
        m_tfHistoryView.gameObject.SetActive(false);
        m_tfPresetView.gameObject.SetActive(false);

        m_tfGameNotice.gameObject.SetActive(false);
        m_btnReceiveTalk.gameObject.SetActive(false);
        // This subscription and the timers below are undone in OnDisable, which runs when
        // SetEnable(false) deactivates the panel.
        TimeSynchronization.m_eventRoomDelay += RoomDelay;
        m_textWeight.text = string.Empty;
        m_textMathNum.text = ObserverMgr.Instance().ObserversNum.ToString();
        m_textInTeam.text = ObserverMgr.Instance().ObserversNum.ToString();

        m_nTimerID = Timer.Instance().AddTimer(2, true, RefreshRank, eTimerType.eTimerType_InRoom);
        m_nTimerWeight = Timer.Instance().AddTimer(0.5f, true, RefreshWeight, eTimerType.eTimerType_InRoom);
        // Team rooms show the faction table with its own refresh timer, and other rooms show the
        // player table. RefreshRank keeps running in team rooms and updates the hidden table.
        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_TEAM)
        {
            m_tfFactionRank.gameObject.SetActive(true);
            m_tfRrank.gameObject.SetActive(false);
            m_nTimerForces = Timer.Instance().AddTimer(1, true, RefreshForcesRank, eTimerType.eTimerType_InRoom);
        }else
        {
            m_tfFactionRank.gameObject.SetActive(false);
            m_tfRrank.gameObject.SetActive(true);
        }
        // The previous countdown timer is removed before a new one is added, so only one countdown
        // runs at a time.
        if (m_nTimerRoom != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerRoom);
            m_nTimerRoom = 0;
        }

        m_nTimerRoom = Timer.Instance().AddTimer(1, true, () =>
        {
            float fLeftTime = 0;
            // Default value: 720 minus ServerTime, held at 0 once ServerTime reaches 720.
            if (720f > TimeSynchronization.ServerTime)
            {
                fLeftTime = 720f - TimeSynchronization.ServerTime;
            }
            // In these two room types the value comes from m_uRoomTime instead. With 5500, a tick
            // shows 5500/1000 - 1 = 4 and leaves 4500, and the next tick shows 3. Below 1000 it
            // shows 0 and m_uRoomTime becomes 0. SetRoomTime shows 5 first, so the count steps
            // evenly.
            if(AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO
                || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
            {
                fLeftTime = (int)(m_uRoomTime / 1000) - 1;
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
            // Whole seconds are split into two-digit minutes and seconds, so 125 becomes "02:05";
            // minutes above 99 print three digits.
            uint uMinute = (uint)fLeftTime / 60;
            uint uSecond = (uint)fLeftTime % 60;
            string strTime = string.Format("{0:D2}", uMinute) + ':' + string.Format("{0:D2}", uSecond);
            m_textRoomLeftTime.text = strTime;
        }, eTimerType.eTimerType_InRoom);
        for (int i = 0; i < m_listRankEntries.Count; i++)
        {
            // Clears leftover names from the last show before the first RefreshRank tick fills
            // them.
            m_listRankEntries[i].m_text.text = string.Empty;
        }
        // 设置网路状态
        SetNetType((short)Application.internetReachability);
    }

    void Update()
    {

    }

    void RefreshForcesRank()
    {
        // Shows up to ten faction names in FactionMgr's order and hides the unused rows. Only
        // m_transform and m_text are touched, since faction rows have no Xin handles.
        List<FactionInfo> aRank = FactionMgr.GetFactionRankList();
        for (int i = 0; i < 10; i++)
        {
            if (i < aRank.Count)
            {
                m_listFactionRank[i].m_transform.gameObject.SetActive(true);
                m_listFactionRank[i].m_text.text = aRank[i].strName;
            }else
            {
                m_listFactionRank[i].m_transform.gameObject.SetActive(false);
            }
        }
    }

    // 刷新体重
    void RefreshWeight()
    {
        // Truncates the weight toward zero, so 12.9 shows as "12". If there is no main player the
        // label keeps its previous text, which is empty right after InitShowData.
        MainRoomPlayer pMainRoomPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
        if (pMainRoomPlayer != null)
        {
            m_textWeight.text = ((int)(pMainRoomPlayer.SumWeight)).ToString();
        }
    }

    void RoomDelay(float fDelay)
    {
        if (m_textRoomDelay != null)
        {
            // The delay is multiplied by 1000 and truncated, so 0.0837 shows "83ms".
            m_textRoomDelay.text = ((int)(fDelay * 1000)).ToString() + "ms";
        }
        
        // 延迟面板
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

    void OnDisable()
    {
        // Runs whenever the panel is deactivated, including through SetEnable(false). Each id is
        // cleared so the next InitShowData starts from 0.
        TimeSynchronization.m_eventRoomDelay -= RoomDelay;
        if (m_nTimerRoom != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerRoom);
            m_nTimerRoom = 0;
        }
        if (m_nTimerID != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID);
            m_nTimerID = 0;
        }
        if (m_nTimerWeight != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerWeight);
            m_nTimerWeight = 0;
        }
        if (m_nTimerForces != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerForces);
            m_nTimerForces = 0;
        }
    }

    void RefreshRank()
    {
        // Snapshots every room player, sorts by lives in the two lives-based room types or by
        // weight otherwise, and fills the top ten rows.
        m_listTempRoleInfos.Clear();
        Dictionary<ulong, RoomPlayer> oPlayerDict = RoomPlayerMgr.Instance().GetAllRoomPlayer();
        foreach (var item in oPlayerDict)
        {
            RoleInfo oInfo = new RoleInfo();
            oInfo.playerID = item.Key;
            oInfo.name = item.Value.StrName;
            oInfo.weight = item.Value.SumWeight;
            oInfo.factionid = item.Value.FactionID;
            oInfo.lifes = (ushort)item.Value.Lifes;
            m_listTempRoleInfos.Add(oInfo);
        }
        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO
                || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
        {
            // Negating CompareTo sorts descending, so lives 3, 1, 2 become 3, 2, 1. List.Sort is
            // not stable, so players with equal values may swap places between refreshes.
            m_listTempRoleInfos.Sort(delegate (RoleInfo x, RoleInfo y) { return -x.lifes.CompareTo(y.lifes); });
        }else
        {
            m_listTempRoleInfos.Sort(delegate (RoleInfo x, RoleInfo y) { return -x.weight.CompareTo(y.weight); });
        }
        
        for (int i = 0; i < 10; i++)
        {
            if (i < m_listTempRoleInfos.Count)
            {
                m_listRankEntries[i].m_transform.gameObject.SetActive(true);
                m_listRankEntries[i].m_text.text = FactionMgr.GetFactionString(m_listTempRoleInfos[i].factionid, m_listTempRoleInfos[i].name);
                if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO
                    || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
                {
                    // The lives badge is shown only in the two lives-based room types; other rooms
                    // hide it.
                    m_listRankEntries[i].m_tfXin.gameObject.SetActive(true);
                    m_listRankEntries[i].m_textXinShu.text = m_listTempRoleInfos[i].lifes.ToString();
                }else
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

    public void SetRoomTime(uint uRoomTime)
    {
        // Stores the time and writes the label at once instead of waiting for the next tick. In
        // other room types this writes "00:00" until the countdown timer writes the 720-based
        // value.
        m_uRoomTime = uRoomTime;
        float fLeftTime = 0;
        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO
            || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
        {
            fLeftTime = (int)(m_uRoomTime / 1000);
            if (fLeftTime < 0)
            {
                fLeftTime = 0;
            }
        }
        uint uMinute = (uint)fLeftTime / 60;
        uint uSecond = (uint)fLeftTime % 60;
        string strTime = string.Format("{0:D2}", uMinute) + ':' + string.Format("{0:D2}", uSecond);
        m_textRoomLeftTime.text = strTime;
    }

    public void GameNotice(string strNotice)
    {
        // The running hide timer is replaced, so a new notice gets its full display time instead
        // of being hidden early by the previous notice's timer.
        if (m_nTimerNotice != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerNotice);
            m_nTimerNotice = 0;
        }
        m_tfGameNotice.gameObject.SetActive(true);
        m_textGameNotice.text = strNotice;
        m_nTimerNotice = Timer.Instance().AddTimer(2, false, () =>
       {
           m_tfGameNotice.gameObject.SetActive(false);
       }, eTimerType.eTimerType_InRoom);
    }

    /// <summary>
    /// Returns true for a character that is not allowed, meaning anything other than a letter, a
    /// digit or an underscore. char.IsLetter and char.IsNumber follow Unicode, so non-Latin letters
    /// pass, while spaces and punctuation are rejected.
    /// </summary>
    bool CheckSingleChar(char c)
    {
        bool bResult = false;
        if (!char.IsLetter(c) && !char.IsNumber(c) && c != '_')
        {
            bResult = true;
        }
        return bResult;
    }

    /// <summary>
    /// Only the last character is checked, so typing "ab!" leaves "ab". Disallowed characters
    /// earlier in a string inserted in one edit are kept.
    /// </summary>
    void OnInPutChange(string str)
    {
        if(str == string.Empty || str == "")
        {
            return;
        }
        int nLen = str.Length;
        char c = str[nLen - 1];
        if(CheckSingleChar(c))
        {
            
            str = str.Substring(0, nLen - 1);
            m_input.text = str;
        }
    }
    // PresetItem 
    class PresetItem : MonoBehaviour
    {
        Text m_text = null;
        Button m_btn = null;
        string m_str = string.Empty;

        void Awake()
        {
            m_text = transform.Find("Text").GetComponent <Text>();
            m_text.text = m_str;
            m_btn = transform.GetComponent<Button>();
            m_btn.onClick.AddListener(OnClick);
        }

        void OnClick()
        {
            // Passes the label text, which matches m_str whichever order Awake and SetString ran
            // in.
            ObserverPanel.Instance().OnSelectPrestItem(m_text.text);
        }

        public void SetString(string str)
        {
            m_str = str;
            if (m_text != null)
            {
                m_text.text = str;
            }
        }
    }
}
