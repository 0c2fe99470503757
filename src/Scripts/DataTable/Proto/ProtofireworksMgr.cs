/*
 * Loads fireworks.txt when constructed into Protofireworks rows keyed by id, with a money value,
 * an icon string, and effect and aodiu integers, and returns rows from memory afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protofireworks
{
	public	int	id;
	public	int	money;
	public	string	icon;
	public	int	effect;
	public	int	aodiu;
}

public class ProtofireworksMgr : ProtoType
{
	private string FileName = "fireworks.txt";
	private Dictionary<int, Protofireworks> _AllProtoData = new Dictionary<int, Protofireworks>();

	public ProtofireworksMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			// Five columns are read by position, so each line must split into at least five
			// entries or the list indexer throws and construction stops.
			List<string> arrList = StrSpliteLine (s);

			Protofireworks item = new Protofireworks();
			item.id = StrTo_Int(arrList[0]);
			item.money = StrTo_Int(arrList[1]);
			item.icon = StrTo_String(arrList[2]);
			item.effect = StrTo_Int(arrList[3]);
			item.aodiu = StrTo_Int(arrList[4]);

			_AllProtoData.Add(item.id, item);
		}
	}

	/// <summary>
	/// Returns null after logging "fireworks" and the id when the id is absent.
	/// </summary>
	public Protofireworks get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protofireworks> get()
	{
		return _AllProtoData;
	}
}
