// 关系种类: 关注/粉丝
public enum RelationType
{
    RelationType_Follow,
    RelationType_Focused
}
