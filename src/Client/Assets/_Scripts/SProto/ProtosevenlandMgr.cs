/*
 * Reads sevenland.txt in the constructor and stores one Protosevenland per line by id. The four
 * fields are id, rewardid, num and content, in column order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtosevenlandMgr : ProtoType
{

	private string FileName = "sevenland.txt";
	private Dictionary<int,Protosevenland> _AllProtoData = new Dictionary<int, Protosevenland>();

    public ProtosevenlandMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protosevenland _op_data = new Protosevenland();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.rewardid = StrTo_Int(_op_line[1]);
			_op_data.num = StrTo_Int(_op_line[2]);
			// content is the fourth field, so StrSpliteLine must yield at least four entries or
			// indexing [3] throws.
			_op_data.content = StrTo_String(_op_line[3]);
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protosevenland get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    /// <summary>
    /// Hands back the live cache, not a copy.
    /// </summary>
    public Dictionary<int, Protosevenland> get()
    {
		return _AllProtoData;
	}
}
