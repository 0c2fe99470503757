/*
 * Scrolling panel that lists up to 50 gift records and has one shared detail block, which opens
 * below a chosen row to show every gift in that record. Awake builds a fixed pool of
 * GiftRecordNode rows under the scroll content and caches the detail block's 16 image and count
 * slots. Enabling the panel asks the charm data component for server data. When its gift-record
 * event fires, RefreshData fills rows from the list, hides the rest and calls ReSort. ReSort
 * stacks the active rows, puts the detail block after m_currentShowRecordNode and resizes the
 * content; SetDetailed and ClearDetailed change that node and run ReSort again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GiftRecordPanel : UIPanel {

    private static GiftRecordPanel m_instance;
    private RectTransform m_tfContent;
    private ScrollRect m_scrollRect;

    /// <summary>当前显示礼物明细的结点</summary>
    public GiftRecordNode m_currentShowRecordNode;

    // 列表结点
    List<GiftRecordNode> m_listGiftRecordNodes = new List<GiftRecordNode>();

    // 明细
    private RectTransform m_tfDetailed;

	// 子项礼物
	private List<Image> m_listGiftImage = new List<Image>();
	/// <summary>
	/// Parallel to m_listGiftImage: index i holds the count text of the same giftName slot.
	/// </summary>
	private List<Text> m_listGiftCount = new List<Text>();

	// 最大数量
	private static int m_nRecordMaxCount = 50;
	// 高度
	private static float m_fRecordHeight = 120.0f;
	// 明细最大数量
	private static int m_nDetailedMax = 16;
	
	/// <summary>
	/// Returns the panel set in Awake, or null before any panel has woken.
	/// </summary>
	public static GiftRecordPanel Instance() {
		return m_instance;
	}
	
	// Use this for initialization
	void Awake () {
		m_instance = this;
		m_scrollRect = transform.Find ("Scroll View").GetComponent<ScrollRect> () ;
		m_scrollRect.onValueChanged.AddListener (OnScroll);

		Object objPrefab = Resources.Load("UI/GiftRecordNode");

        m_tfContent = transform.Find("Scroll View/Viewport/Content").GetComponent<RectTransform>();

		// 关闭按钮
		Button btnClose = transform.Find("Button").GetComponent<Button>();
		btnClose.onClick.AddListener(Close);
		
        // Detailed is a child of Content, so it scrolls with the rows, and ReSort places it in
        // content coordinates.
        m_tfDetailed = transform.Find("Scroll View/Viewport/Content/Detailed").GetComponent<RectTransform>();
		m_tfDetailed.gameObject.SetActive(false);

		for(int i = 0; i < m_nRecordMaxCount; ++i){
			GameObject objNode = Instantiate(objPrefab) as GameObject;
			objNode.transform.SetParent(m_tfContent.transform);
			objNode.transform.localScale =  Vector3.one;
			objNode.transform.localRotation = Quaternion.identity;
            RectTransform rt = objNode.GetComponent<RectTransform>();
            // Row centres start 120 apart: row 0 at -60, row 1 at -180, row i at -120*(i+0.5).
            rt.anchoredPosition = new Vector2(0, -m_fRecordHeight * (i + 0.5f));
			m_listGiftRecordNodes.Add(objNode.GetComponent<GiftRecordNode>());
			objNode.SetActive(false);
        }

        // 设定当前数据
        _setDataCount(m_nRecordMaxCount);

        // Being the last child of Content makes the block draw over the rows.
        m_tfDetailed.SetAsLastSibling();
        for (int i = 0; i < m_nDetailedMax; ++i) {
            // Expects children named giftName0 to giftName15, each with a Text child.
            Image imageGift = m_tfDetailed.Find("giftName" + i.ToString()).GetComponent<Image>();
            m_listGiftImage.Add(imageGift);
            Text textGiftCount = m_tfDetailed.Find("giftName" + i.ToString() + "/Text").GetComponent<Text>();
            m_listGiftCount.Add(textGiftCount);
        }
    }

    /// <summary>
    /// Walks the pool in order and places each active row at pos, which starts at -60 and steps
    /// down by 120. At m_currentShowRecordNode, the detail block is centred just under the row and
    /// pos also skips its height. Example with a 160-high block under the first row: the row sits
    /// at -60, pos moves to -120, the block's centre is at -200, and the next row lands at -340.
    /// </summary>
    private void ReSort() { 
        // 核心排序算法，排列记录，检测明细
        Vector2 pos = new Vector2(0, -m_fRecordHeight * 0.5f);
        // 有几个显示的数量
        int nCount = 0;
        // 是否已经重排明细
        bool bSetDetailed = false;

        for (int i = 0; i < m_listGiftRecordNodes.Count; ++i) {
            RectTransform rt = m_listGiftRecordNodes[i].GetComponent<RectTransform>();
            if (rt.gameObject.activeSelf) {
                ++nCount;
                rt.anchoredPosition = pos;
                if (m_currentShowRecordNode == m_listGiftRecordNodes[i]) {
                    pos += new Vector2(0, -m_fRecordHeight / 2);
                    m_tfDetailed.anchoredPosition = pos + new Vector2(0, -m_tfDetailed.sizeDelta.y / 2);
                    pos += new Vector2(0, -m_tfDetailed.sizeDelta.y - m_fRecordHeight / 2); 
                    bSetDetailed = true;
                } else {
                    pos += new Vector2(0, -m_fRecordHeight);
                }
            }
        }
        // Content height is 120 per active row, plus the block height only if its owner row was
        // active and found.
        m_tfContent.sizeDelta = new Vector2(m_tfContent.sizeDelta.x, m_fRecordHeight * nCount + (bSetDetailed ? m_tfDetailed.sizeDelta.y : 0.0f));
    }

    void Start() {
        // From here on, RefreshData runs each time the charm component raises its gift-record
        // event.
        AccountInfoMgr.Instance().GetCharmDataComponent().m_eventGiftRecord += RefreshData;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Close() {
		SetEnable(false);
	}

	/// <summary>
	/// Enabling only sends the request. The rows update later, through the event subscribed in
	/// Start.
	/// </summary>
	public override void SetEnable(bool bEnable)
	{
		base.SetEnable(bEnable);
		
		if (bEnable)
		{
            AccountInfoMgr.Instance ().GetCharmDataComponent().GetServerGiftRecordData();
		}	
	}


    /// <summary>
    /// Rows 0 to Count-1 take the records in list order and are shown, and later rows are hidden. A
    /// null list leaves the rows unchanged but still lays them out again.
    /// </summary>
    private void RefreshData () {
        List<CharmDataComponent.GiftRecordInfo> listGiftInfo = AccountInfoMgr.Instance().GetCharmDataComponent().GetGiftRecordData();
        if (listGiftInfo != null)
        {
            for (int i = 0; i < listGiftInfo.Count; ++i)
            {
                m_listGiftRecordNodes[i].SetData(listGiftInfo[i]);
                m_listGiftRecordNodes[i].gameObject.SetActive(true);
            }
            _setDataCount(listGiftInfo.Count);
            for (int i = listGiftInfo.Count; i < m_nRecordMaxCount; ++i)
            {
                m_listGiftRecordNodes[i].gameObject.SetActive(false);
            }
        }

        ReSort();
    }

    /// <summary>
    /// Hides pool rows from nCount onward, then forces the scroll rect's post-layout rebuild.
    /// </summary>
    private void _setDataCount(int nCount)
	{
		for(int i = nCount; i < m_nRecordMaxCount; ++i){
			m_listGiftRecordNodes[i].gameObject.SetActive(false);
		}
        
		m_scrollRect.Rebuild (CanvasUpdate.PostLayout);
	}

    // 设置给子面板看
    public void SetDetailed(GiftRecordNode grn, CharmDataComponent.GiftRecordInfo info) {
        if(info == null) {
            return;
        }
        // Setting the owner before ReSort makes ReSort insert the block under grn.
        m_currentShowRecordNode = grn;

        m_tfDetailed.gameObject.SetActive(true);
        RectTransform listRt = grn.GetComponent<RectTransform>();
        ReSort();

        m_scrollRect.Rebuild(CanvasUpdate.PostLayout);

        // Slot i shows gift i. Its object is renamed to the gift's picture name so LoadIconEnd can
        // match the loaded resource back to slots.
        for (int i = 0; i < info.m_listGifts.Count; ++i) {
            Protogift protoGift = Singleton<ProtoManager>.instance.ProtoGiftMgr.get(info.m_listGifts[i].m_nGiftID);
            if (protoGift != null) {
                m_listGiftImage[i].gameObject.name = protoGift.picture;
                ResLoadMgr.Instance().LoadRes(protoGift.picture, BundleResType.BundleResType_Icon, LoadIconEnd);
            }
			
			m_listGiftImage[i].gameObject.SetActive(true);

			m_listGiftCount[i].text = info.m_listGifts[i].m_nGiftCount.ToString();
		}
		
		// Slots past the record's gift count are hidden so leftovers from an earlier record don't
		// show.
		for (int i = info.m_listGifts.Count; i < m_nDetailedMax; ++i) {         
            m_listGiftImage[i].gameObject.SetActive(false);
		}

        // grn now equals m_currentShowRecordNode, so ReCheckToggle gives it the Up button.
        if (m_currentShowRecordNode != null) {
            m_currentShowRecordNode.ReCheckToggle();
        }

        // Height steps by 80: 1 to 6 gifts gives 160, 7 to 12 gives 240, and 13 or more gives 320.
        if (info.m_listGifts.Count <= 6) {
            m_tfDetailed.sizeDelta = new Vector2(m_tfDetailed.sizeDelta.x, 160);
        } else if (info.m_listGifts.Count <= 12) {
            m_tfDetailed.sizeDelta = new Vector2(m_tfDetailed.sizeDelta.x, 240);
        } else {
            m_tfDetailed.sizeDelta = new Vector2(m_tfDetailed.sizeDelta.x, 320);
        }
        // This second ReSort uses the new height; the first one ran with the block's earlier size.
        ReSort();

        m_scrollRect.Rebuild(CanvasUpdate.PostLayout);
    }

	/// <summary>
	/// One callback serves every slot. It builds a single sprite and assigns it to each slot whose
	/// object name is contained in the loaded resource name, so slots showing the same gift share
	/// it.
	/// </summary>
	private void LoadIconEnd(BundleRes br){
		Texture2D tex2d = br.m_resObj as Texture2D;
		if( tex2d == null ) {
			return;
		}
		
		Sprite sp = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f));
		for(int i = 0; i < m_listGiftImage.Count; ++i) {
            if (br.m_strResName.Contains(m_listGiftImage[i].gameObject.name)) {
                m_listGiftImage[i].sprite = sp;
			}
		}
		
	}

    void OnScroll(Vector2 v) {
    }

    /// <summary>
    /// Returns the open row to Down and forgets it, hides the block, and lays the rows out again to
    /// close the gap.
    /// </summary>
    public void ClearDetailed() {
        if(m_currentShowRecordNode != null) {
            m_currentShowRecordNode.CloseUp();
            m_currentShowRecordNode = null;
        }
        m_tfDetailed.gameObject.SetActive(false);
        ReSort();

        m_scrollRect.Rebuild(CanvasUpdate.PostLayout);
    }
}
