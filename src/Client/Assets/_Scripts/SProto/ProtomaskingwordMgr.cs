/*
 * Turns maskingword.txt into a dictionary from id to Protomaskingword during construction, then
 * serves single rows through get(key) and the full map through get().
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtomaskingwordMgr : ProtoType
{

	private string FileName = "maskingword.txt";
	private Dictionary<int,Protomaskingword> _AllProtoData = new Dictionary<int, Protomaskingword>();

    public ProtomaskingwordMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            // Only the first two fields are read; any later fields on the line are ignored.
            List<string> _op_line = StrSpliteLine(_line);
			Protomaskingword _op_data = new Protomaskingword();
			_op_data.id = StrTo_Int(_op_line[0]);
			_op_data.word = StrTo_String(_op_line[1]);
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	public Protomaskingword get(int key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		// "maskingword.txt" has no '/', so the logged table name is "maskingword".
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<int, Protomaskingword> get()
    {
		return _AllProtoData;
	}
}
