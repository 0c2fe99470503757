/*
 * Reads skin_keyword.txt from disk with File.OpenText instead of DataTabelReader and caches the
 * rows by id; get(key) logs and returns null on a miss.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class Protoskin_keywordMgr : ProtoType
{
	/// <summary>
	/// FileName is a full path built from AppConst.PROTO_DATA_PATH, so File.OpenText throws if the
	/// file is not there.
	/// </summary>
	private string FileName = LuaFramework.AppConst.PROTO_DATA_PATH + "skin_keyword.txt";

	private Dictionary<int,Protoskin_keyword> _AllProtoData = new Dictionary<int, Protoskin_keyword>();

    public Protoskin_keywordMgr()
    {
		StreamReader fie = File.OpenText(FileName);
		string _line = null;
        while ((_line = fie.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protoskin_keyword _op_data = new Protoskin_keyword();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.collectnum = StrTo_Int(_op_line[1]);
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protoskin_keyword get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// The cut point is the last '/' in the raw FileName, so only a prefix ending in a forward
		// slash is dropped from the logged name.
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Protoskin_keyword> get()
    {
		return _AllProtoData;
	}
}
