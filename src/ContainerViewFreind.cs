/*
 * Shows one friend entry in a list: head icon, name, gender flag, grade with stars, game state,
 * and buttons to invite to a team or view the profile. Awake looks up the child widgets once and
 * wires both buttons, so the prefab must contain every child path it names. ViewFriendData must
 * run before either button is clicked, because DoInvite and ViewSelf read the RelationInfo it
 * stores. The head icon is handed to a HeadIconItem created in Awake, while the grade icon loads
 * asynchronously and appears only once its texture arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ContainerViewFreind : MonoBehaviour {
    const int MaxStar = 5;
    private Text m_textAccountName;
    private Transform m_tfBoyFlag;
    private Transform m_tfGirlFlag;
    private Text m_textState;
    private Button m_btnInvite;
    private Button m_btnSelf;

    private Image m_imgHeadIcon;
    private Image m_imgGradeIcon;
    private Transform m_tfGradeProgress;
    private Transform m_tfFull;
    private Text m_textGradeName;
    private Text m_textFullStarNum;

    private RelationInfo m_data;

    private List<Transform> m_listStar = new List<Transform>();
    private List<Transform> m_listFlag = new List<Transform>();

    private HeadIconItem m_hItem = null;
    void Awake() {
        m_imgHeadIcon = transform.FindChild("Icon").GetComponent<Image>();
        m_textAccountName = transform.FindChild("Name").GetComponent<Text>();
        m_tfBoyFlag = transform.Find("Flag/Boy");
        m_tfGirlFlag = transform.Find("Flag/Gril");
        m_textState = transform.Find("Text").GetComponent<Text>();
        m_btnInvite = transform.Find("Button").GetComponent<Button>();
        m_btnInvite.onClick.AddListener(DoInvite);

        m_btnSelf = transform.GetComponent<Button>();
        m_btnSelf.onClick.AddListener(ViewSelf);

        m_imgGradeIcon = transform.FindChild("GradeIcon").GetComponent<Image>();
        m_imgGradeIcon.gameObject.SetActive(false);
        m_tfGradeProgress = transform.Find("GradeStar/Progress");
        m_tfFull = transform.Find("GradeStar/Full");
        m_textFullStarNum = m_tfFull.Find("Text").GetComponent<Text>();
        // Each of the five star slots must have a child named Flag; a slot's visibility shows how
        // many stars the grade has, and its flag marks a star already earned.
        for (int i = 0; i < MaxStar; i++) {
            Transform tfStar = m_tfGradeProgress.Find("Star" + i);
            Transform tfFlag = tfStar.Find("Flag");
            m_listStar.Add(tfStar);
            m_listFlag.Add(tfFlag);
        }
        m_tfFull.gameObject.SetActive(false);

        if(m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_imgHeadIcon.transform);
        }
    }
    void Start() {

    }

    void Update() {

    }

    /// <summary>
    /// Takes a custom photo keyed by role id when the id equals the custom-icon constant, otherwise
    /// the sprite named in the icon table entry; both loads are asynchronous, and a null texture
    /// leaves the old sprite.
    /// </summary>
    void SetIcon(short sID)
    {
        if(sID == GameDefine.CustomHeadIcon)
        {
            PhotoLoadMgr.Instance().LoadCustomHead(m_data.m_lRoleID, (string strName,Texture tex) => 
            {
                if(tex == null)
                {
                    return;
                }
                m_imgHeadIcon.sprite = Sprite.Create(tex as Texture2D, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            });
            return;
        }

        Protoheadicon head_icon = Singleton<ProtoManager>.instance.ProtoHeadIconTable.get(sID);
        ResLoadMgr.Instance().LoadRes(head_icon.sprite, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
                return;
            //创建精灵
            m_imgHeadIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });
    }
    void SetGradeInfo(short sGrade, int nStar)
    {
        // A grade of 0 logs a warning and returns, leaving the grade icon and stars as they were.
        if(sGrade == 0)
        {
            sGrade = 1;
            Debug.LogWarning("Get sGrade is 0 and modify to 1");
            return;
        }
        Protograde pGrade = Singleton<ProtoManager>.instance.ProtoGradeTable.get(sGrade);

        if (pGrade != null)
        {
            // The icon was hidden in Awake and is shown only when this callback gets a texture, so
            // a failed load leaves no grade icon.
            ResLoadMgr.Instance().LoadRes(pGrade.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D tex = br.m_resObj as Texture2D;
                if (tex == null)
                    return;
                m_imgGradeIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                m_imgGradeIcon.gameObject.SetActive(true);
            });
        }
        short maxGrade = Singleton<ProtoManager>.instance.GetMaxGrade();
        // At or above the highest grade, the star row is replaced by one counter that shows nStar
        // as a number instead of lit slots.
        if(sGrade >= maxGrade)
        {
            m_tfFull.gameObject.SetActive(true);
            m_tfGradeProgress.gameObject.SetActive(false);
            m_textFullStarNum.text = nStar.ToString();
        }
        else
        {
            m_tfFull.gameObject.SetActive(false);
            m_tfGradeProgress.gameObject.SetActive(true);
            // Example: starnum 4 and nStar 2 show slots 0 to 3, light the flags on slots 0 and 1,
            // and hide slot 4.
            for (int i = 0; i < MaxStar; i++)
            {
                m_listFlag[i].gameObject.SetActive(i < nStar);
                m_listStar[i].gameObject.SetActive(i < pGrade.starnum);
            }
        }
    }

    public void ViewFriendData(RelationInfo info)
    {
        m_data = info;

        m_hItem.SetData(m_data.m_lRoleID, (short)info.m_uIconID);

        SetGradeInfo((short)info.m_uGrade, (short)info.m_uStar);

        m_textAccountName.text = m_data.m_strRelationName;

        // Sex value 0 shows the boy flag; any other value shows the girl flag.
        bool isBoy = m_data.m_bSex == 0;
        m_tfBoyFlag.gameObject.SetActive(isBoy);
        m_tfGirlFlag.gameObject.SetActive(!isBoy);

        m_textState.text = GameDefine.EnCodeStateToString(info.m_gameState);
        // Inviting is offered only while the friend is in the hall state.
        m_btnInvite.gameObject.SetActive(info.m_gameState == (byte)enCodeState.ECS_HALL);
    }

    void DoInvite()
    {
        // A friend already in the player's team gets a notice instead of another invite request.
        if(TeamMgr.Instance().IsMyTeamMember(m_data.m_lRoleID))
        {
            NoticeMgr.Instance().Notice(5016);
            return;
        }

        List<ulong> listID = new List<ulong>();
        listID.Add(m_data.m_lRoleID);
        ServerMsgMgr.Instance().InviteToTeam(listID);
    }

    void ViewSelf()
    {
        // Role id 0 does nothing; the player's own id opens the local account panel on its person
        // tab, and any other id asks the server for that role's data.
        if(m_data.m_lRoleID != 0)
        {
            if(m_data.m_lRoleID == AccountInfoMgr.Instance().PlayerID)
            {
                AccountInfoPanel.Instance().SetEnable(true, PageTab.PageTab_Person);
            }
            else
            {
                ServerMsgMgr.Instance().RequestViewRole(m_data.m_lRoleID);
            }
        }
    }
}
