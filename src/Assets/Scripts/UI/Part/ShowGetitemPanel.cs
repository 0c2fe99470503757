/*
 * Shows a row of received items from a pool of UIItem objects that grows as needed and is never
 * shrunk. SetReward shows the panel, hides every pooled item, fills items in order for each entry
 * with a positive count and a known item, then centers the row. OnOK hides the panel and runs the
 * callback from the most recent SetReward once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 获得物品界面: 列出获得的物品, 确认后关闭并回调
/// </summary>
public class ShowGetitemPanel : UIPanel
{
    /// <summary>
    /// Horizontal distance between neighbouring items, also used to center the row.
    /// </summary>
    private const float ITEM_WIDTH = 250.0f;

    private static ShowGetitemPanel m_instance;

    private Transform m_tfParent;
    private UnityEngine.Object m_objItem;
    private List<UIItem> m_listItem = new List<UIItem>();
    private Action m_callBack;

    public static ShowGetitemPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_tfParent = transform.Find("Items");
        m_objItem = Resources.Load("UI/UIItem");

        Button btnOK = transform.Find("ButtonOK").GetComponent<Button>();
        btnOK.onClick.AddListener(OnOK);
    }

    public void SetReward(List<ShowItem> listData, Action callBack = null)
    {
        m_callBack = callBack;
        SetEnable(true);

        for (int i = 0; i < m_listItem.Count; i++)
        {
            m_listItem[i].gameObject.SetActive(false);
        }

        int nIndex = 0;
        for (int i = 0; i < listData.Count; i++)
        {
            // Entries with a count of zero or less take no slot.
            if (listData[i].nNum <= 0)
            {
                continue;
            }

            Protoitem infoItem = null;
            // An id below 10000 is looked up as an ordinary item; any other id is looked up
            // through the skin-id virtual item table.
            if (listData[i].nID < 10000)
            {
                infoItem = ItemsMgr.Instance().GetItemData(listData[i].nID);
            }
            else
            {
                infoItem = ItemsMgr.Instance().GetVirtulItemWithSkinID(listData[i].nID);
            }
            if (infoItem == null)
            {
                Debug.LogError("showgetitem get item is null with id = " + listData[i].nID);
                continue;
            }

            // nIndex counts only the items shown, so the pool grows by at most one per shown item
            // and is reused on later calls.
            if (nIndex >= m_listItem.Count)
            {
                m_listItem.Add(NewUIItem());
            }
            UIItem uiItem = m_listItem[nIndex];
            uiItem.gameObject.SetActive(true);
            uiItem.transform.localPosition = new Vector3(nIndex * ITEM_WIDTH, 0, 0);
            uiItem.SetItemData(listData[i].nNum, infoItem);
            nIndex++;
        }

        //物品居中排列
        Vector3 vPos = m_tfParent.localPosition;
        // Moves the parent left by half the row's width. For 3 items, nIndex is 3 and x is
        // -(2)*250/2 = -250, so the items sit at -250, 0 and 250. With no items, x is 125.
        vPos.x = -(nIndex - 1) * ITEM_WIDTH / 2;
        m_tfParent.localPosition = vPos;
    }

    UIItem NewUIItem()
    {
        GameObject go = Instantiate(m_objItem as GameObject);
        go.transform.SetParent(m_tfParent);
        go.transform.localScale = Vector3.one;
        return go.AddComponent<UIItem>();
    }

    void OnOK()
    {
        SetEnable(false);

        // The field is cleared before the call, so a SetReward made inside the callback keeps its
        // new callback, and a second OK press does not run the old one again.
        Action callBack = m_callBack;
        m_callBack = null;
        if (callBack != null)
        {
            callBack();
        }
    }
}
