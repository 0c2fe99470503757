/*
 * Caches team_faction.txt by short id at construction, reading id, name and color from each line.
 * Rows are served through get(short), and the whole map through get().
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class Prototeam_factionMgr : ProtoType
{

	private string FileName = "team_faction.txt";
	private Dictionary<short,Prototeam_faction> _AllProtoData = new Dictionary<short, Prototeam_faction>();

    public Prototeam_factionMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            List<string> _op_line = StrSpliteLine(_line);
			Prototeam_faction _op_data = new Prototeam_faction();
			// The id is parsed with StrTo_Short, matching the short dictionary key.
			_op_data.id = StrTo_Short(_op_line[0]);
			_op_data.name = StrTo_String(_op_line[1]);
			_op_data.color = StrTo_String(_op_line[2]);
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	/// <summary>
	/// An int variable must be cast to short to call this; an in-range constant converts
	/// implicitly.
	/// </summary>
	public Prototeam_faction get(short key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    public Dictionary<short, Prototeam_faction> get()
    {
		return _AllProtoData;
	}
}
