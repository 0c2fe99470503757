/// <summary>
/// 音效表
/// </summary>
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;

/// <summary>
///   audio表	时间	audioid	audiores	loop	spatialblend	mindistance	maxdistance	duringtime	music		
/// </summary>
public class Protoaudio
{
    public short audioid;	// 音效ID
    public string audiores;	// 音效表现
    public int loop;	// 是否循环
    public float spatialblend;	// 默认0 2D，1 3D
    public float mindistance;	// 距离小于该感应范围
    public float maxdistance;	// 距离大于该感应范围
    public float duringtime;	// 音乐持续时间
    public int music;	// 是否音乐
}




//  protoaudio表的数据结构管理器         
public class ProtoaudioMgr : ProtoType
{
    private string FileName = "audio.txt";

    /// <summary>
    /// Keyed by short, so get(key) needs a short argument and an int must be cast.
    /// </summary>
    private Dictionary<short, Protoaudio> _AllProtoData = new Dictionary<short, Protoaudio>();

    public ProtoaudioMgr()
    {
        TextReader NewTETR = new DataTabelReader(FileName);

        string readLine = null;

        while ((readLine = NewTETR.ReadLine()) != null)
        {
            List<string> kStr = StrSpliteLine(readLine);

            Protoaudio newProtoData = new Protoaudio();

            // The id goes through StrTo_Short, which throws on a bad cell, while the StrTo_Int and
            // StrTo_Float columns below fall back to 0.
            newProtoData.audioid = StrTo_Short(kStr[0]);

            newProtoData.audiores = StrTo_String(kStr[1]);

            newProtoData.loop = StrTo_Int(kStr[2]);

            // spatialblend, mindistance, maxdistance and duringtime are read as floats from
            // columns 3 to 6, and column 7 is music as an int.
            newProtoData.spatialblend = StrTo_Float(kStr[3]);

            newProtoData.mindistance = StrTo_Float(kStr[4]);

            newProtoData.maxdistance = StrTo_Float(kStr[5]);

            newProtoData.duringtime = StrTo_Float(kStr[6]);

            newProtoData.music = StrTo_Int(kStr[7]);

            // A repeated audioid makes Add throw during construction.
            _AllProtoData.Add(newProtoData.audioid, newProtoData);
        }
    }
    public Protoaudio get(short key)
    {
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }

        // An unknown id logs "audio" with the key and returns null.
        Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);

        return null;
    }

    public Dictionary<short, Protoaudio> get()
    {
        return _AllProtoData;
    }
}
