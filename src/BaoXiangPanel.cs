/*
 * Sub-panel that only records itself as the static instance in Awake and shows or hides its
 * GameObject in SetEnable; RefreshUsedFlag does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaoXiangPanel : SubPanel
{
    static BaoXiangPanel m_instance;

    public static BaoXiangPanel Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
    }
    public override void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }

    void Start()
    {
    }

    void Update()
    {

    }

    public override void RefreshUsedFlag()
    {
    }
}
