/*
 * Runs the post-match sequence as an ordered list of steps, one at a time. StartProcedures runs
 * the first step. Each step either opens a panel and waits for some outside code to call GoNext,
 * or calls GoNext itself when it has nothing to show. The steps are: the record panel, the
 * settlement panel chosen by room type, the grade change, the new box notice, the season refresh,
 * and finally ClearData. Grade and box data are only stored while a run is active, so they must be
 * added after StartProcedures and before their steps run.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ProceduresSettlementMgr : MonoBehaviour
{
    private static ProceduresSettlementMgr m_instance;

    private int nCurStep;
    private GradeChangeData m_gradeData;
    private uint m_uNewBoxID;

    private bool m_bStart;


    private List<Action> m_listAction = new List<Action>();

    /// <summary>
    /// Returns the instance assigned in Awake, so it is null until the component has awakened.
    /// </summary>
    public static ProceduresSettlementMgr Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        m_instance = this;

        // The order of these additions is the order the steps run; GoNext simply advances an index
        // through this list.
        m_listAction.Add(CheckShow);
        m_listAction.Add(CheckSettlement);
        m_listAction.Add(CheckGrade);
        m_listAction.Add(CheckBox);
        m_listAction.Add(CheckSeason);
        m_listAction.Add(ClearData);
    }


    /// <summary>
    /// Turns SeasonMatchMgr.isLoginOpen off for the whole run; CheckSeason turns it back on.
    /// </summary>
    public void StartProcedures()
    {
        m_bStart = true;

        SeasonMatchMgr.Instance().isLoginOpen = false;

        nCurStep = 0;
        m_listAction[nCurStep]();
    }

    public void GoNext()
    {
        // GoNext calls are ignored outside a run, so closing a panel outside a settlement does not
        // advance anything.
        if (!m_bStart)
        {
            return;
        }

        nCurStep += 1;
        if(nCurStep >= m_listAction.Count)
        {
            return;
        }
        m_listAction[nCurStep]();

    }

    private void CheckShow()
    {
        bool bShow = ShowRecordPanel.Instance().CheckShow();
        // When the record panel shows, its data is cleared and the run waits for GoNext; otherwise
        // the step is skipped at once.
        if (bShow)
        {
            ShowRecordPanel.Instance().ClearData();
        }
        if (!bShow)
        {
            GoNext();
        }
    }

    /// <summary>
    /// None of these branches calls GoNext, so the opened settlement panel must advance the run
    /// itself.
    /// </summary>
    private void CheckSettlement()
    {
        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO)
        {


            FireEndPanel.Instance().SetEnable(true);
        }
        else if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
        {
            FireEndPanel.Instance().SetEnable(true);
        }
        else if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_ZDMATCH)
        {
            ZDEndFightPanel.Instance().SetEnable(true);
        }
        else
        {
            EndPanel.Instance().SetEnable(true);
        }
    }

    public void AddGradeData(GradeChangeData d)
    {
        if (!m_bStart)
        {
            return;
        }
        // The four fields are copied into a fresh object, so the caller's instance is not kept.
        m_gradeData = new GradeChangeData();
        m_gradeData.crugrade = d.crugrade;
        m_gradeData.curstar = d.curstar;
        m_gradeData.origrade = d.origrade;
        m_gradeData.oritstar = d.oritstar;
    }

    private void CheckGrade()
    {
        if (m_gradeData != null)
        {
            GradeChangePanel.Instance().ShowChange(m_gradeData.origrade, m_gradeData.crugrade, m_gradeData.oritstar, m_gradeData.curstar);
            // Cleared after showing so that the change is displayed only once per run.
            m_gradeData = null;
        }
        else
        {
            GoNext();
        }
    }

    public void AddBoxID(uint uID)
    {
        if (!m_bStart)
        {
            return;
        }
        m_uNewBoxID = uID;
    }

    private void CheckBox()
    {

        // Zero means no new box was reported, and the step is skipped.
        if (m_uNewBoxID != 0)
        {
            BoxNoticePanel.Instance().NoticeBox(m_uNewBoxID);
            m_uNewBoxID = 0;
        }
        else
        {
            GoNext();
        }
    }

    private void CheckSeason()
    {
        SeasonMatchMgr.Instance().RefreshSeasonData();
        // Does not call GoNext, so ClearData runs only when outside code advances past the season
        // step.
        SeasonMatchMgr.Instance().isLoginOpen = true;
    }

    /// <summary>
    /// Used both as the last step and as a public reset; with m_bStart false, later AddGradeData,
    /// AddBoxID and GoNext calls are ignored until StartProcedures runs again.
    /// </summary>
    public void ClearData()
    {
        m_uNewBoxID = 0;
        m_gradeData = null;
        nCurStep = 0;
        m_bStart = false;
    }

    public bool IsDoing()
    {
        return m_bStart;
    }



}
