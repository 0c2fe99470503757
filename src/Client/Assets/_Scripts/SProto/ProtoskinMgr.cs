/*
 * Caches skin.txt as a dictionary from skin id to Protoskin, built once in the constructor. Each
 * line supplies seventeen positional fields, and later lookups read only the dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtoskinMgr : ProtoType
{

	private string FileName = "skin.txt";
	private Dictionary<int,Protoskin> _AllProtoData = new Dictionary<int, Protoskin>();

    public ProtoskinMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            // A line must split into at least seventeen fields (indexes 0 to 16); fewer makes the
            // indexing throw ArgumentOutOfRangeException.
            List<string> _op_line = StrSpliteLine(_line);
			Protoskin _op_data = new Protoskin();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.type = StrTo_Int(_op_line[1]);
			_op_data.moneytype = StrTo_Int(_op_line[2]);
			_op_data.notsale = StrTo_Int(_op_line[3]);
			_op_data.price = StrTo_Int(_op_line[4]);
			_op_data.icon = StrTo_String(_op_line[5]);
			_op_data.name = StrTo_String(_op_line[6]);
			_op_data.describe = StrTo_String(_op_line[7]);
			_op_data.prefab = StrTo_String(_op_line[8]);
			_op_data.weight = StrTo_Int(_op_line[9]);
			_op_data.level = StrTo_Int(_op_line[10]);
			_op_data.limit_time = StrTo_Int(_op_line[11]);
			_op_data.time_skinid = StrTo_Int(_op_line[12]);
			_op_data.time_oriskinid = StrTo_Int(_op_line[13]);
			_op_data.limitsale = StrTo_Int(_op_line[14]);
			_op_data.sortid = StrTo_Int(_op_line[15]);
			_op_data.beautiful = StrTo_Int(_op_line[16]);
			// A duplicate skin id makes Add throw and stops construction.
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protoskin get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// For a missing id, say 3001, the log reads "Error Tab :skin ==> Error ID : 3001" and null
		// is returned.
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    /// <summary>
    /// Returns the cache itself.
    /// </summary>
    public Dictionary<int, Protoskin> get()
    {
		return _AllProtoData;
	}
}
