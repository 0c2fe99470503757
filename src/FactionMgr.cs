/*
 * Builds colored display text and a weight ranking for factions. Colors come from the faction
 * proto table, and faction id 0 means no faction. GetFactionRankList adds up each room player's
 * SumWeight per faction, leaves out id 0, and sorts the factions by total weight, highest first.
 */
using UnityEngine;
using System.Collections.Generic;
//============================
public class FactionMgr
{
    //获取诸侯阵营字串
    public static string GetFactionString(ushort fctionID,string str)
    {
        if (fctionID == 0)
        {
            return str;
        }
        Prototeam_faction ptFaction = Singleton<ProtoManager>.instance.ProtoFactionTable.get((short)fctionID);
        // An id missing from the table falls back to the plain text, so callers always get a
        // usable string.
        if (ptFaction!=null)
        {
            string strOut = "<Color=#{0}>{1}</Color>";
            // Example: color "ff0000" and str "Lu" give "<Color=#ff0000>Lu</Color>" as rich text.
            strOut = string.Format(strOut, ptFaction.color, str);
            return strOut;
        }
        return str;
    }
    //获取阵营权重排行列表
    public static List<FactionInfo> GetFactionRankList()
    {
        var weightDic = new Dictionary<ushort, float>();
        var dicPlayer = RoomPlayerMgr.Instance().GetAllRoomPlayer();
        foreach (var pair in dicPlayer)
        {
            // Players sharing a faction id add into one entry, e.g. weights 3 and 4 give a total
            // of 7.
            if (weightDic.ContainsKey(pair.Value.FactionID))
            {
                weightDic[pair.Value.FactionID] += pair.Value.SumWeight;
            }
            else
            {
                weightDic.Add(pair.Value.FactionID, pair.Value.SumWeight);                
            }       
        }
        var listOut = new List<FactionInfo>();
        foreach (var pair in weightDic)
        {

            var factionInfo = new FactionInfo();
            factionInfo.uID = pair.Key;
            // Players with no faction (id 0) are still summed above but are dropped here, so they
            // never appear in the ranking.
            if (factionInfo.uID == 0)
            {
                continue;
            }
            factionInfo.strName = GetFactionColorName((short)pair.Key);
            factionInfo.uWeight = pair.Value;
            listOut.Add(factionInfo);
        }
        if (listOut.Count > 1)
        {
            listOut.Sort((FactionInfo x, FactionInfo y) =>
            {
                // Negating CompareTo puts the largest weight first, so totals 5 and 9 come out as
                // 9, 5.
                return -x.uWeight.CompareTo(y.uWeight);
            }
           );
        }
        
        return listOut;
    }
    public static string GetFactionColorName(short nID)
    {
        if (nID == 0)
        {
            return "无势力";
        }
        // Nonzero ids are looked up and wrapped in the same color tag as GetFactionString, with
        // the faction's own name as text.
        var ptFaction = Singleton<ProtoManager>.instance.ProtoFactionTable.get(nID);
        string strOut = "<Color=#{0}>{1}</Color>";
        strOut = string.Format(strOut,ptFaction.color,ptFaction.name);
        return strOut;
    }
   }
