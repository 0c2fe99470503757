/*
 * Fills one skin card in a grid with its name, price and matching currency icon, beauty score, an
 * icon loaded asynchronously, and status flags. SetData stores the Protoskin, re-registers a
 * red-dot notice checked by CheckPifuNotice and cancels any running sale countdown. It then calls
 * RefreshData, which ends in RefreshFlag. RefreshFlag hides the ownership flags and branches on
 * ownership. Owned cards show evolution progress and used markers. Unowned cards show synthesis
 * progress or the buy button, plus linked time-limited skin info. RefreshMallFlag then adds
 * discount, limited-sale and out-of-print state. Clicking the card, or the buy button when the
 * balance suffices, opens ChildPifuPanel with the same data.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PiFuContainer : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Cell width, cell height and columns per row, used only by SetIndexPos to place the card.
    /// </summary>
    const int m_nWidth = 450;
    const int m_nHeight = 530;
    const int m_nColNum = 4;

    Transform m_tfUsedFlag = null;
    Transform m_tfHasFlag = null;

    Transform m_tfOutPrintFlag = null;
    Text m_textDescribe = null;

    Transform m_tfExchangeFlag = null;

    Transform m_tfProgress = null;
    Text m_textProgress = null;
    Image m_imgProgressFilled = null;

    Image m_Icon = null;

    Text m_textName = null;
    Text m_textPrice = null;

    Text m_textFaceScore = null;

    private Transform m_tfDiscountFlag = null;
    private Transform m_tfDiscountCtrl = null;
    private Text      m_textDiscountPrice = null; 
    private Transform m_tfLimitSaleFlag = null;
    private Transform m_tfLimitTimeFlag = null;
    private Text      m_textSaleTime = null;
    private Text      m_textLifeTime = null;
    /// <summary>
    /// ID of the repeating sale-countdown timer, or 0 when none runs; SetData and OnDisable remove
    /// it.
    /// </summary>
    private int       m_nSaleTimer = 0;

    Transform m_tfMoney1 = null;
    Transform m_tfMoney2 = null;
    Transform m_tfMoney3 = null;

    Button m_btnDo = null;
    private Protoskin m_data;

    /// <summary>
    /// Focus notice ID from FocusMgr, or 0 when none is registered.
    /// </summary>
    uint m_uNoticeID = 0;

    void Awake()
    {
        // Every lookup assumes this exact prefab hierarchy; Find returns null for a missing path
        // and the following member access throws.
        m_Icon = this.transform.FindChild("Iconbg/Icon").GetComponent<Image>();
        m_textName = this.transform.FindChild("Name").GetComponent<Text>();

        m_btnDo = this.transform.FindChild("Button").GetComponent<Button>();
        m_btnDo.onClick.AddListener(OnClickButton);
        m_textPrice = this.transform.FindChild("Button/Price").GetComponent<Text>();


        // Flags start hidden, and RefreshFlag decides which to show.
        m_tfUsedFlag = this.transform.FindChild("UseFlag");
        m_tfUsedFlag.gameObject.SetActive(false);

        m_tfHasFlag = this.transform.FindChild("HasFlag");
        m_tfHasFlag.gameObject.SetActive(false);

        m_tfExchangeFlag = this.transform.FindChild("ExChangeFlag");
        m_tfExchangeFlag.gameObject.SetActive(false);

        m_tfOutPrintFlag = this.transform.Find("OutPrintCtrl");
        m_tfOutPrintFlag.gameObject.SetActive(false);
        m_textDescribe = m_tfOutPrintFlag.Find("Text").GetComponent<Text>();

        m_tfProgress = this.transform.FindChild("Progress");
        m_tfProgress.gameObject.SetActive(false);

        m_imgProgressFilled = this.transform.FindChild("Progress/Filled").GetComponent<Image>();
        m_textProgress = this.transform.FindChild("Progress/Text").GetComponent<Text>();

        m_tfMoney1 = this.transform.FindChild("Button/Image1");
        m_tfMoney2 = this.transform.FindChild("Button/Image2");
        m_tfMoney3 = this.transform.FindChild("Button/Image3");

        m_tfLimitTimeFlag = this.transform.Find("LimitTimeFlag");
        m_textLifeTime    = this.transform.Find("LifeTime").GetComponent<Text>();

        m_tfLimitSaleFlag = this.transform.Find("LimitSaleFlag");
        m_textSaleTime    = this.transform.Find("SaleTime").GetComponent<Text>();

        m_textFaceScore = this.transform.Find("FaceScore/Text").GetComponent<Text>();

        m_tfDiscountFlag    = this.transform.Find("DiscountFlag");
        m_tfDiscountCtrl    = this.transform.Find("DiscountCtrl");
        m_textDiscountPrice = this.transform.Find("DiscountCtrl/Text").GetComponent<Text>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Red dot when an unowned skin can be synthesized or an owned skin can be evolved; ownership
    /// gates each check, and a card with no data never shows it.
    /// </summary>
    bool CheckPifuNotice()
    {
        if (m_data == null)
        {
            return false;
        }

        // 判断是否可以合成 
        bool synthesis = ItemsMgr.Instance().CanSynthsisItem(m_data.id);

        // 是否获得
        if (AccountInfoMgr.Instance().IsHasSkin((ushort)m_data.id))
        {
            synthesis = false;
        }

        // 判断是否可以进化
        bool evolution = ItemsMgr.Instance().CanEvolutionItem(m_data.id);

        // 是否获得
        if (!AccountInfoMgr.Instance().IsHasSkin((ushort)m_data.id))
        {
            evolution = false;
        }

        return synthesis || evolution;
    }

    public void SetData(Protoskin data)
    {
        m_data = data;

        // The previous notice is dropped first, so rebinding a reused card leaves only one
        // registration.
        if (m_uNoticeID != 0)
        {
            FocusMgr.Instance().RemoveFocusNotice(m_uNoticeID);
            m_uNoticeID = 0;
        }

        m_uNoticeID = FocusMgr.Instance().RegisterFocusNotice(this.transform.Find("FocusTag"), new FunctionCheck(CheckPifuNotice), FocusType.eFocusType_RedDot);

        // Stops the previous skin's countdown before RefreshMallFlag may start a new one.
        if (m_nSaleTimer != 0)
        {
            Timer.Instance().RemoveTimer(m_nSaleTimer);
            m_nSaleTimer = 0;
        }

        RefreshData();
    }

    void RefreshMoneyTag()
    {
        m_tfMoney1.gameObject.SetActive(false);
        m_tfMoney2.gameObject.SetActive(false);
        m_tfMoney3.gameObject.SetActive(false);

        // moneytype 1, 2 and 3 show Image1, Image2 and Image3; any other value leaves all three
        // hidden.
        switch (m_data.moneytype)
        {
            case 1:
                m_tfMoney1.gameObject.SetActive(true);
                break;
            case 2:
                m_tfMoney2.gameObject.SetActive(true);
                break;
            case 3:
                m_tfMoney3.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Remaining minutes of the linked time-limited skin. A start time of 0 shows the full
    /// limit_time. Otherwise, with limit 60 and a start 150 s ago, 2 whole minutes have passed and
    /// the text reads 58.
    /// </summary>
    void CalculateLeftTime()
    {
        Protoskin skinData = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_data.time_skinid);

        uint startSecond = TimerSkinMgr.Instance().GetStartTime(skinData.id);
        if (startSecond == 0)
        {
            this.m_textLifeTime.text = skinData.limit_time + "分钟";
        }
        else
        {
            uint curSecond = 0;
            // Elapsed time stays 0 if server time has not passed the start, so the unsigned
            // subtraction cannot wrap.
            if (TimeSynchronization.ServerTimestamp > startSecond)
            {
                curSecond = (uint)TimeSynchronization.ServerTimestamp - startSecond;
            }
            curSecond /= 60;
            // Elapsed time beyond the limit shows 0 instead of subtracting into a negative.
            if (curSecond > skinData.limit_time)
            {
                this.m_textLifeTime.text = "0分钟";
            }
            else
            {
                this.m_textLifeTime.text = System.String.Format("{0}分钟", skinData.limit_time - curSecond);
            }
           
        }
    }

    /// <summary>
    /// Countdown text for a limited sale, shown only once it has expired, as days, hours, or mm:ss
    /// under one hour.
    /// </summary>
    void CalculateSaleTime()
    {
        int mallID = MallMgr.Instance().GetMallIDWithItemID(m_data.id);
        SaleProduct saleInfo = MallMgr.Instance().GetSaleProduct(mallID);
        uint leftSeconds = 0;
        if (saleInfo.timeEnd > TimeSynchronization.ServerTimestamp)
        {
            leftSeconds = saleInfo.timeEnd - (uint)TimeSynchronization.ServerTimestamp;
        }
        else
        {
            m_textSaleTime.text = "已过期";
            return;
        }

        // 90061 s gives 25 hours and 1 day, shown as days; 3599 s gives "59:59"; 7200 s gives "02"
        // hours.
        uint hours = (leftSeconds / 3600);
        uint days = hours / 24;
        uint minute = (leftSeconds / 60) % 60;
        uint second = (leftSeconds) % 60;
        if (days > 0)
        {
            m_textSaleTime.text = string.Format("{0}天", days);
        }
        else if (leftSeconds < 3600)
        {
            m_textSaleTime.text = string.Format("{0:d2}:{1:d2}", minute, second);
        }
        else
        {
            m_textSaleTime.text = string.Format("{0:d2}小时", hours);
        }
    }

    void RefreshTempTime()
    {
        // time_skinid 0 means the skin has no linked time-limited version.
        int limitSkinID = m_data.time_skinid;
        if (limitSkinID == 0)
        {
            this.m_tfLimitTimeFlag.gameObject.SetActive(false);
            this.m_textLifeTime.gameObject.SetActive(false);
            return;
        }

        // Flag and remaining time appear only while the player owns the linked skin.
        if (AccountInfoMgr.Instance().IsHasSkin(limitSkinID))
        {
            this.m_tfLimitTimeFlag.gameObject.SetActive(true);
            this.m_textLifeTime.gameObject.SetActive(true);
            CalculateLeftTime();
        }
        else
        {
            this.m_tfLimitTimeFlag.gameObject.SetActive(false);
            this.m_textLifeTime.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Mall flags are reset on every call, and an owned skin keeps them all hidden. Discount and
    /// limited sale can show together. Out-of-print is checked only when the item is not a
    /// time-limited sale.
    /// </summary>
    void RefreshMallFlag()
    {
        m_tfOutPrintFlag.gameObject.SetActive(false);
        this.m_tfDiscountFlag.gameObject.SetActive(false);
        this.m_tfDiscountCtrl.gameObject.SetActive(false);
        this.m_tfLimitSaleFlag.gameObject.SetActive(false);
        this.m_textSaleTime.gameObject.SetActive(false);

        if (AccountInfoMgr.Instance().IsHasSkin(m_data.id))
        {
            return;
        }

        // notsale 1 marks the skin as out of print regardless of mall state, so buy, exchange and
        // progress are hidden.
        if (m_data.notsale == 1)
        {
            m_tfOutPrintFlag.gameObject.SetActive(true);
            m_textDescribe.text = m_data.describe; 
            m_btnDo.gameObject.SetActive(false);
            this.m_tfExchangeFlag.gameObject.SetActive(false);
            this.m_tfProgress.gameObject.SetActive(false);
            return;
        }

        
        int mallID = MallMgr.Instance().GetMallIDWithItemID(m_data.id);
        // A mall ID of 0 means the item is not sold in the mall, so no sale flags apply.
        if (mallID == 0) {
            return;
        }

        if (MallMgr.Instance().IsDiscountValued(mallID))
        {
            this.m_tfDiscountFlag.gameObject.SetActive(true);
            this.m_tfDiscountCtrl.gameObject.SetActive(true);
            this.m_textDiscountPrice.text = MallMgr.Instance().GetSaleProduct(mallID).money.ToString();
        }

        if (MallMgr.Instance().IsTimeLimitAndValued(mallID))
        {
            this.m_tfLimitSaleFlag.gameObject.SetActive(true);
            this.m_textSaleTime.gameObject.SetActive(true);
            CalculateSaleTime();
            // Repeats every second to keep the countdown current. The ID is kept so SetData and
            // OnDisable can remove the timer.
            m_nSaleTimer = Timer.Instance().AddTimer(1.0f, true, () =>
            {
                CalculateSaleTime();
            }, eTimerType.eTimerType_InHall);
        }
        else if (MallMgr.Instance().IsOutPrint(mallID))
        {
            m_tfOutPrintFlag.gameObject.SetActive(true);
            m_textDescribe.text = m_data.describe;
            m_btnDo.gameObject.SetActive(false);
            this.m_tfExchangeFlag.gameObject.SetActive(false);
            this.m_tfProgress.gameObject.SetActive(false);
        }
    }

    void RefreshData()
    {
        m_textName.text = m_data.name;

        RefreshMoneyTag();
        m_textPrice.text = m_data.price.ToString();
        m_textFaceScore.text = m_data.beautiful.ToString();
        
        // The icon arrives in a callback; only a Texture2D result becomes a sprite, spanning the
        // whole texture with a centred pivot.
        ResLoadMgr.Instance().LoadRes(m_data.icon, BundleResType.BundleResType_Icon, delegate(BundleRes br)
        {
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }
            m_Icon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });

        RefreshFlag();
    }

    /// <summary>
    /// Evolution totals summed over every required item. Needs of 10 and 5 with holdings of 4 and 5
    /// give "9/15" and a fill of 0.6. tid -1 shows "MAX" with a full bar, and a missing entry
    /// changes nothing.
    /// </summary>
    void SetEvolutionProgress()
    {
        Protoevolution tempData = EvolutionMgr.Instance().GetEvolutionInfo(m_data.id);
        int needNum = 0;
        int hasNum = 0;

        if (tempData != null)
        {
            if (tempData.tid == -1)
            {
                m_textProgress.text = "MAX";
                m_imgProgressFilled.fillAmount = 1;
                return;
            }

            for (int i = 0; i < tempData.needsid.Count; i++)
            {
                needNum += tempData.needsnum[i];
                hasNum += ItemsMgr.Instance().GetItemCount(tempData.needsid[i]);
            }

            m_textProgress.text = System.String.Format("{0:D}/{1:D}", hasNum, needNum);

            if (needNum != 0)
            {
                m_imgProgressFilled.fillAmount = (float)hasNum / (float)needNum;
            }
            else
            {
                m_imgProgressFilled.fillAmount = 0.0f;
            }
        }
    }

    /// <summary>
    /// Same totals for the synthesis recipe; a total need of 0 leaves the bar empty rather than
    /// dividing by zero.
    /// </summary>
    void SetSynthesisProgress()
    {
        Protosynthesis tempData = SynthesisMgr.Instance().GetSynthesisInfo(m_data.id);
        int needNum = 0;
        int hasNum = 0;

        if (m_data != null)
        {
            for (int i = 0; i < tempData.needsid.Count; i++)
            {
                needNum += tempData.needsnum[i];
                hasNum += ItemsMgr.Instance().GetItemCount(tempData.needsid[i]);
            }
        }

        m_textProgress.text = System.String.Format("{0:D}/{1:D}", hasNum, needNum);

        if (needNum != 0)
        {
            m_imgProgressFilled.fillAmount = (float)hasNum / (float)needNum;
        }
        else
        {
            m_imgProgressFilled.fillAmount = 0.0f;
        }
    }

    /// <summary>
    /// Checks the balance of the skin's currency and shows the matching notice when short. Other
    /// currency types skip the check and open the panel directly.
    /// </summary>
    void OnClickButton()
    {
        if (m_data.moneytype == 1)
        {
            if (AccountInfoMgr.Instance().Money < m_data.price)
            {
                NoticeMgr.Instance().Notice((int)eNoticeMsgID.eNoticeStringType_MoneyNotEnough);
                return;
            }
        }
        else if (m_data.moneytype == 2)
        {
            if (AccountInfoMgr.Instance().Gold < m_data.price)
            {
                NoticeMgr.Instance().Notice((int)eNoticeMsgID.eNoticeStringType_GoldNotEnough);
                return;
            }
        }
        else if (m_data.moneytype == 3)
        {
            if (AccountInfoMgr.Instance().Token < m_data.price)
            {
                NoticeMgr.Instance().Notice((int)eNoticeMsgID.eNoticeStringType_TokenNotEnough);
                return;
            }
        }
        ChildPifuPanel.Instance().SetEnable(true);
        ChildPifuPanel.Instance().SetData(m_data);
    }

    /// <summary>
    /// Stops the countdown while the card is hidden; enabling the card again does not restart it
    /// until RefreshFlag or SetData runs.
    /// </summary>
    void OnDisable()
    {
        if (m_nSaleTimer != 0)
        {
            Timer.Instance().RemoveTimer(m_nSaleTimer);
            m_nSaleTimer = 0;
        }
    }

    public void SetEnable(bool bEnable)
    {
        this.gameObject.SetActive(bEnable);
    }

    public void SetIndexPos(int nIndex)
    {
        // Row-major grid: index 5 lands in column 1 and row 1, at x 450 and y -535.
        this.transform.localPosition = new Vector3(nIndex % m_nColNum * m_nWidth, -1 * (nIndex / m_nColNum) * m_nHeight - 5, 0);
    }

    // 刷新时限皮肤
    void RefreshTempFlag()
    {
        // Only skins with a linked time-limited version get the used marker and remaining-time
        // display for it.
        int limitSkinID = m_data.time_skinid;
        if (limitSkinID == 0)
        {
            return;
        }

        if (AccountInfoMgr.Instance().IsUsedSkin(limitSkinID))
        {
            this.m_tfUsedFlag.gameObject.SetActive(true);
        }
        else
        {
            this.m_tfUsedFlag.gameObject.SetActive(false);
        }

        RefreshTempTime();
    }

    public void RefreshFlag()
    {
        // Everything is hidden first, so a reused card carries no flags from its previous skin.
        this.m_tfHasFlag.gameObject.SetActive(false);
        this.m_tfUsedFlag.gameObject.SetActive(false);
        this.m_btnDo.gameObject.SetActive(false);
        this.m_tfExchangeFlag.gameObject.SetActive(false);
        this.m_tfLimitTimeFlag.gameObject.SetActive(false);
        this.m_textLifeTime.gameObject.SetActive(false);

        if (AccountInfoMgr.Instance().IsHasSkin(m_data.id))
        {
            this.m_tfHasFlag.gameObject.SetActive(true);

            if (EvolutionMgr.Instance().Has(m_data.id))
            {
                this.m_tfProgress.gameObject.SetActive(true);
                SetEvolutionProgress();
            }
            else
            {
                this.m_tfProgress.gameObject.SetActive(false);
            }

            // The used marker shows if the item is in use either as a skin or as an emoji.
            if (AccountInfoMgr.Instance().IsUsedSkin(m_data.id))
            {
                this.m_tfUsedFlag.gameObject.SetActive(true);
            }

            if (AccountInfoMgr.Instance().IsUsedEmoji(m_data.id))
            {
                this.m_tfUsedFlag.gameObject.SetActive(true);
            }
        }
        else
        {
            // An unowned skin that can be synthesized shows exchange progress instead of the buy
            // button.
            if (SynthesisMgr.Instance().Has(m_data.id))
            {
                SetSynthesisProgress();

                this.m_tfProgress.gameObject.SetActive(true);
                this.m_tfExchangeFlag.gameObject.SetActive(true);

                this.m_btnDo.gameObject.SetActive(false);
            }
            else
            {
                this.m_tfProgress.gameObject.SetActive(false);
                this.m_btnDo.gameObject.SetActive(true);
            }

            RefreshTempFlag();
        }

        // Runs last, so out-of-print state can hide the buy button and progress set above.
        RefreshMallFlag();
    }

    /// <summary>
    /// A press that ended on the buy button is ignored here, so OnClickButton handles it together
    /// with its balance check.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        // 点击按钮会旋转，此处同时展开子面板。 暂时屏蔽点击按钮
        if(eventData.lastPress != null && eventData.lastPress == m_btnDo.gameObject)
            return;

        AudioMgr.Instance().PlayAudio(GameDefine.SOUNDBUTTONID);
        ChildPifuPanel.Instance().SetEnable(true);
        ChildPifuPanel.Instance().SetData(m_data);
    }

    /// <summary>
    /// Returns 0 for a card that has no data yet.
    /// </summary>
    public int GetDataID()
    {
        if (m_data == null)
        {
            return 0;
        }

        return m_data.id;
    }

    public int GetTimerLimitID()
    {
        if (m_data == null)
        {
            return 0;
        }

        // Linked time-limited skin ID; 0 means none or no data.
        return m_data.time_skinid;
    }
}
