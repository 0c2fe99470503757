/*
 * One day's tile in the seven-day sign-in panel. It shows the reward and a button whose label and
 * clickability follow the day's state in SevenLandMgr. SetData stores the day's table row and
 * fills the tile one frame later in a coroutine, which ends by calling RefreshState. RefreshState
 * can also be called from outside to re-read the state. Clicking claims today's reward or, for a
 * missed day, asks for confirmation of a diamond-priced re-sign.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 七日登陆每一个项
/// </summary>
public class LandRewardItem : MonoBehaviour
{
    private Text m_textTitle;                                   // 标题的Text
    private UIItem m_item;                                      // 奖励物品
    private Button m_btn;                                       // 按钮
    private Text m_textOper;                                    // 按钮上的文本
    private Transform m_tfHasFlag;                              // 已领取的标记
    private Protosevenland m_data;                              // 奖励的内容数据
    /// <summary>
    /// Cached by RefreshState; OnClick acts on this value, not on a fresh query.
    /// </summary>
    private eSevenLandState m_eState;                           // 当前的状态
    
    private void Awake()
    {
        m_textTitle = transform.Find("Title").GetComponent<Text>();
        // UIItem is added at runtime, so the prefab does not need it.
        m_item = transform.Find("UIItem").gameObject.AddComponent<UIItem>();
        m_btn = transform.Find("Button").GetComponent<Button>();
        m_btn.onClick.AddListener(OnClick);
        m_textOper = transform.Find("Button/Text").GetComponent<Text>();
        m_tfHasFlag = transform.Find("Flag");
    }

    /// <summary>
    /// 设置奖励的内容
    /// </summary>
    public void SetData(Protosevenland ptData)
    {
        m_data = ptData;

        // StartCoroutine needs an active GameObject.
        StartCoroutine(RefreshData());
    }
    /// <summary>
    /// 等一帧刷新
    /// </summary>
    IEnumerator RefreshData()
    {
        // Waits until the end of the frame before touching the tile's Text and UIItem.
        yield return new WaitForEndOfFrame();
        m_textTitle.text = m_data.content;
        Protoitem ptItem = ItemsMgr.Instance().GetItemData(m_data.rewardid);
        m_item.SetItemData(m_data.num, ptItem);

        RefreshState();
    }

    /// <summary>
    /// 更新自己的状态
    /// </summary>
    public void RefreshState()
    {
        m_eState = SevenLandMgr.Instance().GetLandState(m_data.id);

        // The claimed flag is cleared first, and only the already-signed state turns it back on.
        m_tfHasFlag.gameObject.SetActive(false);
        switch (m_eState)
        {
            case eSevenLandState.eSevenLandState_already:
                m_textOper.text = "已签到";
                m_btn.interactable = false;
                m_tfHasFlag.gameObject.SetActive(true);
                break;
            case eSevenLandState.eSevenLandState_can:
                m_textOper.text = "签 到";
                m_btn.interactable = true;
                break;
            case eSevenLandState.eSevenLandState_not:
                m_textOper.text = "未达成";
                m_btn.interactable = false;
                break;
            // The pass state is a missed day that can still be signed for a cost, so the button
            // stays clickable.
            case eSevenLandState.eSevenLandState_pass:
                m_textOper.text = "可补签";
                m_btn.interactable = true;
                break;
            default:
                Debug.LogError("get error sevenlandstate with id is " + m_data.id);
                break;
        }
    }

    private void OnClick()
    {
        // Only the can and pass states do anything; the others are non-interactive anyway.
        if (m_eState == eSevenLandState.eSevenLandState_can)
        {
            ServerMsgMgr.Instance().RequestSevenlandReward((short)m_data.id);
        }
        else if (m_eState == eSevenLandState.eSevenLandState_pass)
        {
            uint uCost = SevenLandMgr.Instance().ResignMoney;
            // {0:d} prints the diamond cost as a plain integer.
            string strInfo = string.Format("此次补签需要花费{0:d}钻石，是否继续",uCost);
            // The ID is copied into a local so the confirm callback sends this day's ID even if
            // SetData later changes m_data.
            int nID = m_data.id;
            SurePanel.Instance().SetInfo(-1, strInfo, () =>
            {
                ServerMsgMgr.Instance().RequestResignSevenland((short)nID);
            });
            SurePanel.Instance().SetEnable(true);
        }
        
    }

}
