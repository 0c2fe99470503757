// 月卡状态
public enum VipStateType
{
    /// <summary>
    /// Default numbering makes NoneVip 0, so an unset field reads as NoneVip, and AllVip is 3.
    /// </summary>
    NoneVip,
    Vip,
    Svip,
    AllVip
}
