/*
 * Loads tips.txt once in the constructor, storing each line's id, title and info as a Prototips
 * row keyed by id, then serves lookups from memory.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class PrototipsMgr : ProtoType
{

	private string FileName = "tips.txt";
	private Dictionary<int,Prototips> _AllProtoData = new Dictionary<int, Prototips>();

    public PrototipsMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Prototips _op_data = new Prototips();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.title = StrTo_String(_op_line[1]);
			_op_data.info = StrTo_String(_op_line[2]);
			// Add throws on a repeated id.
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Prototips get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Prototips> get()
    {
		// The dictionary returned is the cache itself, so caller edits persist.
		return _AllProtoData;
	}
}
