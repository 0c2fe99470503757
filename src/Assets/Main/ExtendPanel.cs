/*
 * Shop-style panel with three tabs, each with a sub-panel and a highlight flag wired up in Awake,
 * plus a money bar that shows three account currencies. Tab buttons set m_eShowPanel and call
 * RefreshPanel, which enables the matching sub-panel and flag; enabling the panel re-applies the
 * current tab. While the object is enabled it listens to AccountInfoMgr: skin and clothes
 * additions re-run RefreshPanel, skin and clothes use re-runs RefreshUsedFlag, and money changes
 * rewrite the currency texts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ExtendPanel : UIPanel {

    /// <summary>
    /// Set in Awake; Instance() returns null until an ExtendPanel has woken.
    /// </summary>
    static ExtendPanel m_instance;

    /// <summary>
    /// Declaration order matters: the values 0, 1 and 2 are compared with indexes into
    /// m_listFlagTransform in RefreshPanel.
    /// </summary>
    enum eShowPanel
    {
        eShowPanel_BaoXiang,
        eShowPanel_PiFu,
        eShowPanel_HuiYuan,
    }
    /// <summary>
    /// Tab shown on the first enable; the tab buttons overwrite it.
    /// </summary>
    eShowPanel m_eShowPanel = eShowPanel.eShowPanel_PiFu;
    /// <summary>
    /// Only sub-panels found under "one/" are registered, so RefreshPanel and RefreshUsedFlag never
    /// touch a missing node.
    /// </summary>
    Dictionary<eShowPanel, Transform> m_dicPanelMgr = new Dictionary<eShowPanel,Transform>();
    /// <summary>
    /// Flags are added in Awake in the same order as eShowPanel, so index i is the flag of tab i.
    /// </summary>
    List<Transform> m_listFlagTransform = new List<Transform>();

    Text m_textMoney;
    Text m_textGold;
    Text m_textToken;

    public ExtendPanel()
    {

    }

    public static ExtendPanel Instance()
    {
        return m_instance;
    }

    public override void SetEnable( bool bEnable )
    {
        base.SetEnable( bEnable );
        if( bEnable )
        {
            // Re-applies the current tab each time the panel is shown.
            RefreshPanel( 0 );
        }
    }

    void Awake()
    {
        m_instance = this;

        m_textMoney = transform.Find( "MoneyInfo/Money/Text" ).GetComponent<Text>();
        m_textGold = transform.Find( "MoneyInfo/Gold/Text" ).GetComponent<Text>();
        m_textToken = transform.Find("MoneyInfo/Token/Text").GetComponent<Text>();

        Button btnMoney = transform.Find( "MoneyInfo/Money/AddButton" ).GetComponent<Button>();
        btnMoney.onClick.AddListener( delegate() {
            //地面不再出售金钱，屏蔽
            return;

        } );
        Button btnGold = transform.Find("MoneyInfo/Gold/AddButton").GetComponent<Button>();
        // Opens the gold purchase panel without changing this panel's state.
        btnGold.onClick.AddListener( delegate() {
            //点击充值金币，弹出购买金币面板
            BuyGoldPanel.Instance().SetEnable( true );
        } );
        Button btnToken = transform.Find( "MoneyInfo/Token/AddButton" ).GetComponent<Button>();
        btnToken.onClick.AddListener( delegate() {
            //不再提供充值元宝，屏蔽
            return; 
        } );

        Button btnReturn = transform.FindChild( "ButtonReturn" ).gameObject.GetComponent<Button>();
        btnReturn.onClick.AddListener( delegate() {
            SetEnable( false );
        } );

        Button btnBaoXiang = transform.FindChild( "BiaoQian/BaoXiang" ).gameObject.GetComponent<Button>();
        btnBaoXiang.onClick.AddListener( delegate() {
            m_eShowPanel = eShowPanel.eShowPanel_BaoXiang;
            RefreshPanel( 0 );
        } );
        // Each flag is added right after its button so that the list order follows the enum.
        Transform flagBaoXiang = transform.FindChild( "BiaoQian/BaoXiang/Flag" );
        m_listFlagTransform.Add( flagBaoXiang );

        Button btnPiFu = transform.FindChild( "BiaoQian/PiFu" ).GetComponent<Button>();
        btnPiFu.onClick.AddListener( delegate() {
            m_eShowPanel = eShowPanel.eShowPanel_PiFu;
            RefreshPanel(0);
        } );
        Transform flagPiFu = transform.FindChild( "BiaoQian/PiFu/Flag" );
        m_listFlagTransform.Add( flagPiFu );

        Button btnHuiYuan = transform.FindChild( "BiaoQian/HuiYuan" ).gameObject.GetComponent<Button>();
        btnHuiYuan.onClick.AddListener( delegate() {
            m_eShowPanel = eShowPanel.eShowPanel_HuiYuan;
            RefreshPanel( 0 );
        } );
        Transform flagHuiYuan = transform.FindChild( "BiaoQian/HuiYuan/Flag" );
        m_listFlagTransform.Add( flagHuiYuan );

        // Each sub-panel gets its behaviour component at runtime and is registered only if its
        // node exists; each key is added once, so Add never meets a duplicate.
        Transform trBaoXiangPanel = transform.FindChild( "one/BaoXiangPanel" );
        if (null != trBaoXiangPanel)
        {
            trBaoXiangPanel.gameObject.AddComponent<BaoXiangPanel>();
            m_dicPanelMgr.Add( eShowPanel.eShowPanel_BaoXiang, trBaoXiangPanel );
        }

        Transform trPiFuPanel = transform.FindChild( "one/PiFuPanel" );
        if (null != trPiFuPanel)
        {
            trPiFuPanel.gameObject.AddComponent<PiFuPanel>();
            m_dicPanelMgr.Add( eShowPanel.eShowPanel_PiFu, trPiFuPanel );
        }

        Transform trHuiYuanPanel = transform.FindChild( "one/HuiYuanPanel" );
        if( null != trHuiYuanPanel )
        {
            trHuiYuanPanel.gameObject.AddComponent<HuiYuanPanel>();
            m_dicPanelMgr.Add( eShowPanel.eShowPanel_HuiYuan, trHuiYuanPanel );
        }
    }

    void Start()
    {
        GameDefine.UIScreenReset( transform );
    }

    void Update()
    {

    }

    public void RefreshPanel( ushort uID )
    {
        // Only the PiFu tab passes this check; for the other two tabs, sub-panels and flags are
        // left as they are.
        if (m_eShowPanel == eShowPanel.eShowPanel_BaoXiang || m_eShowPanel == eShowPanel.eShowPanel_HuiYuan)
        {
            return;
        }
        foreach( KeyValuePair<eShowPanel,Transform> pair in m_dicPanelMgr )
        {
            // Nodes without a SubPanel component are skipped; the rest are enabled only when their
            // key is the current tab, which disables all the others.
            SubPanel panel = pair.Value.gameObject.GetComponent<SubPanel>();
            if( null != panel )
            {
                panel.SetEnable( pair.Key == m_eShowPanel );
            }
        }
        for( int i = 0; i < m_listFlagTransform.Count; i++ )
        {
            // Example: PiFu has the value 1, so only m_listFlagTransform[1] stays active.
            m_listFlagTransform[i].gameObject.SetActive( i == (int)m_eShowPanel );
        }
    }

    /// <summary>
    /// Forwards the refresh only to the sub-panel of the current tab; sub-panels of other tabs are
    /// not updated.
    /// </summary>
    public void RefreshUsedFlag()
    {
        //更新皮肤和衣服拥有标签
        foreach (KeyValuePair<eShowPanel, Transform> pair in m_dicPanelMgr)
        {
            SubPanel panel = pair.Value.gameObject.GetComponent<SubPanel>();
            if (null != panel)
            {
                if (pair.Key == m_eShowPanel)
                {
                    panel.RefreshUsedFlag();
                }
            }
        }
    }

    void OnEnable()
    {
        // Handlers added here are removed one for one in OnDisable, so account events reach the
        // panel only while it is enabled.
        AccountInfoMgr.Instance().m_eventAddSkin += RefreshPanel;
        AccountInfoMgr.Instance().m_eventUseSkin += RefreshUsedFlag;

        AccountInfoMgr.Instance().m_eventAddClothes += RefreshPanel;
        AccountInfoMgr.Instance().m_eventUseClothes += RefreshUsedFlag;

        // Called before subscribing so that the texts show current values even if no money event
        // fires while the panel is enabled.
        RefreshMoney();
        AccountInfoMgr.Instance().m_eventMoneyChange += RefreshMoney;
    }

    void OnDisable()
    {
        AccountInfoMgr.Instance().m_eventAddSkin -= RefreshPanel;
        AccountInfoMgr.Instance().m_eventUseSkin -= RefreshUsedFlag;

        AccountInfoMgr.Instance().m_eventAddClothes -= RefreshPanel;
        AccountInfoMgr.Instance().m_eventUseClothes -= RefreshUsedFlag;

        AccountInfoMgr.Instance().m_eventMoneyChange -= RefreshMoney;
    }

    /// <summary>
    /// Reads all three values from AccountInfoMgr each time instead of taking them from the event.
    /// </summary>
    void RefreshMoney()
    {
        m_textMoney.text = AccountInfoMgr.Instance().Money.ToString();
        m_textGold.text = AccountInfoMgr.Instance().Gold.ToString();
        m_textToken.text = AccountInfoMgr.Instance().Token.ToString();
    }

    public bool CheckActiveLimitBuy()
    {
        return true;
    }
}
