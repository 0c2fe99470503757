/*
 * Reads hbexchange.txt at construction into Protohbexchange rows keyed by id, each with a maxtimes
 * count, an integer list in stall and a urlhelp string, then serves them from memory.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protohbexchange
{
	public	int	id;
	public	int	maxtimes;
	public	List<int>	stall;
	public	string	urlhelp;
}

public class ProtohbexchangeMgr : ProtoType
{
	private string FileName = "hbexchange.txt";
	private Dictionary<int, Protohbexchange> _AllProtoData = new Dictionary<int, Protohbexchange>();

	public ProtohbexchangeMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protohbexchange item = new Protohbexchange();
			item.id = StrTo_Int(arrList[0]);
			item.maxtimes = StrTo_Int(arrList[1]);
			// stall comes from column 2 through the integer list parser; urlhelp in column 3 is
			// kept as a string.
			item.stall = StrTo_IntList(arrList[2]);
			item.urlhelp = StrTo_String(arrList[3]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protohbexchange get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		// On a miss the log tag is "hbexchange".
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protohbexchange> get()
	{
		return _AllProtoData;
	}
}
