// 服务器保存的设置项
public class SetUpData
{
    /// <summary>
    /// A key and value pair, each an unsigned 16-bit number.
    /// </summary>
    public ushort teamConfigState_key;
    public ushort teamConfigState_value;
}
