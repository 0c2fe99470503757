/*
 * Controls the "Bottom" hint line under a ScrollRect, hidden at start. JudgeBottomShowOrHide shows
 * the load-more text only when the content is taller than the view, so call it after the list has
 * been rebuilt. NoticeString and ShowLoadingInfo always show the line with their own text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 滚动列表底部的提示: 正在加载、没有更多等; 内容超出可视区域时才显示"上拉加载更多"
/// </summary>
public class ScrollRectHelper : MonoBehaviour
{
    private ScrollRect m_sr;
    private Transform m_tfBottom;
    private Text m_textBottom;

    void Awake()
    {
        m_sr = transform.GetComponent<ScrollRect>();
        m_tfBottom = transform.Find("Bottom");
        m_textBottom = m_tfBottom.Find("Text").GetComponent<Text>();
        m_tfBottom.gameObject.SetActive(false);
    }

    /// <summary>
    /// 列表刷新后: 内容超出可视区域才显示底部提示
    /// </summary>
    public void JudgeBottomShowOrHide()
    {
        RectTransform rtfView = m_sr.transform as RectTransform;
        // Content 1200 high in an 800-high view shows the hint; content 600 high hides it.
        bool bOver = m_sr.content.sizeDelta.y > rtfView.sizeDelta.y;
        m_textBottom.text = "上拉加载更多";
        m_tfBottom.gameObject.SetActive(bOver);
    }

    public void NoticeString(string strNotice)
    {
        m_textBottom.text = strNotice;
        m_tfBottom.gameObject.SetActive(true);
    }

    public void ShowLoadingInfo()
    {
        m_textBottom.text = "加载中...";
        m_tfBottom.gameObject.SetActive(true);
    }
}
