/*
 * Shows a code passed to ShowExchangeCode; the copy button puts it on the clipboard through
 * AndroidInterface and the close button hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeCodePanel : UIPanel {
	
	//singleton begin
	private static ExchangeCodePanel m_instance;
	//singleton end

	private Text m_textCode;

	private string m_strCode;

	public static ExchangeCodePanel Instance()
	{
		return m_instance;
	}
	
	void Awake()
	{
		m_instance = this;
		Button ok = transform.Find("bg/ButtonCopy").GetComponent<Button>();
		ok.onClick.AddListener(OnCopy);
		
		Button cacel = transform.Find("bg/ButtonClose").GetComponent<Button>();
		cacel.onClick.AddListener(OnClose);

		m_textCode = transform.Find("bg/LabelCode").GetComponent<Text>();
}

	public void ShowExchangeCode(string strCode)
		{
			// Stored so the copy button copies exactly the string shown, not the label text.
			m_strCode = strCode;
			m_textCode.text = m_strCode;
			SetEnable(true);
		}

	void OnCopy()
	{
		AndroidInterface.CopyToClipboard (m_strCode);
	}

	void OnClose()
	{
		SetEnable(false);
	}

 
	public override void SetEnable( bool bEnable )
	{
		base.SetEnable( bEnable );
	}

	
}
