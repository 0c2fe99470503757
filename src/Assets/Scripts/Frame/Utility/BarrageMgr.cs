using System;
using System.Collections.Generic;
using UnityEngine;

public class BarrageMgr
{
    /// <summary>
    /// Seconds reserved for each single-mode barrage before the next may start.
    /// </summary>
    const float lastMoveSecond = 3f;

    private static BarrageMgr m_instance;
    private UnityEngine.Object m_obj;

    private BarrageMoveModel m_eMoveType;
    private int m_nMoveOffset;
    private bool m_bReceive = true;

    private Queue<Barrage> m_queCacheB = new Queue<Barrage>();
    /// <summary>
    /// Time.time at which the next single-mode barrage may appear.
    /// </summary>
    private float m_fNextShowTime;

   

    private List<Barrage> m_listBar = new List<Barrage>();


    public BarrageMgr()
    {
    }

    public bool ReceiveMsg
    {
        get { return m_bReceive; }
        set { m_bReceive = value; }
    }

    public static BarrageMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BarrageMgr();
            m_instance.Awake();
        }
        return m_instance;
    }

    private void Awake()
    {
    }

    public void Init()
    {
        m_bReceive = true;
        m_obj = Resources.Load("UI/BarrageItem");
        m_nMoveOffset = 0;
    }

    public void SetMoveModel(BarrageMoveModel eType)
    {
        m_eMoveType = eType;
    }

    /// <summary>
    /// Leaves the single-mode queue as it is; ResetHistory clears both the history and the queue.
    /// </summary>
    public void Reset()
    {
        m_eMoveType = BarrageMoveModel.BarrageMoveModel_Single;
        m_nMoveOffset = 0;
        m_bReceive = true;
        m_listBar.Clear();
        if (m_obj != null)
        {
            m_obj = null;
        }
    }

    /// <summary>
    /// Shows the oldest queued barrage. Outside the game state it returns before dequeuing, so that
    /// entry stays in the queue.
    /// </summary>
    private void DoSingleBarrage()
    {
        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Game)
        {
            //游戏画面切换的话，则不显示剩余的弹幕信息
            return;
        }

        if (m_queCacheB.Count <= 0)
        {
            return;
        }

        if (m_obj == null)
        {
            return;
        }
        Barrage barr = m_queCacheB.Dequeue();
        if (barr == null)
            return;
        m_nMoveOffset = 0;
        var go = UnityEngine.Object.Instantiate((GameObject)m_obj);
        go.transform.parent = UICamera.Instance().transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        var item = go.AddComponent<BarrageItem>();
        item.SetData(barr, m_nMoveOffset);
    }

    private void ShowBarrage(Barrage br)
    {
        if (m_obj == null)
        {
            return;
        }
        // Each queued barrage is matched by one DoSingleBarrage call, either now or by a timer.
        // Example: at time 10 with nothing pending, the wait is 0, it shows now, and the next slot
        // is 13. A second barrage at 11 waits 2 seconds and moves the slot to 16.
        if(m_eMoveType==BarrageMoveModel.BarrageMoveModel_Single)
        {
            m_queCacheB.Enqueue(br);
            float waitSecond = Mathf.Max(0f, m_fNextShowTime - Time.time);
            m_fNextShowTime = Time.time + waitSecond + lastMoveSecond;
            if(waitSecond<=0f)
            {
                DoSingleBarrage();
            }
            else
            {
                Timer.Instance().AddTimer(waitSecond, false, DoSingleBarrage, eTimerType.eTimerType_InRoom);
            }
        }
        else
        {
            // Cycles the line index. With 4 lines, starting from 0, successive barrages use 1, 2,
            // 3, then 0.
            m_nMoveOffset = (m_nMoveOffset + 1) % GameDefine.MaxBarrageLine;
            var go = UnityEngine.Object.Instantiate((GameObject)m_obj);
            go.transform.parent = UICamera.Instance().transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            var item = go.AddComponent<BarrageItem>();
            item.SetData(br, m_nMoveOffset);
        }
    }

    /// <summary>
    /// Does nothing while receiving is off.
    /// </summary>
    public void OnReceiveBarrage(Barrage br)
    {
        if (!m_bReceive)
            return;
        ShowBarrage(br);
        if (br.nGiftID == 0)
        {
            AddToHistory(br);
        }
    }

    void AddToHistory(Barrage br)
    {
        int cacheCount = m_listBar.Count;
        // When full, the oldest (last) entry is dropped before the new one goes to the front.
        if (cacheCount < GameDefine.MAX_HISTORY_BARRAGENUM)
        {
            m_listBar.Insert(0, br);
        }
        else
        {
            int removeIndex = m_listBar.Count;
            m_listBar.RemoveAt(removeIndex-1);
            m_listBar.Insert(0, br);
        }
    }

    public List<Barrage> GetBarrageList()
    {
        return m_listBar;
    }

    public void ResetHistory()
    {
        m_listBar.Clear();
        m_queCacheB.Clear();
    }
}
