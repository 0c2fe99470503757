/*
 * Builds an in-memory table from hbexchange_data.txt at construction. Each line is split by the
 * inherited StrSpliteLine, its three columns become id, hbbi and rmb, and the row is stored under
 * id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class Protohbexchange_dataMgr : ProtoType
{

	private string FileName = "hbexchange_data.txt";
	private Dictionary<int,Protohbexchange_data> _AllProtoData = new Dictionary<int, Protohbexchange_data>();

    public Protohbexchange_dataMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Protohbexchange_data _op_data = new Protohbexchange_data();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.hbbi = StrTo_Int(_op_line[1]);
			_op_data.rmb = StrTo_Int(_op_line[2]);
			// Add throws on a repeated id, so a duplicate row stops loading.
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protohbexchange_data get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// "hbexchange_data.txt" contains no '/', so Substring(0) keeps the whole name, which is
		// "hbexchange_data" once ".txt" is stripped.
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Protohbexchange_data> get()
    {
		return _AllProtoData;
	}
}
