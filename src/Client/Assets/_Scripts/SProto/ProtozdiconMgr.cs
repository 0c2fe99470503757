/*
 * Loads the zdicon table into a dictionary keyed by id when constructed, and serves lookups from
 * it. Column 0 of each line is the int id and column 1 is the icon string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtozdiconMgr : ProtoType
{

	private string FileName = "zdicon.txt";
	private Dictionary<int,Protozdicon> _AllProtoData = new Dictionary<int, Protozdicon>();

    public ProtozdiconMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protozdicon _op_data = new Protozdicon();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.icon = StrTo_String(_op_line[1]);
			// Dictionary.Add throws on a repeated id, so ids in the file must be unique.
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protozdicon get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// A missing id logs the table name, here "zdicon", with the id, and returns null instead
		// of throwing.
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Protozdicon> get()
    {
		return _AllProtoData;
	}
}
