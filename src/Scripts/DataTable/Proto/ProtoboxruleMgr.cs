/*
 * Reads boxrule.txt once, when the manager is constructed, and keeps every row in memory keyed by
 * its type column, so later lookups never touch the file again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protoboxrule
{
	public	int	type;
	public	int	boxtime;
	public	string	icon;
}

public class ProtoboxruleMgr : ProtoType
{
	private string FileName = "boxrule.txt";
	private Dictionary<int, Protoboxrule> _AllProtoData = new Dictionary<int, Protoboxrule>();

	public ProtoboxruleMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protoboxrule item = new Protoboxrule();
			item.type = StrTo_Int(arrList[0]);
			item.boxtime = StrTo_Int(arrList[1]);
			item.icon = StrTo_String(arrList[2]);

			// The type column is the key, so two rows with the same type make Dictionary.Add throw
			// and stop construction.
			_AllProtoData.Add(item.type, item);
		}
	}

	public Protoboxrule get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		// For boxrule.txt the tag becomes "boxrule", so a miss on key 7 logs "Error Tab :boxrule
		// ==> Error ID : 7" and the caller gets null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protoboxrule> get()
	{
		return _AllProtoData;
	}
}
