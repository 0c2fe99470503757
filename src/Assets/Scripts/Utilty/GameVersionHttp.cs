/*
 * Downloads an install package over HTTP on a background thread and hands the finished file to the
 * system with Application.OpenURL. GetLength asks for the size with a HEAD request. DownLoad works
 * out the target file, captures the calling thread's SynchronizationContext and starts
 * DownLoadFile on the thread pool. DownLoadFile writes KB progress into ResDownMgr, reports
 * failures through ResDownMgr.m_eventError, and posts the open call back to the captured context.
 * DownLoad must be called on Unity's main thread, because a thread-pool thread has no current
 * context to capture.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net.Http;

/// <summary>
/// 安装包更新: 取安装包大小, 下载安装包 (进度报给 ResDownMgr), 下完交给系统安装
/// </summary>
public class GameVersionHttp
{
    private static GameVersionHttp m_instance = null;
    /// <summary>
    /// Static, so every call on every instance shares this one client.
    /// </summary>
    private static readonly HttpClient m_http = new HttpClient();
    private System.Threading.SynchronizationContext m_mainContext = null;

    public static GameVersionHttp Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GameVersionHttp();
        }
        return m_instance;
    }

    // 安装包的字节数, 取不到时为 0
    public long GetLength(string strUrl)
    {
        try
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Head, strUrl))
            using (HttpResponseMessage response = m_http.Send(request))
            {
                long? length = response.Content.Headers.ContentLength;
                // A failed status and a missing Content-Length header both give 0, so 0 means
                // "unknown" rather than an empty package.
                return response.IsSuccessStatusCode && length.HasValue ? length.Value : 0;
            }
        }
        catch (Exception e)
        {
            Debug.LogError("GetLength:" + strUrl + " Error! ErrorMsg = " + e.Message);
            return 0;
        }
    }

    // 把安装包下载到 strPath 目录 (在后台线程里下)
    public void DownLoad(string strUrl, string strPath)
    {
        // The file name is the last segment of the URL path, without the query string:
        // ".../pkg/game.apk?v=3" gives "game.apk".
        string strName = Path.GetFileName(new Uri(strUrl).AbsolutePath);
        if (!Directory.Exists(strPath))
        {
            Directory.CreateDirectory(strPath);
        }
        string strTarget = Path.Combine(strPath, strName);

        // This context is captured before the work leaves the calling thread; DownLoadFile runs on
        // the thread pool and uses it to get back to the main thread.
        m_mainContext = System.Threading.SynchronizationContext.Current;
        System.Threading.Tasks.Task.Run(() => DownLoadFile(strUrl, strTarget));
    }

    // 进度以 KB 计; 下完交给系统安装, 出错时报给 ResDownMgr
    void DownLoadFile(string strUrl, string strTarget)
    {
        try
        {
            // ResponseHeadersRead returns as soon as the headers arrive, so the body is streamed
            // in 64 KB chunks below instead of being buffered whole in memory.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, strUrl))
            using (HttpResponseMessage response = m_http.Send(request, HttpCompletionOption.ResponseHeadersRead))
            {
                // A non-success status throws here and is handled by the catch block, the same way
                // as a network error.
                response.EnsureSuccessStatusCode();
                long? length = response.Content.Headers.ContentLength;
                if (length.HasValue)
                {
                    // Sizes are truncated to KB: 5,000,000 bytes gives 4882. Without a
                    // Content-Length, TotalRes keeps its earlier value.
                    ResDownMgr.Instance().TotalRes = (int)(length.Value / 1024);
                }

                using (Stream input = response.Content.ReadAsStream())
                using (FileStream output = File.Create(strTarget))
                {
                    byte[] buffer = new byte[64 * 1024];
                    long lReceived = 0;
                    int nRead;
                    while ((nRead = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, nRead);
                        lReceived += nRead;
                        // Written from the background thread after every chunk, in the same KB
                        // units as TotalRes.
                        ResDownMgr.Instance().CurrentResCursor = (int)(lReceived / 1024);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("DownLoad APK:" + strTarget + " Error! ErrorMsg = " + e.Message);
            if (ResDownMgr.Instance().m_eventError != null)
            {
                ResDownMgr.Instance().m_eventError(strTarget, e.Message);
            }
            return;
        }

        string strFileUrl = new Uri(strTarget).AbsoluteUri;
        // OpenURL is a Unity API, so it is posted to the main-thread context instead of being
        // called here.
        m_mainContext.Post(_ => Application.OpenURL(strFileUrl), null);
    }
}
