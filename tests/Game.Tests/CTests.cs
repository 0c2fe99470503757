/*
 * Drives the hall against scripted server replies. Each main-panel button is clicked in turn and
 * must open its own panel. A second test logs in while the server reports an unfinished room, and
 * checks that the player is offered a rejoin and that accepting it enters the match.
 */
using Xunit;

public class CTests
{
    [Fact]
    public void C1_Navigate()
    {
        // Each entry is "button panel" split on a single space, so neither name may contain a
        // space. The button is found under the hall's MainPanel and the panel directly under
        // UIRoot.
        string[] entries =
        {
            "ButtonTeam OrganizePanel", "ButtonSurvival FireHallPanel", "ButtonFire FireHallPanel", "ButtonZD ZDYulanPanel",
            "ButtonChest ChestPanel", "ButtonRank RankPanel", "ButtonFaceScore FacescorePanel", "ButtonCharm GiftRankingPanel",
            "ButtonShop ExtendPanel", "ButtonShengYi ShengYiPanel", "ButtonMystery MysteryStorePanel", "ButtonBag BagPanel",
            "ButtonMail MailPanel", "ButtonFriend RelationPanel", "ButtonPerson AccountInfoPanel", "ButtonSet SetUpPanel",
            "ButtonActivity DalyActivityPanel", "ButtonFeast FeastActivityPanel", "ButtonSevenLand SevenLandPanel",
            "ButtonFirstCharge FirstChargePanel", "ButtonMonthCard MonthCardPanel", "ButtonGift TTGoodGiftPanel",
            "ButtonShare SharePanel", "ButtonCharge BuyGoldPanel", "ButtonExchange ExchangePanel"
        };
        // 邀请分享: 面板在服务器给出邀请链接后打开
        using (Play play = Play.ToHall("{\"share_web_c2s\":[{\"msg\":\"share_web_s2c\",\"fields\":{\"url\":\"http://127.0.0.1/invite?role=10001\"}}]}"))
        {
            // Panels are not closed between clicks, so each button is clicked while every earlier
            // panel in the list is still open.
            foreach (string entry in entries)
            {
                string[] pair = entry.Split(' ');
                play.Click("UIRoot/HallPanel/MainPanel/" + pair[0]);
                // The failure message names both halves of the pair, so a failing run shows which
                // button broke.
                Assert.True(play.StepUntil(() => play.Shown("UIRoot/" + pair[1])), pair[0] + " does not open " + pair[1]);
            }
            // The chat button sits on HallPanel itself rather than MainPanel, and its panel is
            // checked at once without stepping.
            play.Click("UIRoot/HallPanel/ButtonChat");
            Assert.True(play.Shown("UIRoot/ChatPanel"));
        }
    }

    [Fact]
    public void C2_RejoinMatch()
    {
        // 上一局还没打完: 登录时服务器告知所在房间
        string replies = "{\"role_join_game_c2s\":["
            + "{\"msg\":\"role_join_game_s2c\",\"fields\":{\"servers\":[{\"servergateid\":1,\"servername\":\"一区\",\"serverip\":\"127.0.0.1\",\"port\":9080}]}},"
            + "{\"msg\":\"init_role_s2c\",\"fields\":{\"roleid\":10001,\"attrs\":[{\"key\":5001,\"_value_string\":\"guest10001\"},{\"key\":5002,\"_value_string\":\"游客10001\"}]}},"
            + "{\"msg\":\"in_room_s2c\",\"fields\":{\"roomtype\":1,\"ip\":\"127.0.0.1\",\"port\":9080,\"reconnetkey\":\"rk-7781\"}}],"
            + "\"reconnet_room_c2s\":[{\"msg\":\"get_room_data_s2c\",\"fields\":{\"joinroomkey\":\"rk-7782\",\"gameid\":\"g-3301\",\"servertime\":1765350100,\"lifetime\":300,\"players\":["
            + "{\"playerid\":10001,\"gamename\":\"游客10001\",\"ballcolor\":1,\"ballmovedata\":[],\"skinids\":[],\"attrs\":[],\"buffs\":[]},"
            + "{\"playerid\":10002,\"gamename\":\"小球王\",\"ballcolor\":2,\"ballmovedata\":[],\"skinids\":[],\"attrs\":[],\"buffs\":[]}]}}]}";
        Play.NewInstall();
        using (Play play = Play.ToLogin(replies))
        {
            play.Click("UIRoot/LoginPanel/SelfModel/BeginGame");
            // After BeginGame, either the guide panel or the rejoin panel may come first. Both are
            // awaited, and the guide is skipped when it shows.
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/GuidePanel") || play.Shown("UIRoot/ReLinkPanel")));
            if (play.Shown("UIRoot/GuidePanel"))
            {
                play.Click("UIRoot/GuidePanel/Info/ButtonBreak");
            }
            // 大厅先不出来, 问是否回到那一局
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/ReLinkPanel")));
            Assert.False(play.Shown("UIRoot/HallPanel"));

            play.Click("UIRoot/ReLinkPanel/Button");
            // The rejoin request must end with role 10001 and the key rk-7781 from in_room_s2c,
            // not rk-7782, which only arrives later in the room data.
            Assert.EndsWith("10001,rk-7781,)", play.Recv("reconnet_room_c2s"));
            // The game id g-3301 only comes from the get_room_data_s2c that answers
            // reconnet_room_c2s, so seeing it proves the rejoin round trip finished.
            Assert.True(play.StepUntil(() => AccountInfoMgr.Instance().GameID == "g-3301"));
            Assert.True(play.Shown("UIRoot/GamePanel"));
        }
    }
}
