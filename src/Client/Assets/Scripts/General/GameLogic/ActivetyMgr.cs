/*
 * Tracks start and end timestamps per activity type and answers whether an activity is running
 * now. Instance() creates the single manager lazily. AddInfo and RefreshInfo both replace any
 * existing entry of the same type, and Init and Reset empty the table.
 */
using System.Collections.Generic;
using UnityEngine;


public class ActivetyInfo
{
    public eActivetyType eType;
    public ulong uStartTime;
    public ulong uEndTime;
    
}
public class ActivetyMgr
{
    private static ActivetyMgr m_instance;
    private Dictionary<eActivetyType, ActivetyInfo> m_dicActiveInfo = new Dictionary<eActivetyType, ActivetyInfo>();
    public static ActivetyMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ActivetyMgr();
            m_instance.Awake();
        }
        return m_instance;
    }
    void Awake()
    {
        
    }

    public void Init()
    {
        m_dicActiveInfo.Clear();
    }
    public void Reset()
    {
        m_dicActiveInfo.Clear();
    }


    public void AddInfo(ActivetyInfo info)
    {
        if (m_dicActiveInfo.ContainsKey(info.eType))
        {
            m_dicActiveInfo[info.eType] = info;
        }
        else
        {
            m_dicActiveInfo.Add(info.eType, info);
        }
    }

    public void RefreshInfo(ActivetyInfo info)
    {
        if (m_dicActiveInfo.ContainsKey(info.eType))
        {
            m_dicActiveInfo[info.eType] = info;
        }
        else
        {
            m_dicActiveInfo.Add(info.eType, info);
        }
     
    }

    public bool IsActiveTime(eActivetyType eType) 
    {
        if (!m_dicActiveInfo.ContainsKey(eType))
        {
            return false;
        }

        // Both bounds are exclusive: with start 100 and end 200, server timestamps 101 to 199
        // count as active, while 100 and 200 do not.
        if (TimeSynchronization.ServerTimestamp > m_dicActiveInfo[eType].uStartTime && TimeSynchronization.ServerTimestamp < m_dicActiveInfo[eType].uEndTime)
        {
            return true;
        }
        return false;
    }

}
