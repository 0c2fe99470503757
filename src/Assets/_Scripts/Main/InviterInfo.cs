// 组队邀请人
public class InviterInfo
{
    /// <summary>
    /// Plain data holder; fields stay 0 or null until filled.
    /// </summary>
    public ulong uTeamID;
    public ulong uPlayerID;
    public string strAccountName;
    public ushort uGrade;
    public ushort uStar;
    public ushort uSex;
    public ushort uHeadIcon;
    public ushort uFriendstate;
}
