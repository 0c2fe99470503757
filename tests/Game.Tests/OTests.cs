/*
 * Covers the shop, wardrobe, bag, chests and mystery store. Each test starts a hall session with
 * scripted replies and, where needed, login pushes of owned skins, items or chests. It then drives
 * the panel and checks the request fields and the flags or counts shown. SKINS addresses the skin
 * grid. Index [3] is the skin with id 4, as O1's request shows.
 */
using Xunit;

public class OTests
{
    private const string SKINS = "UIRoot/ExtendPanel/one/PiFuPanel/Scroll View/Viewport/Content/PiFuContainer(Clone)";

    [Fact]
    public void O1_BuySkin()
    {
        using (Play play = Play.ToHall("{\"buy_skin_c2s\":[{\"msg\":\"buy_skin_s2c\",\"fields\":{\"skinid\":\"$skinid\"}}]}"))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonShop");
            // The fourth skin is not yet owned, so clicking it opens the unbought view.
            play.Click(SKINS + "[3]");
            Assert.Equal("星空", play.Text("UIRoot/ChildPifuPanel/Name"));
            play.Click("UIRoot/ChildPifuPanel/TypeNotBuyContainer/Buy");
            Assert.Equal("确定购买这个皮肤吗?", play.Text("UIRoot/SurePanel/Text"));
            play.Click("UIRoot/SurePanel/ButtonOK");

            // The buy request sends skin id 4 for grid index 3.
            Assert.EndsWith(",4,)", play.Recv("buy_skin_c2s"));
            Assert.False(play.Shown("UIRoot/ChildPifuPanel"));
            // Only the bought skin gets the owned flag.
            Assert.True(play.Shown(SKINS + "[3]/HasFlag"));
            Assert.False(play.Shown(SKINS + "[1]/HasFlag"));
        }
    }

    [Fact]
    public void O2_WearSkin()
    {
        // The push marks skins 1, 2 and 41 as owned and skin 1 as worn.
        string init = "{\"msg\":\"init_skin_s2c\",\"fields\":{\"used_skinids\":[1],\"all_skinids\":[1,2,41],\"time_skins\":[],\"emojis\":[]}}";
        string wear = "{\"use_skin_c2s\":[{\"msg\":\"use_skin_s2c\",\"fields\":{\"skinid\":\"$skinid\",\"flag\":\"$flag\"}}]"
            + ",\"equip_emoji_c2s\":[{\"msg\":\"equip_emoji_s2c\",\"fields\":{\"result\":0,\"emojiids\":[41]}}]}";
        using (Play play = Play.ToHall(wear, pushes: init))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonShop");
            // Index [1] is owned but not worn, so its in-use flag is hidden at first.
            Assert.False(play.Shown(SKINS + "[1]/UseFlag"));
            play.Click(SKINS + "[1]");
            play.Click("UIRoot/ChildPifuPanel/TypeBuyContainer/ButtonUse");

            // Using skin 2 sends its id and flag 1.
            Assert.EndsWith(",2,1,)", play.Recv("use_skin_c2s"));
            Assert.True(play.Shown(SKINS + "[1]/UseFlag"));

            // Toggle5 switches the grid to emotes, where item 41 is listed first.
            play.Click("UIRoot/ExtendPanel/one/PiFuPanel/Type/Toggle5");
            Assert.Equal("笑脸表情", play.Text(SKINS + "[0]/Name"));
            play.Click(SKINS + "[0]");
            play.Click("UIRoot/ChildPifuPanel/TypeBuyContainer/ButtonUse");
            // Emotes go through equip_emoji_c2s, with the id and 0.
            Assert.EndsWith(",41,0,)", play.Recv("equip_emoji_c2s"));
            Assert.True(play.Shown(SKINS + "[0]/UseFlag"));
        }
    }

    [Fact]
    public void O3_EvolveSkin()
    {
        // The two pushes are joined with a comma. Item 101 with a count of 5 fills the evolution
        // requirement.
        string init = "{\"msg\":\"init_skin_s2c\",\"fields\":{\"used_skinids\":[1],\"all_skinids\":[1],\"time_skins\":[],\"emojis\":[]}},"
            + "{\"msg\":\"init_items_s2c\",\"fields\":{\"itemdata\":[{\"protoid\":101,\"num\":5},{\"protoid\":6,\"num\":2}]}}";
        string evolve = "{\"evolution_c2s\":[{\"msg\":\"evolution_s2c\",\"fields\":{\"evolutiontid\":4}},{\"msg\":\"add_skin_s2c\",\"fields\":{\"skinid\":4}}]}";
        using (Play play = Play.ToHall(evolve, pushes: init))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonShop");
            play.Click(SKINS + "[0]");
            // Progress shows the owned count over the count needed, here 5/5.
            Assert.Equal("5/5", play.Text("UIRoot/ChildPifuPanel/TypeEvolutionContainer /NeedItem/Progress/Text"));
            play.Click("UIRoot/ChildPifuPanel/TypeEvolutionContainer /ButtonUP");

            // Evolving sends the current skin id 1.
            Assert.EndsWith(",1,)", play.Recv("evolution_c2s"));
            // The reply is followed by add_skin_s2c for skin 4. The panel then switches to that
            // skin over later frames, so the test steps until its name shows.
            Assert.True(play.StepUntil(() => play.Text("UIRoot/ChildPifuPanel/Name") == "星空"));
            Assert.True(play.Shown(SKINS + "[3]/HasFlag"));
        }
    }

    [Fact]
    public void O4_WearClothes()
    {
        // No clothes are worn (curclothesid 0), and ids 1 and 2 are owned.
        string init = "{\"msg\":\"init_clothes_s2c\",\"fields\":{\"curclothesid\":0,\"allclothesids\":[1,2]}}";
        using (Play play = Play.ToHall("{\"use_clothes_c2s\":[{\"msg\":\"use_clothes_s2c\",\"fields\":{\"clothesid\":\"$clothesid\",\"flag\":\"$flag\"}}]}", pushes: init))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonShengYi");
            Assert.Equal("疾风战衣", play.Text("UIRoot/ShengYiPanel/Content/ShengYiContainer(Clone)[0]/Name"));
            Assert.False(play.Shown("UIRoot/ShengYiPanel/Content/ShengYiContainer(Clone)[0]/UseFlag"));
            play.Click("UIRoot/ShengYiPanel/Content/ShengYiContainer(Clone)[0]");
            play.Click("UIRoot/ChildShengYiPanel/ButtonUse");

            // Wearing the first outfit sends id 1 with flag 1, and only that container shows as in
            // use.
            Assert.EndsWith(",1,1,)", play.Recv("use_clothes_c2s"));
            Assert.True(play.Shown("UIRoot/ShengYiPanel/Content/ShengYiContainer(Clone)[0]/UseFlag"));
            Assert.False(play.Shown("UIRoot/ShengYiPanel/Content/ShengYiContainer(Clone)[1]/UseFlag"));
        }
    }

    [Fact]
    public void O5_Bag()
    {
        string init = "{\"msg\":\"init_items_s2c\",\"fields\":{\"itemdata\":[{\"protoid\":4,\"num\":3},{\"protoid\":6,\"num\":2},{\"protoid\":101,\"num\":5}]}}";
        // There are no scripted replies. The bag only reads the pushed items.
        using (Play play = Play.ToHall(pushes: init))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonBag");
            // The first page lists all three pushed items, and the first one is selected in the
            // info area.
            Assert.Equal(3, play.Find("UIRoot/BagPanel/Scroll View/Viewport/Content").transform.childCount);
            Assert.Equal("入场券", play.Text("UIRoot/BagPanel/Info/LabelName"));
            Assert.Equal("3", play.Text("UIRoot/BagPanel/Info/LabelNum"));

            play.Click("UIRoot/BagPanel/ButtonPage3");
            // Two frames let the page rebuild before its children are counted.
            play.Frames(2);
            // Page 3 holds only item 101, with its count of 5.
            Assert.Equal(1, play.Find("UIRoot/BagPanel/Scroll View/Viewport/Content").transform.childCount);
            Assert.Equal("进化碎片", play.Text("UIRoot/BagPanel/Info/LabelName"));
            Assert.Equal("5", play.Text("UIRoot/BagPanel/Scroll View/Viewport/Content/UIItem(Clone)/Num"));
        }
    }

    [Fact]
    public void O6_Chests()
    {
        // Slot 1 has state 3 and slot 2 has state 1, and the two are drawn differently. The second
        // chest shows its locked view with a level label.
        string init = "{\"msg\":\"init_box_s2c\",\"fields\":{\"itemdata\":[{\"slot\":1,\"protoid\":1,\"num\":1,\"state\":3,\"boxtime\":0},"
            + "{\"slot\":2,\"protoid\":2,\"num\":1,\"state\":1,\"boxtime\":0}],\"freebox_gettimer\":0,\"goldbox_freetimer\":0,\"goldbox_num\":2}}";
        string open = "{\"open_box_c2s\":[{\"msg\":\"open_box_s2c\",\"fields\":{\"type\":1,\"result\":0,\"items\":[{\"protoid\":4,\"num\":2},{\"protoid\":101,\"num\":3}],\"exchanges\":[]}},"
            + "{\"msg\":\"del_box_s2c\",\"fields\":{\"slot\":\"$slot\"}}]}";
        using (Play play = Play.ToHall(open, pushes: init))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonChest");
            Assert.Equal("2级宝箱", play.Text("UIRoot/ChestPanel/one/Chests/Chest1/State_lock/Level"));
            play.Click("UIRoot/ChestPanel/one/Chests/Chest0/Button");

            // Opening the first chest sends its slot number 1.
            Assert.EndsWith(",1,)", play.Recv("open_box_c2s"));
            // del_box_s2c echoes the slot, and that hides the chest.
            Assert.False(play.Shown("UIRoot/ChestPanel/one/Chests/Chest0"));
            string items = "UIRoot/ShowBoxRewardPanel/Scroll View/Viewport/Content/UIItem(Clone)";
            UnityEngine.Transform content = play.Find("UIRoot/ShowBoxRewardPanel/Scroll View/Viewport/Content").transform;
            // Reward rows are added over several frames, so the test waits until both exist and
            // the second is active.
            Assert.True(play.StepUntil(() => content.childCount == 2 && content.GetChild(1).gameObject.activeInHierarchy));
            Assert.Equal("2", play.Text(items + "[0]/Num"));
            Assert.Equal("3", play.Text(items + "[1]/Num"));
        }
    }

    [Fact]
    public void O6_ChestOfAnOwnedSkin()
    {
        // 箱子开出的只有已有的西瓜皮肤: 折成 680 金币显示
        string init = "{\"msg\":\"init_box_s2c\",\"fields\":{\"itemdata\":[{\"slot\":1,\"protoid\":1,\"num\":1,\"state\":3,\"boxtime\":0}],\"freebox_gettimer\":0,\"goldbox_freetimer\":0,\"goldbox_num\":2}}";
        string open = "{\"open_box_c2s\":[{\"msg\":\"open_box_s2c\",\"fields\":{\"type\":1,\"result\":0,\"items\":[],\"exchanges\":[{\"itemid\":10002,\"moneytype\":2,\"money\":680}]}}]}";
        using (Play play = Play.ToHall(open, pushes: init))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonChest");
            play.Click("UIRoot/ChestPanel/one/Chests/Chest0/Button");
            UnityEngine.Transform content = play.Find("UIRoot/ShowBoxRewardPanel/Scroll View/Viewport/Content").transform;
            // The items list is empty. The single exchange entry still produces one reward row
            // showing its money of 680.
            Assert.True(play.StepUntil(() => content.childCount == 1 && content.GetChild(0).Find("Num").GetComponent<UnityEngine.UI.Text>().text == "680"));
        }
    }

    [Fact]
    public void O7_MysteryStore()
    {
        // buyshopids lists 2, so the second good starts out as bought. refreshtime 21 sets the
        // refresh label.
        string shop = "{\"secret_shop_c2s\":[{\"msg\":\"secret_shop_s2c\",\"fields\":{\"items\":[{\"shopid\":1,\"itemid\":4,\"itemnum\":2,\"moneytype\":1,\"moneynum\":100},"
            + "{\"shopid\":2,\"itemid\":6,\"itemnum\":1,\"moneytype\":2,\"moneynum\":50}],\"refreshtime\":21,\"refreshgold\":20,\"buyshopids\":[2]}}],"
            + "\"secret_shop_buy_c2s\":[{\"msg\":\"secret_shop_buy_s2c\",\"fields\":{\"result\":0,\"shopid\":\"$shopid\"}}]}";
        using (Play play = Play.ToHall(shop))
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonMystery");
            play.Recv("secret_shop_c2s");
            string goods = "UIRoot/MysteryStorePanel/BackGround/Goods/ScrollView/Viewport/Content/_0(Clone)";
            Assert.Equal("2", play.Text(goods + "[0]/UIItem/Num"));
            Assert.Equal("购买", play.Text(goods + "[0]/BtnBuy/Text"));
            Assert.Equal("已购买", play.Text(goods + "[1]/BtnBuy/Text"));
            // The expected label is built from the current hour: after 21 it gains a next-day
            // prefix.
            Assert.Equal("下一次刷新时间：" + (System.DateTime.Now.Hour > 21 ? "明日" : "") + "21点整", play.Text("UIRoot/MysteryStorePanel/BackGround/Bottom/Time"));

            play.Click(goods + "[0]/BtnBuy");
            // The confirm dialog names the good being bought.
            Assert.Equal("购买入场券？", play.Text("UIRoot/MysteryStorePanel/BackGround/BuySurePanel/BuyInfo/MoneyIcon/Text"));
            play.Click("UIRoot/MysteryStorePanel/BackGround/BuySurePanel/BtnConfirm");
            // The buy request sends shop id 1, and the reply echoes it back to mark that good as
            // bought.
            Assert.EndsWith(",1,)", play.Recv("secret_shop_buy_c2s"));
            Assert.Equal("已购买", play.Text(goods + "[0]/BtnBuy/Text"));
        }
    }
}
