/*
 * Shows a message in a popup panel that has a text label and two buttons, all found by child name
 * in Awake. Either button hides the panel, then runs and clears the callback given with the
 * message, so each callback fires at most once.
 */
using UnityEngine;
using System;

public class NoticePanel : UIPanel {

	static private NoticePanel m_instance = null;
	private UnityEngine.UI.Text m_info = null;

	/// <summary>
	/// Callback run on dismissal; the one-argument SetNotice leaves any earlier callback in place.
	/// </summary>
	private Action m_func = null;

	static public NoticePanel Instance()
	{
		return m_instance;
	}


	void Awake()
	{
		m_instance = this;

		UnityEngine.UI.Button btn = transform.FindChild ("Button").GetComponent<UnityEngine.UI.Button> ();
		btn.onClick.AddListener (() => {
			SetEnable(false);
			if(m_func != null)
			{
				m_func();
				m_func = null;
			}
		});

		UnityEngine.UI.Button btnClose = transform.Find ("ButtonClose").GetComponent<UnityEngine.UI.Button> ();
		btnClose.onClick.AddListener (() => {
			SetEnable(false);
			if(m_func != null)
			{
				m_func();
				m_func = null;
			}
		});

		m_info = transform.FindChild ("Text").GetComponent<UnityEngine.UI.Text> ();
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void SetNotice( string strNotice)
	{
		m_info.text = strNotice;
		if (!gameObject.activeSelf) 
		{
			SetEnable( true);
		}
	}

	public void SetNotice( string strNotice, Action func)
	{
		m_info.text = strNotice;
		m_func = func;
		if (!gameObject.activeSelf) 
		{
			SetEnable( true);
		}
	}

	
	public override void SetEnable( bool bEnable)
	{
		base.SetEnable (bEnable);
		if (bEnable) {
			// Moving to the last sibling draws the panel above its siblings.
			transform.SetAsLastSibling();
		}
	}
}
