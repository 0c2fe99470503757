/*
 * Loads charge.txt into memory when constructed, turning each line into a Protocharge with ten
 * positional columns and indexing it by id. Callers then use get(id) for a single row, which logs
 * and yields null on a miss, or get() for the full dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protocharge
{
	public	int	id;
	public	string	productid;
	public	int	sell_rmb;
	public	int	gold;
	public	int	gift_gold;
	public	string	icon;
	public	string	describe;
	public	int	reward;
	public	int	reward_days;
	public	int	sortid;
}

public class ProtochargeMgr : ProtoType
{
	private string FileName = "charge.txt";
	private Dictionary<int, Protocharge> _AllProtoData = new Dictionary<int, Protocharge>();

	public ProtochargeMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			// Columns are read by fixed position 0 through 9, so a row needs at least ten entries
			// and the column order in the file must match the assignments below.
			List<string> arrList = StrSpliteLine (s);

			Protocharge item = new Protocharge();
			item.id = StrTo_Int(arrList[0]);
			item.productid = StrTo_String(arrList[1]);
			item.sell_rmb = StrTo_Int(arrList[2]);
			item.gold = StrTo_Int(arrList[3]);
			item.gift_gold = StrTo_Int(arrList[4]);
			item.icon = StrTo_String(arrList[5]);
			item.describe = StrTo_String(arrList[6]);
			item.reward = StrTo_Int(arrList[7]);
			item.reward_days = StrTo_Int(arrList[8]);
			item.sortid = StrTo_Int(arrList[9]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protocharge get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protocharge> get()
	{
		return _AllProtoData;
	}
}
