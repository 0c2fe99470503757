/*
 * Shows one reward tier of the recharge activity: the target amount, the player's progress toward
 * it, the reward items and an action button. Awake must run first because it resolves the child
 * widgets and wires the button. SetData stores the reward ID and required amount, fills the reward
 * slots and then calls RefreshState. RefreshState reads the current charge total and this reward's
 * state from FeastChargeMgr, updates the label and button, and caches the state. OnClick uses that
 * cached state to either request the reward from the server or swap the activity panel for the
 * gold-purchase panel.
 */
using UnityEngine;
using UnityEngine.UI;
using msg_class;
using System.Collections.Generic;

using DG.Tweening;

//充值活动子项

public class ChargeActiveItem : MonoBehaviour
{
    Text m_textTarget;
    Text m_textProgress;
    Text m_textState;//活动状态显示
    Button m_btnOK;
    Transform m_tfParent;
    Transform m_tfTempUIItem;

    int m_nRewardID;
    uint m_uNeed;//该奖励需要的充值额度
    List<UIItem> m_listRerewardItem = new List<UIItem>();

    eActiveItemState m_eState = eActiveItemState.eActiveItemState_not;//当前状态，点击行为决定参数

    void Awake()
    {
        m_textTarget = transform.Find("DescribeArea/LabelTarget").GetComponent<Text>();

        m_textProgress = transform.Find("DescribeArea/LabelCur").GetComponent<Text>();

        m_btnOK = transform.Find("Button").GetComponent<Button>();
        m_btnOK.onClick.AddListener(OnClick);

        m_textState = transform.Find("Button/Text").GetComponent<Text>();

        m_tfParent = transform.Find("ItemArea");
        m_tfTempUIItem = m_tfParent.Find("UIItem");

        // The template stays hidden and is only the source that NewUIitem clones, so it never
        // shows up as an empty reward slot.
        m_tfTempUIItem.gameObject.SetActive(false);

    }

    public void SetData(protodata ptData)
    {
        m_nRewardID = ptData.rewardid;
        m_uNeed = (uint)ptData.needchargegold;

        //设置本奖励的最低充值条件
        //基础数据 充值金额
        m_textTarget.text = m_uNeed + "钻";



        //充值奖励数据
        for (int i = 0; i < m_listRerewardItem.Count; i++)
            m_listRerewardItem[i].gameObject.SetActive(false);

        // Captured before the loop because Add grows the list: indexes below this count reuse an
        // existing slot, later ones clone a new one. With 2 slots and 3 rewards, slots 0–1 are
        // reused and one clone is added; a later call with 1 reward leaves slot 1 hidden by the
        // loop above.
        int nItemCounts = m_listRerewardItem.Count;

        for (int i = 0; i < ptData.rewarditems.Count; i++)
        {

            Protoitem protoitem = ItemsMgr.Instance().GetItemData((int)ptData.rewarditems[i].protoid);
            if (i < nItemCounts)
            {
                m_listRerewardItem[i].gameObject.SetActive(true);
                m_listRerewardItem[i].SetItemData(ptData.rewarditems[i].num, protoitem);

            }
            else
            {

                UIItem item = NewUIitem();
                item.SetItemData(ptData.rewarditems[i].num, protoitem);

                m_listRerewardItem.Add(item);
            }

        }
        //根据实时充值进度刷新标签 否则在自身初始化显示的时候会闪现一下配置的数据
        RefreshState();
    }

    public void RefreshState()
    {
        //控制进度以及状态
        uint uCurGold = FeastChargeMgr.Instance().GetChargeGold();
        // Progress is clamped to the target so the label never overshoots: 1500 charged against a
        // 1000 target shows (1000/1000).
        if (uCurGold > m_uNeed) uCurGold = m_uNeed;

        m_textProgress.text = string.Format("({0:d}/{1:d})", uCurGold, m_uNeed);

        eActiveItemState eState = FeastChargeMgr.Instance().GetRewardState(m_nRewardID);
        switch (eState)
        {
            case eActiveItemState.eActiveItemState_already:
                m_textState.text = "已领取";
                m_btnOK.interactable = false;
                break;
            case eActiveItemState.eActiveItemState_can:
                m_textState.text = "领取";
                m_btnOK.interactable = true;
                break;
            case eActiveItemState.eActiveItemState_not:
                m_textState.text = "去充值";
                m_btnOK.interactable = true;
                break;
        }

        // Cached after the switch so OnClick acts on the state the player last saw rather than
        // querying the manager again.
        m_eState = eState;

    }

    void OnClick()
    {
        switch (m_eState)
        {
            case eActiveItemState.eActiveItemState_already:
                break;
            case eActiveItemState.eActiveItemState_can:
                ServerMsgMgr.Instance().RequestGetChargeactReward(m_nRewardID);
                break;
            // Here the button stays clickable and sends the player to buy gold instead of
            // claiming.
            case eActiveItemState.eActiveItemState_not:
                FeastActivityPanel.Instance().SetEnable(false);
                BuyGoldPanel.Instance().SetEnable(true);
                
                break;
        }
    }

    UIItem NewUIitem()
    {
        GameObject tempGo = GameObject.Instantiate(m_tfTempUIItem.gameObject);
        tempGo.gameObject.SetActive(true);
        Vector3 scale = tempGo.transform.localScale;
        // The local scale is read before SetParent and written back afterwards, so the clone keeps
        // the template's scale once it sits under the item area.
        tempGo.transform.SetParent(m_tfParent);
        tempGo.transform.localScale = scale;

        UIItem ui = tempGo.AddComponent<UIItem>();
        return ui;
    }
}
