/*
 * Acts as a singleton loading panel that clears its visible-time counter and data-received flag
 * each time SetEnable shows or hides it. GetData records the flag and then hides the panel through
 * SetEnable. Update is empty, so nothing advances the timer.
 */
using UnityEngine;

public class GameLoadingPanel : MonoBehaviour
{
    private static GameLoadingPanel m_instance;

    private static float m_fImposedVisibleTimer = 1.0f;		//强制处于显示状态的时间s
    private static float m_fOverTime = 10.0f;				//超时禁止连接并退出

    float m_fTimer = 0.0f;//处于显示状态的累计时间

    bool m_bGetData = false;//是否已收到数据

    public static GameLoadingPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }

    // Use this for initialization
    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);

        m_fTimer = 0.0f;
        m_bGetData = false;

    }

    public void GetData(bool bGetData)
    {
        m_bGetData = bGetData;

        SetEnable(false);
    }
}
