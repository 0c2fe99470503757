/*
 * Shows the squad's other members with a kick button on each and keeps that list in step with the
 * server. Awake hooks Refresh to ZDMgr's member-list event and OnKickSuccess to its kick event,
 * and OnDestroy unhooks both. SetEnable(true) asks the server for the member list, which later
 * arrives through Refresh. Row objects are pooled in m_listMemberCon and reused across refreshes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZDMemKickPanel : MonoBehaviour
{
	private static ZDMemKickPanel m_instance;

	private Transform m_tfParent;

	private UnityEngine.Object m_objMem;

	/// <summary>
	/// Pool of row objects; it grows only in Refresh and shrinks only when a kick succeeds.
	/// </summary>
	private List<ZDMemberContainer> m_listMemberCon = new List<ZDMemberContainer>();

	public static ZDMemKickPanel Instance()
	{
		return ZDMemKickPanel.m_instance;
	}

	private void Awake()
	{
		ZDMemKickPanel.m_instance = this;
		this.m_tfParent = base.transform.Find("Scroll View/Viewport/Content");
		this.m_objMem = Resources.Load("UI/ZDMemberContainer");
		ZDMgr.Instance().m_eventMemberInfo += new ZDMgr.ReceiveMemberInfo(this.Refresh);
		ZDMgr.Instance().m_eventKickMember += new ZDMgr.OnKickMember(this.OnKickSuccess);
	}

	private void OnDestroy()
	{
		ZDMgr.Instance().m_eventMemberInfo -= new ZDMgr.ReceiveMemberInfo(this.Refresh);
		ZDMgr.Instance().m_eventKickMember -= new ZDMgr.OnKickMember(this.OnKickSuccess);
	}

	private void OnKickSuccess(ulong uID)
	{
		// Stops at the first row with the kicked ID, so removing from the list inside the loop
		// doesn't skip entries.
		for (int i = 0; i < this.m_listMemberCon.Count; i++)
		{
			if (this.m_listMemberCon[i].GetDataRoleID() == uID)
			{
				ZDMemberContainer zDMemberContainer = this.m_listMemberCon[i];
				this.m_listMemberCon.Remove(zDMemberContainer);
				UnityEngine.Object.Destroy(zDMemberContainer.gameObject);
				break;
			}
		}
	}

	public void SetEnable(bool bEnable)
	{
		base.gameObject.SetActive(bEnable);
		if (bEnable)
		{
			ServerMsgMgr.Instance().RequestZhanduiMembers(ZDMgr.Instance().GetMyID());
		}
	}

	private void Refresh(List<msg_class.zhanduirole> list)
	{
		// Member lists that arrive while this panel is hidden are ignored; the next
		// SetEnable(true) requests a fresh one.
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		int count = this.m_listMemberCon.Count;
		for (int i = 0; i < count; i++)
		{
			this.m_listMemberCon[i].gameObject.SetActive(false);
		}
		// The local player is taken out of the received list itself, not a copy, so the player
		// never gets a kick button for themselves.
		int num = list.FindIndex((msg_class.zhanduirole o) => o.roleid == AccountInfoMgr.Instance().PlayerID);
		if (num >= 0 && num < list.Count)
		{
			list.RemoveAt(num);
		}
		// Pooled rows are reused first and only the excess is instantiated: with 4 pooled rows and
		// 5 other members, rows 0–3 are refilled and one new row is added. Rows past the list's
		// length stay hidden.
		for (int j = 0; j < list.Count; j++)
		{
			if (j < count)
			{
				this.m_listMemberCon[j].gameObject.SetActive(true);
				this.m_listMemberCon[j].RefreshData(list[j], eMemberType.eMemberType_Kick);
			}
			else
			{
				ZDMemberContainer newMemberContainer = this.NewMemberContainer();
				newMemberContainer.RefreshData(list[j], eMemberType.eMemberType_Kick);
				this.m_listMemberCon.Add(newMemberContainer);
			}
		}
	}

	private ZDMemberContainer NewMemberContainer()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.m_objMem) as GameObject;
		gameObject.gameObject.SetActive(true);
		// SetParent keeps world scale by default, which changes local scale, so the prefab's local
		// scale is saved and restored.
		Vector3 localScale = gameObject.transform.localScale;
		gameObject.transform.SetParent(this.m_tfParent);
		gameObject.transform.localScale = localScale;
		return gameObject.GetComponent<ZDMemberContainer>();
	}
}
