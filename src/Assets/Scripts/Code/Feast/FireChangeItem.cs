/*
 * One row of the exchange-record list: RefreshData shows a record's amount and code, and keeps the
 * code so the copy button can hand it to AndroidInterface.CopyToClipboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireChangeItem : MonoBehaviour
{
    Text m_textMoney;
    Text m_textExchangeCode;
    Button m_btnCopy;

    string m_strCode = string.Empty;

    void Awake()
    {
        m_textMoney = transform.Find("Money").GetComponent<Text>();
        m_textExchangeCode = transform.Find("ExchangeCode").GetComponent<Text>();
        m_btnCopy = transform.Find("BtnCopy").GetComponent<Button>();
        m_btnCopy.onClick.AddListener(Copy);
    }

    public void RefreshData(FireChangeRecord data)
    {
        m_textMoney.text = data.dMoney.ToString();
        m_textExchangeCode.text = data.uChangeCode;
        // Stored apart from the label so Copy sends the raw code.
        m_strCode = data.uChangeCode;
    }

    void Copy()
    {
        AndroidInterface.CopyToClipboard(m_strCode);
    }
}
