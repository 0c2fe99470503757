// 战队成员
public class Corps
{
    /// <summary>
    /// A plain holder: apart from the 64-bit role id and three strings, every field is unsigned
    /// 16-bit.
    /// </summary>
    public ulong RoleId;
    public string NickName;
    public string Channel;
    public string appKey;
    public ushort IconId;
    public ushort Contribution;
    public ushort FriendState;
    public ushort Grade;
    public ushort Star;
    public ushort Identity;
    public ushort State;
}
