/*
 * Drives the daily mission panel: a scrolling list of mission rows and a slider whose reward nodes
 * fill by the player's activity value. Awake registers a static instance, builds one ProgressNode
 * per reward slot, hides the row template and subscribes to three DailyMissonMgr events, which
 * OnDestroy removes again. SetEnable shows the panel and rebuilds everything. The forced-update
 * event rebuilds only while the panel is enabled, whereas mission and reward state events redraw
 * at any time.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using msg_class;

public class DailyMissionPanel : MonoBehaviour {
    private static DailyMissionPanel m_instance;
    private List<ProgressNode> m_listNode = new List<ProgressNode>();
    private Slider m_sliProgress;

    private Transform m_tfParentMission;
    private Transform m_tfTempMissionItem;
    private List<MissionItem> m_listMissionItem = new List<MissionItem>();
    private bool m_bEnable = false;
    public static DailyMissionPanel Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
        Transform tfProgressCtrl = transform.Find("ProgressCtrl");
        m_sliProgress = tfProgressCtrl.Find("Slider").GetComponent<Slider>();

        for (int i = 0; i < GameDefine.MAX_DAILYREWARD_NUM; i++)
        {
            Transform tfNode = tfProgressCtrl.Find("Node" + i);
            ProgressNode script = tfNode.gameObject.AddComponent<ProgressNode>();
            script.SetData(i);
            m_listNode.Add(script);
        }

        m_tfParentMission = transform.Find("MissionCtrl/Scroll View/Viewport/Content");
        m_tfTempMissionItem = transform.Find("MissionCtrl/Scroll View/Viewport/Content/MissionItem");
        // The template row stays hidden and is used only as the source that NewMissionItem clones.
        m_tfTempMissionItem.gameObject.SetActive(false);

        // The slider only displays progress; the player cannot drag it.
        m_sliProgress.interactable = false;

        DailyMissonMgr.Instance().m_eventRewardStateChange += RefreshRewardState;
        DailyMissonMgr.Instance().m_eventMissionStateChange += OnMissionStateChange;
        DailyMissonMgr.Instance().m_eventForcesUpdate += ForcesUpdate;
    }

    void OnDestroy()
    {
        DailyMissonMgr.Instance().m_eventRewardStateChange -= RefreshRewardState;
        DailyMissonMgr.Instance().m_eventMissionStateChange -= OnMissionStateChange;
        DailyMissonMgr.Instance().m_eventForcesUpdate -= ForcesUpdate;
    }

    MissionItem NewMissionItem()
    {
        GameObject obj = Instantiate<GameObject>(m_tfTempMissionItem.gameObject);
        obj.gameObject.SetActive(true);
        Vector3 temp = obj.transform.localScale;
        // SetParent keeps the world transform by default, which can change local scale under a
        // scaled parent, so the clone's scale is saved and restored.
        obj.transform.SetParent(m_tfParentMission);
        obj.transform.localScale = temp;
        MissionItem mItem = obj.AddComponent<MissionItem>();
        m_listMissionItem.Add(mItem);
        return mItem;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            m_bEnable = true;
            RefreshMission();
            RefreshRewardState();
        }
    }

    /// <summary>
    /// Clearing the flag here makes ForcesUpdate skip rebuilds while the panel is hidden.
    /// </summary>
    void OnDisable()
    {
        m_bEnable = false;
    }

    void ForcesUpdate()
    {
        if (m_bEnable)
        {
            RefreshMission();
            RefreshRewardState();
        }
    }

    void RefreshRewardState()
    {
        for (int i = 0; i < m_listNode.Count; i++)
        {
            m_listNode[i].RefreshState();
        }
        SetContribution();
    }

    void OnMissionStateChange(int nID)
    {
        for (int i = 0; i < m_listMissionItem.Count; i++)
        {
            // Only the first row with a matching quest id is refreshed; the reward nodes and
            // slider are redrawn whether or not a row matched.
            if (nID == m_listMissionItem[i].GetQuestID())
            {
                m_listMissionItem[i].RefreshState();
                break;
            }
        }
        RefreshRewardState();
    }

    void RefreshMission()
    {
        List<qdata> listDatas = DailyMissonMgr.Instance().GetAllMission();
        if (listDatas.Count > 0)
        {
            // Missions are ordered by state value, then by quest id within the same state.
            listDatas.Sort((qdata x, qdata y)=>{
                int nRtn = 0;
                if (x.state == y.state)
                {
                    nRtn = x.questid.CompareTo(y.questid);
                }
                else
                {
                    nRtn = x.state.CompareTo(y.state);
                }
                return nRtn;
            });
        }

        // Pooled rows are reused in order, new rows are cloned only past the pool's end, and
        // leftover rows are hidden; with 3 pooled rows, 5 missions reuse 3 and clone 2, while 2
        // missions hide the third.
        int nCount = m_listMissionItem.Count;
        int i = 0;
        for (; i < listDatas.Count; i++)
        {
            MissionItem mItem;
            if (i < nCount)
            {
                m_listMissionItem[i].gameObject.SetActive(true);
                m_listMissionItem[i].SetData(listDatas[i]);
            }
            else
            {
                mItem = NewMissionItem();
                mItem.SetData(listDatas[i]);                
            }
        }
        if (nCount > i)
        {
            for (; i < nCount; i++)
            {
                m_listMissionItem[i].gameObject.SetActive(false);
            }
        }
    }

    void SetContribution()
    {
        int nActive = DailyMissonMgr.Instance().GetActiveValue();
        int i = 0;
        float fValue = 0;
        // Leaves i at the first node whose required value is not yet reached, or at the node count
        // if all are reached.
        for (; i < m_listNode.Count; i++)
        {
            if (nActive < m_listNode[i].GetNeedValue())
            {
                break;
            }
        }
        if (i == m_listNode.Count)
        {
            fValue = 1.0f;
        }
        else if(i == 0)
        {
            // Before the first node, activity 10 against a need of 20 fills 1/4 of 10/20, so 0.125
            // with four nodes.
            float fpart = (1.0f / m_listNode.Count) * ((float)nActive / m_listNode[0].GetNeedValue());
            fValue += fpart;
        }
        else
        {
            // Each node owns an equal share of the slider and the gap between the previous and
            // next node is interpolated; with needs 20, 40, 60, 80 and activity 50, i is 2, giving
            // 2/4 plus 1/4 of (50-40)/(60-40), so 0.625.
            fValue = (float)i / m_listNode.Count;
            int newActive = 0;
            int oldActive = 0;
            if (i != 0)
            {
                oldActive = m_listNode[i - 1].GetNeedValue();
                newActive = nActive - oldActive;
            }
            else
            {
                newActive = nActive;
            }
            float fpart = (1.0f / m_listNode.Count) * ((float)newActive / (m_listNode[i].GetNeedValue() - m_listNode[i - 1].GetNeedValue()));
            fValue += fpart;            
        }

        fValue = Mathf.Clamp01(fValue);
        m_sliProgress.value = fValue;
    }

}
