// 送礼广播
public class BroadGift
{
    /// <summary>
    /// Plain data holder with no checks; the string fields stay null until assigned.
    /// </summary>
    public int nID;
    public int nNum;
    public string strSource;
    public string strTaget;
}
