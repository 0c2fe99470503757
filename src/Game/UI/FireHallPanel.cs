/*
 * Drives the fire hall lobby screen in two modes chosen by m_nCurModel: 0 shows one survival entry
 * and 1 shows four red-packet room entries. The panel opens through RefreshData or SetEnable,
 * which request activity data from FireHallMgr and redraw through Refresh. Later data changes
 * redraw it again through the event subscribed in Start. Each frame, Update locks or unlocks the
 * entry buttons by comparing the server timestamp with the activities' start and end times. A
 * click checks the player's balance, stores the room id in m_uAth and connects to the first
 * server; the OnConnect callback then uses m_uAth to join or reconnect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FireHallPanel : UIPanel
{
    /// <summary>
    /// Number of red-packet entry points; Awake builds one for each child EnterPoint0 to
    /// EnterPoint3, and FireHallMode walks the same range.
    /// </summary>
    private const int m_nEnterCount = 4;
    /// <summary>
    /// Set in Awake, so Instance() returns null until the panel object has woken.
    /// </summary>
    static FireHallPanel m_instance;

    /// <summary>
    /// 0 selects survival mode and 1 the red-packet hall. Only RefreshData sets it, and Refresh and
    /// Update read it; any other value shows nothing.
    /// </summary>
    int m_nCurModel;
    Toggle m_tgModel1;
    Toggle m_tgModel2;
    Transform m_tfSurvialPanel;
    Transform m_tfFireHallPanel;
    Transform container3;

    /// <summary>
    /// Cost type and amount for the survival entry, copied from the money-war table in SurvialMode
    /// and checked by the survival button's click handler: type 1 checks Money, 2 checks Gold and
    /// anything else checks Token.
    /// </summary>
    int m_costtype;
    int m_cost;
    Image m_img;
    Button m_btnShengCun;
    Transform m_tfLockFlag;
    /// <summary>
    /// Balance picked by cost type at click time and compared against m_cost.
    /// </summary>
    int m_tempCost;
    Text m_textTime;
    Text m_goldTime;
    Text m_goldCount;

    /// <summary>
    /// Icon names indexed by cost type minus one, so cost type 1 loads the first entry and 4 the
    /// last; setSubIcon depends on types staying within 1 to 4.
    /// </summary>
    string[] m_arrayImg = new string[] { "image_17", "image_18", "image_13", "image_89" };

    Text m_textTiyan;

    Text m_textMoney;
    Text m_textGold;
    Text m_textToken;

    /// <summary>
    /// Room id to join: OnClickEnter or JoinRoom sets it before connecting, and the OnConnect
    /// callback reads it later.
    /// </summary>
    ushort m_uAth;

    /// <summary>
    /// UI handles for one red-packet entry; nID is its zero-based slot, which maps to activity and
    /// table id nID + 1.
    /// </summary>
    class EnterPoint
    {
        public Button btnEnter;
        public Transform tfLockFlag;
        public Text textInfo;
        public Text textOpenInfo;
        public int nID;
        public Image imgGoldIcon;
        public Image ticketIcon;
        public Text textDiamondNum;
        public Text textTicket;
        public Text timeText;
    }
    List<EnterPoint> m_listEnterPoint = new List<EnterPoint>();

    public static FireHallPanel Instance()
    {
        return m_instance;
    }

    void Start()
    {
        GameDefine.UIScreenReset(this.transform);

        // Redraws the panel when fire-hall data arrives after RequestFireData; OnDestroy removes
        // the handler again so the manager stops calling into a destroyed panel.
        FireHallMgr.Instance().m_eventDataChange += Refresh;
    }

    void OnDestroy()
    {
        FireHallMgr.Instance().m_eventDataChange -= Refresh;
    }

    void Awake()
    {
        m_instance = this;

        m_textMoney = this.transform.Find("MoneyInfo/Money/Text").GetComponent<Text>();
        m_textGold = this.transform.Find("MoneyInfo/Gold/Text").GetComponent<Text>();
        m_textToken = this.transform.Find("MoneyInfo/Token/Text").GetComponent<Text>();

        Button btnAddMoney = this.transform.Find("MoneyInfo/Money/AddButton").GetComponent<Button>();
        btnAddMoney.onClick.AddListener(() =>
        {
            return;
        });

        Button btnAddGold = this.transform.Find("MoneyInfo/Gold/AddButton").GetComponent<Button>();
        btnAddGold.onClick.AddListener(() =>
        {
            BuyGoldPanel.Instance().SetEnable(true);
        });

        Button btnAddToken = this.transform.Find("MoneyInfo/Token/AddButton").GetComponent<Button>();
        btnAddToken.onClick.AddListener(() =>
        {
        });

        m_textTime = this.transform.Find("Containers/SurvialMode/EnterPoint0/timeText").GetComponent<Text>();
        m_goldTime = this.transform.Find("Containers/SurvialMode/EnterPoint0/Text").GetComponent<Text>();
        m_img = this.transform.Find("Containers/SurvialMode/EnterPoint0/Text/icon").GetComponent<Image>();
        m_goldCount = this.transform.Find("Containers/SurvialMode/EnterPoint0/Text/productCount").GetComponent<Text>();
        m_tfSurvialPanel = this.transform.Find("Containers/SurvialMode");
        m_tfFireHallPanel = this.transform.Find("Containers/FireHallMode");
        container3 = this.transform.Find("Containers/Container2");

        m_tgModel1 = this.transform.Find("CtrModel/Toggle0").GetComponent<Toggle>();
        // The mode toggles stay hidden, so the mode is set only through RefreshData.
        m_tgModel1.gameObject.SetActive(false);

        m_tgModel2 = this.transform.Find("CtrModel/Toggle1").GetComponent<Toggle>();
        m_tgModel2.gameObject.SetActive(false);

        Button btnClose = this.transform.Find("ButtonBack").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });

        Button btnTiyanTip = this.transform.Find("Containers/SurvialMode/btn_tip").GetComponent<Button>();
        btnTiyanTip.onClick.AddListener(() =>
        {
        });

        m_btnShengCun = this.transform.Find("Containers/SurvialMode/EnterPoint0/Button").GetComponent<Button>();
        m_tfLockFlag = this.transform.Find("Containers/SurvialMode/EnterPoint0/Button/LockFlag");
        // Survival entry: picks the balance that matches m_costtype, then checks the activity
        // window against the server timestamp at click time. Inside the window, a large enough
        // balance joins the room; otherwise a notice is chosen by cost type, and types outside 1
        // to 3 show none.
        m_btnShengCun.onClick.AddListener(() =>
        {
            FireActivety fireActivety = FireHallMgr.Instance().GetDataWithModel(GameDefine.ROOMTYPE_SHENGCUN, 0);
            System.DateTime time = System.DateTime.Today;
            string time1 = time.ToLongDateString();
            // Passes today's date, formatted with the device culture's long date pattern, to
            // SetGuide0 before any cost check.
            FireHallMgr.Instance().SetGuide0(time1);
            if (m_costtype == 1)
            {
                m_tempCost = AccountInfoMgr.Instance().Money;
            }
            else if (m_costtype == 2)
            {
                m_tempCost = AccountInfoMgr.Instance().Gold;
            }
            else
            {
                m_tempCost = AccountInfoMgr.Instance().Token;
            }

            // Both bounds are inclusive: a timestamp equal to uStartTime or uEndTime still counts
            // as open.
            if (TimeSynchronization.ServerTimestamp >= fireActivety.uStartTime && TimeSynchronization.ServerTimestamp <= fireActivety.uEndTime)
            {
                if (m_tempCost >= m_cost)
                {
                    JoinRoom();
                }
                else
                {
                    if (m_costtype == 1)
                    {
                        NoticeMgr.Instance().Notice(103);
                    }
                    if (m_costtype == 2)
                    {
                        NoticeMgr.Instance().Notice(102);
                    }
                    if(m_costtype ==  3)
                    {
                        NoticeMgr.Instance().Notice(104);
                    }
                }
            }
            else
            {
                NoticeMgr.Instance().Notice(5006);
                return;
            }
        });
        m_textTiyan = this.transform.Find("Containers/FireHallMode/TiYan/Text").GetComponent<Text>();

        // ep is declared inside the loop, so each listener captures its own entry and reports its
        // own nID rather than a shared loop value.
        for (int i = 0; i < m_nEnterCount; ++i)
        {
            EnterPoint ep = new EnterPoint();
            ep.nID = i;
            ep.btnEnter = this.transform.Find("Containers/FireHallMode/EnterPoint" + i + "/Button").GetComponent<Button>();
            ep.btnEnter.onClick.AddListener(() =>
            {
                OnClickEnter(ep.nID);
            });

            ep.textOpenInfo = this.transform.Find("Containers/FireHallMode/EnterPoint" + i + "/SubTitle").GetComponent<Text>();
            ep.textInfo = this.transform.Find("Containers/FireHallMode/EnterPoint" + i + "/Text").GetComponent<Text>();
            ep.imgGoldIcon = this.transform.Find("Containers/FireHallMode/EnterPoint" + i + "/Text/DiamondIcon").GetComponent<Image>();
            ep.textDiamondNum = this.transform.Find("Containers/FireHallMode/EnterPoint" + i + "/Text/DiamondIcon/Number").GetComponent<UnityEngine.UI.Text>();
            ep.textTicket = this.transform.Find("Containers/FireHallMode/EnterPoint" + i + "/Text/Ticket").GetComponent<UnityEngine.UI.Text>();
            ep.ticketIcon = this.transform.Find("Containers/FireHallMode/EnterPoint" + i + "/Text/Ticket/TicketIcon").GetComponent<Image>();
            ep.tfLockFlag = this.transform.Find("Containers/FireHallMode/EnterPoint" + i + "/LockFlag");
            ep.timeText = this.transform.Find("Containers/FireHallMode/EnterPoint" + i + "/timeText").GetComponent<Text>();
            m_listEnterPoint.Add(ep);

        }
        Button btnChestNum = this.transform.Find("Containers/FireHallMode/ButtonRedPacket").GetComponent<Button>();
        btnChestNum.onClick.AddListener(OnViewMyRedPacket);
    }

    void OnViewMyRedPacket()
    {
        MyHongBaoPanel.Instance().SetEnable(true);

    }
    /// <summary>
    /// Callback passed to ConnectServer. On failure it returns to the hall state, swaps the loading
    /// panel back for the hall panel and shows a notice. On success, an empty JoinRoomKey means a
    /// fresh join of room m_uAth; a non-empty key switches straight to the game state and asks to
    /// reconnect to the existing room.
    /// </summary>
    void OnConnect(bool bConnect)
    {
        if (!bConnect)
        {
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);

            GameLoadingPanel.Instance().SetEnable(false);
            HallPanel.Instance().SetEnable(true);

            NoticeMgr.Instance().Notice(5008);
            return;
        }

        if (AccountInfoMgr.Instance().JoinRoomKey == string.Empty)
        {
            ServerMsgMgr.Instance().JoinRoom(m_uAth);
        }
        else
        {
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Game);
            ServerMsgMgr.Instance().ReconnectRoom(true);
        }
    }
    void Update()
    {

        // Runs only while the panel object is active; the mode then decides which buttons are
        // locked.
        if (this.gameObject.activeSelf)
        {
            if (m_nCurModel == 0)
            {
                FireActivety fireActivety = FireHallMgr.Instance().GetDataWithModel(GameDefine.ROOMTYPE_SHENGCUN, 0);
                if (fireActivety == null)
                {
                    return;
                }
                if ((TimeSynchronization.ServerTimestamp >= fireActivety.uStartTime) && (TimeSynchronization.ServerTimestamp <= fireActivety.uEndTime))
                {
                    m_btnShengCun.interactable = true;
                    m_tfLockFlag.gameObject.SetActive(false);
                }
                else
                {
                    m_btnShengCun.interactable = false;
                    m_tfLockFlag.gameObject.SetActive(true);
                }
            }
            else if (m_nCurModel == 1)
            {

                // Slot i reads activity id i + 1. A missing activity returns out of Update, so
                // later slots keep their previous state for that frame. Inside the window, a slot
                // unlocks only if its table row has isactive 1 and is otherwise left as it was;
                // outside the window it is always locked.
                for (int i = 0; i < m_listEnterPoint.Count; ++i)
                {
                    FireActivety fireActivety = FireHallMgr.Instance().GetDataWithModel(GameDefine.ROOMTYPE_HONGBAO, (ushort)(i + 1));
                    if (fireActivety == null)
                    {
                        return;
                    }

                    if ((TimeSynchronization.ServerTimestamp >= fireActivety.uStartTime) && (TimeSynchronization.ServerTimestamp <= fireActivety.uEndTime))
                    {
                        Protofirehall fire = Singleton<ProtoManager>.instance.ProtoFireHallTable.get(i + 1);
                        if (fire.isactive == 1)
                        {
                            m_listEnterPoint[i].btnEnter.interactable = true;
                            m_listEnterPoint[i].tfLockFlag.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        m_listEnterPoint[i].btnEnter.interactable = false;
                        m_listEnterPoint[i].tfLockFlag.gameObject.SetActive(true);
                    }  
                }
            }
        }
    }

    /// <summary>
    /// nID is the slot index, so table row nID + 1 is used. A row priced in vouchers is entered
    /// with item 4 when enough are held; otherwise Gold must cover cost. For example, usevoucher 1
    /// with zero items and Gold 500 against cost 300 still enters by gold. When neither check
    /// passes, only a notice is shown.
    /// </summary>
    void OnClickEnter(int nID)
    {
        Protofirehall fire = Singleton<ProtoManager>.instance.ProtoFireHallTable.get(nID + 1);
        if (fire != null)
        {
            if (fire.isactive == 1)
            {
                bool bEnter = false;
                if (fire.usevoucher > 0 && ItemsMgr.Instance().GetItemCount(4) >= fire.usevoucher)
                {
                    //优先使用入场卷
                    bEnter = true;
                }
                else if (AccountInfoMgr.Instance().Gold >= fire.cost)
                {
                    //使用金币入场
                    bEnter = true;
                }

                if (!bEnter)
                {
                    NoticeMgr.Instance().Notice(102);
                    return;
                }

                // m_uAth and RoomType must be set before ConnectServer, because OnConnect reads
                // m_uAth to join.
                m_uAth = (ushort)fire.id;
                AccountInfoMgr.Instance().RoomType = GameDefine.ROOMTYPE_HONGBAO;

                if (NetManager.Instance().OnLineState == GameDefine.eNetState.eNetState_NoStart)
                {
                    ServerMsgMgr.Instance().DisConnectActive(8);
                }

                // Always connects to the first entry of ServerList; an empty list throws here.
                msg_class.server tempServer = ServerMsgMgr.Instance().ServerList[0];
                ServerMsgMgr.Instance().ConnectServer(tempServer.serverip, tempServer.port, OnConnect);
                GameLoadingPanel.Instance().SetEnable(true);
                SetEnable(false);
                HallPanel.Instance().SetEnable(false);
            }
            else
            {
                NoticeMgr.Instance().Notice(5004);
            }
        }       
    }

    /// <summary>
    /// Opening requests fresh data and redraws at once from whatever FireHallMgr already holds,
    /// then redraws again when m_eventDataChange fires. The money listener is added on open and
    /// removed on close, so the balance texts update only while the panel is shown.
    /// </summary>
    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            FireHallMgr.Instance().RequestFireData();

            Refresh();

            AccountInfoMgr.Instance().m_eventMoneyChange += RefreshMoney;
            RefreshMoney();
        }
        else
        {
            AccountInfoMgr.Instance().m_eventMoneyChange -= RefreshMoney;
        }
    }

    void RefreshMoney()
    {
        m_textMoney.text = AccountInfoMgr.Instance().Money.ToString();
        m_textGold.text = AccountInfoMgr.Instance().Gold.ToString();
        m_textToken.text = AccountInfoMgr.Instance().Token.ToString();
    }

    /// <summary>
    /// Stores the mode even when the panel does not open. Mode 0 always opens the panel; mode 1
    /// opens it only when ProtoManager's FireHall flag is true and otherwise shows a notice and
    /// does not open it.
    /// </summary>
    public void RefreshData(int modelType)
    {
        m_nCurModel = modelType;

        if (m_nCurModel == 0)
        {
            SetEnable(true);
        }

        //火拼
        if (m_nCurModel == 1)
        {

            if (Singleton<ProtoManager>.instance.FireHall != true)
            {
                NoticeMgr.Instance().Notice(5001);
            }
            else
            {
                SetEnable(true);
            }
        }

    }
    /// <summary>
    /// Shows the container for the current mode and fills it; Container2 stays hidden in both
    /// modes, and any other mode value changes nothing.
    /// </summary>
    void Refresh()
    {
        switch (m_nCurModel)
        {
            case 0:
                m_tfSurvialPanel.gameObject.SetActive(true);
                m_tfFireHallPanel.gameObject.SetActive(false);
                container3.gameObject.SetActive(false);
                SurvialMode();
                break;
            case 1:
                m_tfSurvialPanel.gameObject.SetActive(false);
                m_tfFireHallPanel.gameObject.SetActive(true);
                container3.gameObject.SetActive(false);
                FireHallMode();
                break;
               
            default:
                break;
        }
    }

    //　火拼大厅
    void FireHallMode()
    {
        // Stops at the first missing activity, which also skips the ticket count update below. The
        // voucher line is shown only on slot 0, even when other rows use vouchers. Inactive rows
        // hide the cost text and the time and show textOpenInfo with a fixed message instead.
        for (int i = 0; i < m_nEnterCount; ++i)
        {
            FireActivety fireActivety = FireHallMgr.Instance().GetDataWithModel(GameDefine.ROOMTYPE_HONGBAO, (ushort)(i + 1));
            if (fireActivety == null)
            {
                return;
            }

            m_listEnterPoint[i].timeText.text = StrTimeInfo(fireActivety);

            string tempInfo = string.Empty;
            Protofirehall fire = Singleton<ProtoManager>.instance.ProtoFireHallTable.get(i + 1);
            if (fire != null)
            {
                tempInfo = "消耗";
                if (fire.usevoucher > 0)
                {
                    m_listEnterPoint[i].textInfo.gameObject.SetActive(true);
                    m_listEnterPoint[i].textOpenInfo.gameObject.SetActive(false);
                    m_listEnterPoint[i].textTicket.gameObject.SetActive((i == 0) ? true : false );
                    m_listEnterPoint[i].textTicket.text = "(优先消耗";
                    setSubIcon(4, m_listEnterPoint[i].ticketIcon);
                }
                else
                {
                    m_listEnterPoint[i].textTicket.gameObject.SetActive(false);
                }

                if (fire.isactive == 1)
                {
                    m_listEnterPoint[i].imgGoldIcon.gameObject.SetActive(true);
                    m_listEnterPoint[i].btnEnter.interactable = true;
                    m_listEnterPoint[i].timeText.gameObject.SetActive(true);
                    m_listEnterPoint[i].textInfo.text = tempInfo;
                    // Uses the cost type 2 icon, which matches the Gold check in OnClickEnter.
                    setSubIcon(2, m_listEnterPoint[i].imgGoldIcon);
                    m_listEnterPoint[i].textDiamondNum.text = "x" + fire.cost.ToString();
                }
                else
                {
                    m_listEnterPoint[i].textInfo.gameObject.SetActive(false);
                    m_listEnterPoint[i].textOpenInfo.gameObject.SetActive(true);
                    m_listEnterPoint[i].btnEnter.interactable = false;
                    m_listEnterPoint[i].timeText.gameObject.SetActive(false);
                    m_listEnterPoint[i].textOpenInfo.text = "暂未开放";
                }
            }
           
        }
        // Shows the held count of item 4, the same item OnClickEnter checks first.
        int tempTicketCnt = ItemsMgr.Instance().GetItemCount(4);
        m_textTiyan.text = tempTicketCnt.ToString();
    }

    //　生存模式
    void SurvialMode()
    {
        // Reads activity 0 of the survival room type, then takes its cost from the money-war table
        // row with the activity's uID; the m_costtype and m_cost set here are what the click
        // handler checks.
        FireActivety fireActivety = FireHallMgr.Instance().GetDataWithModel(GameDefine.ROOMTYPE_SHENGCUN, 0);
        if (fireActivety == null)
        {
            return;
        }

        m_textTime.text = StrTimeInfo(fireActivety);

        Protomoneywar fire = Singleton<ProtoManager>.instance.ProtoMoneyWarTable.get(fireActivety.uID);

        m_costtype = fire.costtype;
        m_cost = fire.cost;
        setSubIcon(m_costtype, m_img);
        string goldCount = m_cost.ToString();
        string str = "入场消耗 ";
        m_goldCount.text = goldCount;
        m_goldTime.text = str;
    }

    //　设置子图标

    void setSubIcon(int costType, Image icon)
    {
        // The load is asynchronous: the callback sets the sprite once the texture loads, so the
        // icon keeps its old sprite until then. A costType outside 1 to 4 indexes past the array
        // and throws.
        ResLoadMgr.Instance().LoadRes(m_arrayImg[costType - 1], BundleResType.BundleResType_Icon, (oo) =>
        {
            Texture2D tex = oo.m_resObj as Texture2D;
            if (tex != null)
            {
                // The sprite spans the whole texture and has a centred pivot.
                Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                icon.sprite = sprite;
            }
        });
    }

    /// <summary>
    /// Treats d as seconds since the Unix epoch: the epoch is moved into the device's local time
    /// zone and d seconds are added. StrTimeInfo uses only the hour, minute and second of the
    /// result.
    /// </summary>
    public DateTime ConverIntDataTime(uint d)
    {

        DateTime dt = DateTime.MinValue;
        dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0)).AddSeconds(d);
        return dt;

    }

	/// <summary>
	/// Survival counterpart of OnClickEnter's connect path: it stores the activity uID in m_uAth
	/// and sets the room type before connecting, so OnConnect joins that room.
	/// </summary>
	void JoinRoom()
    {
        FireActivety fire = FireHallMgr.Instance().GetDataWithModel(GameDefine.ROOMTYPE_SHENGCUN, 0);

        m_uAth = fire.uID;
        AccountInfoMgr.Instance().RoomType = GameDefine.ROOMTYPE_SHENGCUN;

        if (NetManager.Instance().OnLineState == GameDefine.eNetState.eNetState_NoStart)
        {
            ServerMsgMgr.Instance().DisConnectActive(8);
        }

        msg_class.server tempServer = ServerMsgMgr.Instance().ServerList[0];
        ServerMsgMgr.Instance().ConnectServer(tempServer.serverip, tempServer.port, OnConnect);

        GameLoadingPanel.Instance().SetEnable(true);
        HallPanel.Instance().SetEnable(false);
        SetEnable(false);
    }

    /// <summary>
    /// Builds the daily opening text from the time of day only. For example, 22:00:00 to 02:00:00
    /// gives endHour 2, which is less than startHour 22, so the next-day form is used. Only hours
    /// are compared, so 10:30 to 10:10 keeps the same-day form. Identical start and end times
    /// replace the text with the all-day message.
    /// </summary>
    string StrTimeInfo(FireActivety fa)
    {
        int startHour = ConverIntDataTime(fa.uStartTime).Hour;
        int endHour = ConverIntDataTime(fa.uEndTime).Hour;
        int startM = ConverIntDataTime(fa.uStartTime).Minute;
        int endM = ConverIntDataTime(fa.uEndTime).Minute;
        int startS = ConverIntDataTime(fa.uStartTime).Second;
        int endS = ConverIntDataTime(fa.uEndTime).Second;
        string str = string.Format("每日{0:d2}:{1:d2}:{2:d2} 至 {3:d2}:{4:d2}:{5:d2}", startHour, startM, startS, endHour, endM, endS);
        if (endHour < startHour)
        {
            str = string.Format("每日{0:d2}:{1:d2}:{2:d2} 至 次日{3:d2}:{4:d2}:{5:d2}", startHour, startM, startS, endHour, endM, endS);
        }
        if (startHour == endHour && startM == endM && startS == endS)
        {
            str = "全天开放";
        }
        return str;
    }

}
