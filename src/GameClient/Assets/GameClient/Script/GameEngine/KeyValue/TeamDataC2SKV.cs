/*
 * Holds a single key constant, 4001, for the team ID.
 */
using BestHTTP.JSON;

public class TeamDataC2SKV
{
	public TeamDataC2SKV()
	{
	}

    // 战队ID
    public const int CLIENT_TEAM_ID = 4001;

}
