/*
 * Drives the player's own message board from end to end. Each test starts a hall session with
 * scripted server replies, opens the board and checks two things: the trailing fields of the
 * request the client sends, and the rows it builds from the reply. m_strMyBoard is a reply
 * fragment without braces, so each test wraps it in braces or joins more entries to it with a
 * comma. In a row path, a bare MessageItem(Clone) is the first row and "[1]" is the second.
 */
using Xunit;

public class KTests
{
    /// <summary>
    /// The trailing slash lets child paths be appended directly, as in m_strBoard +
    /// "Count/LabelNum".
    /// </summary>
    private const string m_strBoard = "UIRoot/AccountInfoPanel/one/LeaveMessagePanel(Clone)/";
    /// <summary>
    /// The unindexed row path addresses row 0; the tests append "[1]" for the next row and
    /// "/Content" and similar suffixes for its parts.
    /// </summary>
    private const string m_strRow = m_strBoard + "SV0/Viewport/Content/MessageItem(Clone)";

    // 自己留言板上别人的两条留言 (m2 是我赞过的)
    private const string m_strMyBoard = "\"get_message_c2s\": [{\"msg\": \"get_message_s2c\", \"fields\": {\"playerid\": \"$playerid\", \"msgnum\": 2, \"likes_dataid\": [\"m2\"], \"datas\": [" +
        "{\"dataid\": \"m2\", \"words\": \"今晚一起开黑\", \"likes\": 3, \"icon\": 2, \"sex\": 0, \"name\": \"大球王\", \"roleid\": 20001, \"isprivate\": 0, \"time\": 1765340000}," +
        "{\"dataid\": \"m1\", \"words\": \"悄悄话\", \"likes\": 0, \"icon\": 1, \"sex\": 1, \"name\": \"小球二号\", \"roleid\": 20002, \"isprivate\": 1, \"time\": 1765300000}]}}]";

    /// <summary>
    /// The second click opens the message tab, which sends get_message_c2s. Every test reads that
    /// request with Recv before it checks the board, so a later Recv gets the request the test is
    /// after.
    /// </summary>
    private static void OpenMyBoard(Play play)
    {
        play.Click("UIRoot/HallPanel/MainPanel/ButtonPerson");
        play.Click("UIRoot/AccountInfoPanel/one/Select/ToggleMessage");
    }

    [Fact]
    public void K1_ReadABoard()
    {
        // The fragment has no outer braces, so this call adds them to make a complete JSON object.
        using (Play play = Play.ToHall("{" + m_strMyBoard + "}"))
        {
            OpenMyBoard(play);
            // EndsWith checks only the trailing fields: 0, 10 and the id 10001, the same number
            // the owner label shows.
            Assert.EndsWith(",0,10,10001,)", play.Recv("get_message_c2s"));
            // The count comes from msgnum 2 in the reply, not from counting rows.
            Assert.Equal("2", play.Text(m_strBoard + "Count/LabelNum"));
            // The owner label is built from the local guest name. No message carries it.
            Assert.Equal("游客10001的留言板", play.Text(m_strBoard + "Count/OwnerName"));
            Assert.Equal("今晚一起开黑", play.Text(m_strRow + "/Content"));
            // The filled like icon shows on the first row because its dataid m2 is listed in
            // likes_dataid.
            Assert.True(play.Shown(m_strRow + "/Like/On"));
            Assert.Equal("悄悄话", play.Text(m_strRow + "[1]/Content"));
            // The private marker shows because m1 has isprivate 1.
            Assert.True(play.Shown(m_strRow + "[1]/Private"));
            // The empty-board placeholder stays hidden once there are rows.
            Assert.False(play.Shown(m_strBoard + "SV0/bg/none"));
        }
    }

    [Fact]
    public void K2_WriteAndReply()
    {
        // The write and reply templates hold $-prefixed values. The later checks, where the new
        // row shows the typed text, depend on the reply carrying that text back.
        string replies = "{" + m_strMyBoard + "," +
            "\"write_message_c2s\": [{\"msg\": \"write_message_s2c\", \"fields\": {\"playerid\": \"$playerid\", \"data\": {\"dataid\": \"m3\", \"words\": \"$words\", \"likes\": 0, \"icon\": 1, \"sex\": 0, \"name\": \"游客10001\", \"roleid\": 10001, \"isprivate\": \"$isprivate\", \"time\": 1765350100}}}]," +
            "\"reply_message_c2s\": [{\"msg\": \"reply_message_s2c\", \"fields\": {\"result\": 0, \"playerid\": \"$playerid\", \"data\": {\"dataid\": \"m4\", \"words\": \"$words\", \"likes\": 0, \"icon\": 1, \"sex\": 0, \"name\": \"游客10001\", \"roleid\": 10001, \"isprivate\": \"$isprivate\", \"time\": 1765350200, " +
            "\"replyname\": \"$replayname\", \"replywords\": \"$replaywords\", \"replyprivate\": \"$replayprivate\", \"replayplayerid\": \"$replayplayerid\"}}}]}";
        using (Play play = Play.ToHall(replies))
        {
            OpenMyBoard(play);
            // Reading the board request here means the next Recv returns the write request and not
            // this one.
            play.Recv("get_message_c2s");
            play.Type(m_strBoard + "Operator/InputField", "欢迎来玩");
            play.Click(m_strBoard + "Operator/ButtonSend");
            // The request ends with the owner id, the typed text and 0.
            Assert.EndsWith(",10001,欢迎来玩,0,)", play.Recv("write_message_c2s"));
            // The new message goes in at the top, so row 0 now shows it and the count rises from 2
            // to 3.
            Assert.Equal("欢迎来玩", play.Text(m_strRow + "/Content"));
            Assert.Equal("3", play.Text(m_strBoard + "Count/LabelNum"));

            // 公开留言有 30 秒的间隔
            play.Frames(30 * 30);
            // After the insert, m2 has moved to the second row. Clicking it makes it the reply
            // target, which the input shows as "@name:".
            play.Click(m_strRow + "[1]");
            Assert.Equal("@大球王:", play.Text(m_strBoard + "Operator/InputField/PreText"));
            play.Type(m_strBoard + "Operator/InputField", "好啊");
            play.Click(m_strBoard + "Operator/ButtonSend");
            // The reply request carries the owner id, the target's author name and words, a
            // private flag, the author's role id 20001, the typed text, another flag and finally
            // the target id m2.
            Assert.EndsWith(",10001,大球王,今晚一起开黑,0,20001,好啊,0,m2,)", play.Recv("reply_message_c2s"));
            Assert.Equal("好啊", play.Text(m_strRow + "/Content"));
            // The new reply row quotes the original under Reply/Text, in the same "@name:words"
            // form as the prefix.
            Assert.Equal("@大球王:今晚一起开黑", play.Text(m_strRow + "/Reply/Text"));
        }
    }

    [Fact]
    public void K3_RepliesToMe()
    {
        // 打开留言板时正好有人回复了我
        string replies = "{\"get_message_c2s\": [{\"msg\": \"get_message_s2c\", \"fields\": {\"playerid\": \"$playerid\", \"msgnum\": 0, \"likes_dataid\": [], \"datas\": []}}," +
            "{\"msg\": \"replay_notice_s2c\", \"fields\": {\"replydata\": {\"dataid\": \"r9\", \"words\": \"周末见\", \"likes\": 0, \"icon\": 2, \"sex\": 0, \"name\": \"大球王\", \"roleid\": 20001, \"isprivate\": 0, \"time\": 1765350300, \"replyname\": \"游客10001\", \"replywords\": \"一起玩吗\", \"replyprivate\": 0, \"replayplayerid\": 10001}}}]," +
            "\"replay_panel_c2s\": [{\"msg\": \"replay_panel_s2c\", \"fields\": {\"replaynum\": 2, \"replays\": [" +
            "{\"dataid\": \"r9\", \"words\": \"周末见\", \"likes\": 0, \"icon\": 2, \"sex\": 0, \"name\": \"大球王\", \"roleid\": 20001, \"isprivate\": 0, \"time\": 1765350300, \"replyname\": \"游客10001\", \"replywords\": \"一起玩吗\", \"replyprivate\": 0, \"replayplayerid\": 10001}," +
            "{\"dataid\": \"r5\", \"words\": \"谢谢\", \"likes\": 1, \"icon\": 1, \"sex\": 1, \"name\": \"小球二号\", \"roleid\": 20002, \"isprivate\": 0, \"time\": 1765300300, \"replyname\": \"游客10001\", \"replywords\": \"送你花\", \"replyprivate\": 0, \"replayplayerid\": 10001}]}}]}";
        // The reply to get_message_c2s is an empty board followed by a replay_notice_s2c. Opening
        // the board therefore also delivers one reply notice.
        using (Play play = Play.ToHall(replies))
        {
            OpenMyBoard(play);
            play.Recv("get_message_c2s");
            // The push popup counts the single notice that arrived.
            Assert.Equal("你有1条新的回复\n点击以查看", play.Text("UIRoot/UICamera/InternalPush(Clone)/Text"));
            play.Click("UIRoot/UICamera/InternalPush(Clone)/Button");
            // Clicking the popup opens the reply panel, and that sends replay_panel_c2s ending in
            // 0 and 10.
            Assert.EndsWith(",0,10,)", play.Recv("replay_panel_c2s"));
            // The count comes from replaynum 2.
            Assert.Equal("2", play.Text("UIRoot/MessageReplyPanel/Count/LabelNum"));
            const string strRow = "UIRoot/MessageReplyPanel/SV0/Viewport/Content/MessageItem(Clone)";
            Assert.Equal("周末见", play.Text(strRow + "/Content"));
            // The second row quotes the local player's own earlier words under the replier's
            // target name.
            Assert.Equal("@游客10001:送你花", play.Text(strRow + "[1]/Reply/Text"));
        }
    }

    [Fact]
    public void K4_LikeDeleteReport()
    {
        // Each template echoes ids back from its request, so the UI changes below depend on the
        // request carrying the right ids.
        string replies = "{" + m_strMyBoard + "," +
            "\"like_message_c2s\": [{\"msg\": \"like_message_s2c\", \"fields\": {\"dataid\": \"$dataid\", \"islike\": \"$islike\", \"result\": 0}}]," +
            "\"complaint_message_c2s\": [{\"msg\": \"complaint_message_s2c\", \"fields\": {\"result\": 0}}]," +
            "\"del_message_c2s\": [{\"msg\": \"del_message_s2c\", \"fields\": {\"result\": 0, \"deldataid\": \"$deldataid\", \"delroleid\": \"$delroleid\"}}]," +
            "\"del_all_message_c2s\": [{\"msg\": \"del_all_message_s2c\", \"fields\": {\"result\": 0, \"delroleid\": \"$delroleid\"}}]}";
        using (Play play = Play.ToHall(replies))
        {
            OpenMyBoard(play);
            play.Recv("get_message_c2s");
            // m2 is already liked, so clicking Like sends islike 0. The icon then turns off and
            // the count drops from 3 to 2.
            play.Click(m_strRow + "/Like");
            Assert.EndsWith(",m2,0,10001,)", play.Recv("like_message_c2s"));
            Assert.False(play.Shown(m_strRow + "/Like/On"));
            Assert.Equal("2", play.Text(m_strRow + "/Like/Num"));

            // A report sends the board owner id and the reported message id m1. A success notice
            // pops up.
            play.Click(m_strRow + "[1]/Report");
            Assert.EndsWith(",10001,m1,)", play.Recv("complaint_message_c2s"));
            Assert.Equal("举报成功", play.Text("UIRoot/UICamera/Notice(Clone)/Text"));

            // Deleting the first row sends m2 and the owner id. The count drops from 2 to 1, and
            // the former second row moves up to row 0.
            play.Click(m_strRow + "/Delete");
            Assert.EndsWith(",m2,10001,)", play.Recv("del_message_c2s"));
            Assert.Equal("1", play.Text(m_strBoard + "Count/LabelNum"));
            Assert.Equal("悄悄话", play.Text(m_strRow + "/Content"));

            // DeleteAll on the remaining row sends the role id 20002 of its author, not the
            // message id.
            play.Click(m_strRow + "/DeleteAll");
            Assert.EndsWith(",20002,)", play.Recv("del_all_message_c2s"));
            // The board is requested again after the bulk delete.
            play.Recv("get_message_c2s");
        }
    }
}
