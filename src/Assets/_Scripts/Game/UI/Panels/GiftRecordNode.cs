/*
 * One row of the gift-record list. It shows a sender's head icon and name, the first gift's
 * picture and count, and the time, and it lets the row open or close the detail area shared in
 * GiftRecordPanel. The panel calls SetData with a record, which fills the texts at once and starts
 * icon loads whose callbacks set the sprites later. The Up and Down buttons call back into the
 * panel's ClearDetailed and SetDetailed. ReCheckToggle reads the panel's m_currentShowRecordNode,
 * so only the row that owns the open detail shows Up. Awake must run before SetData, because it
 * finds the child objects and creates the head-icon item.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftRecordNode : MonoBehaviour {

    private Image m_imageIcon;
    private Text m_textName;
    private Image m_imageGift;
    private Text m_textGiftCount;
    private Text m_textGiftTime;
    private Button m_btnUp;
    private Button m_btnDown;
    private Button m_btnPersonalInfo;

    /// <summary>
    /// Record last passed to SetData. The Down button, ReCheckToggle and OnClick all read it, so
    /// they need SetData to have run first.
    /// </summary>
    private CharmDataComponent.GiftRecordInfo m_tempData;

    private HeadIconItem m_hItem;

    // Use this for initialization
    void Awake() {
        m_imageIcon = transform.Find("HeadIcon").GetComponent<Image>();
        m_textName = transform.Find("Name").GetComponent<Text>();
        m_imageGift = transform.Find("Gift").GetComponent<Image>();
        m_textGiftCount = transform.Find("Count").GetComponent<Text>();
        m_textGiftTime = transform.Find("Time").GetComponent<Text>();
        m_btnUp = transform.Find("Up").GetComponent<Button>();
        // Up closes the detail area, and the panel then calls CloseUp on this row to switch it
        // back to Down.
        m_btnUp.onClick.AddListener(() => { GiftRecordPanel.Instance().ClearDetailed(); });
        m_btnDown = transform.Find("Down").GetComponent<Button>();
        // The lambda reads m_tempData when clicked, so it passes whatever record SetData stored
        // last.
        m_btnDown.onClick.AddListener(()=>{ GiftRecordPanel.Instance().SetDetailed(this, m_tempData); });
        // Down stays hidden until ReCheckToggle finds that the record holds more than one gift.
        m_btnDown.gameObject.SetActive(false);
        m_btnPersonalInfo = transform.Find("ButtonInfo").GetComponent<Button>();
        m_btnPersonalInfo.onClick.AddListener(delegate() { OnClick(); });

        if (m_hItem == null)
        {
            // The head-icon item is created as a child of the icon image's transform.
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_imageIcon.transform);
        }


    }

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only the first entry of m_listGifts is shown in the row. Rows with more gifts get a Down
    /// button, so the panel can list the rest in its detail block.
    /// </summary>
    public void SetData(CharmDataComponent.GiftRecordInfo recordInfo) {
        m_tempData = recordInfo;

        m_hItem.SetData(recordInfo.m_lPlayerID, (short)recordInfo.m_nIcon);

        // A custom head is fetched per player through PhotoLoadMgr. Any other icon id is looked up
        // in the head-icon table and loaded from the icon bundle.
        if(recordInfo.m_nIcon == GameDefine.CustomHeadIcon) {
            PhotoLoadMgr.Instance().LoadCustomHead(recordInfo.m_lPlayerID, (strName, tex) => {
                if (tex != null) {
                    m_imageIcon.sprite = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                }
            });
        }
        else {
            // 设置头像
            Protoheadicon protoIcon = Singleton<ProtoManager>.instance.ProtoHeadIconTable.get((int)recordInfo.m_nIcon);
            if (protoIcon != null) {
                ResLoadMgr.Instance().LoadRes(protoIcon.sprite, BundleResType.BundleResType_Icon, LoadHeadOK);
            }
        }
        //设置名字
        m_textName.text = recordInfo.m_strName;
        // 礼物个数
        m_textGiftCount.text = recordInfo.m_listGifts[0].m_nGiftCount.ToString();
        // 时间
        m_textGiftTime.text = GameDefine.GetDateTime(recordInfo.m_giftTime);
        // 礼物图片
        Protogift protoGift = Singleton<ProtoManager>.instance.ProtoGiftMgr.get(recordInfo.m_listGifts[0].m_nGiftID);
        if (protoGift != null) {
            ResLoadMgr.Instance().LoadRes(protoGift.picture, BundleResType.BundleResType_Icon, LoadGiftImageOk);
        }

        // 修正按钮
        ReCheckToggle();
    }

    private void SetNoneButton() {
        m_btnUp.gameObject.SetActive(false);
        m_btnDown.gameObject.SetActive(false);
    }

    private void SetUpVisible() {
        m_btnUp.gameObject.SetActive(true);
        m_btnDown.gameObject.SetActive(false);
    }

    private void SetDownVisible() {
        m_btnUp.gameObject.SetActive(false);
        m_btnDown.gameObject.SetActive(true);
    }

    /// <summary>
    /// Chooses one of three button states. With one gift or fewer, neither button shows. With more,
    /// Up shows if this row is the panel's current detail owner, and Down shows otherwise. For
    /// example, a 3-gift record whose row is m_currentShowRecordNode gets Up.
    /// </summary>
    public void ReCheckToggle() {
        if (m_tempData.m_listGifts.Count <= 1) {
            SetNoneButton();
        } else {
            if (GiftRecordPanel.Instance().m_currentShowRecordNode == this) {
                SetUpVisible();
            }
            else {
                SetDownVisible();
            }
        }
    }

    /// <summary>
    /// The panel calls this when its detail closes. Only rows with more than one gift can open the
    /// detail, so showing Down here matches ReCheckToggle.
    /// </summary>
    public void CloseUp() {
        SetDownVisible();
    }

    /// <summary>
    /// Load callback for the head icon. A result that is not a texture is ignored, so the earlier
    /// sprite stays.
    /// </summary>
    private void LoadHeadOK(BundleRes br) {
        Texture2D tex2d = br.m_resObj as Texture2D;
        if (tex2d == null) {
            return;
        }
        m_imageIcon.sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f));
    }

    private void LoadGiftImageOk(BundleRes br) {
        Texture2D tex2d = br.m_resObj as Texture2D;
        if (tex2d == null) {
            return;
        }
        m_imageGift.sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// A player id of 0 does nothing. The local player's id opens their own account page, and any
    /// other id sends a view-role request. In both cases the record panel then closes.
    /// </summary>
    void OnClick() {        
        if(m_tempData.m_lPlayerID != 0) {
            if(m_tempData.m_lPlayerID == AccountInfoMgr.Instance().PlayerID) {
                AccountInfoPanel.Instance().SetEnable(true, PageTab.PageTab_Person);
            }else {
                ServerMsgMgr.Instance().RequestViewRole(m_tempData.m_lPlayerID);
            }
            GiftRecordPanel.Instance().SetEnable(false);
        }
    }

}
