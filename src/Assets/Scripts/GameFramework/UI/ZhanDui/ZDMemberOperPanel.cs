/*
 * Hosts three member-management tabs, for viewing, transferring leadership and kicking, each a
 * child panel loaded from Resources under bg/page. The first SetEnable(true) runs Init to create
 * the children, and later calls run Refresh, which hides all three and shows the one matching
 * m_eCurShow. The toggle handlers change m_eCurShow and refresh only when a tab becomes selected
 * and differs from the current one. While the panel is shown, a red-dot focus notice on the view
 * tab is registered with FocusMgr, and it is removed again on hide.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ZDMemberOperPanel : UIPanel
{
	private enum eShowZDOper
	{
		eShowZDOper_Check,
		eShowZDOper_Transfer,
		eShowZDOper_Kick
	}

	private static ZDMemberOperPanel m_instance;

	/// <summary>
	/// Defaults to the view tab, so the first opening shows ZDMemCheckPanel.
	/// </summary>
	private ZDMemberOperPanel.eShowZDOper m_eCurShow;

	private bool m_bInit;

	private Transform m_tfPage;

	private Toggle m_tgCheck;

	private Toggle m_tgTransfer;

	private Toggle m_tgKick;

	/// <summary>
	/// ID of the red-dot registration; 0 means none is held.
	/// </summary>
	private uint m_uZDCheckID;

	public static ZDMemberOperPanel Instance()
	{
		return ZDMemberOperPanel.m_instance;
	}

	private void Awake()
	{
		ZDMemberOperPanel.m_instance = this;
		Button component = base.transform.Find("ButtonBack").GetComponent<Button>();
		component.onClick.AddListener(delegate
		{
			this.SetEnable(false);
		});
		this.m_tgCheck = base.transform.Find("bg/Group/TgCheck").GetComponent<Toggle>();
		this.m_tgCheck.onValueChanged.AddListener(delegate(bool bSelect)
		{
			if (!bSelect)
			{
				return;
			}
			if (this.m_eCurShow != ZDMemberOperPanel.eShowZDOper.eShowZDOper_Check)
			{
				this.m_eCurShow = ZDMemberOperPanel.eShowZDOper.eShowZDOper_Check;
				this.Refresh();
			}
		});
		this.m_tgTransfer = base.transform.Find("bg/Group/TgTransfer").GetComponent<Toggle>();
		this.m_tgTransfer.onValueChanged.AddListener(delegate(bool bSelect)
		{
			if (!bSelect)
			{
				return;
			}
			if (this.m_eCurShow != ZDMemberOperPanel.eShowZDOper.eShowZDOper_Transfer)
			{
				this.m_eCurShow = ZDMemberOperPanel.eShowZDOper.eShowZDOper_Transfer;
				this.Refresh();
			}
		});
		this.m_tgKick = base.transform.Find("bg/Group/TgKick").GetComponent<Toggle>();
		this.m_tgKick.onValueChanged.AddListener(delegate(bool bSelect)
		{
			if (!bSelect)
			{
				return;
			}
			if (this.m_eCurShow != ZDMemberOperPanel.eShowZDOper.eShowZDOper_Kick)
			{
				this.m_eCurShow = ZDMemberOperPanel.eShowZDOper.eShowZDOper_Kick;
				this.Refresh();
			}
		});
		this.m_tfPage = base.transform.Find("bg/page");
	}

	private void Start()
	{
		GameDefine.UIScreenReset(base.transform);
	}

	public override void SetEnable(bool bEnable)
	{
		base.SetEnable(bEnable);
		if (bEnable)
		{
			if (!this.m_bInit)
			{
				this.Init();
				this.m_bInit = true;
			}
			else
			{
				this.Refresh();
			}
			// Drops the earlier registration before making a new one, so repeated openings keep a
			// single red dot.
			if (this.m_uZDCheckID != 0u)
			{
				FocusMgr.Instance().RemoveFocusNotice(this.m_uZDCheckID);
			}
			this.m_uZDCheckID = FocusMgr.Instance().RegisterFocusNotice(this.m_tgCheck.transform.Find("FocusTag"), new FunctionCheck(ZDMgr.Instance().NeedNoticeCheckMember), FocusType.eFocusType_RedDot);
		}
		else
		{
			FocusMgr.Instance().RemoveFocusNotice(this.m_uZDCheckID);
			this.m_uZDCheckID = 0u;
		}
	}

	private void Init()
	{
		this.AddChildPanel<ZDMemCheckPanel>("UI/ZDMemCheckPanel");
		this.AddChildPanel<ZDMemTransferPanel>("UI/ZDMemTransferPanel");
		this.AddChildPanel<ZDMemKickPanel>("UI/ZDMemKickPanel");
		// All tabs start off and Refresh then turns on the current one. Turning it on fires the
		// toggle handler, but because m_eCurShow already matches, no second Refresh follows.
		this.m_tgCheck.isOn = false;
		this.m_tgKick.isOn = false;
		this.m_tgTransfer.isOn = false;
		this.Refresh();
	}

	private void Refresh()
	{
		// Children are reached through their static Instance() accessors, which are set in their
		// Awake, so Refresh depends on Init having created them. Every child is hidden first so
		// that exactly one stays visible.
		ZDMemCheckPanel.Instance().SetEnable(false);
		ZDMemTransferPanel.Instance().SetEnable(false);
		ZDMemKickPanel.Instance().SetEnable(false);
		switch (this.m_eCurShow)
		{
		case ZDMemberOperPanel.eShowZDOper.eShowZDOper_Check:
			this.m_tgCheck.isOn = true;
			ZDMemCheckPanel.Instance().SetEnable(true);
			break;
		case ZDMemberOperPanel.eShowZDOper.eShowZDOper_Transfer:
			this.m_tgTransfer.isOn = true;
			ZDMemTransferPanel.Instance().SetEnable(true);
			break;
		case ZDMemberOperPanel.eShowZDOper.eShowZDOper_Kick:
			this.m_tgKick.isOn = true;
			ZDMemKickPanel.Instance().SetEnable(true);
			break;
		}
	}

	private void AddChildPanel<T>(string strPanelName) where T : Component
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(Resources.Load(strPanelName) as GameObject);
		gameObject.AddComponent<T>();
		// Local position, scale and rotation are captured before SetParent and reapplied, because
		// reparenting keeps world values by default.
		Vector3 localPosition = gameObject.transform.localPosition;
		Vector3 localScale = gameObject.transform.localScale;
		Vector3 localEulerAngles = gameObject.transform.localEulerAngles;
		gameObject.transform.SetParent(this.m_tfPage);
		gameObject.transform.localScale = localScale;
		gameObject.transform.localPosition = localPosition;
		gameObject.transform.localEulerAngles = localEulerAngles;
		// Children start hidden; Refresh decides which one to show.
		gameObject.SetActive(false);
	}
}
