// 势力/战队的对局权重排行
public class FactionInfo
{
    public ulong uID;
    public string strName;
    /// <summary>
    /// This weight is a float, not an unsigned integer, despite the u prefix.
    /// </summary>
    public float uWeight;
}
