/*
 * Keeps one RoomBall component per ball ID and recycles ball game objects through per-type queues.
 * CreateRoomBall takes a pooled ball, or builds a new one, as a MainRoomBall when the player
 * matches the local account and as a plain RoomBall otherwise, then registers it and raises the
 * create event. Deletion returns balls to the queue matching their component and fires before and
 * end events around that step. Each frame, Update moves the registered MainRoomBall balls and tops
 * up the plain RoomBall queue by one object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoomBallMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance() returns null before any RoomBallMgr has woken, and the last one
    /// to wake replaces earlier ones.
    /// </summary>
    private static RoomBallMgr m_instance;

    public delegate void EventRoomPlayerCreate(ushort ballID, RoomPlayer rp);
    public EventRoomPlayerCreate m_eventRoomPlayerCreate;

    public delegate void EventRoomPlayerDestroyBefore(ushort ballID, UInt64 playerID);
    public EventRoomPlayerDestroyBefore m_eventRoomPlayerDestroyBefore;

    public delegate void EventRoomPlayerDestroyEnd(ushort ballID, UInt64 playerID);
    public EventRoomPlayerDestroyEnd m_eventRoomPlayerDestroyEnd;

    private Dictionary<ushort, RoomBall> m_dicRoomBalls = new Dictionary<ushort, RoomBall>();
    /// <summary>
    /// Keys are exact types, and only the two added in Awake exist, so PoolBall's indexer depends
    /// on Awake having run.
    /// </summary>
    private Dictionary<System.Type, Queue<RoomBall>> m_dicPool = new Dictionary<Type, Queue<RoomBall>>();

    public static RoomBallMgr Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_dicPool.Add(typeof(MainRoomBall), new Queue<RoomBall>());
        m_dicPool.Add(typeof(RoomBall), new Queue<RoomBall>());
    }

    // Use this for initialization
    void Start()
    {
        InitFillPoll();
    }

    public RoomBall CreateRoomBall(ushort ballID, RoomPlayer rp)
    {
        RoomBall rb = null;
        if (rp.PlayerID == AccountInfoMgr.Instance().PlayerID)
        {
            // Null from GetPoolBall means the queue is empty or the type is not a key, so a fresh
            // object is built instead.
            rb = GetPoolBall(typeof(MainRoomBall));
            if (rb == null)
            {
                GameObject go = new GameObject();
                rb = go.AddComponent<MainRoomBall>();
            }
        }
        else
        {
            rb = GetPoolBall(typeof(RoomBall));
            if (rb == null)
            {
                GameObject go = new GameObject();
                rb = go.AddComponent<RoomBall>();
            }
        }

        rb.BallID = ballID;
        rb.RoomPlayer = rp;

        rb.gameObject.SetActive(true);

        // Add throws on a duplicate ballID, after the ball has already been taken from the pool
        // and activated.
        m_dicRoomBalls.Add(ballID, rb);

        if (m_eventRoomPlayerCreate != null)
        {
            m_eventRoomPlayerCreate(ballID, rp);
        }

        return rb;
    }

    public RoomBall GetRoomBall(ushort ballID)
    {
        if (m_dicRoomBalls.ContainsKey(ballID))
        {
            return m_dicRoomBalls[ballID];
        }

        return null;
    }

    void PoolBall(RoomBall rb)
    {
        rb.transform.SetParent(null);
        rb.gameObject.SetActive(false);
        rb.RoomPlayer = null;
        // RoomPlayer is cleared before pooling, so a pooled ball holds no player.
        rb.Initialize();

        // The queue is chosen by the component actually on the object, not by the static type of
        // the argument.
        MainRoomBall mrb = rb.GetComponent<MainRoomBall>();
        if (mrb != null)
        {
            m_dicPool[typeof(MainRoomBall)].Enqueue(rb);
        }
        else
        {
            m_dicPool[typeof(RoomBall)].Enqueue(rb);
        }
    }

    void UpdateFillPool()
    {
        // Adds at most one object per call, so a queue three short of BALLPOOLSIZE is full again
        // after three frames.
        if (m_dicPool[typeof(RoomBall)].Count < GameDefine.BALLPOOLSIZE)
        {
            GameObject go = new GameObject();
            RoomBall b = go.AddComponent<RoomBall>();

            PoolBall(b);
        }
    }

    void InitFillPoll()
    {
        for (int i = 0; i < GameDefine.BALLPOOLSIZE; ++i)
        {
            GameObject go = new GameObject();
            MainRoomBall b = go.AddComponent<MainRoomBall>();

            PoolBall(b);
        }
    }

    RoomBall GetPoolBall(System.Type t)
    {
        if (!m_dicPool.ContainsKey(t))
        {
            return null;
        }

        if (m_dicPool[t].Count == 0)
        {
            return null;
        }

        return m_dicPool[t].Dequeue();
    }

    public Dictionary<ushort, RoomBall> GetAllRoomBall()
    {
        return m_dicRoomBalls;
    }

    public void DeleteRoomBall(ushort ballID)
    {
        if (m_dicRoomBalls.ContainsKey(ballID))
        {
            RoomBall rb = m_dicRoomBalls[ballID];
            // Read before PoolBall, which sets RoomPlayer to null, so both events still receive
            // the player ID.
            ulong playerID = rb.RoomPlayer.PlayerID;
            if (m_eventRoomPlayerDestroyBefore != null)
            {
                // Fires while the ball is still registered, so GetRoomBall still finds it.
                m_eventRoomPlayerDestroyBefore(ballID, playerID);
            }
            PoolBall(m_dicRoomBalls[ballID]);
            m_dicRoomBalls.Remove(ballID);
            if (m_eventRoomPlayerDestroyEnd != null)
            {
                m_eventRoomPlayerDestroyEnd(ballID, playerID);
            }
        }
    }
    public void DeleteRoomBallAll()
    {
        // No destroy events fire here, and entries are cleared only after the loop because
        // removing inside foreach would throw.
        foreach (var item in m_dicRoomBalls)
        {
            ushort ballid = item.Key;
            if (m_dicRoomBalls.ContainsKey(ballid))
            {
                RoomBall rb = m_dicRoomBalls[ballid];
                PoolBall(m_dicRoomBalls[ballid]);
            }
        }
        m_dicRoomBalls.Clear();
    }

    public void ClearRoomBalls()
    {
        foreach (var item in m_dicRoomBalls)
        {
            // Objects are destroyed rather than pooled, the queues are left untouched, and no
            // events fire.
            Destroy(item.Value.gameObject);
        }

        m_dicRoomBalls.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        foreach (var b in m_dicRoomBalls)
        {
            // Exact type match, so only MainRoomBall itself moves, not any subclass of it.
            if (b.Value.GetType() == typeof(MainRoomBall))
            {
                (b.Value as MainRoomBall).Move();
            }
        }

        UpdateFillPool();
    }
}
