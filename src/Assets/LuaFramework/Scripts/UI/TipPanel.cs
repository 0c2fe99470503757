/*
 * Shows one tip from the tips table. SetTipInfo looks up the row, fills the title and body texts,
 * resizes the scroll content to fit and shows the panel. A click on the panel's own Button hides
 * it again. Awake must have run before SetTipInfo, since it sets the static instance and the text
 * references.
 */
using UnityEngine;
using UnityEngine.UI;
public class TipPanel : UIPanel {
    private static TipPanel m_instance;
    private RectTransform m_content;

    private Text m_title;
    private Text m_tipInfo;
    public static TipPanel Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
        //closePanel的话 
        Button tmpButton = gameObject.GetComponent<Button>();
        tmpButton.onClick.AddListener(_Close);

        Transform tmpBtn = transform.Find("Title"); 
        m_title = tmpBtn.GetComponent<Text>();

        Transform tmpInfo = transform.Find("ScrollView/Viewport/Content/TipInfo");
        m_tipInfo = tmpInfo.GetComponent<Text>();

        m_content = transform.Find("ScrollView/Viewport/Content").GetComponent<RectTransform>();
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetTipInfo(int nID)
    {
        //根据nID获取相应的id.
        Prototips tableTips = Singleton<ProtoManager>.instance.ProtoTipsTable.get(nID);
        if(tableTips == null)
        {
            Debug.LogError("Can not find Tip Info ID = " + nID);
            return;
        }
        m_title.text = tableTips.title;

        // Turns literal backslash-n sequences into real line breaks, and the result is written
        // back into the table row.
        tableTips.info = tableTips.info.Replace("\\n", "\n");
        m_tipInfo.text = tableTips.info;
        //根据数据计算该游戏窗口的大小，以及text占用的大小。
        m_content.sizeDelta = new Vector2(m_tipInfo.rectTransform.sizeDelta.x, m_tipInfo.preferredHeight);
        SetEnable(true);
    }
    private void _Close()
    {
        SetEnable(false);
    }
}
