/*
 * Keeps tasks that resend a request until its reply arrives. After Init, a repeating one-second
 * timer calls every task's inputFunc. CheckFlag, given an incoming message ID, runs the first
 * matching task's outputFunc and drops that task. Clear stops the timer and drops every task.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 任务管理器
/// </summary>
public class TaskMgr
{
    private static TaskMgr m_instance;
    private Int32 m_nTimerID;
    private List<Task> m_listTask = new List<Task>();

    public static TaskMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TaskMgr();
            m_instance.Awake();
        }
        return m_instance;
    }

    private void Awake()
    {

    }

    private void DoTask()
    {
        foreach (var iter in m_listTask)
        {
            iter.inputFunc.Invoke();
        }
    }

    public void Init()
    {
        m_nTimerID = Timer.Instance().AddTimer(1.0f,true,DoTask,eTimerType.eTimerType_Normal);
    }
    
    public void AddTask(Task t)
    {
        m_listTask.Add(t);
    }

    public void CheckFlag(UInt16 uMsgID)
    {
        foreach(var iter in m_listTask)
        {
            if(uMsgID == iter.uCheckFlag)
            {
                if(iter.outputFunc != null)
                {
                    iter.outputFunc.Invoke();
                }
                // The break ends the loop right after the removal, before the enumerator moves on.
                m_listTask.Remove(iter);
                break;
            }
        }
    }

    public void Clear()
    {
        Timer.Instance().RemoveTimer(m_nTimerID);
        m_nTimerID = 0;
        m_listTask.Clear();
    }
}
