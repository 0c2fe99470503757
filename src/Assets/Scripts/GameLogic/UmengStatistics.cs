/*
 * A thin singleton over UmengAnalytics: Init starts it with the channel id, and the other methods
 * pass their arguments on unchanged. The exceptions are the two helpers that turn pay types and
 * bonus reasons into source numbers.
 */
using System.Collections.Generic;

/// <summary>
/// 友盟统计: 账号登录登出, 充值, 购买, 奖励, 关卡 (房间) 的开始结束
/// </summary>
public class UmengStatistics
{
    // 上报的奖励来源: 奖励原因 -> 来源编号 (其他原因为 0)
    private static readonly Dictionary<string, int> m_dicBonusSource = new Dictionary<string, int>
    {
        { "邮件", 1 },
        { "首充", 2 },
    };

    private static UmengStatistics m_instance;

    public static UmengStatistics Instance()
    {
        if (m_instance == null)
        {
            m_instance = new UmengStatistics();
        }
        return m_instance;
    }

    public void Init()
    {
        UmengAnalytics.Start(ThirdInterFace.Instance().GetChannelID());
    }

    public void ProfileSignIn(string strAccountID)
    {
        UmengAnalytics.ProfileSignIn(strAccountID);
    }

    public void ProfileSignOut()
    {
        // Sign-out maps to the SDK's ProfileSignOff.
        UmengAnalytics.ProfileSignOff();
    }

    /// <summary>
    /// 支付方式 (渠道的支付类型编号) -> 充值来源
    /// </summary>
    public int GetPSFromTypeString(string strPayType)
    {
        int nSource = 0;
        // A non-numeric pay type leaves 0: "3" gives 3, "card" gives 0.
        int.TryParse(strPayType, out nSource);
        return nSource;
    }

    /// <summary>
    /// 奖励原因 -> 奖励来源
    /// </summary>
    public int GetBSFromTypeString(string strReason)
    {
        int nSource = 0;
        // Dictionary.TryGetValue throws on a null key, so null goes straight to 0; unknown reasons
        // also give 0, while "首充" gives 2.
        if (strReason != null)
        {
            m_dicBonusSource.TryGetValue(strReason, out nSource);
        }
        return nSource;
    }

    /// <summary>
    /// Amounts pass through as given; nothing is converted here.
    /// </summary>
    public void Pay(double fCash, int nSource, double fCoin)
    {
        UmengAnalytics.Pay(fCash, nSource, fCoin);
    }

    public void Buy(string strItem, int nAmount, double fPrice)
    {
        UmengAnalytics.Buy(strItem, nAmount, fPrice);
    }

    public void Bonus(double fCoin, int nSource)
    {
        UmengAnalytics.Bonus(fCoin, nSource);
    }

    public void StartLevel(string strLevel)
    {
        UmengAnalytics.StartLevel(strLevel);
    }

    public void FinishLevel(string strLevel)
    {
        UmengAnalytics.FinishLevel(strLevel);
    }

    public void FailLevel(string strLevel)
    {
        UmengAnalytics.FailLevel(strLevel);
    }
}
