/*
 * Acts as a message dialog: SetContent sets the text and an optional callback, then shows the
 * panel if it is hidden. The OK button hides the panel and runs the callback once before clearing
 * it. The close button only hides the panel, leaving the callback stored until the next SetContent
 * replaces it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PersonChildInfoPanel : UIPanel
{
    private static PersonChildInfoPanel m_instance;
    private Text m_content;
    private Button m_btnClose;
    private Button m_btnOK;
    private Action m_func;

    public PersonChildInfoPanel() { }

    public static PersonChildInfoPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_content = transform.Find("Text").GetComponent<Text>();
        m_btnOK = transform.Find("Button").GetComponent<Button>();
        m_btnOK.onClick.AddListener(() =>
        {
            // The panel is hidden before the callback runs.
            SetEnable(false);
            if (m_func != null)
            {
                m_func();
                m_func = null;
            }
        });
        m_btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        m_btnClose.onClick.AddListener(OnClose);
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            // Moving the panel to the last sibling draws it above its sibling panels.
            transform.SetAsLastSibling();
        }
    }

    public void SetContent(String content, Action fun)
    {
        m_content.text = content;
        m_func = fun;
        if (!gameObject.activeSelf)
            SetEnable(true);
    }

    private void OnClose()
    {
        SetEnable(false);
    }
}
