/*
 * Keeps red-dot markers in step with check functions. RegisterFocusNotice stores a marker, its
 * check and a type under a new ID and sets the marker at once. CheckStart runs a repeating
 * one-second timer that re-evaluates every registered check, and CheckEnd stops it. Each check's
 * bool result decides whether its marker object is active.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 提醒管理 (红点): 登记一个标记和它的检查函数, 定时检查, 检查为真时显示标记
/// </summary>
public class FocusMgr
{
    private const float CheckTime = 1.0f;       // 检查间隔 (秒)

    private class FocusNotice
    {
        public Transform tfTag;
        public FunctionCheck funcCheck;
        public FocusType eType;
    }

    private static FocusMgr m_instance = null;
    private Dictionary<uint, FocusNotice> m_dicNotice = new Dictionary<uint, FocusNotice>();
    private uint m_uNoticeID = 0;
    /// <summary>
    /// 0 means no timer is running.
    /// </summary>
    private int m_nTimerID = 0;

    public static FocusMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FocusMgr();
        }
        return m_instance;
    }

    public void InitRes()
    {
        m_dicNotice.Clear();
    }

    public void ResetRes()
    {
        CheckEnd();
        m_dicNotice.Clear();
    }

    // 开始定时检查
    public void CheckStart()
    {
        // Only one timer is created however often CheckStart is called, but every call checks at
        // once.
        if (m_nTimerID == 0)
        {
            m_nTimerID = Timer.Instance().AddTimer(CheckTime, true, CheckAll, eTimerType.eTimerType_Normal);
        }
        CheckAll();
    }

    // 停止定时检查
    public void CheckEnd()
    {
        if (m_nTimerID != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID);
            m_nTimerID = 0;
        }
    }

    public uint RegisterFocusNotice(Transform tfTag, FunctionCheck funcCheck, FocusType eType)
    {
        FocusNotice notice = new FocusNotice();
        notice.tfTag = tfTag;
        notice.funcCheck = funcCheck;
        notice.eType = eType;

        // IDs start at 1 and keep counting across InitRes and ResetRes, so old IDs are not reused.
        m_uNoticeID++;
        m_dicNotice.Add(m_uNoticeID, notice);
        Refresh(notice);
        return m_uNoticeID;
    }

    public void RemoveFocusNotice(uint uID)
    {
        m_dicNotice.Remove(uID);
    }

    private void CheckAll()
    {
        // 检查函数里可能登记或移除提醒, 先拷一份
        List<FocusNotice> listNotice = new List<FocusNotice>(m_dicNotice.Values);
        for (int i = 0; i < listNotice.Count; i++)
        {
            Refresh(listNotice[i]);
        }
    }

    private void Refresh(FocusNotice notice)
    {
        // A destroyed marker compares equal to null in Unity, so its entry is skipped until it is
        // removed.
        if (notice.tfTag == null || notice.funcCheck == null)
        {
            return;
        }
        notice.tfTag.gameObject.SetActive(notice.funcCheck());
    }
}
