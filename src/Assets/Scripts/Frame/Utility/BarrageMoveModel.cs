// 弹幕移动方式
public enum BarrageMoveModel
{
    /// <summary>
    /// Single is 0, the value an unassigned field of this type holds.
    /// </summary>
    BarrageMoveModel_Single,
    BarrageMoveModel_Multiply
}
