// 排行模式: 排行类型 = 模式*100 + 排行*10 + 子页签
public enum CtrlModel
{
    SINGLE = 1,
    GROUP = 2
}
