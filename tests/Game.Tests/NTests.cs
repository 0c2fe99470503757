/*
 * Checks the leaderboards, the charm boards, the player's own charm page, gift records and sending
 * a gift. Each test scripts the rank or charm replies, opens a panel and reads rows by path. Rank
 * requests end with the board type and the count already known for that board. Boards with rank
 * data are listed in reverse of the order the server sends them.
 */
using Xunit;

public class NTests
{
    [Fact]
    public void N1_Leaderboards()
    {
        // 服务器从后往前给: 客户端倒着读
        string replies = "{\"get_rank_c2s\": [" +
            "{\"msg\": \"rank_grade_s2c\", \"fields\": {\"ranktype\": 111, \"ranknum\": 2, \"rankdatas\": [" +
            "{\"rankno\": 2, \"roleid\": 10001, \"icon\": 1, \"rolename\": \"游客10001\", \"grade\": 2, \"star\": 1}," +
            "{\"rankno\": 1, \"roleid\": 20001, \"icon\": 2, \"rolename\": \"大球王\", \"grade\": 3, \"star\": 2}]}}," +
            "{\"msg\": \"rank_eatnum_s2c\", \"fields\": {\"ranktype\": 121, \"ranknum\": 1, \"rankdatas\": [" +
            "{\"rankno\": 1, \"roleid\": 20002, \"icon\": 1, \"rolename\": \"小球二号\", \"addnum\": 35, \"num\": 900}]}}]}";
        // One get_rank_c2s is answered with both the grade board and the eat board, so the second
        // board is already known before its tab is opened.
        using (Play play = Play.ToHall(replies))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonRank");
            // The first request asks for board 111 with a known count of 0.
            Assert.EndsWith(",111,0,)", play.Recv("get_rank_c2s"));
            const string strRow = "UIRoot/RankPanel/one/Scroll View/Viewport/Content/Template(Clone)";
            // rankno 1 comes last in the reply, but it is listed first.
            Assert.Equal("大球王", play.Text(strRow + "/NormalRankItem/Name"));
            Assert.Equal("游客10001", play.Text(strRow + "[1]/NormalRankItem/Name"));
            // The local player 10001 holds rankno 2 on this board.
            Assert.Equal("2", play.Text("UIRoot/RankPanel/one/MyRank/Text"));
            // There are only two rows, because ranknum is 2.
            Assert.False(play.Shown(strRow + "[2]"));

            // 已知的榜单人数随请求带回
            play.Click("UIRoot/RankPanel/one/CtrlRank/Toggle1");
            // The eat board's ranknum 1 arrived with the first reply, so this request sends 1
            // where the first one sent 0.
            Assert.EndsWith(",121,1,)", play.Recv("get_rank_c2s"));
            Assert.Equal("小球二号", play.Text(strRow + "/NormalRankItem/Name"));
            // AddNo shows addnum 35, not the total num.
            Assert.Equal("35", play.Text(strRow + "/NormalRankItem/AddNo"));
            // 10001 is not on this board, so the label reads as not ranked.
            Assert.Equal("未上榜", play.Text("UIRoot/RankPanel/one/MyRank/Text"));
        }
    }

    [Fact]
    public void N2_FaceScoreRanking()
    {
        // The reply echoes the requested ranktype back.
        string replies = "{\"get_rank_c2s\": [{\"msg\": \"rank_face_beautiful_s2c\", \"fields\": {\"ranktype\": \"$ranktype\", \"ranknum\": 3, \"rankdatas\": [" +
            "{\"rankno\": 3, \"roleid\": 10001, \"icon\": 1, \"rolename\": \"游客10001\", \"beautiful\": 120}," +
            "{\"rankno\": 2, \"roleid\": 20002, \"icon\": 1, \"rolename\": \"小球二号\", \"beautiful\": 300}," +
            "{\"rankno\": 1, \"roleid\": 20001, \"icon\": 2, \"rolename\": \"大球王\", \"beautiful\": 520}]}}]}";
        using (Play play = Play.ToHall(replies))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonFaceScore");
            // The face-score panel asks for board 143.
            Assert.EndsWith(",143,0,)", play.Recv("get_rank_c2s"));
            const string strRow = "UIRoot/FacescorePanel/bg/Scroll View/Viewport/Content/RankFaceItem(Clone)";
            Assert.Equal("大球王", play.Text(strRow + "/Name"));
            // The reply lists rankno 3, 2, 1, so row 0 is rankno 1 with its score of 520.
            Assert.Equal("520", play.Text(strRow + "/Score"));
            // Row [2] is the local player's entry, with a score of 120.
            Assert.Equal("120", play.Text(strRow + "[2]/Score"));
            // The self-info rank is 3, the rankno of 10001.
            Assert.Equal("3", play.Text("UIRoot/FacescorePanel/bg/SelfInfo/RankNum"));
        }
    }

    [Fact]
    public void N3_CharmBoards()
    {
        // Each tab has its own request: last week, this week and the hall of fame.
        string replies = "{\"charm_third_rank_c2s\": [{\"msg\": \"charm_third_rank_s2c\", \"fields\": {\"ranknum\": 2, \"rankdata\": [" +
            "{\"rankno\": 1, \"playerid\": 20001, \"icon\": 2, \"name\": \"大球王\"}, {\"rankno\": 2, \"playerid\": 20002, \"icon\": 1, \"name\": \"小球二号\"}]}}]," +
            "\"get_rank_c2s\": [{\"msg\": \"charm_rank_s2c\", \"fields\": {\"ranktype\": \"$ranktype\", \"ranknum\": 2, \"rankdata\": [" +
            "{\"rankno\": 1, \"playerid\": 20002, \"icon\": 1, \"name\": \"小球二号\", \"charm\": 800}, {\"rankno\": 2, \"playerid\": 20003, \"icon\": 3, \"name\": \"泡泡\", \"charm\": 200}]}}]," +
            "\"charm_first_rank_c2s\": [{\"msg\": \"charm_first_rank_s2c\", \"fields\": {\"ranknum\": 2, \"rankdata\": [" +
            "{\"playerid\": 20001, \"icon\": 2, \"name\": \"大球王\", \"year\": 2025, \"week\": 49, \"charm\": 1500}, {\"playerid\": 20002, \"icon\": 1, \"name\": \"小球二号\", \"year\": 2025, \"week\": 48, \"charm\": 1200}]}}]}";
        using (Play play = Play.ToHall(replies))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonCharm");
            // Opening the panel loads the last-week tab, which shows one slot for each entry.
            play.Recv("charm_third_rank_c2s");
            const string strSub = "UIRoot/GiftRankingPanel/Subject/";
            Assert.Equal("大球王", play.Text(strSub + "CharmLastWeek(Clone)/Player0/Name"));
            Assert.Equal("小球二号", play.Text(strSub + "CharmLastWeek(Clone)/Player1/Name"));
            // There is no third slot, because only two entries came back.
            Assert.False(play.Shown(strSub + "CharmLastWeek(Clone)/Player2"));

            // Switching to this week sends get_rank_c2s for board 321 and hides the last-week
            // subject.
            play.Click("UIRoot/GiftRankingPanel/TabGroup/ToggleThisWeek");
            Assert.EndsWith(",321,0,)", play.Recv("get_rank_c2s"));
            const string strThis = strSub + "CharmThisWeek(Clone)/Scroll View/Viewport/Content/";
            Assert.Equal("小球二号", play.Text(strThis + "Player0/Name"));
            // Player1 is the second entry, whose charm is 200.
            Assert.Equal("200", play.Text(strThis + "Player1/CharmN"));
            // The empty placeholder stays hidden when there are entries.
            Assert.False(play.Shown(strSub + "CharmThisWeek(Clone)/none"));
            Assert.False(play.Shown(strSub + "CharmLastWeek(Clone)"));

            play.Click("UIRoot/GiftRankingPanel/TabGroup/ToggleHallOfFame");
            // The hall-of-fame tab sends its own request.
            play.Recv("charm_first_rank_c2s");
            const string strFame = strSub + "CharmHallOfFame(Clone)/Scroll View/Viewport/Content/";
            Assert.Equal("大球王", play.Text(strFame + "Player0/Name"));
            // The week label is built from each entry's year and week fields.
            Assert.Equal("2025年第49周", play.Text(strFame + "Player0/Week"));
            // Player1 shows the second entry's charm of 1200.
            Assert.Equal("1200", play.Text(strFame + "Player1/CharmN"));
        }
    }

    [Fact]
    public void N4_MyCharm()
    {
        string replies = "{\"charm_info_c2s\": [{\"msg\": \"charm_info_s2c\", \"fields\": {\"playerid\": \"$playerid\", \"type\": \"$type\", \"charm\": 360, \"friendly\": 40, \"datas\": [" +
            "{\"playerid\": 20001, \"icon\": 2, \"name\": \"大球王\", \"friendly\": 200}, {\"playerid\": 20002, \"icon\": 1, \"name\": \"小球二号\", \"friendly\": 120}]}}]}";
        using (Play play = Play.ToHall(replies))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonPerson");
            play.Click("UIRoot/AccountInfoPanel/one/Select/ToggleCharm");
            // The charm tab requests the local player 10001 with type 0.
            Assert.EndsWith(",10001,0,)", play.Recv("charm_info_c2s"));
            const string strCharm = "UIRoot/AccountInfoPanel/one/PersonCharmPanel(Clone)/";
            // The title shows the charm field of the reply.
            Assert.Equal("360", play.Text(strCharm + "TitleBK/CharmValue"));
            // Grid slots follow the order of datas, so slot 0 is the first entry and slot 1 shows
            // the second entry's friendly value of 120.
            Assert.Equal("大球王", play.Text(strCharm + "DataGrid/CharmSingleData0/Name"));
            Assert.Equal("120", play.Text(strCharm + "DataGrid/CharmSingleData1/CharmN"));

            play.Click(strCharm + "InfoBK/Sum");
            // The Sum button asks for the same player with type 1.
            Assert.EndsWith(",10001,1,)", play.Recv("charm_info_c2s"));
        }
    }

    [Fact]
    public void N5_GiftRecords()
    {
        string replies = "{\"gift_list_c2s\": [{\"msg\": \"gift_list_s2c\", \"fields\": {\"datas\": [" +
            "{\"playerid\": 20001, \"icon\": 2, \"name\": \"大球王\", \"gifttime\": 1765340000, \"gifts\": [{\"giftid\": 3, \"giftnum\": 1}, {\"giftid\": 1, \"giftnum\": 9}]}," +
            "{\"playerid\": 20002, \"icon\": 1, \"name\": \"小球二号\", \"gifttime\": 1765300000, \"gifts\": [{\"giftid\": 2, \"giftnum\": 5}]}]}}]}";
        using (Play play = Play.ToHall(replies))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonPerson");
            play.Click("UIRoot/AccountInfoPanel/one/Select/ToggleCharm");
            // The details button opens the gift record panel, which sends gift_list_c2s.
            play.Click("UIRoot/AccountInfoPanel/one/PersonCharmPanel(Clone)/TitleBK/CharmDetails");
            play.Recv("gift_list_c2s");
            const string strRow = "UIRoot/GiftRecordPanel/Scroll View/Viewport/Content/GiftRecordNode(Clone)";
            Assert.Equal("大球王", play.Text(strRow + "/Name"));
            // The second record has a single gift with giftnum 5.
            Assert.Equal("5", play.Text(strRow + "[1]/Count"));
            // There are only two records, so no third row is shown.
            Assert.False(play.Shown(strRow + "[2]"));

            // Expanding the first record lists each gift by id, so gift_1 shows its giftnum of 9.
            play.Click(strRow + "/Down");
            Assert.Equal("9", play.Text("UIRoot/GiftRecordPanel/Scroll View/Viewport/Content/Detailed/gift_1/Text"));
        }
    }

    [Fact]
    public void N6_GiveAGift()
    {
        string replies = "{\"get_rank_c2s\": [{\"msg\": \"rank_grade_s2c\", \"fields\": {\"ranktype\": 111, \"ranknum\": 1, \"rankdatas\": [" +
            "{\"rankno\": 1, \"roleid\": 20001, \"icon\": 2, \"rolename\": \"大球王\", \"grade\": 3, \"star\": 2}]}}]," +
            "\"view_role_c2s\": [{\"msg\": \"view_role_s2c\", \"fields\": {\"roleid\": \"$roleid\", \"attrs\": [{\"key\": 5002, \"_value_string\": \"大球王\"}, {\"key\": 2001, \"_value_short\": 2}]}}]," +
            "\"charm_info_c2s\": [{\"msg\": \"charm_info_s2c\", \"fields\": {\"playerid\": \"$playerid\", \"type\": \"$type\", \"charm\": 300, \"friendly\": 0, \"datas\": [" +
            "{\"playerid\": 20002, \"icon\": 1, \"name\": \"小球二号\", \"friendly\": 60}]}}]," +
            "\"send_gift_c2s\": [{\"msg\": \"send_gift_s2c\", \"fields\": {\"toplayerid\": \"$toplayerid\", \"giftid\": \"$giftid\", \"addcharm\": 50, \"addfriendly\": 80}}]}";
        // The gift flow is reached by opening another player from the rank list. Each step sends
        // one request that the test reads before it continues.
        using (Play play = Play.ToHall(replies))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonRank");
            play.Recv("get_rank_c2s");
            // Clicking the first rank row views role 20001.
            play.Click("UIRoot/RankPanel/one/Scroll View/Viewport/Content/Template(Clone)");
            play.Recv("view_role_c2s");
            play.Click("UIRoot/RankInfoPanel/one/Select/ToggleCharm");
            // The charm tab on the other player's panel asks for 20001 with type 0.
            Assert.EndsWith(",20001,0,)", play.Recv("charm_info_c2s"));
            const string strCharm = "UIRoot/RankInfoPanel/one/RankCharmPanel(Clone)/";
            Assert.Equal("300", play.Text(strCharm + "TitleBK/CharmValue"));

            play.Click(strCharm + "TitleBK/ButtonGift");
            // The gift button sends before_send_c2s. It has no scripted reply, and the gift list
            // opens anyway.
            play.Recv("before_send_c2s");
            play.Click(strCharm + "GiveGiftPanel/GiftView/Viewport/Content/GiftSingleNode(Clone)[1]/Gift");
            // The second gift node sends the target 20001, gift id 2 and a count of 1.
            Assert.EndsWith(",20001,2,1,)", play.Recv("send_gift_c2s"));
            // The charm shown goes from 300 to 300 + addcharm 50 = 350.
            Assert.Equal("350", play.Text(strCharm + "TitleBK/CharmValue"));
            // The local player now heads the friendly list with addfriendly 80, ahead of the
            // existing 60.
            Assert.Equal("游客10001", play.Text(strCharm + "DataGrid/CharmSingleData0/Name"));
            Assert.Equal("80", play.Text(strCharm + "DataGrid/CharmSingleData0/CharmN"));
        }
    }
}
