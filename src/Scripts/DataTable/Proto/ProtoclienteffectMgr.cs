/*
 * Reads clienteffect.txt in the constructor and stores one Protoclienteffect per line, keyed by
 * id, holding a prefab name and two integer columns. get(id) returns a row or logs the missing id
 * and returns null; get() exposes the stored dictionary itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protoclienteffect
{
	public	int	id;
	public	string	prefab;
	public	int	duration;
	public	int	countdown;
}

public class ProtoclienteffectMgr : ProtoType
{
	private string FileName = "clienteffect.txt";
	private Dictionary<int, Protoclienteffect> _AllProtoData = new Dictionary<int, Protoclienteffect>();

	public ProtoclienteffectMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protoclienteffect item = new Protoclienteffect();
			item.id = StrTo_Int(arrList[0]);
			item.prefab = StrTo_String(arrList[1]);
			item.duration = StrTo_Int(arrList[2]);
			item.countdown = StrTo_Int(arrList[3]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protoclienteffect get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protoclienteffect> get()
	{
		// The live dictionary is returned, not a copy, so adding or removing entries through it
		// changes what later get(id) calls see.
		return _AllProtoData;
	}
}
