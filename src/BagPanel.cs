/*
 * Shows the player's items as a grid of UIItem tiles for one item category, plus a detail pane for
 * the selected tile. Awake caches the child widgets, loads the tile prefab and wires the page
 * buttons. Each page button stores a category in m_eTypeShow and calls RefreshBag. RefreshBag asks
 * ItemsMgr for an id-to-count map, clears the grid, spawns one tile per positive count and selects
 * the first tile. Each tile reports its selection through OnItemSelected, which deselects the
 * other tiles and fills the pane through RefreshItemInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class BagPanel : MonoBehaviour {

    /// <summary>
    /// Set by Awake to the most recently awakened panel; Instance() returns null until then.
    /// </summary>
    static BagPanel m_instance;
    Protoitem m_dataCurSelect;
    /// <summary>
    /// Category passed to ItemsMgr.GetItemsID; eItemType_Count is the starting value and the one
    /// ButtonPage0 restores.
    /// </summary>
    ItemType m_eTypeShow = ItemType.eItemType_Count;

    /// <summary>
    /// Tiles spawned by the latest RefreshBag, in grid order; OnItemSelected walks this list to
    /// deselect the others.
    /// </summary>
    List<UIItem> m_listCurShowItem = new List<UIItem>();

    Transform m_tfItemsArea;
    Image m_imgItemIcon;
    Text m_textItemName;
    Text m_textHaveCount;
    Text m_textDescribe;
    Text m_textPrice;

    Button m_btnScale;
    Button m_btnUse;

    /// <summary>
    /// Tile prefab loaded once in Awake and cloned by NewUIItem.
    /// </summary>
    UnityEngine.Object m_objItem;

    public static BagPanel Instance()
    {
        return m_instance;
    }
    void Awake()
	{
        m_instance = this;


        //道具区域
        m_tfItemsArea = transform.FindChild("Scroll View/Viewport/Content");
        m_objItem = Resources.Load("UI/UIItem");

        Button btnClose = transform.FindChild("ButtonReturn").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
            {
                this.SetEnable(false);
            }
        );

        Button btnPage0 = transform.FindChild("ButtonPage0").GetComponent<Button>();
        btnPage0.onClick.AddListener(() =>
        {
            m_eTypeShow = ItemType.eItemType_Count;
            RefreshBag();
        }
    );

        Button btnPage1 = transform.FindChild("ButtonPage1").GetComponent<Button>();
        btnPage1.onClick.AddListener(()=>
        {
            m_eTypeShow = ItemType.eItemType_Prop;
            RefreshBag();
        }
    );

        Button btnPage2 = transform.FindChild("ButtonPage2").GetComponent<Button>();
        btnPage2.onClick.AddListener(()=>
        {
            m_eTypeShow = ItemType.eItemType_Gift;
            RefreshBag();
        }
    );

        Button btnPage3 = transform.FindChild("ButtonPage3").GetComponent<Button>();
        btnPage3.onClick.AddListener(()=>
        {
            m_eTypeShow = ItemType.eItemType_Appearance;
            RefreshBag();
        }
    );

        Button btnPage4 = transform.FindChild("ButtonPage4").GetComponent<Button>();
        btnPage4.onClick.AddListener(()=>
        {
            m_eTypeShow = ItemType.eItemType_Temp;
            RefreshBag();
        }
    );


        m_imgItemIcon = transform.FindChild("Info/Icon").GetComponent<Image>();
        m_textItemName = transform.FindChild("Info/LabelName").GetComponent<Text>();
        m_textHaveCount = transform.FindChild("Info/LabelNum").GetComponent<Text>();
        m_textDescribe = transform.FindChild("Info/LabelInfo").GetComponent<Text>();
        m_textPrice = transform.FindChild("Info/LabelPrice").GetComponent<Text>();

        Button btnSell = transform.FindChild("Info/ButtonSale").GetComponent<Button>();
        btnSell.onClick.AddListener(()=>
        {
        }
    );

        Button btnUse = transform.FindChild("Info/ButtonUse").GetComponent<Button>();
        btnUse.onClick.AddListener(()=>
        {
        }
    );
	}
    public void SetEnable(bool bEnable)
    {
        // Disabling only hides the panel; the grid is rebuilt only when the panel is enabled.
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            RefreshBag();
        }
    }

    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }
	
	void Update () {
	
	}

    void ClearItemArea()
    {
        if (m_listCurShowItem.Count > 0)
        {
            for (int i = 0; i < m_listCurShowItem.Count; i++)
            {
                m_listCurShowItem[i].SetSelect(false);
            }
            m_listCurShowItem.Clear();
        }

        //清理道具区域
        if (m_tfItemsArea != null)
        {
            int nCount = m_tfItemsArea.childCount;
            // GameObject.Destroy takes effect at the end of the frame, so childCount does not
            // shrink while this loop runs.
            for (int i = nCount - 1; i >= 0; i-- )
            {
                Transform child = m_tfItemsArea.GetChild(i);
                GameObject.Destroy(child.gameObject);
            }
        }
    }
    void RefreshBag()
    {
        Dictionary<int, int> dicAllItems = ItemsMgr.Instance().GetItemsID(m_eTypeShow);
        // A null map leaves the current grid untouched, including tiles from the previous
        // category.
        if (dicAllItems == null)
        {
            return;
        }
        ClearItemArea();

        //根据当前背包数据 生成背包
        int nOffset = 0;
        foreach (KeyValuePair<int, int> kv in dicAllItems)
        {
            // Ids with a zero or negative count get no tile and do not use up a grid slot.
            if (kv.Value <= 0)
            {
                continue;
            }
            Protoitem itemData = ItemsMgr.Instance().GetItemData(kv.Key);

            UIItem item = NewUIItem();
            item.transform.SetParent(m_tfItemsArea);
            item.transform.localScale = Vector3.one;
            // Four tiles per row, 250 units apart; nOffset 5 gives column 5 % 4 = 1 and row 5 / 4
            // = 1, so the local position is (250, -250).
            item.transform.localPosition = new Vector3((nOffset % 4) * 250, (-1) * (nOffset / 4) * 250, 0);
            nOffset++;
            item.SetItemData(kv.Value, itemData);
            m_listCurShowItem.Add(item);
        }

        if (m_listCurShowItem.Count > 0)
        {
            // Only the first shown tile is selected; with no tiles nothing is selected and the
            // info pane keeps what it last showed.
            m_listCurShowItem[0].SetSelect(true);
        }
    }

    UIItem NewUIItem()
    {
        // Each call clones the prefab from Awake and attaches a fresh UIItem whose selection event
        // is routed to OnItemSelected.
        GameObject objNew = GameObject.Instantiate(m_objItem as GameObject);
        UIItem item = objNew.AddComponent<UIItem>();
        item.m_evnetSelected += OnItemSelected;
        return item;
    }

    void OnItemSelected(bool bOn, Protoitem data)
    {
        if (!bOn)
        {
            return;
        }
        for (int i = 0; i < m_listCurShowItem.Count; i++)
        {
            // Item ids are the dictionary keys in RefreshBag, so each id has one tile and matching
            // by id singles out the chosen one.
            if (m_listCurShowItem[i].GetData().id == data.id)
            {
                continue;
            }
            m_listCurShowItem[i].SetSelect(false);
        }

        m_dataCurSelect = data;

        RefreshItemInfo(data);
    }

    void RefreshItemInfo(Protoitem data)
    {
        
        //图标
        ResLoadMgr.Instance().LoadRes(data.icon, BundleResType.BundleResType_Icon, (BundleRes br) => 
        {
            // The icon arrives through this callback, possibly after the text fields below are
            // set; a result that is not a texture leaves the previous sprite.
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }
            m_imgItemIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
    );
        //拥有个数
        int nCount = ItemsMgr.Instance().GetItemCount(data.id);
        // The count is read fresh from ItemsMgr instead of reusing the tile's value.
        m_textHaveCount.text = nCount.ToString();
        //当前描述
        m_textDescribe.text = data.info;
        //道具名字
        m_textItemName.text = data.name;
        //价格
        m_textPrice.text = data.price.ToString();
    }
}
