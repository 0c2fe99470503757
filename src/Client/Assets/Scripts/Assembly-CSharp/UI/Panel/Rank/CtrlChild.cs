// 排行子页签: 排行类型 = 模式*100 + 排行*10 + 子页签 (RankItem 以 1/2/3 区分日/周/总)
public enum CtrlChild
{
    CURRENT = 1,
    HISTORY = 2,
    ALL = 3
}
