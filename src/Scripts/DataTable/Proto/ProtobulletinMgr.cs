/*
 * Builds an in-memory table of bulletin rows from bulletin.txt during construction, keyed by the
 * id column, and answers single-row or whole-table requests from it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protobulletin
{
	public	int	id;
	public	string	icon;
}

public class ProtobulletinMgr : ProtoType
{
	private string FileName = "bulletin.txt";
	private Dictionary<int, Protobulletin> _AllProtoData = new Dictionary<int, Protobulletin>();

	public ProtobulletinMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			// Column 0 must hold the id and column 1 the icon; a line that splits into fewer than
			// two entries makes the list indexer throw.
			List<string> arrList = StrSpliteLine (s);

			Protobulletin item = new Protobulletin();
			item.id = StrTo_Int(arrList[0]);
			item.icon = StrTo_String(arrList[1]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protobulletin get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protobulletin> get()
	{
		return _AllProtoData;
	}
}
