/*
 * One member row: shows name, post, contribution, state, head icon and grade with stars, and
 * carries the transfer or kick button the owning panel asks for. Awake caches the child nodes,
 * wires the buttons and creates the head icon once. RefreshData must then be called to bind a
 * member, since the button handlers act on the role ID it stores. Transfer and kick requests go to
 * the server only when ZDMgr reports the local player as leader, and clicking the row opens the
 * player's own page or requests another member's profile.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZDMemberContainer : MonoBehaviour
{
	private Text m_textName;

	private Transform m_tfGrade;

	private Image m_imgGradeIcon;

	private Transform m_tfGradeMax;

	private Transform m_tfGradeNormal;

	private Text m_textMaxNo;

	private Text m_textPost;

	private Text m_textContri;

	private Text m_textState;

	/// <summary>
	/// Role ID of the bound member; it stays 0 until RefreshData runs, and OnClickItem ignores
	/// clicks while it is 0.
	/// </summary>
	private ulong m_uPlayerID;

	private Transform m_tfHeadParent;

	private HeadIconItem m_hItem;

	private Button m_btn;

	private Transform m_tfOper;

	private Button m_btnTransfer;

	private Button m_btnKick;

	/// <summary>
	/// The five star slots, Star0 to Star4, under the Normal grade node.
	/// </summary>
	private List<Transform> m_listGradeStar = new List<Transform>();

	private void Awake()
	{
		this.m_textName = base.transform.Find("Name").GetComponent<Text>();
		this.m_tfHeadParent = base.transform.Find("Icon");
		this.m_tfGrade = base.transform.Find("Grade");
		this.m_imgGradeIcon = this.m_tfGrade.Find("Icon").GetComponent<Image>();
		this.m_tfGradeMax = this.m_tfGrade.Find("Max");
		this.m_tfGradeNormal = this.m_tfGrade.Find("Normal");
		this.m_textMaxNo = this.m_tfGradeMax.Find("No").GetComponent<Text>();
		this.m_textPost = base.transform.Find("Post").GetComponent<Text>();
		this.m_textContri = base.transform.Find("Contribution").GetComponent<Text>();
		this.m_textState = base.transform.Find("State").GetComponent<Text>();
		this.m_btn = base.transform.GetComponent<Button>();
		this.m_btn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickItem));
		this.m_tfOper = base.transform.Find("Oper");
		this.m_btnTransfer = this.m_tfOper.Find("ButtonTransfer").GetComponent<Button>();
		this.m_btnTransfer.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickTransfer));
		this.m_btnKick = this.m_tfOper.Find("ButtonKick").GetComponent<Button>();
		this.m_btnKick.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickKick));
		for (int i = 0; i < 5; i++)
		{
			Transform item = this.m_tfGradeNormal.Find("Star" + i);
			this.m_listGradeStar.Add(item);
		}
		// Keeps a second head icon from being created if one is already set.
		if (this.m_hItem == null)
		{
			this.m_hItem = HeadIconMgr.Instance.NewHeadIconItem(this.m_tfHeadParent);
		}
	}

	private void RefreshGrade(ushort uGrade, ushort uStar)
	{
		// The grade icon loads asynchronously, while the star display below is set at once.
		Protograde protograde = Singleton<ProtoManager>.instance.ProtoGradeTable.get((short)uGrade);
		ResLoadMgr.Instance().LoadRes(protograde.icon, BundleResType.BundleResType_Icon, delegate(BundleRes br)
		{
			Texture2D texture2D = br.m_resObj as Texture2D;
			if (texture2D == null)
			{
				return;
			}
			this.m_imgGradeIcon.sprite = Sprite.Create(texture2D, new Rect(0f, 0f, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
		});
		// At or above the top grade the star count is shown as a number, since it can exceed the
		// five slots. Below the top grade, stars light in order: uStar 3 shows Star0 to Star2 and
		// hides Star3 and Star4.
		if ((int)uGrade >= Singleton<ProtoManager>.instance.GetMaxGrade())
		{
			this.m_tfGradeMax.gameObject.SetActive(true);
			this.m_tfGradeNormal.gameObject.SetActive(false);
			this.m_textMaxNo.text = uStar.ToString();
		}
		else
		{
			this.m_tfGradeMax.gameObject.SetActive(false);
			this.m_tfGradeNormal.gameObject.SetActive(true);
			for (int i = 0; i < 5; i++)
			{
				this.m_listGradeStar[i].gameObject.SetActive(i < (int)uStar);
			}
		}
	}

	public ulong GetDataRoleID()
	{
		return this.m_uPlayerID;
	}

	/// <summary>
	/// Updates the post text only; other fields keep their last values.
	/// </summary>
	public void RefreshPost(ulong uLeader)
	{
		if (this.m_uPlayerID == uLeader)
		{
			this.m_textPost.text = "队长";
		}
		else
		{
			this.m_textPost.text = "队员";
		}
	}

	public void RefreshData(msg_class.zhanduirole data, eMemberType eType)
	{
		this.m_uPlayerID = data.roleid;
		this.m_textName.text = data.name;
		// Identity 1 marks the leader; any other value is shown as a member.
		this.m_textPost.text = ((data.identity != 1) ? "队员" : "队长");
		this.m_textContri.text = data.contribution.ToString();
		this.m_textState.text = GameDefine.EnCodeStateToString((byte)data.state);
		this.m_hItem.SetData(this.m_uPlayerID, (short)data.icon);
		this.RefreshGrade(data.grade, data.star);
		// Check rows hide the whole operation area; transfer and kick rows each show just their
		// own button.
		if (eType == eMemberType.eMemberType_Check)
		{
			this.m_tfOper.gameObject.SetActive(false);
		}
		else
		{
			this.m_tfOper.gameObject.SetActive(true);
			if (eType == eMemberType.eMemberType_Transfer)
			{
				this.m_btnTransfer.gameObject.SetActive(true);
				this.m_btnKick.gameObject.SetActive(false);
			}
			else if (eType == eMemberType.eMemberType_Kick)
			{
				this.m_btnTransfer.gameObject.SetActive(false);
				this.m_btnKick.gameObject.SetActive(true);
			}
		}
	}

	private void OnClickTransfer()
	{
		// Non-leaders can press the button, but nothing is sent.
		if (ZDMgr.Instance().IsLeader())
		{
			ServerMsgMgr.Instance().ZDChangeLeader(this.m_uPlayerID);
		}
	}

	private void OnClickKick()
	{
		if (ZDMgr.Instance().IsLeader())
		{
			ServerMsgMgr.Instance().ZDKickMember(this.m_uPlayerID);
		}
	}

	private void OnClickItem()
	{
		if (this.m_uPlayerID != 0uL)
		{
			// A click on one's own row opens the local personal page instead of a server lookup.
			if (this.m_uPlayerID == AccountInfoMgr.Instance().PlayerID)
			{
				AccountInfoPanel.Instance().SetEnable(true, PageTab.PageTab_Person);
			}
			else
			{
				ServerMsgMgr.Instance().RequestViewRole(this.m_uPlayerID);
			}
		}
	}
}
