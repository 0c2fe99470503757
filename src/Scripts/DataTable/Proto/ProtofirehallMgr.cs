/*
 * Reads firehall.txt at construction into Protofirehall rows keyed by id, each holding four
 * integers, and serves single rows or the whole table from memory.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protofirehall
{
	public	int	id;
	public	int	cost;
	public	int	isactive;
	public	int	usevoucher;
}

public class ProtofirehallMgr : ProtoType
{
	private string FileName = "firehall.txt";
	private Dictionary<int, Protofirehall> _AllProtoData = new Dictionary<int, Protofirehall>();

	public ProtofirehallMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protofirehall item = new Protofirehall();
			item.id = StrTo_Int(arrList[0]);
			item.cost = StrTo_Int(arrList[1]);
			// isactive and usevoucher are stored as raw ints from the file; no conversion to bool
			// happens here.
			item.isactive = StrTo_Int(arrList[2]);
			item.usevoucher = StrTo_Int(arrList[3]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protofirehall get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		// Logs "Error Tab :firehall ==> Error ID : " plus the key on a miss.
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protofirehall> get()
	{
		return _AllProtoData;
	}
}
