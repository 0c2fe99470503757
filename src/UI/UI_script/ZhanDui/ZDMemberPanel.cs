/*
 * Shows the members of the player's own team. Enabling it locks its buttons, asks the server for
 * the member list and sets a red-dot notice on the manage button. ZDMgr's member event then calls
 * Refresh, which reuses or makes row containers and unlocks the buttons. Manage and recruit stay
 * usable only for the leader. The leader-change event refreshes the affected rows. Leaving goes
 * through a confirm dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

public class ZDMemberPanel : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so Instance returns null until this object has woken.
	/// </summary>
	private static ZDMemberPanel	m_instance = null;
	public static ZDMemberPanel	Instance()
	{
		return m_instance;
	}
	private Transform	m_tfParent = null;
	private Button		m_btnOper = null;
	private Button		m_btnExit = null;
	private Button		m_btnBroadRecruit = null;
	private Object		m_objMem = null;
	/// <summary>
	/// Member count from the last Refresh, used by the leave check.
	/// </summary>
	private int			m_nCount = 0;
	
	private List<ZDMemberContainer>		m_listMemberCon	= new List<ZDMemberContainer>();
	/// <summary>
	/// Handle of the registered focus notice; 0 means none is registered.
	/// </summary>
	private uint		m_uZDCheckID = 0;
	void Awake()
	{
		m_instance = this;
		m_tfParent = this.transform.Find("Scroll View/Viewport/Content");
		m_btnOper = this.transform.Find("ButtonManage").GetComponent<Button>();
		m_btnOper.onClick.AddListener(
			()=>{
				ZDMemberOperPanel.Instance().SetEnable(true);
			});
		m_btnBroadRecruit = this.transform.Find("ButtonBroadRecruit").GetComponent<Button>();
		m_btnBroadRecruit.onClick.AddListener(()=>{
			ZDMemRecruitPanel.Instance().SetEnable(true);
		});
		m_btnExit = this.transform.Find("ButtonExit").GetComponent<Button>();
		m_btnExit.onClick.AddListener(OnZDExit);
		m_objMem = Resources.Load ("UI/ZDMemberContainer");
        // These handlers are removed in OnDestroy, so ZDMgr holds no handler of a destroyed panel.
        ZDMgr.Instance().m_eventMemberInfo += Refresh;
        ZDMgr.Instance().m_eventLeaderChange += OnChangeLeader;
    }

    void OnDestroy(){
		ZDMgr.Instance().m_eventMemberInfo -= Refresh;
		ZDMgr.Instance().m_eventLeaderChange -= OnChangeLeader;
	}

	void OnZDExit(){
		// A leader who still has others, e.g. m_nCount 3, gets notice 13021 and cannot leave. A
		// leader alone (count 1) or any non-leader gets the confirm dialog.
		if(ZDMgr.Instance().IsLeader() && m_nCount > 1)
		{
			NoticePanel.Instance().SetNotice(NoticeMgr.Instance().GetNoticeString(13021));
		}
		else
		{
			// Only on confirm is the preview panel hidden and the leave request sent.
			SurePanel.Instance().SetInfo(13019, delegate()
			{
				ZDYulanPanel.Instance().SetEnable(false);
				ServerMsgMgr.Instance().ZDOut();
			});
			SurePanel.Instance().SetEnable(true);
		}

	}

	public void SetEnable(bool bEnable)
	{
        this.gameObject.SetActive(bEnable);
		if (bEnable)
		{
			// The buttons stay locked until Refresh runs on the member-list reply.
			m_btnOper.interactable = false;
			m_btnExit.interactable = false;
			m_btnBroadRecruit.interactable = false;
			ServerMsgMgr.Instance().RequestZhanduiMembers(ZDMgr.Instance().GetMyID());
			// Any earlier registration is removed first, so enabling the panel again does not
			// stack notices.
			if(m_uZDCheckID != 0)
			{
				FocusMgr.Instance().RemoveFocusNotice(m_uZDCheckID);
			}
			m_uZDCheckID = FocusMgr.Instance().RegisterFocusNotice(m_btnOper.transform.Find("FocusTag"), ZDMgr.Instance().NeedNoticeCheckMember, FocusType.eFocusType_RedDot);

		}
		else
		{
			FocusMgr.Instance().RemoveFocusNotice(m_uZDCheckID);
			m_uZDCheckID = 0;
		}
	}

	private void OnChangeLeader(ulong uLeader)
	{
		m_btnOper.interactable = ZDMgr.Instance().IsLeader();
		m_btnBroadRecruit.interactable = ZDMgr.Instance().IsLeader();
		ulong uMyId = AccountInfoMgr.Instance().PlayerID;
		for(int i = 0; i < m_listMemberCon.Count; i++){
			// Only rows whose role ID is the new leader or the local player get their post
			// refreshed.
			if(m_listMemberCon[i].GetDataRoleID() == uLeader || m_listMemberCon[i].GetDataRoleID() == uMyId){
				m_listMemberCon[i].RefreshPost(uLeader);
			}
		}
	}



	private void Refresh(List<msg_class.zhanduirole> list){
		int nCount = m_listMemberCon.Count;
		m_nCount = list.Count;
		// All rows are hidden, then the first list.Count are reused and shown; missing ones are
		// made. E.g. 5 rows and 3 members show 3 and keep 2 hidden. 5 rows and 7 members reuse 5
		// and make 2.
		for(int i = 0; i < nCount; i++){
			m_listMemberCon[i].gameObject.SetActive(false);
		}
		for(int i = 0; i < list.Count; i++){
			if(i < nCount){
				m_listMemberCon[i].gameObject.SetActive(true);
				m_listMemberCon[i].RefreshData(list[i], eMemberType.eMemberType_View);
			}else{
				ZDMemberContainer c = NewMemberContainer();
				c.RefreshData(list[i], eMemberType.eMemberType_View);
				m_listMemberCon.Add(c);
			}
		}
		m_btnOper.interactable = ZDMgr.Instance().IsLeader();
		m_btnBroadRecruit.interactable = ZDMgr.Instance().IsLeader();
		m_btnExit.interactable = true;
	}

	private ZDMemberContainer NewMemberContainer(){
		GameObject obj = Instantiate(m_objMem) as GameObject;
		obj.gameObject.SetActive(true);
		Vector3 basescale = obj.transform.localScale;
		// SetParent keeps the world transform, which can change the local scale, so the prefab's
		// scale is put back after it.
		obj.transform.SetParent(m_tfParent);
		obj.transform.localScale = basescale;
		ZDMemberContainer t = obj.GetComponent<ZDMemberContainer>();
		return t;
	}
	
}
