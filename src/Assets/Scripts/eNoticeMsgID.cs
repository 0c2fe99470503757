// 提示表 (notice.txt) 的 id
public enum eNoticeMsgID
{
    eNoticeMsgID_Net_ReConnectError = 1,
    eNoticeTipsType_LoginByOtherDevice = 3,     // 也作断开原因 eDisConnectEvent_OtherLogin
    eNoticeMsgID_Net_MaxNetNoticeID = 50,       // 小于此值的是网络提示
    /// <summary>
    /// Ids from 102 upward are at or above MaxNetNoticeID, so none of them counts as a network
    /// notice.
    /// </summary>
    eNoticeStringType_GoldNotEnough = 102,
    eNoticeStringType_MoneyNotEnough = 103,
    eNoticeStringType_TokenNotEnough = 104,
    eNoticeMsgID_Logic_CycleWarmNotice = 301
}
