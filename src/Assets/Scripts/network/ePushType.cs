// 内部推送种类
public enum ePushType
{
    /// <summary>
    /// InternalPushMgr uses this to keep at most one queued push per type.
    /// </summary>
    ePushType_LeaveMessage,
    ePushType_ReplyMessage
}
