// 邮件状态 (消息里的 flag)
public enum eMailState
{
    eMailState_NEW = 0,
    eMailState_READ_NO_DELETE = 1,
    eMailState_OPEN_NOGETITEM = 2,
    eMailState_GetReward = 3,
    /// <summary>
    /// AddMails drops, and SetMailState removes, a mail in this state.
    /// </summary>
    eMailState_DELETE = 4
}
