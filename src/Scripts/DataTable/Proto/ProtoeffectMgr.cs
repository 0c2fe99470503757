/*
 * Loads effect.txt into Protoeffect rows keyed by a short id when the manager is built, and serves
 * lookups from memory. Each row carries a float time, an attrType with a float attrValue, a short
 * endNew, an integer list and a clienteffectid.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protoeffect
{
	public	short	id;
	public	float	time;
	public	int	attrType;
	public	float	attrValue;
	public	short	endNew;
	public	List<int>	extend;
	public	int	clienteffectid;
}

public class ProtoeffectMgr : ProtoType
{
	private string FileName = "effect.txt";
	private Dictionary<short, Protoeffect> _AllProtoData = new Dictionary<short, Protoeffect>();

	public ProtoeffectMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protoeffect item = new Protoeffect();
			item.id = StrTo_Short(arrList[0]);
			item.time = StrTo_Float(arrList[1]);
			item.attrType = StrTo_Int(arrList[2]);
			item.attrValue = StrTo_Float(arrList[3]);
			item.endNew = StrTo_Short(arrList[4]);
			item.extend = StrTo_IntList(arrList[5]);
			item.clienteffectid = StrTo_Int(arrList[6]);

			_AllProtoData.Add(item.id, item);
		}
	}

	/// <summary>
	/// Takes a short key to match the dictionary; an int argument needs an explicit cast, and a
	/// miss logs "effect" with the id before returning null.
	/// </summary>
	public Protoeffect get(short key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<short, Protoeffect> get()
	{
		return _AllProtoData;
	}
}
