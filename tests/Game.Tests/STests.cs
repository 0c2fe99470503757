using System.Collections.Generic;
using UnityEngine.UI;
using Xunit;

public class STests
{
    [Fact]
    public void S1_Settings()
    {
        using (Play play = Play.ToHall("{\"get_config_c2s\":[{\"msg\":\"get_config_s2c\",\"fields\":{\"data\":[{\"key\":1,\"value\":2}]}}]}"))
        {
            // 组队邀请的三个选项 (场景里下拉框自带的)
            Dropdown team = play.Find("UIRoot/SetUpPanel/ScrollView/Viewport/Content/Game/TeamInvite/Dropdown").GetComponent<Dropdown>();
            team.AddOptions(new List<string> { "所有人", "仅好友", "不接受" });

            play.Click("UIRoot/HallPanel/MainPanel/ButtonSet");
            play.Recv("get_config_c2s");
            Assert.True(play.StepUntil(() => team.value == 2));
            play.Recv("set_config_c2s");    // 下拉框换成服务器的值时, 也照样发回一次

            team.value = 1;
            Assert.EndsWith(",1,1,)", play.Recv("set_config_c2s"));
        }
    }
}
