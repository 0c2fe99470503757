/*
 * Plays the team flow against scripted replies: opening the team room, inviting, accepting an
 * invite, renaming, kicking and leaving, starting a team match and following into rooms. Each
 * reply string is a JSON fragment keyed by a client message name, listing the server messages sent
 * back. Tests join the fragments into one object. Shared steps live in OpenTeamRoom,
 * InviteXiaoMing and AcceptXiaoMingsInvite, and each helper checks the request its step sends.
 */
using Xunit;

/// <summary>
/// 组队 (D): 组队界面, 邀请好友, 回复邀请, 房间昵称, 踢人/离队, 队长开局, 跟随好友进房间
/// </summary>
public class DTests
{
    /// <summary>
    /// Paths into the team panel. Friend names the cloned friend-list rows, which tests index with
    /// [n].
    /// </summary>
    private const string Room = "UIRoot/OrganizePanel/one/";
    private const string Team = Room + "bg/TeamBg/";
    private const string Friend = Room + "bg/FriendView/Viewport/Content/ButtonInfo(Clone)";

    // 关注列表: 小明在大厅, 小红在游戏中
    private const string Friends = "\"attention_list_c2s\": [{\"msg\": \"attention_list_s2c\", \"fields\": {\"startid\": 1, \"listnum\": 2, \"datas\": ["
        + "{\"roleid\": 20002, \"icon\": 1, \"sex\": 0, \"name\": \"小明\", \"grade\": 2, \"star\": 1, \"status\": 0, \"isboth\": 1},"
        + "{\"roleid\": 20003, \"icon\": 2, \"sex\": 1, \"name\": \"小红\", \"grade\": 3, \"star\": 2, \"status\": 2, \"isboth\": 1}]}}]";

    /// <summary>
    /// Reply to an invite: role 20002 joins team 501 with room nickname 明明 and account name 小明.
    /// This lets the tests tell the slot label apart from the nickname field.
    /// </summary>
    private const string XiaoMingJoins = "\"team_request_add_c2s\": [{\"msg\": \"team_request_add_s2c\", \"fields\": {\"teamid\": 501, "
        + "\"player\": {\"roleid\": 20002, \"icon\": 1, \"sex\": 0, \"gamename\": \"明明\", \"accountname\": \"小明\"}}}]";

    /// <summary>
    /// Builds one room player with a single ball whose id is uID % 100 + 1. For example, 10001 gets
    /// ball 2, 20002 ball 3 and 30003 ball 4.
    /// </summary>
    private static string Player(ulong uID, string strName, ulong uTeam, int nFaction)
    {
        return "{\"playerid\": " + uID + ", \"gamename\": \"" + strName + "\", \"teamid\": " + uTeam + ", \"factionid\": " + nFaction
            + ", \"ballcolor\": 1, \"onlinestate\": 0, \"ballmovedata\": [{\"weight\": 10.0, \"ballmovedata\": {\"ballid\": " + (uID % 100 + 1)
            + ", \"posx\": 1.0, \"posy\": 2.0}}]}";
    }

    private static string RoomData(ulong uTeam)
    {
        // Room data for three players. The local role 10001 and role 20002 share team uTeam, and
        // the third player is in team 777. With uTeam 0 every faction is 0; otherwise the pair
        // gets faction 1 and the third player faction 2. watch_room_init_s2c follows in the same
        // reply list.
        return "\"get_room_data_c2s\": [{\"msg\": \"get_room_data_s2c\", \"fields\": {\"joinroomkey\": \"k501\", \"gameid\": \"g1\", \"servertime\": 1000, \"lifetime\": 300000, \"players\": ["
            + Player(10001, "大胃王", uTeam, uTeam == 0 ? 0 : 1) + "," + Player(20002, "明明", uTeam, uTeam == 0 ? 0 : 1) + "," + Player(30003, "路人", 777, uTeam == 0 ? 0 : 2) + "]}},"
            + "{\"msg\": \"watch_room_init_s2c\", \"fields\": {\"watchroleid\": 0, \"watchroles\": 3}}]";
    }

    /// <summary>
    /// Clicks the hall's team button and consumes the friend-list request. The scripted friends
    /// reply then fills the room. Every team test starts here.
    /// </summary>
    private static void OpenTeamRoom(Play play)
    {
        play.Click("UIRoot/HallPanel/MainPanel/ButtonTeam");
        Assert.Contains(",1,100,0,", play.Recv("attention_list_c2s"));
    }

    private static void InviteXiaoMing(Play play)
    {
        // Row 0 is role 20002, whose status 0 leaves its invite button shown. The invite request
        // must list that role id.
        play.Click(Friend + "[0]/Button");
        Assert.Contains(",[20002,]", play.Recv("team_request_add_c2s"));
    }

    [Fact]
    public void D1_OpenTeamRoom()
    {
        using (Play play = Play.ToHall("{" + Friends + "}"))
        {
            OpenTeamRoom(play);
            // Opening the team room also sends require_again_c2s, which is consumed here before
            // the checks.
            play.Recv("require_again_c2s");

            // With only the local player, the team name is built from the account name, slot 1 is
            // empty and the start button shows. Friend status 0 reads as online with an invite
            // button; status 2 reads as in-game with none.
            Assert.Equal("游客10001的队伍", play.Text(Team + "TeamName"));
            Assert.Equal("游客10001", play.Text(Team + "PlayerInfo0/PlayerInfo/Name"));
            Assert.False(play.Shown(Team + "PlayerInfo1/PlayerInfo"));
            Assert.True(play.Shown(Room + "ButtonStart"));
            Assert.Equal("小明", play.Text(Friend + "[0]/Name"));
            Assert.Equal("在线", play.Text(Friend + "[0]/Text"));
            Assert.True(play.Shown(Friend + "[0]/Button"));
            Assert.Equal("小红", play.Text(Friend + "[1]/Name"));
            Assert.Equal("游戏中", play.Text(Friend + "[1]/Text"));
            Assert.False(play.Shown(Friend + "[1]/Button"));
        }
    }

    [Fact]
    public void D2_InviteFriends()
    {
        using (Play play = Play.ToHall("{" + Friends + "," + XiaoMingJoins + "}"))
        {
            OpenTeamRoom(play);
            InviteXiaoMing(play);

            // After the join reply, slot 1 shows the account name as its label and the room
            // nickname in its input field, plus a kick button.
            Assert.Equal("小明", play.Text(Team + "PlayerInfo1/PlayerInfo/Name"));
            Assert.Equal("明明", play.Find(Team + "PlayerInfo1/PlayerInfo/InputField").GetComponent<UnityEngine.UI.InputField>().text);
            Assert.True(play.Shown(Team + "PlayerInfo1/PlayerInfo/ButtonDel"));

            // 一键邀请只邀请在大厅且不在队里的好友: 这里没有人
            play.Click(Room + "bg/ButtonInviteAll");
            // Invite-all still refreshes the friend list. Ten frames then pass before the check
            // that no invite request went out.
            play.Recv("attention_list_c2s");
            play.Frames(10);
            Assert.False(play.Received("team_request_add_c2s"));
        }
    }

    [Fact]
    public void D3_AnswerAnInvite()
    {
        // Invited leaves its last reply list open, and the "]" appended here closes it.
        using (Play play = Play.ToHall("{" + Friends + "," + Invited + "]}"))
        {
            AcceptXiaoMingsInvite(play);

            // Accepting puts the inviter in slot 0 and names the team after the inviter. The start
            // button stays hidden for a member who is not the leader.
            Assert.Equal("小明的队伍", play.Text(Team + "TeamName"));
            Assert.Equal("小明", play.Text(Team + "PlayerInfo0/PlayerInfo/Name"));
            Assert.Equal("游客10001", play.Text(Team + "PlayerInfo1/PlayerInfo/Name"));
            Assert.False(play.Shown(Room + "ButtonStart"));
        }
    }

    // 邀请随组队界面每秒的 require_again_c2s 到来; 接受后服务器给出整个队伍
    private const string Invited = "\"require_again_c2s\": [{\"msg\": \"team_notice_add_s2c\", \"fields\": {\"noticer_name\": \"小明\", \"noticer_icon\": 1, \"noticer_grade\": 2, "
            + "\"noticer_star\": 1, \"teamid\": 501, \"noticer_roleid\": 20002, \"noticer_sex\": 0, \"friendstate\": 0}}],"
            + "\"team_ask_notice_add_c2s\": [{\"msg\": \"init_team_s2c\", \"fields\": {\"team\": {\"teamid\": 501, \"teamname\": \"小明\", \"roles\": ["
            + "{\"roleid\": 20002, \"icon\": 1, \"sex\": 0, \"gamename\": \"明明\", \"accountname\": \"小明\"},"
            + "{\"roleid\": 10001, \"icon\": 1, \"sex\": 0, \"gamename\": \"\", \"accountname\": \"游客10001\"}]}}}";

    /// <summary>
    /// Waits for the invite notice, which arrives as a reply to require_again_c2s. Then it accepts
    /// and checks that the answer carries team 501 and inviter 20002.
    /// </summary>
    private static void AcceptXiaoMingsInvite(Play play)
    {
        OpenTeamRoom(play);
        Assert.True(play.StepUntil(() => play.Shown("UIRoot/InviteNotice")));
        Assert.Equal("小明", play.Text("UIRoot/InviteNotice/Name"));

        play.Click("UIRoot/InviteNotice/ButtonOK");
        Assert.Contains(",501,20002,0,", play.Recv("team_ask_notice_add_c2s"));
    }

    [Fact]
    public void AMemberFollowsHisLeaderIntoTheRoom()
    {
        // 队长开局: 队员收到 team_join_game_s2c, 连上房间服务器, 带着重连key跟进
        string replies = "{" + Friends + "," + Invited + ",{\"msg\": \"team_join_game_s2c\", \"fields\": {\"teamid\": 501, \"roomtype\": 2, "
            + "\"ip\": \"127.0.0.1\", \"port\": 9080, \"reconnectkey\": \"rk501\"}}],"
            + "\"team_follow_join_c2s\": [{\"msg\": \"join_room_s2c\", \"fields\": {\"roomtype\": 2}}]," + RoomData(501) + "}";
        // Because Invited's last list is open, the team_join_game_s2c appended here becomes a
        // second reply to team_ask_notice_add_c2s. Accepting the invite therefore brings both the
        // team data and the leader's match start.
        using (Play play = Play.ToHall(replies))
        {
            AcceptXiaoMingsInvite(play);
            // The follow request must carry local role 10001 and the key rk501 taken from
            // team_join_game_s2c.
            Assert.Contains("10001,rk501,", play.Recv("team_follow_join_c2s"));
            play.Recv("get_room_data_c2s");

            Assert.True(play.Shown("UIRoot/GamePanel/RankTeam"));
            // The teammate pointer shows the room nickname from the room data, not the account
            // name.
            Assert.Equal("明明", play.Text("UIRoot/GamePanel/MemberPointerComponent/Point(Clone)[0]/Text"));
        }
    }

    [Fact]
    public void D4_SetNickname()
    {
        // The reply's fields are the placeholders "$roleid" and "$gamename" rather than fixed
        // values. The checks below expect the typed name to end up both in the input field and in
        // RoomName.
        string replies = "{" + Friends + ",\"team_chginfo_c2s\": [{\"msg\": \"team_chginfo_s2c\", \"fields\": {\"roleid\": \"$roleid\", \"gamename\": \"$gamename\"}}]}";
        using (Play play = Play.ToHall(replies))
        {
            OpenTeamRoom(play);
            play.Type(Team + "PlayerInfo0/PlayerInfo/InputField", "大胃王");
            Assert.Contains(",10001,大胃王,", play.Recv("team_chginfo_c2s"));

            Assert.Equal("大胃王", play.Find(Team + "PlayerInfo0/PlayerInfo/InputField").GetComponent<UnityEngine.UI.InputField>().text);
            Assert.Equal("大胃王", AccountInfoMgr.Instance().RoomName);
        }
    }

    [Fact]
    public void D5_KickAndLeave()
    {
        string replies = "{" + Friends + "," + XiaoMingJoins + ","
            + "\"team_kick_role_c2s\": [{\"msg\": \"team_kick_other_s2c\", \"fields\": {\"kickroleid\": \"$kickroleid\"}}],"
            + "\"team_request_out_c2s\": [{\"msg\": \"team_request_out_s2c\", \"fields\": {\"roleid\": 10001}}]}";
        using (Play play = Play.ToHall(replies))
        {
            OpenTeamRoom(play);
            InviteXiaoMing(play);

            // Kicking slot 1 sends the member's role id, and the slot empties once the kick reply
            // arrives.
            play.Click(Team + "PlayerInfo1/PlayerInfo/ButtonDel");
            Assert.Contains(",20002,", play.Recv("team_kick_role_c2s"));
            Assert.False(play.Shown(Team + "PlayerInfo1/PlayerInfo"));

            // Closing the room sends a leave request. After its reply the panel is gone and
            // TeamMgr reports team id 0.
            play.Click(Room + "ButtonClose");
            play.Recv("team_request_out_c2s");
            Assert.False(play.Shown("UIRoot/OrganizePanel"));
            Assert.Equal(0UL, TeamMgr.Instance().GetTeamID());
        }
    }

    [Fact]
    public void D6_StartAMatch()
    {
        string replies = "{" + Friends + "," + XiaoMingJoins + ","
            + "\"join_room_c2s\": [{\"msg\": \"join_room_s2c\", \"fields\": {\"roomtype\": 2}}]," + RoomData(501) + "}";
        using (Play play = Play.ToHall(replies))
        {
            OpenTeamRoom(play);
            InviteXiaoMing(play);

            play.Click(Room + "ButtonStart");
            // 房间类型 2 (组队), 附加属性里带着队伍ID
            Assert.Contains("(4001,501,)", play.Recv("join_room_c2s"));
            play.Recv("get_room_data_c2s");

            // RoomData(501) puts the local role and the teammate in faction 1 and the third player
            // in faction 2. That gives two team entries, red then blue, and a match count of 3.
            // The second entry may appear a few steps later, hence the wait.
            Assert.True(play.Shown("UIRoot/GamePanel/RankTeam"));
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/GamePanel/RankTeam/bg/Entries1")));
            Assert.Equal("<Color=#FF0000>红队</Color>", play.Text("UIRoot/GamePanel/RankTeam/bg/Entries0/Text"));
            Assert.Equal("<Color=#0000FF>蓝队</Color>", play.Text("UIRoot/GamePanel/RankTeam/bg/Entries1/Text"));
            Assert.Equal("3", play.Text("UIRoot/GamePanel/RankTeam/bg/MatchInfo/TextNUM"));
            // 队友的指示
            Assert.Equal("明明", play.Text("UIRoot/GamePanel/MemberPointerComponent/Point(Clone)[0]/Text"));
            Assert.Equal(string.Empty, play.Text("UIRoot/GamePanel/MemberPointerComponent/Point(Clone)[1]/Text"));
        }
    }

    [Fact]
    public void D7_FollowAFriend()
    {
        string replies = "{" + Friends + ","
            + "\"view_role_c2s\": [{\"msg\": \"view_role_s2c\", \"fields\": {\"roleid\": \"$roleid\", \"attrs\": [{\"key\": 5002, \"_value_string\": \"小明\"}, {\"key\": 2001, \"_value_short\": 1}], \"attention_state\": 2}}],"
            + "\"follow_join_room_c2s\": [{\"msg\": \"follow_join_room_s2c\", \"fields\": {\"errno\": 0}}, {\"msg\": \"join_room_s2c\", \"fields\": {\"roomtype\": 1}}],"
            + RoomData(0) + "}";
        using (Play play = Play.ToHall(replies))
        {
            OpenTeamRoom(play);
            // Clicking the row itself, rather than its invite button, asks for role 20002's
            // profile and opens its card with the name.
            play.Click(Friend + "[0]");
            Assert.Contains(",20002,", play.Recv("view_role_c2s"));
            Assert.Equal("小明", play.Text("UIRoot/RankInfoPanel/one/RankPersonPanel(Clone)/Name"));

            play.Click("UIRoot/RankInfoPanel/one/RankPersonPanel(Clone)/BtnFollow");
            // Following sends the friend's role id. The reply list is errno 0 and then
            // join_room_s2c with room type 1, after which the card must close and the single
            // ranking show.
            Assert.Contains(",20002,)", play.Recv("follow_join_room_c2s"));
            play.Recv("get_room_data_c2s");

            Assert.False(play.Shown("UIRoot/RankInfoPanel"));
            Assert.True(play.Shown("UIRoot/GamePanel/RankSingle"));
            // RoomData(0) gives three players, so the single ranking fills Entries0 to Entries2.
            // The teammate's nickname is expected in Entries1.
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/GamePanel/RankSingle/bg/Entries2")));
            Assert.Equal("明明", play.Text("UIRoot/GamePanel/RankSingle/bg/Entries1/Text"));
        }
    }
}
