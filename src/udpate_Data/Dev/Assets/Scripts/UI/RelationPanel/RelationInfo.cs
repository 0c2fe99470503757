// 关系(关注/粉丝/黑名单)里的角色
public class RelationInfo
{
    /// <summary>
    /// Role id; RelationshipMgr matches, replaces and removes entries by this value, so two entries
    /// with one id count as one role.
    /// </summary>
    public ulong m_lRoleID;
    public string m_strRelationName;
    public ushort m_uIconID;
    public string m_channelId;
    public byte m_bSex;
    public byte m_gameState;
    public ushort m_isBoth;
    public string m_lastDynamic;
    public long m_lRelationTime;
    public uint m_uConcer;
    public uint m_uDistance;
    public uint m_uFansNum;
    public ushort m_uGrade;
    public uint m_uShieldTime;
    public uint m_uStar;
}
