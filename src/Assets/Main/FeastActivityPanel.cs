/*
 * Festival activity window with four tabs (charge, cost, exchange, lottery), each backed by a
 * child panel that is instantiated from Resources under the Page node on the first enable. Tab
 * toggles set m_eCurShow and call Refresh. Refresh hides all child panels, hides toggles of
 * activities that are out of time, falls back to the first available tab and enables that tab's
 * panel. While the window is shown, red-dot focus notices sit on the charge, cost and lottery
 * toggles; they are removed when it is disabled. GotoPage lets other code switch tabs directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeastActivityPanel : UIPanel
{
    static FeastActivityPanel m_instance;
    /// <summary>
    /// Each value is a single bit so that Refresh can combine unavailable tabs into one mask; bit i
    /// matches Mathf.Pow(2, i) in the fallback loop.
    /// </summary>
    public enum eCurShowActivity
    { 
        eNone       = 0x0,
        eCharge     = 0x1,
        eCost       = 0x2,
        eExchange   = 0x4,
        eLottery    = 0x8,
    };

    /// <summary>
    /// Set after the first enable so that the child panels are created only once.
    /// </summary>
    private bool m_bInit;

    eCurShowActivity m_eCurShow = eCurShowActivity.eCharge;

    Transform m_tfPage;

    Toggle m_tgCharge;
    Toggle m_tgCost;
    Toggle m_tgExchange;
    Toggle m_tgLottery;

    /// <summary>
    /// Ids returned by FocusMgr.RegisterFocusNotice; 0 means nothing is registered.
    /// </summary>
    uint m_uChargeID;
    uint m_uCostID;
    uint m_uLotteryID;

    public FeastActivityPanel()
    {

    }
    public static FeastActivityPanel Instance()
    {
        return m_instance;
    }

	void Awake ()
    {
	    m_instance = this;

        Button btnWinClose = transform.Find("Titile/ButtonClose").GetComponent<Button>();
        btnWinClose.onClick.AddListener(delegate() {
            SetEnable(false);
        });

        m_tgCharge = transform.Find("Select/TgChongzhi").GetComponent<Toggle>();
        m_tgCharge.onValueChanged.AddListener(delegate(bool bSelect) {
            // Toggles also report being switched off; only the newly selected toggle should act.
            if (!bSelect)
            {
                return;
            }
            // Refresh is skipped when the tab is already current, which is the case when Init or
            // GotoPage sets isOn after assigning m_eCurShow.
            if (m_eCurShow != eCurShowActivity.eCharge)
            {
                m_eCurShow = eCurShowActivity.eCharge;
                Refresh();
            }
        });
        m_tgCost = transform.Find("Select/TgXiaofei").GetComponent<Toggle>();
        m_tgCost.onValueChanged.AddListener(delegate(bool bSelect) {
            if (!bSelect)
            {
                return;
            }
            if (m_eCurShow != eCurShowActivity.eCost)
            {
                m_eCurShow = eCurShowActivity.eCost;
                Refresh();
            }
        });
        m_tgExchange = transform.Find("Select/TgDuihuan").GetComponent<Toggle>();
        m_tgExchange.onValueChanged.AddListener(delegate(bool bSelect) {
            if (!bSelect)
            {
                return;
            }
            if (m_eCurShow != eCurShowActivity.eExchange)
            {
                m_eCurShow = eCurShowActivity.eExchange;
                Refresh();
            }
        });
        m_tgLottery = transform.Find("Select/TgChoujiang").GetComponent<Toggle>();
        m_tgLottery.onValueChanged.AddListener(delegate(bool bSelect) {
            if (!bSelect)
            {
                return;
            }
            if (m_eCurShow != eCurShowActivity.eLottery)
            {
                m_eCurShow = eCurShowActivity.eLottery;
                Refresh();
            }
        });
        m_tfPage = transform.Find("Page");
	}

    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            if (!m_bInit)
            {
                // Init creates the child panels and calls Refresh itself, so Refresh runs once on
                // either branch.
                Init();
                m_bInit = true;
            }
            else
            {
                Refresh();
            }

            // Any previous registration is dropped before registering again, so re-enabling never
            // leaves two notices on one toggle.
            if (m_uChargeID != 0)
            {
                FocusMgr.Instance().RemoveFocusNotice(m_uChargeID);
                m_uChargeID = 0;
            }
            // Hands FeastChargeMgr's NeedNotice to FocusMgr along with the toggle's FocusTag child
            // as a red-dot notice.
            m_uChargeID = FocusMgr.Instance().RegisterFocusNotice( m_tgCharge.transform.Find("FocusTag"), FeastChargeMgr.Instance().NeedNotice, FocusType.eFocusType_RedDot );


            if (m_uCostID != 0)
            {
                FocusMgr.Instance().RemoveFocusNotice(m_uCostID);
                m_uCostID = 0;
            }
            m_uCostID = FocusMgr.Instance().RegisterFocusNotice( m_tgCost.transform.Find("FocusTag"), FeastCostMgr.Instance().NeedNotice, FocusType.eFocusType_RedDot  );


            if (m_uLotteryID != 0)
            {
                FocusMgr.Instance().RemoveFocusNotice(m_uLotteryID);
                m_uLotteryID = 0;
            }
            m_uLotteryID = FocusMgr.Instance().RegisterFocusNotice(m_tgLottery.transform.Find("FocusTag"), FeastLotteryMgr.Instance().NeedNotice, FocusType.eFocusType_RedDot);
        }
        else
        {
            // All three notices are removed and their ids zeroed, so the next enable starts with
            // nothing registered.
            FocusMgr.Instance().RemoveFocusNotice(m_uChargeID);
            FocusMgr.Instance().RemoveFocusNotice(m_uCostID);
            FocusMgr.Instance().RemoveFocusNotice(m_uLotteryID);
            m_uChargeID = 0;
            m_uCostID = 0;
            m_uLotteryID = 0;
        }
    }

    void Init()
    {
        // The children must exist before Refresh, which reaches them through their static
        // Instance() methods.
        AddChildPanel<FeastChargePanel>("UI/FeastChargePanel");
        AddChildPanel<FeastCostPanel>("UI/FeastCostPanel");
        AddChildPanel<FeastExchangePanel>("UI/FeastExchangePanel");
        AddChildPanel<FeastLotteryPanel>("UI/FeastLotteryPanel");

        // Setting isOn fires the toggle handler, but m_eCurShow already matches, so only the
        // explicit Refresh below redraws.
        switch (m_eCurShow)
        {
            case eCurShowActivity.eCharge:
                m_tgCharge.isOn = true;
                break;
            case eCurShowActivity.eCost:
                m_tgCost.isOn = true;
                break;
            case eCurShowActivity.eExchange:
                m_tgExchange.isOn = true;
                break;
            case eCurShowActivity.eLottery:
                m_tgLottery.isOn = true;
                break;
        }
        Refresh();
    }

    public void GotoPage(eCurShowActivity ePage)
    {
        // All toggles are cleared first, and m_eCurShow is assigned before isOn is set, so the
        // handlers see no change and Refresh runs only once, at the end.
        m_tgCharge.isOn = false;
        m_tgCost.isOn = false;
        m_tgExchange.isOn = false;
        m_tgLottery.isOn = false;
        m_eCurShow = ePage;
        switch (m_eCurShow)
        {
            case eCurShowActivity.eCharge:
                m_tgCharge.isOn = true;
                break;
            case eCurShowActivity.eCost:
                m_tgCost.isOn = true;
                break;
            case eCurShowActivity.eExchange:
                m_tgExchange.isOn = true;
                break;
            case eCurShowActivity.eLottery:
                m_tgLottery.isOn = true;
                break;
        }
        Refresh();
    }

    void Refresh()
    {
        // Every child panel is hidden first; the switch below enables at most one.
        FeastChargePanel.Instance().SetEnable(false);
        FeastCostPanel.Instance().SetEnable(false);
        FeastExchangePanel.Instance().SetEnable(false);
        FeastLotteryPanel.Instance().SetEnable(false);

        // nFlag collects the bits of the tabs that cannot be shown.
        int nFlag = 0;
        if (!FeastChargeMgr.Instance().IsActiveInTime())
        {
            m_tgCharge.gameObject.SetActive(false);
            nFlag = nFlag | (int)eCurShowActivity.eCharge;
        }
        if (!FeastCostMgr.Instance().IsActiveInTime())
        {
            m_tgCost.gameObject.SetActive(false);
            nFlag = nFlag | (int)eCurShowActivity.eCost;
        }
        if (!FeastLotteryMgr.Instance().IsActiveInTime())
        {
            m_tgLottery.gameObject.SetActive(false);
            nFlag = nFlag | (int)eCurShowActivity.eLottery;
        }
        // Exchange is always marked unavailable and its toggle hidden.
        nFlag = nFlag | (int)eCurShowActivity.eExchange;
        m_tgExchange.gameObject.SetActive(false);

        // If the current tab is unavailable, the loop picks the lowest bit not in nFlag. Example:
        // with charge ended and cost and lottery active, nFlag = 1|4 = 5; i = 1 is the first clear
        // bit, so the cost tab is shown. If all four bits are set, m_eCurShow is left as it was.
        if ((nFlag & (int)m_eCurShow) != 0)
        {
            for (int i = 0; i < 4; i++ )
            {
                if ((nFlag & (int)Mathf.Pow(2, i)) == 0)
                {
                    m_eCurShow = (eCurShowActivity)(int)Mathf.Pow(2, i);
                    break;
                }
            }
        }

        switch (m_eCurShow)
        {
            case eCurShowActivity.eCharge:
                FeastChargePanel.Instance().SetEnable(true);
                break;
            case eCurShowActivity.eCost:
                FeastCostPanel.Instance().SetEnable(true);
                break;
            case eCurShowActivity.eExchange:
                FeastExchangePanel.Instance().SetEnable(true);
                break;
            case eCurShowActivity.eLottery:
                FeastLotteryPanel.Instance().SetEnable(true);
                break;

        }
    }
    /// <summary>
    /// Instantiates the prefab at Resources path strPanelName and adds T to it. Local position,
    /// scale and rotation are read before SetParent and written back after it, because SetParent
    /// keeps the world pose by default and would otherwise change them. The child stays inactive
    /// until Refresh enables it.
    /// </summary>
    void AddChildPanel<T>(string strPanelName) where T : Component
    {
        GameObject child = (GameObject)GameObject.Instantiate(Resources.Load(strPanelName) as GameObject);
        child.AddComponent<T>();

        Vector3 vPos = child.transform.localPosition;
        Vector3 vScale = child.transform.localScale;
        Vector3 vRotate = child.transform.localEulerAngles;

        child.transform.SetParent(m_tfPage);
        child.transform.localScale = vScale;
        child.transform.localPosition = vPos;
        child.transform.localEulerAngles = vRotate;

        child.SetActive(false);
    }
}
