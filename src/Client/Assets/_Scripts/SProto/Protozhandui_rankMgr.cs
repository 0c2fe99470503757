/*
 * Loads zhandui_rank.txt into a dictionary keyed by a short id when constructed, and serves
 * lookups from it. Column 0 is the id, and columns 1 and 2 are each parsed as int lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class Protozhandui_rankMgr : ProtoType
{

	private string FileName = "zhandui_rank.txt";
	private Dictionary<short,Protozhandui_rank> _AllProtoData = new Dictionary<short, Protozhandui_rank>();

    public Protozhandui_rankMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protozhandui_rank _op_data = new Protozhandui_rank();
			_op_data.id = StrTo_Short(_op_line[0]);
			_op_data.itemid = StrTo_IntList(_op_line[1]);
			_op_data.itemnum = StrTo_IntList(_op_line[2]);
			// Dictionary.Add throws on a repeated id.
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protozhandui_rank get(short key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// A missing id logs the table name, here "zhandui_rank", and returns null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<short, Protozhandui_rank> get()
    {
		return _AllProtoData;
	}
}
