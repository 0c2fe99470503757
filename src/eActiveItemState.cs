// 活动奖励领取状态
public enum eActiveItemState
{
    eActiveItemState_not,
    eActiveItemState_can,
    eActiveItemState_already,
    eActiveItemState_pass
}
