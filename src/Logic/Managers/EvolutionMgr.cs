/*
 * Answers evolution-chain questions from the evolution table in ProtoManager. GetNextID moves one
 * step, returning a row's tid as it stands, or -1 when the id has no row. OwnerUp walks the chain
 * through GetNextID and asks AccountInfoMgr at each step whether that skin or clothes item is
 * owned.
 */
using System.Collections.Generic;

/// <summary>
/// 进化管理: 皮肤与圣衣的进化链 (evolution 表: sid 进化成 tid, tid 为 -1 表示已到最高级)
/// </summary>
public class EvolutionMgr
{
    private static EvolutionMgr m_instance = null;

    public static EvolutionMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new EvolutionMgr();
        }
        return m_instance;
    }

    // 表里有这个物品的进化数据
    public bool Has(int nID)
    {
        return Singleton<ProtoManager>.instance.ProtoEvolutionTable.get().ContainsKey(nID);
    }

    public Protoevolution GetEvolutionInfo(int nID)
    {
        Protoevolution pt;
        Singleton<ProtoManager>.instance.ProtoEvolutionTable.get().TryGetValue(nID, out pt);
        return pt;
    }

    // 进化后的物品 ID (-1 没有)
    public int GetNextID(int nID)
    {
        Protoevolution pt = GetEvolutionInfo(nID);
        return pt == null ? -1 : pt.tid;
    }

    // 已到最高级, 不能再进化
    public bool IsLevelMax(short sID)
    {
        // An id with no row also counts as max, since GetNextID returns -1 for it.
        return GetNextID(sID) == -1;
    }

    // 已拥有这个皮肤进化后的某一级
    public bool OwnerUpSkin(int nID)
    {
        return OwnerUp(nID, true);
    }

    // 已拥有这件圣衣进化后的某一级
    public bool OwnerUpClothes(int nID)
    {
        return OwnerUp(nID, false);
    }

    private bool OwnerUp(int nID, bool bSkin)
    {
        HashSet<int> setPassed = new HashSet<int>();
        int nNext = GetNextID(nID);
        // setPassed stops a chain that loops: for 1→2→1→2, the second 2 fails Add and ends the
        // walk. The starting id itself is never checked, only the steps after it.
        while (nNext != -1 && setPassed.Add(nNext))
        {
            bool bOwn = bSkin ? AccountInfoMgr.Instance().IsHasSkin(nNext) : AccountInfoMgr.Instance().HasClothes((ushort)nNext);
            if (bOwn)
            {
                return true;
            }
            nNext = GetNextID(nNext);
        }
        return false;
    }
}
