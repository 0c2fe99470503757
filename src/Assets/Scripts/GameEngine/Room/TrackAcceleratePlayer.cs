/*
 * Moves its GameObject toward a fixed point. TrackPosition adds the component or reuses an
 * existing one and restarts it, so a second call replaces the first target and its callback. Each
 * frame after the delay, the step uses the current speed, and then the speed grows by acceleration
 * times frame time. On arrival the object snaps to the target, the component disables itself and
 * the callback fires once.
 */
using UnityEngine;

/// <summary>
/// 变速追踪: 延迟一段时间后, 以初速度和加速度逐帧飞向目标点; 到达或超时即停在目标点并回调
/// </summary>
public class TrackAcceleratePlayer : MonoBehaviour
{
    public delegate void EventTrackEnd();

    private Vector3 m_v3Target = Vector3.zero;
    private float m_fSpeed;
    private float m_fAccelerate;
    private float m_fMaxTime;
    private float m_fDelay;
    private float m_fRunTime;
    private EventTrackEnd m_eventEnd;

    /// <summary>
    /// 给某个物体挂上追踪并开始
    /// </summary>
    public static void TrackPosition(GameObject obj, Vector3 target, float fInitSpeed, float fAccelerate, EventTrackEnd eventEnd, float fMaxTime, float fDelay)
    {
        TrackAcceleratePlayer track = obj.GetComponent<TrackAcceleratePlayer>();
        if (track == null)
        {
            track = obj.AddComponent<TrackAcceleratePlayer>();
        }
        track.TargetPosition(target, fInitSpeed, fAccelerate, eventEnd, fMaxTime, fDelay);
        track.enabled = true;
    }

    public void Init()
    {
        m_v3Target = Vector3.zero;
        m_fSpeed = 0;
        m_fAccelerate = 0;
        m_fMaxTime = 0;
        m_fDelay = 0;
        m_fRunTime = 0;
        m_eventEnd = null;
    }

    public void TargetPosition(Vector3 target, float fInitSpeed, float fAccelerate, EventTrackEnd eventEnd, float fMaxTime, float fDelay)
    {
        m_v3Target = target;
        m_fSpeed = fInitSpeed;
        m_fAccelerate = fAccelerate;
        m_eventEnd = eventEnd;
        m_fMaxTime = fMaxTime;
        m_fDelay = fDelay;
        m_fRunTime = 0;
    }

    void Update()
    {
        if (m_fDelay > 0)
        {
            m_fDelay -= Time.deltaTime;
            // The frame that ends the delay does not move; motion starts on the next frame.
            return;
        }

        m_fRunTime += Time.deltaTime;
        float fStep = m_fSpeed * Time.deltaTime;
        m_fSpeed += m_fAccelerate * Time.deltaTime;

        Vector3 v3Offset = m_v3Target - transform.position;
        // Example: speed 10, acceleration -20 and dt 0.1 give a step of 1 and a new speed of 8;
        // once speed drops to zero the object jumps to the target, and a max time of 0 arrives on
        // the first moving frame.
        if (fStep >= v3Offset.magnitude || m_fSpeed <= 0 || m_fRunTime >= m_fMaxTime)
        {
            Arrive();
            return;
        }
        transform.position = transform.position + v3Offset.normalized * fStep;
    }

    private void Arrive()
    {
        transform.position = m_v3Target;
        enabled = false;
        EventTrackEnd eventEnd = m_eventEnd;
        // The callback is cleared before it is invoked, so a callback that starts a new track
        // keeps that track's new callback.
        m_eventEnd = null;
        if (eventEnd != null)
        {
            eventEnd();
        }
    }
}
