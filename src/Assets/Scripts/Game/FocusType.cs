// 提示标记样式
public enum FocusType
{
    /// <summary>
    /// The only style defined; as the first member its value is 0.
    /// </summary>
    eFocusType_RedDot
}
