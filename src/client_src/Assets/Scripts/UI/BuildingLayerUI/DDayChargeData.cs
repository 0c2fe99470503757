using System.Collections.Generic;

// 天天好礼: 当日充值
public class DDayChargeData
{
    public ushort DayChargeGold;
    public ushort ProtoDayChargeGold;
    public ushort IsReward;
    public ulong TimeSpan;
    public List<msg_class.itemdata> listItems;
}
