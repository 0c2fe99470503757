/*
 * Shows a scrollable grid of icon choices from the icon table and sends the player's pick to the
 * server. The first time the panel is enabled, InitIconData builds one ZDIconContainer per table
 * row under a shared ToggleGroup and loads the cost display. Each later enable only re-applies the
 * current selection, because m_bInit stays true after the first build. OnOK reads which
 * container's toggle is on, stores its key in m_nCurIconSelect, sends that key as the new icon id
 * and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Protocols;

public class SelectZDIconPanel : UIPanel
{
	private static SelectZDIconPanel m_instance;

    public static SelectZDIconPanel Instance()
    {
        return m_instance;
    }

    private Transform m_tfParent;
	private UnityEngine.Object m_objIcon;
	/// <summary>
	/// Icon rows from the table, keyed by the same int key that m_dicContainer uses.
	/// </summary>
	private Dictionary<int,Protozdicon> m_iconData = new Dictionary<int, Protozdicon>();
	/// <summary>
	/// Built containers keyed by table key; OnOK sends this key as the chosen icon id.
	/// </summary>
	private Dictionary<int, ZDIconContainer> m_dicContainer = new Dictionary<int, ZDIconContainer>();
	/// <summary>
	/// Selected icon id; InitIconData loads it from ZDMgr, and OnOK overwrites it with the toggled
	/// key.
	/// </summary>
	private int m_nCurIconSelect = 0;
	private ToggleGroup m_togItemsGroup;
	private Image m_imgCoin;
	private Text m_textCost;
	/// <summary>
	/// Set once InitIconData has run, so the grid is built only on the first enable.
	/// </summary>
	private bool m_bInit = false;

	
    void Awake()
    {
        m_instance = this;
        m_tfParent = transform.Find("Scroll View/Viewport/Content");
		m_togItemsGroup = m_tfParent.GetComponent<ToggleGroup> ();

        Button btnOK = transform.Find("ButtonOK").GetComponent<Button>();
        btnOK.onClick.AddListener(OnOK);
        Button btnCel = transform.Find("ButtonCanel").GetComponent<Button>();
        btnCel.onClick.AddListener(OnCancel);

		// Prefab cloned by NewContainer for each icon entry.
		m_objIcon = Resources.Load ("UI/ZDIconContainer");
		m_imgCoin = transform.Find ("CostInfo/Coin").GetComponent<Image> ();
		m_textCost = transform.Find ("CostInfo/Cost").GetComponent<Text> ();
		// Unsubscribed in OnDestroy so ZDMgr keeps no handler on a destroyed panel.
		ZDMgr.Instance().m_eventIconChange += OnChangeIcon;
    }

	void OnDestroy()
	{
		ZDMgr.Instance().m_eventIconChange -= OnChangeIcon;
	}

	void OnChangeIcon(ushort uID)
	{
	}

	void OnCustomSelectChange(int nId,bool bSelect)
	{
		if (bSelect) {
			SetEnable (false);
		}
	}

	void InitIconData()
	{
		// Removes any old entries and empties m_dicContainer, so the Add calls below start from an
		// empty map.
		ClearAllTransformChild (m_tfParent);
		m_iconData = Singleton<ProtoManager>.instance.ProtoZDIconTable.get ();
		int nCount = 0;
		foreach (KeyValuePair<int, Protozdicon> kvp in m_iconData) {
			ZDIconContainer container = NewContainer ();
			if (container != null) {
				container.SetEnable (true);
				container.SetData (kvp.Value.icon);
				nCount++;
				container.SetGroup(m_togItemsGroup);
				// Uses the old m_nCurIconSelect, which is loaded only further down; SetEnable then
				// calls RefreshIconSelected to apply the fetched value.
				container.SetSelect(kvp.Value.id == m_nCurIconSelect);
				m_dicContainer.Add (kvp.Key,container);
			}
		}

		RectTransform contentRect = m_tfParent.GetComponent<RectTransform>();
		Vector2 vSize = contentRect.sizeDelta;
		// The grid has three icons per row and each row is 350 units high. For example, 7 icons
		// give 7/3 = 2 full rows plus 1 partial row, so the height is 3 × 350 = 1050.
		vSize.y = (m_iconData.Count / 3 + (m_iconData.Count % 3 == 0 ? 0 : 1)) * 350;
		contentRect.sizeDelta = vSize;
		// Scrolls the content back to the top after resizing.
		m_tfParent.localPosition = Vector3.zero;

		m_textCost.text = Singleton<ProtoManager>.instance.ZDChangeIconCostMoney.ToString ();
		Protoitem itemProto = Singleton<ProtoManager> .instance.ProtoItemTable.get (Singleton<ProtoManager>.instance.ZDChangeIconCostType);
		if (itemProto != null) {
			// Loads the cost item's icon asynchronously. If the loaded resource is not a
			// Texture2D, the coin image keeps its old sprite.
			ResLoadMgr .Instance().LoadRes(itemProto.icon ,BundleResType .BundleResType_Icon , (BundleRes br) => {
				Texture2D tex = br.m_resObj as Texture2D;
				if (tex == null)
				{
					return;
				}

				m_imgCoin.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			});
		}

		m_nCurIconSelect = ZDMgr.Instance ().GetSelfIcon ();
		m_bInit = true;
	}

	ZDIconContainer NewContainer()
	{
		GameObject go = (GameObject) UnityEngine.Object.Instantiate(m_objIcon as GameObject);
		ZDIconContainer container = go.AddComponent<ZDIconContainer>();
		container.transform.SetParent (m_tfParent);
		container.transform.localScale = Vector3.one;
		return container;
	}

	#region 按钮响应
    void OnOK()
	{
		foreach (KeyValuePair<int, ZDIconContainer> kvp in m_dicContainer) {
			// The first container with its toggle on wins. If none is on, the previously stored id
			// is sent.
			if (kvp.Value.IsSelected ()) {
				m_nCurIconSelect = kvp.Key;
				break;
			}
		}
		ServerMsgMgr.Instance ().RequestChangeZhanduiIcon ((ushort)m_nCurIconSelect);
		SetEnable (false);
    }

    void OnCancel()
    {
        SetEnable(false);
    }
	#endregion
	void ClearAllTransformChild(Transform tfParent)
	{
		for (int i = 0; i < tfParent.childCount; i++) {
			GameObject child = tfParent.GetChild (i).gameObject;
			// Destroy takes effect only at the end of the frame, so childCount does not shrink
			// during this loop and every index stays valid.
			GameObject.Destroy (child);
		}
		m_dicContainer.Clear ();
	}

	void RefreshIconSelected()
	{
		foreach (KeyValuePair<int, ZDIconContainer> kvp in m_dicContainer) {
			kvp.Value.SetSelect (m_nCurIconSelect == kvp.Key);
		}
	}

	public override void SetEnable (bool bEnable)
	{
		base.SetEnable (bEnable);
		if (bEnable) {
			if (!m_bInit) {
				InitIconData ();
			}
			RefreshIconSelected ();
		}
	}

}
