/*
 * Holds a lobby team: its ID, its name and its members keyed by player ID.
 */
using System.Collections.Generic;

// 队伍
public class TeamInfo
{
    public ulong uTeamID;
    public string strTeamName;
    public Dictionary<ulong, TeamPlayerInfo> dicPlayerInfo = new Dictionary<ulong, TeamPlayerInfo>();
}
