/// <summary>
/// 活动奖励表
/// </summary>
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;

/// <summary>
///   活动奖励表时间	id	activevlue	itemids	itemnums	giftlICON	gossip
/// </summary>
public class Protoactive_reward
{
    public int id;	// ID
    public int activevlue;	// 活跃度要求
    public List<int> itemids;	// 奖励物品ID
    public List<int> itemnums;	// 奖励物品数量
    public string gifticon;	// 奖励图标
    public string gossip;	// 显示内容
}




//  protoactive_reward表的数据结构管理器         
public class Protoactive_rewardMgr : ProtoType
{
    private string FileName = "active_reward.txt";

    private Dictionary<int, Protoactive_reward> _AllProtoData = new Dictionary<int, Protoactive_reward>();

    public Protoactive_rewardMgr()
    {
        // The whole file is read in the constructor. Each line becomes one record with columns
        // taken by position: 0 id, 1 activevlue, 2 and 3 int lists, 4 icon, 5 text.
        TextReader NewTETR = new DataTabelReader(FileName);

        string readLine = null;

        while ((readLine = NewTETR.ReadLine()) != null)
        {
            List<string> kStr = StrSpliteLine(readLine);

            Protoactive_reward newProtoData = new Protoactive_reward();

            newProtoData.id = StrTo_Int(kStr[0]);

            newProtoData.activevlue = StrTo_Int(kStr[1]);

            newProtoData.itemids = StrTo_IntList(kStr[2]);

            newProtoData.itemnums = StrTo_IntList(kStr[3]);

            newProtoData.gifticon = StrTo_String(kStr[4]);

            newProtoData.gossip = StrTo_String(kStr[5]);

            // Add throws on a repeated id, so ids must be unique in the file; a line with fewer
            // than six columns throws when kStr is indexed.
            _AllProtoData.Add(newProtoData.id, newProtoData);
        }
    }
    public Protoactive_reward get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        // FileName has no '/', so LastIndexOf gives -1 and Substring(0) keeps the whole name;
        // after ".txt" is removed, the log reads "active_reward" with the key, and null is
        // returned.
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);

        return null;
    }

    public Dictionary<int, Protoactive_reward> get()
    {
        // This returns the cached dictionary itself, so a caller that changes it changes the table
        // every other caller sees.
        return _AllProtoData;
    }
}
