//发送弹幕信息
public class Barrage
{
    public string strSourceName;
    public string strTargetName;
    public string strMessage;
    /// <summary>
    /// A zero gift ID makes BarrageMgr record the barrage in its history.
    /// </summary>
    public int nGiftID;
    public int nGiftNum;
}
