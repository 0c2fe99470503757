/*
 * Full-screen viewer that shows a set of skins as 3D models, one per page, on a horizontal
 * scroller with page-dot markers. SetImageShow clears the old items, lays out one dot per skin and
 * sizes the scroll content to the item count. It then spawns a container per skin and loads each
 * model into its container asynchronously. The scroller's events keep the caption and the selected
 * dot in step with the current page. The caption is hidden while the scroller is moving and reset
 * to the current skin's name when it stops.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大图的显示界面，3D
/// </summary>
public class ImageShowPanel : MonoBehaviour
{

    private static ImageShowPanel m_instance;               // 静态实例

    /// <summary>
    ///  Image的大小
    /// </summary>
    public float m_fImageItemSize = 3000f;

    /// <summary>
    /// Uniform scale applied to every loaded model, since the prefab's own size is tiny next to the
    /// content units.
    /// </summary>
    private static float m_fModelScale = 400;               // 模型大小的缩放

    private UIHorScroll m_horScroll;                                     // 左右滑动的脚本
    private RectTransform m_tfContent;                                   // 按钮的父亲节点
    private Text m_textName;                                             // 奖励物品的名称
    private Object m_objImageItem;                                       // 奖励物品Item预设

    /// <summary>
    /// 所有的Image集合
    /// </summary>
    private List<int> m_listAllInfos = new List<int>();                  // 所有显示的信息

    private float m_fPagNumInterval = 30;                                  // PagNum的间隔
    /// <summary>
    /// 所有PagNum的集合
    /// </summary>
    private List<RectTransform> m_listTfPagNums = new List<RectTransform>();       // PagNum的集合
    /// <summary>
    /// 所有PagNum上的选中标记集合
    /// </summary>
    private List<Transform> m_listTfPagNumChecks = new List<Transform>();   // PagNum选中标记的集合

    public static ImageShowPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        // Without a ScrollCamera/Scroll child the scroller and content stay null, and SetImageShow
        // depends on both.
        Transform tfScroll = transform.Find("ScrollCamera/Scroll");
        if (tfScroll != null)
        {
            m_horScroll = tfScroll.GetComponent<UIHorScroll>();
            m_tfContent = m_horScroll.m_rtfContent;

            m_horScroll.m_eventMoveBegin += ScrollMoveBegin;
            m_horScroll.m_eventResetEnd += ScrollMoveEnd;
        }

        m_objImageItem = Resources.Load("UI/ImageItemContainer");

        Transform tfName = transform.Find("Name");
        m_textName = tfName.GetComponent<Text>();

        Transform tfClose = transform.Find("ButtonClose");
        Button btnClose = tfClose.GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });

        // 找PagNum
        Transform tfPagNum = transform.Find("PagNum");
        // Each child of PagNum is one page dot, and its first child is the selected marker. The
        // pool size limits how many skins can be laid out.
        for (int i = 0; i < tfPagNum.childCount; ++i)
        {
            m_listTfPagNums.Add(tfPagNum.GetChild(i).GetComponent<RectTransform>());
            m_listTfPagNumChecks.Add(m_listTfPagNums[i].GetChild(0));
        }

    }
    /// <summary>
    /// 开始移动
    /// </summary>
    private void ScrollMoveBegin()
    {
        m_textName.gameObject.SetActive(false);
    }
    /// <summary>
    /// 结束移动
    /// </summary>
    private void ScrollMoveEnd(int nCurrent)
    {
        // 有相应的效果
        if (nCurrent < m_listAllInfos.Count)
        {
            m_textName.gameObject.SetActive(true);
            Protoskin pt = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get((short)m_listAllInfos[nCurrent]);
            // An unknown skin ID leaves the caption visible but unchanged and skips updating the
            // dots.
            if (pt == null)
            {
                return;
            }
            m_textName.text = pt.name;

            for (int i = 0; i < m_listTfPagNumChecks.Count; ++i)
            {
                m_listTfPagNumChecks[i].gameObject.SetActive(i == nCurrent);
            }
        }
    }
    
    void Start()
    {
        
    }

        
    void Update()
    {
        
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }

    /// <summary>
    /// 设置前面的信息
    /// </summary>
    public void SetImageShow(List<int> images)
    {
        // Clears the previous set first, so calling this again replaces the pages rather than
        // adding to them.
        ClearItmes();
        for (int i = 0; i < images.Count; ++i)
        {
            m_listAllInfos.Add(images[i]);
        }

        // Only logged: more skins than dots still run into the dot loop below.
        if (m_listAllInfos.Count > m_listTfPagNums.Count)
        {
            Debug.LogError("Image Show ShowNum Out Of PagNums Range");
        }

        // This centres the dots on zero. With 3 skins and a 30 spacing, fStart is -45 and the dots
        // land at -30, 0 and 30.
        float fStart = m_listAllInfos.Count * m_fPagNumInterval * -0.5f;

        for (int i = 0; i < m_listAllInfos.Count; ++i)
        {
            m_listTfPagNums[i].anchoredPosition = new Vector2(fStart + m_fPagNumInterval * i + m_fPagNumInterval * 0.5f, 0);
            m_listTfPagNums[i].gameObject.SetActive(true);
            m_listTfPagNumChecks[i].gameObject.SetActive(false);
        }
        for (int i = m_listAllInfos.Count; i < m_listTfPagNums.Count; ++i)
        {
            m_listTfPagNums[i].gameObject.SetActive(false);
        }

        // The scroller is told how many pages there are, so its steps match the items placed
        // below.
        m_horScroll.ContentChildSizeX = images.Count;                                // 这里就是width列
        m_tfContent.sizeDelta = new Vector2(images.Count * m_fImageItemSize, m_tfContent.sizeDelta.y);

        for (int i = 0; i < images.Count; ++i)
        {
            GameObject goItem = Object.Instantiate(m_objImageItem) as GameObject;
            goItem.transform.SetParent(m_tfContent);
            goItem.transform.localScale = Vector3.one;
            RectTransform rtf = goItem.GetComponent<RectTransform>();
            // 设置positon
            rtf.anchoredPosition = new Vector2(m_fImageItemSize * i - m_tfContent.sizeDelta.x * 0.5f + m_fImageItemSize * 0.5f, 0);

            Protoskin ptSKin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get((short)images[i]);
            // A missing skin entry still leaves its empty container page in place.
            if (ptSKin == null)
            {
                continue;
            }

            // The model arrives later, in this callback, parented under its page. rtf is captured
            // per iteration, so each model goes to its own page.
            ResLoadMgr.Instance().LoadRes(ptSKin.prefab, BundleResType.BundleResType_Prefab
                                          , delegate(BundleRes br)
            {
                GameObject go = Object.Instantiate(br.m_resObj) as GameObject;
                go.transform.SetParent(rtf);
                // Moves the model onto the ImageShow layer, presumably so that only the panel's
                // own camera renders it.
                GameDefine.SetObjsLayer(go, "ImageShow");
                go.transform.localScale = Vector3.one * m_fModelScale;
                go.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                go.transform.localPosition = new Vector3(0f, 200f, 0f);
                return;
            });
        }
        // 结束的状态
        m_horScroll.ResetStep(0);

        // 选中第一个
        m_listTfPagNumChecks[0].gameObject.SetActive(true);
        // Calling this directly sets the caption for page 0 without waiting for a scroll event.
        ScrollMoveEnd(0);
    }
    /// <summary>
    /// 清理
    /// </summary>
    private void ClearItmes()
    {
        // Removes every container, along with any model loaded into it, from the content.
        for (int i = 0; i < m_tfContent.childCount; i++)
        {
            Destroy(m_tfContent.GetChild(i).gameObject);
        }
        m_listAllInfos.Clear();
    }

}
