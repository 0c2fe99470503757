// 战队信息
public class ZDInfo
{
    public ulong nID;
    public string strName;
    public string strNotice;
    public ulong uLeaderID;
    public string strLeaderName;
    public ushort uIconID;
    public ushort uLevel;
    /// <summary>
    /// uCurNum and uMaxNum are independent ushort fields; nothing here keeps uCurNum at or below
    /// uMaxNum.
    /// </summary>
    public ushort uCurNum;
    public ushort uMaxNum;
    public ulong uFansNum;
    public ushort uRankNum;
    public ushort uScore;
    public ushort chktype;
    public ushort needgrade;
}
