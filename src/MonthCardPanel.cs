/*
 * Panel holding the two card tiles: charge id 7 goes to the Vip tile and 8 to the Svip tile.
 * GetMonthMgrData stores the card records, RefreshData passes them to the tiles according to
 * MonthCardMgr's current VipType, and SetEnable(true) fills both tiles' price texts. The other
 * public methods forward the reward-button and buy/recharge choices to the matching tile.
 */
using Protocol;
using UnityEngine;
using UnityEngine.UI;

public class MonthCardPanel : UIPanel
{
    private static MonthCardPanel m_instance;

    private Button m_btnClose;
    private Text m_textTag;
    private Transform m_tfCardParent;

    private MonthCardItem m_mciCardVip;             // 萌新卡片
    private MonthCardItem m_mciCardSvip;            // 超星卡片

    System.Collections.Generic.List<MonthCardData> listMonthData = new System.Collections.Generic.List<MonthCardData>();


    public static MonthCardPanel Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        m_instance = this;
        m_tfCardParent = transform.Find("BackGround/Cards");
        m_mciCardVip = transform.Find("BackGround/Cards/Vip").GetComponent<MonthCardItem>();
        m_mciCardSvip = transform.Find("BackGround/Cards/Svip").GetComponent<MonthCardItem>();

        m_btnClose = transform.Find("BackGround/BtnClose").GetComponent<Button>();
        m_btnClose.onClick.AddListener(() =>
            {
                Close();
            });

        m_textTag = transform.Find("BackGround/TitleImage/Text").GetComponent<Text>();
    }

    void Start()
    {
        GameDefine.UIScreenReset(this.transform);
    }

    //显示卡片信息 
    public void RefreshData()
    {
        // GetMonthMgrData must supply the records first: one record for Vip or Svip alone, or two
        // for AllVip with the Vip record first; a shorter list throws ArgumentOutOfRangeException.
        switch (MonthCardMgr.Instance.VipType)
        {
            case VipStateType.NoneVip:
                break;
            case VipStateType.Vip:
                m_mciCardVip.RefreshData(listMonthData[0]);
                break;
            case VipStateType.Svip:
                m_mciCardSvip.RefreshData(listMonthData[0]);
                break;
            case VipStateType.AllVip:
                m_mciCardVip.RefreshData(listMonthData[0]);
                m_mciCardSvip.RefreshData(listMonthData[1]);
                break;
            default:
                break;
        }
    }

    // 读取卡片信息
    public void GetMonthMgrData(System.Collections.Generic.List<MonthCardData> listData)
    {
        // The list is stored by reference, so RefreshData sees any later changes the caller makes
        // to it.
        listMonthData = listData;
    }

    override public void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (bEnable)
        {
            // 显示图片UI
            m_mciCardVip.RefreshUI(7);
            m_mciCardSvip.RefreshUI(8);

            // Opening the panel clears the global IsChargeProductPanel flag.
            GameDefine.IsChargeProductPanel = false;
        }
    }

    private void Close()
    {
        SetEnable(false);
    }
    // 是否显示领取按钮
    public void GetChargeState(int chargeId, bool isShow)
    {
        // Ids other than 7 and 8 are ignored here.
        if (chargeId == 7)
        {
            m_mciCardVip.ShowBtnGetReward(chargeId, isShow);
        }
        else if (chargeId == 8)
        {
            m_mciCardSvip.ShowBtnGetReward(chargeId, isShow);
        }
    }

    // 按钮显示选择：充值or 购买
    public void ShowBuy(int chargeId, bool showRecharge)
    {
        if (chargeId == 7)
        {
            m_mciCardVip.ShowBuyOrReCharge(showRecharge);
        }
        else if (chargeId == 8)
        {
            m_mciCardSvip.ShowBuyOrReCharge(showRecharge);
        }
        else
        {
            // Unlike GetChargeState, any other id applies the choice to both tiles.
            m_mciCardVip.ShowBuyOrReCharge(showRecharge);
            m_mciCardSvip.ShowBuyOrReCharge(showRecharge);
        }
    }
}
