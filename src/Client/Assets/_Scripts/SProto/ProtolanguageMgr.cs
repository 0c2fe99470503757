/*
 * Reads language.txt once at construction into an id-keyed dictionary of Protolanguage rows;
 * get(key) returns the row, or logs and returns null when the id is absent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtolanguageMgr : ProtoType
{

	private string FileName = "language.txt";
	private Dictionary<int,Protolanguage> _AllProtoData = new Dictionary<int, Protolanguage>();

    public ProtolanguageMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protolanguage _op_data = new Protolanguage();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.character = StrTo_String(_op_line[1]);
			// A repeated id makes Add throw and stops the constructor.
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protolanguage get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    /// <summary>
    /// Returns the cache itself rather than a copy.
    /// </summary>
    public Dictionary<int, Protolanguage> get()
    {
		return _AllProtoData;
	}
}
