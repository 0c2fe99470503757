// 活动类型
public enum eActivetyType
{
}
