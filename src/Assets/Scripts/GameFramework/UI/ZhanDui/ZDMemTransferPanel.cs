/*
 * Lists the squad's other members with a transfer-leadership button on each. Awake hooks Refresh
 * to ZDMgr's member-list event and OnDestroy unhooks it. SetEnable(true) requests the list from
 * the server, which later arrives through Refresh, and row objects are pooled in m_listMemberCon
 * for reuse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZDMemTransferPanel : MonoBehaviour
{
	private static ZDMemTransferPanel m_instance;

	private Transform m_tfParent;

	private UnityEngine.Object m_objMem;

	private List<ZDMemberContainer> m_listMemberCon = new List<ZDMemberContainer>();

	public static ZDMemTransferPanel Instance()
	{
		return ZDMemTransferPanel.m_instance;
	}

	private void Awake()
	{
		ZDMemTransferPanel.m_instance = this;
		this.m_tfParent = base.transform.Find("Scroll View/Viewport/Content");
		this.m_objMem = Resources.Load("UI/ZDMemberContainer");
		ZDMgr.Instance().m_eventMemberInfo += new ZDMgr.ReceiveMemberInfo(this.Refresh);
	}

	private void OnDestroy()
	{
		ZDMgr.Instance().m_eventMemberInfo -= new ZDMgr.ReceiveMemberInfo(this.Refresh);
	}

	public void SetEnable(bool bEnable)
	{
		base.gameObject.SetActive(bEnable);
		if (bEnable)
		{
			ServerMsgMgr.Instance().RequestZhanduiMembers(ZDMgr.Instance().GetMyID());
		}
	}

	/// <summary>
	/// Relabels only two rows, the new leader's and the local player's, because those are the two
	/// whose post text can change on a handover.
	/// </summary>
	private void OnChangeLeader(ulong uLeader)
	{
		ulong playerID = AccountInfoMgr.Instance().PlayerID;
		for (int i = 0; i < this.m_listMemberCon.Count; i++)
		{
			if (this.m_listMemberCon[i].GetDataRoleID() == uLeader || this.m_listMemberCon[i].GetDataRoleID() == playerID)
			{
				this.m_listMemberCon[i].RefreshPost(uLeader);
			}
		}
	}

	/// <summary>
	/// Runs whether or not this panel is visible, refilling rows from the latest list.
	/// </summary>
	private void Refresh(List<msg_class.zhanduirole> list)
	{
		int count = this.m_listMemberCon.Count;
		for (int i = 0; i < count; i++)
		{
			this.m_listMemberCon[i].gameObject.SetActive(false);
		}
		// Removes the local player's entry from the received list itself, so the player never
		// appears as a transfer target.
		msg_class.zhanduirole zhanduirole = list.Find((msg_class.zhanduirole o) => o.roleid == AccountInfoMgr.Instance().PlayerID);
		if (zhanduirole != null)
		{
			list.Remove(zhanduirole);
		}
		// Pooled rows are filled first, extra members get new rows, and rows beyond the list stay
		// hidden.
		for (int j = 0; j < list.Count; j++)
		{
			if (j < count)
			{
				this.m_listMemberCon[j].gameObject.SetActive(true);
				this.m_listMemberCon[j].RefreshData(list[j], eMemberType.eMemberType_Transfer);
			}
			else
			{
				ZDMemberContainer newMemberContainer = this.NewMemberContainer();
				newMemberContainer.RefreshData(list[j], eMemberType.eMemberType_Transfer);
				this.m_listMemberCon.Add(newMemberContainer);
			}
		}
	}

	private ZDMemberContainer NewMemberContainer()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.m_objMem) as GameObject;
		gameObject.gameObject.SetActive(true);
		// Local scale is saved and put back because SetParent keeps world scale by default.
		Vector3 localScale = gameObject.transform.localScale;
		gameObject.transform.SetParent(this.m_tfParent);
		gameObject.transform.localScale = localScale;
		return gameObject.GetComponent<ZDMemberContainer>();
	}
}
