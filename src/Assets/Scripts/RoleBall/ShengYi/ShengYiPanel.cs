/*
 * Shows the costume browser: a row of ShengYiContainer items, positioned by their offset from the
 * selected index. Refresh rebuilds the row from the costume table whenever the panel opens or a
 * costume is added, and centers the row on the costume being worn. The left and right buttons move
 * the selection one step, and use events only refresh each container's flag. The panel listens to
 * AccountInfoMgr events only while it is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 圣衣界面: 圣衣横向排列, 中间的一件为当前选中, 左右移动切换
/// </summary>
public class ShengYiPanel : UIPanel
{
    private static ShengYiPanel m_instance;

    /// <summary>
    /// m_tfParent parents every container. m_objContainer is the prefab loaded once in Awake.
    /// m_nCurIndex is the index in m_listContainer shown in the middle.
    /// </summary>
    Transform m_tfParent;
    Object m_objContainer;
    List<ShengYiContainer> m_listContainer = new List<ShengYiContainer>();
    int m_nCurIndex = 0;

    public static ShengYiPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_tfParent = transform.Find("Content");
        m_objContainer = Resources.Load("UI/ShengYiContainer");

        Button btnLeft = transform.Find("ButtonLeft").GetComponent<Button>();
        btnLeft.onClick.AddListener(() => { MoveDir(false); });

        Button btnRight = transform.Find("ButtonRight").GetComponent<Button>();
        btnRight.onClick.AddListener(() => { MoveDir(true); });

        Button btnReturn = transform.Find("ButtonReturn").GetComponent<Button>();
        btnReturn.onClick.AddListener(() => { SetEnable(false); });
    }

    /// <summary>
    /// Subscribed in OnEnable and removed in OnDisable, so a hidden panel gets no costume events
    /// and does not rebuild.
    /// </summary>
    void OnEnable()
    {
        AccountInfoMgr.Instance().m_eventUseClothes += RefreshUsedFlag;
        AccountInfoMgr.Instance().m_eventAddClothes += OnAddClothes;
    }

    void OnDisable()
    {
        AccountInfoMgr.Instance().m_eventUseClothes -= RefreshUsedFlag;
        AccountInfoMgr.Instance().m_eventAddClothes -= OnAddClothes;
    }

    /// <summary>
    /// Showing the panel always rebuilds the row. Hiding it leaves the existing containers in
    /// place.
    /// </summary>
    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            Refresh();
        }
    }

    void OnAddClothes(ushort uID)
    {
        Refresh();
    }

    //列出一级圣衣和已拥有的圣衣, 当前穿着的放在中间
    void Refresh()
    {
        List<Protoclothes> listShow = new List<Protoclothes>();
        // Lists level-1 costumes plus any costume the player owns, whatever its level.
        foreach (KeyValuePair<short, Protoclothes> kv in Singleton<ProtoManager>.instance.ProtoClothesMrgTable.get())
        {
            if (kv.Value.level == 1 || AccountInfoMgr.Instance().HasClothes((ushort)kv.Key))
            {
                listShow.Add(kv.Value);
            }
        }
        // Sorting by id gives a fixed left-to-right order, whatever order the table is enumerated
        // in.
        listShow.Sort((Protoclothes a, Protoclothes b) => { return a.id.CompareTo(b.id); });

        // Every old container is told WillDel and destroyed before the row is rebuilt; containers
        // are not reused.
        for (int i = 0; i < m_listContainer.Count; i++)
        {
            m_listContainer[i].WillDel();
            Destroy(m_listContainer[i].gameObject);
        }
        m_listContainer.Clear();

        // If the worn costume is not in the list, the selection falls back to the first item.
        m_nCurIndex = 0;
        ushort uUsed = AccountInfoMgr.Instance().GetUsedClothID();
        for (int i = 0; i < listShow.Count; i++)
        {
            GameObject go = Instantiate(m_objContainer) as GameObject;
            go.transform.SetParent(m_tfParent);
            go.transform.localScale = Vector3.one;
            ShengYiContainer container = go.AddComponent<ShengYiContainer>();
            container.SetData(listShow[i]);
            container.SetEnable(true);
            m_listContainer.Add(container);
            if (listShow[i].id == uUsed)
            {
                m_nCurIndex = i;
            }
        }
        RefreshPos();
    }

    void RefreshPos()
    {
        for (int i = 0; i < m_listContainer.Count; i++)
        {
            // Each container gets its signed offset from the selection. For example, with 5 items
            // and m_nCurIndex 2, the offsets are -2, -1, 0, 1, 2, and the middle one is 0.
            m_listContainer[i].SetIndexPos(i - m_nCurIndex);
        }
    }

    void RefreshUsedFlag()
    {
        for (int i = 0; i < m_listContainer.Count; i++)
        {
            m_listContainer[i].RefreshFlag();
        }
    }

    /// <summary>
    /// bNext: 右边的一件移到中间; 否则左边的一件移到中间
    /// </summary>
    public void MoveDir(bool bNext)
    {
        // Stops at either end instead of wrapping around, so pressing past the first or last item
        // does nothing.
        int nIndex = bNext ? m_nCurIndex + 1 : m_nCurIndex - 1;
        if (nIndex < 0 || nIndex >= m_listContainer.Count)
        {
            return;
        }
        m_nCurIndex = nIndex;
        RefreshPos();
    }
}
