/*
 * Builds and drives a price-and-icon picker from the fireworks proto table. Init clones a hidden
 * template button for each table entry into a scroll view, sizes the view to the entry count and
 * loads each entry's icon asynchronously. The "current" button shows the selected entry; the
 * "more" button toggles the list, and picking an entry changes the selection and closes it.
 * Clicking "current" checks gold and sends a request to the server. The gold label follows the
 * money-change event subscribed in Awake and removed in OnDestroy; Init needs the references Awake
 * sets up and runs at most once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class YanHuaCtrl : MonoBehaviour
{
    Button m_btnCur;
    Button m_btnMore;


    Transform m_tfScorllRect;
    Transform m_tfParent;
    Transform m_tfTempleta;

    

    Image m_imgCur;
    Text m_textCur;
    Text m_textLeftMoney;

    /// <summary>
    /// Filled by Init and keyed by entry id; m_dicDrop uses the same keys for the cloned list
    /// buttons.
    /// </summary>
    Dictionary<int, Protofireworks> m_dicData = new Dictionary<int, Protofireworks>();
    Dictionary<int, Button> m_dicDrop = new Dictionary<int, Button>();

    /// <summary>
    /// Width and height come from the template's LayoutElement minimum sizes and are used only to
    /// size the scroll view.
    /// </summary>
    float m_fHeigt;
    float m_fWidth;

    /// <summary>
    /// Starts at key 1, so the current button gets a price and icon in Init only if the table has
    /// that key.
    /// </summary>
    int m_nCurSelect = 1;

    bool m_bInit;

	// Use this for initialization
	void Awake ()
    {
        m_bInit = false;
        m_btnCur = transform.Find("ButtonCur").GetComponent<Button>();
        m_btnCur.onClick.AddListener(OnClickCur);
        m_imgCur = m_btnCur.GetComponent<Image>();
        m_textCur = transform.Find("ButtonCur/Label").GetComponent<Text>();
        m_textLeftMoney = transform.Find("Left/LabelNum").GetComponent<Text>();

        m_btnMore = transform.Find("ButtonMore").GetComponent<Button>();
        m_btnMore.onClick.AddListener(OnClickMore);

        m_tfScorllRect = transform.Find("Scroll View");
        m_tfParent = m_tfScorllRect.Find("Viewport/Content");
        m_tfTempleta = m_tfParent.Find("Button");
        LayoutElement le = m_tfTempleta.GetComponent<LayoutElement>();
        m_fHeigt = le.minHeight;
        m_fWidth = le.minWidth;
        // The template stays hidden so that only its clones show; each clone is re-enabled in
        // Init.
        m_tfTempleta.gameObject.SetActive(false);

        AccountInfoMgr.Instance().m_eventMoneyChange += OnMoneyChange;
    }

    void Start ()
    {
        
    }

    void OnDestroy()
    {
        AccountInfoMgr.Instance().m_eventMoneyChange -= OnMoneyChange;
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    public void Init()
    {
        if (m_bInit)
        {
            return;
        }
        m_textLeftMoney.text = AccountInfoMgr.Instance().Gold.ToString();
        // A null table hides the whole control and leaves m_bInit false, so a later Init call
        // tries again.
        m_dicData = Singleton<ProtoManager>.instance.ProtoFireWorkTable.get();
        if (m_dicData == null)
        {
            gameObject.SetActive(false);
            return;
        }
        else
        {
            gameObject.SetActive(true);
        }

        foreach (var pair in m_dicData)
        {
            GameObject obj = GameObject.Instantiate(m_tfTempleta.gameObject);
            obj.SetActive(true);
            // SetParent keeps the world transform, which would change localScale under a scaled
            // parent, so the scale is saved and restored.
            Vector3 v = obj.transform.localScale;
            obj.transform.SetParent(m_tfParent);
            obj.transform.localScale = v;

            // Copies the key into a loop-local variable so each click handler and icon callback
            // captures its own id.
            int nLocal = pair.Key;
            Button btn = obj.GetComponent<Button>();
            btn.onClick.AddListener(() =>
            {
                OnClickButton(nLocal);
            });
            Image img = obj.GetComponent<Image>();
            Text text = obj.transform.Find("Label").GetComponent<Text>();
            text.text = pair.Value.money.ToString();
            if (m_nCurSelect == pair.Key)
            {
                m_textCur.text = pair.Value.money.ToString();
            }
            ResLoadMgr.Instance().LoadRes(pair.Value.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D tex2d = br.m_resObj as Texture2D;
                if (tex2d == null)
                {
                    return;
                }
                Sprite spRet = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f));
                img.sprite = spRet;
                // Checked when the icon arrives rather than when the request is made, so a
                // selection changed in the meantime still gets the right icon.
                if (nLocal == m_nCurSelect)
                {
                    m_imgCur.sprite = spRet;
                }  
            });
            m_dicDrop.Add(pair.Key, btn);
        }
        RectTransform tf = m_tfScorllRect.GetComponent<RectTransform>();
        // For example, 4 entries with a 200 by 60 template give a view of 210 by 260.
        tf.sizeDelta = new Vector2(m_fWidth + 10, m_fHeigt * m_dicData.Count + 20);
        // The list starts collapsed until OnClickMore opens it.
        m_tfScorllRect.gameObject.SetActive(false);

        m_bInit = true;
    }

    void OnMoneyChange()
    {
        m_textLeftMoney.text = AccountInfoMgr.Instance().Gold.ToString();
    }

    public void OnClickMore()
    {
        if (m_tfScorllRect.gameObject.activeSelf)
        {
            m_tfScorllRect.gameObject.SetActive(false);
        }
        else
        {
            GamePanel.Instance().ResetFocus();
            m_tfScorllRect.gameObject.SetActive(true);
            // Moves this control last among its siblings so the opened list draws over them.
            transform.SetAsLastSibling();
        }
        SendMessageUpwards("ResetIdleTime");
    }

    public void OnClickCur()
    {
        m_tfScorllRect.gameObject.SetActive(false);
        Protofireworks info = m_dicData[m_nCurSelect];
        if (info.money > AccountInfoMgr.Instance().Gold)
        {
            NoticeMgr.Instance().Notice(102);
            return;
        }
        // Shows the expected balance at once; OnMoneyChange overwrites it when the real gold value
        // changes.
        m_textLeftMoney.text = (AccountInfoMgr.Instance().Gold - info.money).ToString();
        ServerMsgMgr.Instance().RequestFirework(m_nCurSelect);
        //放一个烟花 
        SendMessageUpwards("ResetIdleTime");
    }

    void OnClickButton(int id)
    {
        // An unknown id or the already selected id leaves the selection as it is, but the list
        // still closes.
        if (m_dicData.ContainsKey(id) && m_nCurSelect != id)
        {
            m_nCurSelect = id;
            // Copies the sprite from the list button, which is still unset if that icon has not
            // finished loading.
            Image img1 = m_dicDrop[id].GetComponent<Image>();
            m_imgCur.sprite = img1.sprite;
            m_textCur.text = m_dicData[id].money.ToString();
        }
        m_tfScorllRect.gameObject.SetActive(false);
        SendMessageUpwards("ResetIdleTime");
    }

    public void LoseFocus()
    {
        m_tfScorllRect.gameObject.SetActive(false);
    }
}
