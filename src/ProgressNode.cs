/*
 * Drives one reward marker on the daily activity bar, bound to a row of the active reward table.
 * SetData picks the row and shows its required activity. RefreshState fetches the claim state from
 * DailyMissonMgr and lights the effect when the reward can be claimed. A click opens
 * ActiveRewardPanel with the row and the state from the last refresh.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 每日活跃度进度条上的奖励节点: 活跃度达到要求即可领取, 点击查看奖励
/// </summary>
public class ProgressNode : MonoBehaviour
{
    private Protoactive_reward m_data;
    private eActiveItemState m_eState = eActiveItemState.eActiveItemState_not;
    private Text m_textNeed;
    private Transform m_tfCan;

    void Awake()
    {
        m_textNeed = transform.Find("Text").GetComponent<Text>();
        m_tfCan = transform.Find("effect");
        m_tfCan.gameObject.SetActive(false);
        Button btn = transform.GetComponent<Button>();
        btn.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// 第 nIndex 个节点对应活跃奖励表的第 nIndex + 1 条
    /// </summary>
    public void SetData(int nIndex)
    {
        // Node 0 reads row id 1, node 1 reads row id 2, and so on.
        m_data = Singleton<ProtoManager>.instance.ProtoActRewardTable.get(nIndex + 1);
        m_textNeed.text = GetNeedValue().ToString();
    }

    public int GetNeedValue()
    {
        return m_data == null ? 0 : m_data.activevlue;
    }

    public void RefreshState()
    {
        if (m_data == null)
        {
            return;
        }
        m_eState = DailyMissonMgr.Instance().GetRewardState(m_data.id);
        m_tfCan.gameObject.SetActive(m_eState == eActiveItemState.eActiveItemState_can);
    }

    void OnClick()
    {
        if (m_data == null)
        {
            return;
        }
        // m_eState holds whatever the last RefreshState read, or the initial not-state if no
        // refresh ran.
        ActiveRewardPanel.Instance().SetData(m_data, m_eState);
        ActiveRewardPanel.Instance().SetEnable(true);
    }
}
