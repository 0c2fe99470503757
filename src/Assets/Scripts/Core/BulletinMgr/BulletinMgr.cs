/*
 * Steps through the IDs of the bulletin table one at a time, showing each on BulletinPanel, and
 * raises m_eventBulletinEnd when the list runs out or today's bulletins are skipped. Awake loads
 * the last shown ID, the last shown date and the once-a-day flag from PlayerPrefs, and EndEvent
 * writes the ID and the date back. Init fills the ID list. StartBulletin shows the first entry.
 * Each GoNext call advances by one and shows the next entry a frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BulletinMgr : MonoBehaviour
{
    public delegate void BulletinEnd();

    static BulletinMgr m_instance;

    public BulletinEnd m_eventBulletinEnd;

    int m_nIndex;
    int m_nCurNoticeID;
    string m_strLastNoticeDate = string.Empty;

    List<int> m_listID = new List<int>();

    bool m_bOnceDayNotice = false;
    /// <summary>
    /// The setter writes to PlayerPrefs at once, so the flag survives a restart even if EndEvent
    /// never runs.
    /// </summary>
    public bool OnceNotice
    {
        get { return m_bOnceDayNotice; }
        set 
        { 
            m_bOnceDayNotice = value;
            PlayerPrefs.SetInt(GameDefine.KEY_ONCEDAYSERVERNOTICE, m_bOnceDayNotice ? 1 : 0);
        }
    }

    public static BulletinMgr Instance()
    {
        return m_instance;
    }

    // Use this for initialization
    void Awake()
    {
        m_instance = this;
        m_nCurNoticeID = PlayerPrefs.GetInt(GameDefine.KEY_SERVERNOTICE, 0);
        m_strLastNoticeDate = PlayerPrefs.GetString(GameDefine.KEY_LASTSERVERNOTICEDATE, string.Empty);
        m_bOnceDayNotice = PlayerPrefs.GetInt(GameDefine.KEY_ONCEDAYSERVERNOTICE, 0) == 1;
    }

    public void Init()
    {
        // Appends to m_listID without clearing it; ResetRes empties the list, so Init after
        // ResetRes starts from a fresh list.
        Dictionary<int, Protobulletin> dic = Singleton<ProtoManager>.instance.ProtoBulletinTable.get();
        foreach(KeyValuePair<int, Protobulletin> kvp in dic)
        {
            m_listID.Add(kvp.Key);
        }

        m_nIndex = 0;
    }

    public void ResetRes()
    {
        m_nIndex = 0;
        m_nCurNoticeID = 0;
        m_listID.Clear();
    }


    public void StartBulletin()
    {
        DateTime drcTime = DateTime.Today;
        
        string strToday = drcTime.ToLongDateString();
        // Dates are compared as long date strings. The sequence is skipped only when the saved
        // date is today and the once-a-day flag is set; either condition alone still shows the
        // bulletins.
        if ( strToday == m_strLastNoticeDate && m_bOnceDayNotice)
        {
            EndEvent();
            return;
        }

        // Clearing the flag here means a second call on the same day still shows the bulletins
        // unless OnceNotice is set true again in between.
        OnceNotice = false;
        m_strLastNoticeDate = strToday;

        // With an empty table, or after the index has passed the end, this goes straight to
        // EndEvent.
        if (m_nIndex < m_listID.Count)
        {
            m_nCurNoticeID = m_listID[m_nIndex];
            BulletinPanel.Instance().Bulletin(m_nCurNoticeID);
        }
        else
        {
            EndEvent();
        }
        
    }

    public void GoNext()
    {
        m_nIndex++;
        if (m_nIndex >= m_listID.Count)
        {
            EndEvent();
        }
        else
        {
            m_nCurNoticeID = m_listID[m_nIndex];
            // The next bulletin is shown at the end of the frame through ShowBulletin, and nothing
            // is shown if the panel is gone by then.
            StartCoroutine("ShowBulletin", m_nCurNoticeID);
        }
    }

    IEnumerator ShowBulletin(int nID)
    {
        yield return new WaitForEndOfFrame();

        if (BulletinPanel.Instance() != null)
        {
            BulletinPanel.Instance().Bulletin(nID);
        }
    }


    /// <summary>
    /// Fires the end callback before saving, then persists the last shown ID and the date that
    /// StartBulletin recorded.
    /// </summary>
    void EndEvent()
    {
        if (m_eventBulletinEnd != null)
        {
            m_eventBulletinEnd();
        }
        PlayerPrefs.SetInt(GameDefine.KEY_SERVERNOTICE, m_nCurNoticeID);
        PlayerPrefs.SetString(GameDefine.KEY_LASTSERVERNOTICEDATE, m_strLastNoticeDate);
        
    }

    void CheckWord()
    {
        Dictionary<int, Protomaskingword> pm = Singleton<ProtoManager>.instance.ProtoMaskwordTable.get();
        Dictionary<int, Protosecond_name> pb = Singleton<ProtoManager>.instance.ProtoSecondNameTable.get();

        List<int> listRemoveWord = new List<int>();

        foreach(KeyValuePair<int, Protosecond_name> kp in pb)
        {
            foreach(KeyValuePair<int, Protomaskingword> k in pm)
            {
                if(kp.Value.name.Contains(k.Value.word))
                {
                    break;
                }
            }
        }
    }
}
