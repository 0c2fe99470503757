/*
 * Friend search panel. The player types a name, Search sends it to the server, and the server's
 * reply is shown through SetData as a head icon, a name and one follow-state button. The follow
 * buttons send follow or unfollow requests and update the shown state at once, without waiting for
 * a reply; unfollowing goes through a SurePanel confirmation first. Editing the input hides the
 * current result. Close clears everything and deactivates the panel, and SetEnable(true) activates
 * it again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RelationFindFriendPanel : UIPanel
{
    private static RelationFindFriendPanel m_instance;
    private InputField m_inputCtrl;       //输入PlayerNAME
    private Button m_btnClose;        //关闭该页面
    private Button m_btnSearch;       //搜索玩家
    private Button m_btnConcern;      //关注玩家
    private Button m_btnCancleConcern; //取消关注
    private Button m_btnMutConcern;    //相互关注
    private Image m_playerIcon;       //玩家头像
    private Button m_btnPlayerIcon;   //点击看玩家信息
    private Text m_playerName;          //玩家名字
    /// <summary>
    /// Last non-empty name committed from the field; null until one is entered.
    /// </summary>
    private string m_inputName;         //输入名字
    private ulong m_playerID;           //玩家ID
    private string m_strPlayerName;       //玩家name
    private short m_resultState;          //成功与否
    private ushort m_attentionState;      //玩家是否关注
    private List<RelationInfo> m_reInfos;           //收到关系列表
    private HeadIconItem m_hItem;           //玩家头像项
    public RelationFindFriendPanel()
    {
    }

    public static RelationFindFriendPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        

        //输入玩家名字
        m_inputCtrl = this.transform.Find("BackImage/InputField").GetComponent<InputField>();
        m_inputCtrl.onEndEdit.AddListener(InputPlayerName);
        // Any edit hides the previous result, so the buttons do not stay tied to a player whose
        // name no longer matches the text.
        m_inputCtrl.onValueChanged.AddListener(OnInputChanged);

        //关闭界面
        m_btnClose = this.transform.Find("BackImage/BtnClose").GetComponent<Button>();
        m_btnClose.onClick.AddListener(Close);

        //查找玩家
        m_btnSearch = this.transform.Find("BackImage/InputField/BtnSearch").GetComponent<Button>();
        m_btnSearch.onClick.AddListener(() =>
        {
            ButtonInputPlayerName();
        });
        
        //关注玩家
        m_btnConcern = this.transform.Find("BackImage/BtnConcern").GetComponent<Button>();
        m_btnConcern.onClick.AddListener(() =>
        {
            Concern();
        });
        m_btnConcern.gameObject.SetActive(false);

        //取消关注
        m_btnCancleConcern = this.transform.Find("BackImage/BtnCancleConcern").GetComponent<Button>();
        m_btnCancleConcern.onClick.AddListener(() =>
        {
            CancelConcern();
        });
        m_btnCancleConcern.gameObject.SetActive(false);

        //双向关注
        m_btnMutConcern = this.transform.Find("BackImage/BtnMutConcern").GetComponent<Button>();
        m_btnMutConcern.onClick.AddListener(() =>
        {
            // The mutual-follow button also unfollows, through the same confirmation.
            CancelConcern();
        });
        m_btnMutConcern.gameObject.SetActive(false);

        //玩家头像
        Transform x = this.transform.Find("BackImage/PlayerIcon");
        m_playerIcon = x.GetComponent<Image>();
        x.gameObject.SetActive(false);
        m_btnPlayerIcon = x.GetComponent<Button>();
        m_btnPlayerIcon.onClick.AddListener(() =>
        {
            GetPlayerInfo();
        });

        //玩家名字
        m_playerName = this.transform.Find("BackImage/PlayerName").GetComponent<Text>();
        // The head icon item is created once under the icon's transform and reused by every
        // SetData.
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_playerIcon.transform);
        }
    }

    //输入玩家名字
    void InputPlayerName(string name)
    {
        // Empty input is ignored, so the previously committed name stays and is what Search sends.
        if (name == "" || name == string.Empty)
        {
            return;
        }
        m_inputName = name;
    }

    void ButtonInputPlayerName()
    {
        ServerMsgMgr.Instance().RequestFindAttention(m_inputName);
    }

    //修改name
    void OnInputChanged(string name)
    {
        HideConcerButton();
    }

    public void SetData(ulong playerID, string playerName, ushort iconID, short result, ushort state)
    {
        m_resultState = result;
        m_playerID =  playerID;
        m_strPlayerName = playerName;
        m_playerName.text = m_strPlayerName;
        m_attentionState = state;
        // iconID is cast to short, so values above 32767 wrap; for example 40000 becomes -25536.
        m_hItem.SetData(m_playerID, (short)iconID);
        m_playerIcon.gameObject.SetActive(true); 
        SetCareState(state);
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable == true)
        {
            // Activates the GameObject explicitly, since Close deactivates it directly.
            this.transform.gameObject.SetActive(true);
        }
    }

    //发送关注消息
    void Concern()
    {
        // Compares the typed text, not the found player's name, with the player's own name to
        // block following oneself.
        if (m_inputCtrl.text == AccountInfoMgr.Instance().Name)
        {
            NoticeMgr.Instance().Notice(10010);
        }
        else
        {
            ServerMsgMgr.Instance().AttentionPlayer(m_playerID);
            // The button state changes right away, before any server reply.
            SetCareState(1);
        }
    }

    //消除关注
    void CancelConcern()
    {
        if (m_inputCtrl.text == AccountInfoMgr.Instance().Name)
        {
            NoticeMgr.Instance().Notice(10010);
        }
        else
        {
            // The unfollow request and the state reset run only if the confirmation callback
            // fires.
            SurePanel.Instance().SetInfo(7005, () => 
            {
                ServerMsgMgr.Instance().DelAttentionPlayer(m_playerID);
                SetCareState(0);
            });
            SurePanel.Instance().SetEnable(true);
        }
    }

    void Init()
    {
        m_playerIcon.gameObject.SetActive(false);
        m_inputCtrl.text = string.Empty;
        m_playerName.text = string.Empty;
        m_btnConcern.gameObject.SetActive(false);
        m_btnCancleConcern.gameObject.SetActive(false);
        m_btnMutConcern.gameObject.SetActive(false);
    }
    //点击玩家头像
    void GetPlayerInfo()
    {
        // An ID of 0 means no player has been shown yet, so no request is sent.
        if (m_playerID != 0)
        {
            ServerMsgMgr.Instance().RequestViewRole(m_playerID);
        }
    }
    //关闭
    void Close()
    {
        Init();
        this.transform.gameObject.SetActive(false);
    }

    //设置关系按钮的显示
    void SetCareState(ushort state)
    {
        // At most one button shows: 0 or 531 shows follow, 1 shows unfollow, 2 shows mutual, and
        // any other state hides all three.
        m_btnConcern.gameObject.SetActive((state == 0 || state == 531));      
        m_btnCancleConcern.gameObject.SetActive(state == 1);
        m_btnMutConcern.gameObject.SetActive(state == 2);
    }

    /// <summary>
    /// 隐藏关注按钮
    /// </summary>
    void HideConcerButton()
    {
        m_playerIcon.gameObject.SetActive(false);
        m_playerName.text = string.Empty;
        m_btnConcern.gameObject.SetActive(false);
        m_btnCancleConcern.gameObject.SetActive(false);
        m_btnMutConcern.gameObject.SetActive(false);
    }
}
