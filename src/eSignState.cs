// 每日签到状态
public enum eSignState
{
    eSignState_may,
    eSignState_already
}
