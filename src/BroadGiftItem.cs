/*
 * Scrolls one gift broadcast across its parent mask in the hall and removes itself when the run
 * ends or the hall is left. Every removal goes through DelSelf, which tells NoticeMgr the
 * broadcast ended before destroying the object. m_bInit and m_bDead stop SetData and the icon
 * callback from working on an object that is not ready or is already gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class BroadGiftItem : MonoBehaviour
{

    float m_fLifeTime = GameDefine.BarrageMoveTime;
    float m_fMoveSeg;

    //Label
    Transform m_tfModeMix;
    Text m_LabelMix;
    Image m_imgMix;

    private bool m_bDead;
    /// <summary>
    /// Set only in Awake; SetData called before Awake removes the item instead of filling it.
    /// </summary>
    private bool m_bInit = false;

    void Awake()
    {
        m_tfModeMix = transform.Find("Model1");
        m_LabelMix = transform.Find("Model1/Text").GetComponent<Text>();
        m_imgMix = transform.Find("Model1/Image").GetComponent<Image>();
        m_bInit = true;
    }
    void Start()
    {
        // The field initializer's value is replaced here with the broadcast duration.
        m_fLifeTime = GameDefine.BroadGiftMoveTime;

        RectTransform mask = transform.parent.GetComponent<RectTransform>();
        RectTransform self = this.GetComponent<RectTransform>();
        float f;
        // The distance is the mask width plus the item's own width; with 800 and 200 over 10
        // seconds the speed is 100 units per second.
        f = mask.rect.width + self.rect.width;
        m_fMoveSeg = f / m_fLifeTime;
    }

    void Update()
    {
        m_fLifeTime -= Time.deltaTime;
        if (m_fLifeTime < 0 || GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Hall)
        {
            DelSelf();
        }

        Vector3 pos = transform.localPosition;
        pos.x -= m_fMoveSeg * Time.deltaTime;
        transform.localPosition = pos;

    }

    public void SetData(BroadGift br)
    {
        if (m_bDead)
        {
            return;
        }
        if (!m_bInit)
        {
            DelSelf();
            return;
        }
        Protogift info = Singleton<ProtoManager>.instance.ProtoGiftMgr.get(br.nID);
        
        ResLoadMgr.Instance().LoadRes(info.picture, BundleResType.BundleResType_Icon, LoadResOK);

        string str = string.Format("<Color=#ffbd5e>{0:s}</Color>对<Color=#ff5d5d>{1:s}</Color>送出了{2:d}个{3:s}", br.strSource, br.strTaget, br.nNum, info.name);
        m_LabelMix.text = str;

        Vector3 pos;
        pos = new Vector3();
        pos.x = GameDefine.Standard_Width / 2;
        pos.y = 0;

        transform.localPosition = pos;
    }
    void LoadResOK(BundleRes br)
    {
        // The icon can arrive after the hall was left or the item was removed, so the item is
        // deleted instead.
        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Hall || m_bDead || !m_bInit || m_imgMix == null)
        {
            DelSelf();
            return;
        }
        Texture2D tex = br.m_resObj as Texture2D;
        if (tex == null)
        {
            return;
        }
        m_imgMix.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
    }
    void DelSelf()
    {
        NoticeMgr.Instance().EndBroadGift();
        GameObject.Destroy(gameObject);
        m_bDead = true;
    }
}
