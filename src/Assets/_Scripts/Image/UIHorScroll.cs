/*
 * Paged horizontal scroller. Dragging moves Content by the pointer delta. On release it keeps the
 * current page, or picks the neighbour when the drag went past 10% of a page width, and Update
 * then slides there at one page per 0.2 s. ResetStep snaps to a page and fires the reset event,
 * and Update calls it on arrival, so each settled move ends through ResetStep.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 左右翻页: 内容(Content)按 ContentChildSizeX 列等分成页; 拖动松手后滑到相邻页并停在整页上
/// </summary>
public class UIHorScroll : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public delegate void EventMoveBegin();
    public delegate void EventResetEnd(int nCurrent);

    public event EventMoveBegin m_eventMoveBegin;
    public event EventResetEnd m_eventResetEnd;

    public RectTransform m_rtfContent;
    public int ContentChildSizeX = 1;

    private static float m_fTurnRate = 0.1f;                // 拖过一页的这个比例就翻页
    private static float m_fMoveTime = 0.2f;                // 翻一页用的时间

    private int m_nCurrent = 0;
    private int m_nTarget = 0;
    private bool m_bMoving = false;

    void Awake()
    {
        m_rtfContent = transform.Find("Content").GetComponent<RectTransform>();
    }

    private float PageWidth()
    {
        // Content width split evenly by page count, e.g. 1200 wide with 3 pages gives 400; a page
        // count of 0 or less gives 0.
        return ContentChildSizeX > 0 ? m_rtfContent.sizeDelta.x / ContentChildSizeX : 0;
    }

    // 第 n 页居中时内容的位置
    private float PagePosX(int n)
    {
        // e.g. width 1200 with 3 pages: page 0 gives 600-200 = 400, page 1 gives 0, page 2 gives
        // -400; higher pages sit further left.
        return m_rtfContent.sizeDelta.x * 0.5f - PageWidth() * (n + 0.5f);
    }

    /// <summary>
    /// 直接停到第 n 页
    /// </summary>
    public void ResetStep(int n)
    {
        m_nCurrent = Mathf.Clamp(n, 0, Mathf.Max(ContentChildSizeX - 1, 0));
        m_nTarget = m_nCurrent;
        m_bMoving = false;
        m_rtfContent.anchoredPosition = new Vector2(PagePosX(m_nCurrent), m_rtfContent.anchoredPosition.y);
        if (m_eventResetEnd != null)
        {
            m_eventResetEnd(m_nCurrent);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        m_bMoving = false;
        if (m_eventMoveBegin != null)
        {
            m_eventMoveBegin();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 v2Pos = m_rtfContent.anchoredPosition;
        v2Pos.x += eventData.delta.x;
        m_rtfContent.anchoredPosition = v2Pos;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        float fOffset = m_rtfContent.anchoredPosition.x - PagePosX(m_nCurrent);
        m_nTarget = m_nCurrent;
        if (Math.Abs(fOffset) > PageWidth() * m_fTurnRate)
        {
            // A negative offset means the content was dragged left, so the next page is chosen;
            // e.g. with 400-wide pages, an offset of -50 exceeds 40 and moves the target up one
            // page.
            m_nTarget += fOffset < 0 ? 1 : -1;
        }
        m_nTarget = Mathf.Clamp(m_nTarget, 0, Mathf.Max(ContentChildSizeX - 1, 0));
        m_bMoving = true;
    }

    void Update()
    {
        if (!m_bMoving)
        {
            return;
        }
        float fTarget = PagePosX(m_nTarget);
        float fStep = PageWidth() / m_fMoveTime * Time.deltaTime;
        Vector2 v2Pos = m_rtfContent.anchoredPosition;
        // Snaps when within one frame's step, or when the step is 0 (zero page width or zero
        // deltaTime), so the move cannot stall.
        if (fStep <= 0 || Math.Abs(fTarget - v2Pos.x) <= fStep)
        {
            ResetStep(m_nTarget);
            return;
        }
        v2Pos.x += fTarget > v2Pos.x ? fStep : -fStep;
        m_rtfContent.anchoredPosition = v2Pos;
    }
}
