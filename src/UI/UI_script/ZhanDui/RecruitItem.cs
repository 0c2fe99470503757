/*
 * Shows one team row in the recruit list. Awake finds the row's child labels, icon and button by
 * path and hooks the click. SetData fills the labels from a ZDInfo, keeps the team ID and loads
 * the icon in the background. A click opens the recruit detail panel and asks the server about the
 * kept ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecruitItem : MonoBehaviour {
	private Button	m_btn = null;
	private Image		m_imgIcon = null;
	private Text		m_textName = null;
	private Text		m_textID = null;
	private Text		m_textLeavel = null;
	private Text		m_textFans = null;
	private Text		m_textMembers = null;
	private Text		m_textCondition = null;
	private Text		m_textLeadername = null;
	/// <summary>
	/// Set only by SetData and sent on click, so a click before SetData asks about ID 0.
	/// </summary>
	private ulong		m_uID = 0;
	void Awake()
	{
		m_imgIcon = this.transform.Find("IconBg/Icon").GetComponent<Image>();
		m_textName = this.transform.Find("Name").GetComponent<Text>();
		m_textID = this.transform.Find("ID").GetComponent<Text>();
		m_textLeavel = this.transform.Find("Leavl").GetComponent<Text>();
		m_textFans = this.transform.Find("Fans").GetComponent<Text>();
		m_textMembers = this.transform.Find("Members").GetComponent<Text>();
		m_textCondition = this.transform.Find("Condition").GetComponent<Text>();
		m_textLeadername = this.transform.Find("LeaderName").GetComponent<Text>();
		// The Button must be on this same object; without it m_btn is null and AddListener throws.
		m_btn = this.transform.GetComponent<Button>();
		m_btn.onClick.AddListener(()=>{
			OnClick();
		});
	}

	void OnClick(){
		// The detail panel is shown first, then the server request for this team goes out, so the
		// panel is open before any reply.
		ZDViewRecuitInfoPanel.Instance().SetEnable(true);
		ServerMsgMgr.Instance().ZDViewInfo(m_uID);
	}

	public void SetData(ZDInfo info){
		m_uID = info.nID;
		m_textCondition.text = GameDefine.GetConditionString(info.chktype, info.needgrade);
		m_textFans.text = info.uFansNum.ToString();
		m_textID.text = info.nID.ToString();
		m_textName.text = info.strName;
		m_textLeadername.text = info.strLeaderName;
		m_textLeavel.text = info.uLevel.ToString();
		// Shows current over maximum members, e.g. uCurNum 3 and uMaxNum 10 give "3/10".
		m_textMembers.text = string.Format("{0:d}/{1:d}", info.uCurNum, info.uMaxNum);
		Protozdicon picon = Singleton<ProtoManager>.instance.ProtoZDIconTable.get((int)info.uIconID);
		// The icon arrives through a callback. If the loaded object is not a Texture2D, the old
		// sprite stays. Otherwise the sprite covers the whole texture with a centred pivot.
		ResLoadMgr.Instance().LoadRes(picon.icon, BundleResType.BundleResType_Icon, delegate(BundleRes br)
		{
			Texture2D text = br.m_resObj as Texture2D;
			if (text == null)
			{
				return;
			}
			m_imgIcon.sprite = Sprite.Create( text, new Rect(0.0f, 0.0f, text.width, text.height), new Vector2(0.5f, 0.5f));
		});

	}
}
