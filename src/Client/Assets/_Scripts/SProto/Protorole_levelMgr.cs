/*
 * Loads role_level.txt into a dictionary keyed by level instead of an id, so get(key) takes a
 * level number and returns that level's row or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class Protorole_levelMgr : ProtoType
{

	private string FileName = "role_level.txt";
	private Dictionary<int,Protorole_level> _AllProtoData = new Dictionary<int, Protorole_level>();

    public Protorole_levelMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protorole_level _op_data = new Protorole_level();
			_op_data.level = StrTo_Int(_op_line[0]);
			_op_data.exp = StrTo_Int(_op_line[1]);
			// Each level may appear only once; a repeat makes Add throw.
			_AllProtoData.Add(_op_data.level, _op_data);
        }
    }

	public Protorole_level get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// For example, get(99) with no level 99 logs "Error Tab :role_level ==> Error ID : 99".
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Protorole_level> get()
    {
		return _AllProtoData;
	}
}
