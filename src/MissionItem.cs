/*
 * Draws one row of the daily mission list from a qdata record plus the quest and condition tables.
 * SetData stores the record and redraws. RefreshState swaps in the manager's current record for
 * the same quest ID before redrawing. Refresh works out progress and completion from the record's
 * first parameter, its state and the condition's finish value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using msg_class;

/// <summary>
/// 每日任务的一条: 任务描述、完成进度、可得活跃度, 完成后显示完成标记
/// </summary>
public class MissionItem : MonoBehaviour
{
    private qdata m_data;
    private Text m_textDescribe;
    private Text m_textProgress;
    private Text m_textActive;
    private Transform m_tfFinish;

    void Awake()
    {
        m_textDescribe = transform.Find("Describe").GetComponent<Text>();
        m_textProgress = transform.Find("Progress").GetComponent<Text>();
        m_textActive = transform.Find("Active").GetComponent<Text>();
        m_tfFinish = transform.Find("Finish");
    }

    public void SetData(qdata data)
    {
        m_data = data;
        Refresh();
    }

    public int GetQuestID()
    {
        // 0 stands for a row that has no data yet.
        return m_data == null ? 0 : m_data.questid;
    }

    /// <summary>
    /// 任务状态有变: 取任务管理里的最新数据刷新
    /// </summary>
    public void RefreshState()
    {
        if (m_data == null)
        {
            return;
        }
        List<qdata> listDatas = DailyMissonMgr.Instance().GetAllMission();
        qdata latest = listDatas.Find((qdata q) => { return q.questid == m_data.questid; });
        // If the manager no longer lists this quest, the old record is kept and redrawn.
        if (latest != null)
        {
            m_data = latest;
        }
        Refresh();
    }

    private void Refresh()
    {
        // Refresh needs m_data to be set. A missing quest or condition row leaves the texts empty
        // and the goal at 0.
        Protoquest quest = Singleton<ProtoManager>.instance.ProtoQuestTable.get(m_data.questid);
        Protocondition_data condition = null;
        if (quest != null)
        {
            condition = Singleton<ProtoManager>.instance.ProtoConditionTable.get(quest.condition);
        }
        int nNow = m_data.parms.Count > 0 ? m_data.parms[0] : 0;
        int nFinish = condition == null ? 0 : condition.finish_value;
        // The row counts as done when the server state is nonzero or progress reaches a positive
        // goal; with a goal of 0, only the state counts.
        bool bFinish = m_data.state != 0 || (nFinish > 0 && nNow >= nFinish);

        m_textDescribe.text = condition == null ? string.Empty : condition.task_describe;
        // Progress 7 with goal 5 shows "5/5", and 3 with goal 5 shows "3/5"; a finished row always
        // shows the goal over itself.
        m_textProgress.text = string.Format("{0:d}/{1:d}", bFinish ? nFinish : Mathf.Min(nNow, nFinish), nFinish);
        m_textActive.text = quest == null ? string.Empty : "+" + quest.activevalue;
        m_tfFinish.gameObject.SetActive(bFinish);
    }
}
