/*
 * Top-bar display of the account's money, gold and token totals: Awake caches the three labels and
 * hooks the add buttons, and only the gold button opens the gold purchase panel. While the panel
 * is enabled it listens to the account manager's money-change event and rewrites all three labels
 * from the current values.
 */
using LuaInterface;
using Protocol;
using UnityEngine;
using UnityEngine.UI;

public class MoneyInfoPanel : UIPanel
{
    private static MoneyInfoPanel m_instance;

    private Text m_textMoney;
    private Text m_textGold;
    private Text m_textToken;

    public static MoneyInfoPanel Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        // The static reference points at the last instance to run Awake.
        m_instance = this;

        m_textMoney = transform.Find("Money/Text").GetComponent<Text>();
        m_textGold = transform.Find("Gold/Text").GetComponent<Text>();
        m_textToken = transform.Find("Token/Text").GetComponent<Text>();

        Button buttonAddMoney = transform.Find("Money/AddButton").GetComponent<Button>();
        buttonAddMoney.onClick.AddListener(() => {
        });
        Button buttonAddGold = transform.Find("Gold/AddButton").GetComponent<Button>();
        buttonAddGold.onClick.AddListener(() => {
            BuyGoldPanel.Instance().SetEnable(true);
        });
        Button buttonAddToken = transform.Find("Token/AddButton").GetComponent<Button>();
        buttonAddToken.onClick.AddListener(() => {
        });
    }

    void Start()
    {
        GameDefine.UIScreenReset(this.transform);
    }

    override public void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (bEnable)
        {
            AccountInfoMgr.Instance().m_eventMoneyChange += RefreshMoney;
            // Refreshes at once so the labels are current when the panel opens, not only after the
            // next change event.
            RefreshMoney();
        }
        else
        {
            AccountInfoMgr.Instance().m_eventMoneyChange -= RefreshMoney;
        }
    }

    private void RefreshMoney()
    {
        m_textMoney.text = AccountInfoMgr.Instance().Money.ToString();
        m_textGold.text = AccountInfoMgr.Instance().Gold.ToString();
        m_textToken.text = AccountInfoMgr.Instance().Token.ToString();
    }

}
