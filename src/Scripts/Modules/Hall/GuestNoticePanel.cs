/*
 * A notice dialog. Its OK button opens RegisterPhonePanel in bind mode with operation type 0 and
 * closes the dialog. Cancel and Close only hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuestNoticePanel : UIPanel
{
    private static GuestNoticePanel m_instance;

    public static GuestNoticePanel Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        m_instance = this;
        var okBtn = transform.Find("ButtonOK").GetComponent<Button>();
        okBtn.onClick.AddListener(OnOK);
        var cancelBtn = transform.Find("ButtonCancel").GetComponent<Button>();
        cancelBtn.onClick.AddListener(OnCancel);
        var closeBtn = transform.Find("ButtonClose").GetComponent<Button>();
        closeBtn.onClick.AddListener(()=> {
            SetEnable(false);
        });
    }

    /// <summary>
    /// Adds nothing to the UIPanel behaviour; it only forwards the flag to the base class.
    /// </summary>
    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
    }

    private void OnOK()
    {
        RegisterPhonePanel.Instance().SetDoBind(true);
        RegisterPhonePanel.Instance().SetEnable(true);
        RegisterPhonePanel.Instance().SetOperType(0);
        SetEnable(false);
    }

    private void OnCancel()
    {
        SetEnable(false);
    }

}
