/*
 * Parses gift.txt in the constructor into Protogift rows keyed by id, each with a name, picture,
 * add_charm, moneytype and price, plus effectid, broadcast and screeneffect integers; rows are
 * then served from memory.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protogift
{
	public	int	id;
	public	string	name;
	public	string	picture;
	public	int	add_charm;
	public	int	moneytype;
	public	int	price;
	public	int	effectid;
	public	int	broadcast;
	public	int	screeneffect;
}

public class ProtogiftMgr : ProtoType
{
	private string FileName = "gift.txt";
	private Dictionary<int, Protogift> _AllProtoData = new Dictionary<int, Protogift>();

	public ProtogiftMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			// Nine columns are read by position 0 to 8; a shorter line makes the list indexer
			// throw and leaves the manager unconstructed.
			List<string> arrList = StrSpliteLine (s);

			Protogift item = new Protogift();
			item.id = StrTo_Int(arrList[0]);
			item.name = StrTo_String(arrList[1]);
			item.picture = StrTo_String(arrList[2]);
			item.add_charm = StrTo_Int(arrList[3]);
			item.moneytype = StrTo_Int(arrList[4]);
			item.price = StrTo_Int(arrList[5]);
			item.effectid = StrTo_Int(arrList[6]);
			item.broadcast = StrTo_Int(arrList[7]);
			item.screeneffect = StrTo_Int(arrList[8]);

			// A duplicate gift id makes Add throw.
			_AllProtoData.Add(item.id, item);
		}
	}

	public Protogift get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	public Dictionary<int, Protogift> get()
	{
		return _AllProtoData;
	}
}
