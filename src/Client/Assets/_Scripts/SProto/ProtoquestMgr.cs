/*
 * Builds a dictionary of Protoquest rows from quest.txt during construction, keyed by the first
 * column. Lookups by id return the row, or log and return null on a miss.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtoquestMgr : ProtoType
{

	private string FileName = "quest.txt";
	private Dictionary<int,Protoquest> _AllProtoData = new Dictionary<int, Protoquest>();

    public ProtoquestMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            // Fields map by position: [0] id, [1] tag, [2] condition, [3] activevalue. A line
            // shorter than four fields makes the indexing throw.
            List<string> _op_line = StrSpliteLine(_line);
			Protoquest _op_data = new Protoquest();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.tag = StrTo_Int(_op_line[1]);
			_op_data.condition = StrTo_Int(_op_line[2]);
			_op_data.activevalue = StrTo_Int(_op_line[3]);
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protoquest get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    /// <summary>
    /// Returns the cache itself, shared with every other caller.
    /// </summary>
    public Dictionary<int, Protoquest> get()
    {
		return _AllProtoData;
	}
}
