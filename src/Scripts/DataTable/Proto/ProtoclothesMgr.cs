/*
 * Reads clothes.txt at construction into Protoclothes rows keyed by a short id, and returns single
 * rows or the full table from memory.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protoclothes
{
	public	short	id;
	public	short	skillid;
	public	string	name;
	public	string	prefab;
	public	int	weight;
	public	int	level;
	public	int	beautiful;
}

public class ProtoclothesMgr : ProtoType
{
	private string FileName = "clothes.txt";
	private Dictionary<short, Protoclothes> _AllProtoData = new Dictionary<short, Protoclothes>();

	public ProtoclothesMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protoclothes item = new Protoclothes();
			// id and skillid are parsed as short, so the dictionary key and the get parameter are
			// short as well; callers holding an int must cast.
			item.id = StrTo_Short(arrList[0]);
			item.skillid = StrTo_Short(arrList[1]);
			item.name = StrTo_String(arrList[2]);
			item.prefab = StrTo_String(arrList[3]);
			item.weight = StrTo_Int(arrList[4]);
			item.level = StrTo_Int(arrList[5]);
			item.beautiful = StrTo_Int(arrList[6]);

			_AllProtoData.Add(item.id, item);
		}
	}

	/// <summary>
	/// A miss logs the table tag "clothes" with the requested id and returns null rather than
	/// throwing.
	/// </summary>
	public Protoclothes get(short key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<short, Protoclothes> get()
	{
		return _AllProtoData;
	}
}
