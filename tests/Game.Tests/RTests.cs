/*
 * Scripts a spectating session end to end. A Play session starts in the hall with canned server
 * replies. Each test clicks UI paths, waits for outgoing requests with Recv, and checks panels,
 * texts and the camera. WatchXiaoHong is the shared start of both tests: it goes from the rank
 * list to the watch button, and each test carries on from the watch click.
 */
using UnityEngine;
using Xunit;

public class RTests
{
    // 排行榜上的两名玩家, 查看其中一名, 观战他所在的房间
    private const string Replies = @"{
        ""get_rank_c2s"": [{""msg"": ""rank_grade_s2c"", ""fields"": {""ranktype"": ""$ranktype"", ""ranknum"": 2, ""rankdatas"": [
            {""rankno"": 1, ""roleid"": 20002, ""icon"": 2, ""rolename"": ""小红"", ""grade"": 4, ""star"": 3},
            {""rankno"": 2, ""roleid"": 30003, ""icon"": 3, ""rolename"": ""阿强"", ""grade"": 3, ""star"": 1}]}}],
        ""view_role_c2s"": [{""msg"": ""view_role_s2c"", ""fields"": {""roleid"": ""$roleid"", ""attentionnum"": 3, ""fansnum"": 5,
            ""attrs"": [{""key"": 5002, ""_value_string"": ""小红""}, {""key"": 2001, ""_value_short"": 2}]}}],
        ""watch_join_room_c2s"": [{""msg"": ""watch_join_room_s2c"", ""fields"": {""result"": 0}},
            {""msg"": ""watch_room_init_s2c"", ""fields"": {""watchroleid"": ""$watchroleid"", ""watchroles"": 3}}],
        ""get_room_data_c2s"": [{""msg"": ""get_room_data_s2c"", ""fields"": {""joinroomkey"": ""k2"", ""gameid"": ""g200"", ""servertime"": 1000, ""lifetime"": 300, ""players"": [
            {""playerid"": 20002, ""gamename"": ""小红"", ""onlinestate"": 1, ""ballmovedata"": [{""ballmovedata"": {""ballid"": 1, ""posx"": 100, ""posy"": 100}, ""weight"": 400}]},
            {""playerid"": 30003, ""gamename"": ""阿强"", ""onlinestate"": 1, ""ballmovedata"": [{""ballmovedata"": {""ballid"": 2, ""posx"": 300, ""posy"": 300}, ""weight"": 200}]}]}}],
        ""watch_chat_c2s"": [{""msg"": ""watch_chat_s2c"", ""fields"": {""wordsrolename"": ""游客10001"", ""words"": ""$words""}}],
        ""watch_leave_room_c2s"": [{""msg"": ""watch_leave_room_s2c"", ""fields"": {}}]
    }";

    /// <summary>
    /// Stops right after the watch click, so each test chooses which of the following requests it
    /// waits for. The [1] suffix picks one of the cloned rank rows that share a name.
    /// </summary>
    private static Play WatchXiaoHong()
    {
        Play play = Play.ToHall(Replies);
        play.Click("UIRoot/HallPanel/MainPanel/ButtonRank");
        play.Recv("get_rank_c2s");
        play.Click("UIRoot/RankPanel/one/Scroll View/Viewport/Content/Template(Clone)[1]");
        play.Recv("view_role_c2s");
        play.Click("UIRoot/RankInfoPanel/one/RankPersonPanel(Clone)/BtnWatch");
        return play;
    }

    [Fact]
    public void R1_WatchAPlayer()
    {
        using (Play play = WatchXiaoHong())
        {
            // The recorded join request carries 20002, the roleid of the viewed player, and 10001,
            // the number also seen in the scripted chat sender's name.
            Assert.Equal("(2370,20002,10001,,)", play.Recv("watch_join_room_c2s"));
            play.Recv("get_room_data_c2s");
            // Lets 70 frames pass so the room data can reach the observer panel and camera before
            // they are checked.
            play.Frames(70);

            Assert.True(play.Shown("UIRoot/ObserverPanel"));
            Assert.False(play.Shown("UIRoot/GamePanel"));
            // The expected 3 matches watchroles in the scripted watch_room_init_s2c reply.
            Assert.Equal("3", play.Text("UIRoot/ObserverPanel/Rank/MatchInfo/TextNUM"));
            Assert.Equal("小红", play.Text("UIRoot/ObserverPanel/Rank/Entries0/Text"));
            // 镜头跟着被观察的玩家
            Vector2 center = RoomPlayerMgr.Instance().GetRoomPlayer(20002).Center;
            // The camera sits on the watched player's centre, with z forced to 0.
            Assert.Equal(new Vector3(center.x, center.y, 0), CameraMgr.Instance().transform.position);
        }
    }

    [Fact]
    public void R2_WhileWatching()
    {
        using (Play play = WatchXiaoHong())
        {
            // Only the room data request is awaited here; the join request's contents are checked
            // in R1.
            play.Recv("get_room_data_c2s");
            play.Type("UIRoot/ObserverPanel/OperArea/MessageCtrl/InputField", "加油");
            play.Click("UIRoot/ObserverPanel/OperArea/MessageCtrl/ButtonSend");
            // The recorded chat request carries the typed words.
            Assert.Equal("(2373,加油,)", play.Recv("watch_chat_c2s"));
            play.Click("UIRoot/ObserverPanel/OperArea/MessageCtrl/ButtonHistory");
            // A history line is the reply's wordsrolename, a colon, then the words the reply
            // echoes back.
            Assert.Equal("游客10001:加油", play.Text("UIRoot/ObserverPanel/OperArea/MessageCtrl/ViewHistory/Viewport/Content/Text(Clone)"));

            play.Click("UIRoot/ObserverPanel/ButtonExit");
            play.Recv("watch_leave_room_c2s");
            // Leaving is complete only once the hall panel is active again, which may take several
            // frames.
            Assert.True(play.StepUntil(() => HallPanel.Instance().gameObject.activeSelf));
            Assert.False(play.Shown("UIRoot/ObserverPanel"));
        }
    }
}
