/*
 * Shows a ranking of up to ten players by friendly value toward the local player, for this week or
 * last week, alongside the player's own charm total. The two toggles choose the list type through
 * CurrentCharmListType, which asks the charm component for data. The panel then redraws in
 * RefreshUI when the component raises m_eventCharmFriendly for the type being shown. Clicking a
 * row's head icon requests that player's role view, using the player IDs recorded during the last
 * redraw.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using msg_class;

public class PersonCharmPanel : MonoBehaviour {

    static PersonCharmPanel m_instance;
    /// <summary>
    /// Number of row objects, CharmSingleData0 to CharmSingleData9; every per-row list is built
    /// with exactly this many entries.
    /// </summary>
    static int m_nCharmShowCount = 10;

    Text m_textCharmValue;

    Toggle m_toggleWeekList;
    Toggle m_toggleSumList;

    List<Transform> m_tfDataGrid;
    List<Slider> m_listValues;
    List<Text> m_listValuesText;
    List<Image> m_listHeadIcons;
    List<Text> m_listNames;

    Transform m_tfNone;

    eCharmListType m_eCurrentCharmListType;

    List<ulong> m_listPlayerID;

    List<HeadIconItem> m_listHeadItems;

    /// <summary>
    /// The setter requests data only when the type actually changes, so re-selecting the same
    /// toggle sends no request.
    /// </summary>
    eCharmListType CurrentCharmListType
    {
        get { return m_eCurrentCharmListType; }
        set
        {
            if (m_eCurrentCharmListType != value)
            {
                m_eCurrentCharmListType = value;
                AccountInfoMgr.Instance().GetCharmDataComponent().GetCharmData(m_eCurrentCharmListType);
            }
        }
    }

    public PersonCharmPanel() { }

    public static PersonCharmPanel Instance()
    {
        return m_instance;
    }

	void Awake () 
    {
        m_instance = this;
        m_textCharmValue = transform.Find("TitleBK/CharmValue").GetComponent<Text>();
        Button buttCharmDetail = transform.Find("TitleBK/CharmDetails").GetComponent<Button>();
        buttCharmDetail.onClick.AddListener(OnClickCharmDetail);

        m_tfDataGrid = new List<Transform>();
        m_toggleWeekList = transform.Find("InfoBK/Weak").GetComponent<Toggle>();
        m_toggleWeekList.onValueChanged.AddListener(WeekListValueChanged);
        m_toggleSumList = transform.Find("InfoBK/Sum").GetComponent<Toggle>();
        m_toggleSumList.onValueChanged.AddListener(LastWeekListValueChanged);

        m_listValues = new List<Slider>();
        m_listValuesText = new List<Text>();
        m_listHeadIcons = new List<Image>();
        m_listNames = new List<Text>();
        m_listPlayerID = new List<ulong>();
        m_listHeadItems = new List<HeadIconItem>();
        for (Int32 i = 0; i < m_nCharmShowCount; ++i)
        {
            Transform tfItem = transform.Find("DataGrid/CharmSingleData" + i.ToString());
            m_tfDataGrid.Add(tfItem);
            tfItem.gameObject.SetActive(false);
            Slider slider = tfItem.Find("Value").GetComponent<Slider>();
            m_listValues.Add(slider);
            Text textValue = tfItem.Find("CharmN").GetComponent<Text>();
            m_listValuesText.Add(textValue);
            Image imgHead = tfItem.Find("HeadIcon").GetComponent<Image>();
            m_listHeadIcons.Add(imgHead);
            Text textName = tfItem.Find("Name").GetComponent<Text>();
            m_listNames.Add(textName);
            // A per-iteration copy: the lambda captures nIndex, so each button reports its own row
            // rather than the loop's final value.
            int nIndex = i;
            Button btnIcon = tfItem.Find("HeadIcon").GetComponent<Button>();
            btnIcon.onClick.AddListener(() =>
            {
                OnClickHeadIcon(nIndex);
            });
            // Head icon items start as null placeholders and are created on first use in
            // RefreshUI.
            m_listHeadItems.Add(null);
        }

        m_toggleWeekList.isOn = true;
        m_toggleSumList.isOn = false;


        m_tfNone = transform.Find("none");
        m_tfNone.gameObject.SetActive(false);


        // Unsubscribed in OnDestroy; while the panel is hidden, CharmFriendlyChange ignores
        // events.
        AccountInfoMgr.Instance().GetCharmDataComponent().m_eventCharmFriendly += CharmFriendlyChange;
    }

    void OnDestroy()
    {
        AccountInfoMgr.Instance().GetCharmDataComponent().m_eventCharmFriendly -= CharmFriendlyChange;
    }

    void Start () 
    {
        
	}

    void WeekListValueChanged(bool b)
    {
        // Only the toggle being switched on acts, so the other toggle switching off sends no
        // request.
        if(b)
        {
            CurrentCharmListType = eCharmListType.eCharmListType_ThisWeek;
        }
    }


    void LastWeekListValueChanged(bool b)
    {
        if(b)
        {
            CurrentCharmListType = eCharmListType.eCharmListType_LastWeek;
        }
    }

	void Update () 
    {
	
	}

    void OnClickCharmDetail()
    {
        GiftRecordPanel.Instance().SetEnable(true);
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            _initOpen();
        }
    }

    void _initOpen()
    {
        // The field is written directly, not through the setter, and then fetched explicitly, so
        // opening always refetches. Because the field already holds ThisWeek when the toggles are
        // set, any setter call they trigger does nothing.
        m_eCurrentCharmListType = eCharmListType.eCharmListType_ThisWeek;
        m_toggleWeekList.isOn = true;
        m_toggleSumList.isOn = false;
        AccountInfoMgr.Instance().GetCharmDataComponent().GetCharmData(m_eCurrentCharmListType);
    }

    bool IsEnable()
    {
        return gameObject.activeSelf;
    }

    void RefreshUI()
    {
        // Player IDs are rebuilt in row order so that OnClickHeadIcon's index matches the
        // displayed row.
        m_listPlayerID.Clear();
        List<CharmDataComponent.CharmFriendly> listCharmFri = AccountInfoMgr.Instance().GetCharmDataComponent().GetCharmFriendly(m_eCurrentCharmListType);

        // With no data for this type, only the charm text is reset to 0 and the rows are left as
        // they were.
        if (null == listCharmFri)
        {
            m_textCharmValue.text = "0";
            return;
        }


        if (listCharmFri.Count == 0)
        {
            for (Int32 i = 0; i < m_nCharmShowCount; ++i)
            {
                m_tfDataGrid[i].gameObject.SetActive(false);
            }

            m_textCharmValue.text = AccountInfoMgr.Instance().GetCharmDataComponent().Charm.ToString();


            m_tfNone.gameObject.SetActive(true);
            return;
        }
        m_tfNone.gameObject.SetActive(false);

        m_textCharmValue.text = AccountInfoMgr.Instance().GetCharmDataComponent().Charm.ToString();

        // The first entry's value is the scale maximum: with a first value of 200, a row with 50
        // gets a slider value of 0.25.
        UInt32 nMax = listCharmFri[0].m_nFriendly;
        for (Int32 i = 0; i < listCharmFri.Count; ++i)
        {
            m_tfDataGrid[i].gameObject.SetActive(true);
            m_listNames[i].text = listCharmFri[i].m_strName;
            m_listValues[i].value = ((float)listCharmFri[i].m_nFriendly) / nMax;
            m_listValuesText[i].text = listCharmFri[i].m_nFriendly.ToString();
            Int32 nCurrent = i;

            // Head icon items are created lazily under the row's icon image and then reused on
            // later redraws.
            if (m_listHeadItems[nCurrent] == null)
            {
                m_listHeadItems[nCurrent] = HeadIconMgr.Instance.NewHeadIconItem(m_listHeadIcons[nCurrent].transform);
            }
            m_listHeadItems[nCurrent].SetData(listCharmFri[i].m_lPlayerID, (short)listCharmFri[i].m_nIcon);

            m_listPlayerID.Add(listCharmFri[i].m_lPlayerID);
        }
        // Rows past the list length are hidden.
        for (Int32 i = listCharmFri.Count; i < m_nCharmShowCount; ++i)
        {
            m_tfDataGrid[i].gameObject.SetActive(false);
        }
    }

    void CharmFriendlyChange(ulong playerID, eCharmListType type)
    {
        // Updates for a hidden panel or for the other list type are ignored.
        if (IsEnable() && type == m_eCurrentCharmListType)
        {
            RefreshUI();
        }
    }

    /////头像下载后的处理
    void HeadIconLoad(BundleRes br)
    {
        Texture2D aa = br.m_resObj as Texture2D;
        if (aa == null)
            return;
        // Turns the loaded texture into a full-size sprite with a centred pivot.
        Sprite newSp = Sprite.Create(aa, new Rect(0, 0, aa.width, aa.height), new Vector2(0.5f, 0.5f)); ;
        
        for (Int32 i = 0; i < m_listHeadIcons.Count; ++i)
        {
            // Every head icon whose object name appears in the resource name gets the sprite.
            if (br.m_strResName.Contains(m_listHeadIcons[i].gameObject.name))
            {
                m_listHeadIcons[i].sprite = newSp;
            }
        }
    }

    void OnClickHeadIcon(Int32 nIndex)
    {
        // Clicks on rows without a recorded player ID are ignored.
        if (nIndex < 0 || nIndex >= m_listPlayerID.Count)
            return;
        ServerMsgMgr.Instance().RequestViewRole(m_listPlayerID[nIndex]);
    }
}
