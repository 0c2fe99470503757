/*
 * Shows one exchange-table row as a button: Awake caches the money and cost labels, SetID fills
 * them from the row and keeps it, and a click sends that row's id in an exchange request.
 */
using UnityEngine;
using UnityEngine.UI;
using Protocol;

public class HBExchangeItem : MonoBehaviour
{
    private Text m_textMoney;
    private Text m_textCost;

    private Protohbexchange_data m_data;

    /// <summary>
    /// Awake must already have run, because the labels are written here; call this before any
    /// click, since OnExchange reads m_data.
    /// </summary>
    public void SetID(int nID)
    {
        Protohbexchange_dataMgr protoTable = Singleton<ProtoManager>.instance.ProtoHbDataTable;
        Protohbexchange_data data = protoTable.get(nID);
        m_data = data;

        m_textMoney.text = data.rmb.ToString();
        m_textCost.text = data.hbbi.ToString();
    }

    void Awake()
    {
        Button buttonEcchange = transform.GetComponent<Button>();
        buttonEcchange.onClick.AddListener(OnExchange);

        m_textMoney = transform.Find("money").GetComponent<Text>();
        m_textCost = transform.Find("cost").GetComponent<Text>();
    }

    private void OnExchange()
    {
        ServerMsgMgr.Instance().RequestExchangeHBB((ushort)m_data.id);
    }
}
