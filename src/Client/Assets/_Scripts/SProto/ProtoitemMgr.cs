/*
 * Loads item.txt into a dictionary keyed by item id when constructed. Each line must carry nine
 * fields in the order id, name, icon, price, info, type, quality, sortid, time_limit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtoitemMgr : ProtoType
{

	private string FileName = "item.txt";
	private Dictionary<int,Protoitem> _AllProtoData = new Dictionary<int, Protoitem>();

    public ProtoitemMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            // If StrSpliteLine returns fewer than nine fields, the index at [8] throws
            // ArgumentOutOfRangeException.
            List<string> _op_line = StrSpliteLine(_line);
			Protoitem _op_data = new Protoitem();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.name = StrTo_String(_op_line[1]);
			_op_data.icon = StrTo_String(_op_line[2]);
			_op_data.price = StrTo_Int(_op_line[3]);
			_op_data.info = StrTo_String(_op_line[4]);
			_op_data.type = StrTo_Short(_op_line[5]);
			_op_data.quality = StrTo_Short(_op_line[6]);
			_op_data.sortid = StrTo_Int(_op_line[7]);
			_op_data.time_limit = StrTo_Int(_op_line[8]);
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protoitem get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// For example, get(9001) on a missing id logs "Error Tab :item ==> Error ID : 9001" and
		// returns null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Protoitem> get()
    {
		return _AllProtoData;
	}
}
