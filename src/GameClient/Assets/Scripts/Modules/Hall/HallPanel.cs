/*
 * Hosts the hall screen. Awake attaches a MainPanel component to the "MainPanel" child and wires
 * the game and chat buttons so that exactly one of MainPanel and ChatPanel is enabled. The panel
 * then hides itself until SetEnable is called. The static instance is assigned in Awake, so
 * Instance() returns null before this object has awoken.
 */
using UnityEngine;
using UnityEngine.UI;

public class HallPanel : UIPanel
{
    private static HallPanel m_instance;

    public static HallPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        GameDefine.UIScreenReset(transform);

        m_instance = this;
        Transform tfMainPanel = transform.FindChild("MainPanel");
        (tfMainPanel.gameObject).AddComponent<MainPanel>();
        // The main tab starts hidden; SetEnable enables it together with the hall.
        tfMainPanel.gameObject.SetActive(false);

        Button btnMain = transform.Find("ButtonGame").GetComponent<Button>();
        btnMain.onClick.AddListener(() =>
        {
            MainPanel.Instance().SetEnable(true);
            ChatPanel.Instance().SetEnable(false);
        });

        Button btnChat = transform.Find("ButtonChat").GetComponent<Button>();
        btnChat.onClick.AddListener(() =>
        {
            MainPanel.Instance().SetEnable(false);
            ChatPanel.Instance().SetEnable(true);
        });
        // Deactivating here keeps the hall hidden at startup, while the static instance assigned
        // above stays available.
        gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
    }

    public override void SetEnable(bool b)
    {
        base.SetEnable(b);
        // MainPanel receives the same flag, so opening the hall also enables the main tab.
        MainPanel.Instance().SetEnable(b);
    }
}
