// 七日登陆奖励状态
public enum eSevenLandState
{
    /// <summary>
    /// Values run 0 to 3 in declared order; not is 0, the default.
    /// </summary>
    eSevenLandState_not,
    eSevenLandState_can,
    eSevenLandState_already,
    eSevenLandState_pass
}
