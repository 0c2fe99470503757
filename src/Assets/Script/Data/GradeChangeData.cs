// 段位变化
public class GradeChangeData
{
    /// <summary>
    /// All four fields are ushort, so each value stays within 0 to 65535.
    /// </summary>
    public ushort origrade;
    public ushort oritstar;
    public ushort crugrade;
    public ushort curstar;
}
