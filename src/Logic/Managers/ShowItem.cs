// 展示用的道具: id 与数量, 可兑换时带价格
public class ShowItem
{
    public int nID;
    public int nNum;
    public bool bExchange;
    public uint nMoney;
    public uint nMoneyType;
}
