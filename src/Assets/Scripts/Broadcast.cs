/*
 * Scrolls one notice at a time from right to left across a masked bar, repeating it a set number
 * of times. BroadString starts a notice, and StartMove puts the text at the right end of its
 * travel. Update moves it left each frame and, at the far end, either restarts it or calls End.
 * End hides the bar and fires m_eventEnd. RequestShow also fires m_eventEnd, so the listener is
 * asked for the next notice when the bar is idle.
 */
using UnityEngine;
using UnityEngine.UI;

// 系统广播: 顶部从右向左滚动的文字, 一条按次数播完后通知要下一条
public class Broadcast : MonoBehaviour
{
    private static Broadcast m_instance = null;

    public delegate void EventEnd();
    /// <summary>
    /// Called to ask for the next notice, both from RequestShow when idle and from End.
    /// </summary>
    public EventEnd m_eventEnd;

    private const float MoveTime = 10f;     // 滚过一遍的时间

    private RectTransform m_rtMask;
    private Text m_text;
    private bool m_bShowing = false;
    private int m_nRepet = 0;
    private float m_fEndX = 0;
    private float m_fMoveSeg = 0;

    public static Broadcast Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        Init();
    }

    protected void Init()
    {
        m_rtMask = transform.Find("Mask").GetComponent<RectTransform>();
        m_text = transform.Find("Mask/Text").GetComponent<Text>();

        gameObject.SetActive(false);
    }

    void Update()
    {
        if (!m_bShowing)
        {
            return;
        }

        Vector3 pos = m_text.transform.localPosition;
        pos.x -= m_fMoveSeg * Time.deltaTime;
        m_text.transform.localPosition = pos;

        // Keep moving until x reaches m_fEndX, the far end of the travel set in StartMove.
        if (pos.x > m_fEndX)
        {
            return;
        }

        m_nRepet--;
        if (m_nRepet > 0)
        {
            StartMove();
        }
        else
        {
            End();
        }
    }

    // 有新的广播排队: 没在播时马上要一条
    public void RequestShow()
    {
        if (m_bShowing)
        {
            return;
        }

        if (m_eventEnd != null)
        {
            m_eventEnd();
        }
    }

    public virtual void BroadString(string strNotice, int nRepet)
    {
        m_bShowing = true;
        // Values below 1, including 0 and negatives, still play the notice once.
        m_nRepet = Mathf.Max(1, nRepet);
        m_text.text = strNotice;

        gameObject.SetActive(true);
        StartMove();
    }

    void StartMove()
    {
        RectTransform rtText = m_text.GetComponent<RectTransform>();
        // Travel runs from +fHalf to -fHalf in MoveTime seconds. With a mask 800 wide and text 400
        // wide, fHalf is 600, so 1200 units pass at 120 per second.
        float fHalf = (m_rtMask.rect.width + rtText.rect.width) / 2;

        m_fEndX = -fHalf;
        m_fMoveSeg = fHalf * 2 / MoveTime;

        Vector3 pos = m_text.transform.localPosition;
        pos.x = fHalf;
        m_text.transform.localPosition = pos;
    }

    void End()
    {
        // Hide and clear the flag before firing m_eventEnd, so a BroadString call from the
        // listener leaves the bar showing again rather than being undone by these lines.
        m_bShowing = false;
        gameObject.SetActive(false);

        if (m_eventEnd != null)
        {
            m_eventEnd();
        }
    }
}
