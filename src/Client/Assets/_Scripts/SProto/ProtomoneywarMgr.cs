/*
 * Caches moneywar.txt rows by id when constructed. Each line gives id, costtype and cost as
 * integers in that order, and get(key) returns a cached row or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtomoneywarMgr : ProtoType
{

	private string FileName = "moneywar.txt";
	private Dictionary<int,Protomoneywar> _AllProtoData = new Dictionary<int, Protomoneywar>();

    public ProtomoneywarMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protomoneywar _op_data = new Protomoneywar();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.costtype = StrTo_Int(_op_line[1]);
			_op_data.cost = StrTo_Int(_op_line[2]);
			// Add rejects a duplicate id by throwing, so the table must have unique ids.
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protomoneywar get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    /// <summary>
    /// Callers get the live dictionary; adding or removing entries changes the cache.
    /// </summary>
    public Dictionary<int, Protomoneywar> get()
    {
		return _AllProtoData;
	}
}
