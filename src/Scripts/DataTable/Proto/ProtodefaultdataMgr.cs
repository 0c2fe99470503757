/*
 * Reads defaultdata.txt once into Protodefaultdata rows keyed by the key column, each carrying an
 * integer list, a Vector3 list and a string list, so one table can hold values of several shapes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protodefaultdata
{
	public	int	key;
	public	List<int>	value;
	public	List<Vector3>	vector3_value;
	public	List<string>	valueString;
}

public class ProtodefaultdataMgr : ProtoType
{
	private string FileName = "defaultdata.txt";
	private Dictionary<int, Protodefaultdata> _AllProtoData = new Dictionary<int, Protodefaultdata>();

	public ProtodefaultdataMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protodefaultdata item = new Protodefaultdata();
			// The key field, not an id, is the dictionary key; a repeated key makes Add throw
			// during construction.
			item.key = StrTo_Int(arrList[0]);
			item.value = StrTo_IntList(arrList[1]);
			// Column 2 goes through StrTo_PointList, whose result is stored as a list of Unity
			// Vector3 values.
			item.vector3_value = StrTo_PointList(arrList[2]);
			item.valueString = StrTo_StrList(arrList[3]);

			_AllProtoData.Add(item.key, item);
		}
	}

	public Protodefaultdata get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protodefaultdata> get()
	{
		return _AllProtoData;
	}
}
