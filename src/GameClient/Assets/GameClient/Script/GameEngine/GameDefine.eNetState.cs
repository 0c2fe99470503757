public partial class GameDefine
{
    // 游戏服连接状态 (NetManager.OnLineState): 未连接时为 0, 大厅仍在线
    public enum eNetState
    {
        eNetState_NoStart = 0,
        eNetState_On = 1
    }
}
