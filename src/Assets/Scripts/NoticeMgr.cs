/*
 * Shows pop-up notices, queued gift banners and scrolling broadcast text for the UI. InitRes must
 * run first: it loads the three prefabs, hooks OnBroadEnd to the end events of the Broadcast and
 * BroadHB banners, fills the list of broadcast gift IDs and starts a 5-second repeating timer that
 * drives CheckGiftQueue. ResetRes undoes this setup. Queued gifts are shown one per timer tick
 * while the game is in the hall, and m_uBroadGiftCount tracks the banners still on screen so
 * EndBroadGift knows when to hide their container. Text broadcasts share one FIFO list, and
 * OnBroadEnd takes one entry from it per end event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NoticeMgr
{
    public NoticeMgr()
    {
    }

    private static NoticeMgr m_instance;
    /// <summary>
    /// Creates the single instance on first use and runs its Awake then; later calls return the
    /// same object.
    /// </summary>
    public static NoticeMgr Instance()
    {
        if(m_instance == null)
        {
            m_instance          = new NoticeMgr();
            m_instance.Awake();
        }
        return m_instance;

    }

    private void Awake()
	{

	}

    private Object m_obj;
    private Object m_objGift;
    private Object m_objBroadGift;
    /// <summary>
    /// Calling this twice without ResetRes in between subscribes OnBroadEnd twice and appends the
    /// gift IDs again, so each end event would consume two cached broadcasts. The timer is only
    /// added while m_nTimerID is 0, so it is not doubled.
    /// </summary>
    public void InitRes()
    {
        m_obj               = Resources.Load("UI/Notice");
        m_objGift           = Resources.Load("UI/GiftNotice");
        m_objBroadGift      = Resources.Load("UI/BroadGiftItem");

        Broadcast.Instance().m_eventEnd += new Broadcast.EventEnd(OnBroadEnd);
        BroadHB.Instance().m_eventEnd += new BroadHB.EventEnd(OnBroadEnd);

        InitNoticeList();

        if (m_nTimerID == 0)
        {
            m_nTimerID = Timer.Instance().AddTimer(5.0f, true, CheckGiftQueue, eTimerType.eTimerType_Normal);
        }
        m_uBroadGiftCount = 0;
    }

    /// <summary>
    /// Keeps the key of every gift table row whose broadcast field equals 1.
    /// </summary>
    private void InitNoticeList()
    {
        Dictionary<int, Protogift> dict = Singleton<ProtoManager>.instance.ProtoGiftMgr.get();
        foreach(var item in dict)
        {
            if(item.Value.broadcast == 1)
            {
                m_listNoticeGift.Add(item.Key);
            }
        }
    }

    /// <summary>
    /// Linear search over the collected gift IDs; before InitRes the list is empty and every ID
    /// returns false.
    /// </summary>
    public bool NeedBroadCastGift( int nID )
    {
        int n = m_listNoticeGift.FindIndex(delegate(int o)
        {
            return o == nID;
        });

        return n >= 0;
    }

    /// <summary>
    /// Undoes InitRes so it can run again. Setting the m_eventEnd fields to null removes every
    /// handler on those events, not just OnBroadEnd.
    /// </summary>
    public void ResetRes()
    {
	    if(m_obj != null)
    		m_obj = null;
	    if(m_objGift != null)
    		m_objGift = null;
        if (m_objBroadGift != null)
            m_objBroadGift = null;

        if (m_nTimerID != 0)
        {
            Timer.Instance().RemoveTimer(m_nTimerID);
            m_nTimerID = 0;
        }

        m_listNoticeGift.Clear();

        if (Broadcast.Instance().m_eventEnd != null)
            Broadcast.Instance().m_eventEnd = null;
        if (BroadHB.Instance().m_eventEnd != null)
            BroadHB.Instance().m_eventEnd = null;

        m_listCache.Clear();

        m_uBroadGiftCount = 0;
    }

    // 客户端提示
    public void Notice(int nID)
    {
        // Without InitRes the prefab is null and the notice is skipped.
        if (m_obj == null)
            return;

        GameObject obj			= Object.Instantiate(m_obj) as GameObject;
        obj.transform.SetParent(UICamera.Instance().transform);

        obj.transform.localScale= Vector3.one;
        obj.transform.localPosition = Vector3.zero;

	    Notice ntc  = obj.AddComponent<Notice>();

        // An ID missing from the notice table is shown as its number, e.g. 123 displays "123".
        Protonotice p = Singleton<ProtoManager>.instance.ProtoNoticeTable.get(nID);
        if (p != null)
        {
            ntc.SetText(p.content);
        }
        else
        {
            ntc.SetText(nID.ToString());
        }
	    
    }
    // 提示礼物
    public void NoticeGift(string strSource, string strTaget, int nNum, int nID)
    {
	    if(m_objGift == null)
    		return;

	    GameObject obj		= Object.Instantiate(m_objGift) as GameObject;
        obj.transform.SetParent(UICamera.Instance().transform);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
	    GiftNotice gnc		= obj.AddComponent<GiftNotice>();
	    gnc.SetData(strSource, strTaget, nNum, nID);
    }

    private void CheckGiftQueue()
    {
        // Each timer tick shows at most one queued gift, and only in the hall with a container
        // set. For example, three queued gifts appear on successive ticks about 5 seconds apart,
        // and gifts queued outside the hall wait until the hall is entered.
        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Hall)
            return;

        if (m_tfShowParent == null)
            return;

	    if(m_queBroadGift.Count <= 0)
		    return;

	    if(m_objBroadGift == null)
		    return;

	    // The entry is dequeued before the null check, so a null entry is dropped and that tick
	    // shows nothing.
	    BroadGift pData	= m_queBroadGift.Dequeue();
        if (pData != null)
        {
            m_tfShowParent.gameObject.SetActive(true);

            GameObject obj = Object.Instantiate(m_objBroadGift) as GameObject;
            obj.transform.SetParent(m_tfShowParent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            BroadGiftItem node = obj.AddComponent<BroadGiftItem>();
            node.SetData(pData);

            m_uBroadGiftCount++;
            UIEffectMgr.Instance().CheckGiftScreenEffect(pData.nID);
        }
    }

    /// <summary>
    /// Hides the container as soon as the state is not the hall, or once the queue is empty and no
    /// banner remains. For example, with a count of 1 and an empty queue, one call brings the count
    /// to 0 and hides it.
    /// </summary>
    public void EndBroadGift()
    {
        if (m_uBroadGiftCount > 0)
            m_uBroadGiftCount--;

        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Hall)
        {
            m_tfShowParent.gameObject.SetActive(false);
        }

        if (m_queBroadGift.Count == 0 && m_uBroadGiftCount == 0)
        {
            m_tfShowParent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only queues the gift; CheckGiftQueue creates the banner later, on a timer tick.
    /// </summary>
    public void BroadcastGift(string strSource, string strTaget, int nNum, int nID)
    {
        BroadGift node = new BroadGift();
        node.strSource = strSource;
        node.strTaget = strTaget;
        node.nNum = nNum;
        node.nID = nID;
        m_queBroadGift.Enqueue(node);
    }
    // 提示文字
    public void Notice(string strNotice)
    {
        if (m_obj == null)
            return;

        GameObject obj = Object.Instantiate(m_obj) as GameObject;
        obj.transform.SetParent(UICamera.Instance().transform);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;

        Notice ntc = obj.AddComponent<Notice>();
        ntc.SetText(strNotice);
    }

    /// <summary>
    /// Falls back to the ID as a string when the config member array is null or empty, or when no
    /// notice row matches.
    /// </summary>
    public string GetNoticeString(int nID)
    {
        if (ConfigMgr.Instance().GetConfigMember() == null || ConfigMgr.Instance().GetConfigMember().Length <= 0)
        {
            Debug.LogError("Get notice id is " + nID + "but config member is null");
            return nID.ToString();
        }

        Protonotice p = Singleton<ProtoManager>.instance.ProtoNoticeTable.get(nID);
        if(p != null)
        {
            return p.content;
        }

        return nID.ToString();
    }

    public void NoticeInvite(InviterInfo info )
    {
        InviteNotice.Instance().transform.localPosition = new Vector3(600, -150, 0);
        InviteNotice.Instance().Notice(info);
    }

    public void NoticeZDMatchInvite(string strLeader)
    {
        ZDMatchInvite.Instance().transform.localPosition = new Vector3(600, -150, 0);
        ZDMatchInvite.Instance().Notice(strLeader);
    }

    #region //广播
    public enum eBroadType
    {
        eBroadType_System ,
        eBroadType_HB ,
    }

    /// <summary>
    /// One pending broadcast: its text, the repeat count handed to BroadString, and which banner
    /// shows it.
    /// </summary>
    public class BroadCache
    {
        public string   strNotice   = null;
        public int      nRepet      = 0;
        public eBroadType eType = eBroadType.eBroadType_System;
    }

    /// <summary>
    /// The text is cached instead of being passed to the banner here; OnBroadEnd hands the oldest
    /// cached entry to BroadString when a banner raises its end event.
    /// </summary>
    public void BroadcastString(string strNotice, int nRepet)
    {
        BroadCache node     = new BroadCache();
        node.strNotice      = strNotice;
        node.nRepet         = nRepet;
        node.eType          = eBroadType.eBroadType_System;
        m_listCache.Add(node);

        Broadcast.Instance().transform.localPosition = new Vector3(0, 391, 0);
        Broadcast.Instance().RequestShow();
    }

    public void BroadcastBigHB(string strNotice, int nRepet)
    {
        BroadCache node     = new BroadCache();
        node.strNotice      = strNotice;
        node.nRepet         = nRepet;
        node.eType          = eBroadType.eBroadType_HB;
        m_listCache.Add(node);

        BroadHB.Instance().transform.localPosition = new Vector3(0, 391, 0);
        BroadHB.Instance().RequestShow();
    }

    /// <summary>
    /// One list serves both banners, so whichever banner raises its end event takes the oldest
    /// entry and routes it by that entry's type. For example, with [System "A", HB "B"], any end
    /// event sends "A" to Broadcast and leaves "B". An empty list does nothing.
    /// </summary>
    private void  OnBroadEnd()
    {
        if(m_listCache.Count > 0)
        {
            if(m_listCache[0].eType == eBroadType.eBroadType_System)
            {
                Broadcast.Instance().BroadString(m_listCache[0].strNotice, m_listCache[0].nRepet); 
            }
            else if(m_listCache[0].eType == eBroadType.eBroadType_HB)
            {
                BroadHB.Instance().BroadString(m_listCache[0].strNotice, m_listCache[0].nRepet); 
            }
            m_listCache.RemoveAt(0);
        }
    }
    #endregion

   /// <summary>
   /// Handle of the CheckGiftQueue timer; 0 means no timer is running.
   /// </summary>
   private int m_nTimerID;
    // 广播
    private List<BroadCache> m_listCache = new List<BroadCache>();
    // 礼物公告
	private List<int> m_listNoticeGift = new List<int>();
    // 礼物队列
	private Queue<BroadGift> m_queBroadGift = new Queue<BroadGift>();

    /// <summary>
    /// Container that gift banners are parented to and that is shown or hidden as a whole;
    /// CheckGiftQueue does nothing while it is null.
    /// </summary>
    Transform m_tfShowParent;
    public void SetShowParent(Transform tfParent)
    {
	    m_tfShowParent = tfParent;
    }

   private uint m_uBroadGiftCount;
   private bool m_bInBroadGift;
}
