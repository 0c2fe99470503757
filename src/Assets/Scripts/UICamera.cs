/*
 * Singleton handle: Awake stores the most recently awakened instance, and Instance() returns null
 * until then.
 */
using UnityEngine;

/// <summary>
/// 界面相机: 飘字、礼物和弹幕等提示挂在它下面显示在最上层
/// </summary>
public class UICamera : MonoBehaviour
{
    private static UICamera m_instance;

    public static UICamera Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }
}
