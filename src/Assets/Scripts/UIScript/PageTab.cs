// 个人信息页签
public enum PageTab
{
    /// <summary>
    /// Values are implicit from 0, so reordering members changes their numbers.
    /// </summary>
    PageTab_Person,
    PageTab_Old,
    PageTab_Game,
    PageTab_Message,
    PageTab_Photo,
    PageTab_Charm
}
