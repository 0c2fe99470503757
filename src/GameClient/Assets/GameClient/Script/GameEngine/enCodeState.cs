// 好友的状态 (RelationInfo.m_gameState), 见 GameDefine.EnCodeStateToString: 0在线 1组队中 2游戏中 3离线
public enum enCodeState
{
    ECS_HALL = 0,
    eRelationState_Lobby = ECS_HALL
}
