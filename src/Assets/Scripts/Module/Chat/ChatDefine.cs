/// <summary>
/// Chat layout and timing values. They are public static and not readonly, so a runtime change
/// affects every reader.
/// </summary>
public class ChatDefine {

    #region Define

    /// <summary>
    /// m_oConvItem，依次垂直排列后的间距值
    /// </summary>
    public static float ConvItemSpacingY = 10f;

    /// <summary>
    /// m_oMainChannel下，m_oMsgItem，依次垂直排列后的间距值
    /// </summary>
    public static float MsgItemSpacingY = 20f;

    /// <summary>
    /// 默认提示标题
    /// </summary>
    public static string StrNotifyDefaultTitle = "当前还没有发起任何聊天，可以试试在好友查找聊天对象或者点击会话";

    /// <summary>
    /// 游戏内喇叭的消失时间
    /// </summary>
    public static float TrumpetDestroyTimeInGame = 13.0f;

    /// <summary>
    /// 普通界面喇叭的消失时间
    /// </summary>
    public static float TrumpetDestroyTimeInHall = 5.0f;

    /// <summary>
    /// 消息文本单行最大长度
    /// </summary>
    public static float MsgTextMaxWidth = 500f;

    /// <summary>
    /// 输入框限制字数
    /// </summary>
    public static int InputStrLength = 30;

    #endregion
}
