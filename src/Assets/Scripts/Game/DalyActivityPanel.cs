/*
 * Hosts three daily-activity child panels (mission, sign, wish) under the "Page" transform and
 * shows exactly one at a time. Awake wires the close button and three toggles; each toggle stores
 * its page in m_eCurShow and calls Refresh, which disables all three children and enables the
 * chosen one. The first SetEnable(true) runs Init to create the children, and later enables only
 * call Refresh. Every enable re-registers a red-dot focus notice on each toggle's "FocusTag" with
 * FocusMgr, and disabling removes all three.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DalyActivityPanel : UIPanel
{
	//singleton begin
	private static DalyActivityPanel m_instance;
	//singleton end

	private enum eCurShowActivity
	{
		eMission,
		eSign,
		eWish
	}

	private bool m_bInit = false;
	private Transform m_tfPage;

	private Toggle m_tgMission;
	private Toggle m_tgWish;
	private Toggle m_tgSign;

	/// <summary>
	/// Starts on the sign page, so the first opening shows sign unless a toggle changed it earlier.
	/// </summary>
	private eCurShowActivity m_eCurShow = eCurShowActivity.eSign;

	private UInt32 m_uMissionID = 0;
	private UInt32 m_uWishID = 0;
	private UInt32 m_uSignID = 0;

	public static DalyActivityPanel Instance()
	{
		return m_instance;
	}

	private void Awake()
	{
		m_instance = this;

		Button btnClose = transform.Find( "Titile/ButtonClose" ).GetComponent<Button>();
		btnClose.onClick.AddListener( () =>
		{
			SetEnable( false );
		} );

		m_tgMission = transform.Find( "Select/TgRenWu" ).GetComponent<Toggle>();
		// Ignores the false event sent when this toggle turns off, and skips Refresh when the page
		// is already current.
		m_tgMission.onValueChanged.AddListener( ( bool bSelect ) => 
		{
			if (!bSelect)
				return;

			if ( m_eCurShow != eCurShowActivity.eMission)
			{
				m_eCurShow = eCurShowActivity.eMission;
				
				Refresh();
			}
		} );

		m_tgSign = transform.Find("Select/TgQianDao").GetComponent<Toggle>();
		m_tgSign.onValueChanged.AddListener( ( bool bSelect ) => 
		{
			if (!bSelect)
				return;
			
			if ( m_eCurShow != eCurShowActivity.eSign)
			{
				m_eCurShow = eCurShowActivity.eSign;
				
				Refresh();
			}
		} );

		m_tgWish = transform.Find("Select/TgYuanWang").GetComponent<Toggle>();
		m_tgWish.onValueChanged.AddListener( ( bool bSelect ) => 
		{
			if ( m_eCurShow != eCurShowActivity.eWish)
			{
				m_eCurShow = eCurShowActivity.eWish;
				
				Refresh();
			}
		} );

		m_tfPage = transform.Find("Page");
	}

	void Start()
	{
		GameDefine.UIScreenReset(this.transform);
	}

	public override void SetEnable( bool bEnable )
	{
		base.SetEnable( bEnable );

		if ( bEnable )
		{
			// Only the first enable builds the child panels; Init refreshes by itself, so later
			// enables just Refresh.
			if (!m_bInit)
			{
				Init();
				m_bInit = true;
			}
			else
			{
				Refresh();
			}

			// Drops any earlier registration before registering again, so repeated enables never
			// stack notices for the same toggle.
			if (m_uMissionID != 0)
			{
				FocusMgr.Instance().RemoveFocusNotice(m_uMissionID);
				m_uMissionID = 0;
			}

			// NeedNotice is passed as a method, not a value, so FocusMgr can evaluate it whenever
			// it decides the red dot.
			m_uMissionID = FocusMgr.Instance().RegisterFocusNotice(m_tgMission.transform.Find("FocusTag"),DailyMissonMgr.Instance().NeedNotice,FocusType.eFocusType_RedDot);


			if (m_uWishID != 0)
			{
				FocusMgr.Instance().RemoveFocusNotice(m_uWishID);
				m_uWishID = 0;
			}

			m_uWishID = FocusMgr.Instance().RegisterFocusNotice(m_tgWish.transform.Find("FocusTag"),DailyWishMgr.Instance().NeedNotice,FocusType.eFocusType_RedDot);


			if (m_uSignID != 0)
			{
				FocusMgr.Instance().RemoveFocusNotice(m_uSignID);
				m_uSignID = 0;
			}
			m_uSignID = FocusMgr.Instance().RegisterFocusNotice(m_tgSign.transform.Find("FocusTag"),DailySignMgr.Instance().NeedNotice,FocusType.eFocusType_RedDot);
		}
		else
		{
			FocusMgr.Instance().RemoveFocusNotice(m_uMissionID);
			FocusMgr.Instance().RemoveFocusNotice(m_uWishID);
			FocusMgr.Instance().RemoveFocusNotice(m_uSignID);

			// IDs go back to 0 so the next enable sees nothing left to remove.
			m_uMissionID = 0;
			m_uWishID = 0;
			m_uSignID = 0;
		}
	}

	private void Init()
	{
		AddChildPanel<DailyMissionPanel>("UI/DailyMissionPanel");
		AddChildPanel<DailySignPanel>("UI/DailySignPanel");
		AddChildPanel<DailyWishPanel>("UI/DailyWishPanel");

		// With the default eSign, setting m_tgSign.isOn fires its handler, but m_eCurShow already
		// equals eSign, so no Refresh runs there; the explicit Refresh below shows the page.
		switch( m_eCurShow )
		{
		case eCurShowActivity.eMission:
			{
				m_tgMission.isOn = true;
			}
			break;
		case eCurShowActivity.eSign:
			{
				m_tgSign.isOn = true;
			}
			break;
		case eCurShowActivity.eWish:
			{
				m_tgWish.isOn = true;
			}
			break;
		}
		Refresh();
	}

	private void Refresh()
	{
		// Refresh calls Instance() on the three child panel classes whose components Init adds, so
		// it must not run before Init.
		DailyWishPanel.Instance().SetEnable( false );
		DailySignPanel.Instance().SetEnable( false );
		DailyMissionPanel.Instance().SetEnable( false );
		switch ( m_eCurShow )
		{
		case eCurShowActivity.eMission:
			{
				DailyMissionPanel.Instance().SetEnable( true );
			}
			break;
		case eCurShowActivity.eSign:
			{
				DailySignPanel.Instance().SetEnable( true );
			}
			break;
		case eCurShowActivity.eWish:
			{
				DailyWishPanel.Instance().SetEnable( true );
			}
			break;
		}
	}

	/// <summary>
	/// Instantiates a prefab from Resources, attaches T, and parks it inactive under the page until
	/// Refresh enables it.
	/// </summary>
	private void AddChildPanel<T>( string strPanelName) where T : Component
	{
		GameObject go = Instantiate(Resources.Load (strPanelName) as GameObject) as GameObject;
		go.AddComponent<T>();
		Vector3 vec3pos = go.transform.localPosition;
		Vector3 vec3scale = go.transform.localScale;
		Vector3 vec3rotation = go.transform.localEulerAngles;
		// SetParent keeps world position by default, which changes the local values, so the
		// prefab's local position, scale and rotation are saved before and restored after.
		go.transform.SetParent(m_tfPage);
		go.transform.localScale = vec3scale;
		go.transform.localPosition = vec3pos;
		go.transform.localEulerAngles = vec3rotation;
		go.SetActive(false);
	}
}
