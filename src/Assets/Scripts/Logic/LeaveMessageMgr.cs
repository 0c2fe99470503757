/*
 * Caches leave-message data on the client: each player's message list with the server-reported
 * total, the replies to the local player, and the message IDs the local player has liked. The
 * request methods ask ServerMsgMgr for GameDefine.NUM_SCROLLSIGMENT items and pass the cached
 * count as the offset. The matching On/Add methods append the returned items and raise delegates
 * that listeners subscribe to. Items landing on an empty list raise the full-refresh delegate, and
 * items landing on a non-empty list raise the incremental one with only the new items. CurOwner
 * must be set before RequestPlayerNewData or GetCurTotoalCount rely on it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//留言管理器
public class LeaveMessageMgr
{
    /// <summary>
    /// Created on the first call to Instance(), which also runs Awake once.
    /// </summary>
    private static LeaveMessageMgr m_instance = null;




    public delegate void EventMyFabulousChange(string strID, bool bLike);
    public EventMyFabulousChange m_eventMyFabulousChange;

    public delegate void EventDataChange(ulong uPlayerID);
    public EventDataChange m_eventDataChange; //一般更新事件

    public delegate void EventGetNewData(ulong uPlayerID, List<LeaveMessage> listData);
    /// <summary>
    /// Raised by AddPlayerLeaveMessage with only the appended items, and only when the player's
    /// list already held messages; a first page raises m_eventDataChange instead.
    /// </summary>
    public EventGetNewData m_eventNewData; //获得新留言数据事件，用于添加新孔事件

    public delegate void EventGetReplyData(List<LeaveMessage> listData);
    public EventGetReplyData m_eventNewReplyData; //事件

    public delegate void EventInsertNewReply(List<LeaveMessage> listData);
    /// <summary>
    /// Raised with the whole reply list, both when the first page of replies arrives and when
    /// AddNewReply puts a reply at the top.
    /// </summary>
    public EventInsertNewReply m_eventInserNewReply; //表示首次，需要刷新全部回复我

    private List<string> m_listMyFabulous = new List<string>(); //我点赞的留言
    public  List<string> MyFabulousList { get { return m_listMyFabulous; } }

    private Dictionary<ulong, List<LeaveMessage>> m_dicData = new Dictionary<ulong, List<LeaveMessage>>(); //每个玩家的留言数据
    private Dictionary<ulong, ulong> m_dicTotalNum = new Dictionary<ulong, ulong>(); //记录每个玩家的留言总数
    private ulong m_uTotalReply = 0;  //回复我的总数
    /// <summary>
    /// The player whose messages are being viewed; RequestPlayerNextData sets it, and
    /// RequestPlayerNewData and GetCurTotoalCount read it.
    /// </summary>
    private ulong m_uCurOpratorOwner = 0; //当前操作玩家ID
    private bool m_bInCD = false;
    private List<LeaveMessage> m_listReply = new List<LeaveMessage>();

    //--------
    public static LeaveMessageMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new LeaveMessageMgr();
            m_instance.Awake();
        }

        return m_instance;
    }
    public ulong CurOwner
    {
        get { return m_uCurOpratorOwner; }
        set { m_uCurOpratorOwner = value; }
    }
    //--------

    private void Awake()
    {
    }

    void Start()
    {
    }

    void Update()
    {

    }

    /// <summary>
    /// Sets the cooldown flag and registers a Timer callback with a delay of 30 that clears it. A
    /// second call during the cooldown adds another timer, so the earlier one can clear the flag
    /// first.
    /// </summary>
    public void DoCD()
    {
        m_bInCD = true;
        Timer.Instance().AddTimer(30, false, () =>
        {
            m_bInCD = false;
        },eTimerType.eTimerType_Normal);
    }

    public bool IsInCD()
    {
        return m_bInCD;
    }

    /// <summary>
    /// Uses reflection over every instance field, public or not, and nulls each field whose type
    /// derives from Delegate. This clears all five subscriber fields, including
    /// m_eventInserNewReply, which Reset keeps. An exception on one field is swallowed so the loop
    /// carries on.
    /// </summary>
    public void ClearAllEvents()
    {
        System.Reflection.FieldInfo[] events = this.GetType().GetFields(
            System.Reflection.BindingFlags.Instance
            | System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.Public
            );

        if (null == events || events.Length < 1)
        {
            return;
        }

        for (int i = 0; i < events.Length; i++)
        {
            try
            {
                System.Reflection.FieldInfo f = events[i];
                if (null != f && typeof(Delegate).IsAssignableFrom(f.FieldType))
                { f.SetValue(this, null); }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Empties the cached data, zeroes the reply total, ends the cooldown and drops four of the
    /// subscriber delegates; m_eventInserNewReply and CurOwner keep their values.
    /// </summary>
    public void Reset()
    {
        m_listMyFabulous.Clear();
        m_dicData.Clear();
        m_dicTotalNum.Clear();
        m_listReply.Clear();
        m_uTotalReply = 0;
        m_bInCD = false;
        
        m_eventDataChange = null;
        m_eventMyFabulousChange = null;
        m_eventNewData = null;
        m_eventNewReplyData = null;
    }


    public void InitMyFabulousItem(List<string> listData)
    {
        // Keeps the caller's list object itself, so later Add/DelFabulousItem changes show up in
        // the list that was passed in.
        m_listMyFabulous = listData;
    }

    public bool IsMyFabalousItem(string strID)
    {
        return m_listMyFabulous.Exists((o) =>
        {
            return o == strID;
        });
    }

    /// <summary>
    /// Adds the ID only if it is absent, so the list holds no duplicates, but it raises the change
    /// event with true even when the ID was already there.
    /// </summary>
    public void AddFabulousItem(string strID)
    {
        if (!m_listMyFabulous.Exists((o) =>
        {
            return o == strID;
        }))
        {
            m_listMyFabulous.Add(strID);
        }

        if (m_eventMyFabulousChange!=null)
        {
            m_eventMyFabulousChange(strID,true);
        }
    }

    /// <summary>
    /// Remove takes out only the first match; the event fires with false whether or not the ID was
    /// present.
    /// </summary>
    public void DelFabulousItem(string strID)
    {
        if (m_listMyFabulous.Exists((o) =>
        {
            return o == strID;
        }))
        {
            m_listMyFabulous.Remove(strID);
        }

        if (m_eventMyFabulousChange != null)
        {
            m_eventMyFabulousChange(strID, false);
        }
    }

    //拉取某个玩家的最新留言数据
    public void RequestPlayerNewData()
    {
        ulong uPlayerID = CurOwner;

        //当次条件直接清空，同时请求
        if (m_dicData.ContainsKey(uPlayerID))
        {
            // Clearing the cached list first makes the reply look like a first page, so
            // AddPlayerLeaveMessage raises m_eventDataChange rather than the incremental event.
            m_dicData[uPlayerID].Clear();
        }

        ServerMsgMgr.Instance().RequestLeaveMessage(uPlayerID, GameDefine.NUM_SCROLLSIGMENT, 0);
    }

    //拉取某个玩家的留言历史数据
    public void RequestPlayerNextData(ulong uID)
    {
        CurOwner = uID;
        ulong uPlayerID = uID;
        if (!m_dicData.ContainsKey(uPlayerID))
        {
            m_dicData.Add(uPlayerID,new List<LeaveMessage>());
        }
 
        // The cached count is the offset: with 20 messages held, 20 is passed, so the request
        // continues after what is already shown.
        ServerMsgMgr.Instance().RequestLeaveMessage(uPlayerID, GameDefine.NUM_SCROLLSIGMENT, (uint)(m_dicData[uPlayerID].Count));
    }

    //拉取回复我的留言数据
    public void RequestReplyNewData()
    {
        // Resetting the list makes the next OnGetReplyData treat its data as a first page and
        // raise m_eventInserNewReply with the full list.
        m_listReply.Clear();
        m_uTotalReply = 0;

        //拉取最新数据
        ServerMsgMgr.Instance().RequestReplyMeData(GameDefine.NUM_SCROLLSIGMENT,0);
    }

    //拉取回复我的留言数据
    public void RequestReplyNextData()
    {
        ServerMsgMgr.Instance().RequestReplyMeData(GameDefine.NUM_SCROLLSIGMENT, (uint)(m_listReply.Count));
    }

    //拉取我的留言过来的回复数据
    public void OnGetReplyData(ulong uNum,List<LeaveMessage> listData)
    {
        m_uTotalReply = uNum;
        int nOldCount = m_listReply.Count;
        //添加数据
        for (int i = 0; i < listData.Count; i++)
        {
            m_listReply.Add(listData[i]);
        }

        if (nOldCount > 0)
        {
            if (m_eventNewReplyData!=null)
            {
                m_eventNewReplyData(listData);
            }
        }
        else
        {
            if (m_eventInserNewReply!=null)
            {
                m_eventInserNewReply(m_listReply);
            }
        }
    }

    public List<LeaveMessage> GetNewReplyData()
    {
        return m_listReply;
    }

    //监听到有新回复我
    public void AddNewReply(LeaveMessage lm)
    {
        if (lm == null)
        {
            return;
        }

        // The newest reply goes to index 0, ahead of paged replies; m_uTotalReply is left
        // unchanged.
        m_listReply.Insert(0, lm);

        if (m_eventInserNewReply != null)
        {
            m_eventInserNewReply(m_listReply);
        }
    }

    //------

    public void AddPlayerLeaveMessage(ulong uPlayerID, ulong uNum, List<LeaveMessage> listData)
    {
        // The server total replaces any earlier value, so it reflects the latest response rather
        // than a sum of pages.
        if (m_dicTotalNum.ContainsKey(uPlayerID))
        {
            m_dicTotalNum[uPlayerID] = uNum;
        }
        else
        {
            m_dicTotalNum.Add(uPlayerID,uNum);
        }

        if (!m_dicData.ContainsKey(uPlayerID))
        {
            m_dicData.Add(uPlayerID,new List<LeaveMessage>());
        }

        int nOldCount = m_dicData[uPlayerID].Count;
        //添加数据
        for (int i = 0; i < listData.Count; i++)
        {
            m_dicData[uPlayerID].Add(listData[i]);
        }

        if (nOldCount > 0)
        {
            if (m_eventNewData != null)
            {
                m_eventNewData(uPlayerID,listData);
            }
        }
        else
        {
            if (m_eventDataChange!=null)
            {
                m_eventDataChange(uPlayerID);
            }
        }
    }

    /// <summary>
    /// Counts one more message and inserts it at the front; a player with no recorded total starts
    /// at 1.
    /// </summary>
    public void AddNewLeaveMessage(ulong uPlayerID, LeaveMessage lm)
    {
        if (m_dicTotalNum.ContainsKey(uPlayerID))
        {
            m_dicTotalNum[uPlayerID]++;
        }
        else
        {
            m_dicTotalNum.Add(uPlayerID, 1);
        }

        if (!m_dicData.ContainsKey(uPlayerID))
        {
            m_dicData.Add(uPlayerID, new List<LeaveMessage>());
        }

        m_dicData[uPlayerID].Insert(0,lm);//顶部插入
 
        if (m_eventDataChange != null)
        {
            m_eventDataChange(uPlayerID);
        }
    }

    public void DelPlayerLeaveMessage(ulong uPlayerID,string strID)
    {
        // Removes and notifies only when a message with that ID is cached; the total drops by one
        // only if a total was recorded.
        if (m_dicData.ContainsKey(uPlayerID))
        {
            LeaveMessage lm = m_dicData[uPlayerID].Find((o) =>
            {
                return o.strID == strID;
            });
            if (lm != null)
            {
                m_dicData[uPlayerID].Remove(lm);

                if (m_dicTotalNum.ContainsKey(uPlayerID))
                {
                    m_dicTotalNum[uPlayerID]--;
                }

                if (m_eventDataChange != null)
                {
                    m_eventDataChange(uPlayerID);
                }
            }
        }
    }

    public void DelAllPlayerMessage(ulong uPlayerID)
    {
        // Works on the local player's ID from AccountInfoMgr and does nothing if that player's
        // list was never cached; the stored total stays until the next response replaces it.
        ulong uMyID = AccountInfoMgr.Instance().PlayerID;
        
        //清空自己的
        if (!m_dicData.ContainsKey(uMyID))
        {
            return;
        }

        m_dicData[uMyID].Clear();

        //重新拉取
        ServerMsgMgr.Instance().RequestLeaveMessage(AccountInfoMgr.Instance().PlayerID,
            GameDefine.NUM_SCROLLSIGMENT, 0);
    }

    public LeaveMessage GetLeaveMessage(ulong uPlayerID, string strID)
    {
        if (!m_dicData.ContainsKey(uPlayerID))
            return null;

        return m_dicData[uPlayerID].Find((LeaveMessage o) =>
        {
            return o.strID == strID;
        });
    }

    /// <summary>
    /// Returns the live cached list, so callers see later appends and can change the cache; returns
    /// null for a player with no cached list.
    /// </summary>
    public List<LeaveMessage> GetPlayerLeaveMessages(ulong uPlayerID)
    {
        if (!m_dicData.ContainsKey(uPlayerID))
            return null;

        return m_dicData[uPlayerID];
    }

    /// <summary>
    /// Returns the total recorded for CurOwner, or 0 when there is none.
    /// </summary>
    public ulong GetCurTotoalCount()
    {
        if (m_dicTotalNum.ContainsKey(CurOwner))
        {
            return m_dicTotalNum[CurOwner];
        }
        return 0;
    }

    public ulong GetTotalReplyMeCount()
    {
        return m_uTotalReply;
    }
}
