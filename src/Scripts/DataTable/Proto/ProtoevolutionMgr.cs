/*
 * Parses evolution.txt in the constructor into Protoevolution rows keyed by sid, each combining
 * two integer lists, a tid and ttype, a level list and a costmoney, then answers lookups from the
 * dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protoevolution
{
	public	int	sid;
	public	List<int>	needsid;
	public	List<int>	needsnum;
	public	int	tid;
	public	int	ttype;
	public	List<int>	levels;
	public	int	costmoney;
}

public class ProtoevolutionMgr : ProtoType
{
	private string FileName = "evolution.txt";
	private Dictionary<int, Protoevolution> _AllProtoData = new Dictionary<int, Protoevolution>();

	public ProtoevolutionMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protoevolution item = new Protoevolution();
			item.sid = StrTo_Int(arrList[0]);
			// needsid and needsnum come from columns 1 and 2 as independent lists.
			item.needsid = StrTo_IntList(arrList[1]);
			item.needsnum = StrTo_IntList(arrList[2]);
			item.tid = StrTo_Int(arrList[3]);
			item.ttype = StrTo_Int(arrList[4]);
			item.levels = StrTo_IntList(arrList[5]);
			item.costmoney = StrTo_Int(arrList[6]);

			// sid, not a field named id, is the key, so get(key) expects an sid value; a repeated
			// sid throws from Add.
			_AllProtoData.Add(item.sid, item);
		}
	}

	public Protoevolution get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protoevolution> get()
	{
		return _AllProtoData;
	}
}
