/*
 * Shows the first-charge offer, with buttons that depend on the account's first-charge state:
 * opening the panel reads the state, and a click acts on that cached state and then closes the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstChargePanel : UIPanel
{
    public enum StateFirstCharge
    {
        StateFirstCharge_NO = 0,
        StateFirstCharge_GetReward = 1,
        StateFirstCharge_Complete = 2
    }
    static FirstChargePanel m_instance;
    StateFirstCharge m_eState;
    Button m_btnClose;
    Button m_btnDo;
    Button m_btnGet;
    Text m_textDoInfo;

    public static FirstChargePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_btnClose = this.transform.Find("ButtonClose").GetComponent<Button>();
        m_btnDo = this.transform.Find("ButtonCharge").GetComponent<Button>();
        m_btnGet = this.transform.Find("ButtonGet").GetComponent<Button>();
        m_textDoInfo = this.transform.Find("ButtonCharge/Text").GetComponent<Text>();

        m_btnClose.onClick.AddListener(OnClose);
        m_btnDo.onClick.AddListener(OnDo);
        m_btnGet.onClick.AddListener(OnDo);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void RefreshPanel()
    {
        // The account value is cast directly, so any value other than 0 or 1 falls to the last
        // branch.
        m_eState = (StateFirstCharge)AccountInfoMgr.Instance().m_attr.sFirstChargeState;
        if (m_eState == StateFirstCharge.StateFirstCharge_NO)
        {
            m_btnDo.gameObject.SetActive(true);
            m_btnGet.gameObject.SetActive(false);
            m_textDoInfo.text = "充 值";
        }
        else if (m_eState == StateFirstCharge.StateFirstCharge_GetReward)
        {
            m_btnDo.gameObject.SetActive(false);
            m_btnGet.gameObject.SetActive(true);
        }
        else
        {
            m_btnDo.gameObject.SetActive(true);
            m_btnGet.gameObject.SetActive(false);
            m_textDoInfo.text = "查 看";
        }
    }

    void OnClose()
    {
        SetEnable(false);
    }

    /// <summary>
    /// Both buttons share this handler, which uses the state read at the last open. With no charge
    /// it opens BuyGoldPanel, with a pending reward it asks the server for the reward, and with a
    /// completed charge it opens ShengYiPanel. The panel closes in every case.
    /// </summary>
    void OnDo()
    {

        if (m_eState == StateFirstCharge.StateFirstCharge_NO)
        {
            BuyGoldPanel.Instance().SetEnable(true);
        }
        else if (m_eState == StateFirstCharge.StateFirstCharge_GetReward)
        {
            ServerMsgMgr.Instance().RequestFirstChargeReward();
        }
        else
        {
            ShengYiPanel.Instance().SetEnable(true);
        }

        SetEnable(false);
    }

    /// <summary>
    /// The state is reread only on open, so changes made while the panel is showing do not appear
    /// until it reopens.
    /// </summary>
    public override void SetEnable(bool bEnable)
    {
       
        base.SetEnable(bEnable);

        if (bEnable)
        {
          

            RefreshPanel();

        }
    }

}
