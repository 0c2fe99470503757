// 效果表 attrType (5 为不自动结束的效果)
public enum eBuffOperateType
{
    eBuffOperateType_SpeedAdd = 1,
    eBuffOperateType_WeightOperate = 2
}
