using UnityEngine;

/// <summary>
/// 动画结束通知: 动画最后一帧的动画事件调用 OnAnimationEnd, 转发给 m_endEvent
/// </summary>
public class AnimationEnd : MonoBehaviour
{
    public delegate void EventEnd();
    public event EventEnd m_endEvent;

    /// <summary>
    /// Does nothing when no listener has subscribed to m_endEvent.
    /// </summary>
    public void OnAnimationEnd()
    {
        if (m_endEvent != null)
        {
            m_endEvent();
        }
    }
}
