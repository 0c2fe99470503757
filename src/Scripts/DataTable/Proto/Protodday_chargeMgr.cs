/*
 * Loads dday_charge.txt when constructed into Protodday_charge rows keyed by id, each with a
 * charge value and two integer lists, then answers lookups from memory.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protodday_charge
{
	public	int	id;
	public	int	charge;
	public	List<int>	itemids;
	public	List<int>	itemnums;
}

public class Protodday_chargeMgr : ProtoType
{
	private string FileName = "dday_charge.txt";
	private Dictionary<int, Protodday_charge> _AllProtoData = new Dictionary<int, Protodday_charge>();

	public Protodday_chargeMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protodday_charge item = new Protodday_charge();
			item.id = StrTo_Int(arrList[0]);
			item.charge = StrTo_Int(arrList[1]);
			// Columns 2 and 3 are parsed into separate lists; an index in itemids lines up with
			// the same index in itemnums only as far as the file keeps them aligned.
			item.itemids = StrTo_IntList(arrList[2]);
			item.itemnums = StrTo_IntList(arrList[3]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protodday_charge get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protodday_charge> get()
	{
		return _AllProtoData;
	}
}
