/*
 * Loads synthesis.txt in the constructor into a dictionary keyed by id. Five columns supply id,
 * needsid, needsnum, ttype and costmoney, in that order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtosynthesisMgr : ProtoType
{

	private string FileName = "synthesis.txt";
	private Dictionary<int,Protosynthesis> _AllProtoData = new Dictionary<int, Protosynthesis>();

    public ProtosynthesisMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protosynthesis _op_data = new Protosynthesis();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.needsid = StrTo_IntList(_op_line[1]);
			// needsid and needsnum are parsed independently; nothing here checks that the two
			// lists have equal length.
			_op_data.needsnum = StrTo_IntList(_op_line[2]);
			_op_data.ttype = StrTo_Int(_op_line[3]);
			_op_data.costmoney = StrTo_Int(_op_line[4]);
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protosynthesis get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// Missing ids log "Error Tab :synthesis ==> Error ID : <id>" and return null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Protosynthesis> get()
    {
		return _AllProtoData;
	}
}
