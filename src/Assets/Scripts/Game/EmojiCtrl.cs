/*
 * Drop-down emoji picker: SetDropData takes a list of skin IDs and builds one button per ID,
 * cloned from a hidden template in a scroll view, loading each icon asynchronously. The current
 * button sends the selected ID to the server, the more button opens or closes the list, and
 * picking an entry changes m_nCurSelect and copies its sprite to the current button. m_listDrop
 * and m_listData run in parallel, so button i stands for ID i. Each click sends ResetIdleTime
 * upward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EmojiCtrl : MonoBehaviour
{
	private Button m_btnCur;
	private Button m_btnMore;

	private Transform m_tfScorllRect;
	private Transform m_tfParent;

	private Transform m_tfTempleta;

	private Image m_imgCur;
	
	private List<Int32> m_listData = new List<Int32>();
	private List<Button> m_listDrop = new List<Button> ();

	private Int32 m_nCurSelect = 0;

	private float m_fHeigt = 0;
	private float m_fWidth = 0;

	void Awake()
	{
		m_btnCur = transform.Find("ButtonCur").GetComponent<Button>();
		m_btnCur.onClick.AddListener(OnClickCur);
		m_imgCur = m_btnCur.GetComponent<Image>();

		m_btnMore = transform.Find("ButtonMore").GetComponent<Button>();
		m_btnMore.onClick.AddListener(OnClickMore);

		m_tfScorllRect = transform.Find ("Scroll View");
		m_tfParent = m_tfScorllRect.Find ("Viewport/Content");
		// The template stays inactive and is only cloned; its LayoutElement minimum size is used
		// as the size of one row.
		m_tfTempleta = m_tfParent.Find ("Button");
			
		LayoutElement le = m_tfTempleta.GetComponent<LayoutElement> ();
		m_fHeigt = le.minHeight;
		m_fWidth = le.minWidth;

		m_tfTempleta.gameObject.SetActive (false);

	}

	void Start()
	{
	}

	void Update()
	{
	}

	public void SetDropData( List<Int32> list )
	{
		m_listData = list;
		// An empty list hides the whole control, and the list always starts closed after new data
		// arrives.
		gameObject.SetActive (m_listData.Count > 0);
		if (m_listData.Count > 0) {
			SetDropList ();
		}
		m_tfScorllRect.gameObject.SetActive(false);
	}

	private void SetDropList()
	{
		// Destroys the previous clones before building new ones.
		for (int i=0; i<m_listDrop.Count; i++) {
			if (m_listDrop[i]!= null)
			{
				GameObject.Destroy( m_listDrop[i].gameObject );
				m_listDrop[i] = null;
			}
				
		}
		m_listDrop.Clear();

		for (int i=0; i<m_listData.Count; i++) {
			GameObject gd = GameObject.Instantiate(m_tfTempleta.gameObject);
			gd.SetActive(true);
			Vector3 vtrans = gd.transform.localScale;
			gd.transform.SetParent(m_tfParent);
			gd.transform.localScale = vtrans;
			// A per-iteration copy of i, so each click handler and load callback keeps its own
			// index.
			int nLocal = i;
			Button btn = gd.GetComponent<Button>();
			btn.onClick.AddListener(()=>
			{
			    OnClickButton(nLocal);
			});

			Image img = gd.GetComponent<Image>();
			Protoskin skin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get (m_listData[i]);

			if (skin != null)
			{
				// The icon arrives in a callback; if the loaded entry is the current selection,
				// the current button takes its sprite too. A null texture leaves the cloned
				// template image as it is.
				ResLoadMgr.Instance().LoadRes("bt_"+skin.icon,BundleResType.BundleResType_Icon,(BundleRes br)=>{
					Texture2D tex = br.m_resObj as Texture2D;
					if ( tex == null)
						return;
					Sprite sprite = Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(0.5f,0.5f));
					img.sprite = sprite;
					if (m_nCurSelect == nLocal)
					{
						m_imgCur.sprite = sprite;
					}
				});
			}
			m_listDrop.Add(btn);
		}

		RectTransform rect = m_tfScorllRect.GetComponent<RectTransform> ();
		// Width adds 10 and height is one row per entry plus 20; for example, 3 entries with
		// 80-unit rows give 260.
		rect.sizeDelta = new Vector2 (m_fWidth + 10,m_fHeigt * m_listData.Count + 20);

		// With a single entry there is nothing to choose from, so the more button is hidden.
		if (m_listData.Count == 1) {
			m_btnMore.gameObject.SetActive(false);		
		}
		else
		{
			m_btnMore.gameObject.SetActive(true);		
		}

	}

	public void OnClickMore()
	{
		if (m_tfScorllRect.gameObject.activeSelf)
		{
			m_tfScorllRect.gameObject.SetActive(false);
		}
		else
		{
			GamePanel.Instance().ResetFocus();
			m_tfScorllRect.gameObject.SetActive(true);

			// Moved to last sibling so the open list draws above the controls next to it.
			transform.SetAsLastSibling();
		}

		this.SendMessageUpwards("ResetIdleTime");
	}

	public void OnClickCur()
	{
		// Sends the ID at m_nCurSelect, which SetDropData does not reset.
		ServerMsgMgr.Instance().UesEmojis(m_listData[m_nCurSelect]);

		m_tfScorllRect.gameObject.SetActive(false);


		this.SendMessageUpwards("ResetIdleTime");
	}

	private void OnClickButton( int nIndex)
	{
		// An out-of-range index or the entry already selected leaves the selection unchanged, but
		// the list still closes.
		if ( nIndex>=0 && nIndex <m_listData.Count && m_nCurSelect != nIndex ) {
			m_nCurSelect = nIndex;

			Image img = m_listDrop[nIndex].GetComponent<Image>();
			m_imgCur.sprite = img.sprite;
		}
		m_tfScorllRect.gameObject.SetActive(false);

		this.SendMessageUpwards("ResetIdleTime");
	}

	public void LoseFocus()
	{
		m_tfScorllRect.gameObject.SetActive(false);
	}

}
