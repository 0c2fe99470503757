// 宝箱槽位状态 (消息里的 state)
public enum eChestState
{
    eChestState_None = 0,
    eChestState_Chest = 1,
    eChestState_Opening = 2,
    eChestState_Opened = 3
}
