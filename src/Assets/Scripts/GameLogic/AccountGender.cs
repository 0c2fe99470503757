// 统计账号性别
public enum AccountGender
{
    /// <summary>
    /// Zero, so it is also default(AccountGender).
    /// </summary>
    UNKNOWN = 0
}
