// 魅力榜: 本周/上周 (消息里的 type)
public enum eCharmListType
{
    eCharmListType_ThisWeek = 0,
    eCharmListType_LastWeek = 1
}
