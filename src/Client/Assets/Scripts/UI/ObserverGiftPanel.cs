/*
 * Gift-giving popup that lists every gift definition as a row of nodes and shows the player's
 * money, gold and token totals. Start builds the nodes once from the gift table, keyed by gift id.
 * SetEnable opens the popup under a given parent for a target player, sends the server begin and
 * end gift messages and ties the money labels to the account's change event. ReceiveGive plays a
 * gift's effect on its node, and clicking the panel's own background closes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ObserverGiftPanel : MonoBehaviour, IPointerClickHandler
{

    /// <summary>
    /// Set in Awake, so the most recently awakened panel is the one Instance returns.
    /// </summary>
    static ObserverGiftPanel m_instace = null;
    UnityEngine.UI.Text m_textMoney = null;
    UnityEngine.UI.Text m_textGold = null;
    UnityEngine.UI.Text m_textToken = null;

    UnityEngine.Object m_objectGiftSingleNode;

    UnityEngine.UI.ScrollRect m_scroll = null;

    UnityEngine.RectTransform m_tfContent = null;
    ulong m_playerID = 0;


    /// <summary>
    /// Filled in Start from the gift table; ReceiveGive ignores ids missing here.
    /// </summary>
    Dictionary<int, GiftSingleNode> m_dicGifts = new Dictionary<int, GiftSingleNode>();
    /// <summary>
    /// Horizontal spacing per gift node; five gifts give a content width of 1000 and node x
    /// positions 100, 300, 500, 700, 900.
    /// </summary>
    static float m_fSingleNodeWidth = 200f;
    static float m_fSingleNodePosY = -256f;
    static int m_nScrollOnceMove = 6;

    bool m_bGoldFirst = true;


    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        // Only a hit on this object itself closes the panel, so clicks that land on child buttons
        // or nodes do not.
        if (eventData.pointerCurrentRaycast.gameObject == this.gameObject)
        {
            SetEnable(false, null, 0);
        }
    }

    static public ObserverGiftPanel Instance()
    {
        return m_instace;
    }

    public ulong ToPlayerID
    {
        get { return m_playerID; }
        set { m_playerID = value;  }
    }

    void Awake()
    {
        m_instace = this;
        m_scroll = this.transform.Find("GiftView").GetComponent<UnityEngine.UI.ScrollRect>();
        m_tfContent = this.transform.Find("GiftView/Viewport/Content").GetComponent<UnityEngine.RectTransform>();

        m_objectGiftSingleNode = Resources.Load("UI/GiftSingleNode");

        UnityEngine.UI.Button btnLeft = this.transform.Find("left").GetComponent<UnityEngine.UI.Button>();
        btnLeft.onClick.AddListener(OnClickLeft);
        btnLeft.gameObject.SetActive(false);

        UnityEngine.UI.Button btnRight = this.transform.Find("right").GetComponent<UnityEngine.UI.Button>();
        btnRight.onClick.AddListener(OnClickRight);
        btnRight.gameObject.SetActive(false);


        m_textMoney = this.transform.Find("MoneyInfo/Money/Text").GetComponent<Text>();
        m_textGold = this.transform.Find("MoneyInfo/Gold/Text").GetComponent<Text>();
        m_textToken = this.transform.Find("MoneyInfo/Token/Text").GetComponent<Text>();
    }

    // Use this for initialization
    void Start()
    {
        Dictionary<int, Protogift> dicGifts = Singleton<ProtoManager>.instance.ProtoGiftMgr.get();
        m_tfContent.sizeDelta = new Vector2(m_fSingleNodeWidth * dicGifts.Count, m_tfContent.sizeDelta.y);
        int ncount = 0;
        foreach (var v in dicGifts)
        {
            GameObject objNode = UnityEngine.Object.Instantiate(m_objectGiftSingleNode) as UnityEngine.GameObject;
            objNode.transform.SetParent(m_tfContent);
            RectTransform tf = objNode.GetComponent<RectTransform>();
            // The half-slot offset centres node ncount in its slot: index 2 sits at x = 200 * 2.5
            // = 500.
            tf.anchoredPosition = new Vector2(m_fSingleNodeWidth * (ncount + 0.5f), 0);

            objNode.transform.localScale = Vector3.one;
            objNode.transform.localRotation = Quaternion.identity;
            GiftSingleNode giftNode = objNode.GetComponent<GiftSingleNode>();
            giftNode.SetData(v.Value);
            m_dicGifts.Add(v.Key, giftNode);

            ++ncount;
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    public void ReceiveGive(Int32 giftID)
    {
        if (m_dicGifts.ContainsKey(giftID))
        {
            Protogift pGift = Singleton<ProtoManager>.instance.ProtoGiftMgr.get(giftID);
            UIEffectMgr.Instance().AddEffect(pGift.effectid,
                m_dicGifts[giftID].transform, Vector3.one, Vector3.zero, null);
        }
    }

    void OnClickLeft()
    {
    }

    void OnClickRight()
    {
    }

    public void SetEnable(bool bEnable, Transform target, ulong playerID)
    {
        // The id is stored on both open and close; the background click closes with 0.
        ToPlayerID = playerID;
        this.gameObject.SetActive(bEnable);
        if (bEnable)
        {
            this.transform.SetParent(target);
            ServerMsgMgr.Instance().SendBeforeSendGift();
            // Each opening adds one subscription and each closing removes one, so opens and closes
            // need to alternate to keep a single handler.
            AccountInfoMgr.Instance().m_eventMoneyChange += this.RefreshMoney;
            // Fills the labels right away instead of waiting for the next money change.
            RefreshMoney();
        }
        else
        {
            ServerMsgMgr.Instance().SendEndSendGift();
            AccountInfoMgr.Instance().m_eventMoneyChange -= this.RefreshMoney;
        }

    }

    public bool IsEnable()
    {
        return gameObject.activeSelf;
    }

    void RefreshMoney()
    {
        m_textMoney.text = AccountInfoMgr.Instance().Money.ToString();
        m_textGold.text = AccountInfoMgr.Instance().Gold.ToString();
        m_textToken.text = AccountInfoMgr.Instance().Token.ToString();
    }
}
