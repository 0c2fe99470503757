/*
 * One tile in the give-gift strip. It shows a gift's picture, name, charm value, price and
 * currency icon, and it sends one of that gift when tapped. GiveGiftPanel creates a tile per gift
 * entry and calls SetData, which stores the gift id and starts two icon loads whose callbacks set
 * the sprites. A tap sends the gift through the observer message while observing, or otherwise to
 * GiveGiftPanel's current target player.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GiftSingleNode : MonoBehaviour
{
	private Image m_giftImage;
	private Text m_name;
	private Text m_charm;
	private Text m_textPrice;
	private Image m_imagePrice;
	private Transform m_tfHave;
	/// <summary>
	/// Gift id stored by SetData and sent on tap.
	/// </summary>
	private int m_nProtoKey;
	// Use this for initialization
	void Awake () {
		m_giftImage = transform.Find("Gift").GetComponent<Image>();
		Button btn = m_giftImage.GetComponent<Button>() ;
		btn.onClick.AddListener(OnClickGift);
		m_name = transform.Find("Gift/name").GetComponent<Text>();
		m_charm = transform.Find("Gift/charm").GetComponent<Text>();
		
		m_textPrice = transform.Find("Gift/oneprice").GetComponent<Text>();
		m_imagePrice = transform.Find("Gift/oneprice/Image").GetComponent<Image>();
		m_tfHave = transform.Find("Gift/have");
		// The "have" marker starts hidden, and nothing in this class shows it.
		m_tfHave.gameObject.SetActive(false);
		
		
	}
	
	void Start () {
	}
	
	void Update () {
	}
	
	public void SetData(Protogift ptgift){
		
		m_nProtoKey = ptgift.id;
			
		
		ResLoadMgr.Instance().LoadRes(ptgift.picture, BundleResType.BundleResType_Icon, LoadResOK);
		m_name.text = ptgift.name;
		m_charm.text = ptgift.add_charm.ToString();
		m_textPrice.text = ptgift.price.ToString();
		// The currency icon name is taken from GameDefine.MoneyIcon, indexed by the gift's
		// moneytype.
		ResLoadMgr.Instance().LoadRes(GameDefine.MoneyIcon[ptgift.moneytype], BundleResType.BundleResType_Icon, LoadMoneyTypeOk);
	}
	
	private void LoadResOK(BundleRes br){
		
		Texture2D tex2d = br.m_resObj as Texture2D;
		if( tex2d == null ) {
			return;
		}
		m_giftImage.sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f));
		
	}
	
	private void LoadMoneyTypeOk(BundleRes br){
		Texture2D tex2d = br.m_resObj as Texture2D;
		if( tex2d == null ) {
			return;
		}
		m_imagePrice.sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f));
	}
	void OnClickGift(){
		
		Protogift ptGift = Singleton<ProtoManager>.instance.ProtoGiftMgr.get(m_nProtoKey);
		// In observer mode no target player is passed; otherwise the panel's ToPlayerID is read at
		// tap time.
		if( ObserverMgr.Instance().InObserver )
		{
			ServerMsgMgr.Instance().SendGiftInObserver(m_nProtoKey, 1);
		}
		else
		{
			ServerMsgMgr.Instance ().SendGift (GiveGiftPanel.Instance ().ToPlayerID, m_nProtoKey, 1);
		}
	}
}
