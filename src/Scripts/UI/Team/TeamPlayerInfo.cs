// 队伍成员
public class TeamPlayerInfo
{
    public ulong uPlayerID;
    public string strAccountName;
    public string strRoomName;
    public ushort uHeadIcon;
    public ushort uSex;
    /// <summary>
    /// Slot in the team; TeamMgr takes the member at slot 0 as the leader.
    /// </summary>
    public ushort uTeamIndex;
}
