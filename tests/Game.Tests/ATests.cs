using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

public class ATests
{
    [Fact]
    public void A1_UpdateResources()
    {
        string config = "config tables 1.0.1";
        try
        {
            using (Play play = Play.Start("{}", web =>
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

                // 清单里没有的包: 每个请求的回调都拿到空资源, 之后再要一次也一样
                int answered = 0;
                ResLoadMgr.Instance().LoadRes("Bulletin/bulletin_1", BundleResType.BundleResType_Icon, br => answered += br.m_resObj == null ? 1 : 100);
                ResLoadMgr.Instance().LoadRes("Bulletin/bulletin_1", BundleResType.BundleResType_Icon, br => answered += br.m_resObj == null ? 1 : 100);
                Assert.True(play.StepUntil(() => answered == 2));
                ResLoadMgr.Instance().LoadRes("Bulletin/bulletin_1", BundleResType.BundleResType_Icon, br => answered += br.m_resObj == null ? 1 : 100);
                Assert.True(play.StepUntil(() => answered == 3));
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
        using (Play play = Play.Start())
        {
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/ServerNoticePanel")));
            Assert.Equal("登录公告\n欢迎来到游戏！点击任意处继续。", play.Text("UIRoot/ServerNoticePanel/ScrollView/Viewport/Content/Text"));

            play.Click("UIRoot/ServerNoticePanel");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/LoginPanel")));
            Assert.False(play.Shown("UIRoot/ServerNoticePanel"));
        }
    }
}
