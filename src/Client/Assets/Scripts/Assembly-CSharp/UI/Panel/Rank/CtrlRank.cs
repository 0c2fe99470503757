// 排行种类: 排行类型 = 模式*100 + 排行*10 + 子页签 (RankItem 以 1段位 2吃球 3 4战队 区分)
public enum CtrlRank
{
    GRADE = 1,
    HONOR = 2,
    FIGHT = 3,
    ORG = 4
}
