/*
 * Keeps a static reference to the exchange activity panel that woke most recently, and shows or
 * hides its GameObject through SetEnable.
 */
using UnityEngine;
using UnityEngine.UI;

//兑换活动总界面
public class FeastExchangePanel : MonoBehaviour
{
    static FeastExchangePanel m_instance;

    public static FeastExchangePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);

        if (bEnable)
        {

        }
    }

}
