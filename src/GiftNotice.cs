/*
 * Shows one gift broadcast. SetData fills in the sender, receiver and count, plus the gift's name
 * and icon from the gift table. The object destroys itself when the AnimationEnd component on the
 * wenzi child raises its end event.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftNotice : MonoBehaviour
{
    private Text m_textNameS;//赠送者名字
    private Text m_textNameT;//被赠送者名字
    private Text m_textNum;//数量
    private Text m_textGiftName;//礼物名
    private Image m_img;//礼物图标
    private AnimationEnd m_animaEndEvent;

    void Awake()
    {
        m_textNameS = transform.Find("wenzi/01/TextNameS").GetComponent<Text>();
        m_textNameT = transform.Find("wenzi/01/TextNameT").GetComponent<Text>();
        m_textNum = transform.Find("wenzi/01/TextNum").GetComponent<Text>();
        m_textGiftName = transform.Find("wenzi/01/TextGift").GetComponent<Text>();
        m_img = transform.Find("wenzi/01/Icon").GetComponent<Image>();

        Transform trans = transform.Find("wenzi");
        m_animaEndEvent = trans.GetComponent<AnimationEnd>();
        // Subscribed once in Awake, so the notice lasts only until its animation finishes.
        m_animaEndEvent.m_endEvent += OnAnimaEnd;
    }

    public void SetData(string strSource, string strTaget, int nNum, int nID)
    {
        m_textNameS.text = strSource;
        m_textNameT.text = strTaget;
        m_textNum.text = nNum.ToString();
        Protogift gift = Singleton<ProtoManager>.instance.ProtoGiftMgr.get(nID);
        // An unknown gift id leaves the name and icon as they were in the prefab. The icon arrives
        // later through the load callback.
        if (gift != null)
        {
            m_textGiftName.text = gift.name;
            ResLoadMgr.Instance().LoadRes(gift.picture, BundleResType.BundleResType_Icon, (BundleRes br) =>{
                Texture2D t2d = br.m_resObj as Texture2D;
                if (t2d == null)
                {
                    return;
                }
                m_img.sprite = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
            });
        }
    }

    public void OnAnimaEnd()
    {
        Destroy(gameObject);
    }
}
