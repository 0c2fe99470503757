// 皮肤动画
public enum eSkinAnimType
{
    /// <summary>
    /// First member, so it has value 0 and is the default.
    /// </summary>
    eSkinAnimType_Normal,
    eSkinAnimType_Nervous,
    eSkinAnimType_Happy,
    eSkinAnimType_WipeMouth,
    eSkinAnimType_BeEaten
}
