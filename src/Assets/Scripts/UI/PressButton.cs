/*
 * Repeat button: pointer down fires onTrigger at once and starts a timer, Update fires again every
 * OneceActionTime seconds while held, and pointer up or disabling the component stops it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 长按按钮: 按下立即触发一次, 按住期间每隔 OneceActionTime 秒再触发一次, 抬起停止
/// </summary>
public class PressButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public UnityEvent onTrigger = new UnityEvent();
    public float OneceActionTime = 0.2f;

    private bool m_bPressed = false;
    private float m_fTimer = 0;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!enabled)
        {
            return;
        }
        // Resetting the timer means each press waits a full interval before its first repeat.
        m_bPressed = true;
        m_fTimer = 0;
        onTrigger.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        m_bPressed = false;
    }

    /// <summary>
    /// Without this, a button disabled while held would resume repeating when enabled again.
    /// </summary>
    void OnDisable()
    {
        m_bPressed = false;
    }

    void Update()
    {
        if (!m_bPressed)
        {
            return;
        }
        m_fTimer += Time.deltaTime;
        if (m_fTimer >= OneceActionTime)
        {
            // Subtracting, rather than zeroing, carries the extra time forward. With 0.2 and a
            // 0.25-second frame, it fires and 0.05 remains. It fires at most once per frame.
            m_fTimer -= OneceActionTime;
            onTrigger.Invoke();
        }
    }
}
