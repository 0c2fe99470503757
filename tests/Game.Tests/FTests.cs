/*
 * Plays rooms to their end from the hall and checks what the client shows afterwards: the ranked
 * result list, the grade-change and new-chest notices, the season settlement and the red-packet
 * room's end panel. PlayTillTheEnd scripts one server whose get_room_data_c2s answer is followed
 * by whatever end messages a test passes in. SingleGame adds the shared Result and drives the
 * single-mode button until EndPanel is open, and Return leaves through EndPanel's return button.
 * Each test disposes its Play through using.
 */
using Xunit;

public class FTests
{
    // 进入房间, 房间数据之后服务器推来 ends 里的结算消息; 离开房间得到 out_room_s2c
    private static Play PlayTillTheEnd(string join, string ends)
    {
        // join is spliced in as the join_room_s2c roomtype. ends goes after the room data inside
        // the same array, so it must be one or more whole message objects with no leading comma.
        // The two roomtype 3 schedules give F4 a second arena to choose.
        return Play.ToHall(@"{
            ""moneywar_time_c2s"": [{""msg"": ""moneywar_time_s2c"", ""fields"": {""times"": [
                {""roomtype"": 3, ""athleticsid"": 1, ""starttime"": 1765340000, ""endtime"": 1765380000},
                {""roomtype"": 3, ""athleticsid"": 2, ""starttime"": 1765340000, ""endtime"": 1765380000}]}}],
            ""join_room_c2s"": [{""msg"": ""join_room_s2c"", ""fields"": {""roomtype"": " + join + @"}}],
            ""get_room_data_c2s"": [{""msg"": ""get_room_data_s2c"", ""fields"": {""joinroomkey"": ""k1"", ""gameid"": ""g100"", ""servertime"": 1000, ""lifetime"": 300, ""players"": [
                {""playerid"": 10001, ""gamename"": ""游客10001"", ""onlinestate"": 1, ""ballmovedata"": [{""ballmovedata"": {""ballid"": 1, ""posx"": 100, ""posy"": 100}, ""weight"": 100}]},
                {""playerid"": 20002, ""gamename"": ""小红"", ""onlinestate"": 1, ""ballmovedata"": [{""ballmovedata"": {""ballid"": 2, ""posx"": 300, ""posy"": 300}, ""weight"": 200}]}]}}, " + ends + @"],
            ""out_room_c2s"": [{""msg"": ""out_room_s2c"", ""fields"": {}}]
        }");
    }

    /// <summary>
    /// Player 10001 finishes second with weight 850 and eatnum 35, and 小红 wins with 1200. The rows
    /// come in that order, not in rank order.
    /// </summary>
    private const string Result = @"{""msg"": ""game_result_s2c"", ""fields"": {""gameid"": ""g100"", ""resultdata"": [
        {""rank"": 2, ""playerid"": 10001, ""rolename"": ""guest10001"", ""gamename"": ""游客10001"", ""weight"": 850, ""eatplaynum"": 1, ""reward"": 20, ""icon"": 1, ""eatnum"": 35},
        {""rank"": 1, ""playerid"": 20002, ""rolename"": ""xiaohong"", ""gamename"": ""小红"", ""weight"": 1200, ""eatplaynum"": 3, ""reward"": 40, ""icon"": 2, ""eatnum"": 60}]}}";

    // 单人模式打完一局, 结算界面出来
    private static Play SingleGame(string ends)
    {
        // Result already takes the slot after the room data, so any extra ends must start with a
        // comma, as F2 and F3 pass them. An empty string adds nothing.
        Play play = PlayTillTheEnd("1", Result + ends);
        play.Click("UIRoot/HallPanel/MainPanel/ButtonSingle");
        // The third field of the join request is the room type, 1 here. It follows 10001, the id
        // of the first player in the room data.
        Assert.StartsWith("(2301,10001,1,", play.Recv("join_room_c2s"));
        play.Recv("get_room_data_c2s");
        Assert.True(play.StepUntil(() => EndPanel.Instance().gameObject.activeSelf));
        return play;
    }

    private static void Return(Play play)
    {
        play.Click("UIRoot/EndPanel/ButtonReturn");
        // Reads out_room_c2s, which the scripted out_room_s2c answers.
        play.Recv("out_room_c2s");
    }

    [Fact]
    public void F1_Results()
    {
        using (Play play = SingleGame(""))
        {
            play.Click("UIRoot/EndPanel/ButtonRank");
            string rank = "UIRoot/EndPanel/one/ContainerRank/";
            // The list is ordered by rank. 小红 (rank 1) is row 0 and player 10001 (rank 2, eatnum
            // 35) is row 1, although the reply lists 10001 first.
            Assert.Equal("2", play.Text(rank + "PlayerSelf/RankNum"));
            Assert.Equal("850", play.Text(rank + "PlayerSelf/Weight"));
            Assert.Equal("小红", play.Text(rank + "Scroll View/Viewport/Content/PlayerInfo(Clone)[0]/Name"));
            Assert.Equal("35", play.Text(rank + "Scroll View/Viewport/Content/PlayerInfo(Clone)[1]/EatNum"));

            Return(play);
            Assert.True(play.StepUntil(() => HallPanel.Instance().gameObject.activeSelf));
            Assert.False(play.Shown("UIRoot/EndPanel"));
        }
    }

    [Fact]
    public void F2_GradeChangeAndNewChest()
    {
        using (Play play = SingleGame(@",
            {""msg"": ""change_grade_s2c"", ""fields"": {""origrade"": 1, ""crugrade"": 2, ""oritstar"": 3, ""curstar"": 0}},
            {""msg"": ""add_box_s2c"", ""fields"": {""gameid"": ""g100"", ""item"": {""slot"": 1, ""protoid"": 2, ""num"": 1}}}"))
        {
            Return(play);
            // The grade change from 1 to 2 shows first, with the upward background BG_up. Clicking
            // it gives way to the box notice for the chest from add_box_s2c, and once that notice
            // is closed the hall is in view.
            Assert.True(play.StepUntil(() => GradeChangePanel.Instance().gameObject.activeSelf));
            Assert.True(play.Shown("UIRoot/GradeChangePanel/BG_up"));
            play.Click("UIRoot/GradeChangePanel");
            Assert.True(play.Shown("UIRoot/BoxNoticePanel"));
            play.Click("UIRoot/BoxNoticePanel");
            Assert.False(play.Shown("UIRoot/BoxNoticePanel"));
            Assert.True(play.Shown("UIRoot/HallPanel"));
        }
    }

    [Fact]
    public void F3_SeasonEnd()
    {
        using (Play play = SingleGame(@",
            {""msg"": ""new_grade_match_s2c"", ""fields"": {""hisgrade"": 3, ""hisstar"": 2, ""nowgrade"": 2, ""nowstar"": 0, ""hisrankno"": 57,
                ""matchrewards"": [{""protoid"": 2, ""num"": 100}], ""rankrewards"": [{""protoid"": 4, ""num"": 2}]}}"))
        {
            Return(play);
            Assert.True(play.StepUntil(() => SeasonSettlementPanel.Instance().gameObject.activeSelf));
            // hisgrade 3 is shown as 黄金 and nowgrade 2 as 白银. Reward slot 1 shows 2, the num of
            // the rank reward.
            Assert.Equal("黄金", play.Text("UIRoot/SeasonSettlementPanel/HisGrade/Name"));
            Assert.Equal("57", play.Text("UIRoot/SeasonSettlementPanel/HisGrade/Rank"));
            Assert.Equal("白银", play.Text("UIRoot/SeasonSettlementPanel/NowGrade/Name"));
            Assert.Equal("2", play.Text("UIRoot/SeasonSettlementPanel/Rewards/UIItem(Clone)[1]/Num"));
            play.Click("UIRoot/SeasonSettlementPanel/ButtonOK");
            Assert.False(play.Shown("UIRoot/SeasonSettlementPanel"));
        }
    }

    [Fact]
    public void F4_RedPacketRoomEnd()
    {
        // Only over_athletics_s2c is passed as the end message, with no game_result_s2c, and the
        // room type is 3.
        using (Play play = PlayTillTheEnd("3", @"{""msg"": ""over_athletics_s2c"", ""fields"": {""lifetime"": 185, ""lifes"": 2, ""money"": 300, ""gold"": 15, ""items"": [{""protoid"": 4, ""num"": 1}]}}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonFire");
            play.Recv("moneywar_time_c2s");
            play.Click("UIRoot/FireHallPanel/Containers/FireHallMode/EnterPoint1/Button");
            // 抢红包 (3) 的 2 号赛场
            string join = play.Recv("join_room_c2s");
            Assert.StartsWith("(2301,10001,3,", join);
            // The request ends with arena 2, which EnterPoint1 picks from the two roomtype 3
            // schedules.
            Assert.EndsWith(",2,[(2001,10,),])", join);
            Assert.True(play.StepUntil(() => FireEndPanel.Instance().gameObject.activeSelf));
            Assert.True(play.Shown("UIRoot/FireEndPanel/TipHongBao"));
            // lifetime 185 seconds is shown as 03:05 (3 × 60 + 5). money 300 fills UIItem0 and the
            // single item's num 1 fills UIItem2.
            Assert.Equal("03:05", play.Text("UIRoot/FireEndPanel/LiveTime"));
            Assert.Equal("2", play.Text("UIRoot/FireEndPanel/Lifes"));
            Assert.Equal("300", play.Text("UIRoot/FireEndPanel/RewardList/UIItem0/Num"));
            Assert.Equal("1", play.Text("UIRoot/FireEndPanel/RewardList/UIItem2/Num"));

            // ButtonBack leaves the room the same way EndPanel's return button does, by sending
            // out_room_c2s.
            play.Click("UIRoot/FireEndPanel/ButtonBack");
            play.Recv("out_room_c2s");
            Assert.True(play.StepUntil(() => HallPanel.Instance().gameObject.activeSelf));
        }
    }
}
