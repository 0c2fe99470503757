/*
 * Runs a mystery store. Opening the panel clears the red-dot flag and sends a SecretShop request,
 * and the goods arrive later through MysteryStoreMgr's m_eventRefreshMysteryGoods. Refresh sorts
 * the goods by shop id, rebuilds one MysteryGoodItem clone per good and updates the refresh-time
 * and refresh-price texts. A good's buy button calls back into the panel's OpenBuySurePanel, which
 * caches the shop id, price and currency. Depending on the balance, it shows a confirm dialog, a
 * charge dialog or a notice. Confirming sends SecretShopBuy, and buttons turn to the bought state
 * only when MysteryStoreMgr raises m_eventRefreshBuyState for that shop id.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;
using msg_class;
using System;

/// <summary>
/// Drives one good's row in the store grid: its item, price and buy-button state.
/// </summary>
public class MysteryGoodItem : MonoBehaviour
{
    ushort m_shopId;
    ushort m_uMoneyType;
    /// <summary>
    /// Holds the good's moneytype, which serves both as the item-table id for the price icon and as
    /// the currency checked by HaveEnoughMoney.
    /// </summary>
    ushort m_moneyIconId;
    ushort m_moneyAmount;
    string m_strGoodName;

    Button m_btnCharge;
    Image m_imgMoneyIcon;
    Text m_textMoneyAmount;
    Text m_textBuyText;
    UIItem m_UIItem;

    void Awake()
    {
        m_btnCharge = transform.Find("BtnBuy").GetComponent<Button>();
        m_btnCharge.onClick.AddListener(BuyGood);
        // Disabled until Refresh has checked the bought list.
        m_btnCharge.interactable = false;
        m_textBuyText = transform.Find("BtnBuy/Text").GetComponent<Text>();
        m_imgMoneyIcon = transform.Find("Money/MoneyIcon").GetComponent<Image>();
        m_textMoneyAmount = transform.Find("Money/Amount").GetComponent<Text>();
        m_UIItem = transform.Find("UIItem").transform.GetComponent<UIItem>();
        // Every live item listens, and each one ignores events for other shop ids.
        MysteryStoreMgr.Instance().m_eventRefreshBuyState += RefreshOneGoodBuyState;
    }

    void OnDestroy()
    {
        MysteryStoreMgr.Instance().m_eventRefreshBuyState -= RefreshOneGoodBuyState;
    }

    /// <summary>
    /// Null data leaves the row unchanged; otherwise the price, item, icon and button are filled
    /// from this entry.
    /// </summary>
    public void Refresh(msg_class.shopitems data, List<ushort> buyShopIds)
    {
        if (data == null)
        {
            return;
        }
        m_shopId = data.shopid;
        m_moneyIconId = data.moneytype;
        m_moneyAmount = data.moneynum;
        m_textMoneyAmount.text = data.moneynum.ToString();
        RefreshGood((int)data.itemid, (int)data.itemnum);
        LoadMoneyIcon(m_imgMoneyIcon, data.moneytype);

        RefreshBuyBtnState(buyShopIds);
    }

    void BuyGood()
    {
        // Sends the cached values to the panel, which decides which dialog, if any, to show.
        MysteryStorePanel.Instance().OpenBuySurePanel(m_shopId, m_moneyAmount, m_moneyIconId, m_strGoodName);
    }

    void RefreshGood(int nID, int goodNum)
    {
        Protoitem itemdata = ItemsMgr.Instance().GetItemData(nID);
        // The item name is cached for the "buy …?" line of the confirm dialog.
        m_strGoodName = itemdata.name;
        m_UIItem.SetItemData(goodNum, itemdata);
    }

    void LoadMoneyIcon(Image iconImage, int resIconId)
    {
        Protoitem protoItem = Singleton<ProtoManager>.instance.ProtoItemTable.get(resIconId);
        if (protoItem != null)
        {
            // The sprite is set only inside the callback; a missing item row or a result that
            // isn't a Texture2D leaves the old sprite.
            ResLoadMgr.Instance().LoadRes(protoItem.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D resTexture = br.m_resObj as Texture2D;
                if (resTexture == null)
                {
                    return;
                }
                // Uses the whole texture with a centered pivot.
                iconImage.sprite = Sprite.Create(resTexture, new Rect(0, 0, resTexture.width, resTexture.height), new Vector2(0.5f, 0.5f));
            });
            // The image is shown as soon as the load is requested, not when the sprite arrives.
            iconImage.gameObject.SetActive(true);
        }
    }

    void RefreshBuyBtnState(List<ushort> buyShopIds)
    {
        // A shop id in the bought list shows the bought label and locks the button; otherwise the
        // button is enabled for buying.
        if (buyShopIds.Contains(m_shopId))
        {
            m_textBuyText.text = "已购买";
            m_btnCharge.interactable = false;
        }
        else
        {
            m_textBuyText.text = "购买";
            m_btnCharge.interactable = true;
        }
    }

    /// <summary>
    /// Marks only the matching row as bought; this path never re-enables a button.
    /// </summary>
    void RefreshOneGoodBuyState(ushort shopId)
    {
        if (shopId == m_shopId)
        {
            m_textBuyText.text = "已购买";
            m_btnCharge.interactable = false;
        }
    }
}

/// <summary>
/// Panel that owns the goods grid, the refresh info and the buy and charge dialogs, reached by
/// items through Instance().
/// </summary>
public class MysteryStorePanel: UIPanel
{
    static MysteryStorePanel m_instance;

    Transform m_tfPGoods;
    RectTransform m_rectPGoods;
    GridLayoutGroup m_glg;
    GameObject m_goodItem;

    Image m_imgRefreshMoneyIcon;
    Text m_textTime;
    Text m_textRefreshMoney;
    Text m_textStoreExplain;

    Button m_btnClose;
    Button m_btnHandRefresh;

    /// <summary>
    /// Set when goods arrive while the panel is hidden and cleared when it is opened; read through
    /// NeedShowRedDot.
    /// </summary>
    bool m_bShowRedDot;

    #region 确认购买面板
    Transform m_tfBuySurePanel;
    Text m_textBuyInfo;
    Image m_imgMoneyIcon;
    Text m_textBuyGoodName;
    Button m_btnBuyConfirm;
    Button m_btnBuyCancel;
    #endregion

    #region 前去充值面板
    Transform m_tfChargeSurePanel;
    Text m_textMoneyName;
    Button m_btnCharge;
    Button m_btnChargeConfirm;
    #endregion

    #region 购买缓存
    /// <summary>
    /// Purchase cached by OpenBuySurePanel and used by HaveEnoughMoney and OnBuyConfirm.
    /// </summary>
    ushort m_uShopId;
    ushort m_uMoneyAmount;
    int m_moneyType;
    #endregion

    public static MysteryStorePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_btnClose = transform.Find("BackGround/ButtonClose").GetComponent<Button>();
        m_btnClose.onClick.AddListener(Close);
        m_textStoreExplain = transform.Find("BackGround/ImgExplain/Text").GetComponent<Text>();
        m_textTime = transform.Find("BackGround/Bottom/Time").GetComponent<Text>();
        m_btnHandRefresh = transform.Find("BackGround/Bottom/BtnRefresh").GetComponent<Button>();
        m_btnHandRefresh.onClick.AddListener(OnHandRefresh);
        m_imgRefreshMoneyIcon = transform.Find("BackGround/Bottom/BtnRefresh/Image").GetComponent<Image>();
        m_textRefreshMoney = transform.Find("BackGround/Bottom/BtnRefresh/Image/Text").GetComponent<Text>();
        m_tfPGoods = transform.Find("BackGround/Goods/ScrollView/Viewport/Content").transform;
        m_rectPGoods = m_tfPGoods.GetComponent<RectTransform>();
        m_glg = m_tfPGoods.GetComponent<GridLayoutGroup>();
        // The first child of the content is the item template; it stays hidden and is kept by
        // ClearItemParent.
        m_goodItem = m_tfPGoods.GetChild(0).gameObject;
        m_goodItem.gameObject.SetActive(false);

        m_tfBuySurePanel = transform.Find("BackGround/BuySurePanel");
        m_tfBuySurePanel.gameObject.SetActive(false);
        m_textBuyInfo = transform.Find("BackGround/BuySurePanel/BuyInfo").GetComponent<Text>();
        m_imgMoneyIcon = transform.Find("BackGround/BuySurePanel/BuyInfo/MoneyIcon").GetComponent<Image>();
        m_textBuyGoodName = transform.Find("BackGround/BuySurePanel/BuyInfo/MoneyIcon/Text").GetComponent<Text>();
        m_btnBuyConfirm = transform.Find("BackGround/BuySurePanel/BtnConfirm").GetComponent<Button>();
        m_btnBuyConfirm.onClick.AddListener(OnBuyConfirm);
        m_btnBuyCancel = transform.Find("BackGround/BuySurePanel/BtnCancel").GetComponent<Button>();
        m_btnBuyCancel.onClick.AddListener(OnBuyCancel);

        m_tfChargeSurePanel = transform.Find("BackGround/ChargePanel");
        m_tfChargeSurePanel.gameObject.SetActive(false);
        m_textMoneyName = transform.Find("BackGround/ChargePanel/BuyInfo").GetComponent<Text>();
        m_btnChargeConfirm = transform.Find("BackGround/ChargePanel/BtnConfirm").GetComponent<Button>();
        m_btnChargeConfirm.onClick.AddListener(OnChargeConfirm);
        m_btnCharge = transform.Find("BackGround/ChargePanel/BtnCharge").GetComponent<Button>();
        m_btnCharge.onClick.AddListener(OnCharge);
        // The subscription is made in Awake, so goods can arrive while the panel is hidden, which
        // is what raises the red dot.
        MysteryStoreMgr.Instance().m_eventRefreshMysteryGoods += Refresh;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (bEnable)
        {
            // Clears the stored MysteryLoginTime and the red dot before requesting fresh goods.
            AccountInfoMgr.Instance().MysteryLoginTime = string.Empty;
            m_bShowRedDot = false;
            ServerMsgMgr.Instance().SecretShop();
        }
    }

    void OnDestroy()
    {
        MysteryStoreMgr.Instance().m_eventRefreshMysteryGoods -= Refresh;
    }

    void Close()
    {
        SetEnable(false);
    }

    void Refresh(MysteryGoods data)
    {
        // Sorting by shopid keeps the grid order the same whatever order the goods arrive in.
        List<msg_class.shopitems> sortedShopData = data.ShopItems.OrderBy(a => a.shopid).ToList();
        // Open dialogs are closed because their cached purchase may refer to goods that have just
        // been replaced.
        m_tfBuySurePanel.transform.gameObject.SetActive(false);
        m_tfChargeSurePanel.transform.gameObject.SetActive(false);
        if (!transform.gameObject.activeSelf)
        {
            m_bShowRedDot = true;
        }
        RefreshText(data.NextRefreshTime, data.HandRefreshMoneyAmount);
        RefreshGoodItems(sortedShopData, data.BuyShopIds);
    }

    void OnHandRefresh()
    {
        ServerMsgMgr.Instance().RefreshShop();
    }

    void RefreshText(ushort nextRefreshTime, ushort handRefreshMoney)
    {
        string strCurDayFlag = string.Empty;
        // nextRefreshTime is treated as an hour of the local clock. For example, at 15h with a
        // value of 12 the next-day prefix is added, but at exactly 12h it is not.
        strCurDayFlag = DateTime.Now.Hour > nextRefreshTime ? "明日" : string.Empty;
        m_textTime.text = "下一次刷新时间：" + strCurDayFlag + nextRefreshTime.ToString() + "点整";
        m_textRefreshMoney.text = handRefreshMoney.ToString();
    }

    void RefreshGoodItems(List<msg_class.shopitems> itemsData, List<ushort> buyShopIds)
    {
        // Old clones are destroyed and a new one is made for every good on each refresh.
        ClearItemParent();
        for (int i = 0; i < itemsData.Count; i++)
        {
            GameObject itemObj = GameObject.Instantiate(m_goodItem);
            // The parent keeps world position here, so scale and local position are reset
            // explicitly below.
            itemObj.transform.SetParent(m_tfPGoods);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.gameObject.SetActive(true);
            itemObj.transform.gameObject.GetComponent<MysteryGoodItem>().Refresh(itemsData[i], buyShopIds);
        }
        float x = m_rectPGoods.sizeDelta.x;
        // Height is rows × (cell + spacing), with rows = ceil(count / constraintCount). For
        // example, 7 goods with 3 columns and a 200+10 cell give 3 × 210 = 630. The width is what
        // ClearItemParent left, which is 0.
        float y = (m_glg.cellSize.y + m_glg.spacing.y) * Mathf.Ceil((float)itemsData.Count / m_glg.constraintCount);
        m_rectPGoods.sizeDelta = new Vector2(x, y);
    }
 
    void LoadIconRes(Image iconImage, int resIconId)
    {
        Protoitem protoItem = Singleton<ProtoManager>.instance.ProtoItemTable.get(resIconId);
        if (protoItem != null)
        {
            ResLoadMgr.Instance().LoadRes(protoItem.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D resTexture = br.m_resObj as Texture2D;
                if (resTexture == null)
                {
                    return;
                }
                iconImage.sprite = Sprite.Create(resTexture, new Rect(0, 0, resTexture.width, resTexture.height), new Vector2(0.5f, 0.5f));
            });
            iconImage.gameObject.SetActive(true);
        }
    }

    public bool NeedShowRedDot()
    {
        return m_bShowRedDot;
    }

    void ClearItemParent()
    {
        // Starts at 1 so the template at index 0 survives.
        for (int i = 1; i < m_tfPGoods.childCount; i++)
        {
            Destroy(m_tfPGoods.transform.GetChild(i).gameObject);
        }
        m_rectPGoods.sizeDelta = new Vector2(0, 0);
    }

    public void OpenBuySurePanel(ushort shopId, ushort moneyAmount, int moneyIconId, string goodName)
    {
        m_uShopId = shopId;
        m_uMoneyAmount = moneyAmount;
        m_moneyType = moneyIconId;
        // The cached values must be set first, because HaveEnoughMoney reads them.
        if (HaveEnoughMoney())
        {
            m_textBuyInfo.text = "你确定花费  " + moneyAmount;
            LoadIconRes(m_imgMoneyIcon, moneyIconId);
            m_textBuyGoodName.text = "购买" + goodName + "？";
            m_tfBuySurePanel.gameObject.SetActive(true);
        }
        else
        {
            // Money type 2 without enough balance offers the charge dialog; any other type only
            // shows a notice.
            if (m_moneyType == 2)
            {
                m_tfChargeSurePanel.gameObject.SetActive(true);
            }
            else
            {
                NoticeMgr.Instance().Notice("货币不足");
                return;
            }
          
        }
    }

    public void OpenBuyChargePanel()
    {
        m_tfChargeSurePanel.gameObject.SetActive(true);
    }

    #region 购买相关
    void OnBuyConfirm()
    {
        // Only the request is sent; the bought state arrives later through m_eventRefreshBuyState.
        ServerMsgMgr.Instance().SecretShopBuy(m_uShopId);
        m_tfBuySurePanel.gameObject.SetActive(false);
    }

    void OnBuyCancel()
    {
        m_tfBuySurePanel.gameObject.SetActive(false);
    }
    #endregion

    void OnChargeConfirm()
    {
        m_tfChargeSurePanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens BuyGoldPanel and closes both the charge dialog and the store.
    /// </summary>
    void OnCharge()
    {
        BuyGoldPanel.Instance().SetEnable(true);
        m_tfChargeSurePanel.gameObject.SetActive(false);
        Close();
    }

    /// <summary>
    /// Compares the cached price with Money for Money_Money, with Gold for Money_Gold, and with
    /// Token for any other type.
    /// </summary>
    bool HaveEnoughMoney()
    {
        if (m_moneyType == (int)Money_E.Money_Money)
        {
            if (AccountInfoMgr.Instance().Money >= m_uMoneyAmount)
            {
                return true;
            }
        }
        else if (m_moneyType == (int)Money_E.Money_Gold)
        {
            if (AccountInfoMgr.Instance().Gold >= m_uMoneyAmount)
            {
                return true;
            }
        }
        else
        {
            if (AccountInfoMgr.Instance().Token >= m_uMoneyAmount)
            {
                return true;
            }
        }
        return false;
    }
}
