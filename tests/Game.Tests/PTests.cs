using System;
using Xunit;

public class PTests
{
    // 服务器为充值档位开出的订单
    private const string ORDER = "\"charge_c2s\":[{\"msg\":\"charge_s2c\",\"fields\":{\"orderid\":\"201512100001\",\"chargeid\":\"$chargeid\",\"money\":30,\"gold\":300,"
        + "\"gift_gold\":30,\"chargetime\":\"1765350000\",\"platformid\":\"0\",\"chargeurl\":\"http://127.0.0.1:9080/\"}}]";

    [Fact]
    public void P1_BuyGold()
    {
        using (Play play = Play.ToHall("{" + ORDER + "}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonCharge");
            string rows = "UIRoot/BuyGoldPanel/Scroll View/Viewport/Content/ChargeItem(Clone)";
            // The balance is read before ordering and read again at the end, where it must still
            // be 500 because the payment never completes.
            Assert.Equal("500", play.Text("UIRoot/BuyGoldPanel/Gold/Text"));
            // Rows are counted from 0, so [1] is the second cloned row and [5] the sixth.
            Assert.Equal("300", play.Text(rows + "[1]/Gold"));
            Assert.Equal("¥30", play.Text(rows + "[1]/Price"));
            Assert.Equal("6480", play.Text(rows + "[5]/Gold"));
            play.Click(rows + "[1]/Button");

            // Tapping the second row sends charge_c2s whose data ends with 2 as its last field.
            Assert.EndsWith(",2,)", play.Recv("charge_c2s"));
            // 支付服务答复未付款: 不向充值网关报单, 金币不变, 仍在等待支付结果
            play.Frames(60);
            // Received looks only past the charge_c2s line that Recv consumed, so these checks
            // cover only requests made after the order.
            Assert.False(play.Received("chargeserver_c2s"));
            Assert.False(play.Received("ischarge_ok_c2s"));
            Assert.True(play.Shown("UIRoot/QueryWaitPanel"));
            Assert.False(play.Shown("UIRoot/ShowGetitemPanel"));
            Assert.Equal("500", play.Text("UIRoot/BuyGoldPanel/Gold/Text"));
        }
    }

    [Fact]
    public void P2_MonthCard()
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // Card 7 began five days ago, was last rewarded a day ago and ends 25 days and one hour
        // from now, so the time left stays above 25 whole days while the test runs, and the panel
        // is asserted to show 25.
        string card = "{\"msg\":\"init_monthcard_s2c\",\"fields\":{\"state\":[{\"chargeid\":7,\"starttime\":" + (now - 5 * 86400) + ",\"endtime\":" + (now + 25 * 86400 + 3600)
            + ",\"rewardtime\":" + (now - 86400) + "}]}}";
        // The reward reply sets rewardtime to now, after which the button reads as taken; ORDER is
        // appended as a second member for the super card purchase.
        string reward = "{\"monthcard_reward_c2s\":[{\"msg\":\"monthcard_reward_s2c\",\"fields\":{\"chargeid\":\"$chargeid\",\"result\":0,\"rewardtime\":" + now + "}}]," + ORDER + "}";
        using (Play play = Play.ToHall(reward, pushes: card))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonMonthCard");
            Assert.Equal("萌新卡剩余：25天", play.Text("UIRoot/MonthCardPanel/BackGround/Cards/Vip/RemainingTime"));
            Assert.Equal("领取", play.Text("UIRoot/MonthCardPanel/BackGround/Cards/Vip/BtnGetReward/Text"));
            play.Click("UIRoot/MonthCardPanel/BackGround/Cards/Vip/BtnGetReward");
            // The reward request's last field is 7, the chargeid of the pushed card.
            Assert.EndsWith(",7,)", play.Recv("monthcard_reward_c2s"));
            Assert.Equal("已领取", play.Text("UIRoot/MonthCardPanel/BackGround/Cards/Vip/BtnGetReward/Text"));

            // 超星卡: 下单后支付未完成, 仍是购买按钮
            Assert.Equal("¥98", play.Text("UIRoot/MonthCardPanel/BackGround/Cards/Svip/Image/Price/Text"));
            play.Click("UIRoot/MonthCardPanel/BackGround/Cards/Svip/BtnBuyCard");
            // The super card orders with 8; as in P1, no confirmation request follows within 30
            // frames and the buy button stays.
            Assert.EndsWith(",8,)", play.Recv("charge_c2s"));
            play.Frames(30);
            Assert.False(play.Received("chargeserver_c2s"));
            Assert.True(play.Shown("UIRoot/MonthCardPanel/BackGround/Cards/Svip/BtnBuyCard"));
        }
    }

    [Fact]
    public void P3_FirstCharge()
    {
        // Pushed at login with value 1: the first-charge panel hides its charge button, and
        // ButtonGet must be shown because Click asserts that.
        string charged = "{\"msg\":\"role_object_up_s2c\",\"fields\":{\"attrs\":[{\"key\":1001,\"_value_sbyte\":1}]}}";
        // The claim reply lists two items and then sends the same attribute again with value 2.
        string reward = "{\"firstcharge_reward_c2s\":[{\"msg\":\"firstcharge_reward_s2c\",\"fields\":{\"rewards\":[{\"protoid\":1,\"num\":1000},{\"protoid\":4,\"num\":1}]}},"
            + "{\"msg\":\"role_object_up_s2c\",\"fields\":{\"attrs\":[{\"key\":1001,\"_value_sbyte\":2}]}}]}";
        using (Play play = Play.ToHall(reward, pushes: charged))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonFirstCharge");
            Assert.False(play.Shown("UIRoot/FirstChargePanel/ButtonCharge"));
            play.Click("UIRoot/FirstChargePanel/ButtonGet");

            play.Recv("firstcharge_reward_c2s");
            Assert.True(play.Shown("UIRoot/ShowGetitemPanel"));
            // Items appear in reply order: 1000 from the first reward, 1 from the second.
            Assert.Equal("1000", play.Text("UIRoot/ShowGetitemPanel/Items/UIItem(Clone)[0]/Num"));
            Assert.Equal("1", play.Text("UIRoot/ShowGetitemPanel/Items/UIItem(Clone)[1]/Num"));
            play.Click("UIRoot/ShowGetitemPanel/ButtonOK");
            play.Click("UIRoot/HallPanel/MainPanel/ButtonFirstCharge");
            // After the attribute becomes 2, the reopened panel labels its charge button 查 看.
            Assert.Equal("查 看", play.Text("UIRoot/FirstChargePanel/ButtonCharge/Text"));
        }
    }

    [Fact]
    public void P4_DailyChargeGift()
    {
        // A daily charge of 60 out of 60 with isreward 0 makes the reward claimable; the claim
        // reply sets isreward to 1.
        string gift = "{\"dday_charge_c2s\":[{\"msg\":\"dday_charge_s2c\",\"fields\":{\"lefttime\":3600,\"daychargegold\":60,\"isreward\":0,"
            + "\"items\":[{\"protoid\":6,\"num\":2},{\"protoid\":4,\"num\":1}],\"protodaychargegold\":60}}],"
            + "\"get_dday_reward_c2s\":[{\"msg\":\"get_dday_reward_s2c\",\"fields\":{\"isreward\":1}}]}";
        using (Play play = Play.ToHall(gift))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonGift");
            // Opening the gift panel itself sends dday_charge_c2s, and the panel fills from its
            // reply.
            play.Recv("dday_charge_c2s");
            Assert.Equal("( 60 / 60 )", play.Text("UIRoot/TTGoodGiftPanel/ChargeReward/Text"));
            // UIItem0 shows the first item's num 2; UIItem1 holds the second item.
            Assert.Equal("2", play.Text("UIRoot/TTGoodGiftPanel/ChargeReward/Rewards/UIItem0/Num"));
            Assert.True(play.Shown("UIRoot/TTGoodGiftPanel/ChargeReward/Rewards/UIItem1"));
            Assert.Equal("领 取", play.Text("UIRoot/TTGoodGiftPanel/ButtonGet/Text"));
            play.Click("UIRoot/TTGoodGiftPanel/ButtonGet");

            play.Recv("get_dday_reward_c2s");
            Assert.Equal("已领取", play.Text("UIRoot/TTGoodGiftPanel/ButtonGet/Text"));
        }
    }
}
