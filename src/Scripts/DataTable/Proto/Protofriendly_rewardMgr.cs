/*
 * Loads friendly_reward.txt at construction into Protofriendly_reward rows keyed by id, each with
 * a needvalue and an itemid, and serves lookups from memory.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Protofriendly_reward
{
	public	int	id;
	public	int	needvalue;
	public	int	itemid;
}

public class Protofriendly_rewardMgr : ProtoType
{
	private string FileName = "friendly_reward.txt";
	private Dictionary<int, Protofriendly_reward> _AllProtoData = new Dictionary<int, Protofriendly_reward>();

	public Protofriendly_rewardMgr()
	{
		TextReader textReader = new DataTabelReader(FileName);
		string s = null;

		while ((s = textReader.ReadLine()) != null)
		{
			List<string> arrList = StrSpliteLine (s);

			Protofriendly_reward item = new Protofriendly_reward();
			item.id = StrTo_Int(arrList[0]);
			item.needvalue = StrTo_Int(arrList[1]);
			item.itemid = StrTo_Int(arrList[2]);

			_AllProtoData.Add(item.id, item);
		}
	}

	public Protofriendly_reward get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		return null;
	}

	/// <summary>
	/// get() returns the stored dictionary; to find a row by needvalue rather than id, callers must
	/// scan it, since only id is indexed.
	/// </summary>
	public Dictionary<int, Protofriendly_reward> get()
	{
		return _AllProtoData;
	}
}
