/*
 * Match results screen. SetData copies the result list and orders it: by ascending rank in single
 * room type, reversed otherwise. Each time the panel becomes active, and on the rank button,
 * RefreshRankData fills the self row from the local or observed player's entry and rebuilds
 * PlayerInfo rows 130 units apart, capped at MAX_RESULTPLAYER_NUMBER. Because OnEnable builds the
 * rows, SetData has to run before the panel is enabled. Share builds settlement data from the
 * local player's entry; return clears the data, requests leaving the room and hides.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndPanel : UIPanel {

	//singleton begin
	private static EndPanel m_instance;
	//singleton end

	private List<msg_class.result> m_listData = new List<msg_class.result>();

	private List<PlayerInfo> m_listPlayerInfo = new List<PlayerInfo>();

	private Transform m_tfRankContainer;

	private Transform m_tfSelfContainer;

	private Transform m_tfRankParent;

	private Transform m_tfSelfInfo;
	
	/// <summary>
	/// The PlayerInfo prefab is loaded once here and instantiated for each row.
	/// </summary>
	private UnityEngine.Object m_objInfo;

    /// <summary>
    /// Created lazily on the first self-row refresh and reused afterwards.
    /// </summary>
    private HeadIconItem m_hItem;

	public static EndPanel Instance()
	{
		return m_instance;
	}

	void Awake()
	{
		m_instance = this;

		m_objInfo = Resources.Load ("UI/PlayerInfo");

		m_tfRankContainer = this.transform.Find ("one/ContainerRank");
		m_tfSelfContainer = this.transform.Find ("ContainerSelf");
		Button btnRank = this.transform.Find ("ButtonRank").GetComponent<Button> ();
		btnRank.onClick.AddListener (()=>{
			m_tfRankContainer.gameObject.SetActive(true);
			m_tfSelfContainer.gameObject.SetActive(false);
			RefreshRankData();
		});
		Button btnSelf = this.transform.Find ("ButtonSelf").GetComponent<Button> ();
		btnSelf.onClick.AddListener (()=>{
			ShareSelf();
		});


		Button btnReturn = this.transform.Find ("ButtonReturn").GetComponent<Button> ();
		btnReturn.onClick.AddListener (DoReturn);

		m_tfSelfInfo = m_tfRankContainer.Find ("PlayerSelf");

		m_tfRankParent = m_tfRankContainer.Find ("Scroll View/Viewport/Content");

	}

	void Start()
	{
		GameDefine.UIScreenReset (this.transform);
	}

	void Update()
	{
	}

	private void RefreshSelfRankData( Transform tfPlayer, msg_class.result data)
	{
		if (tfPlayer == null)
			return;
		Text txt1 = tfPlayer.FindChild ("RankNum").GetComponent<Text> ();
		txt1.text = data.rank.ToString ();
		Text txt2 = tfPlayer.FindChild ("Name").GetComponent<Text> ();
		txt2.text = FactionMgr.GetFactionString(data.factionid,data.gamename);
		Text txt3 = tfPlayer.FindChild ("ID").GetComponent<Text> ();
		txt3.text = data.rolename;
		Text txt4 = tfPlayer.FindChild ("Weight").GetComponent<Text> ();
		txt4.text = data.weight.ToString();
		Text txt5 = tfPlayer.FindChild ("EatNum").GetComponent<Text> ();
		txt5.text = data.eatnum.ToString();
		Text txt6 = tfPlayer.FindChild ("EatPlayer").GetComponent<Text> ();
		txt6.text = data.eatplaynum.ToString();
		Text txt7 = tfPlayer.FindChild ("Gold").GetComponent<Text> ();
		txt7.text = data.reward.ToString ();

		Transform t2 = tfPlayer.FindChild ("Image");
		t2.gameObject.SetActive (true);
		Transform t3 = tfPlayer.Find ("taopaoF");
		// "taopaoF" is shown only when selfout equals 1.
		t3.gameObject.SetActive (data.selfout == 1);
		
		Image img = tfPlayer.FindChild ("Icon").GetComponent<Image> ();
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(img.transform);
        }
        // The icon value is cast to Int16 for SetData.
        m_hItem.SetData(data.playerid, (Int16)data.icon);
	}

	private void RefreshRankData()
	{
		Int32 n = m_listData.Count;
		// -1 means no entry matches, and then the self row keeps whatever it last showed.
		Int32 m_selfIndex = -1;

		// With no results, returns before touching existing rows.
		if (n <= 0)
			return;

		for (int i=0; i<n; i++) {
			// Takes the first entry that matches either the logged-in player or the observed
			// player ID.
			if ( m_listData[i].playerid == AccountInfoMgr.Instance().PlayerID || m_listData[i].playerid == ObserverMgr.Instance().ObServerdID) {
				m_selfIndex = i;
				break;
			}
		}

		if (m_selfIndex >= 0)
			RefreshSelfRankData (m_tfSelfInfo, m_listData [m_selfIndex]);

		for (int i=0; i<m_listPlayerInfo.Count; i++) {
			GameObject.Destroy(m_listPlayerInfo[i].gameObject);
			m_listPlayerInfo[i] = null;
		}
		m_listPlayerInfo.Clear ();

		// Row i sits at y = -130 * i, so the third row (i = 2) is at -260.
		for (int i=0; i<n && i < GameDefine.MAX_RESULTPLAYER_NUMBER; i++) {
			PlayerInfo pinfo = NewPlayerInfo();
			pinfo.transform.localPosition = new Vector3(0, -130 * i, 0);
			pinfo.SetData( m_listData[i]);
			m_listPlayerInfo.Add(pinfo);
		}

		RectTransform rect = m_tfRankParent.GetComponent<RectTransform> ();
		Vector2 tempSize = rect.sizeDelta;
		// Content height is 130 per row, so 5 rows give 650.
		tempSize.y = m_listPlayerInfo.Count * 130;
		rect.sizeDelta = tempSize;

		// Resets the content to the top of the scroll view.
		m_tfRankParent.localPosition = Vector3.zero;
		return;
	}

	private PlayerInfo NewPlayerInfo()
	{
		// Scale is saved and restored because SetParent keeps world transform and would otherwise
		// change it.
		GameObject go = GameObject.Instantiate (m_objInfo as GameObject) as GameObject;
		Vector3 vec = go.transform.localScale;
		go.transform.SetParent(m_tfRankParent);
		go.transform.localScale = vec;
		PlayerInfo pinfo = go.AddComponent<PlayerInfo>();

		return pinfo;
	}

	private void RefreshSelfData()
	{
	}

	//分享自己本局的成绩
	private void ShareSelf()
	{
		// Matches only the logged-in player, not the observed ID; with no entry nothing is shared.
		msg_class.result data = m_listData.Find (r => r.playerid == AccountInfoMgr.Instance().PlayerID);
		if (data == null)
			return;
		SharePanel.ShareDataSettlement share = new SharePanel.ShareDataSettlement ();
		share.m_strNickName = data.gamename;
		share.m_nDevourCount = data.eatplaynum;
		share.m_nFinalWeight = data.weight;
		share.m_nFinalRanking = data.rank;
		SharePanel.Instance().SetEnable (eSharePanelType.eShareType_Settlement, share);
	}

	private void DoReturn()
	{
		// Results are cleared so no stale rows come back if the panel is enabled before new data
		// arrives.
		m_listData.Clear ();
		ServerMsgMgr.Instance().RequestOutRoom();
		SetEnable (false);
	}

	public override void SetEnable( bool bEnable )
	{
		base.SetEnable( bEnable );
	}

	void OnEnable()
	{
		m_tfRankContainer.gameObject.SetActive (true);
		m_tfSelfContainer.gameObject.SetActive (false);

		RefreshRankData ();
	}

	public void SetData( List<msg_class.result> data )
	{
		if (m_listData.Count >0) {
			m_listData.Clear();
		}

		m_listData = null;

		// A copy, so sorting or reversing here leaves the caller's list untouched.
		m_listData = new List<msg_class.result> (data);

		if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SINGLE)
		{
			if (m_listData.Count > 1) {
				// Sorts ascending by rank: ranks 3, 1, 2 become 1, 2, 3.
				m_listData.Sort (delegate(msg_class.result x, msg_class.result y) {
					return x.rank.CompareTo (y.rank);
				});
			}
		}
		else
		{
			if (m_listData.Count > 1) {
				// Other room types keep the received entries but in reverse order.
				m_listData.Reverse();
			}
		}
	}

}
