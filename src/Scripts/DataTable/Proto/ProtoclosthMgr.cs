/*
 * Loads closth.txt from the directory in AppConst.PROTO_DATA_PATH into a dictionary keyed by id,
 * and serves rows or the whole table from memory afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using LuaFramework;

public class Protoclosth
{
	public	int	id;
	public	int	type;
	public	int	price;
	public	string	icon;
	public	string	name;
}

public class ProtoclosthMgr : ProtoType
{
	private string FileName = AppConst.PROTO_DATA_PATH + "closth.txt";
	private Dictionary<int, Protoclosth> _AllProtoData = new Dictionary<int, Protoclosth>();

	public ProtoclosthMgr()
	{
		// Unlike the other managers here, this one opens the file with File.OpenText straight from
		// disk, so construction throws if no file exists at that path.
		StreamReader textReader = File.OpenText(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protoclosth item = new Protoclosth();
			item.id = StrTo_Int(arrList[0]);
			item.type = StrTo_Int(arrList[1]);
			item.price = StrTo_Int(arrList[2]);
			item.icon = StrTo_String(arrList[3]);
			item.name = StrTo_String(arrList[4]);

			// id is the key; a repeated id makes Add throw.
			_AllProtoData.Add(item.id, item);
		}
	}

	public Protoclosth get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protoclosth> get()
	{
		return _AllProtoData;
	}
}
