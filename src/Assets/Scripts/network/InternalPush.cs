// 站内推送: 显示的文字与点击后的操作
public class InternalPush
{
    public ePushType eType;
    public string strShow = string.Empty;
    /// <summary>
    /// Runs after the popup's main button is pressed and the popup is closed; may be null.
    /// </summary>
    public System.Action funcCallBack;
}
