/*
 * Confirmation dialog that holds one pending callback. SetInfo fills the text from the notice
 * table and stores the callback. OK hides the panel, then runs the callback and clears it, while
 * Cancel hides the panel and drops the callback. When the panel is shown, SetEnable moves it to
 * the last sibling position so it draws above the other UI.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 确认框: 显示提示表(notice)中某条提示, 点确定执行回调, 点取消直接关闭
/// </summary>
public class SurePanel : UIPanel
{
    public delegate void CallBack();

    static private SurePanel m_instance = null;
    private Text m_info = null;
    private CallBack m_callBack = null;

    static public SurePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        Button btnOK = transform.Find("ButtonOK").GetComponent<Button>();
        btnOK.onClick.AddListener(() =>
        {
            SetEnable(false);
            // Copied and cleared before the call, so a callback that calls SetInfo again keeps its
            // new callback instead of having it wiped.
            CallBack callBack = m_callBack;
            m_callBack = null;
            if (callBack != null)
            {
                callBack();
            }
        });

        Button btnCancel = transform.Find("ButtonCancel").GetComponent<Button>();
        btnCancel.onClick.AddListener(() =>
        {
            SetEnable(false);
            m_callBack = null;
        });

        m_info = transform.Find("Text").GetComponent<Text>();
    }

    /// <summary>
    /// 显示 id 对应的提示
    /// </summary>
    public void SetInfo(int nNoticeID, CallBack callBack)
    {
        m_info.text = GetNotice(nNoticeID);
        m_callBack = callBack;
    }

    /// <summary>
    /// id 为 -1 时直接显示给定文字, 否则把文字填进 id 对应的提示
    /// </summary>
    public void SetInfo(int nNoticeID, string strInfo, CallBack callBack)
    {
        // e.g. id -1 with "abc" shows abc; an id whose text is "Need {0}" shows Need abc.
        m_info.text = nNoticeID < 0 ? strInfo : string.Format(GetNotice(nNoticeID), strInfo);
        m_callBack = callBack;
    }

    private string GetNotice(int nNoticeID)
    {
        Protonotice notice = Singleton<ProtoManager>.instance.ProtoNoticeTable.get(nNoticeID);
        if (notice == null)
        {
            // A missing id shows the number itself, e.g. 999 shows "999".
            return nNoticeID.ToString();
        }
        return notice.content;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            transform.SetAsLastSibling();
        }
    }
}
