/*
 * Parses condition_data.txt in the constructor into Protocondition_data rows keyed by id, each
 * with two type codes, an integer list of match conditions, a finish value, a description and a
 * runtype with a string runvalue. Lookups afterwards read only the in-memory dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protocondition_data
{
	public	int	id;
	public	int	data_type;
	public	int	judge_type;
	public	List<int>	match_condition;
	public	int	finish_value;
	public	string	task_describe;
	public	int	runtype;
	public	string	runvalue;
}

public class Protocondition_dataMgr : ProtoType
{
	private string FileName = "condition_data.txt";
	private Dictionary<int, Protocondition_data> _AllProtoData = new Dictionary<int, Protocondition_data>();

	public Protocondition_dataMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			// Eight columns are consumed by position 0 to 7; column 3 goes through the list parser
			// and column 7 stays a string, so their order in the file must match.
			List<string> arrList = StrSpliteLine (s);

			Protocondition_data item = new Protocondition_data();
			item.id = StrTo_Int(arrList[0]);
			item.data_type = StrTo_Int(arrList[1]);
			item.judge_type = StrTo_Int(arrList[2]);
			item.match_condition = StrTo_IntList(arrList[3]);
			item.finish_value = StrTo_Int(arrList[4]);
			item.task_describe = StrTo_String(arrList[5]);
			item.runtype = StrTo_Int(arrList[6]);
			item.runvalue = StrTo_String(arrList[7]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protocondition_data get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protocondition_data> get()
	{
		return _AllProtoData;
	}
}
