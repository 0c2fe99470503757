// 语音收听设置 (即设置下拉框的序号)
public enum eVoiceListenType
{
    /// <summary>
    /// GameStart adds the Voice dropdown options in this same order, index 0 to 2.
    /// </summary>
    eVoiceListenType_Open = 0,
    eVoiceListenType_Wifi = 1,
    eVoiceListenType_Close = 2
}
