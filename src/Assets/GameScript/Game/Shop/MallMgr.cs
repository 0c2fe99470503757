/*
 * Caches shop offers keyed by mall ID, with a reverse map from item ID to mall ID, and answers
 * sale-state questions about them. The lable field selects the rule: 1 is a discount and 2 a
 * time-limited sale. Both count only strictly between timeStart and timeEnd by server time, and
 * only while the account does not own the item. The notice checks scan all offers and return true
 * at the first one that qualifies.
 */
using System;
using System.Collections.Generic;


public class SaleProduct
{
    public int itemID;
    public Int16 moneyType;
    public int money;
    public Int16 type;
    public Int16 lable;
    public UInt32 timeStart;
    public UInt32 timeEnd;
    public Int16 id;
}


public class MallMgr
{
    private static MallMgr m_instance = null;
    Dictionary<int, SaleProduct> m_dicSaleProduct = new Dictionary<int, SaleProduct>();
    //不知道用什么做为Dictionary的Key所以自己弄了一个辅助的key转换
    Dictionary<int, int> m_dicItemToKey = new Dictionary<int, int>();
    /// <summary>
    /// Lazily creates the single instance on first call, and calls Awake once at that point.
    /// </summary>
    public static MallMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new MallMgr();
            m_instance.Awake();
        }
        return m_instance;
    }

    void Awake()
    {
    }

    public void AddProduct(int mallID, SaleProduct sp)
    {
        // An existing mall ID is replaced in place and its item mapping overwritten. For a new
        // mall ID whose itemID is already mapped, Dictionary.Add on the reverse map throws
        // ArgumentException after the product itself has been stored.
        if (m_dicSaleProduct.ContainsKey(mallID))
        {
            m_dicSaleProduct[mallID] = sp;
            m_dicItemToKey[sp.itemID] = mallID;
        }
        else
        {
            m_dicSaleProduct.Add(mallID, sp);
            m_dicItemToKey.Add(sp.itemID, mallID);
        }
    }

    public void CleanData()
    {
        m_dicSaleProduct.Clear();
        m_dicItemToKey.Clear();
    }

    public bool IsHasSkin(int itemID)
    {
        return m_dicItemToKey.ContainsKey(itemID);
    }

    /// <summary>
    /// Returns 0 when the item has no offer.
    /// </summary>
    public int GetMallIDWithItemID(int itemID)
    {
        if (m_dicItemToKey.ContainsKey(itemID))
        {
            return m_dicItemToKey[itemID];
        }
        return 0;
    }

    public SaleProduct GetSaleProduct(int id)
    {
        if (m_dicSaleProduct.ContainsKey(id))
        {
            return m_dicSaleProduct[id];
        }
        return null;
    }

    /// <summary>
    /// 是否折扣物品
    /// </summary>
    public bool IsDiscountValued(int id)
    {
        if (m_dicSaleProduct.ContainsKey(id))
        {
            SaleProduct sp = m_dicSaleProduct[id];
            // The discount window is exclusive at both ends. With timeStart 100 and timeEnd 200,
            // only server times 101 to 199 count.
            if (sp.lable == 1)
            {
                if (AccountInfoMgr.Instance().IsHasSkin(sp.itemID)) return false;
                return ((sp.timeEnd) > TimeSynchronization.ServerTimestamp && TimeSynchronization.ServerTimestamp > sp.timeStart);
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// 是否已过期的限售物品
    /// </summary>
    public bool IsOutPrint(int nMallID)
    {
        // Only a lable 2 offer can be out of print: the item is unowned, server time is past
        // timeEnd, and the skin prototype's limitsale is above zero.
        if (m_dicSaleProduct.ContainsKey(nMallID)) {
            SaleProduct sale = m_dicSaleProduct[nMallID];
            if (sale.lable == 1) {
                return false;
            } else if (sale.lable == 2) {  //时限商品
                if (AccountInfoMgr.Instance().IsHasSkin(sale.itemID)) {
                    return false;
                }
                Protoskin protoSkin =Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(sale.itemID);
                return ((TimeSynchronization.ServerTimestamp > sale.timeEnd) && (protoSkin.limitsale > 0));
            } else {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否时限物品
    /// </summary>
    public bool IsTimeLimitAndValued(int id)
    {
        // Same window test as IsDiscountValued, but for lable 2 offers.
        if (m_dicSaleProduct.ContainsKey(id))
        {
            SaleProduct sp = m_dicSaleProduct[id];
            if (sp.lable == 1)
            {
                return false;
            }
            else if (sp.lable == 2)
            {
                if (AccountInfoMgr.Instance().IsHasSkin(sp.itemID)) return false;
                return ((sp.timeEnd) > TimeSynchronization.ServerTimestamp && TimeSynchronization.ServerTimestamp > sp.timeStart);
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// 是否有提示
    /// </summary>
    public bool CheckLimitTimeNotice()
    {
        // Stops at the first qualifying offer, so the scan order does not change the result.
        foreach (KeyValuePair<int, SaleProduct> pair in m_dicSaleProduct)
        {
            if (IsTimeLimitAndValued(pair.Key)) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 是否有提示
    /// </summary>
    public bool CheckDiscountTimeNotice()
    {
		// Same early-exit scan, using the discount rule.
		foreach (KeyValuePair<int, SaleProduct> pair in m_dicSaleProduct)
        {
            if (IsDiscountValued(pair.Key))
            {
                return true;
            }
        }
        return false;
    }
}
