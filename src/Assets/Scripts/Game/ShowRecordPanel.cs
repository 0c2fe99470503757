/*
 * First step of the settlement flow, showing the player's own record only when they were MVP this
 * match. SetData stores a copy of the results. CheckShow finds the player's own row and, when its
 * mvp is nonzero, fills the fields, shows the panel and returns true. The OK button hides the
 * panel and calls ProceduresSettlementMgr.GoNext to continue. ClearData empties the stored list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 结算流程的第一步: 本局成为MVP时, 先展示自己本局的战绩
/// </summary>
public class ShowRecordPanel : UIPanel
{
    private static ShowRecordPanel m_instance;

    private List<msg_class.result> m_listData = new List<msg_class.result>();

    Text m_textName;
    Text m_textRank;
    Text m_textWeight;
    Text m_textEatNum;
    Text m_textEatPlayer;
    Text m_textGold;

    public static ShowRecordPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textName = transform.Find("Name").GetComponent<Text>();
        m_textRank = transform.Find("RankNum").GetComponent<Text>();
        m_textWeight = transform.Find("Weight").GetComponent<Text>();
        m_textEatNum = transform.Find("EatNum").GetComponent<Text>();
        m_textEatPlayer = transform.Find("EatPlayer").GetComponent<Text>();
        m_textGold = transform.Find("Gold").GetComponent<Text>();

        Button btnOK = transform.Find("ButtonOK").GetComponent<Button>();
        btnOK.onClick.AddListener(() =>
        {
            SetEnable(false);
            ProceduresSettlementMgr.Instance().GoNext();
        });
    }

    public void SetData(List<msg_class.result> data)
    {
        // Copy, so later changes to the caller's list do not affect this panel.
        m_listData = new List<msg_class.result>(data);
    }

    /// <summary>
    /// 有要展示的战绩则显示界面并返回 true
    /// </summary>
    public bool CheckShow()
    {
        for (int i = 0; i < m_listData.Count; i++)
        {
            msg_class.result data = m_listData[i];
            if (data.playerid != AccountInfoMgr.Instance().PlayerID)
            {
                continue;
            }
            // Finding the own row but not as MVP ends the search with false. With the own row at
            // index 3, mvp 0 returns false, while mvp 1 fills the fields and returns true. No own
            // row also returns false.
            if (data.mvp == 0)
            {
                return false;
            }

            m_textName.text = FactionMgr.GetFactionString(data.factionid, data.gamename);
            m_textRank.text = data.rank.ToString();
            m_textWeight.text = data.weight.ToString();
            m_textEatNum.text = data.eatnum.ToString();
            m_textEatPlayer.text = data.eatplaynum.ToString();
            m_textGold.text = data.reward.ToString();
            SetEnable(true);
            return true;
        }
        return false;
    }

    public void ClearData()
    {
        m_listData.Clear();
    }
}
