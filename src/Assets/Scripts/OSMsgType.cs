// 系统层回调的消息类型
public enum OSMsgType
{
    /// <summary>
    /// Values are implicit, counting from 0 in declaration order, so inserting or reordering
    /// members shifts every later value.
    /// </summary>
    OSMsgType_Debug,
    OSMsgType_Idaf,
    OSMsgType_Query,
    OSMsgType_BuyResultComplete,
    OSMsgType_BuyResultFailed,
    OSMsgType_BuyResultRestored,
    OSMsgType_BuyResultPurchasing,
    OSMsgType_NetStateChanged,
    OSMsgType_LoadFaceTexture
}
