/*
 * Gold shop panel. Each time it opens, it lists the charge entries with reward_days 0, sorted by
 * sortid, reusing item objects cloned from a hidden template. The item objects and m_listChargeID
 * grow together by index, and each item's button buys whatever charge id is stored at its index.
 * The gold text updates on money-change events only while the panel is active. Buy asks the server
 * for an order and shows QueryWaitPanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 购买金币界面: 列出充值表中的金币档位, 点击后向服务器申请订单
/// </summary>
public class BuyGoldPanel : UIPanel
{
    /// <summary>
    /// Vertical spacing between items, also used to size the scroll content.
    /// </summary>
    private const float ITEM_HEIGHT = 160f;

    private static BuyGoldPanel m_instance;

    Text m_textGold;
    Transform m_tfParent;
    Transform m_tfTemplete;
    /// <summary>
    /// Parallel lists: index i holds the item object and the charge id its button buys.
    /// </summary>
    List<Transform> m_listItem = new List<Transform>();
    List<int> m_listChargeID = new List<int>();

    public static BuyGoldPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textGold = transform.Find("Gold/Text").GetComponent<Text>();

        m_tfParent = transform.Find("Scroll View/Viewport/Content");
        m_tfTemplete = m_tfParent.Find("ChargeItem");
        // The template is hidden; only its clones are shown.
        m_tfTemplete.gameObject.SetActive(false);

        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            Refresh();
        }
    }

    void OnEnable()
    {
        AccountInfoMgr.Instance().m_eventMoneyChange += RefreshGold;
    }

    void OnDisable()
    {
        AccountInfoMgr.Instance().m_eventMoneyChange -= RefreshGold;
    }

    void RefreshGold()
    {
        m_textGold.text = AccountInfoMgr.Instance().Gold.ToString();
    }

    void Refresh()
    {
        RefreshGold();

        //月卡在月卡界面购买, 这里只列金币档位
        List<Protocharge> listCharge = new List<Protocharge>();
        foreach (KeyValuePair<int, Protocharge> kv in Singleton<ProtoManager>.instance.ProtoChargeTable.get())
        {
            // Only entries with reward_days 0 are listed here.
            if (kv.Value.reward_days == 0)
            {
                listCharge.Add(kv.Value);
            }
        }
        listCharge.Sort((Protocharge a, Protocharge b) => { return a.sortid.CompareTo(b.sortid); });

        // Hides every pooled item first, so items beyond the current list stay hidden.
        for (int i = 0; i < m_listItem.Count; i++)
        {
            m_listItem[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < listCharge.Count; i++)
        {
            // Both lists grow together, keeping the same indexes for the button closures.
            if (i >= m_listItem.Count)
            {
                m_listItem.Add(NewItem(i));
                m_listChargeID.Add(0);
            }
            // Reused items are given the current id, so an old button buys the entry now shown in
            // its slot.
            m_listChargeID[i] = listCharge[i].id;
            SetItemData(m_listItem[i], listCharge[i]);
        }

        RectTransform rect = m_tfParent.GetComponent<RectTransform>();
        Vector2 size = rect.sizeDelta;
        // The content height matches the item count. For example, 5 entries give 800.
        size.y = listCharge.Count * ITEM_HEIGHT;
        rect.sizeDelta = size;
    }

    Transform NewItem(int nIndex)
    {
        GameObject go = GameObject.Instantiate(m_tfTemplete.gameObject) as GameObject;
        go.transform.SetParent(m_tfParent);
        go.transform.localScale = Vector3.one;
        // An item's position is fixed when it is created at index nIndex; later refreshes only
        // change its contents.
        go.transform.localPosition = new Vector3(0, -ITEM_HEIGHT * nIndex, 0);
        Button btn = go.transform.Find("Button").GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            // nIndex is a parameter, so each closure keeps its own index and reads the id stored
            // there at click time.
            Buy(m_listChargeID[nIndex]);
        });
        return go.transform;
    }

    void SetItemData(Transform tfItem, Protocharge charge)
    {
        tfItem.gameObject.SetActive(true);
        tfItem.Find("Gold").GetComponent<Text>().text = charge.gold.ToString();
        tfItem.Find("Gift").GetComponent<Text>().text = charge.gift_gold.ToString();
        tfItem.Find("Describe").GetComponent<Text>().text = charge.describe;
        tfItem.Find("Price").GetComponent<Text>().text = "¥" + charge.sell_rmb;

        Image imgIcon = tfItem.Find("Icon").GetComponent<Image>();
        ResLoadMgr.Instance().LoadRes(charge.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }
            imgIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });
    }

    void Buy(int nChargeID)
    {
        // The payment type is set only when SelfPackage is false, and comes from the channel id.
        if (ThirdInterFace.Instance().SelfPackage == false)
        {
            AccountInfoMgr.Instance().PaymentType = GameDefine.GetChannelPayType(ThirdInterFace.Instance().GetChannelID());
        }
        ServerMsgMgr.Instance().RequestOrderID((ushort)nChargeID);
        // The wait panel is shown as soon as the request is sent; it is closed elsewhere when a
        // result arrives.
        QueryWaitPanel.Instance().SetEnable(true);
    }
}
