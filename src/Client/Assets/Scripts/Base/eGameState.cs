// 游戏状态
public enum eGameState
{
    /// <summary>
    /// None is 0, so an unset eGameState reads as None.
    /// </summary>
    eGameState_None,
    eGameState_Load,
    eGameState_Login,
    eGameState_FastLogin,
    eGameState_Guide,
    eGameState_Hall,
    eGameState_Game,
    eGameState_End
}
