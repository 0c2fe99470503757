// 关系列表排序
public enum RelationOrderType
{
    /// <summary>
    /// Only member, so it has value 0 and is the enum's default.
    /// </summary>
    RelationOrderType_Normal
}
