/*
 * Loads the zdevent table into a dictionary keyed by id when constructed, and serves lookups from
 * it. Each line is split into columns: column 0 is the int id and column 1 is the description.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtozdeventMgr : ProtoType
{

	private string FileName = "zdevent.txt";
	private Dictionary<int,Protozdevent> _AllProtoData = new Dictionary<int, Protozdevent>();

    public ProtozdeventMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protozdevent _op_data = new Protozdevent();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.discribe = StrTo_String(_op_line[1]);
			// Dictionary.Add throws on a repeated id, so ids in the file must be unique.
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protozdevent get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// Name trace: "zdevent.txt" has no '/', so LastIndexOf gives -1, Substring(0) keeps the
		// whole string, and the log shows "zdevent".
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Protozdevent> get()
    {
		return _AllProtoData;
	}
}
