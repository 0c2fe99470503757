// 关注/取消关注的结果 (0 成功)
public enum eFollow_State
{
    eFollowState_SUCCESS = 0
}
