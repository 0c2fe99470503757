/// <summary>
/// 自营渠道的用户 (支付): 把网站返回的支付信息交给渠道的支付 SDK, 结果按系统回调处理
/// </summary>
public class SelfCommonUser
{
    private static SelfCommonUser m_instance;

    public static SelfCommonUser Instance()
    {
        if (m_instance == null)
        {
            m_instance = new SelfCommonUser();
        }
        return m_instance;
    }

    /// <summary>
    /// Passes the payment info string unchanged to SelfPaySdk.Pay, with OnPayResult as the
    /// completion callback.
    /// </summary>
    public void callJavaPay(string strPayInfo)
    {
        SelfPaySdk.Pay(strPayInfo, OnPayResult);
    }

    /// <summary>
    /// Turns the SDK's success flag into the buy-complete or buy-failed OS message, passing the
    /// order id and report on as received.
    /// </summary>
    private void OnPayResult(bool bPaid, string strOrderID, string strReport)
    {
        if (bPaid)
        {
            OSInterface.OnOsCallback(OSMsgType.OSMsgType_BuyResultComplete, strOrderID, strReport);
        }
        else
        {
            OSInterface.OnOsCallback(OSMsgType.OSMsgType_BuyResultFailed, strOrderID, strReport);
        }
    }
}
