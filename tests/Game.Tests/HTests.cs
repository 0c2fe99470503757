/*
 * Exercises the battle team screens reached from the hall's ZD button. It covers creating,
 * browsing and following teams, applying and answering invites, running one's own team as leader
 * or member, quitting, honours, and the team match lobby through to a finished match. Each test
 * builds a Play whose scripted replies are keyed by request name. When the role should already
 * belong to team 3001, the test also passes InZD(post) as a login push, and that push decides
 * whether ButtonZD leads to JoinSelect or MineSelect. Members and Lobby are reply fragments shared
 * by several tests, and Noticed waits for floating notices under the UI camera.
 */
using Xunit;

/// <summary>H: the battle team (战队, ZD), from the hall's ZD entry.</summary>
public class HTests
{
    /// <summary>
    /// Yulan ends with a slash so sub-paths follow it directly, while Content begins with one so it
    /// can be appended to a panel name. For example, Yulan + "one/ZDHonorPanel" + Content gives
    /// UIRoot/ZDYulanPanel/one/ZDHonorPanel/Scroll View/Viewport/Content/.
    /// </summary>
    private const string Yulan = "UIRoot/ZDYulanPanel/";
    private const string Content = "/Scroll View/Viewport/Content/";

    /// <summary>Pushed at login: the role is already in ZD 3001 with this post (1 leader, 0 member).</summary>
    private static string InZD(int post)
    {
        // Returns a single message object rather than a keyed map, because it is passed as a push
        // and not as a reply. Its team name 飞龙队 is the one H9_InviteAPlayer expects at the end of
        // its invite request.
        return "{\"msg\": \"init_zhandui_s2c\", \"fields\": {\"zhanduiid\": 3001, \"attentions\": [], \"zhanduiname\": \"飞龙队\", \"identity\": " + post + ", \"matchleaderid\": 10001}}";
    }

    /// <summary>Whether a floating notice with this text shows (it fades after a while).</summary>
    private static bool Noticed(Play play, string text)
    {
        return play.StepUntil(() =>
        {
            // The camera is looked up again on every check. Only its direct children are searched,
            // and the notice text must match exactly.
            UnityEngine.Transform camera = play.Find("UIRoot/UICamera").transform;
            for (int i = 0; i < camera.childCount; i++)
            {
                UnityEngine.Transform t = camera.GetChild(i);
                if (t.gameObject.name == "Notice(Clone)" && t.Find("Text").GetComponent<UnityEngine.UI.Text>().text == text)
                {
                    return true;
                }
            }
            return false;
        });
    }

    [Fact]
    public void H1_CreateZD()
    {
        using (Play play = Play.ToHall(@"{
            ""zhandui_create_c2s"": [{""msg"": ""zhandui_create_s2c"", ""fields"": {""zhanduiid"": 3001, ""name"": ""$name"", ""icon"": ""$icon"", ""notice"": ""$notice"", ""level"": 1, ""curnum"": 1, ""maxnum"": 30}}],
            ""zhandui_info_c2s"": [{""msg"": ""zhandui_info_s2c"", ""fields"": {""zhanduiid"": 3001, ""name"": ""飞龙队"", ""icon"": 2, ""notice"": ""一起玩"", ""level"": 1, ""curnum"": 1, ""maxnum"": 30, ""leader"": 10001, ""eventdata"": []}}]}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Click(Yulan + "JoinSelect/TgCreate");
            play.Type(Yulan + "one/ZDCreatePanel/InputName", "飞龙队");
            play.Type(Yulan + "one/ZDCreatePanel/InputNotice", "一起玩");
            play.Click(Yulan + "one/ZDCreatePanel/Button");
            // The request carries the name, then 2, then the notice, the same order as the name,
            // icon and notice fields of the reply, even though this test chooses no icon.
            Assert.EndsWith(",飞龙队,2,一起玩,)", play.Recv("zhandui_create_c2s"));
            // After creating the team the client asks for its info, using the id 3001 returned in
            // zhandui_create_s2c.
            Assert.Contains(",3001,)", play.Recv("zhandui_info_c2s"));
            Assert.True(play.Shown(Yulan + "MineSelect"));
            Assert.Equal("飞龙队", play.Text(Yulan + "one/ZDInfoPanel/Title/Name"));
            // 1/30 is curnum over maxnum from zhandui_info_s2c.
            Assert.Equal("1/30", play.Text(Yulan + "one/ZDInfoPanel/InfoArea/Members"));
        }
    }

    [Fact]
    public void H2_BrowseRecruitingZDs()
    {
        using (Play play = Play.ToHall(@"{
            ""zhandui_list_c2s"": [{""msg"": ""zhandui_list_s2c"", ""fields"": {""list"": [
                {""zhanduiid"": 3001, ""zhanduiname"": ""飞龙队"", ""leader"": ""阿龙"", ""attentions"": 12, ""members"": 8, ""chktype"": 1, ""needgrade"": 3, ""icon"": 2, ""level"": 2, ""maxnum"": 30, ""rankno"": 5},
                {""zhanduiid"": 3002, ""zhanduiname"": ""猛虎队"", ""leader"": ""小虎"", ""attentions"": 4, ""members"": 20, ""icon"": 1, ""level"": 1, ""maxnum"": 30}]}}],
            ""zhandui_view_c2s"": [{""msg"": ""zhandui_view_s2c"", ""fields"": {""zhanduiid"": ""$zhanduiid"", ""name"": ""飞龙队"", ""icon"": 2, ""notice"": ""欢迎高手"", ""level"": 2, ""curnum"": 8, ""maxnum"": 30,
                ""rankno"": 5, ""fansnum"": 12, ""leader"": ""阿龙"", ""honors"": [{""rankno"": 1, ""score"": 5000, ""starttime"": 1760000000}, {""rankno"": 4, ""score"": 3000, ""starttime"": 1750000000}]}}]}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            // With no InZD push the role is in no team, so opening ZD requests the recruiting
            // list.
            play.Recv("zhandui_list_c2s");
            string list = Yulan + "one/ZDRecruitPanel" + Content;
            Assert.Equal("猛虎队", play.Text(list + "RecruitItem(Clone)[1]/Name"));
            play.Click(list + "RecruitItem(Clone)[0]");
            Assert.Contains(",3001,)", play.Recv("zhandui_view_c2s"));
            Assert.Equal("欢迎高手", play.Text("UIRoot/ZDViewRecuitInfoPanel/Notice"));
            // The condition comes from the list entry, because the view reply has neither field.
            // chktype 1 gives the review line, and needgrade 3 gives the 黄金 line, the same grade
            // F3 shows under that name.
            Assert.Equal("需要通过审核\n黄金段位以上", play.Text("UIRoot/ZDViewRecuitInfoPanel/Condition"));
            // Honour row 1 is the second honour, rankno 4.
            Assert.Equal("第4名", play.Text("UIRoot/ZDViewRecuitInfoPanel/Honor" + Content + "ZDHonorContainer(Clone)[1]/bg1/Text"));
        }
    }

    [Fact]
    public void H3_ApplyAndFollow()
    {
        using (Play play = Play.ToHall(@"{
            ""zhandui_attentions_c2s"": [{""msg"": ""zhandui_attentions_s2c"", ""fields"": {""list"": [
                {""zhanduiid"": 3001, ""zhanduiname"": ""飞龙队"", ""leader"": ""阿龙"", ""attentions"": 12, ""members"": 8, ""icon"": 2, ""level"": 2, ""maxnum"": 30, ""rankno"": 5, ""score"": 1200}]}}],
            ""zhandui_view_c2s"": [{""msg"": ""zhandui_view_s2c"", ""fields"": {""zhanduiid"": ""$zhanduiid"", ""name"": ""飞龙队"", ""icon"": 2, ""level"": 2, ""curnum"": 8, ""maxnum"": 30, ""leader"": ""阿龙"", ""honors"": []}}],
            ""zhandui_cancle_attention_c2s"": [{""msg"": ""zhandui_cancle_attention_s2c"", ""fields"": {""cancleid"": ""$cancleid""}}],
            ""zhandui_attention_c2s"": [{""msg"": ""zhandui_attention_s2c"", ""fields"": {""zhanduiid"": ""$zhanduiid""}}],
            ""zhandui_applyadd_c2s"": [{""msg"": ""zhandui_applyadd_s2c"", ""fields"": {""result"": 0, ""zhanduiid"": ""$zhanduiid"", ""applyresult"": 1}}]}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Click(Yulan + "JoinSelect/TgCare");
            play.Recv("zhandui_attentions_c2s");
            // The care tab requests the followed teams, and the row's Score shows the entry's
            // score of 1200.
            Assert.Equal("1200", play.Text(Yulan + "one/ZDCarePanel" + Content + "ZDCareItem(Clone)/Score"));
            play.Click(Yulan + "one/ZDCarePanel" + Content + "ZDCareItem(Clone)");
            Assert.Contains(",3001,)", play.Recv("zhandui_view_c2s"));
            // 不在招募列表里的战队, 不知道它的招募条件
            Assert.Equal(string.Empty, play.Text("UIRoot/ZDViewRecuitInfoPanel/Condition"));
            // Unfollow and follow are sent in turn for the same team, and afterwards the unfollow
            // button is back in view.
            play.Click("UIRoot/ZDViewRecuitInfoPanel/ButtonCancelCare");
            Assert.Contains(",3001,)", play.Recv("zhandui_cancle_attention_c2s"));
            play.Click("UIRoot/ZDViewRecuitInfoPanel/ButtonCare");
            Assert.Contains(",3001,)", play.Recv("zhandui_attention_c2s"));
            Assert.True(play.Shown("UIRoot/ZDViewRecuitInfoPanel/ButtonCancelCare"));
            play.Click("UIRoot/ZDViewRecuitInfoPanel/ButtonApply");
            // An accepted application (applyresult 1) makes the client ask for the team's info and
            // switch to MineSelect, even though no zhandui_info_s2c is scripted.
            Assert.Contains(",3001,)", play.Recv("zhandui_applyadd_c2s"));
            Assert.Contains(",3001,)", play.Recv("zhandui_info_c2s"));
            Assert.True(play.Shown(Yulan + "MineSelect"));
        }
    }

    [Fact]
    public void H4_MyZDInfo()
    {
        using (Play play = Play.ToHall(@"{
            ""zhandui_info_c2s"": [{""msg"": ""zhandui_info_s2c"", ""fields"": {""zhanduiid"": 3001, ""name"": ""飞龙队"", ""icon"": 2, ""notice"": ""一起玩"", ""level"": 3, ""curnum"": 12, ""maxnum"": 30,
                ""score"": 880, ""rankno"": 7, ""fansnum"": 40, ""leader"": 10001, ""eventdata"": [{""eventid"": 1, ""eventparams"": [""小虎""], ""eventtime"": 1765350000}, {""eventid"": 4, ""eventparams"": [""3""], ""eventtime"": 1765360000}]}}],
            ""zhandui_chgnotice_c2s"": [{""msg"": ""zhandui_chgnotice_s2c"", ""fields"": {""notice"": ""$notice""}}],
            ""zhandui_chgicon_c2s"": [{""msg"": ""zhandui_chgicon_s2c"", ""fields"": {""icon"": ""$icon""}}]}", pushes: InZD(1)))
        {
            string info = Yulan + "one/ZDInfoPanel/";
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            // As leader of team 3001 through InZD(1), opening ZD goes straight to the team info
            // request.
            Assert.Contains(",3001,)", play.Recv("zhandui_info_c2s"));
            Assert.Equal("7", play.Text(info + "InfoArea/Rank"));
            // Event row 1 is eventid 4 with parameter "3", shown as the team reaching level 3.
            Assert.EndsWith("战队升到了3级", play.Text(info + "EventArea" + Content + "Text(Clone)[1]"));
            // Typing into the notice field is enough to send zhandui_chgnotice_c2s with the new
            // text.
            play.Type(info + "NoticeArea/InputField", "周末一起冲分");
            Assert.EndsWith(",周末一起冲分,)", play.Recv("zhandui_chgnotice_c2s"));
            play.Click(info + "Title/IconBg");
            play.Click("UIRoot/SelectZDIconPanel" + Content + "ZDIconContainer(Clone)[3]");
            play.Click("UIRoot/SelectZDIconPanel/ButtonOK");
            // Icon container 3 corresponds to icon 4 here. That value is sent, and GetSelfIcon
            // reports it once the reply has arrived.
            Assert.EndsWith(",4,)", play.Recv("zhandui_chgicon_c2s"));
            Assert.Equal(4, ZDMgr.Instance().GetSelfIcon());
        }
    }

    /// <summary>The members list's reply (and a push after it): me (10001, leader or not), 阿龙 (10002, leader if I am not), 小虎 (10003).</summary>
    private static string Members(bool bLeader, string push = "")
    {
        // Returns one key and its array, not a whole object, so callers wrap it in braces and may
        // add more keys after a comma. push goes inside the array after the members reply and must
        // start with a comma. 小虎 has no identity field and shows as an ordinary member in H5.
        return @"""zhandui_members_c2s"": [{""msg"": ""zhandui_members_s2c"", ""fields"": {""members"": [
                {""roleid"": 10001, ""name"": ""游客10001"", ""icon"": 1, ""grade"": 1, ""identity"": " + (bLeader ? 1 : 0) + @", ""contribution"": 30, ""state"": 1, ""channel"": """"},
                {""roleid"": 10002, ""name"": ""阿龙"", ""icon"": 2, ""grade"": 5, ""star"": 2, ""identity"": " + (bLeader ? 0 : 1) + @", ""contribution"": 900, ""state"": 1, ""channel"": """"},
                {""roleid"": 10003, ""name"": ""小虎"", ""icon"": 3, ""grade"": 3, ""star"": 1, ""contribution"": 120, ""state"": 0, ""channel"": """"}]}}" + push + "]";
    }

    [Fact]
    public void H5_Members()
    {
        using (Play play = Play.ToHall("{" + Members(false) + "}", pushes: InZD(0)))
        {
            string list = Yulan + "one/ZDMemberPanel" + Content;
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Click(Yulan + "MineSelect/TgMember");
            // As a plain member through InZD(0), the members request still carries team id 3001.
            Assert.Contains(",3001,)", play.Recv("zhandui_members_c2s"));
            Assert.Equal("阿龙", play.Text(list + "ZDMemberContainer(Clone)[1]/Name"));
            // With bLeader false, 阿龙 has identity 1 and shows as 队长, while 小虎, who has no
            // identity, shows as 队员. Rows keep the reply order.
            Assert.Equal("队长", play.Text(list + "ZDMemberContainer(Clone)[1]/Post"));
            Assert.Equal("队员", play.Text(list + "ZDMemberContainer(Clone)[2]/Post"));
            play.Click(list + "ZDMemberContainer(Clone)[2]");
            // Tapping a member requests that role's profile, and no reply is scripted for it.
            Assert.Contains(",10003,)", play.Recv("view_role_c2s"));
        }
    }

    [Fact]
    public void H6_ApproveApplicants()
    {
        // The zhandui_newmem_apply_s2c push comes after the members reply and is what makes
        // FocusTag appear on the manage button.
        using (Play play = Play.ToHall("{" + Members(true, @", {""msg"": ""zhandui_newmem_apply_s2c"", ""fields"": {}}") + @",
            ""zhandui_new_members_c2s"": [{""msg"": ""zhandui_new_members_s2c"", ""fields"": {""members"": [
                {""roleid"": 10004, ""name"": ""小白"", ""icon"": 1, ""grade"": 2, ""star"": 3, ""state"": 1}, {""roleid"": 10005, ""name"": ""小黑"", ""icon"": 2, ""grade"": 1, ""state"": 1}]}}],
            ""zhandui_newmember_permit_c2s"": [{""msg"": ""zhandui_newmember_permit_s2c"", ""fields"": {""roleid"": ""$roleid"", ""zhanduiid"": 3001}}],
            ""zhandui_newmember_refuse_c2s"": [{""msg"": ""zhandui_newmember_refuse_s2c"", ""fields"": {""roleid"": ""$roleid"", ""zhanduiname"": ""飞龙队""}}]}", pushes: InZD(1)))
        {
            string list = "UIRoot/ZDMemberOperPanel/bg/page/ZDMemCheckPanel(Clone)" + Content;
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Click(Yulan + "MineSelect/TgMember");
            play.Recv("zhandui_members_c2s");
            Assert.True(play.StepUntil(() => play.Shown(Yulan + "one/ZDMemberPanel/ButtonManage/FocusTag")));
            play.Click(Yulan + "one/ZDMemberPanel/ButtonManage");
            play.Recv("zhandui_new_members_c2s");
            Assert.Equal("小黑", play.Text(list + "ZDCheckMemContainer(Clone)[1]/Name"));
            // ButtonCross on row 0 permits 小白 (10004), and ButtonRefuse on row 1 refuses 小黑
            // (10005). Afterwards neither row is shown and NeedNoticeCheckMember is false.
            play.Click(list + "ZDCheckMemContainer(Clone)[0]/ButtonCross");
            Assert.Contains(",10004,)", play.Recv("zhandui_newmember_permit_c2s"));
            play.Click(list + "ZDCheckMemContainer(Clone)[1]/ButtonRefuse");
            Assert.Contains(",10005,)", play.Recv("zhandui_newmember_refuse_c2s"));
            Assert.False(play.Shown(list + "ZDCheckMemContainer(Clone)[0]"));
            Assert.False(play.Shown(list + "ZDCheckMemContainer(Clone)[1]"));
            Assert.False(ZDMgr.Instance().NeedNoticeCheckMember());
        }
    }

    [Fact]
    public void H7_KickAndTransferLead()
    {
        using (Play play = Play.ToHall("{" + Members(true) + @",
            ""zhandui_kick_member_c2s"": [{""msg"": ""zhandui_kick_member_s2c"", ""fields"": {""roleid"": ""$roleid""}}],
            ""zhandui_chgleader_c2s"": [{""msg"": ""zhandui_chgleader_s2c"", ""fields"": {""newleaderid"": ""$roleid""}}]}", pushes: InZD(1)))
        {
            string page = "UIRoot/ZDMemberOperPanel/bg/page/";
            string members = Yulan + "one/ZDMemberPanel" + Content;
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Click(Yulan + "MineSelect/TgMember");
            play.Recv("zhandui_members_c2s");
            // Opening management and then the kick tab asks for the members a second time, so two
            // members requests are read.
            play.Click(Yulan + "one/ZDMemberPanel/ButtonManage");
            play.Click("UIRoot/ZDMemberOperPanel/bg/Group/TgKick");
            play.Recv("zhandui_members_c2s");
            // The kick list leaves out the role itself (10001). Of the three members, only 阿龙 (row
            // 0) and 小虎 (row 1) appear, so kicking 小虎 (10003) leaves one row.
            play.Click(page + "ZDMemKickPanel(Clone)" + Content + "ZDMemberContainer(Clone)[1]/Oper/ButtonKick");
            Assert.Contains(",10003,)", play.Recv("zhandui_kick_member_c2s"));
            Assert.Equal(1, play.Find(page + "ZDMemKickPanel(Clone)/Scroll View/Viewport/Content").transform.childCount);
            play.Click("UIRoot/ZDMemberOperPanel/bg/Group/TgTransfer");
            play.Recv("zhandui_members_c2s");
            // On the transfer page row 0 is 阿龙, so his id 10002 is sent.
            play.Click(page + "ZDMemTransferPanel(Clone)" + Content + "ZDMemberContainer(Clone)[0]/Oper/ButtonTransfer");
            Assert.Contains(",10002,)", play.Recv("zhandui_chgleader_c2s"));
            Assert.False(play.Shown("UIRoot/ZDMemberOperPanel"));
            // After the transfer the operation panel closes and the posts swap in the member list:
            // row 0 (the role) becomes 队员 and row 1 (阿龙) becomes 队长.
            Assert.Equal("队员", play.Text(members + "ZDMemberContainer(Clone)[0]/Post"));
            Assert.Equal("队长", play.Text(members + "ZDMemberContainer(Clone)[1]/Post"));
        }
    }

    [Fact]
    public void H8_RecruitmentAd()
    {
        using (Play play = Play.ToHall("{" + Members(true) + @",
            ""zhandui_notice_recruit_c2s"": [{""msg"": ""zhandui_notice_recruit_s2c"", ""fields"": {}}]}", pushes: InZD(1)))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Click(Yulan + "MineSelect/TgMember");
            play.Recv("zhandui_members_c2s");
            play.Click(Yulan + "one/ZDMemberPanel/ButtonBroadRecruit");
            play.Type("UIRoot/ZDMemRecruitPanel/InputNotice", "招白银以上的高手");
            // One NeedCheck click and two ButtonRight clicks produce the 0 and 2 that follow the
            // ad text. Grade 2 is the one F3 names 白银, which matches the ad.
            play.Click("UIRoot/ZDMemRecruitPanel/NeedCheck");
            play.Click("UIRoot/ZDMemRecruitPanel/ButtonRight");
            play.Click("UIRoot/ZDMemRecruitPanel/ButtonRight");
            play.Click("UIRoot/ZDMemRecruitPanel/Button");
            Assert.EndsWith(",招白银以上的高手,0,2,)", play.Recv("zhandui_notice_recruit_c2s"));
            // The empty zhandui_notice_recruit_s2c reply is followed by this floating notice.
            Assert.True(Noticed(play, "招募信息已发布"));
        }
    }

    [Fact]
    public void H9_InviteAPlayer()
    {
        using (Play play = Play.ToHall("{" + Members(true) + @",
            ""zhandui_new_members_c2s"": [{""msg"": ""zhandui_new_members_s2c"", ""fields"": {""members"": [{""roleid"": 10004, ""name"": ""小白"", ""icon"": 1, ""grade"": 2, ""state"": 1}]}}],
            ""view_role_c2s"": [{""msg"": ""view_role_s2c"", ""fields"": {""roleid"": ""$roleid"", ""attrs"": [{""key"": 5002, ""_value_string"": ""小白""}, {""key"": 2001, ""_value_short"": 3}], ""gamedatas"": [], ""results"": [], ""gradescore"": []}}],
            ""zhandui_invite_c2s"": [{""msg"": ""zhandui_invite_agree_s2c"", ""fields"": {""invitename"": ""小白""}}]}", pushes: InZD(1)))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Click(Yulan + "MineSelect/TgMember");
            play.Recv("zhandui_members_c2s");
            play.Click(Yulan + "one/ZDMemberPanel/ButtonManage");
            play.Recv("zhandui_new_members_c2s");
            // With only one applicant the row needs no index, and tapping it requests 小白's profile
            // through view_role_c2s.
            play.Click("UIRoot/ZDMemberOperPanel/bg/page/ZDMemCheckPanel(Clone)" + Content + "ZDCheckMemContainer(Clone)");
            Assert.Contains(",10004,)", play.Recv("view_role_c2s"));
            play.Click("UIRoot/RankInfoPanel/one/RankPersonPanel(Clone)/BtnZDInvite");
            // Inviting from the profile page sends the role id and the team name. The scripted
            // answer is zhandui_invite_agree_s2c, which produces the agreement notice.
            Assert.EndsWith(",10004,飞龙队,)", play.Recv("zhandui_invite_c2s"));
            Assert.True(Noticed(play, "对方同意了战队邀请"));
        }
    }

    [Fact]
    public void H9_AnswerAnInvite()
    {
        // 打开战队界面时先后收到两个邀请: 拒绝的不开任何界面, 同意的加入战队
        const string Invite = @"{""msg"": ""zhandui_invite_notice_s2c"", ""fields"": {""invitename"": ""阿龙"", ""zhanduiname"": ""飞龙队"", ""zhanduiid"": 3001, ""zhanduileader"": 10002}}";
        // The same invite push follows both the list reply and the answer reply, so ZDInvitePanel
        // is there again for BtnOK after BtnNO.
        using (Play play = Play.ToHall(@"{
            ""zhandui_list_c2s"": [{""msg"": ""zhandui_list_s2c"", ""fields"": {""list"": []}}, " + Invite + @"],
            ""zhandui_invite_answer_c2s"": [{""msg"": ""zhandui_invite_answer_s2c"", ""fields"": {""result"": ""$answer"", ""zhanduiid"": 3001}}, " + Invite + @"],
            ""zhandui_info_c2s"": [{""msg"": ""zhandui_info_s2c"", ""fields"": {""zhanduiid"": 3001, ""name"": ""飞龙队"", ""level"": 1, ""curnum"": 9, ""maxnum"": 30, ""leader"": 10002, ""eventdata"": []}}]}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Recv("zhandui_list_c2s");
            play.Click(Yulan + "ButtonReturn");
            Assert.Contains("阿龙", play.Text("UIRoot/ZDInvitePanel/BackGround/ContentImage/Text"));
            play.Click("UIRoot/ZDInvitePanel/BackGround/BtnNO");
            // BtnNO answers 1 and BtnOK answers 0, each followed by team id 3001 and leader 10002
            // from the invite.
            Assert.EndsWith(",1,3001,10002,)", play.Recv("zhandui_invite_answer_c2s"));
            Assert.False(play.Shown(Yulan + "MineSelect"));
            Assert.False(play.Shown("UIRoot/ZDYulanPanel"));
            play.Click("UIRoot/ZDInvitePanel/BackGround/BtnOK");
            Assert.EndsWith(",0,3001,10002,)", play.Recv("zhandui_invite_answer_c2s"));
            play.Recv("zhandui_info_c2s");
            Assert.True(play.Shown(Yulan + "MineSelect"));
            // Accepting leads to zhandui_info_c2s, whose reply gives 9/30 from curnum 9 and maxnum
            // 30.
            Assert.Equal("9/30", play.Text(Yulan + "one/ZDInfoPanel/InfoArea/Members"));
        }
    }

    [Fact]
    public void H10_Quit()
    {
        using (Play play = Play.ToHall("{" + Members(false) + @",
            ""zhandui_out_c2s"": [{""msg"": ""zhandui_out_s2c"", ""fields"": {}}, {""msg"": ""zhandui_out_cooltime_s2c"", ""fields"": {""cooltime"": 86400}}],
            ""zhandui_list_c2s"": [{""msg"": ""zhandui_list_s2c"", ""fields"": {""list"": []}}]}", pushes: InZD(0)))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Click(Yulan + "MineSelect/TgMember");
            play.Recv("zhandui_members_c2s");
            play.Click(Yulan + "one/ZDMemberPanel/ButtonExit");
            // ButtonExit opens SurePanel with this question, and zhandui_out_c2s is read only
            // after ButtonOK.
            Assert.Equal("确定退出战队吗?", play.Text("UIRoot/SurePanel/Text"));
            play.Click("UIRoot/SurePanel/ButtonOK");
            play.Recv("zhandui_out_c2s");
            Assert.True(Noticed(play, "你已退出战队"));
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            // Once out of the team, ButtonZD requests the recruiting list instead of team info and
            // shows JoinSelect. CoolTime appears after the cooltime push of 86400 that followed
            // zhandui_out_s2c.
            play.Recv("zhandui_list_c2s");
            Assert.True(play.Shown(Yulan + "JoinSelect"));
            Assert.True(play.StepUntil(() => play.Shown(Yulan + "one/ZDRecruitPanel/CoolTime")));
        }
    }

    [Fact]
    public void H11_Honours()
    {
        using (Play play = Play.ToHall(@"{""zhandui_honor_c2s"": [{""msg"": ""zhandui_honor_s2c"", ""fields"": {""honors"": [
            {""rankno"": 2, ""score"": 4200, ""starttime"": 1760000000}, {""rankno"": 9, ""score"": 2100, ""starttime"": 1750000000}]}}]}", pushes: InZD(0)))
        {
            string list = Yulan + "one/ZDHonorPanel" + Content;
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Click(Yulan + "MineSelect/TgHonor");
            play.Recv("zhandui_honor_c2s");
            // Honour rows keep the reply order. Row 0 shows rank 2 as 第2名, and row 1's bg2/Score
            // shows its score as 总积分:2100.
            Assert.Equal("第2名", play.Text(list + "ZDHonorContainer(Clone)[0]/bg1/Text"));
            Assert.Equal("总积分:2100", play.Text(list + "ZDHonorContainer(Clone)[1]/bg2/Score"));
        }
    }

    /// <summary>The ZD match lobby's reply: 阿龙 (10002) leads it, I (10001) am in it, 小虎 (10003) can be invited.</summary>
    private const string Lobby = @"{""msg"": ""zhandui_match_s2c"", ""fields"": {""zhanduiid"": 3001, ""zhanduiname"": ""飞龙队"", ""icon"": 2, ""score"": 880, ""rankno"": 7, ""leader"": 10002,
        ""matmembers"": [{""roleid"": 10002, ""icon"": 2, ""nickname"": ""阿龙"", ""gamename"": ""龙哥"", ""isleader"": 1}, {""roleid"": 10001, ""icon"": 1, ""nickname"": ""游客10001"", ""gamename"": ""$gamename""}],
        ""members"": [{""roleid"": 10001, ""icon"": 1, ""nickname"": ""游客10001"", ""state"": 1}, {""roleid"": 10002, ""icon"": 2, ""nickname"": ""阿龙"", ""sex"": 1, ""state"": 1},
            {""roleid"": 10003, ""icon"": 3, ""nickname"": ""小虎"", ""sex"": 1, ""state"": 1}]}}";

    [Fact]
    public void H12_ZDMatchLobby()
    {
        // InZD(0) makes the role a plain member, and the info reply is followed by a match invite
        // from 阿龙.
        using (Play play = Play.ToHall(@"{
            ""zhandui_info_c2s"": [{""msg"": ""zhandui_info_s2c"", ""fields"": {""zhanduiid"": 3001, ""name"": ""飞龙队"", ""icon"": 2, ""level"": 3, ""curnum"": 3, ""maxnum"": 30, ""leader"": 10002, ""eventdata"": []}},
                {""msg"": ""zhandui_match_tell_invite_s2c"", ""fields"": {""leadername"": ""阿龙""}}],
            ""zhandui_match_answer_invite_c2s"": [" + Lobby + @"],
            ""zhandui_match_chg_gamename_c2s"": [{""msg"": ""zhandui_match_chg_gamename_s2c"", ""fields"": {""roleid"": 10001, ""gamename"": ""$gamename""}}],
            ""zhandui_out_match_c2s"": [{""msg"": ""zhandui_out_match_s2c"", ""fields"": {""outrole"": 10001}}]}", pushes: InZD(0)))
        {
            string lobby = "UIRoot/ZDFirePanel/";
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Recv("zhandui_info_c2s");
            Assert.Equal("阿龙邀请你参加战队赛", play.Text("UIRoot/ZDMatchInvite/bg/Text"));
            play.Click("UIRoot/ZDMatchInvite/bg/ButtonApply");
            // Only the "),1," fragment of the answer request is checked. Its reply is Lobby, which
            // opens ZDFirePanel.
            Assert.Contains("),1,", play.Recv("zhandui_match_answer_invite_c2s"));
            Assert.Equal("飞龙队", play.Text(lobby + "bg/Info/Name"));
            Assert.Equal("阿龙", play.Text(lobby + "bg/Player/Member1/AccountName"));
            // Member1 holds 阿龙, who is first in matmembers, together with the leader flag. Member0
            // is the role's own slot, used below for the room name. ButtonStart stays hidden while
            // Lobby's leader is 10002, whereas in H13 it is pressed after newleader 10001.
            Assert.True(play.Shown(lobby + "bg/Player/Member1/LeaderFlag"));
            Assert.False(play.Shown(lobby + "Bottom/CtrlMember/ButtonStart"));
            // In the invite list 小虎 is row 1, although he is third in Lobby's members.
            Assert.Equal("小虎", play.Text(lobby + "bg" + Content + "Member(Clone)[1]/Name"));
            play.Click(lobby + "bg" + Content + "Member(Clone)[1]/ButtonInvate");
            Assert.EndsWith(",10003,)", play.Recv("zhandui_match_invite_c2s"));
            play.Type(lobby + "bg/Player/Member0/RoomName", "球王");
            // Typing the room name sends zhandui_match_chg_gamename_c2s. After it, a
            // zhandui_match_isline_c2s ending in 1 is read, and no reply is scripted for that
            // request.
            Assert.EndsWith(",球王,)", play.Recv("zhandui_match_chg_gamename_c2s"));
            Assert.EndsWith(",1,)", play.Recv("zhandui_match_isline_c2s"));
            play.Click(lobby + "ButtonBack");
            play.Recv("zhandui_out_match_c2s");
            Assert.False(play.Shown("UIRoot/ZDFirePanel"));
            // Leaving the lobby hides ZDFirePanel and empties the member list held by ZDMgr.
            Assert.Empty(ZDMgr.Instance().GetFireMemberList());
        }
    }

    [Fact]
    public void H13_PlayAZDMatch()
    {
        // 进了本战队的赛事大厅, 阿龙把比赛队长交给了我; 开赛后匹配到对手, 进入比赛, 比赛结束看结算
        using (Play play = Play.ToHall(@"{
            ""zhandui_info_c2s"": [{""msg"": ""zhandui_info_s2c"", ""fields"": {""zhanduiid"": 3001, ""name"": ""飞龙队"", ""icon"": 2, ""curnum"": 4, ""maxnum"": 30, ""leader"": 10002, ""eventdata"": []}}],
            ""zhandui_match_c2s"": [" + Lobby + @",
                {""msg"": ""zhandui_match_add_role_s2c"", ""fields"": {""members"": {""roleid"": 10003, ""icon"": 3, ""nickname"": ""小虎"", ""gamename"": ""虎仔""}}},
                {""msg"": ""zhandui_match_add_role_s2c"", ""fields"": {""members"": {""roleid"": 10004, ""icon"": 1, ""nickname"": ""小白"", ""gamename"": ""白白""}}},
                {""msg"": ""zhandui_match_newleader_s2c"", ""fields"": {""newleader"": 10001}}],
            ""moneywar_time_c2s"": [{""msg"": ""moneywar_time_s2c"", ""fields"": {""times"": [{""athleticsid"": 1, ""roomtype"": 5, ""starttime"": 1765340000, ""endtime"": 1765390000}]}}],
            ""zhandui_match_start_c2s"": [{""msg"": ""zhandui_match_start_s2c"", ""fields"": {""result"": 0}},
                {""msg"": ""zhandui_match_waiting_s2c"", ""fields"": {""startroom"": 1, ""members"": [{""zhanduiid"": 3001, ""icon"": 2, ""zhanduinames"": ""飞龙队""}, {""zhanduiid"": 3002, ""icon"": 1, ""zhanduinames"": ""猛虎队""}]}},
                {""msg"": ""zhandui_match_start_room_s2c"", ""fields"": {""roomtype"": 5}}],
            ""zhandui_join_c2s"": [{""msg"": ""zhandui_gameover_s2c"", ""fields"": {""zhduiscores"": [
                {""zhanduiid"": 3002, ""zhanduiname"": ""猛虎队"", ""icon"": 1, ""score"": 300, ""addscore"": -20, ""winflag"": 0},
                {""zhanduiid"": 3001, ""zhanduiname"": ""飞龙队"", ""icon"": 2, ""score"": 900, ""addscore"": 20, ""winflag"": 1}]}}]}", pushes: InZD(0)))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonZD");
            play.Recv("zhandui_info_c2s");
            // zhandui_match_c2s is answered by Lobby, then two zhandui_match_add_role_s2c for 小虎
            // and 小白, then zhandui_match_newleader_s2c naming 10001, after which this role presses
            // ButtonStart.
            play.Click("UIRoot/ZDYulanPanel/MineSelect/ButtonMatch");
            play.Recv("zhandui_match_c2s");
            // ButtonStart is pressed only once OpenTime has text. The replies carry a single
            // schedule, for roomtype 5.
            Assert.True(play.StepUntil(() => play.Text("UIRoot/ZDFirePanel/Bottom/OpenTime") != string.Empty));
            play.Click("UIRoot/ZDFirePanel/Bottom/CtrlMember/ButtonStart");
            play.Recv("zhandui_match_start_c2s");
            // The waiting panel's second container shows 猛虎队, the second team in
            // zhandui_match_waiting_s2c.
            Assert.Equal("猛虎队", play.Text("UIRoot/ZDMatchWaitingPanel/bg/MatchArea/ZDMatchContainer1/Text"));
            // After zhandui_match_start_room_s2c (roomtype 5) the client sends zhandui_join_c2s
            // with the role's id. Its reply is zhandui_gameover_s2c, where team 3001 has winflag
            // 1, and TitleWin is then expected.
            Assert.Contains(",10001,)", play.Recv("zhandui_join_c2s"));
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/ZDEndFightPanel/bg/TitleWin")));
            play.Click("UIRoot/ZDEndFightPanel");
            // Closing the end panel sends out_room_c2s, which has no scripted reply, and leaves
            // the hall in view.
            play.Recv("out_room_c2s");
            Assert.True(play.Shown("UIRoot/HallPanel"));
        }
    }
}
