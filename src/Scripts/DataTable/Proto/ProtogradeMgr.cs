/*
 * Reads grade.txt at construction into Protograde rows keyed by a short id, each holding a short
 * stage, a starnum, a name and an icon.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protograde
{
	public	short	id;
	public	short	stage;
	public	int	starnum;
	public	string	name;
	public	string	icon;
}

public class ProtogradeMgr : ProtoType
{
	private string FileName = "grade.txt";
	private Dictionary<short, Protograde> _AllProtoData = new Dictionary<short, Protograde>();

	public ProtogradeMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protograde item = new Protograde();
			// Both id and stage are parsed as short, so the dictionary and get(short) are keyed by
			// short.
			item.id = StrTo_Short(arrList[0]);
			item.stage = StrTo_Short(arrList[1]);
			item.starnum = StrTo_Int(arrList[2]);
			item.name = StrTo_String(arrList[3]);
			item.icon = StrTo_String(arrList[4]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protograde get(short key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		// A miss logs "grade" and the id, then returns null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<short, Protograde> get()
	{
		return _AllProtoData;
	}
}
