/*
 * Shows the player's account screen: money, gold and token counters, plus five toggles that each
 * switch one child panel on or off. Awake creates the child panels under "one", wires the buttons
 * and toggles, and clears every toggle. SetEnable(true, tab) raises this panel above
 * RankInfoPanel, selects a tab and subscribes to money changes. Selecting a tab turns its toggle
 * on, and the toggle's listener shows the matching child panel. Closing through the two-argument
 * SetEnable unsubscribes, and OnDisable clears all toggles, which hides any child panel that was
 * showing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AccountInfoPanel : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so Instance() returns null until this panel has woken.
    /// </summary>
    static AccountInfoPanel m_instance;
    Text m_textMoney;
    Text m_textGold;
    Text m_textToken;

    Toggle m_togPerson;
    Toggle m_togGame;
    Toggle m_togMessage;
    Toggle m_togPhoto;
    Toggle m_togCharm;

    /// <summary>
    /// Container named "one" that holds the instantiated child panels.
    /// </summary>
    Transform m_tfParent;

    /// <summary>
    /// Sort-order component driven by SetUIDepth.
    /// </summary>
    UIDepth m_dtp;

	public static AccountInfoPanel Instance () {
        return m_instance;
    }

	// Use this for initialization
	void Awake ()
	{
        m_instance = this;
        m_textMoney = transform.Find("MoneyInfo/Money/Text").GetComponent<Text>();
        m_textGold = transform.Find("MoneyInfo/Gold/Text").GetComponent<Text>();
        m_textToken = transform.Find("MoneyInfo/Token/Text").GetComponent<Text>();

        m_dtp = transform.GetComponent<UIDepth>();

        // Must be found before the AddChildPanel calls, because they parent into m_tfParent.
        m_tfParent = transform.Find("one");

        AddChildPanel<GameInfoPanel>("UI/GameInfoPanel");
        AddChildPanel<PersonInfoPanel>("UI/PersonInfoPanel");
        AddChildPanel<LeaveMessagePanel>("UI/LeaveMessagePanel");
        AddChildPanel<PersonPhotoPanel>("UI/PersonPhoto");
        AddChildPanel<PersonCharmPanel>("UI/PersonCharmPanel");




        Button btnAddMoney = transform.Find("MoneyInfo/Money/AddButton").GetComponent<Button>();
        btnAddMoney.onClick.AddListener(delegate()
        {

        });
        Button btnAddGold = transform.Find("MoneyInfo/Gold/AddButton").GetComponent<Button>();
        btnAddGold.onClick.AddListener(delegate()
        {
            BuyGoldPanel.Instance().SetEnable(true);
        });
        Button btnAddToken = transform.Find("MoneyInfo/Token/AddButton").GetComponent<Button>();
        btnAddToken.onClick.AddListener(delegate()
        {

        });


        m_togPerson = transform.Find("one/Select/TogglePerson").GetComponent<Toggle>();
        m_togPerson.onValueChanged.AddListener(delegate(bool bSelect)
        {
            PersonInfoPanel.Instance().SetEnable(bSelect);
        });
        m_togGame = transform.Find("one/Select/ToggleGame").GetComponent<Toggle>();
        m_togGame.onValueChanged.AddListener(delegate(bool bSelect)
        {
            GameInfoPanel.Instance().SetEnable(bSelect);
        });

        m_togMessage = transform.Find("one/Select/ToggleMessage").GetComponent<Toggle>();
        m_togMessage.onValueChanged.AddListener(delegate(bool bSelect)
        {
                if (bSelect)
                {
                    // Sets the leave-message owner to the local account's player ID before the
                    // message panel is shown.
                    LeaveMessageMgr.Instance().CurOwner = AccountInfoMgr.Instance().PlayerID;
                }
                LeaveMessagePanel.Instance().SetEnable(bSelect);
        });
        m_togPhoto = transform.Find("one/Select/TogglePhoto").GetComponent<Toggle>();
        m_togPhoto.onValueChanged.AddListener(delegate(bool bSelect)
        {
            PersonPhotoPanel.Instance().SetEnable(bSelect);
        });
        m_togCharm = transform.Find("one/Select/ToggleCharm").GetComponent<Toggle>();
        m_togCharm.onValueChanged.AddListener(delegate(bool bSelect)
        {
            PersonCharmPanel.Instance().SetEnable(bSelect);
        });

        Button btnReturn = transform.Find("ButtonReturn").GetComponent<Button>();
        btnReturn.onClick.AddListener(delegate()
        {
            // The tab argument is not used when disabling.
            SetEnable(false,PageTab.PageTab_Person);
            HallPanel.Instance().SetEnable(true);
        });

        _initOpen();
    }
    /// <summary>
    /// A toggle fires its listener only when its value changes, so only toggles that were on hide
    /// their child panels here.
    /// </summary>
    void _initOpen()
    {
        m_togPerson.isOn = false;

        m_togGame.isOn = false;
        m_togMessage.isOn = false;
        m_togPhoto.isOn = false;
        m_togCharm.isOn = false;
    }
    /// <summary>
    /// Clearing on disable lets the next RefreshShowPanel set its toggle from off to on, so the
    /// listener fires and the child panel opens.
    /// </summary>
    void OnDisable()
    {
        _initOpen();
    }
    /// <summary>
    /// Turns the requested tab's toggle on and the others off, so the toggle listeners open one
    /// child panel and close the rest.
    /// </summary>
    void RefreshShowPanel(PageTab eTab)
    {
        switch (eTab)
        {
            // Changes no toggle and keeps the current selection, which is all off after an
            // OnDisable reset.
            case PageTab.PageTab_Old:

                break;
            case PageTab.PageTab_Person:
                m_togPerson.isOn = true;

                m_togGame.isOn = false;
                m_togMessage.isOn = false;
                m_togPhoto.isOn = false;
                m_togCharm.isOn = false;
                break;
            case PageTab.PageTab_Game:
                m_togPerson.isOn = false;

                m_togGame.isOn = true;
                m_togMessage.isOn = false;
                m_togPhoto.isOn = false;
                m_togCharm.isOn = false;
                break;
            case PageTab.PageTab_Message:
                m_togPerson.isOn = false;

                m_togGame.isOn = false;
                m_togMessage.isOn = true;
                m_togPhoto.isOn = false;
                m_togCharm.isOn = false;
                break;
            case PageTab.PageTab_Photo:
                m_togPerson.isOn = false;

                m_togGame.isOn = false;
                m_togMessage.isOn = false;
                m_togPhoto.isOn = true;
                m_togCharm.isOn = false;
                break;
            case PageTab.PageTab_Charm:
                m_togPerson.isOn = false;

                m_togGame.isOn = false;
                m_togMessage.isOn = false;
                m_togPhoto.isOn = false;
                if (m_togCharm.isOn)
                {
                    //因为值变化不会引起改变跳转页面事件
                    PersonCharmPanel.Instance().SetEnable(true);
                }
                else
                {
                    m_togCharm.isOn = true;
                }
                break;
            default:
                // An unknown tab is only logged and changes no toggle.
                Debug.LogError("error pageTab is " + eTab);
                break;
        }
    }

    void Start()
    {
        GameDefine.UIScreenReset(this.transform);
    }
    public void SetUIDepth(int nDepth) {
        m_dtp.SetOrder(nDepth);
    }

    /// <summary>
    /// Loads the prefab from Resources, adds component T to the copy, and leaves it inactive until
    /// its toggle selects it.
    /// </summary>
    void AddChildPanel<T>(string strPanelName) where T : Component
    {
        GameObject obj_newObj = Instantiate(Resources.Load(strPanelName) as GameObject);
        obj_newObj.AddComponent<T>();

        // SetParent keeps world position by default, which changes the local values, so the
        // prefab's local position, scale and rotation are saved here and restored after
        // reparenting.
        Vector3 posOrg = obj_newObj.transform.localPosition;
        Vector3 scaleOrg = obj_newObj.transform.localScale;
        Vector3 angleOrg = obj_newObj.transform.localEulerAngles;
        obj_newObj.transform.SetParent(m_tfParent);
        obj_newObj.transform.localScale = scaleOrg;
        obj_newObj.transform.localPosition = posOrg;
        obj_newObj.transform.localEulerAngles = angleOrg;
        obj_newObj.SetActive(false);
    }

    /// <summary>
    /// Opening always starts on the person tab; closing only deactivates the object.
    /// </summary>
    public void SetEnable(bool bEnable)
    {
        if (bEnable)
        {
            SetEnable(bEnable, PageTab.PageTab_Person);
        }
        else {
            gameObject.SetActive(false);
        }
    }
    public void SetEnable(bool bEnable,PageTab eTab)
    {
        if (bEnable)
        {
            // High order for this panel and low order for RankInfoPanel make this panel draw above
            // the rank panel.
            SetUIDepth(GameDefine.PANEL_HIGH_ORDER);
            RankInfoPanel rInfo = RankInfoPanel.Instance();
            rInfo.SetUIDepth(GameDefine.PANEL_LOW_ORDER);
            //人物界面设置到之前位置
            RefreshShowPanel(eTab);
            AccountInfoMgr.Instance().m_eventMoneyChange += new AccountInfoMgr.EventMoneyChange(RefreshMoney);
            // Fills the counters right away rather than waiting for the next money-change event.
            RefreshMoney();
        }
        else {
            AccountInfoMgr.Instance().m_eventMoneyChange -= new AccountInfoMgr.EventMoneyChange(RefreshMoney);
        }

        gameObject.SetActive(bEnable);
    }
    void RefreshMoney()
    {
        m_textMoney.text = AccountInfoMgr.Instance().Money.ToString() ;
        m_textGold.text = AccountInfoMgr.Instance().Gold.ToString() ;
        m_textToken.text = AccountInfoMgr.Instance().Token.ToString() ;
    }

}
