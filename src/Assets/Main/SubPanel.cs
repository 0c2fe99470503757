using UnityEngine;

/// <summary>
/// 扩展界面 (ExtendPanel) 的分页: 各页自己决定显隐, 以及刷新"已使用"的标记
/// </summary>
public abstract class SubPanel : MonoBehaviour
{
    public abstract void SetEnable(bool bEnable);

    public abstract void RefreshUsedFlag();
}
