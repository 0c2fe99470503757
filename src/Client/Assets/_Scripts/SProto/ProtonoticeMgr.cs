/*
 * Loads notice.txt into an id-keyed cache at construction and exposes it three ways: get(key), the
 * indexer, and get() for the whole dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtonoticeMgr : ProtoType
{

	private string FileName = "notice.txt";
	private Dictionary<int,Protonotice> _AllProtoData = new Dictionary<int, Protonotice>();

    public ProtonoticeMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protonotice _op_data = new Protonotice();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.content = StrTo_String(_op_line[1]);
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protonotice get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        // A missing id is logged as "Error Tab :notice ==> Error ID : <id>" before null is
        // returned.
        return null;
	}

    public Dictionary<int, Protonotice> get()
    {
		return _AllProtoData;
	}

    // 按 id 取提示
    public Protonotice this[int key]
    {
        // Delegates to get(key), so mgr[5] and mgr.get(5) behave the same, logging and returning
        // null for a missing id.
        get { return get(key); }
    }
}
