/*
 * Cross-fades the colour of an optional Image and an optional Text through a list of colours,
 * spending m_useTime seconds on each step. Start picks the first pair of colours. Update advances
 * the timer and, at each step boundary, moves to the next pair. It then writes the blended colour
 * to whichever of the two targets is assigned. Only Once and Loop change the pair.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 场景UI上的Image和Text的颜色动态变化
/// </summary>
public class ImageColorAnim : MonoBehaviour
{
    /// <summary>
    /// 控制图片颜色变化，实例为场景的头顶文字效果
    /// 场景上的UI
    /// </summary>
    public Image m_image;                                   // 玩家的名称Image
    /// <summary>
    /// 控制文本颜色变化，实例为场景的头顶文字效果
    /// 场景上的UI
    /// </summary>
    public Text m_text;                                   // 玩家的发言Text

    private Color m_startColor = Color.white;                      // 开始颜色
    private Color m_endColor = Color.white;                        // 结束颜色

    /// <summary>
    /// Index of the segment's start colour; Start sets it back to 0 after choosing the first pair.
    /// </summary>
    public int m_nCurrent;                                  // 表示当前段数
    public float m_fTimer;                                  // 经过的时间
    public float m_useTime = 1f;                            // 使用时间
    public WrapMode m_wrapMode = WrapMode.Once;             // 循环方式
    public List<Color> m_listColors = new List<Color>();   // 所有段颜色的集合，依次颜色连续性

    void Start()
    {
        m_fTimer = 0f;
        // With fewer than two colours both ends become black, so a single-colour list starts out
        // black.
        if (m_listColors.Count >= 2)
        {
            m_startColor = m_listColors[m_nCurrent];
            m_endColor = m_listColors[m_nCurrent + 1];
        }
        else
        {
            m_startColor = Color.black;
            m_endColor = Color.black;
        }
        m_nCurrent = 0;
    }

        
    void Update()
    {
        // 前后段的颜色相互插值
        m_fTimer += Time.deltaTime;
        // An empty list stops all colour writes, though the timer still grows.
        if (m_listColors.Count <= 0)
        {
            return;
        }

        if (m_fTimer >= m_useTime)
        {
            m_nCurrent++;
            // Once clamps both ends to the last colour. With 3 colours and m_nCurrent 2, the pair
            // becomes 2 and 2, so the last colour is held from then on.
            if (m_wrapMode == WrapMode.Once)
            {
                int nStart = Mathf.Min(m_nCurrent, m_listColors.Count - 1);
                int nEnd = Mathf.Min(m_nCurrent + 1, m_listColors.Count - 1);
                m_startColor = m_listColors[nStart];
                m_endColor = m_listColors[nEnd];
            }
            else if (m_wrapMode == WrapMode.Loop)
            {
                // Loop wraps around. With 3 colours and m_nCurrent 3, the pair is 0 and 1, so the
                // sequence starts over.
                int nStart = m_nCurrent % m_listColors.Count;
                int nEnd = (m_nCurrent + 1) % m_listColors.Count;
                m_startColor = m_listColors[nStart];
                m_endColor = m_listColors[nEnd];
            }
            // Subtracting rather than zeroing carries the leftover time into the next segment. For
            // example, a timer of 1.2 with m_useTime 1 becomes 0.2, so the blend starts at 20%.
            m_fTimer -= m_useTime;
        }

        // m_useTime must be non-zero, because it is the divisor that turns elapsed time into the
        // 0..1 blend factor.
        Color color = Color.Lerp(m_startColor, m_endColor, m_fTimer / m_useTime);
        if (m_image != null)
        {
            m_image.color = color;
        }
        if (m_text != null)
        {
            m_text.color = color;
        }
    }
}
