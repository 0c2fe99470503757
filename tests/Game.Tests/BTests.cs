/*
 * Login and account tests that drive the client through the Play harness. Play.ToLogin and
 * Play.ToHall take a JSON map from a client message name to the scripted server messages sent
 * back, each with optional fields. play.Recv returns the text of a sent message, which the tests
 * check by substring, often the trailing ",value,)" parts. Saved PlayerPrefs carry state between
 * runs, which is why tests set keys beforehand and call Play.NewInstall around their bodies. The
 * register, reset and bind tests share one reply set and one phone and password helper.
 */
using System.Text.RegularExpressions;
using LuaFramework;
using UnityEngine;
using Xunit;

public class BTests
{
    private const string Phone = "13800138000";
    private const string Code = "246810";

    /// <summary>
    /// Scripted replies for the register, check, reset and logout messages, each with result or
    /// error 0.
    /// </summary>
    private const string RegistReplies = "{\"regist_check_account_c2s\":[{\"msg\":\"regist_check_account_s2c\",\"fields\":{\"result\":0}}],"
        + "\"regist_account_c2s\":[{\"msg\":\"regist_account_s2c\",\"fields\":{\"result\":0}}],"
        + "\"reset_passwd_c2s\":[{\"msg\":\"reset_passwd_s2c\",\"fields\":{\"error\":0}}],"
        + "\"role_logout_c2s\":[{\"msg\":\"role_logout_s2c\"}]}";

    // 手机号、验证码 (RegisterPhonePanel), 两次密码 (RegisterPasswordPanel)
    private static void PhoneAndPassword(Play play, int type, string pwd)
    {
        // type goes into both the SMS request and the account check, so the same helper serves
        // registration (0) and password reset (1).
        play.Type("UIRoot/RegisterPhonePanel/InputAccount", Phone);
        play.Click("UIRoot/RegisterPhonePanel/ButtonSendMessage");
        Assert.EndsWith("," + Phone + "," + type + ",)", play.Recv("request_smscode_c2s"));
        // The verification code is typed into the field named InputPasswordSure on the phone
        // panel.
        play.Type("UIRoot/RegisterPhonePanel/InputPasswordSure", Code);
        play.Click("UIRoot/RegisterPhonePanel/ButtonOK");
        Assert.EndsWith("," + Phone + "," + Code + "," + type + ",)", play.Recv("regist_check_account_c2s"));
        // The password panel appears only after the scripted reply to regist_check_account_c2s.
        Assert.True(play.StepUntil(() => play.Shown("UIRoot/RegisterPasswordPanel")));
        play.Type("UIRoot/RegisterPasswordPanel/InputPassword", pwd);
        play.Type("UIRoot/RegisterPasswordPanel/InputPasswordSure", pwd);
        play.Click("UIRoot/RegisterPasswordPanel/ButtonOK");
    }

    // 设置 -> 账号页
    private static void OpenAccountSet(Play play)
    {
        play.Click("UIRoot/HallPanel/MainPanel/ButtonSet");
        play.Click("UIRoot/SetUpPanel/SelectSet/ToggleAccount");
    }

    [Fact]
    public void B1_AutoLogin()
    {
        // A full run to the hall stores a guest account, which the second start then logs in with.
        using (Play.ToHall())
        {
        }
        using (Play play = Play.ToLogin())
        {
            // 存下的游客号自己登录, 不用点
            string login = play.Recv("role_login_c2s");
            // The stored account name guest10001 is the one B2 shows being saved under
            // KEY_GUESTACCOUNT.
            Assert.Contains("(5002,guest10001,)", login);
            Assert.Contains("(2001,0,)", login);
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/GuidePanel") || play.Shown("UIRoot/HallPanel")));
        }
    }

    [Fact]
    public void B2_GuestLogin()
    {
        Play.NewInstall();
        using (Play play = Play.ToHall())
        {
            // After NewInstall the account field of the login message is empty.
            Assert.Contains("(5002,,)", play.Recv("role_login_c2s"));
            play.Recv("role_join_game_c2s");
            Assert.Equal(10001UL, AccountInfoMgr.Instance().PlayerID);
            Assert.Equal("游客10001", AccountInfoMgr.Instance().Name);
            // The saved guest account is what a later start sends to log in automatically.
            Assert.Equal("guest10001", PlayerPrefs.GetString(GameDefine.KEY_GUESTACCOUNT));
            Assert.True(play.Shown("UIRoot/HallPanel/MainPanel/ButtonRank"));
        }
    }

    [Fact]
    public void B3_SdkLogin()
    {
        Play.NewInstall();
        // Sets a channel id so the login panel shows the OtherModel layout; the finally clears it
        // again.
        PlayerPrefs.SetString(GameDefine.KEY_CHANNELID, "000020");
        try
        {
            using (Play play = Play.ToLogin())
            {
                Assert.True(play.Shown("UIRoot/LoginPanel/OtherModel/QuickStart"));
                // 渠道 SDK 没有登录的用户: 留在登录界面, 不发登录
                play.Click("UIRoot/LoginPanel/OtherModel/AccountLogin");
                // Thirty frames give the click time to take effect before the test checks that no
                // login was sent.
                play.Frames(30);
                Assert.True(play.Shown("UIRoot/LoginPanel/OtherModel"));
                Assert.False(play.Received("role_login_c2s"));
            }
        }
        finally
        {
            PlayerPrefs.SetString(GameDefine.KEY_CHANNELID, string.Empty);
            Play.NewInstall();
        }
    }

    [Fact]
    public void B4_WaitInLoginQueue()
    {
        Play.NewInstall();
        // The login request is answered with a queue message carrying queueid 88 and queuenum 25.
        using (Play play = Play.ToLogin("{\"role_login_c2s\":[{\"msg\":\"login_queue_s2c\",\"fields\":{\"queueid\":88,\"queuenum\":25}}]}"))
        {
            play.Click("UIRoot/LoginPanel/SelfModel/BeginGame");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/QueuePanel")));
            // The Num label shows queuenum, 25.
            Assert.Equal("25", play.Text("UIRoot/QueuePanel/Num"));

            play.Click("UIRoot/QueuePanel/ButtonQuit");
            // Leaving the queue sends the queue id 88 back as the last field.
            Assert.EndsWith(",88,)", play.Recv("login_outqueque_c2s"));
            Assert.False(play.Shown("UIRoot/QueuePanel"));
        }
    }

    [Fact]
    public void B5_RegisterByPhone()
    {
        Play.NewInstall();
        using (Play play = Play.ToLogin(RegistReplies))
        {
            play.Click("UIRoot/LoginPanel/SelfModel/ButtonRegister");
            PhoneAndPassword(play, 0, "abc12345");
            // Registration sends phone, md5 of the password and the code, in that order.
            Assert.EndsWith("," + Phone + "," + Util.md5("abc12345") + "," + Code + ",)", play.Recv("regist_account_c2s"));
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/NoticePanel")));
            Assert.Equal("注册成功，请重新登录", play.Text("UIRoot/NoticePanel/Text"));

            // 回到登录界面, 账号密码已填好, 直接登录
            play.Click("UIRoot/NoticePanel/Button");
            Assert.Equal(Phone, play.Find("UIRoot/LoginPanel/SelfModel/InputAccount").GetComponent<UnityEngine.UI.InputField>().text);
            play.Click("UIRoot/LoginPanel/SelfModel/ButtonLogAccount");
            string login = play.Recv("role_login_c2s");
            Assert.Contains("(2001,1,)", login);
            Assert.Contains("(5006," + Phone + ",)", login);
            // The value after 4001 is pulled from the login message; for "(4001,12345,)" the
            // expected 5007 field is md5("12345" + md5("abc12345")).
            string time = Regex.Match(login, @"\(4001,(\d+),\)").Groups[1].Value;
            Assert.Contains("(5007," + Util.md5(time + Util.md5("abc12345")) + ",)", login);
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/GuidePanel") || play.Shown("UIRoot/HallPanel")));
        }
        Play.NewInstall();
    }

    [Fact]
    public void B6_ResetPassword()
    {
        Play.NewInstall();
        using (Play play = Play.ToLogin(RegistReplies))
        {
            play.Click("UIRoot/LoginPanel/SelfModel/ButtonGetBack");
            PhoneAndPassword(play, 1, "new54321");
            // Reset sends the code before the md5 of the new password, the reverse of the
            // registration order.
            Assert.EndsWith("," + Phone + "," + Code + "," + Util.md5("new54321") + ",)", play.Recv("reset_passwd_c2s"));
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/NoticePanel")));

            play.Click("UIRoot/NoticePanel/Button");
            Assert.True(play.Shown("UIRoot/LoginPanel/SelfModel"));
            Assert.Equal(Phone, play.Find("UIRoot/LoginPanel/SelfModel/InputAccount").GetComponent<UnityEngine.UI.InputField>().text);
        }
    }

    [Fact]
    public void B7_BindGuest()
    {
        // Clearing KEY_LASTNOTICEDATE makes the bulletin and the guest notice show again on this
        // start.
        PlayerPrefs.SetString(GameDefine.KEY_LASTNOTICEDATE, string.Empty);
        using (Play play = Play.ToHall(RegistReplies))
        {
            // 公告看完, 游客每天一次被请去绑定手机
            play.Click("UIRoot/BulletinPanel/ButtonClose");
            // The bulletin is closed twice, two frames apart, before the guest notice is expected.
            play.Frames(2);
            play.Click("UIRoot/BulletinPanel/ButtonClose");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/GuestNoticePanel")));
            play.Click("UIRoot/GuestNoticePanel/ButtonOK");
            Assert.True(play.Shown("UIRoot/RegisterPhonePanel"));
            play.Click("UIRoot/RegisterPhonePanel/ButtonClose");

            // 设置里的绑定
            OpenAccountSet(play);
            play.Click("UIRoot/SetUpPanel/Account/ButtonRegist");
            PhoneAndPassword(play, 0, "abc12345");
            play.Recv("regist_account_c2s");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/NoticePanel")));
            play.Click("UIRoot/NoticePanel/Button");

            // 绑定后退出, 用手机号重新登录
            play.Recv("role_logout_c2s");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/LoginPanel/SelfModel")));
            Assert.Equal(Phone, play.Find("UIRoot/LoginPanel/SelfModel/InputAccount").GetComponent<UnityEngine.UI.InputField>().text);
            // The client switches to account login mode with the bound phone filled in.
            Assert.Equal(GameDefine.LOGIN_TAG_ACCOUNT, AccountInfoMgr.Instance().LoginModel);
        }
        Play.NewInstall();
    }

    [Fact]
    public void B8_ChangePassword()
    {
        // 上次用手机号登录过
        PlayerPrefs.SetInt(GameDefine.KEY_LOGINMODEL, GameDefine.LOGIN_TAG_ACCOUNT);
        PlayerPrefs.SetString(GameDefine.KEY_PLATACCOUNT, Phone);
        PlayerPrefs.SetString(GameDefine.KEY_PLATPWD, Util.md5("abc12345"));
        using (Play play = Play.ToHall("{\"change_passwd_c2s\":[{\"msg\":\"change_passwd_s2c\",\"fields\":{\"result\":0,\"newpasswd\":\"$newpasswd\"}}]}"))
        {
            OpenAccountSet(play);
            play.Click("UIRoot/SetUpPanel/Account/ButtonModify");
            play.Type("UIRoot/ModifyPanel/InputOld", "abc12345");
            play.Type("UIRoot/ModifyPanel/InputPassword", "new54321");
            play.Type("UIRoot/ModifyPanel/InputPasswordSure", "new54321");
            play.Click("UIRoot/ModifyPanel/ButtonOK");
            // The change request sends the md5 of the old and the new password, old first.
            Assert.EndsWith("," + Util.md5("abc12345") + "," + Util.md5("new54321") + ",)", play.Recv("change_passwd_c2s"));

            Assert.True(play.StepUntil(() => !play.Shown("UIRoot/ModifyPanel")));
            Assert.Equal("密码修改成功", play.Text("UIRoot/UICamera/Notice(Clone)/Text"));
            // Both the in-memory password and the saved KEY_PLATPWD must hold md5 of the new
            // password.
            Assert.Equal(Util.md5("new54321"), AccountInfoMgr.Instance().MemberPwd);
            // 下次启动自动登录用新密码
            Assert.Equal(Util.md5("new54321"), PlayerPrefs.GetString(GameDefine.KEY_PLATPWD));
        }
        Play.NewInstall();
    }

    [Fact]
    public void B9_LogOut()
    {
        using (Play play = Play.ToHall("{\"role_logout_c2s\":[{\"msg\":\"role_logout_s2c\"}]}"))
        {
            OpenAccountSet(play);
            play.Click("UIRoot/SetUpPanel/Account/ButtonLogOff");
            play.Recv("role_logout_c2s");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/LoginPanel")));
            Assert.False(play.Shown("UIRoot/HallPanel"));
            // Logging out resets the player id to 0.
            Assert.Equal(0UL, AccountInfoMgr.Instance().PlayerID);
        }
    }

    [Fact]
    public void B10_ForcedOffLine()
    {
        // 另一台设备登录了这个号: 服务器在下一个请求后推送
        using (Play play = Play.ToHall("{\"get_config_c2s\":[{\"msg\":\"other_login_s2c\"}]}"))
        {
            // Opening settings sends get_config_c2s, and the scripted reply to it is
            // other_login_s2c.
            play.Click("UIRoot/HallPanel/MainPanel/ButtonSet");
            play.Recv("get_config_c2s");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/NoticePanel")));
            Assert.Equal("您的账号在其他设备登录", play.Text("UIRoot/NoticePanel/Text"));

            play.Click("UIRoot/NoticePanel/Button");
            Assert.True(play.Shown("UIRoot/LoginPanel"));
            // Confirming the notice puts the game state back to login, not just the panel.
            Assert.Equal(eGameState.eGameState_Login, GameStateMgr.Instance().GameState);
        }
    }

    [Fact]
    public void B11_FirstTimeGuide()
    {
        Play.NewInstall();
        // KEY_FIRSTGUIDE 0 makes the guide show after starting the game.
        PlayerPrefs.SetInt(GameDefine.KEY_FIRSTGUIDE, 0);
        using (Play play = Play.ToLogin())
        {
            play.Click("UIRoot/LoginPanel/SelfModel/BeginGame");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/GuidePanel")));
            for (int i = 1; i <= 3; i++)
            {
                // Each step shows one page, GuidePage1(Clone) to GuidePage3(Clone), as the first
                // child of GuidePanel/Child.
                Assert.Equal("GuidePage" + i + "(Clone)", play.Find("UIRoot/GuidePanel/Child").transform.GetChild(0).gameObject.name);
                play.Click("UIRoot/GuidePanel/Info/ButtonNext");
            }
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/HallPanel")));
            Assert.False(play.Shown("UIRoot/GuidePanel"));
            // Finishing the third page saves KEY_FIRSTGUIDE as 1.
            Assert.Equal(1, PlayerPrefs.GetInt(GameDefine.KEY_FIRSTGUIDE, 0));
        }
    }
}
