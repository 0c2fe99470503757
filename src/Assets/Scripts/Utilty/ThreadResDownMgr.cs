/*
 * Downloads files one at a time from a first-in, first-out queue, driven by this component's
 * per-frame Update. AddResDownLoad queues a task, and Update starts the next one only when no task
 * is current. Progress events reset the current task's timer. Success calls the task's callback
 * with false. An error, or 10 seconds without progress, calls it with true and queues the task
 * again at the back.
 */
using UnityEngine;
using System.Net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LuaFramework;
/// <summary>
/// Holds one download request; web is set when the download starts so that events can be matched to
/// the current task.
/// </summary>
public class ThreadTask
{
    public string strUrl;
    public string strFile;
    public string strTarget;
    public DownLoadCompleted func;
    public WebClient web;
    public float currentTaskTime = 0;

    public delegate void DownLoadCompleted(string strFile,bool bError);
}
public class ThreadResDownMgr : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so Instance returns null until a component has woken.
    /// </summary>
    private static ThreadResDownMgr m_instance;
    private ThreadTask m_currentTask;
    private Queue<ThreadTask> m_queueTasks = new Queue<ThreadTask>();
    public static ThreadResDownMgr Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
    }

    void Start () {
	
	}

    void Update()
    {
        if (m_currentTask == null)
        {
            if (m_queueTasks.Count > 0)
            {
                m_currentTask = m_queueTasks.Dequeue();
                DownloadFile(m_currentTask);
            }
        }
        else
        {
            m_currentTask.currentTaskTime += Time.deltaTime;
            // The timer counts seconds since the start or the last progress event, because
            // ProgressChanged resets it to zero.
            if (m_currentTask.currentTaskTime >= 10.0f)
                //当前下载任务超时
            {
                CurrentTaskDownError();
            }
        }
    }

    void DownloadFile(ThreadTask tt)
    {
        using (WebClient wc = new WebClient())
        {
            tt.web = wc;
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
            wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(FileCompleted);
            wc.DownloadFileAsync(new System.Uri(tt.strUrl), tt.strTarget);
        }
    }

    void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        // Events from the WebClient of an earlier, abandoned task fail this check and are ignored.
        if (m_currentTask != null && sender == m_currentTask.web)
        {
            m_currentTask.currentTaskTime = 0;
        }
    }

    public void FileCompleted(object sender,AsyncCompletedEventArgs e)
    {
        if (m_currentTask != null && sender == m_currentTask.web)
        {
            if (e.Error != null)
            {
                Debug.LogError("DownLoadRes:" + m_currentTask.strUrl + " Error! ErrorMsg = " + e.Error);
                CurrentTaskDownError();
            }
            else
            {
                m_currentTask.func(m_currentTask.strFile, false);
                m_currentTask = null;
            }
        }
    }

    void CurrentTaskDownError()
    {
        // The callback learns of the failure before the retry is queued, so it runs once for each
        // failed attempt.
        m_currentTask.func(m_currentTask.strFile, true);
        m_currentTask.web.CancelAsync();
        m_currentTask.web.Dispose();
        AddResDownLoad(m_currentTask.strFile, m_currentTask.strUrl, m_currentTask.strTarget, m_currentTask.func);
        m_currentTask = null;
    }

    public void AddResDownLoad(string file,string url,string target, ThreadTask.DownLoadCompleted func)
    {
        ThreadTask tt = new ThreadTask();
        tt.strFile = file;
        tt.strUrl = url;
        tt.strTarget = target;
        tt.func = func;
        m_queueTasks.Enqueue(tt);
    }

}
