/*
 * Panel for the spending activity: it lists one CostActiveItem row per reward ID from FeastCostMgr
 * under a scroll view and shows the activity period and description in the title. Awake publishes
 * the instance and subscribes to the manager's reward, contribution and force-update events;
 * OnDestroy removes them. SetEnable shows the panel and either rebuilds the rows through InitData
 * when m_bInit is false or just refreshes every row's progress. Rows are keyed by reward ID, so a
 * reward-claimed event refreshes only the matching row.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using msg_class;
using System.Linq;
using System;

//消费狂欢界面
public class FeastCostPanel : MonoBehaviour
{

    static FeastCostPanel m_instance;

    Text m_textTitle;//标题,由配置表配置
    Transform m_tfItemParent;
    Transform m_tfTempNode;//页面模板
    Dictionary<int, CostActiveItem> m_dicChargeItem = new Dictionary<int, CostActiveItem>();//存储页面数据
    bool m_bInit;//标记是否初始化界面数据
    public static FeastCostPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_textTitle = transform.Find("Title/Text").GetComponent<Text>();

        m_tfItemParent = transform.Find("Scroll View/Viewport/Content");
        m_tfTempNode = m_tfItemParent.Find("TempelateItem");
        m_tfTempNode.gameObject.SetActive(false);

        //注册事件
        FeastCostMgr.Instance().m_eventGetReward += OnGetReward;
        FeastCostMgr.Instance().m_eventContribution += OnChangeContribution;
        // A force update only clears m_bInit, so the rebuild happens on the next SetEnable(true)
        // and not immediately.
        FeastCostMgr.Instance().m_eventForceUpdate += OnResetInit;//注册重置请求
    }

    void OnDestroy()
    {
        //解注册事件
        FeastCostMgr.Instance().m_eventGetReward -= OnGetReward;
        FeastCostMgr.Instance().m_eventContribution -= OnChangeContribution;
        // Removing the handlers keeps the manager's events from calling into a destroyed panel.
        FeastCostMgr.Instance().m_eventForceUpdate -= OnResetInit;
    }

    void OnResetInit()
    {
        m_bInit = false;
    }

    void OnGetReward(int nID)
    {
        // IDs with no row are ignored.
        if (m_dicChargeItem.ContainsKey(nID))
        {
            m_dicChargeItem[nID].RefreshState();
        }
    }

    void OnChangeContribution()
    {
        RefreshState();
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);

        if (bEnable)
        {
            if (!m_bInit)
                InitData();
            else
            {
                RefreshState();
            }
        }
    }

    void InitData()
    {
        //初始化 清除
        foreach (var item in m_dicChargeItem)
        {
            item.Value.gameObject.SetActive(false);
        }
        Dictionary<int, protofriendly> datas = FeastCostMgr.Instance().GetData();

        // Entries are ordered by required points, ascending, and rebuilt into a dictionary; new
        // rows are cloned in that enumeration order. Reused rows keep their existing place under
        // the content.
        datas = datas.OrderBy(p => p.Value.friendlyvalue).ToDictionary(p => p.Key, o => o.Value);
        foreach (var data in datas)
        {
            // A row already made for this reward ID is reused and re-filled instead of cloning
            // another.
            if (m_dicChargeItem.ContainsKey(data.Key))
            {
                m_dicChargeItem[data.Key].gameObject.SetActive(true);
                m_dicChargeItem[data.Key].SetData(data.Value);
            }
            else
            {
                CostActiveItem item = NewItem();
                item.SetData(data.Value);

                m_dicChargeItem.Add(data.Key, item);
            }
        }

        //标题
        DateTime dtStart = GameDefine.ConvertIntDatetime((ulong)FeastCostMgr.Instance().StartTime());
        DateTime dtEnd = GameDefine.ConvertIntDatetime((ulong)FeastCostMgr.Instance().EndTime());
        // Shows the start year, month, day and hour, then the end month, day and hour, followed by
        // the description text; the end year is not shown.
        string strTile = "活动时间:" + string.Format("{0:d}年{1:d}月{2:d}日{3:d}时至{4:d}月{5:d}日{6:d}时\n活动说明:\n{7:s}",
            dtStart.Year, dtStart.Month, dtStart.Day, dtStart.Hour, dtEnd.Month, dtEnd.Day, dtEnd.Hour, GameDefine.FEASTAVTIVEY_COST_INFO);
        m_textTitle.text = strTile;

    }

    //根据实时消费进度刷新信息
    void RefreshState()
    {
        foreach (var item in m_dicChargeItem)
        {
            item.Value.RefreshState();
        }


    }

    CostActiveItem NewItem()
    {
        GameObject tempGo = GameObject.Instantiate(m_tfTempNode.gameObject);
        tempGo.gameObject.SetActive(true);
        Vector3 scale = tempGo.transform.localScale;
        // Keeps the template's local scale across the reparent, in the same way as the row
        // classes.
        tempGo.transform.SetParent(m_tfItemParent);
        tempGo.transform.localScale = scale;

        CostActiveItem tempItem = tempGo.AddComponent<CostActiveItem>();
        return tempItem;
    }

}
