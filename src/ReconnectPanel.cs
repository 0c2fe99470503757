/*
 * Panel with an Info text child that is hidden on Awake; disabling it through SetEnable clears the
 * stored info string.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReconnectPanel : UIPanel
{

    Text m_textInfo;
    static ReconnectPanel m_instance;

    string m_strInfo;

    public static ReconnectPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textInfo = this.transform.Find("Info").GetComponent<Text>();
        m_textInfo.gameObject.SetActive(false);
    }
    void Start()
    {
    }

    void Update()
    {
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (!bEnable)
        {
            m_strInfo = string.Empty;
        }
    }
}
