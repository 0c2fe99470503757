using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    private static bool StepUntil(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Engine.Step();
            Thread.Sleep(5);
        }
        return done();
    }

    private static void Click(Component panel, string path)
    {
        Transform button = panel.transform.Find(path);
        Assert.True(button.gameObject.activeInHierarchy, path);
        button.GetComponent<Button>().OnPointerClick(new PointerEventData());
    }

    [Fact]
    public void GuestGoesFromTheStartThroughLoginAndGuideToTheHall()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // 版本配置照发布的那份, 只把登录地址换成这次的端口
        string web = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(web, "qqkp.txt"), File.ReadAllText("data/web/qqkp.txt").Replace("127.0.0.1:9080", "127.0.0.1:" + port));
        string webUrl = Util.WebUrl;
        Util.WebUrl = "file://" + web + "/";

        ProcessStartInfo info = new ProcessStartInfo("dotnet", "GameServer.dll --port " + port + " --replies replies.json");
        info.WorkingDirectory = AppContext.BaseDirectory;
        info.RedirectStandardOutput = true;
        List<string> lines = new List<string>();
        using (Process server = Process.Start(info))
        {
            server.OutputDataReceived += (s, e) => { lock (lines) { if (e.Data != null) lines.Add(e.Data); } };
            server.BeginOutputReadLine();
            try
            {
                Assert.True(SpinWait.SpinUntil(() => { lock (lines) { return lines.Count > 0; } }, 20000));
                GameStart.Create();
                Engine.Step();

                Assert.True(StepUntil(() => ServerNoticePanel.Instance().gameObject.activeSelf));
                ServerNoticePanel.Instance().OnPointerClick(new PointerEventData());
                Assert.True(StepUntil(() => LoginPanel.Instance().gameObject.activeSelf));
                Click(LoginPanel.Instance(), "SelfModel/BeginGame");
                Assert.True(StepUntil(() => GuidePanel.Instance().gameObject.activeSelf));
                Click(GuidePanel.Instance(), "Info/ButtonBreak");

                Assert.True(StepUntil(() => HallPanel.Instance().gameObject.activeSelf));
                Assert.Equal(10001UL, AccountInfoMgr.Instance().PlayerID);
                Assert.True(StepUntil(() => AccountInfoMgr.Instance().Name == "游客10001"));
            }
            finally
            {
                server.Kill();
                Util.WebUrl = webUrl;
                Directory.Delete(web, true);
                NetworkManager.Instance().Clear();
                UnityEngine.Object.Destroy(GameStateMgr.Instance().gameObject);
                UnityEngine.Object.Destroy(UIMgr.Instance().gameObject);
                Engine.Step();
            }
        }
    }
}
