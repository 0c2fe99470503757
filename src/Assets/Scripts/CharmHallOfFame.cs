using UnityEngine;

/// <summary>
/// 魅力榜 - 名人堂页
/// </summary>
public class CharmHallOfFame : MonoBehaviour
{
    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }
}
