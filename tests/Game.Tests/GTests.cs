/*
 * Covers the red-packet side of the fire hall and the survival room entry. ToMyHongBao opens
 * MyHongBaoPanel through the fire hall and reads the exchange news request. Both exchange tests
 * run on HongBaoReplies, which scripts the news, one exchange reply and a two-row exchange log.
 */
using Xunit;

public class GTests
{
    private const string HongBaoReplies = @"{
        ""exchange_hbb_news_c2s"": [{""msg"": ""exchange_hbb_news_s2c"", ""fields"": {""hbbdata"": [
            {""newsid"": 1, ""rolename"": ""小红"", ""exchangermb"": 5, ""exchangetime"": 1765349000},
            {""newsid"": 2, ""rolename"": ""阿强"", ""exchangermb"": 10, ""exchangetime"": 1765349500}]}}],
        ""exchange_hb_c2s"": [{""msg"": ""exchange_hb_s2c"", ""fields"": {""exchange_code"": ""HB5K2M9Q"", ""hbid"": ""$hbid""}}],
        ""exchange_hb_log_c2s"": [{""msg"": ""exchange_hb_log_s2c"", ""fields"": {""hbs"": [
            {""exchange_code"": ""HB5K2M9Q"", ""hongbaobi"": 500, ""flag"": 1},
            {""exchange_code"": ""HB7Z1X3C"", ""hongbaobi"": 100, ""flag"": 0}]}}]
    }";

    private static Play ToMyHongBao()
    {
        Play play = Play.ToHall(HongBaoReplies);
        play.Click("UIRoot/HallPanel/MainPanel/ButtonFire");
        play.Click("UIRoot/FireHallPanel/Containers/FireHallMode/ButtonRedPacket");
        Assert.EndsWith(",676,),0,)", play.Recv("exchange_hbb_news_c2s"));
        return play;
    }

    [Fact]
    public void G1_EnterASurvivalRoom()
    {
        using (Play play = Play.ToHall(@"{
            ""moneywar_time_c2s"": [{""msg"": ""moneywar_time_s2c"", ""fields"": {""times"": [
                {""roomtype"": 4, ""athleticsid"": 1, ""starttime"": 1765340000, ""endtime"": 1765380000},
                {""roomtype"": 3, ""athleticsid"": 1, ""starttime"": 1765340000, ""endtime"": 1765380000}]}}],
            ""join_room_c2s"": [{""msg"": ""join_room_s2c"", ""fields"": {""roomtype"": 4}}]
        }"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonSurvival");
            play.Recv("moneywar_time_c2s");
            Assert.Equal("100", play.Text("UIRoot/FireHallPanel/Containers/SurvialMode/EnterPoint0/Text/productCount"));

            play.Click("UIRoot/FireHallPanel/Containers/SurvialMode/EnterPoint0/Button");
            // 生存模式 (4) 的 1 号赛场
            string join = play.Recv("join_room_c2s");
            // EnterPoint0 matches the roomtype 4 schedule, and the join request carries room type
            // 4 followed by arena 1.
            Assert.StartsWith("(2301,10001,4,1,", join);
            Assert.EndsWith(",1,[(2001,10,),])", join);
            // No get_room_data_s2c is scripted, yet GamePanel is expected to be shown once the
            // room data has been requested.
            play.Recv("get_room_data_c2s");
            Assert.True(play.Shown("UIRoot/GamePanel"));
        }
    }

    [Fact]
    public void G2_CashOutRedPacketCoins()
    {
        using (Play play = ToMyHongBao())
        {
            // The test waits until the ticker text, built from the news rows, contains 兑换了, and
            // only then reads the exchange buttons.
            Assert.True(play.StepUntil(() => play.Text("UIRoot/MyHongBaoPanel/Roll/Viewport/Img1/content").Contains("兑换了")));
            Assert.Equal("500", play.Text("UIRoot/MyHongBaoPanel/one/Scroll View/Viewport/Content/ButtonExchange(Clone)[1]/cost"));

            play.Click("UIRoot/MyHongBaoPanel/one/Scroll View/Viewport/Content/ButtonExchange(Clone)[1]");
            // The second exchange button (index 1, cost 500) sends 2 at the end of
            // exchange_hb_c2s. ExchangeCodePanel then shows the exchange_code from the reply.
            Assert.EndsWith(",2,)", play.Recv("exchange_hb_c2s"));
            Assert.True(play.Shown("UIRoot/ExchangeCodePanel"));
            Assert.Equal("HB5K2M9Q", play.Text("UIRoot/ExchangeCodePanel/bg/LabelCode"));
        }
    }

    [Fact]
    public void G3_ExchangeHistory()
    {
        using (Play play = ToMyHongBao())
        {
            play.Click("UIRoot/MyHongBaoPanel/one/ButtonLog");
            play.Recv("exchange_hb_log_c2s");
            string rows = "UIRoot/FireChangeRecordPanel/BackGround/ScrollView/Viewport/Content/RecordItem(Clone)";
            // Log rows follow the reply order: row 0 is the 500-coin entry with flag 1, and row 1
            // is the entry with flag 0.
            Assert.Equal("500", play.Text(rows + "[0]/Money"));
            Assert.Equal("HB5K2M9Q", play.Text(rows + "[0]/ExchangeCode"));
            Assert.Equal("HB7Z1X3C", play.Text(rows + "[1]/ExchangeCode"));
        }
    }
}
