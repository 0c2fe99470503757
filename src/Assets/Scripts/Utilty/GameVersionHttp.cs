using UnityEngine;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Http;

/// <summary>
/// 安装包更新: 取安装包大小, 下载安装包 (进度报给 ResDownMgr), 下完交给系统安装
/// </summary>
public class GameVersionHttp
{
    private static GameVersionHttp m_instance = null;
    private static readonly HttpClient m_http = new HttpClient();

    private string m_strTarget = string.Empty;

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
                return response.IsSuccessStatusCode && length.HasValue ? length.Value : 0;
            }
        }
        catch (Exception e)
        {
            Debug.LogError("GetLength:" + strUrl + " Error! ErrorMsg = " + e.Message);
            return 0;
        }
    }

    // 把安装包下载到 strPath 目录
    public void DownLoad(string strUrl, string strPath)
    {
        string strName = Path.GetFileName(new Uri(strUrl).AbsolutePath);
        if (!Directory.Exists(strPath))
        {
            Directory.CreateDirectory(strPath);
        }
        m_strTarget = Path.Combine(strPath, strName);

        WebClient wc = new WebClient();
        wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
        wc.DownloadFileCompleted += new AsyncCompletedEventHandler(FileCompleted);
        wc.DownloadFileAsync(new Uri(strUrl), m_strTarget);
    }

    // 进度以 KB 计
    void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        if (e.TotalBytesToReceive > 0)
        {
            ResDownMgr.Instance().TotalRes = (int)(e.TotalBytesToReceive / 1024);
        }
        ResDownMgr.Instance().CurrentResCursor = (int)(e.BytesReceived / 1024);
    }

    void FileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        ((WebClient)sender).Dispose();
        if (e.Error != null)
        {
            Debug.LogError("DownLoad APK:" + m_strTarget + " Error! ErrorMsg = " + e.Error.Message);
            if (ResDownMgr.Instance().m_eventError != null)
            {
                ResDownMgr.Instance().m_eventError(m_strTarget, e.Error.Message);
            }
            return;
        }

        Application.OpenURL(m_strTarget);
    }
}
