// 房间玩家的 onlinestate (0 在线)
public enum eOnLineState
{
    eOnLineState_OnLine = 0
}
