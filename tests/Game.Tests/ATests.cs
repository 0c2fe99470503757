/*
 * Tests for resource download and the login notice that start the game through the Play harness,
 * step frames until a UI path is shown, click it, and check the files that end up under
 * Util.DataPath. The setup callback of Play.Start receives the web directory and edits it first:
 * it switches updateres to true in qqkp.txt and writes bundles plus a files.txt manifest, so the
 * client finds something to download. One test serves that directory from a local HttpListener
 * that holds back some requests and fails others, to check that the loading flow waits for every
 * listed file. The finally blocks delete the downloaded files and manifest.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Xunit;

public class ATests
{
    [Fact]
    public void A1_UpdateResources()
    {
        // The bundle content is 19 characters long, so the prompt is expected to start with
        // "需要更新下载19b".
        string config = "config tables 1.0.1";
        try
        {
            using (Play play = Play.Start("{}", web =>
            {
                // Replace only matches this exact spelling and spacing; if qqkp.txt differs,
                // nothing changes and the download prompt never appears.
                File.WriteAllText(web + "qqkp.txt", File.ReadAllText(web + "qqkp.txt").Replace("\"updateres\": \"false\"", "\"updateres\": \"true\""));
                File.WriteAllText(web + "config.unity3d", config);
                // Each manifest line is name|md5|length, and the config line is built from the
                // same string the client will fetch, so its checksum and size match the served
                // file.
                File.WriteAllText(web + "files.txt", "versions|1.0.1\nstreamingassets|6406bec6e053b182c9a23f00ff6b8bbd|35\nconfig.unity3d|" + Util.md5(config) + "|" + config.Length + "\n");
            }))
            {
                // StepUntil's result is asserted, so a false result fails the test here.
                Assert.True(play.StepUntil(() => play.Shown("UIRoot/LoadingPanel/DownBegin/ModelSure")));
                Assert.StartsWith("需要更新下载19b的资源", play.Text("UIRoot/LoadingPanel/DownBegin/Text"));
                play.Click("UIRoot/LoadingPanel/DownBegin/ModelSure/ButtonSure");

                Assert.True(play.StepUntil(() => play.Shown("UIRoot/ServerNoticePanel")));
                Assert.Equal(config, File.ReadAllText(Util.DataPath + "config.unity3d"));
                Assert.StartsWith("versions|1.0.1", File.ReadAllText(Util.DataPath + "files.txt"));

                // 清单里没有的包: 每个请求的回调都拿到空资源, 之后再要一次也一样
                int answered = 0;
                // A null resource adds 1 and anything else adds 100, so one non-null callback
                // makes the counts 2 and 3 unreachable and the waits below fail.
                Action<BundleRes> answer = br => answered += br.m_resObj == null ? 1 : 100;
                ResLoadMgr.Instance().LoadRes("Bulletin/bulletin_1", BundleResType.BundleResType_Icon, answer);
                ResLoadMgr.Instance().LoadRes("Bulletin/bulletin_1", BundleResType.BundleResType_Icon, answer);
                // Both requests for the same missing name must each get their own callback.
                Assert.True(play.StepUntil(() => answered == 2));
                // Asked again after the first two have answered, the missing bundle still yields
                // one more null callback.
                ResLoadMgr.Instance().LoadRes("Bulletin/bulletin_1", BundleResType.BundleResType_Icon, answer);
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
    public void A1_DownloadRetriedUntilEveryFileArrives()
    {
        // 网上: hall 第一次 10 秒多没有回应 (超时), room 第一次出错, 重下的 hall 等放行
        string hall = "hall bundle", room = "room bundle", dir = null;
        // Count requests per file, so only the first request of each gets the special handling.
        int hallAsks = 0, roomAsks = 0;
        ManualResetEventSlim roomAsked = new ManualResetEventSlim(), roomGo = new ManualResetEventSlim();
        ManualResetEventSlim hallAgain = new ManualResetEventSlim(), hallGo = new ManualResetEventSlim();
        // Binding port 0 lets the system pick a free port; the listener is stopped at once so
        // HttpListener can use that port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        HttpListener web = new HttpListener();
        web.Prefixes.Add(url);
        web.Start();
        // The accept loop runs in the background, and each request gets its own task, so a held
        // hall request does not block the room request.
        System.Threading.Tasks.Task.Run(() =>
        {
            while (web.IsListening)
            {
                HttpListenerContext c = web.GetContext();
                System.Threading.Tasks.Task.Run(() =>
                {
                    // AbsolutePath starts with "/", which is dropped to get the file name in the
                    // web directory.
                    string name = c.Request.Url.AbsolutePath.Substring(1);
                    try
                    {
                        // The first hall request gets no answer until room.unity3d has been asked
                        // for, and only then is it served from the directory.
                        if (name == "hall.unity3d" && Interlocked.Increment(ref hallAsks) == 1)
                        {
                            roomAsked.Wait();
                        }
                        else if (name == "hall.unity3d")
                        {
                            // A later hall request tells the test it arrived, then waits for
                            // release before it is served from the directory.
                            hallAgain.Set();
                            hallGo.Wait();
                        }
                        // The first room request is held until the test releases it and then
                        // answered with status 500, which forces a second download of room.
                        if (name == "room.unity3d" && Interlocked.Increment(ref roomAsks) == 1)
                        {
                            roomAsked.Set();
                            roomGo.Wait();
                            c.Response.StatusCode = 500;
                        }
                        else if (File.Exists(dir + name))
                        {
                            c.Response.OutputStream.Write(File.ReadAllBytes(dir + name));
                        }
                        else
                        {
                            c.Response.StatusCode = 404;
                        }
                        // Close sends the status and body; if the client already dropped the
                        // connection, the write throws and lands in the catch.
                        c.Response.Close();
                    }
                    catch (Exception)
                    {
                        // 客户端已经放弃这次下载
                    }
                });
            }
        });
        try
        {
            using (Play play = Play.Start("{}", w =>
            {
                dir = w;
                // Points the client's downloads at the local listener instead of the default
                // address.
                Util.WebUrl = url;
                File.WriteAllText(w + "qqkp.txt", File.ReadAllText(w + "qqkp.txt").Replace("\"updateres\": \"false\"", "\"updateres\": \"true\""));
                File.WriteAllText(w + "hall.unity3d", hall);
                File.WriteAllText(w + "room.unity3d", room);
                File.WriteAllText(w + "files.txt", "versions|1.0.1\nstreamingassets|6406bec6e053b182c9a23f00ff6b8bbd|35\nhall.unity3d|" + Util.md5(hall) + "|" + hall.Length + "\nroom.unity3d|" + Util.md5(room) + "|" + room.Length + "\n");
            }))
            {
                Assert.True(play.StepUntil(() => play.Shown("UIRoot/LoadingPanel/DownBegin/ModelSure")));
                play.Click("UIRoot/LoadingPanel/DownBegin/ModelSure/ButtonSure");

                // 没下好的文件还在重下, 不能进入下一步
                Action waiting = () =>
                {
                    for (int i = 0; i < 100; i++)
                    {
                        play.Frames(1);
                        Thread.Sleep(10);
                    }
                    Assert.False(play.Shown("UIRoot/ServerNoticePanel"));
                };
                // Room is asked for, and the first hall request is released; the notice must still
                // not show while room is held.
                Assert.True(play.StepUntil(() => roomAsked.IsSet));
                waiting();
                roomGo.Set();
                // After room fails, wait for the hall request to come again and check again that
                // the flow has not moved on.
                Assert.True(play.StepUntil(() => hallAgain.IsSet));
                waiting();
                hallGo.Set();
                Assert.True(play.StepUntil(() => play.Shown("UIRoot/ServerNoticePanel")));
                // Both bundles must have reached the data path with their served content.
                Assert.Equal(hall, File.ReadAllText(Util.DataPath + "hall.unity3d"));
                Assert.Equal(room, File.ReadAllText(Util.DataPath + "room.unity3d"));
            }
        }
        finally
        {
            // Stopping the listener also ends the accept loop's IsListening condition.
            web.Stop();
            File.Delete(Util.DataPath + "files.txt");
            File.Delete(Util.DataPath + "hall.unity3d");
            File.Delete(Util.DataPath + "room.unity3d");
        }
    }

    [Fact]
    public void A2_ReadLoginNotice()
    {
        using (Play play = Play.Start())
        {
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/ServerNoticePanel")));
            // The notice body is read from the scroll view's text.
            Assert.Equal("登录公告\n欢迎来到游戏！点击任意处继续。", play.Text("UIRoot/ServerNoticePanel/ScrollView/Viewport/Content/Text"));

            play.Click("UIRoot/ServerNoticePanel");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/LoginPanel")));
            Assert.False(play.Shown("UIRoot/ServerNoticePanel"));
        }
    }
}
