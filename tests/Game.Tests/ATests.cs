using System;
using System.IO;
using System.Reflection;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The start as Play.ToHall makes it (the stand-in answering, every singleton afresh, the scene made by
/// GameStart), for the jobs that stop before the hall or go another way from the login panel.
/// </summary>
internal static class Boot
{
    /// <summary>The scene made; web, if given, first changes the version files in the web folder.</summary>
    public static Play Start(string replies = "{}", Action<string> web = null)
    {
        Play play = (Play)Activator.CreateInstance(typeof(Play), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { replies }, null);
        if (web != null)
        {
            web(new Uri(Util.WebUrl).LocalPath);
        }
        foreach (Type t in typeof(GameStart).Assembly.GetTypes())
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.FieldType == t && !t.ContainsGenericParameters && !f.IsInitOnly && !f.IsLiteral)
                {
                    f.SetValue(null, null);
                }
            }
        }
        GameStart.Create();
        Engine.Step();
        return play;
    }

    /// <summary>Through the login notice to the login panel.</summary>
    public static Play ToLogin(string replies = "{}")
    {
        Play play = Start(replies);
        try
        {
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/ServerNoticePanel")));
            play.Click("UIRoot/ServerNoticePanel");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/LoginPanel")));
        }
        catch
        {
            play.Dispose();
            throw;
        }
        return play;
    }

    /// <summary>As on a phone where the game was just put: no login kept, so the login panel waits for the player.</summary>
    public static void NewInstall()
    {
        PlayerPrefs.SetInt(GameDefine.KEY_LOGINMODEL, GameDefine.LOGIN_TAG_GUEST);
        PlayerPrefs.SetString(GameDefine.KEY_GUESTACCOUNT, string.Empty);
        PlayerPrefs.SetString(GameDefine.KEY_PLATACCOUNT, string.Empty);
        PlayerPrefs.SetString(GameDefine.KEY_PLATPWD, string.Empty);
    }
}

public class ATests
{
    [Fact]
    public void A1_UpdateResources()
    {
        string config = "config tables 1.0.1";
        try
        {
            using (Play play = Boot.Start("{}", web =>
            {
                File.WriteAllText(web + "qqkp.txt", File.ReadAllText(web + "qqkp.txt").Replace("\"updateres\": \"false\"", "\"updateres\": \"true\""));
                File.WriteAllText(web + "config.unity3d", config);
                File.WriteAllText(web + "files.txt", "versions|1.0.1\nstreamingassets|6406bec6e053b182c9a23f00ff6b8bbd|35\nconfig.unity3d|" + Util.md5(config) + "|" + config.Length + "\n");
            }))
            {
                Assert.True(play.StepUntil(() => play.Shown("UIRoot/LoadingPanel/DownBegin/ModelSure")));
                Assert.StartsWith("需要更新下载19b的资源", play.Text("UIRoot/LoadingPanel/DownBegin/Text"));
                play.Click("UIRoot/LoadingPanel/DownBegin/ModelSure/ButtonSure");

                Assert.True(play.StepUntil(() => play.Shown("UIRoot/ServerNoticePanel")));
                Assert.Equal(config, File.ReadAllText(Util.DataPath + "config.unity3d"));
                Assert.StartsWith("versions|1.0.1", File.ReadAllText(Util.DataPath + "files.txt"));
            }
        }
        finally
        {
            // 下次启动重新解压包里的资源
            File.Delete(Util.DataPath + "files.txt");
        }
    }

    [Fact]
    public void A2_ReadLoginNotice()
    {
        using (Play play = Boot.Start())
        {
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/ServerNoticePanel")));
            Assert.Equal("登录公告\n欢迎来到游戏！点击任意处继续。", play.Text("UIRoot/ServerNoticePanel/ScrollView/Viewport/Content/Text"));

            play.Click("UIRoot/ServerNoticePanel");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/LoginPanel")));
            Assert.False(play.Shown("UIRoot/ServerNoticePanel"));
        }
    }
}
