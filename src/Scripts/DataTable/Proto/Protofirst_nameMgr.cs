/*
 * Builds a dictionary of Protofirst_name rows from first_name.txt during construction, keyed by
 * the key column with a single name string per row.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protofirst_name
{
	public	int	key;
	public	string	name;
}

public class Protofirst_nameMgr : ProtoType
{
	private string FileName = "first_name.txt";
	private Dictionary<int, Protofirst_name> _AllProtoData = new Dictionary<int, Protofirst_name>();

	public Protofirst_nameMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protofirst_name item = new Protofirst_name();
			item.key = StrTo_Int(arrList[0]);
			item.name = StrTo_String(arrList[1]);

			// Rows are indexed by key; get() returns the whole dictionary, whose enumeration order
			// is not something to rely on.
			_AllProtoData.Add(item.key, item);
		}
	}

	public Protofirst_name get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protofirst_name> get()
	{
		return _AllProtoData;
	}
}
