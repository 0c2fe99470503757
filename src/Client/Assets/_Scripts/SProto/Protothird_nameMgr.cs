/*
 * Builds a cache of third_name.txt rows keyed by the integer key column when constructed. get(key)
 * returns one row or logs and returns null, and get() returns all of them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class Protothird_nameMgr : ProtoType
{

	private string FileName = "third_name.txt";
	private Dictionary<int,Protothird_name> _AllProtoData = new Dictionary<int, Protothird_name>();

    public Protothird_nameMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protothird_name _op_data = new Protothird_name();
			_op_data.key = StrTo_Int(_op_line[0]);
			_op_data.name = StrTo_String(_op_line[1]);
			// A duplicate key value makes Add throw during construction.
			_AllProtoData.Add(_op_data.key, _op_data);
        }
    }

	public Protothird_name get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// The logged table name here is "third_name", since the file name has no '/'.
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Protothird_name> get()
    {
		return _AllProtoData;
	}
}
