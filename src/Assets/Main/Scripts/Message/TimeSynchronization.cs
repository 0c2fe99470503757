using System;
using UnityEngine;

/// <summary>
/// The server's clocks as the client keeps them between messages: ServerTimestamp (unix seconds, set at
/// login) and ServerTime (seconds into the match, set from the room data) both run on from the moment
/// they were set. RoomDelay, the heart beat's round trip, is told to m_eventRoomDelay.
/// </summary>
public class TimeSynchronization
{
    private static ulong m_uTimestamp = 0;
    private static float m_fTimestampSetAt = 0f;
    private static float m_fServerTime = 0f;
    private static float m_fServerTimeSetAt = 0f;
    private static float m_fRoomDelay = 0f;

    public static float LastPairTime = 0f;

    public static event Action<float> m_eventRoomDelay;

    public static ulong ServerTimestamp
    {
        get { return m_uTimestamp + (ulong)(Time.realtimeSinceStartup - m_fTimestampSetAt); }
        set
        {
            m_uTimestamp = value;
            m_fTimestampSetAt = Time.realtimeSinceStartup;
        }
    }

    public static float ServerTime
    {
        get { return m_fServerTime + (Time.realtimeSinceStartup - m_fServerTimeSetAt); }
        set
        {
            m_fServerTime = value;
            m_fServerTimeSetAt = Time.realtimeSinceStartup;
        }
    }

    public static float RoomDelay
    {
        get { return m_fRoomDelay; }
        set
        {
            m_fRoomDelay = value;
            if (m_eventRoomDelay != null)
            {
                m_eventRoomDelay(value);
            }
        }
    }

    public static void Clear()
    {
        m_uTimestamp = 0;
        m_fServerTime = 0f;
        m_fRoomDelay = 0f;
        LastPairTime = 0f;
    }
}
