// 红包兑换播报
public class ExchangeHongBaoNew
{
    /// <summary>
    /// ExchangeHongBaoNewMgr.SetData compares this field to drop duplicate broadcasts.
    /// </summary>
    public uint id;
    public string roleName;
    public ushort exchangermb;
    public uint exchangetime;
}
