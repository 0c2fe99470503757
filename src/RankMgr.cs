/*
 * Caches leaderboard lists from the server under a ushort rank type and sends requests for them
 * through ServerMsgMgr. Each Update method replaces the list for a type and then fires
 * m_eventDataChange with that type, so listeners re-read through GetData, GetZDData or
 * GetZDHistoryData. Each getter returns a new list holding the cached entries, or null when
 * nothing is cached. m_dicTypeRelation keeps a per-type uint that is sent with each rank request.
 * The instance registers itself in Awake, so Instance() returns null until then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankMgr : MonoBehaviour
{
    /// <summary>
    /// ZD lists are always stored under these two keys, whatever the caller asks for.
    /// </summary>
    private const UInt16 RANK_TYPE_ZD = 141;
    private const UInt16 RANK_TYPE_ZD_HISTORY = 142;

    private static RankMgr m_instance;

    /// <summary>
    /// The per-type value passed as the second argument of RequestRankData; types that were never
    /// set send 0.
    /// </summary>
    private Dictionary<ushort, uint> m_dicTypeRelation = new Dictionary<ushort, uint>();

    private Dictionary<UInt16, List<RankGrade>> m_dicGradeData = new Dictionary<UInt16, List<RankGrade>>();
    private Dictionary<UInt16, List<RankEat>> m_dicEatData = new Dictionary<ushort, List<RankEat>>();
    private Dictionary<UInt16, List<RankFace>> m_dicFaceScoreData = new Dictionary<UInt16, List<RankFace>>();

    private Dictionary<UInt16, List<ZDRankBase>> m_dicZDRankBaseData = new Dictionary<ushort, List<ZDRankBase>>();
    private Dictionary<ushort, List<ZDHistoryRankBase>> m_dicZDHistoryRankBaseData = new Dictionary<ushort, List<ZDHistoryRankBase>>();

    public delegate void OnDataChange(UInt16 uType);
    /// <summary>
    /// Invoked after every Update call, including calls whose list was null, so listeners are told
    /// about a type even when its cache did not change.
    /// </summary>
    public OnDataChange m_eventDataChange;


    public static RankMgr Instance()
    {
        return m_instance;
    }


    private void Awake()
    {
        m_instance = this;
    }

    public void RequestRankData(UInt16 uType)
    {
        if (m_dicTypeRelation.ContainsKey(uType))
        {
            ServerMsgMgr.Instance().RequestRankData(uType, m_dicTypeRelation[uType]);
        }
        else
        {
            ServerMsgMgr.Instance().RequestRankData(uType, 0);
        }
    }

    /// <summary>
    /// Any type other than 141 requests the history ranking, not just 142.
    /// </summary>
    public void RequestZDRank(UInt16 uType)
    {
        if (uType == RANK_TYPE_ZD)
        {
            ServerMsgMgr.Instance().ZDGetRankData();
        }
        else
        {
            ServerMsgMgr.Instance().ZDGetHistoryRankData();
        }
    }

    public void UpdateTypeRelation(UInt16 uType, UInt32 uOrder)
    {
        if (m_dicTypeRelation.ContainsKey(uType))
        {
            m_dicTypeRelation[uType] = uOrder;
        }
        else
        {
            m_dicTypeRelation.Add(uType, uOrder);
        }
    }

    public UInt32 GetTypeRelation(UInt16 uType)
    {
        if (m_dicTypeRelation.ContainsKey(uType))
        {
            return m_dicTypeRelation[uType];
        }
        return 0;
    }

    /// <summary>
    /// A null list keeps the previously cached list for the type. Remove followed by Add replaces
    /// the entry, the same as assigning through the indexer.
    /// </summary>
    public void UpdateEatData(UInt16 uType, List<RankEat> listEat)
    {
        if (listEat != null)
        {
            if (m_dicEatData.ContainsKey(uType))
            {
                m_dicEatData.Remove(uType);
            }
            m_dicEatData.Add(uType, listEat);
        }

        if(m_eventDataChange != null)
        {
            m_eventDataChange(uType);
        }
    }

    public void UpdateGradeData(UInt16 uType, List<RankGrade> listGrade)
    {
        if (listGrade != null)
        {
            if (m_dicGradeData.ContainsKey(uType))
            {
                m_dicGradeData.Remove(uType);
            }
            m_dicGradeData.Add(uType, listGrade);
        }

        if (m_eventDataChange != null)
        {
            m_eventDataChange(uType);
        }
    }

    public void UpdateFaceData(UInt16 uType, List<RankFace> listFace)
    {
        if (listFace != null)
        {
            if (m_dicFaceScoreData.ContainsKey(uType))
            {
                m_dicFaceScoreData.Remove(uType);
            }
            m_dicFaceScoreData.Add(uType, listFace);
        }

        if (m_eventDataChange != null)
        {
            m_eventDataChange(uType);
        }
    }

    /// <summary>
    /// Always stores under RANK_TYPE_ZD; other cached ZD keys are left alone.
    /// </summary>
    public void UpdateZDRankData(List<ZDRankBase> listZDRank)
    {
        if (listZDRank != null)
        {
            if (m_dicZDRankBaseData.ContainsKey(RANK_TYPE_ZD))
            {
                m_dicZDRankBaseData.Remove(RANK_TYPE_ZD);
            }
            m_dicZDRankBaseData.Add(RANK_TYPE_ZD, listZDRank);
        }
        
        if (m_eventDataChange != null)
        {
            m_eventDataChange(RANK_TYPE_ZD);
        }
    }
    /// <summary>
    /// Unlike UpdateZDRankData, this clears the whole ZD dictionary first. A null list therefore
    /// leaves nothing cached, and GetZDData(141) returns null afterwards.
    /// </summary>
    public void UpdateZDNewRankData(List<ZDRankBase> listZDRank)
    {
        m_dicZDRankBaseData.Clear();
        if (listZDRank != null)
        {
            m_dicZDRankBaseData.Add(RANK_TYPE_ZD, listZDRank);
        }
        if (m_eventDataChange != null)
        {
            m_eventDataChange(RANK_TYPE_ZD);
        }
    }

    public void UpdateZDHistoryRankData(List<ZDHistoryRankBase> listZDHisRank)
    {
        if (listZDHisRank != null)
        {
            if (m_dicZDHistoryRankBaseData.ContainsKey(RANK_TYPE_ZD_HISTORY))
            {
                m_dicZDHistoryRankBaseData.Remove(RANK_TYPE_ZD_HISTORY);
            }
            m_dicZDHistoryRankBaseData.Add(RANK_TYPE_ZD_HISTORY, listZDHisRank);
        }

        if (m_eventDataChange != null)
        {
            m_eventDataChange(RANK_TYPE_ZD_HISTORY);
        }
    }
    /// <summary>
    /// Copies the cached entries into a new list, so callers can add to or remove from the result
    /// without altering the cache.
    /// </summary>
    public List<ZDRankBase> GetZDData(UInt16 uType)
    {
        if (m_dicZDRankBaseData.ContainsKey(uType))
        {
            List<ZDRankBase> listData = new List<ZDRankBase>();
            for (int i = 0; i < m_dicZDRankBaseData[uType].Count; i++)
            {
                listData.Add(m_dicZDRankBaseData[uType][i]);
            }

            return listData;
        }
        return null;
    }

    public List<ZDHistoryRankBase> GetZDHistoryData(UInt16 uType)
    {
        if (m_dicZDHistoryRankBaseData.ContainsKey(uType))
        {
            List<ZDHistoryRankBase> listData = new List<ZDHistoryRankBase>();
            for (int i = 0; i < m_dicZDHistoryRankBaseData[uType].Count; i++)
            {
                listData.Add(m_dicZDHistoryRankBaseData[uType][i]);
            }

            return listData;
        }
        return null;
    }
    /// <summary>
    /// Checks grade, eat and face data in that order and returns the first match. If a type is
    /// cached in two dictionaries, for example grade and eat under 5, the grade list is returned
    /// and the eat list is never reached. Entries are returned as RankDataBase.
    /// </summary>
    public List<RankDataBase> GetData(UInt16 uType)
    {

        if (m_dicGradeData.ContainsKey(uType))
        {
            List<RankDataBase> listData = new List<RankDataBase>();
            for (int i = 0; i < m_dicGradeData[uType].Count; i++)
            {
                listData.Add(m_dicGradeData[uType][i]);
            }

            return listData;
        }

        if (m_dicEatData.ContainsKey(uType))
        {
            List<RankDataBase> listData = new List<RankDataBase>();
            for (int i = 0; i < m_dicEatData[uType].Count; i++)
            {
                listData.Add(m_dicEatData[uType][i]);
            }

            return listData;
        }

        if (m_dicFaceScoreData.ContainsKey(uType))
        {
            List<RankDataBase> listData = new List<RankDataBase>();
            for (int i = 0; i < m_dicFaceScoreData[uType].Count; i++)
            {
                listData.Add(m_dicFaceScoreData[uType][i]);
            }

            return listData;
        }

        return null;
    }
}
