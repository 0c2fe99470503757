/*
 * Loads guide.txt during construction into Protoguide rows keyed by id, each with one content
 * string, and answers lookups from that dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protoguide
{
	public	int	id;
	public	string	content;
}

public class ProtoguideMgr : ProtoType
{
	private string FileName = "guide.txt";
	private Dictionary<int, Protoguide> _AllProtoData = new Dictionary<int, Protoguide>();

	public ProtoguideMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protoguide item = new Protoguide();
			item.id = StrTo_Int(arrList[0]);
			item.content = StrTo_String(arrList[1]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protoguide get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	/// <summary>
	/// get(id) logs "guide" with the id and returns null when absent; this overload returns the
	/// dictionary itself, so changes to it are shared with every caller.
	/// </summary>
	public Dictionary<int, Protoguide> get()
	{
		return _AllProtoData;
	}
}
