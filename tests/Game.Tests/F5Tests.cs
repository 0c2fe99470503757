/*
 * Drives a single-mode game from the hall to its result and checks the settlement share card built
 * from that result. The scripted replies answer get_room_data_c2s with the room data and then
 * game_result_s2c straight away, so EndPanel opens without any play in between.
 */
using Xunit;

public class F5Tests
{
    [Fact]
    public void F5_ShareAResult()
    {
        // 单人模式: 进入房间, 房间数据之后服务器推来本局结算
        string replies = @"{
            ""join_room_c2s"": [{""msg"": ""join_room_s2c"", ""fields"": {""roomtype"": 1}}],
            ""get_room_data_c2s"": [{""msg"": ""get_room_data_s2c"", ""fields"": {""joinroomkey"": ""k1"", ""gameid"": ""g100"", ""servertime"": 1000, ""lifetime"": 300, ""players"": [
                {""playerid"": 10001, ""gamename"": ""游客10001"", ""onlinestate"": 1, ""ballmovedata"": [{""ballmovedata"": {""ballid"": 1, ""posx"": 100, ""posy"": 100}, ""weight"": 100}]},
                {""playerid"": 20002, ""gamename"": ""小红"", ""onlinestate"": 1, ""ballmovedata"": [{""ballmovedata"": {""ballid"": 2, ""posx"": 300, ""posy"": 300}, ""weight"": 200}]}]}},
                {""msg"": ""game_result_s2c"", ""fields"": {""gameid"": ""g100"", ""resultdata"": [
                {""rank"": 2, ""playerid"": 10001, ""rolename"": ""guest10001"", ""gamename"": ""游客10001"", ""weight"": 850, ""eatplaynum"": 3, ""reward"": 20, ""icon"": 1, ""eatnum"": 35},
                {""rank"": 1, ""playerid"": 20002, ""rolename"": ""xiaohong"", ""gamename"": ""小红"", ""weight"": 1200, ""eatplaynum"": 4, ""reward"": 40, ""icon"": 2, ""eatnum"": 60}]}}]
        }";
        using (Play play = Play.ToHall(replies))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonSingle");
            play.Recv("get_room_data_c2s");
            Assert.True(play.StepUntil(() => EndPanel.Instance().gameObject.activeSelf));
            play.Click("UIRoot/EndPanel/ButtonSelf");

            // ButtonSelf leads to SharePanel with the settlement card ShareType0, while
            // InviteShare stays hidden.
            string card = "UIRoot/SharePanel/SettlementShare/ShareType0";
            Assert.True(play.Shown(card));
            Assert.False(play.Shown("UIRoot/SharePanel/InviteShare"));
            Assert.Equal("游客10001", play.Text(card + "/Nickname"));
            // Devour shows eatplaynum (3), not eatnum (35). Weight and Ranking come from the same
            // row, player 10001 at rank 2 with weight 850.
            Assert.Equal("3", play.Text(card + "/Devour"));
            Assert.Equal("850", play.Text(card + "/Weight"));
            Assert.Equal("2", play.Text(card + "/Ranking"));
            // 微信好友: 交给分享服务 (这里没有装微信, 不会分享成功)
            play.Click("UIRoot/SharePanel/Button/ShareToWeixinFriend");
            // After the share button only the card's visibility is checked, and SharePanel is
            // expected to stay open.
            Assert.True(play.Shown(card));
        }
    }
}
