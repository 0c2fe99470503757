/*
 * Horizontal strip of gift tiles used to give gifts to a player; clicking its own background
 * closes it. Start builds one GiftSingleNode per entry in the gift table, 200 units apart and
 * keyed by gift id, so ReceiveGive can play a gift's effect on its tile. SetEnable stores the
 * target player that the tiles read, toggles this panel together with the money panel, and
 * reparents it under target on open. It also tells the server when gifting starts or ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class GiveGiftPanel : MonoBehaviour, IPointerClickHandler
{
    private static GiveGiftPanel m_instace;
    private UnityEngine.Object m_objectGiftSingleNode;
    private static float m_fSingleNodeWidth = 200;
    private static float m_fSingleNodePosY = -256;
    private static int m_nScrollOnceMove = 6;

    private ScrollRect m_scroll;
    private RectTransform m_tfContent;
    private ScrollRectSlowMove m_scrollRectSlowMove;

    /// <summary>
    /// Tiles keyed by gift id, filled in Start.
    /// </summary>
    private Dictionary<int, GiftSingleNode> m_dicGifts = new Dictionary<int, GiftSingleNode>();

    private ulong m_playerID;

    bool m_bGoldFirst = true;

    /// <summary>
    /// pointerCurrentRaycast.gameObject is the object under the pointer, so clicks landing on a
    /// child are ignored here. Closing passes a null target and player 0.
    /// </summary>
    void IPointerClickHandler.OnPointerClick(PointerEventData eventData) {
        if (eventData.pointerCurrentRaycast.gameObject == gameObject) {
            SetEnable(false, null, 0);
        }
    }

    public static GiveGiftPanel Instance()
    {
        return m_instace;
    }

    public ulong ToPlayerID
    {
        get { return m_playerID; }
        set { m_playerID = value; }

    }
    // Use this for initialization
    void Awake()
    {
        m_instace = this;
        m_scroll = transform.Find("GiftView").GetComponent<ScrollRect>();
        m_tfContent = transform.Find("GiftView/Viewport/Content").GetComponent<RectTransform>();
        m_objectGiftSingleNode = Resources.Load("UI/GiftSingleNode");

        Button btnLeft = transform.Find("left").GetComponent<Button>();
        btnLeft.onClick.AddListener(OnClickLeft);
        btnLeft.gameObject.SetActive(false);

        Button btnRight = transform.Find("right").GetComponent<Button>();
        btnRight.onClick.AddListener(OnClickRight);

        btnRight.gameObject.SetActive(false);

    }

    void Start () {
        Dictionary<int, Protogift> prodic = Singleton<ProtoManager>.instance.ProtoGiftMgr.get();
        // Content width is 200 per gift; for example, 10 gifts gives 2000.
        m_tfContent.sizeDelta = new Vector2(m_fSingleNodeWidth * prodic.Count, m_tfContent.sizeDelta.y);

        int i = 0;
        GameObject objNode = null;
        foreach (KeyValuePair<int, Protogift> kvp in prodic)
        {
            objNode = Instantiate(m_objectGiftSingleNode) as GameObject;
            objNode.transform.SetParent(m_tfContent);

           RectTransform rt = objNode.GetComponent<RectTransform>();
            // Tile i is centred at 200*(i+0.5): 100, 300, 500, in the dictionary's enumeration
            // order.
            rt.anchoredPosition = new Vector2(m_fSingleNodeWidth * (i + 0.5f), 0);
    
            objNode.transform.localScale = Vector3.one;
            objNode.transform.localRotation = Quaternion.identity;


            GiftSingleNode gsn = objNode.GetComponent<GiftSingleNode>();
            gsn.SetData(kvp.Value);
            m_dicGifts.Add(kvp.Key, gsn);

            ++i;
        }
    }

	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// Plays the gift's effect on its tile; ids with no tile are skipped.
    /// </summary>
    public void ReceiveGive(int giftID) {
        if (m_dicGifts.ContainsKey(giftID)) {
            Protogift pgift = Singleton<ProtoManager>.instance.ProtoGiftMgr.get(giftID);
            UIEffectMgr.Instance().AddEffect(pgift.effectid, m_dicGifts[giftID].transform, Vector3.one, Vector3.zero, null);

        }
    }

    void OnClickLeft() {
    }

    void OnClickRight() {
    }

    /// <summary>
    /// ToPlayerID is overwritten on close as well, with whatever playerID is passed.
    /// </summary>
    public void SetEnable(bool bEnable, Transform target, ulong playerID) {
        ToPlayerID = playerID;
        gameObject.SetActive(bEnable);
        MoneyInfoPanel.Instance().SetEnable(bEnable);
        if (bEnable)
        {
            transform.SetParent(target);
            ServerMsgMgr.Instance().SendBeforeSendGift();
        }
        else {
            ServerMsgMgr.Instance().SendEndSendGift();
        }
    }

    public bool IsEnable() {
        // activeSelf reflects this object's own flag only, not whether a parent is inactive.
        return gameObject.activeSelf;
    }
}
