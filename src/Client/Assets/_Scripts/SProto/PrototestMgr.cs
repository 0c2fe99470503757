/*
 * Reads test.txt at construction and caches rows by the key column, using one StrTo_* converter
 * per field type, from StrTo_Float to StrTo_PointList. get(key) returns a row or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class PrototestMgr : ProtoType
{

	private string FileName = "test.txt";
	private Dictionary<int,Prototest> _AllProtoData = new Dictionary<int, Prototest>();

    public PrototestMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Prototest _op_data = new Prototest();
			_op_data.key = StrTo_Int(_op_line[0]);
			_op_data.test_string = StrTo_String(_op_line[1]);
			_op_data.test_float = StrTo_Float(_op_line[2]);
			_op_data.test_list_int = StrTo_IntList(_op_line[3]);
			_op_data.test_list_string = StrTo_StrList(_op_line[4]);
			// test_point and test_point_list each come from a single cell, parsed into
			// UnityEngine.Vector3 values by StrTo_Point and StrTo_PointList.
			_op_data.test_point = StrTo_Point(_op_line[5]);
			_op_data.test_point_list = StrTo_PointList(_op_line[6]);
			// Rows are keyed by the key field; a repeated key makes Add throw.
			_AllProtoData.Add(_op_data.key, _op_data);
        }
    }

	public Prototest get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Prototest> get()
    {
		return _AllProtoData;
	}
}
