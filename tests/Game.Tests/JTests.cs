/*
 * Exercises the player's own space and other players' spaces. It covers profile display, editing
 * signature, name, age, sex and avatar, match statistics and result lists, the full result of a
 * past game, and the photo album. Each test starts Play.ToHall with stubbed replies keyed by
 * request name, clicks paths under AccountInfoPanel or RankInfoPanel, checks sent requests with
 * Recv and waits with StepUntil for rows and texts. Rows counts active list entries by name, and
 * RESULTS and VIEW feed several tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JTests
{
    private const string SPACE = "UIRoot/AccountInfoPanel/one/";
    /// <summary>
    /// PersonPhoto(Clone) is the own album panel under the space root; Photos and J5 build their
    /// paths from it.
    /// </summary>
    private const string PHOTO = SPACE + "PersonPhoto(Clone)/";

    // 2x2 的 PNG, 放进相册的图片
    private const string PNG = "iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEUlEQVR4nGP4z8AARGDiPwMAHfAD/aAzCYkAAAAASUVORK5CYII=";

    /// <summary>
    /// Counts only direct children of path whose name equals row and whose own active flag is set.
    /// activeSelf ignores the parents' state, and deactivated rows with the same name are skipped.
    /// For example, three Photo(Clone) children with one of them deactivated give 2.
    /// </summary>
    private static int Rows(Play play, string path, string row)
    {
        Transform list = play.Find(path).transform;
        int n = 0;
        for (int i = 0; i < list.childCount; i++)
        {
            n += list.GetChild(i).gameObject.name == row && list.GetChild(i).gameObject.activeSelf ? 1 : 0;
        }
        return n;
    }

    private static int Photos(Play play)
    {
        // Only children named Photo(Clone) count, so the AddPhoto entry in the same container is
        // left out.
        return Rows(play, PHOTO + "ScrollList/Viewport/Content", "Photo(Clone)");
    }

    /// <summary>
    /// Two results; the second has the later gametime. J3 expects it in row 0, and J4 clicks row 1
    /// expecting the first entry's gameid.
    /// </summary>
    private const string RESULTS = @"[
        {""gameid"": ""g20251201"", ""rank"": 1, ""icon"": 1, ""gamename"": ""吃遍天下"", ""rolename"": ""游客10001"", ""area"": ""上海"", ""weight"": 5200, ""money"": 30, ""gametime"": 1765300000, ""type"": 1, ""eatnum"": 340, ""playerid"": 10001, ""eatplaynum"": 6},
        {""gameid"": ""g20251202"", ""rank"": 3, ""icon"": 1, ""gamename"": ""团战"", ""rolename"": ""游客10001"", ""area"": ""上海"", ""weight"": 2100, ""money"": 12, ""gametime"": 1765310000, ""type"": 2, ""eatnum"": 120, ""playerid"": 10001, ""eatplaynum"": 2}]";

    /// <summary>
    /// Unlike the VIEW in ITests, attention_state is 1 here, and J6 expects ButtonCancelCare; the
    /// type 1 gamedata has gamenum 80, which J6 reads in the game tab.
    /// </summary>
    private const string VIEW = @"
        ""view_role_c2s"": [{""msg"": ""view_role_s2c"", ""fields"": {""roleid"": ""$roleid"", ""attrs"": [
            {""key"": 5002, ""_value_string"": ""大胃王""}, {""key"": 2001, ""_value_short"": 2}, {""key"": 2004, ""_value_short"": 22}, {""key"": 5003, ""_value_string"": ""杭州""},
            {""key"": 5004, ""_value_string"": ""吃就完了""}, {""key"": 3008, ""_value_int"": 12}, {""key"": 3009, ""_value_int"": 30}],
            ""gamedatas"": [{""type"": 1, ""gamenum"": 80, ""mvp"": 9, ""eatnum"": 5000, ""eatrole"": 120, ""maxweight"": 9800}, {""type"": 2, ""gamenum"": 20, ""mvp"": 2, ""eatnum"": 900, ""eatrole"": 15, ""maxweight"": 4100}],
            ""results"": [], ""gradescore"": [], ""attention_state"": 1, ""attentionnum"": 12, ""fansnum"": 30}}]";

    [Fact]
    public void J1_OwnSpace()
    {
        // 开着萌新月卡: 自己的头像上有月卡标记
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // The card runs from one day (86400 seconds) before now to 29 days after, so it is current
        // whenever the test runs.
        string card = "{\"msg\":\"init_monthcard_s2c\",\"fields\":{\"state\":[{\"chargeid\":7,\"starttime\":" + (now - 86400) + ",\"endtime\":" + (now + 29 * 86400) + ",\"rewardtime\":0}]}}";
        using (Play play = Play.ToHall(pushes: card))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonPerson");
            // The name, age and gold checked here are not set by any stub or push in this test.
            Assert.Equal("游客10001", play.Text(SPACE + "PersonInfoPanel(Clone)/Name"));
            Assert.Equal("18", play.Text(SPACE + "PersonInfoPanel(Clone)/Age"));
            Assert.True(play.Shown(SPACE + "PersonInfoPanel(Clone)/HeadContainer/Frame/Icon/HeadIconItem(Clone)/MonthCardMark/MonthCard"));
            Assert.Equal("500", play.Text("UIRoot/AccountInfoPanel/MoneyInfo/Gold/Text"));

            play.Click(SPACE + "Select/ToggleCharm");
            Assert.True(play.Shown(SPACE + "PersonCharmPanel(Clone)"));
            play.Click("UIRoot/AccountInfoPanel/ButtonReturn");
            // ButtonReturn must hide the whole space panel and bring back the hall's main panel.
            Assert.False(play.Shown("UIRoot/AccountInfoPanel"));
            Assert.True(play.Shown("UIRoot/HallPanel/MainPanel"));
        }
    }

    [Fact]
    public void J2_EditProfile()
    {
        // The set_name reply echoes the name through $name and carries the fixed values 1 and 21,
        // matching the sex and age the test picks, so the checks after the rename hold only if the
        // panel shows this update.
        string upName = @"{""msg"": ""role_object_up_s2c"", ""fields"": {""attrs"": [{""key"": 5002, ""_value_string"": ""$name""}, {""key"": 2003, ""_value_short"": 1}, {""key"": 2004, ""_value_short"": 21}]}}";
        using (Play play = Play.ToHall(@"{
            ""set_signature_c2s"": [{""msg"": ""role_object_up_s2c"", ""fields"": {""attrs"": [{""key"": 5004, ""_value_string"": ""$signature""}]}}],
            ""set_name_c2s"": [" + upName + "]}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonPerson");
            // Typing alone sends set_signature_c2s; no button is clicked for it.
            play.Type(SPACE + "PersonInfoPanel(Clone)/Sigture", "今天也要吃成最大的球");
            Assert.EndsWith(",今天也要吃成最大的球,)", play.Recv("set_signature_c2s"));
            // The stubbed reply is role_object_up_s2c, so the signature reaching AccountInfoMgr
            // shows that the client applied that update to its account attributes.
            Assert.True(play.StepUntil(() => AccountInfoMgr.Instance().m_attr.strSignature == "今天也要吃成最大的球"));

            // 改名 (要确认), 性别, 年龄; 服务器改好后的属性回到个人信息
            play.Click(SPACE + "PersonInfoPanel(Clone)/ButtonSet");
            play.Type("UIRoot/SetPersonInfoPanel/Name", "球球小王子");
            play.Type("UIRoot/SetPersonInfoPanel/Age", "21");
            play.Click("UIRoot/SetPersonInfoPanel/Sex1");
            play.Click("UIRoot/SetPersonInfoPanel/ButtonOK");
            // The request is expected only after this second confirmation, carrying name, age and
            // sex in that order.
            play.Click("UIRoot/PersonChildInfoPanel/Button");
            Assert.EndsWith(",球球小王子,21,1,)", play.Recv("set_name_c2s"));
            Assert.True(play.StepUntil(() => play.Text(SPACE + "PersonInfoPanel(Clone)/Name") == "球球小王子"));
            Assert.Equal("21", play.Text(SPACE + "PersonInfoPanel(Clone)/Age"));
            Assert.True(play.Shown(SPACE + "PersonInfoPanel(Clone)/FlagSex1"));

            // 换头像: 第三个头像
            play.Click(SPACE + "PersonInfoPanel(Clone)/HeadContainer");
            // Index [2] is zero-based, the third head, and the request must carry 3.
            play.Click("UIRoot/SelectHeadIconPanel/Scroll View/Viewport/Content/HeadContainer(Clone)[2]");
            play.Click("UIRoot/SelectHeadIconPanel/ButtonOK");
            Assert.EndsWith(",3,)", play.Recv("set_icon_c2s"));
        }
    }

    [Fact]
    public void J3_MatchStatistics()
    {
        string info = SPACE + "GameInfoPanel(Clone)/";
        using (Play play = Play.ToHall(@"{
            ""get_gamedata_c2s"": [{""msg"": ""get_gamedata_s2c"", ""fields"": {""gamedatas"": [
                {""type"": 1, ""gamenum"": 56, ""mvp"": 7, ""eatnum"": 4300, ""eatrole"": 88, ""maxweight"": 12000},
                {""type"": 2, ""gamenum"": 31, ""mvp"": 4, ""eatnum"": 2100, ""eatrole"": 40, ""maxweight"": 8000}]}}],
            ""get_gameresult_c2s"": [{""msg"": ""get_gameresult_s2c"", ""fields"": {""results"": " + RESULTS + @"}}],
            ""get_grade_score_c2s"": [{""msg"": ""get_grade_score_s2c"", ""fields"": {""results"": [{""matchid"": 1, ""gradeid"": 3, ""starnum"": 2}, {""matchid"": 2, ""gradeid"": 4, ""starnum"": 1}]}}]}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonPerson");
            play.Click(SPACE + "Select/ToggleGame");
            // Opening the game tab requests the statistics; the totals come from gamedatas type 1
            // (56 games, 12000) and type 2 (31 games).
            play.Recv("get_gamedata_c2s");
            string total = info + "SV0/Viewport/Content/GameTotalContainer(Clone)/";
            Assert.True(play.StepUntil(() => play.Text(total + "SinglePlayCount") == "56"));
            Assert.Equal("12000", play.Text(total + "SingleMaxWeight"));
            Assert.Equal("31", play.Text(total + "TeamPlayCount"));

            // 战绩: 新的在前
            play.Click(info + "Label/Toggle1");
            play.Recv("get_gameresult_c2s");
            // Both RESULTS entries must show; row 0 is the later entry, type 2, whose mode the
            // test expects as 团队.
            Assert.True(play.StepUntil(() => Rows(play, info + "SV1/Viewport/Content", "LogContainer(Clone)") == 2));
            Assert.Equal("团战", play.Text(info + "SV1/Viewport/Content/LogContainer(Clone)[0]/Name"));
            Assert.Equal("团队", play.Text(info + "SV1/Viewport/Content/LogContainer(Clone)[0]/Mode"));

            // 荣耀: 每个赛季的段位
            play.Click(info + "Label/Toggle2");
            play.Recv("get_grade_score_c2s");
            // One honor row per entry in the reply; row 0 takes the first entry.
            Assert.True(play.StepUntil(() => Rows(play, info + "SV2/Viewport/Content", "HornoContainer(Clone)") == 2));
            Assert.Equal("黄金", play.Text(info + "SV2/Viewport/Content/HornoContainer(Clone)[0]/GradeName"));
        }
    }

    [Fact]
    public void J4_FullResultOfAPastGame()
    {
        string rows = "UIRoot/AllLogResultPanel/Scroll View/Viewport/Content/LogContainer2(Clone)";
        using (Play play = Play.ToHall(@"{
            ""get_gameresult_c2s"": [{""msg"": ""get_gameresult_s2c"", ""fields"": {""results"": " + RESULTS + @"}}],
            ""get_all_gameresult_c2s"": [{""msg"": ""get_all_gameresult_s2c"", ""fields"": {""results"": [
                {""gameid"": ""$gameid"", ""rank"": 2, ""icon"": 3, ""gamename"": ""吃遍天下"", ""rolename"": ""阿明"", ""area"": ""北京"", ""weight"": 4100, ""money"": 20, ""gametime"": 1765300000, ""type"": 1, ""eatnum"": 260, ""playerid"": 10003, ""eatplaynum"": 4},
                {""gameid"": ""$gameid"", ""rank"": 1, ""icon"": 1, ""gamename"": ""吃遍天下"", ""rolename"": ""游客10001"", ""area"": ""上海"", ""weight"": 5200, ""money"": 30, ""gametime"": 1765300000, ""type"": 1, ""eatnum"": 340, ""playerid"": 10001, ""eatplaynum"": 6}]}}]," + VIEW + "}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonPerson");
            play.Click(SPACE + "Select/ToggleGame");
            play.Click(SPACE + "GameInfoPanel(Clone)/Label/Toggle1");
            string logs = SPACE + "GameInfoPanel(Clone)/SV1/Viewport/Content";
            Assert.True(play.StepUntil(() => Rows(play, logs, "LogContainer(Clone)") == 2));
            play.Click(logs + "/LogContainer(Clone)[1]");
            // Rows run newest first, so row [1] is the older RESULTS entry and its gameid is the
            // one requested.
            Assert.EndsWith(",g20251201,)", play.Recv("get_all_gameresult_c2s"));
            Assert.True(play.StepUntil(() => Rows(play, "UIRoot/AllLogResultPanel/Scroll View/Viewport/Content", "LogContainer2(Clone)") == 2));
            // The reply lists rank 2 first, yet row 0 must show rank 1, so the panel orders by
            // rank; row 1 is then the rank 2 entry with playerid 10003.
            Assert.Equal("1", play.Text(rows + "[0]/RankNum"));
            Assert.Equal("阿明", play.Text(rows + "[1]/ID"));

            // 点同局的玩家看他的空间
            play.Click(rows + "[1]");
            // Clicking that row requests playerid 10003's space.
            Assert.EndsWith(",10003,)", play.Recv("view_role_c2s"));
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/RankInfoPanel")));
        }
    }

    [Fact]
    public void J6_ViewAnotherPlayer()
    {
        string person = "UIRoot/RankInfoPanel/one/RankPersonPanel(Clone)/";
        string photos = "UIRoot/RankInfoPanel/one/RankPersonPhotoPanel(Clone)/";
        using (Play play = Play.ToHall(@"{""attention_list_c2s"": [{""msg"": ""attention_list_s2c"", ""fields"": {""startid"": 1, ""listnum"": 1, ""datas"": [
                {""roleid"": 10006, ""icon"": 2, ""sex"": 0, ""name"": ""大胃王"", ""grade"": 3, ""star"": 2, ""status"": 0, ""eventid"": 0, ""eventdatas"": [], ""isboth"": 0, ""channel"": ""0000""}]}}],
            ""view_picture_c2s"": [{""msg"": ""view_picture_s2c"", ""fields"": {""viewroleid"": ""$viewroleid"", ""picts"": [
                {""name"": ""10006_1765000000.png"", ""state"": 0}, {""name"": ""10006_1765200000.png"", ""state"": 0}, {""name"": ""10006_1765300000.png"", ""state"": 0}]}}]," + VIEW + "}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonFriend");
            Assert.True(play.StepUntil(() => Rows(play, "UIRoot/RelationPanel/Scroll View/Viewport/Content", "RelationItem(Clone)") == 1));
            // There is only one followed player, so the path without an index reaches that single
            // row.
            play.Click("UIRoot/RelationPanel/Scroll View/Viewport/Content/RelationItem(Clone)");
            Assert.EndsWith(",10006,)", play.Recv("view_role_c2s"));
            Assert.True(play.StepUntil(() => play.Shown(person + "Name")));
            Assert.Equal("大胃王", play.Text(person + "Name"));
            Assert.Equal("杭州", play.Text(person + "Area"));
            // FansText shows fansnum 30 from VIEW, and ButtonCancelCare follows from its
            // attention_state 1.
            Assert.Equal("30", play.Text(person + "FansText"));
            Assert.True(play.Shown(person + "ButtonCancelCare"));

            play.Click("UIRoot/RankInfoPanel/one/Select/ToggleGame");
            // Read without waiting or a new request: the number comes from VIEW's gamedatas,
            // received with the view_role reply.
            Assert.Equal("80", play.Text("UIRoot/RankInfoPanel/one/RankGameInfoPanel(Clone)/SV0/Viewport/Content/GameTotalContainer(Clone)/SinglePlayCount"));

            play.Click("UIRoot/RankInfoPanel/one/Select/TogglePhoto");
            Assert.EndsWith(",10006,)", play.Recv("view_picture_c2s"));
            // The three picts in the reply must give three photo rows.
            Assert.True(play.StepUntil(() => Rows(play, photos + "ScrollList/Viewport/Content", "Photo(Clone)") == 3));
        }
    }

    [Fact]
    public void J5_Photos()
    {
        // The image is written next to the test binaries and later handed to the client through
        // the Phone.AlbumSetting environment variable.
        string album = Path.Combine(AppContext.BaseDirectory, "album.png");
        File.WriteAllBytes(album, Convert.FromBase64String(PNG));
        try
        {
            using (Play play = Play.ToHall(@"{
                ""view_picture_c2s"": [{""msg"": ""view_picture_s2c"", ""fields"": {""viewroleid"": ""$viewroleid"", ""picts"": [
                    {""name"": ""10001_1765000000.png"", ""state"": 0}, {""name"": ""10001_1765100000.png"", ""state"": 1}]}}],
                ""add_picture_c2s"": [{""msg"": ""add_picture_s2c"", ""fields"": {""pict"": {""name"": ""$name"", ""state"": 1}}}],
                ""del_picture_c2s"": [{""msg"": ""del_picture_s2c"", ""fields"": {}}]}"))
            {
                play.Click("UIRoot/HallPanel/MainPanel/ButtonPerson");
                play.Click(SPACE + "Select/TogglePhoto");
                Assert.EndsWith(",10001,)", play.Recv("view_picture_c2s"));
                // Both pictures count, whether their state is 0 or 1.
                Assert.True(play.StepUntil(() => Photos(play) == 2));

                // 相册里没有图片: 选图取消, 什么也不变
                Environment.SetEnvironmentVariable(Phone.AlbumSetting, null);
                play.Click(PHOTO + "ScrollList/Viewport/Content/AddPhoto");
                // Absence has nothing to wait for, so a fixed 30 frames pass before checking that
                // no add request was sent.
                play.Frames(30);
                Assert.False(play.Received("add_picture_c2s"));
                Assert.True(play.StepUntil(() => Photos(play) == 2));

                Environment.SetEnvironmentVariable(Phone.AlbumSetting, album);
                play.Click(PHOTO + "ScrollList/Viewport/Content/AddPhoto");
                string add = play.Recv("add_picture_c2s");
                // Takes the text after the last ")," and trims trailing commas and parentheses;
                // for example "a(b),10001_1.png,)" gives "10001_1.png".
                string name = add.Substring(add.LastIndexOf("),") + 2).TrimEnd(',', ')');
                Assert.StartsWith("10001_", name);
                // The picked image must be copied under persistentDataPath/upload with the same
                // name that was sent to the server.
                Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "upload", name)));
                // The add reply's pict must appear as a third row.
                Assert.True(play.StepUntil(() => Photos(play) == 3));

                play.Click(PHOTO + "ScrollImage/DeletePhoto");
                // Deleting sends the uploaded name followed by 0.
                Assert.EndsWith("," + name + ",0,)", play.Recv("del_picture_c2s"));
                Assert.True(play.StepUntil(() => Photos(play) == 2));

                // 自定义头像走同一条路, 传完设置头像 (自定义头像 ID 255)
                play.Click(SPACE + "PersonInfoPanel(Clone)/HeadContainer");
                // The album setting still points at the image here, so the avatar upload has a
                // picture to use.
                play.Click("UIRoot/SelectHeadIconPanel/ButtonPhoto");
                Assert.EndsWith(",255,)", play.Recv("set_icon_c2s"));
            }
        }
        finally
        {
            // Runs even when an assertion fails, so later tests in the same process start with no
            // album image set.
            Environment.SetEnvironmentVariable(Phone.AlbumSetting, null);
        }
    }
}
