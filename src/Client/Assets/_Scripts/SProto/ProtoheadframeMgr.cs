/*
 * Reads headframe.txt once when constructed and caches one Protoheadframe per line, keyed by the
 * id in the first column; get(key) returns a row or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtoheadframeMgr : ProtoType
{

	private string FileName = "headframe.txt";
	private Dictionary<int,Protoheadframe> _AllProtoData = new Dictionary<int, Protoheadframe>();

    public ProtoheadframeMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protoheadframe _op_data = new Protoheadframe();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.icon = StrTo_String(_op_line[1]);
			// StrTo_IntList turns the third column into a list, so one cell carries several ids.
			_op_data.chargeid = StrTo_IntList(_op_line[2]);
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protoheadframe get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    /// <summary>
    /// Hands out the cached dictionary itself, so edits by a caller affect later lookups.
    /// </summary>
    public Dictionary<int, Protoheadframe> get()
    {
		return _AllProtoData;
	}
}
