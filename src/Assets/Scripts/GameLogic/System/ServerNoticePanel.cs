/*
 * Shows the notice text from the downloaded version data before login goes on. DoStart switches
 * straight to the fast-login state when the "notice" entry is missing or empty. Otherwise it opens
 * the panel and fills in the text. A click anywhere on the panel closes it, and closing through
 * SetEnable(false) also moves to fast login.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ServerNoticePanel :UIPanel ,IPointerClickHandler
{
    private static ServerNoticePanel m_instance;

    public static ServerNoticePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        Transform transText = transform.Find("ScrollView/Viewport/Content/Text");
        m_text = transText.GetComponent<Text>();
        m_content = transform.Find("ScrollView/Viewport/Content").GetComponent<RectTransform>();
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (bEnable)
        {
            Refresh();
        }
        else
        {
            // Any close leads to fast login, whether it comes from a click or from code.
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_FastLogin);
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void Refresh()
    {
    }
	private Text m_text;

	private RectTransform m_content;
	/// <summary>
	/// Extra height added below the text when the scroll content is sized.
	/// </summary>
	private int m_offsetContentY = 20;

    public void OnPointerClick(PointerEventData eventData)
    {
        SetEnable(false);
    }

    public void DoStart()
    {
        if (ResDownMgr.Instance().VersionData.ContainsKey("notice"))
        {
            string content = ResDownMgr.Instance().VersionData["notice"];
            if ((content == string.Empty) || (content == ""))
            {
                GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_FastLogin);
            }
            else
            {
                SetEnable(true);
                m_text.text = content;
            }
            
        }
        else
        {
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_FastLogin);
        }
		// This runs on every path, including those without a notice. It sizes the scroll content
		// to the text's preferred height plus m_offsetContentY. For example, a preferred height of
		// 480 gives a content height of 500.
		m_content.sizeDelta = new Vector2(m_text.rectTransform.sizeDelta.x, m_text.preferredHeight + m_offsetContentY);
    }
}
