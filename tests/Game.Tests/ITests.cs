/*
 * Drives the relation panels through Play: following and unfollowing, finding a player by name,
 * the follow and fan lists, and the blacklist. Each test starts Play.ToHall with a JSON map from
 * request names to stubbed replies, plus pushes in one case. It then clicks UI paths, reads the
 * requests the client sent with Recv, and waits with StepUntil until the panels show what the
 * replies carried. StepUntil returns whether its condition came true, so wrapping it in
 * Assert.True fails the test when the panel never updates.
 */
using Xunit;

public class ITests
{
    /// <summary>
    /// FRIENDS is the list container shared by the follow, fan and black tabs, so Names reads
    /// whichever of those tabs is open.
    /// </summary>
    private const string FRIENDS = "UIRoot/RelationPanel/Scroll View/Viewport/Content";
    private const string FIND = "UIRoot/RelationFindFriendPanel/BackImage/";
    private const string PERSON = "UIRoot/RankInfoPanel/one/RankPersonPanel(Clone)/";

    /// <summary>
    /// Stubbed reply to attention_list_c2s with two rows; I3 expects their names in this order, and
    /// its first row appears again in I3's fan list.
    /// </summary>
    private const string FOLLOWS = @"
        ""attention_list_c2s"": [{""msg"": ""attention_list_s2c"", ""fields"": {""startid"": ""$startid"", ""listnum"": 2, ""datas"": [
            {""roleid"": 10002, ""icon"": 2, ""sex"": 0, ""name"": ""小红"", ""grade"": 3, ""star"": 2, ""status"": 1, ""eventid"": 0, ""eventdatas"": [], ""isboth"": 1, ""channel"": ""0000""},
            {""roleid"": 10003, ""icon"": 3, ""sex"": 1, ""name"": ""阿明"", ""grade"": 5, ""star"": 4, ""status"": 0, ""eventid"": 0, ""eventdatas"": [], ""isboth"": 0, ""channel"": ""0000""}]}}]";

    /// <summary>
    /// Stubbed reply to find_attention_c2s; the player it returns has roleid 10006, which the
    /// follow and unfollow requests of I1 and I2 must carry.
    /// </summary>
    private const string FOUND = @"
        ""find_attention_c2s"": [{""msg"": ""find_attention_s2c"", ""fields"": {""result"": 0, ""name"": ""$name"", ""icon"": 4, ""sex"": 1, ""roleid"": 10006, ""attentionstate"": 0, ""channel"": ""0000""}}]";

    /// <summary>
    /// Stubbed reply to view_role_c2s with attention_state 0; I1 accordingly expects ButtonCare,
    /// not ButtonCancelCare, when the space first opens.
    /// </summary>
    private const string VIEW = @"
        ""view_role_c2s"": [{""msg"": ""view_role_s2c"", ""fields"": {""roleid"": ""$roleid"", ""attrs"": [
            {""key"": 5002, ""_value_string"": ""大胃王""}, {""key"": 2001, ""_value_short"": 4}, {""key"": 3008, ""_value_int"": 12}, {""key"": 3009, ""_value_int"": 30}],
            ""gamedatas"": [], ""results"": [], ""gradescore"": [], ""attention_state"": 0, ""attentionnum"": 12, ""fansnum"": 30}}]";

    // 好友界面列表中显示着的各行的名字
    private static string Names(Play play)
    {
        // Each shown row's name is followed by '|', so the two FOLLOWS rows give exactly the
        // string I3 compares against.
        return play.Rows(FRIENDS, "RelationItem(Clone)", "Name");
    }

    /// <summary>
    /// The first click targets the hall's friend button, so callers must be in the hall; the name
    /// is typed into the find panel before search is pressed.
    /// </summary>
    private static void Search(Play play, string name)
    {
        play.Click("UIRoot/HallPanel/MainPanel/ButtonFriend");
        play.Click("UIRoot/RelationPanel/ButtonFind");
        play.Type(FIND + "InputField", name);
        play.Click(FIND + "InputField/BtnSearch");
    }

    [Fact]
    public void I1_FollowAndUnfollow()
    {
        using (Play play = Play.ToHall("{" + FOUND + "," + VIEW + @",
            ""attention_c2s"": [{""msg"": ""attention_s2c"", ""fields"": {""result"": 0}}],
            ""del_attention_c2s"": [{""msg"": ""del_attention_s2c"", ""fields"": {""result"": 0, ""delroleid"": ""$delroleid""}}]}"))
        {
            // 找到的玩家, 点头像看他的空间, 在那里关注
            Search(play, "大胃王");
            // The find reply is handled over later frames, so the test waits for the icon before
            // clicking it.
            Assert.True(play.StepUntil(() => play.Shown(FIND + "PlayerIcon")));
            play.Click(FIND + "PlayerIcon");
            play.Recv("view_role_c2s");
            Assert.True(play.StepUntil(() => play.Shown(PERSON + "ButtonCare")));

            play.Click(PERSON + "ButtonCare");
            // Recv returns the sent request as text ending in its last fields and ',)'; the follow
            // must target the found player's roleid.
            Assert.EndsWith(",10006,)", play.Recv("attention_c2s"));
            // Both conditions are checked, so the buttons must swap rather than the new one merely
            // appearing.
            Assert.True(play.StepUntil(() => play.Shown(PERSON + "ButtonCancelCare") && !play.Shown(PERSON + "ButtonCare")));

            play.Click(PERSON + "ButtonCancelCare");
            // Unfollowing goes through the confirm panel; del_attention_c2s is expected only after
            // its OK is pressed.
            play.Click("UIRoot/SurePanel/ButtonOK");
            Assert.EndsWith(",10006,)", play.Recv("del_attention_c2s"));
            Assert.True(play.StepUntil(() => play.Shown(PERSON + "ButtonCare") && !play.Shown(PERSON + "ButtonCancelCare")));
        }
    }

    [Fact]
    public void I2_FindPlayerByName()
    {
        using (Play play = Play.ToHall("{" + FOUND + "}"))
        {
            Search(play, "大胃王");
            // The search request carries the typed name as its last field.
            Assert.EndsWith(",大胃王,)", play.Recv("find_attention_c2s"));
            // The stub answers with "$name" in the name field, so this passes only if that field
            // is filled from the search request.
            Assert.True(play.StepUntil(() => play.Text(FIND + "PlayerName") == "大胃王"));
            Assert.True(play.Shown(FIND + "PlayerIcon"));
            Assert.True(play.Shown(FIND + "BtnConcern"));

            // 关注找到的人
            play.Click(FIND + "BtnConcern");
            Assert.EndsWith(",10006,)", play.Recv("attention_c2s"));
            // Checked straight after Recv with no StepUntil, and this test stubs no attention_c2s
            // reply, so the button is expected to switch without waiting for one.
            Assert.True(play.Shown(FIND + "BtnCancleConcern"));
        }
    }

    [Fact]
    public void I3_FollowAndFanLists()
    {
        using (Play play = Play.ToHall("{" + FOLLOWS + "," + VIEW + @",
            ""fans_list_c2s"": [{""msg"": ""fans_list_s2c"", ""fields"": {""startid"": ""$startid"", ""listnum"": 3, ""datas"": [
                {""roleid"": 10002, ""icon"": 2, ""sex"": 0, ""name"": ""小红"", ""grade"": 3, ""attentionnum"": 8, ""fansnum"": 20, ""distance"": 0, ""star"": 2, ""isboth"": 1, ""channel"": ""0000""},
                {""roleid"": 10007, ""icon"": 1, ""sex"": 1, ""name"": ""球球粉"", ""grade"": 1, ""attentionnum"": 3, ""fansnum"": 1, ""distance"": 0, ""star"": 0, ""isboth"": 0, ""channel"": ""0000""},
                {""roleid"": 10008, ""icon"": 3, ""sex"": 0, ""name"": ""路过的"", ""grade"": 2, ""attentionnum"": 40, ""fansnum"": 9, ""distance"": 0, ""star"": 1, ""isboth"": 0, ""channel"": ""0000""}]}}]}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonFriend");
            // Opening the panel requests the follow list with trailing fields 1,100,0; the fan tab
            // below sends the same fields.
            Assert.EndsWith(",1,100,0,)", play.Recv("attention_list_c2s"));
            Assert.True(play.StepUntil(() => Names(play) == "小红|阿明|"));

            play.Click("UIRoot/RelationPanel/Select/TgFans");
            Assert.EndsWith(",1,100,0,)", play.Recv("fans_list_c2s"));
            Assert.True(play.StepUntil(() => Names(play) == "小红|球球粉|路过的|"));
            // Row indexes are zero-based: [1] is the second fan, with attentionnum 3 and fansnum
            // 1, shown as "3 / 1".
            Assert.Equal("3 / 1", play.Text(FRIENDS + "/RelationItem(Clone)[1]/FansNumber"));

            // 点一个粉丝看他的空间
            play.Click(FRIENDS + "/RelationItem(Clone)[2]");
            // [2] is the third fan, roleid 10008, so the view request must carry that id.
            Assert.EndsWith(",10008,)", play.Recv("view_role_c2s"));
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/RankInfoPanel")));
        }
    }

    [Fact]
    public void I4_Blacklist()
    {
        // The blacklist arrives as a push rather than a reply, so no request is awaited before the
        // list is read.
        using (Play play = Play.ToHall(@"{""del_black_role_c2s"": [{""msg"": ""del_black_role_s2c"", ""fields"": {""roleid"": ""$roleid""}}]}",
            pushes: @"{""msg"": ""init_black_roles_s2c"", ""fields"": {""roles"": [
                {""roleid"": 10004, ""name"": ""捣蛋鬼"", ""icon"": 1, ""channel"": ""0000""}, {""roleid"": 10005, ""name"": ""刷屏王"", ""icon"": 2, ""channel"": ""0000""}]}}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonFriend");
            play.Click("UIRoot/RelationPanel/Select/TgBlack");
            // Read without StepUntil: the pushed list is expected to be in place as soon as the
            // tab opens.
            Assert.Equal("捣蛋鬼|刷屏王|", Names(play));

            play.Click(FRIENDS + "/RelationItem(Clone)[0]/BtnRelieve");
            // Row [0] is the first pushed entry, roleid 10004; the stub echoes the roleid back and
            // that row must leave the list.
            Assert.EndsWith(",10004,)", play.Recv("del_black_role_c2s"));
            Assert.True(play.StepUntil(() => Names(play) == "刷屏王|"));
        }
    }
}
