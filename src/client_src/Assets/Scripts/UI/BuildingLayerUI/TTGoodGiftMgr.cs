/// <summary>
/// 天天好礼: 把当日充值的数据和领取结果通知给界面
/// </summary>
public class TTGoodGiftMgr
{
    public delegate void EventDDayCharge(DDayChargeData data);
    public delegate void EventDDayGetReward(ushort uIsReward);

    /// <summary>
    /// Public delegate fields, so a listener assigning with = replaces any others; each Get method
    /// forwards only when its field is set.
    /// </summary>
    public EventDDayCharge m_eventDDayCharge;
    public EventDDayGetReward m_eventDDayGetReward;

    private static TTGoodGiftMgr m_instance;

    /// <summary>
    /// Created on first call and kept for the rest of the run.
    /// </summary>
    public static TTGoodGiftMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TTGoodGiftMgr();
        }
        return m_instance;
    }

    public void GetChargeData(DDayChargeData data)
    {
        if (m_eventDDayCharge != null)
        {
            m_eventDDayCharge(data);
        }
    }

    /// <summary>
    /// 领取结果: 0 未领取, 1 已领取
    /// </summary>
    public void GetDDayReward(ushort uIsReward)
    {
        if (m_eventDDayGetReward != null)
        {
            m_eventDDayGetReward(uIsReward);
        }
    }
}
