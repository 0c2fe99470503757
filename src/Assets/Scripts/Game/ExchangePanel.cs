/*
 * Dialog for entering a CD key. OK sends the typed text with UseCDKEY and queues a Task keyed to
 * the use_cdkey_s2c message ID, with RequestUseCdkResult as its input function, then hides.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ExchangePanel : UIPanel {

	//singleton begin
	private static ExchangePanel m_instance;
	//singleton end

	private InputField m_input;

	public static ExchangePanel Instance()
	{
		return m_instance;
	}

	void Awake()
	{
		m_instance = this;
		m_input = transform.Find("InputField").GetComponent<InputField>();

		Button ok = transform.Find("ButtonOK").GetComponent<Button>();
		ok.onClick.AddListener(()=>{
			String str = m_input.text;
			// The task is added after UseCDKEY is sent and carries no output function.
			Task tsk = new Task ();
			tsk.inputFunc = ServerMsgMgr.Instance().RequestUseCdkResult;
			tsk.uCheckFlag = msg_class.use_cdkey_s2c.MSGID;
			tsk.outputFunc = null;
			ServerMsgMgr.Instance().UseCDKEY(str);
			TaskMgr.Instance().AddTask(tsk);
			SetEnable(false);
		});

		Button cacel = transform.Find("ButtonCancel").GetComponent<Button>();
		cacel.onClick.AddListener(()=>{
			SetEnable(false);
		});
	}

	public override void SetEnable( bool bEnable )
	{
		base.SetEnable( bEnable );
		if (bEnable) {
			// The field is cleared on every opening, so an earlier key never shows again.
			m_input.text = string.Empty;
		}
	}

}
