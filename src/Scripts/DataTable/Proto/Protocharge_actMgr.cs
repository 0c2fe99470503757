/*
 * Parses charge_act.txt at construction into Protocharge_act rows keyed by id, each holding a
 * chargegold value and two integer lists, then serves them from a dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protocharge_act
{
	public	int	id;
	public	int	chargegold;
	public	List<int>	itemids;
	public	List<int>	itemnums;
}

public class Protocharge_actMgr : ProtoType
{
	private string FileName = "charge_act.txt";
	private Dictionary<int, Protocharge_act> _AllProtoData = new Dictionary<int, Protocharge_act>();

	public Protocharge_actMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protocharge_act item = new Protocharge_act();
			item.id = StrTo_Int(arrList[0]);
			item.chargegold = StrTo_Int(arrList[1]);
			// itemids and itemnums are parsed independently from columns 2 and 3; nothing here
			// checks that the two lists have the same length, so code pairing them by index has
			// to.
			item.itemids = StrTo_IntList(arrList[2]);
			item.itemnums = StrTo_IntList(arrList[3]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protocharge_act get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protocharge_act> get()
	{
		return _AllProtoData;
	}
}
