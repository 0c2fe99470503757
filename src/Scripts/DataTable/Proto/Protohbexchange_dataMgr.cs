/*
 * Loads hbexchange_data.txt when constructed into Protohbexchange_data rows keyed by id, each
 * pairing an hbbi integer with an rmb integer, and serves them from a dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protohbexchange_data
{
	public	int	id;
	public	int	hbbi;
	public	int	rmb;
}

public class Protohbexchange_dataMgr : ProtoType
{
	private string FileName = "hbexchange_data.txt";
	private Dictionary<int, Protohbexchange_data> _AllProtoData = new Dictionary<int, Protohbexchange_data>();

	public Protohbexchange_dataMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protohbexchange_data item = new Protohbexchange_data();
			item.id = StrTo_Int(arrList[0]);
			item.hbbi = StrTo_Int(arrList[1]);
			item.rmb = StrTo_Int(arrList[2]);

			// The id column is the key; a repeated id throws from Add and stops the load.
			_AllProtoData.Add(item.id, item);
		}
	}

	public Protohbexchange_data get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		// A miss logs "hbexchange_data" and the id before returning null.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protohbexchange_data> get()
	{
		return _AllProtoData;
	}
}
