/*
 * Lists the skins of one skin type as a grid of PiFuContainer items under a scroll view. One
 * toggle per type switches m_nType and rebuilds the list, and enabling the panel also rebuilds it;
 * RefreshUsedFlag only updates the flags on items already built. Items are pooled: Refresh grows
 * the pool when needed and hides unused entries instead of destroying them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 扩展界面的皮肤分页: 按皮肤类型(球体/孢子/光环/拖尾/表情)列出皮肤
/// </summary>
public class PiFuPanel : SubPanel
{
    /// <summary>
    /// Height of one grid row and the number of items per row, used to size the scroll content.
    /// </summary>
    private const int ROW_HEIGHT = 530;
    private const int COL_NUM = 4;

    private static PiFuPanel m_instance;

    int m_nType = (int)eSkinType.eSkinType_BaseImage;
    Transform m_tfParent;
    Object m_objContainer;
    List<PiFuContainer> m_listContainer = new List<PiFuContainer>();

    public static PiFuPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_tfParent = transform.Find("Scroll View/Viewport/Content");
        m_objContainer = Resources.Load("UI/PiFuContainer");

        for (int nType = (int)eSkinType.eSkinType_BaseImage; nType <= (int)eSkinType.eSkinTyp_Emoji; nType++)
        {
            Toggle tog = transform.Find("Type/Toggle" + nType).GetComponent<Toggle>();
            // A per-iteration copy; without it the lambda would see nType as it stands after the
            // loop ends.
            int nTogType = nType;
            tog.onValueChanged.AddListener((bool bSelect) =>
            {
                // Deselect events, and re-selecting the current type, do not rebuild the list.
                if (bSelect && m_nType != nTogType)
                {
                    m_nType = nTogType;
                    Refresh();
                }
            });
        }
    }

    public override void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            Refresh();
        }
    }

    public override void RefreshUsedFlag()
    {
        for (int i = 0; i < m_listContainer.Count; i++)
        {
            m_listContainer[i].RefreshFlag();
        }
    }

    //时限皮肤(time_oriskinid 不为0)随其原皮肤显示, 不单独列出
    void Refresh()
    {
        List<Protoskin> listSkin = new List<Protoskin>();
        foreach (KeyValuePair<int, Protoskin> kv in Singleton<ProtoManager>.instance.GetTypedSkin(m_nType))
        {
            if (kv.Value.time_oriskinid == 0)
            {
                listSkin.Add(kv.Value);
            }
        }
        // Sorted ascending by sortid, which sets each item's position in the grid.
        listSkin.Sort((Protoskin a, Protoskin b) => { return a.sortid.CompareTo(b.sortid); });

        for (int i = 0; i < listSkin.Count; i++)
        {
            // A new container is made only when the list outgrows the pool.
            if (i >= m_listContainer.Count)
            {
                GameObject go = Instantiate(m_objContainer) as GameObject;
                go.transform.SetParent(m_tfParent);
                go.transform.localScale = Vector3.one;
                m_listContainer.Add(go.AddComponent<PiFuContainer>());
            }
            m_listContainer[i].SetEnable(true);
            m_listContainer[i].SetIndexPos(i);
            m_listContainer[i].SetData(listSkin[i]);
        }
        for (int i = listSkin.Count; i < m_listContainer.Count; i++)
        {
            m_listContainer[i].SetEnable(false);
        }

        RectTransform rect = m_tfParent.GetComponent<RectTransform>();
        Vector2 size = rect.sizeDelta;
        // Rounds up to whole rows: 9 skins give (9 + 3) / 4 = 3 rows, so a height of 1590; no
        // skins give 0.
        size.y = ((listSkin.Count + COL_NUM - 1) / COL_NUM) * ROW_HEIGHT;
        rect.sizeDelta = size;
    }
}
