// 计时器所属场景, 切换场景时清空
public enum eTimerType
{
    /// <summary>
    /// Normal is 0, so an unset eTimerType holds eTimerType_Normal.
    /// </summary>
    eTimerType_Normal,
    eTimerType_InHall,
    eTimerType_InRoom
}
