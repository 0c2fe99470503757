/*
 * Covers the hall chat features: private conversations with followed players, and the public horn
 * and system broadcast. Private messages go through a chat service whose waiting messages are read
 * from a temp file named by the Phone.ChatMessagesSetting environment variable. RELATIONS is a
 * reply fragment for the follow list. ChatWithFriend opens the relation panel, waits until both
 * names are listed, then clicks the chat button on row k. Rows results are compared as each row's
 * field text followed by '|', so an empty list is the empty string.
 */
using System;
using System.IO;
using UnityEngine.UI;
using Xunit;

public class LTests
{
    /// <summary>
    /// These are base paths. Row names and indexes are appended to them.
    /// </summary>
    private const string FRIENDS = "UIRoot/RelationPanel/Scroll View/Viewport/Content";
    private const string CONVS = "UIRoot/ChatPanel/Conversation/Viewport/Content";
    private const string MSGS = "UIRoot/ChatPanel/MainChannel";

    /// <summary>
    /// The first entry has isboth 1 and the second has 0. L1 checks this as the mutual-follow flag
    /// in the chat title.
    /// </summary>
    private const string RELATIONS = @"
        ""attention_list_c2s"": [{""msg"": ""attention_list_s2c"", ""fields"": {""startid"": ""$startid"", ""listnum"": 2, ""datas"": [
            {""roleid"": 10002, ""icon"": 2, ""sex"": 0, ""name"": ""小红"", ""grade"": 3, ""star"": 2, ""status"": 1, ""eventid"": 0, ""eventdatas"": [], ""isboth"": 1, ""channel"": ""0000""},
            {""roleid"": 10003, ""icon"": 3, ""sex"": 1, ""name"": ""阿明"", ""grade"": 5, ""star"": 4, ""status"": 0, ""eventid"": 0, ""eventdatas"": [], ""isboth"": 0, ""channel"": ""0000""}]}}]";

    private static void ChatWithFriend(Play play, int k)
    {
        play.Click("UIRoot/HallPanel/MainPanel/ButtonFriend");
        // The list fills in over several frames, so the test steps until both names appear. Their
        // order fixes k: 0 for the first entry and 1 for the second.
        Assert.True(play.StepUntil(() => play.Rows(FRIENDS, "RelationItem(Clone)", "Name") == "小红|阿明|"));
        play.Click(FRIENDS + "/RelationItem(Clone)[" + k + "]/BtnChat");
    }

    [Fact]
    public void L1_Chat()
    {
        // 聊天服务里等着的: 小红发来的一条
        string waiting = Path.GetTempFileName();
        // The file holds one JSON line for each message waiting in the chat service.
        File.WriteAllText(waiting, "{\"channel\": \"10002_0000\", \"sender\": \"小红\", \"text\": \"在吗? 来一局\"}\n");
        // The variable is set before Play.ToHall so the session sees the file from the start. The
        // finally block clears it and deletes the file so that later tests start without it.
        Environment.SetEnvironmentVariable(Phone.ChatMessagesSetting, waiting);
        try
        {
            using (Play play = Play.ToHall("{" + RELATIONS + @",
                ""get_roleicons_c2s"": [{""msg"": ""get_roleicons_s2c"", ""fields"": {""roles"": [
                    {""roleid"": 10002, ""icon"": 2, ""name"": ""小红"", ""isfriend"": 1}, {""roleid"": 10003, ""icon"": 3, ""name"": ""阿明"", ""isfriend"": 0}]}}]}"))
            {
                // 进大厅时聊天 SDK 注册 (账号由角色 ID 做成), 账号交给服务器
                Assert.EndsWith(",chat10001,)", play.Recv("regist_chat_c2s"));

                // 收到消息的会话进了列表; 大厅的聊天按钮要来会话对象的信息, 列出昵称
                play.Click("UIRoot/HallPanel/ButtonChat");
                // Opening chat requests icons only for the one participant it knows so far, 10002.
                Assert.EndsWith("[10002,])", play.Recv("get_roleicons_c2s"));
                Assert.True(play.StepUntil(() => play.Rows(CONVS, "ConvItem(Clone)", "Text") == "小红|"));
                // No conversation is selected yet, so the message list is empty.
                Assert.Equal(string.Empty, play.Rows(MSGS, "MsgItem(Clone)", "Text"));
                play.Click(CONVS + "/ConvItem(Clone)");
                Assert.Equal("小红", play.Text("UIRoot/ChatPanel/Title/Text"));
                Assert.Equal("小红|", play.Rows(MSGS, "MsgItem(Clone)", "Name"));
                Assert.Equal("在吗? 来一局|", play.Rows(MSGS, "MsgItem(Clone)", "Text"));

                // 回一句: 服务确认后出现在这个会话里; 空的不发
                play.Type("UIRoot/ChatPanel/InputField", "来了, 等我一下");
                play.Click("UIRoot/ChatPanel/ButtonSend");
                // The sent line appears only after the service confirms it, so the test steps
                // until both lines are listed.
                Assert.True(play.StepUntil(() => play.Rows(MSGS, "MsgItem(Clone)", "Text") == "在吗? 来一局|来了, 等我一下|"));
                Assert.Equal("小红|游客10001|", play.Rows(MSGS, "MsgItem(Clone)", "Name"));
                // This second click comes with no new text typed. Ten frames give any send time to
                // show up before the list is checked as unchanged.
                play.Click("UIRoot/ChatPanel/ButtonSend");
                play.Frames(10);
                Assert.Equal("在吗? 来一局|来了, 等我一下|", play.Rows(MSGS, "MsgItem(Clone)", "Text"));

                // 从好友列表和阿明开会话: 只有这个会话自己的消息
                play.Click("UIRoot/HallPanel/ButtonGame");
                ChatWithFriend(play, 1);
                // Role icons are now requested for both conversation partners, in the order the
                // conversations were opened.
                Assert.EndsWith("[10002,10003,])", play.Recv("get_roleicons_c2s"));
                Assert.Equal("阿明", play.Text("UIRoot/ChatPanel/Title/Text"));
                Assert.Equal(string.Empty, play.Rows(MSGS, "MsgItem(Clone)", "Text"));
                play.Type("UIRoot/ChatPanel/InputField", "明晚组队");
                play.Click("UIRoot/ChatPanel/ButtonSend");
                Assert.True(play.StepUntil(() => play.Rows(MSGS, "MsgItem(Clone)", "Text") == "明晚组队|"));
                // The new conversation is added after the existing one.
                Assert.True(play.StepUntil(() => play.Rows(CONVS, "ConvItem(Clone)", "Text") == "小红|阿明|"));

                // 从好友列表和互相关注的小红开会话: 互相关注的标记只在她的会话里
                play.Click("UIRoot/HallPanel/ButtonGame");
                // Row 0 is the mutual follower. The flag tracks whichever conversation is
                // selected, which the clicks that follow switch back and forth.
                ChatWithFriend(play, 0);
                Assert.True(play.Shown("UIRoot/ChatPanel/Title/BothFlag"));
                play.Click(CONVS + "/ConvItem(Clone)[1]");
                Assert.Equal("阿明", play.Text("UIRoot/ChatPanel/Title/Text"));
                Assert.False(play.Shown("UIRoot/ChatPanel/Title/BothFlag"));
                play.Click(CONVS + "/ConvItem(Clone)[0]");
                Assert.True(play.Shown("UIRoot/ChatPanel/Title/BothFlag"));
            }
        }
        finally
        {
            // The setting is cleared and the file deleted even when an assertion fails.
            Environment.SetEnvironmentVariable(Phone.ChatMessagesSetting, null);
            File.Delete(waiting);
        }
    }

    [Fact]
    public void L2_HornMessage()
    {
        // One horn request is answered with three messages: the echo of the chat, an item count,
        // and a separate system broadcast whose text comes from the _value_string attribute.
        using (Play play = Play.ToHall(@"{""chat_c2s"": [
            {""msg"": ""chat_s2c"", ""fields"": {""type"": 0, ""roleid"": 10001, ""rolename"": ""游客10001"", ""roleicon"": 1, ""msginfo"": ""$msginfo"", ""chattime"": 1765350100}},
            {""msg"": ""chat_item_s2c"", ""fields"": {""chatitem"": 4}},
            {""msg"": ""broadcast_chat_s2c"", ""fields"": {""type"": 1, ""chatid"": 0, ""num"": 1, ""datas"": [{""key"": 5001, ""_value_string"": ""服务器将于今晚24点维护""}]}}]}"))
        {
            play.Click("UIRoot/HallPanel/ButtonChat");
            play.Type("UIRoot/ChatPanel/InputField", "今晚八点开黑, 来的加我");
            // The trumpet button sends the typed text as a horn message, not as a conversation
            // message.
            play.Click("UIRoot/ChatPanel/ButtonTrumpet");
            Assert.EndsWith(",今晚八点开黑, 来的加我,)", play.Recv("chat_c2s"));
            // The input is cleared once the horn is sent.
            Assert.Equal(string.Empty, play.Find("UIRoot/ChatPanel/InputField").GetComponent<InputField>().text);

            // 喇叭在顶部滚动播出; 系统广播弹出提示
            Assert.True(play.StepUntil(() => play.Text("UIRoot/Broadcast/Mask/Text") == "游客10001:今晚八点开黑, 来的加我"));
            // The notice panel opens some frames after the broadcast arrives, so the test steps
            // until it shows.
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/NoticePanel")));
            Assert.Equal("服务器将于今晚24点维护", play.Text("UIRoot/NoticePanel/Text"));
        }
    }
}
