/*
 * Opens the settings panel in a hall session. It checks that dropdowns take the server's config,
 * send changes back with set_config_c2s, and switch the voice listen type locally.
 */
using UnityEngine.UI;
using Xunit;

public class STests
{
    /// <summary>
    /// Common path prefix of the game settings rows inside the settings scroll view.
    /// </summary>
    private const string GAME = "UIRoot/SetUpPanel/ScrollView/Viewport/Content/Game/";

    [Fact]
    public void S1_Settings()
    {
        using (Play play = Play.ToHall("{\"get_config_c2s\":[{\"msg\":\"get_config_s2c\",\"fields\":{\"data\":[{\"key\":1,\"value\":2}]}}]}"))
        {
            Dropdown team = play.Find(GAME + "TeamInvite/Dropdown").GetComponent<Dropdown>();
            Dropdown voice = play.Find(GAME + "Voice/Dropdown").GetComponent<Dropdown>();

            play.Click("UIRoot/HallPanel/MainPanel/ButtonSet");
            play.Recv("get_config_c2s");
            // The server's config sets key 1 to 2, which should select index 2 of the team invite
            // dropdown.
            Assert.True(play.StepUntil(() => team.value == 2));
            play.Recv("set_config_c2s");    // 下拉框换成服务器的值时, 也照样发回一次

            // 组队邀请选第二项, 存到服务器 (键 1)
            team.value = 1;
            // Only the end of the recorded request is checked: key 1 followed by the new value 1.
            Assert.EndsWith(",1,1,)", play.Recv("set_config_c2s"));

            // 语音选 "不开启", 再打开 (设置存在 PlayerPrefs 里, 留给以后的每一局)
            voice.value = 2;
            Assert.Equal(eVoiceListenType.eVoiceListenType_Close, AccountInfoMgr.Instance().VoiceListenType);
            voice.value = 0;
            Assert.Equal(eVoiceListenType.eVoiceListenType_Open, AccountInfoMgr.Instance().VoiceListenType);
        }
    }
}
