/*
 * Generic base whose getter returns the protected static _instance; nothing here assigns it.
 */
using UnityEngine;
/*
 * 单例模式
 */
public class Singleton<T> : MonoBehaviour
{
    protected static T _instance;
    public static T instance
    {
        get
        {
            return _instance;
        }
    }
}
