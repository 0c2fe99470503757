/*
 * A selectable head-icon cell in a grid. SetData stores the id and sprite name, places the cell in
 * a three-column layout and refreshes it. The refresh loads the icon texture asynchronously and,
 * when its index argument is 2, shows VIP or SVIP marks taken from the frame's charge ids.
 * Selection is a Toggle whose changes are forwarded with the cell's id through
 * m_eventSelectChange. SetGroup joins a ToggleGroup, which keeps at most one cell in the group on.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadContainer : MonoBehaviour {
    public delegate void EventSelectChange(int nID, bool bSelect);

    public EventSelectChange m_eventSelectChange;

    public delegate void EventDecorateFrame(int nID);
    public EventDecorateFrame m_eventSelectDecorateFrame;


    Image m_imgIcon;
    Toggle m_togSelf;
    Text m_textVipMark;
	Text m_textSvipMark;

    string m_strSprite;
    int m_nID;
	float m_fWidth;
	float m_fHeight;
	/// <summary>
	/// Horizontal inset added to every column's x position in SetData.
	/// </summary>
	float m_offsetX=20f;
	
    void Awake ()
    {
        m_imgIcon = transform.Find("Background/Icon").GetComponent<Image>();
        m_textVipMark = transform.Find("Background/VipMark").GetComponent<Text>();
		m_textSvipMark = transform.Find("Background/SvipMark").GetComponent<Text>();
		m_textVipMark.gameObject.SetActive(false);
		m_textSvipMark.gameObject.SetActive(false);

        m_togSelf = gameObject.GetComponent<Toggle>();
        m_togSelf.onValueChanged.AddListener(OnSelected);

        RectTransform rect = transform.GetComponent<RectTransform>();
        m_fWidth = rect.rect.width;
        // Size is read only here, so the RectTransform must already have its final size when Awake
        // runs; SetData spaces the cells by this size.
        m_fHeight = rect.rect.height;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }

    public void SetSelect(bool bSelect)
    {
        if (m_togSelf.isOn != bSelect)
        {
            // Assigning isOn raises onValueChanged, so a programmatic selection also reaches
            // OnSelected and the listener.
            m_togSelf.isOn = bSelect;
        }
    }

    public bool IsSelected()
    {
        return m_togSelf.isOn;
    }

    //bSelected只有在当前toggle处于选中状态下才会为true
    void OnSelected(bool bSelected)
    {
        if (m_eventSelectChange != null)
        {
            m_eventSelectChange(m_nID, bSelected);
        }
    }

    public void SetData(int nID, string strSprite, int nIndex,int id)
    {
        m_nID = nID;
        m_strSprite = strSprite;
        // Three columns with 50 units of spacing. For nIndex 4: column 4 % 3 = 1 and row 4 / 3 =
        // 1, giving x = width + 50 + 20 and y = -(height + 50).
        transform.localPosition = new Vector3((m_fWidth + 50) * (nIndex % 3) + m_offsetX, -(m_fHeight + 50) * (nIndex / 3), 0);
        Refresh(id);
    }

    void Refresh(int index)
    {
        // An empty sprite name returns before any change, leaving the marks and the icon as they
        // were.
        if (m_strSprite == string.Empty)
        {
            return;
        }
        // Only a value of 2 looks up the head-frame table, with the stored nID as the key; any
        // other value hides both marks.
        if (index == 2)
        {
            Protoheadframe stProto = Singleton<ProtoManager>.instance.ProtoHeadFrameTable.get(m_nID);
            if (stProto != null)
            {
                bool vip = MonthCardMark(stProto, 7);
                bool svip = MonthCardMark(stProto, 8);
                // Charge ids 7 and 8 together show the VIP mark, 8 alone shows the SVIP mark, and
                // any other combination hides both.
                if (vip && svip)
                {
                    m_textVipMark.gameObject.SetActive(true);
                }
                else if (svip)
                {
                    m_textSvipMark.gameObject.SetActive(true);
                }
                else
                {
                    m_textVipMark.gameObject.SetActive(false);
					m_textSvipMark.gameObject.SetActive(false);
                }
            }
        }
		else
        {
            m_textVipMark.gameObject.SetActive(false);
			m_textSvipMark.gameObject.SetActive(false);
		}

        // The sprite is built when the loader's callback runs; a result that is not a Texture2D
        // leaves the current icon in place.
        ResLoadMgr.Instance().LoadRes(m_strSprite, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }

            m_imgIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });
    }

    bool MonthCardMark(Protoheadframe frameData, int chargeId)
    {
        // Linear scan of the frame's charge id list; an empty list returns false.
        for (int i = 0; i < frameData.chargeid.Count; i++)
        {
            if (frameData.chargeid[i] == chargeId)
            {
                return true;
            }
        }

        return false;
    }

    public void SetGroup(ToggleGroup tg)
    {
        m_togSelf.group = tg;
    }
}
