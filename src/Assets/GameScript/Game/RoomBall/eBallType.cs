// 被吃的球的种类
public enum eBallType
{
    /// <summary>
    /// Values are implicit, 0 to 4 in order, so inserting a member shifts every later value.
    /// </summary>
    eBallType_Player,
    eBallType_SkinNeedling,
    eBallType_Spore,
    eBallType_Surprise,
    eBallType_Element
}
