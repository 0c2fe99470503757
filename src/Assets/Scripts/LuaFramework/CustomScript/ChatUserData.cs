// 聊天对象
public class ChatUserData
{
    /// <summary>
    /// RoleId is unsigned 64-bit; IconId and IsFriend are 16-bit numbers.
    /// </summary>
    public ulong RoleId;
    public string NickName;
    public ushort IconId;
    public ushort IsFriend;
}
