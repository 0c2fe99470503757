// 充值订单
public class ChargeOrder
{
    public string orderid;
    public ushort chargeid;
    /// <summary>
    /// money, gold and gift_gold are ushort, so each is limited to 0 to 65535.
    /// </summary>
    public ushort money;
    public ushort gold;
    public ushort gift_gold;
    public string chargetime;
    public string platformid;
    public string chargeurl;
}
