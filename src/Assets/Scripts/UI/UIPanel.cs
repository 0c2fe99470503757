using UnityEngine;

/// <summary>
/// 界面基类: 界面的显隐就是其 GameObject 的激活
/// </summary>
public class UIPanel : MonoBehaviour
{
    public virtual void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }
}
