/*
 * Friends screen with three tabs: followed roles, fans and the blacklist. A tab toggle sets
 * m_curModel and calls Refresh, which reads the blacklist from AccountInfoMgr at once but asks
 * RelationshipMgr for the other two lists and draws them when the reply arrives. RefreshList fills
 * a pool of rows cloned from a hidden template and sizes the scroll content to fit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 好友界面: 关注 / 粉丝 / 黑名单 三个列表, 查找玩家
/// </summary>
public class RelationPanel : UIPanel
{
    /// <summary>
    /// Row height in the scroll content, used both to place rows and to size the content.
    /// </summary>
    private const float ITEM_HEIGHT = 150f;

    private static RelationPanel m_instance;

    //当前列表: 0-关注 1-粉丝 2-黑名单
    public int m_curModel = 0;

    List<Toggle> m_listTog = new List<Toggle>();
    Transform m_tfParent;
    Transform m_tfTemplete;
    Transform m_tfNone;
    List<RelationItem> m_listItem = new List<RelationItem>();

    public static RelationPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        string[] arrTog = new string[] { "Select/TgFollow", "Select/TgFans", "Select/TgBlack" };
        for (int i = 0; i < arrTog.Length; i++)
        {
            Toggle tog = transform.Find(arrTog[i]).GetComponent<Toggle>();
            // Copied per iteration so each listener keeps its own tab index.
            int nModel = i;
            tog.onValueChanged.AddListener((bool bSelect) =>
            {
                // Reselecting the current tab does nothing, so SetEnable can set the toggles
                // without triggering Refresh here and then call it once itself.
                if (bSelect && m_curModel != nModel)
                {
                    m_curModel = nModel;
                    Refresh();
                }
            });
            m_listTog.Add(tog);
        }

        m_tfParent = transform.Find("Scroll View/Viewport/Content");
        m_tfTemplete = m_tfParent.Find("RelationItem");
        m_tfTemplete.gameObject.SetActive(false);
        m_tfNone = transform.Find("Scroll View/none");

        Button btnFind = transform.Find("ButtonFind").GetComponent<Button>();
        btnFind.onClick.AddListener(() =>
        {
            RelationFindFriendPanel.Instance().SetEnable(true);
        });

        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            for (int i = 0; i < m_listTog.Count; i++)
            {
                m_listTog[i].isOn = (i == m_curModel);
            }
            Refresh();
        }
    }

    void Refresh()
    {
        int nModel = m_curModel;
        if (nModel == 2)
        {
            OnRelationEnemy();
            return;
        }

        // Tab 1 shows the fans list.
        RelationType eType = nModel == 0 ? RelationType.RelationType_Follow : RelationType.RelationType_Focused;
        // Asks from entry 1 without forcing; the reply is dropped if the player switched tabs
        // before it arrived.
        RelationshipMgr.Instance().RequestNewRelationsState(false, eType, RelationOrderType.RelationOrderType_Normal, 1,
            (List<RelationInfo> listInfos) =>
            {
                if (m_curModel == nModel)
                {
                    RefreshList(listInfos);
                }
            });
    }

    /// <summary>
    /// 显示黑名单
    /// </summary>
    public void OnRelationEnemy()
    {
        // Sets the tab index too, so a later Refresh stays on the blacklist.
        m_curModel = 2;
        RefreshList(AccountInfoMgr.Instance().BlackList);
    }

    void RefreshList(List<RelationInfo> listInfos)
    {
        for (int i = 0; i < listInfos.Count; i++)
        {
            if (i >= m_listItem.Count)
            {
                GameObject go = GameObject.Instantiate(m_tfTemplete.gameObject) as GameObject;
                go.SetActive(true);
                go.transform.SetParent(m_tfParent);
                go.transform.localScale = Vector3.one;
                // Rows stack downward by index: row 3 sits at y = -450.
                go.transform.localPosition = new Vector3(0, -ITEM_HEIGHT * i, 0);
                m_listItem.Add(go.AddComponent<RelationItem>());
            }
            m_listItem[i].gameObject.SetActive(true);
            m_listItem[i].SetData(listInfos[i]);
        }
        for (int i = listInfos.Count; i < m_listItem.Count; i++)
        {
            m_listItem[i].gameObject.SetActive(false);
        }

        RectTransform rect = m_tfParent.GetComponent<RectTransform>();
        Vector2 size = rect.sizeDelta;
        // Content height follows the count: 4 rows give 600, and an empty list gives 0 and shows
        // the empty hint.
        size.y = listInfos.Count * ITEM_HEIGHT;
        rect.sizeDelta = size;

        m_tfNone.gameObject.SetActive(listInfos.Count == 0);
    }

    /// <summary>
    /// 查找玩家的结果
    /// </summary>
    public void SetFindFriendData(ulong uPlayerID, string strName, ushort uIcon, short sResult, ushort uState)
    {
        RelationFindFriendPanel.Instance().SetData(uPlayerID, strName, uIcon, sResult, uState);
    }

    /// <summary>
    /// 查看列表中玩家的信息
    /// </summary>
    public void OpenPlayerInfo(ulong uPlayerID, string strName)
    {
        // Clicking oneself opens one's own account page instead of requesting a role view.
        if (uPlayerID == AccountInfoMgr.Instance().PlayerID)
        {
            AccountInfoPanel.Instance().SetEnable(true, PageTab.PageTab_Person);
            return;
        }
        ServerMsgMgr.Instance().RequestViewRole(uPlayerID);
    }
}
