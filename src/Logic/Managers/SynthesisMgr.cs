/*
 * Lazy singleton over ProtoManager's synthesis table. Has tests whether a row exists, and
 * GetSynthesisInfo returns that row, or null when TryGetValue finds none.
 */
using System.Collections.Generic;

/// <summary>
/// 合成: 按皮肤/圣衣 ID 查合成表
/// </summary>
public class SynthesisMgr
{
    private static SynthesisMgr m_instance;

    public static SynthesisMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new SynthesisMgr();
        }
        return m_instance;
    }

    public bool Has(int nID)
    {
        return Singleton<ProtoManager>.instance.ProtoSynthesisTable.get().ContainsKey(nID);
    }

    /// <summary>
    /// 合成所需的材料, 不能合成的返回 null
    /// </summary>
    public Protosynthesis GetSynthesisInfo(int nID)
    {
        Protosynthesis info = null;
        Singleton<ProtoManager>.instance.ProtoSynthesisTable.get().TryGetValue(nID, out info);
        return info;
    }
}
