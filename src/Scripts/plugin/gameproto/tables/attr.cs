/// <summary>
/// 人物属性表，人物初始属性，升级属性通过公式计算
/// </summary>
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;

/// <summary>
///   Attr表	时间	id	速度	重量		
/// </summary>
public class Protoattr
{
    public int id;	// 人物id
    public float speed;	// 速度
    public int weight;	// 重量
}




//  protoattr表的数据结构管理器         
public class ProtoattrMgr : ProtoType
{
    private string FileName = "attr.txt";

    private Dictionary<int, Protoattr> _AllProtoData = new Dictionary<int, Protoattr>();

    public ProtoattrMgr()
    {
        // Each line becomes one record: column 0 is id, 1 is speed as a float, and 2 is weight; a
        // bad number in any of them becomes 0.
        TextReader NewTETR = new DataTabelReader(FileName);

        string readLine = null;

        while ((readLine = NewTETR.ReadLine()) != null)
        {
            List<string> kStr = StrSpliteLine(readLine);

            Protoattr newProtoData = new Protoattr();

            newProtoData.id = StrTo_Int(kStr[0]);

            newProtoData.speed = StrTo_Float(kStr[1]);

            newProtoData.weight = StrTo_Int(kStr[2]);

            // A repeated id makes Add throw, which stops loading partway through the file.
            _AllProtoData.Add(newProtoData.id, newProtoData);
        }
    }
    public Protoattr get(int key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        // An unknown id logs "attr" with the key and returns null, so callers must check the
        // result.
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);

        return null;
    }

    public Dictionary<int, Protoattr> get()
    {
        // Returns the live cached dictionary rather than a copy.
        return _AllProtoData;
    }
}
