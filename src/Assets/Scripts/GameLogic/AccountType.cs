// 统计账号类型
public enum AccountType
{
    /// <summary>
    /// Zero, so it is also default(AccountType).
    /// </summary>
    ANONYMOUS = 0
}
