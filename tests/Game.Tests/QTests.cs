using System.Collections.Generic;
using msg_class;
using UnityEngine;
using Xunit;

public class QTests
{
    /// <summary>
    /// Tab toggles sit under HUB's Select child; each tab opens a cloned page under PAGE, and
    /// switching tabs hides the previous page's clone.
    /// </summary>
    private const string HUB = "UIRoot/DalyActivityPanel/";
    private const string PAGE = "UIRoot/DalyActivityPanel/Page/";

    // 登录时服务器推来的签到、每日任务 (1、2 已完成, 活跃度 30)、许愿数据
    private const string DAILY = "{\"msg\":\"init_daysign_s2c\",\"fields\":{\"items\":[{\"protoid\":1,\"num\":500},{\"protoid\":2,\"num\":10},{\"protoid\":6,\"num\":1},"
        + "{\"protoid\":1,\"num\":800},{\"protoid\":4,\"num\":1},{\"protoid\":2,\"num\":20},{\"protoid\":101,\"num\":5}],\"todaysign\":3,\"issign\":0}},"
        + "{\"msg\":\"init_quest_s2c\",\"fields\":{\"finish_ids\":[],\"accept_quest\":[{\"questid\":1,\"state\":1,\"parms\":[3]},{\"questid\":2,\"state\":1,\"parms\":[10]},"
        + "{\"questid\":3,\"state\":0,\"parms\":[0]}],\"actrewardids\":[]}},"
        + "{\"msg\":\"init_wish_s2c\",\"fields\":{\"wishitem\":{\"protoid\":6,\"num\":2},\"itempools\":[{\"protoid\":1,\"num\":300},{\"protoid\":2,\"num\":5},{\"protoid\":4,\"num\":1}],"
        + "\"isget\":0,\"selectid\":0,\"refreshgold\":20}}";

    [Fact]
    public void Q1_DailyHub()
    {
        // DAILY is a comma-joined list of messages; Play wraps pushes in brackets and adds them
        // after the default role join reply.
        using (Play play = Play.ToHall(pushes: DAILY))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonActivity");
            Assert.True(play.Shown(PAGE + "DailySignPanel(Clone)"));
            // SignReward3 is the fourth slot and shows the fourth pushed sign item, {protoid 1,
            // num 800}.
            Assert.Equal("800", play.Text(PAGE + "DailySignPanel(Clone)/SignReward3/UIItem/Num"));
            // All three tab markers show at first; Q2 checks that signing clears the sign tab's
            // marker and that claiming the activity reward clears the task tab's.
            Assert.True(play.Shown(HUB + "Select/TgQianDao/FocusTag"));
            Assert.True(play.Shown(HUB + "Select/TgRenWu/FocusTag"));
            Assert.True(play.Shown(HUB + "Select/TgYuanWang/FocusTag"));

            play.Click(HUB + "Select/TgRenWu");
            Assert.False(play.Shown(PAGE + "DailySignPanel(Clone)"));
            Assert.Equal("吃掉10个玩家", play.Text(PAGE + "DailyMissionPanel(Clone)/MissionCtrl/Scroll View/Viewport/Content/MissionItem(Clone)[2]/Describe"));
            Assert.Equal("0/1", play.Text(PAGE + "DailyMissionPanel(Clone)/MissionCtrl/Scroll View/Viewport/Content/MissionItem(Clone)[0]/Progress"));

            play.Click(HUB + "Select/TgYuanWang");
            Assert.False(play.Shown(PAGE + "DailyMissionPanel(Clone)"));
            // 2 is the pushed wishitem's num, and 300 is the first itempools entry's num, shown in
            // UIItem0.
            Assert.Equal("2", play.Text(PAGE + "DailyWishPanel(Clone)/RewardBg/UIItem/Num"));
            Assert.Equal("300", play.Text(PAGE + "DailyWishPanel(Clone)/SelectArea/SelectBg/UIItem0/Num"));
        }
    }

    [Fact]
    public void Q2_SignMissionsWish()
    {
        // Replies are given only for the three requests this test sends; other requests keep the
        // default replies.
        string replies = "{\"daysign_c2s\":[{\"msg\":\"daysign_s2c\",\"fields\":{\"daysign\":\"$daysign\"}}]"
            + ",\"get_quest_reward_c2s\":[{\"msg\":\"get_quest_reward_s2c\",\"fields\":{\"actrewardid\":\"$actrewardid\"}}]"
            + ",\"select_wish_c2s\":[{\"msg\":\"select_wish_s2c\",\"fields\":{\"selectid\":\"$selectid\"}}]}";
        using (Play play = Play.ToHall(replies, pushes: DAILY))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonActivity");
            string sign = PAGE + "DailySignPanel(Clone)/SignReward2/UIItem";
            play.Click(sign + "/Button");
            // The sign request's data is asserted to end with 3, and todaysign in DAILY is 3; the
            // slot's toggle is then on.
            Assert.EndsWith(",3,)", play.Recv("daysign_c2s"));
            Assert.True(play.Find(sign).GetComponent<UnityEngine.UI.Toggle>().isOn);
            // The marker goes off only after frames run, so StepUntil waits for it instead of
            // asserting at once.
            Assert.True(play.StepUntil(() => !play.Shown(HUB + "Select/TgQianDao/FocusTag")));

            play.Click(HUB + "Select/TgRenWu");
            string node = PAGE + "DailyMissionPanel(Clone)/ProgressCtrl/Node0";
            // Node0 is the first activity reward; its effect shows while that reward can be taken
            // (activity 30 against the 20 it needs, as in the next test).
            Assert.True(play.Shown(node + "/effect"));
            play.Click(node);
            Assert.Equal("可领取", play.Text("UIRoot/ActiveRewardPanel/bg/Button/Text"));
            play.Click("UIRoot/ActiveRewardPanel/bg/Button");
            // Claiming asks for reward 1; afterwards neither node shows its effect, because
            // Node1's reward needs 60 and is not yet reached.
            Assert.EndsWith(",1,)", play.Recv("get_quest_reward_c2s"));
            Assert.False(play.Shown(node + "/effect"));
            Assert.False(play.Shown(PAGE + "DailyMissionPanel(Clone)/ProgressCtrl/Node1/effect"));
            Assert.True(play.StepUntil(() => !play.Shown(HUB + "Select/TgRenWu/FocusTag")));
            // Tapping the node again reopens the reward panel, now labelled as taken.
            play.Click(node);
            Assert.Equal("已领取", play.Text("UIRoot/ActiveRewardPanel/bg/Button/Text"));
            play.Click("UIRoot/ActiveRewardPanel/bg/ButtonClose");

            play.Click(HUB + "Select/TgYuanWang");
            string wish = PAGE + "DailyWishPanel(Clone)/SelectArea/";
            play.Click(wish + "SelectBg/UIItem1");
            play.Click(wish + "ButtonOK");
            // Choosing UIItem1 sends 2 as the request's last field; once a wish is chosen, the
            // hint text shows and the refresh button is hidden.
            Assert.EndsWith(",2,)", play.Recv("select_wish_c2s"));
            Assert.True(play.Shown(wish + "Text"));
            Assert.False(play.Shown(wish + "ButtonRefresh"));
        }
    }

    [Fact]
    public void Q2_ActiveRewardNodeFollowsTheRewardState()
    {
        // Runs without Play or a scene: a ProtoManager object is made first, and DailyMissonMgr is
        // fed directly through InitData.
        new GameObject("ProtoManager").AddComponent<ProtoManager>();
        // 活跃度 30: 奖励 1 (要 20) 已领, 2 (要 60) 还不够
        DailyMissonMgr.Instance().InitData(new List<int> { 1, 2 }, new List<qdata>(), new List<int> { 1 });
        GameObject go = new GameObject("Node0");
        ProgressNode taken = go.AddComponent<ProgressNode>();
        taken.SetData(0);
        taken.RefreshState();
        Assert.False(go.transform.Find("effect").gameObject.activeSelf);

        // The same quests with no reward taken: the same node, refreshed without another SetData
        // call, must turn its effect on, so RefreshState reads the manager each time it runs.
        DailyMissonMgr.Instance().InitData(new List<int> { 1, 2 }, new List<qdata>(), new List<int>());
        taken.RefreshState();
        Assert.True(go.transform.Find("effect").gameObject.activeSelf);
    }

    [Fact]
    public void Q3_FeastChargeAndCostRewards()
    {
        // A charge of 300 against needs of 60 and 980, and friendliness 50 against 30 and 100,
        // with nothing taken, give one claimable row and one unreached row in each list.
        string feast = "{\"msg\":\"init_chargeact_s2c\",\"fields\":{\"rewardids\":[],\"chargegold\":300,\"starttime\":1765000000,\"endtime\":1766000000,\"pdatas\":["
            + "{\"rewardid\":1,\"needchargegold\":60,\"rewarditems\":[{\"protoid\":6,\"num\":5}]},{\"rewardid\":2,\"needchargegold\":980,\"rewarditems\":[{\"protoid\":4,\"num\":3}]}]}},"
            + "{\"msg\":\"init_friendly_act_s2c\",\"fields\":{\"friendly\":50,\"rewards\":[],\"starttime\":1765000000,\"endtime\":1766000000,\"protodata\":["
            + "{\"rewardid\":11,\"friendlyvalue\":30,\"items\":[{\"protoid\":2,\"num\":20}]},{\"rewardid\":12,\"friendlyvalue\":100,\"items\":[{\"protoid\":2,\"num\":50}]}]}}";
        string take = "{\"chargeact_reward_c2s\":[{\"msg\":\"chargeact_reward_s2c\",\"fields\":{\"rewardid\":\"$rewardid\",\"result\":0}}]"
            + ",\"get_friendly_reward_c2s\":[{\"msg\":\"get_friendly_reward_s2c\",\"fields\":{\"result\":0,\"rewardid\":\"$rewardid\",\"item\":{\"protoid\":2,\"num\":20}}}]}";
        using (Play play = Play.ToHall(take, pushes: feast))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonFeast");
            string charge = "UIRoot/FeastActivityPanel/Page/FeastChargePanel(Clone)/Scroll View/Viewport/Content/TempelateItem(Clone)";
            // Row [1] is reward 2, with 300 of its 980, so its button sends the player to charge
            // instead.
            Assert.Equal("(300/980)", play.Text(charge + "[1]/DescribeArea/LabelCur"));
            Assert.Equal("去充值", play.Text(charge + "[1]/Button/Text"));
            Assert.Equal("领取", play.Text(charge + "[0]/Button/Text"));
            play.Click(charge + "[0]/Button");
            // Row [0] asks for reward 1.
            Assert.EndsWith(",1,)", play.Recv("chargeact_reward_c2s"));
            Assert.Equal("已领取", play.Text(charge + "[0]/Button/Text"));

            // The charge button closes the feast panel and opens the gold shop, so the feast is
            // reopened afterwards through the hall button.
            play.Click(charge + "[1]/Button");
            Assert.True(play.Shown("UIRoot/BuyGoldPanel"));
            Assert.False(play.Shown("UIRoot/FeastActivityPanel"));

            play.Click("UIRoot/BuyGoldPanel/ButtonClose");
            play.Click("UIRoot/HallPanel/MainPanel/ButtonFeast");
            play.Click("UIRoot/FeastActivityPanel/Select/TgXiaofei");
            string cost = "UIRoot/FeastActivityPanel/Page/FeastCostPanel(Clone)/Scroll View/Viewport/Content/TempelateItem(Clone)";
            // Friendliness 50 is below reward 12's 100, so row [1] is not reached; row [0] asks
            // for reward 11.
            Assert.Equal("未达成", play.Text(cost + "[1]/Button/Text"));
            play.Click(cost + "[0]/Button");
            Assert.EndsWith(",11,)", play.Recv("get_friendly_reward_c2s"));
            Assert.Equal("已领取", play.Text(cost + "[0]/Button/Text"));
            // The 20 comes from the item in the get_friendly_reward_s2c reply.
            Assert.Equal("20", play.Text("UIRoot/ShowGetitemPanel/Items/UIItem(Clone)/Num"));
        }
    }

    [Fact]
    public void Q4_FeastLottery()
    {
        // The same pool is used in both the login push and the draw reply.
        string pool = "{\"needlotteryitem\":1,\"needgold\":10,\"rewarditems\":[{\"protoid\":1,\"num\":500},{\"protoid\":2,\"num\":20},{\"protoid\":6,\"num\":1},{\"protoid\":4,\"num\":2}]}";
        string lottery = "{\"msg\":\"init_luck_lottery_s2c\",\"fields\":{\"lotteryitem\":2,\"starttime\":1765000000,\"endtime\":1766000000,\"pdatas\":" + pool + "}}";
        // The draw answers with the drawn item, then with an update that drops the ticket count to
        // 1.
        string draw = "{\"luck_lottery_c2s\":[{\"msg\":\"luck_lottery_s2c\",\"fields\":{\"pdatas\":" + pool + ",\"rewarditem\":{\"protoid\":6,\"num\":1}}},"
            + "{\"msg\":\"update_luck_lottery_s2c\",\"fields\":{\"lotteryitem\":1}}]}";
        using (Play play = Play.ToHall(draw, pushes: lottery))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonFeast");
            play.Click("UIRoot/FeastActivityPanel/Select/TgChoujiang");
            string area = "UIRoot/FeastActivityPanel/Page/FeastLotteryPanel(Clone)/Area/";
            // LabelNum shows the pushed lotteryitem 2, the cost label joins needgold 10 and
            // needlotteryitem 1, and UIItem1 shows the second pool item's num.
            Assert.Equal("2", play.Text(area + "Info/LabelNum"));
            Assert.Equal("消耗:10钻+1个券", play.Text(area + "Button/LabelCost"));
            Assert.Equal("20", play.Text(area + "SelectArea/UIItem1/Num"));
            play.Click(area + "Button");

            play.Recv("luck_lottery_c2s");
            Assert.Equal("1", play.Text(area + "Info/LabelNum"));
            // The reward panel is waited for instead of checked at once; the drawn item {protoid
            // 6, num 1} is the third pool entry, so UIItem2's toggle is on.
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/ShowGetitemPanel")));
            Assert.True(play.Find(area + "SelectArea/UIItem2").GetComponent<UnityEngine.UI.Toggle>().isOn);
            Assert.Equal("1", play.Text("UIRoot/ShowGetitemPanel/Items/UIItem(Clone)/Num"));
        }
    }

    [Fact]
    public void Q5_SevenDayLogin()
    {
        // Day 1 has passed and day 2 is open; day 3 has no entry and shows as not reached.
        string land = "{\"msg\":\"init_sevenland_s2c\",\"fields\":{\"starttime\":1765000000,\"endtime\":1766000000,\"resigned_money\":20,\"rewards\":["
            + "{\"rewardid\":1,\"state\":" + (int)eSevenLandState.eSevenLandState_pass + "},{\"rewardid\":2,\"state\":" + (int)eSevenLandState.eSevenLandState_can + "}]}}";
        string take = "{\"sevenland_reward_c2s\":[{\"msg\":\"sevenland_reward_s2c\",\"fields\":{\"rewardid\":\"$rewardid\",\"state\":0}}]"
            + ",\"sevenland_resign_c2s\":[{\"msg\":\"sevenland_resign_s2c\",\"fields\":{\"rewardid\":\"$rewardid\",\"result\":1,\"resigned_money\":40}}]}";
        using (Play play = Play.ToHall(take, pushes: land))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonSevenLand");
            string days = "UIRoot/SevenLandPanel/one/Scroll View/Viewport/Content/LandRewardItem(Clone)";
            // Two more frames run before the list rows are read.
            play.Frames(2);
            Assert.Equal("入场券", play.Text(days + "[1]/Title"));
            Assert.Equal("未达成", play.Text(days + "[2]/Button/Text"));
            Assert.Equal("签 到", play.Text(days + "[1]/Button/Text"));
            play.Click(days + "[1]/Button");
            Assert.EndsWith(",2,)", play.Recv("sevenland_reward_c2s"));
            Assert.Equal("已签到", play.Text(days + "[1]/Button/Text"));

            // The passed day offers a re-sign; its confirmation quotes the pushed resigned_money
            // of 20, and confirming asks for reward 1.
            Assert.Equal("可补签", play.Text(days + "[0]/Button/Text"));
            play.Click(days + "[0]/Button");
            Assert.Equal("此次补签需要花费20钻石，是否继续", play.Text("UIRoot/SurePanel/Text"));
            play.Click("UIRoot/SurePanel/ButtonOK");
            Assert.EndsWith(",1,)", play.Recv("sevenland_resign_c2s"));
            // After the re-sign reply, the row reads as signed and its Flag shows.
            Assert.Equal("已签到", play.Text(days + "[0]/Button/Text"));
            Assert.True(play.Shown(days + "[0]/Flag"));
        }
    }

    [Fact]
    public void Q6_InviteShare()
    {
        // The share reply carries the invite link, which the panel shows unchanged.
        using (Play play = Play.ToHall("{\"share_web_c2s\":[{\"msg\":\"share_web_s2c\",\"fields\":{\"url\":\"http://127.0.0.1/invite?roleid=10001\"}}]}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonShare");
            play.Recv("share_web_c2s");
            Assert.True(play.Shown("UIRoot/SharePanel/InviteShare"));
            Assert.False(play.Shown("UIRoot/SharePanel/SettlementShare"));
            Assert.Equal("http://127.0.0.1/invite?roleid=10001", play.Text("UIRoot/SharePanel/InviteShare/TextLink/Text"));
            Assert.Equal("邀请好友下载游戏\n双方都可获得奖励", play.Text("UIRoot/SharePanel/InviteShare/Image/Text"));

            play.Click("UIRoot/SharePanel/InviteShare/BtnShare");
            // 朋友圈: 交给分享服务 (这里没有装微信, 不会分享成功, 也就不领分享奖励)
            play.Click("UIRoot/SharePanel/Button/ShareToWeixinCircle");
            play.Frames(30);
            // Received looks only past the share_web_c2s line that Recv consumed, so this covers
            // just the taps made after the panel opened.
            Assert.False(play.Received("share_web_ok_c2s"));
            Assert.False(play.Shown("UIRoot/ShowGetitemPanel"));
        }
    }
}
