/*
 * Drives the TeamMgr singleton directly and records its events in lists. The tests check team slot
 * numbers and which room players are reported as team mates. NewTeamOf sets the local player id
 * and clears both team states, so the singleton starts fresh for each test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TeamTests
{
    /// <summary>
    /// Makes an AccountInfoMgr if none exists, so PlayerID can be set. Reset and ClearRoomTeam then
    /// drop any team state left by earlier tests.
    /// </summary>
    private static TeamMgr NewTeamOf(ulong uSelf)
    {
        if (AccountInfoMgr.Instance() == null)
        {
            new GameObject("AccountInfoMgr").AddComponent<AccountInfoMgr>();
        }
        AccountInfoMgr.Instance().PlayerID = uSelf;
        TeamMgr team = TeamMgr.Instance();
        team.Reset();
        team.ClearRoomTeam();
        return team;
    }

    [Fact]
    public void AJoinerTakesTheFirstFreePlaceAndALeaverFreesHis()
    {
        TeamMgr team = NewTeamOf(7);
        List<ushort> listLeft = new List<ushort>();
        TeamMgr.EventPlayerLeave onLeave = (ushort uIndex) => listLeft.Add(uIndex);
        team.m_eventplayerLeave += onLeave;

        // Player 7 creates the team and becomes leader. Player 8 takes index 1 and player 9 index
        // 2. When 8 leaves, index 1 is freed and reported, and player 10 then takes it.
        team.CreateTeam();
        team.OtherJoinMyTeam(new TeamPlayerInfo { uPlayerID = 8 });
        team.OtherJoinMyTeam(new TeamPlayerInfo { uPlayerID = 9 });
        team.OtherLeaveMyTeam(8);
        team.OtherJoinMyTeam(new TeamPlayerInfo { uPlayerID = 10 });
        // Handlers are removed so later tests on the same singleton don't write into these lists.
        team.m_eventplayerLeave -= onLeave;

        Assert.True(team.IsTeamLeader(7));
        Assert.Equal(new List<ushort> { 1 }, listLeft);
        Assert.Equal(2, team.GetTeamInfo().dicPlayerInfo[9].uTeamIndex);
        Assert.Equal(1, team.GetTeamInfo().dicPlayerInfo[10].uTeamIndex);
    }

    [Fact]
    public void InTheRoomOnlyMyTeamsMatesAreToldComingAndGoing()
    {
        TeamMgr team = NewTeamOf(7);
        List<string> listAdd = new List<string>();
        List<ulong> listDel = new List<ulong>();
        TeamMgr.EventAddRoomTeamPlayer onAdd = (ulong uID, bool bSelf) => listAdd.Add(uID + (bSelf ? " self" : ""));
        TeamMgr.EventDelRoomTeamPlayer onDel = (ulong uID) => listDel.Add(uID);
        team.m_evnetAddRoomTeamPlayer += onAdd;
        team.m_eventDelRoomTeamPlayer += onDel;

        // Players 8 and 7 join room team 5 and player 11 joins team 6 before my team is known.
        // FindMyRoomTeam then reports only team 5's members, myself first as "7 self". The late
        // joiner 13 is reported, and removing 11 is not. Deleting 8 and clearing the room team
        // report 8, then 13.
        team.AddRoomTeamPlayer(5, 8);
        team.AddRoomTeamPlayer(5, 7);
        team.AddRoomTeamPlayer(6, 11);
        team.FindMyRoomTeam();
        team.AddRoomTeamPlayer(5, 13);
        team.DelRoomPlayer(11);
        team.DelRoomPlayer(8);
        team.ClearRoomTeam();
        team.m_evnetAddRoomTeamPlayer -= onAdd;
        team.m_eventDelRoomTeamPlayer -= onDel;

        Assert.Equal(new List<string> { "7 self", "8", "13" }, listAdd);
        Assert.Equal(new List<ulong> { 8, 13 }, listDel);
    }
}
