/*
 * Drives a tabbed ranking screen. On wake it loads five child panels from Resources, places them
 * hidden under the "one" node, and wires five toggles so that turning a toggle on or off shows or
 * hides its matching child panel. Opening through SetEnable picks a tab by setting the toggles,
 * raises this panel's draw order above the account panel and copies the account balances into the
 * money texts. Closing with the two-argument form clears every toggle, which hides whichever child
 * was showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankInfoPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance returns null until this object has woken.
    /// </summary>
    static  RankInfoPanel m_instance;
    Text m_textMoney;
    Text m_textGold;
    Text m_textToken;
    Toggle m_togPerson;
    Toggle m_togGame;
    Toggle m_togLeaveMsg;
    Toggle m_togPhoto;
    Toggle m_togCharm;
    Transform m_tfParent;
    public static RankInfoPanel Instance()
    {
        return m_instance;
    }

    UIDepth m_dtp;

    void Awake()
    {
        m_instance = this;

        m_textMoney = transform.Find("MoneyInfo/Money/Text").GetComponent<Text>();
        m_textGold = transform.Find("MoneyInfo/Gold/Text").GetComponent<Text>();
        m_textToken = transform.Find("MoneyInfo/Token/Text").GetComponent<Text>();

        // Can be null if the object carries no UIDepth component; SetUIDepth checks for that.
        m_dtp = transform.GetComponent<UIDepth>();
        //隐藏当前账户信息
        Transform tfAccount = transform.Find("MoneyInfo") as Transform;
        tfAccount.gameObject.SetActive(false);


        m_tfParent = transform.Find("one") as Transform;

        // The child panels must exist before the toggles are wired and _initOpen runs, because
        // every toggle listener reaches its child through that child's Instance method.
        AddChildPanel <RankGameInfoPanel>("UI/RankGameInfoPanel");
        AddChildPanel< RankPersonPanel>("UI/RankPersonPanel");
        AddChildPanel< RankLeaveMessagePanel>("UI/RankLeaveMessagePanel");
        AddChildPanel< RankPersonPhotoPanel>("UI/RankPersonPhotoPanel");
        AddChildPanel< RankCharmPanel>("UI/RankCharmPanel");
        
        Button btnMoney = transform.Find("MoneyInfo/Money/AddButton").GetComponent<Button>();
        btnMoney.onClick.AddListener(() => { });
        Button btnGold = transform.Find("MoneyInfo/Gold/AddButton").GetComponent<Button>();
        btnGold.onClick.AddListener(() =>
        {
            BuyGoldPanel.Instance().SetEnable(true);
        });

        Button btnToken = transform.Find("MoneyInfo/Token/AddButton").GetComponent<Button>();
        btnToken.onClick.AddListener(() => { });





        m_togPerson = transform.Find("one/Select/TogglePerson").GetComponent<Toggle>();
        m_togPerson.onValueChanged.AddListener((bool bSelect) => {
            RankPersonPanel.Instance().SetEnable(bSelect);

        });


        m_togGame = transform.Find("one/Select/ToggleGame").GetComponent<Toggle>();
        m_togGame.onValueChanged.AddListener((bool bSelect) => {
            RankGameInfoPanel.Instance().SetEnable(bSelect);
        });

        m_togLeaveMsg = transform.Find("one/Select/ToggleMessage").GetComponent<Toggle>();
        m_togLeaveMsg.onValueChanged.AddListener((bool bSelect) => {
            if (bSelect)
            {
                // The owner is set before the panel is enabled, so the message panel opens on the
                // player currently held by RankPersonInfoMgr.
                LeaveMessageMgr.Instance().CurOwner = RankPersonInfoMgr.Instance().PlayerID;
            }

            RankLeaveMessagePanel.Instance().SetEnable(bSelect);
        });

        m_togPhoto = transform.Find("one/Select/TogglePhoto").GetComponent<Toggle>();
        m_togPhoto.onValueChanged.AddListener((bool bSelect) => {
            RankPersonPhotoPanel.Instance().SetEnable(bSelect);
        });

        m_togCharm = transform.Find("one/Select/ToggleCharm").GetComponent<Toggle>();
        m_togCharm.onValueChanged.AddListener((bool bSelect) => {
            RankCharmPanel.Instance().SetEnable(bSelect);
        });



        //关闭面板回到主界面
        Button btnReturn = transform.Find("ButtonReturn").GetComponent<Button>();
        btnReturn.onClick.AddListener(()=>
        {
            SetEnable(false);
        });

        // Unity raises onValueChanged only when isOn actually changes. A toggle left on in the
        // prefab therefore fires its listener here and hides its panel, while toggles that are
        // already off do nothing.
        _initOpen();
    }
    void _initOpen()
    {
        m_togPerson.isOn = false;
        m_togGame.isOn = false;
        m_togLeaveMsg.isOn = false;
        m_togPhoto.isOn = false;
        m_togCharm.isOn = false;
    }

    /// <summary>
    /// Setting the target toggle on enables its panel only if the toggle was off, so each branch
    /// also enables the panel directly to cover a toggle that was already on. Clearing the other
    /// toggles hides any panel they had shown. The charm branch enables directly only when its
    /// toggle is already on and otherwise leaves it to the listener. PageTab_Old changes nothing.
    /// </summary>
    void RefreshShowPanel(PageTab eTab)
    {
        switch (eTab)
        {
            case PageTab.PageTab_Old:
                {

                }
                break;
            case PageTab.PageTab_Person:
                {

                    m_togPerson.isOn = true;
                    m_togGame.isOn = false;
                    m_togLeaveMsg.isOn = false;
                    m_togPhoto.isOn = false;
                    m_togCharm.isOn = false;
                    RankPersonPanel.Instance().SetEnable(true);
                }
                break;
            case PageTab.PageTab_Game:
                {
                    m_togPerson.isOn = false;
                    m_togGame.isOn = true;
                    m_togLeaveMsg.isOn = false;
                    m_togPhoto.isOn = false;
                    m_togCharm.isOn = false;
                    RankGameInfoPanel.Instance().SetEnable(true);
                }
                break;
            case PageTab.PageTab_Message:
                {
                    m_togPerson.isOn = false;
                    m_togGame.isOn = false;
                    m_togLeaveMsg.isOn = true;
                    m_togPhoto.isOn = false;
                    m_togCharm.isOn = false;
                    RankLeaveMessagePanel.Instance().SetEnable(true);
                }
                break;
            case PageTab.PageTab_Photo:
                {
                    m_togPerson.isOn = false;
                    m_togGame.isOn = false;
                    m_togLeaveMsg.isOn = false;
                    m_togPhoto.isOn = true;
                    m_togCharm.isOn = false;
                    RankPersonPhotoPanel.Instance().SetEnable(true);
                }
                break;
            case PageTab.PageTab_Charm:
                {
                    m_togPerson.isOn = false;
                    m_togGame.isOn = false;
                    m_togLeaveMsg.isOn = false;
                    m_togPhoto.isOn = false;
                    if (m_togCharm.isOn)
                    {
                        RankCharmPanel.Instance().SetEnable(true);
                    }
                    else
                    {
                        m_togCharm.isOn = true;
                    }
                }
                break;
            default:
                {
                    Debug.LogError("error pageTab is " + eTab);
                }
                break;
        }
    }



    void Start () 
    {
        GameDefine.UIScreenReset(transform);
	}
    public void SetUIDepth(int nDepth)
    {
        if (m_dtp == null)
            return;
        m_dtp.SetOrder(nDepth);
    }

    /// <summary>
    /// Instantiates the prefab at the given Resources path, attaches T at runtime and places it
    /// under m_tfParent, hidden until its toggle selects it.
    /// </summary>
    void AddChildPanel< T>( string strPanelName) where T: Component
    {
        GameObject removePanel = Instantiate(Resources.Load(strPanelName) as GameObject) as GameObject;
        removePanel.AddComponent<T>();

        // SetParent keeps the world placement by default and rewrites the local values. Saving and
        // restoring them makes the prefab's own local position, scale and rotation apply relative
        // to the new parent.
        Vector3 vPos = removePanel.transform.localPosition;
        Vector3 vScale = removePanel.transform.localScale;
        Vector3 vRotate = removePanel.transform.localEulerAngles;
        removePanel.transform.SetParent(m_tfParent);
        removePanel.transform.localScale = vScale;
        removePanel.transform.localPosition = vPos;
        removePanel.transform.localEulerAngles = vRotate;
        removePanel.SetActive(false);

    }

    /// <summary>
    /// Refreshes four child panels; the charm panel is not included.
    /// </summary>
    public void Refresh()
    {
        RankGameInfoPanel.Instance().Refresh();
        RankPersonPanel.Instance().Refresh();
        RankPersonPhotoPanel.Instance().Refresh();
        RankLeaveMessagePanel.Instance().Refresh();
    }
    /// <summary>
    /// Opening defaults to the person tab. Closing through this overload only deactivates the
    /// object without calling _initOpen, so the last selected toggle stays on and its child stays
    /// enabled. The return button takes this path.
    /// </summary>
    public void SetEnable(bool bEnable)
    {
        if (bEnable)
        {
            SetEnable(bEnable, PageTab.PageTab_Person);
        }
        else
        {
            gameObject.SetActive(false);
        }



    }

    public void SetEnable(bool bEnable, PageTab eTab)
    {
        if (bEnable)
        {
            // Puts this panel in front of the account panel before the tab is shown.
            SetUIDepth(GameDefine.PANEL_HIGH_ORDER);
            AccountInfoPanel.Instance().SetUIDepth(GameDefine.PANEL_LOW_ORDER);

            RefreshShowPanel(eTab);
            RefreshMoney();

        }
        else
        {
            //关闭的时候，回复关闭的设置
            _initOpen();

        }


        gameObject.SetActive(bEnable);
    }

    /// <summary>
    /// Fills the balance texts from AccountInfoMgr. The MoneyInfo block holding them is hidden in
    /// Awake, so the values are set but not seen.
    /// </summary>
    void RefreshMoney()
    {
        m_textMoney.text = AccountInfoMgr.Instance().Money.ToString();
        m_textGold.text = AccountInfoMgr.Instance().Gold.ToString();
        m_textToken.text = AccountInfoMgr.Instance().Token.ToString();
    }

}
