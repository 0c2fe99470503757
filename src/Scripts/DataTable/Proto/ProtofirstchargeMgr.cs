/*
 * Reads firstcharge.txt into a dictionary of Protofirstcharge rows keyed by id; each row holds
 * only that id, so the table acts as a set of known ids.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protofirstcharge
{
	public	int	id;
}

public class ProtofirstchargeMgr : ProtoType
{
	private string FileName = "firstcharge.txt";
	private Dictionary<int, Protofirstcharge> _AllProtoData = new Dictionary<int, Protofirstcharge>();

	public ProtofirstchargeMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protofirstcharge item = new Protofirstcharge();
			// Only column 0 is read; any further entries on the line are ignored.
			item.id = StrTo_Int(arrList[0]);

			_AllProtoData.Add(item.id, item);
		}
	}

	/// <summary>
	/// A miss logs "firstcharge" with the id and returns null, so a null result means the id is not
	/// listed.
	/// </summary>
	public Protofirstcharge get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protofirstcharge> get()
	{
		return _AllProtoData;
	}
}
