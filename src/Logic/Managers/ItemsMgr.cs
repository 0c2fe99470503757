/*
 * Keeps the player's owned items as a map from item ID to count and answers queries on it,
 * combining it with the item, skin, synthesis and evolution tables from ProtoManager. InitMyItems
 * fills the map from server data, and UpdateItem changes one entry and then notifies the
 * m_evnetMyItemChange listener. IDs above 10000 are treated as skins and turned into Protoitem
 * records, so they can be sorted and shown alongside ordinary items.
 */
using System.Collections.Generic;

public class ItemsMgr
{
	public delegate void EventMyItemChange();
	
    private static ItemsMgr m_instance;
	public EventMyItemChange m_evnetMyItemChange = null;
    //记录玩家目前有的物品，只是ID -> 个数
	private Dictionary<int, int> m_dicMyItem = new Dictionary<int, int>();
    /// <summary>
    /// Creates the shared instance on the first call. The static comparers below read m_instance,
    /// so this must have run before they are used.
    /// </summary>
    public static ItemsMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ItemsMgr();
            m_instance.Awake();
        }
        return m_instance;
    }

    private void Awake()
    {

    }

	public void Init()
	{
		
	}
	
	
	//假定itemA和itemB都是确实存在的东西
	public static int CompareByItem(Protoitem itemA, Protoitem itemB)
	{
		// Sorts by sortid ascending, then by id. For example, a permanent skin (sortid -3) comes
		// before a timed skin (sortid -1).
		if (itemA.sortid < itemB.sortid)
			return -1;
		else if (itemA.sortid > itemB.sortid)
			return 1;
		else
			if (itemA.id < itemB.id)
				return -1;
		return 1;
	}
	
	public static int CompareByShowItem(ShowItem showA, ShowItem showB)
	{
		Protoitem itemA = m_instance.GetItemData(showA.nID);
		Protoitem itemB = m_instance.GetItemData(showB.nID);
		return CompareByItem(itemA, itemB);
	}
	
    //返回物品详细信息
    public Protoitem GetItemData(int nID)
    {
		// IDs above 10000 are skins. Subtracting 10000 gives the skin table key, so 10005 reads
		// skin 5, and a Protoitem is built from that skin instead of being read from the item
		// table.
		if (nID > 10000)
		{
			Protoitem objItem = new Protoitem();
			Protoskin skin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(nID - 10000);
			objItem.id = nID;
			objItem.icon = skin.icon;
			objItem.name = skin.name;
			objItem.info = string.Empty;
			objItem.price = skin.price;

			// Timed skins get quality 2 and sortid -1, and permanent ones get quality 3 and sortid
			// -3, so permanent skins sort first under CompareByItem.
			if (skin.limit_time > 0)
			{
				objItem.time_limit = 1;
				objItem.quality = 2;
				objItem.sortid = -1;
			}
			else
			{
				objItem.time_limit = 0;
				objItem.quality = 3;
				objItem.sortid = -3;
			}
			
			objItem.type = 0;
			return objItem;
		}
			
        return Singleton<ProtoManager>.instance.ProtoItemTable.get(nID);
    }

    //返回所有的物品
    public Dictionary<int, Protoitem> GetAllItemData()
    {
        return Singleton<ProtoManager>.instance.ProtoItemTable.get();
    }

    //根据type返回道具列表
    public Dictionary<int, int> GetItemsID(ItemType eType)
    {
        // None yields null rather than an empty map. Count yields the stored dictionary itself, so
        // callers see any later changes to it.
        if (eType == ItemType.eItemType_None) return null;

        //返回所有的道具
        if (eType == ItemType.eItemType_Count)
        {
			return m_dicMyItem;
        }

        Dictionary<int, Protoitem> allItems = Singleton<ProtoManager>.instance.ProtoItemTable.get();
        Dictionary<int, int> eItems = new Dictionary<int, int>();
		foreach(KeyValuePair<int, int> KeyValue in m_dicMyItem)
        {
			// Keeps only positive counts whose item-table entry has the requested type. Each owned
			// ID is looked up directly in the item table.
			if (KeyValue.Value > 0 && allItems[KeyValue.Key].type == (short)eType)
            {
				eItems.Add(KeyValue.Key, KeyValue.Value);
            } 
        }
        return eItems;
    }

    //查询某物品的数量
    public int GetItemCount(int nID)
    {
		if( m_dicMyItem.ContainsKey( nID ) )
		{
			return m_dicMyItem[nID];
		}
		return 0;
    }

    //更新玩家物品数据
    public void InitMyItems(List<msg_class.itemdata> data)
    {
        // Replaces the whole map and, unlike UpdateItem, raises no change event. A protoid
        // repeated in data makes Add throw.
        m_dicMyItem.Clear();
		foreach(msg_class.itemdata it in data)
		{
			m_dicMyItem.Add((int)it.protoid,(int)it.num);
		}
    }
	
	public void ClearMyItems()
	{
		m_dicMyItem.Clear();
	}
	
	/// <summary>
	/// Sets an absolute count rather than adding to it, so UpdateItem(7, 0) keeps ID 7 in the map
	/// with a count of 0.
	/// </summary>
	public void UpdateItem(int nID, int nNum)
	{
		if( m_dicMyItem.ContainsKey(nID) )
		{
			m_dicMyItem[nID] = nNum;
		}
		else
		{
			m_dicMyItem.Add (nID, nNum);
		}
		
		if (m_evnetMyItemChange != null)
			m_evnetMyItemChange();
	}

    //返回你可以合成道具的 ID 列表
    public List<int> GetCanSynthesisWithType(int nSynType)
    {
        List<int> listIDs = new List<int>();
        Dictionary<int, Protosynthesis> allSynthesis = Singleton<ProtoManager>.instance.ProtoSynthesisTable.get();

        foreach (KeyValuePair<int, Protosynthesis> KeyValue in allSynthesis)
        {
			// Keeps synthesizable recipes of the requested type, then drops targets the player
			// already owns directly or through EvolutionMgr. Type 1 checks skins; any other type
			// checks clothes.
			if (KeyValue.Value.ttype == nSynType && CanSynthsisItem(KeyValue.Key) )
            {
				if( nSynType == 1 )
				{
					if(AccountInfoMgr.Instance().IsHasSkin(KeyValue.Key))
					{
						continue;
					}
					if( EvolutionMgr.Instance().OwnerUpSkin(KeyValue.Key) )
					{
						continue;
					}
				}
				else
				{
					if(AccountInfoMgr.Instance().HasClothes((ushort)KeyValue.Key))
					{
						continue;
					}
					if( EvolutionMgr.Instance().OwnerUpClothes(KeyValue.Key) )
					{
						continue;
					}
				}
                listIDs.Add(KeyValue.Key);
            }
        }
        return listIDs;
    }

	//返回你能进化的道具的 ID 列表
    public List<int> GetCanEvolutionWithType(int nEvoType)
    {
        List<int> listIDs = new List<int>();
        Dictionary<int, Protoevolution> allEvolution = Singleton<ProtoManager>.instance.ProtoEvolutionTable.get();
        foreach (KeyValuePair<int, Protoevolution> KeyValue in allEvolution)
        {
			// Only targets the player already owns are considered. Type 1 checks skins and other
			// types check clothes.
			if( nEvoType == 1 )
			{
				if( !AccountInfoMgr.Instance().IsHasSkin( KeyValue.Key ) )
				{
					continue;
				}
			}
			else if(!AccountInfoMgr.Instance().HasClothes((ushort)KeyValue.Key))
			{
				continue;
			}

			// Entries with tid -1 are skipped; the rest must match the type and pass
			// CanEvolutionItem.
			if(KeyValue.Value.tid == -1)
			{
			}
			else if (KeyValue.Value.ttype == nEvoType && CanEvolutionItem(KeyValue.Key))
			{
				listIDs.Add(KeyValue.Key);
			}
        }
        return listIDs;
    }
	
    //判断你是否可以合成道具
    public bool CanSynthsisItem(int nID)
    {
        if (nID == 0) return false;
        Protosynthesis syn = SynthesisMgr.Instance().GetSynthesisInfo(nID);
        if (syn == null) return false;

        bool flag = true;
        // needsid and needsnum are parallel lists. Needing item 7 three times while owning 2 stops
        // the loop with false, and an empty list gives true.
        for (int i = 0; i < syn.needsid.Count; ++i)
        {
            if (!m_dicMyItem.ContainsKey(syn.needsid[i]))
            {
                flag = false;
                break;
            }
            if (m_dicMyItem[syn.needsid[i]] < syn.needsnum[i])
            {
                flag = false;
                break;
            }
        }

        return flag;
    }

    //判断是否能进化道具
    public bool CanEvolutionItem(int nID)
    {
        if (nID == 0) return false;
        Protoevolution pevo = EvolutionMgr.Instance().GetEvolutionInfo(nID);
        if (pevo == null) return false;
        // An entry with tid -1 is never evolvable, matching the skip in GetCanEvolutionWithType.
        if (pevo.tid == -1) return false;

        bool flag = true;
        for (int i = 0; i < pevo.needsid.Count; ++i)
        {
            int itemID = pevo.needsid[i];

            //如果有没有需要的道具,不能进化
            if (!m_dicMyItem.ContainsKey(itemID))
            {
                flag = false;
                break;
            }
            if (m_dicMyItem[itemID] < pevo.needsnum[i])
            {
                flag = false;
                break;
            }
        }
		
        return flag;
    }

	/// <summary>
	/// Builds the same skin-based Protoitem as GetItemData, except that sortid is finally
	/// overwritten with skin.type, replacing the -1 or -3 set in the branch.
	/// </summary>
	public Protoitem GetVirtulItemWithSkinID(int nID)
	{
		Protoitem objItem = new Protoitem();
		Protoskin skin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(nID - 10000);
		objItem.id = nID;
		objItem.icon = skin.icon;
		objItem.name = skin.name;
		objItem.info = string.Empty;
		objItem.price = skin.price;
		
		if (skin.limit_time > 0)
		{
			objItem.time_limit = 1;
			objItem.quality = 2;
			objItem.sortid = -1;
		}
		else
		{
			objItem.time_limit = 0;
			objItem.quality = 3;
			objItem.sortid = -3;
		}

		objItem.sortid = skin.type;
		objItem.type = 0;
		return objItem;
	}

}
