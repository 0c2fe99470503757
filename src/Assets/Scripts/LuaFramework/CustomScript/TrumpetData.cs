// 喇叭消息
public class TrumpetData
{
    /// <summary>
    /// The role id here is signed 64-bit, unlike the unsigned ids in ChatUserData and Corps.
    /// </summary>
    public long RoleId;
    public ushort RoleIconId;
    public string RoleName;
    public string Message;
    public uint ChatTime;
}
