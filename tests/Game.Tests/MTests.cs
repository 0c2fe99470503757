/*
 * Checks mail that is pushed at login and claimed from its detail panel, and code redemption.
 * Redemption sends one request and then polls with another until a result arrives.
 */
using Xunit;

public class MTests
{
    [Fact]
    public void M1_Mail()
    {
        // 登录时收到这些邮件
        string mails = "{\"msg\": \"init_mail_s2c\", \"fields\": {\"maillist\": [" +
            "{\"mailid\": 501, \"type\": 0, \"flag\": 0, \"title\": \"周赛奖励\", \"sendor\": \"系统\", \"content\": \"恭喜获得周赛第三名\", \"itemlist\": [{\"protoid\": 2, \"num\": 50}, {\"protoid\": 6, \"num\": 3}], \"createtime\": 1765340000, \"lefttime\": 604800}," +
            "{\"mailid\": 502, \"type\": 0, \"flag\": 0, \"title\": \"维护公告\", \"sendor\": \"系统\", \"content\": \"今晚维护两小时\", \"itemlist\": [], \"createtime\": 1765300000, \"lefttime\": 7200}]}}";
        // The op reply sets mail 501 to flag 3 and lists the rewards that the reward panel shows.
        string replies = "{\"op_mail_c2s\": [{\"msg\": \"op_mail_s2c\", \"fields\": {\"maillist\": [{\"mailid\": 501, \"flag\": 3, \"rewards\": [{\"protoid\": 2, \"num\": 50}, {\"protoid\": 6, \"num\": 3}]}]}}]}";
        // The mails are passed as pushes, so they arrive at login and not in answer to a request.
        using (Play play = Play.ToHall(replies, pushes: mails))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonMail");
            const string strList = "UIRoot/MailPanel/bg/Scroll View/Viewport/Content/";
            // The label shows the mail count over a limit of 100.
            Assert.Equal("2/100", play.Text("UIRoot/MailPanel/bg/TextCount"));
            Assert.Equal("周赛奖励", play.Text(strList + "MailItemTemplate(Clone)/Title"));
            // The second mail's lefttime of 7200 seconds is shown as 7200 / 3600 = 2 hours.
            Assert.Equal("2小时", play.Text(strList + "MailItemTemplate(Clone)[1]/LeftTime"));

            play.Click(strList + "MailItemTemplate(Clone)");
            Assert.Equal("恭喜获得周赛第三名", play.Text("UIRoot/MailItemPanel/bg/Content"));
            play.Click("UIRoot/MailItemPanel/ButtonDo");
            // The request lists mail 501 with op 0 at the start of its list.
            Assert.Contains("[(501,0,)", play.Recv("op_mail_c2s"));
            // Reward rows follow the order of the reply: 50 first, 3 second.
            Assert.Equal("50", play.Text("UIRoot/ShowGetitemPanel/Items/UIItem(Clone)/Num"));
            Assert.Equal("3", play.Text("UIRoot/ShowGetitemPanel/Items/UIItem(Clone)[1]/Num"));
            // After flag 3, both the unread and the unclaimed markers are hidden.
            Assert.False(play.Shown(strList + "MailItemTemplate(Clone)/State/Flag0"));
            Assert.False(play.Shown(strList + "MailItemTemplate(Clone)/State/Flag2"));
        }
    }

    [Fact]
    public void M2_Cdkey()
    {
        // The scripted reply is keyed to the polling request, not to use_cdkey_c2s, so the result
        // arrives only once the client polls.
        string replies = "{\"request_cdkey_c2s\": [{\"msg\": \"use_cdkey_s2c\", \"fields\": {\"errno\": 0, \"rewards\": [{\"protoid\": 5, \"num\": 1}]}}]}";
        using (Play play = Play.ToHall(replies))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonExchange");
            play.Type("UIRoot/ExchangePanel/InputField", "QQKP2025VIP");
            play.Click("UIRoot/ExchangePanel/ButtonOK");
            Assert.Contains(",QQKP2025VIP,", play.Recv("use_cdkey_c2s"));
            // The first poll is read here, and its reply delivers the reward.
            play.Recv("request_cdkey_c2s");
            Assert.Equal("1", play.Text("UIRoot/ShowGetitemPanel/Items/UIItem(Clone)/Num"));
            // 有了结果就不再轮询
            play.Frames(60);
            // No further poll is sent in the 60 frames after the result.
            Assert.False(play.Received("request_cdkey_c2s"));
            // The exchange panel closes once the reward is shown.
            Assert.False(play.Shown("UIRoot/ExchangePanel"));
        }
    }
}
