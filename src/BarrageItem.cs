/*
 * Moves one barrage line from right to left across the screen and destroys it when its lifetime
 * runs out or play leaves the game state. SetData picks a plain message layout or a gift layout
 * with an icon, then places the line on its row. Start derives the horizontal speed from the
 * screen width and the lifetime, and Update applies that speed each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarrageItem : MonoBehaviour {

    float m_fLifeTime = GameDefine.BarrageMoveTime;
    int m_nOffsetLine;
    float m_fMoveSeg;

    //Label
    Transform m_tfModeSingle;
    Transform m_tfModeMix;

    Text m_LabelSingle;
    Text m_LabelMix;
    Image m_imgMix;


    void Awake()
    {
        m_tfModeSingle = transform.Find("Model0");
        m_tfModeMix = transform.Find("Model1");

        m_LabelSingle = transform.Find("Model0/Text").GetComponent<Text>();
        m_LabelMix = transform.Find("Model1/Text").GetComponent<Text>();
        m_imgMix = transform.Find("Model1/Image").GetComponent<Image>();
    }
	// Use this for initialization
	void Start () {        
        m_fLifeTime = GameDefine.BarrageMoveTime;
        
        float f =  GameDefine.Standard_Width;
        // Speed is one standard screen width per lifetime, so a line starting half a width right
        // of centre ends half a width left of it.
        m_fMoveSeg = f / m_fLifeTime;
	}
	
	// Update is called once per frame
	void Update () {
        m_fLifeTime -= Time.deltaTime;
        if (m_fLifeTime < 0 || GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Game)
        {
            // Destroy takes effect at the end of the frame, so the move below still runs once
            // more.
            GameObject.Destroy(gameObject);
        }

        Vector3 pos = transform.localPosition;
        pos.x -= m_fMoveSeg * Time.deltaTime;
        transform.localPosition = pos;

	}

    public void SetData(Barrage br, int nOffset)
    {
        m_nOffsetLine = nOffset;
        // A gift id of 0 selects the text-only layout; any other id selects the gift layout and
        // its icon.
        if (br.nGiftID == 0)
        {
            //文本
            m_tfModeSingle.gameObject.SetActive(true);
            m_tfModeMix.gameObject.SetActive(false);

            string str = "<Color=#ffbd5e>"
                + br.strSourceName + ":" + "</Color>" + "<Color=#98e8ff>"
                + br.strMessage + "</Color>";
            m_LabelSingle.text = str;
        }
        else
        {
            //文本 + 图标
            Protogift info =  Singleton<ProtoManager>.instance.ProtoGiftMgr.get(br.nGiftID);

            ResLoadMgr.Instance().LoadRes(info.picture, BundleResType.BundleResType_Icon, LoadResOK);
            m_tfModeMix.gameObject.SetActive(true);
            m_tfModeSingle.gameObject.SetActive(false);

            string str = string.Format("<Color=#ffbd5e>{0:s}</Color>对<Color=#ff5d5d>{1:s}</Color>送出了{2:d}个{3:s}", 
                br.strSourceName, br.strTargetName, br.nGiftNum, info.name);
            m_LabelMix.text = str;
        }

        Vector3 pos;
        pos = new Vector3();
        pos.x = GameDefine.Standard_Width/2;
        // Each row sits 50 units lower, starting 100 below the top edge: row 2 gives y =
        // Standard_Height/2 - 200.
        pos.y = GameDefine.Standard_Height/2 - m_nOffsetLine * 50 - 100;

        if (m_nOffsetLine == -1)
        {
            // Row -1 is placed at vertical centre instead of at the formula's Standard_Height/2 -
            // 50.
            pos.y = 0;
        }
        transform.localPosition = pos;
    }
    void LoadResOK(BundleRes br)
    {
        Texture2D tex = br.m_resObj as Texture2D;
        if (tex == null)
        {
            return;
        }
        m_imgMix.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
    }
}
