/*
 * Loads skill.txt at construction into a dictionary keyed by short skill id, parsing nineteen
 * positional fields per line with the inherited StrTo_* converters. get(short) then returns a
 * cached row, or logs and returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

public class ProtoskillMgr : ProtoType
{

	private string FileName = "skill.txt";
	private Dictionary<short,Protoskill> _AllProtoData = new Dictionary<short, Protoskill>();

    public ProtoskillMgr()
    {
		TextReader tr = new DataTabelReader(FileName);
        string _line;
        while ((_line = tr.ReadLine()) != null) {
            // Each line needs at least nineteen fields, indexes 0 to 18, or the indexing below
            // throws ArgumentOutOfRangeException.
            List<string> _op_line = StrSpliteLine(_line);
			Protoskill _op_data = new Protoskill();
			_op_data.id = StrTo_Short(_op_line[0]);
			_op_data.skilltype = StrTo_Int(_op_line[1]);
			_op_data.targetarea = StrTo_Int(_op_line[2]);
			_op_data.cd = StrTo_Int(_op_line[3]);
			_op_data.effectid = StrTo_ShortList(_op_line[4]);
			_op_data.name = StrTo_String(_op_line[5]);
			_op_data.info = StrTo_String(_op_line[6]);
			_op_data.icon = StrTo_String(_op_line[7]);
			_op_data.icon_back = StrTo_String(_op_line[8]);
			_op_data.targettpe = StrTo_Short(_op_line[9]);
			_op_data.targetvalue = StrTo_Short(_op_line[10]);
			_op_data.releasetype = StrTo_Int(_op_line[11]);
			_op_data.delaytime = StrTo_Int(_op_line[12]);
			_op_data.anima = StrTo_String(_op_line[13]);
			_op_data.effecttag = StrTo_String(_op_line[14]);
			_op_data.effect = StrTo_Int(_op_line[15]);
			_op_data.rangeeffect = StrTo_Int(_op_line[16]);
			_op_data.delayeffect = StrTo_Int(_op_line[17]);
			_op_data.audio = StrTo_Int(_op_line[18]);
			// Add throws on a repeated short id, ending construction.
			_AllProtoData.Add(_op_data.id, _op_data);
        }
    }

	/// <summary>
	/// Takes a short: a constant such as get(12) converts implicitly, but an int variable needs a
	/// cast.
	/// </summary>
	public Protoskill get(short key){
        if (_AllProtoData.ContainsKey(key))
        {
            return _AllProtoData[key];
        }
		Debug.LogError("Error Tab :" + FileName.Replace('\\','/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
        return null;
	}

    /// <summary>
    /// Returns the live cache keyed by short.
    /// </summary>
    public Dictionary<short, Protoskill> get()
    {
		return _AllProtoData;
	}
}
