// 战队排行的排行类型 (RankMgr.RANK_TYPE_ZD / RANK_TYPE_ZD_HISTORY)
public enum RankType
{
    SINGLE_ORG_CURRENT = 141,
    SINGLE_ORG_HISTORY = 142
}
