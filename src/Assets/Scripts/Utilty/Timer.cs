/*
 * Runs delayed and repeating callbacks from Update using frame time. AddTimer and RemoveTimer only
 * write to staging collections, which Update merges at the start of each frame before running due
 * callbacks. This lets callbacks add or remove timers without changing m_dicCall while it is being
 * enumerated. Each timer carries a type so Clear can drop one group, such as hall timers or room
 * timers.
 */
using UnityEngine;
using System.Collections.Generic;
public class CallTime
{
    /// <summary>
    /// fDelay is the period in seconds and fRun is the time accumulated since the last firing.
    /// </summary>
    public float fDelay;
    public float fRun;
    public bool bRepeat;
    public System.Action func;
    public eTimerType eType; //一个表示场景的枚举，因为计时器增加了一个清空切换场景定时器的功能
}
//计时管理
public class Timer : MonoBehaviour {
    private static Timer m_instance;
    private int m_nTimerID;
    private List<int> m_listClear = new List<int>();
    private Dictionary<int, CallTime> m_dicCall = new Dictionary<int, CallTime>();

    private Dictionary<int, CallTime> m_dicDelayAdd = new Dictionary<int, CallTime>();
    private List<int> m_listDelayDel = new List<int>();
    public static Timer Instance()
    {
        return m_instance;
    }
    // Use this for initialization
    void Start()
    {
        m_instance = this;
        m_nTimerID = 0;
    }

    // Update is called once per frame
    void Update()
    {
        m_listClear.Clear();

        // Timers added since the last frame become active here, so a new timer starts counting in
        // the frame after AddTimer.
        foreach(var iter in m_dicDelayAdd)
        {
            m_dicCall.Add(iter.Key, iter.Value);
        }
        m_dicDelayAdd.Clear();

        for(int i = 0; i < m_listDelayDel.Count; ++i)
        {
            if(m_dicCall.ContainsKey(m_listDelayDel[i]) == true)
            {
                m_dicCall.Remove(m_listDelayDel[i]);
            }
        }

        m_listDelayDel.Clear();

        foreach (var iter in m_dicCall)
        {
            iter.Value.fRun += Time.deltaTime;
            // A timer fires at most once per frame. A repeating timer keeps its overshoot: a delay
            // of 1.0 and fRun of 1.02 leave 0.02 toward the next period.
            if (iter.Value.fRun > iter.Value.fDelay)
            {
                iter.Value.func();
                if (iter.Value.bRepeat)
                {
                    iter.Value.fRun -= iter.Value.fDelay;   //当时间参差的情况  fdelay是个负数，导致fRun大于fdelay时，条件成立执行函数，可能会出现问题？
                }
                else
                {
                    m_listClear.Add(iter.Key);  //突然发现，当操作timer时 操作对应kv会报错，最后执行移除
                }
            }
        }

        // One-shot timers are removed after the loop, because removing during enumeration would
        // throw.
        for (int i = 0; i < m_listClear.Count; ++i)
        {
            m_dicCall.Remove(m_listClear[i]);
        }
    }

    //需要判断一下什么时间来创建timer，hall需要一直存在的timer,room里面需要的timer
    public int AddTimer(float fDelay,bool bRepeat,System.Action func,eTimerType eType)
    {
        CallTime call = new CallTime();
        call.fDelay = fDelay;
        call.bRepeat = bRepeat;
        call.func = func;
        call.fRun = 0;
        call.eType = eType;
       
        // IDs start at 1 and grow by one per call, so 0 is never a live ID.
        m_nTimerID++;

        m_dicDelayAdd.Add(m_nTimerID, call);

        return m_nTimerID;
    }

    //清空计时器,切换场景清空计时器
    public void ClearAll()
    {
        Clear(eTimerType.eTimerType_InHall);
        Clear(eTimerType.eTimerType_InRoom);
    }

    //清空指定计时器 在房间外时，清空房间内创建的计时器
    public void Clear(eTimerType eType)
    {
        // With no active timer it returns before clearing pending adds, so timers added this frame
        // survive.
        if (m_dicCall.Count <= 0) //当时房间内外可能出现计时器创建在房间内外代码相互调用
        {
            return;
        }

        foreach (var iter in m_dicCall)   //直接操作会报错
        {
            if(iter.Value.eType == eType)
            {
                m_listDelayDel.Add(iter.Key);
            }
        }

        // Clears all pending adds, whatever their type.
        m_dicDelayAdd.Clear();  //延时添加的情况，如果计时器已经创建并且没开始运行，切换场景在这清楚，在计时器不运行情况下，下面Remove没用
    }

    public void RemoveTimer(int nID)
    {
        // A timer that is not yet active is dropped at once; an active one is removed at the start
        // of the next Update.
        if (m_dicDelayAdd.ContainsKey(nID))
        {
            m_dicDelayAdd.Remove(nID);
        }
        if (m_dicCall.ContainsKey(nID))
        {
            m_listDelayDel.Add(nID);
        }
    }
}
