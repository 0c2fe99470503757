/*
 * Fills one row of a new-member list. Awake finds the child widgets by name and wires the row's
 * own button plus its ButtonCross and ButtonRefuse buttons. RefreshData later fills the name,
 * state, head icon and grade from a newmember message and stores its role ID. Every click handler
 * works only from that stored ID, so RefreshData must run before a click can act on a member.
 */
using google.protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZDCheckMemContainer : MonoBehaviour
{
    /// <summary>
    /// Number of star objects expected under Grade/Normal, named Star0 to Star4.
    /// </summary>
    const int GradeStarNum = 5;

    private Text m_textName;
    private Transform m_tfGrade;
    private Image m_imgGradeIcon;
    private Transform m_tfGradeMax;
    private Transform m_tfGradeNormal;
    private List<Transform> m_listGradeStar = new List<Transform>();
    private Text m_textMaxNo;
    private Text m_textState;
    /// <summary>
    /// Stays 0 until RefreshData runs, and OnClickItem treats 0 as "no member shown".
    /// </summary>
    private ulong m_uPlayerID;

    private Transform m_tfHeadParent;
    private HeadIconItem m_hItem;

    private Button m_btn;
    private Button m_btnCorss;
    private Button m_btnRefuse;

    void Awake()
    {
        m_textName = transform.Find("Name").GetComponent<Text>();
        m_tfHeadParent = transform.Find("Icon");

        m_tfGrade = transform.Find("Grade");
        m_imgGradeIcon = m_tfGrade.Find("Icon").GetComponent<Image>();
        m_tfGradeMax = m_tfGrade.Find("Max");
        m_tfGradeNormal = m_tfGrade.Find("Normal");
        m_textMaxNo = m_tfGradeMax.Find("No").GetComponent<Text>();

        m_textState = transform.Find("State").GetComponent<Text>();
        m_btn = transform.GetComponent<Button>();
        m_btn.onClick.AddListener(OnClickItem);
        m_btnCorss = transform.Find("ButtonCross").GetComponent<Button>();
        m_btnCorss.onClick.AddListener(OnCorss);
        m_btnRefuse = transform.Find("ButtonRefuse").GetComponent<Button>();
        m_btnRefuse.onClick.AddListener(OnRefuse);

        for (int i = 0; i < GradeStarNum; i++)
        {
            // List index i holds StarN with N equal to i, so RefreshGrade can light the first
            // uStar entries.
            Transform tempStar = m_tfGradeNormal.Find("Star" + i);
            m_listGradeStar.Add(tempStar);
        }

        if (m_hItem == null)
        {
            // The head icon is created once under Icon here, so RefreshData must not be called
            // before Awake.
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_tfHeadParent);
        }
    }

    void RefreshGrade(ushort uGrade, ushort uStar)
    {
        // The grade's table row supplies the icon path, and the sprite arrives later in the load
        // callback.
        Protograde protordGrade = Singleton<ProtoManager>.instance.ProtoGradeTable.get((Int16)uGrade);
        ResLoadMgr.Instance().LoadRes(protordGrade.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            Texture2D texIcon = br.m_resObj as Texture2D;
            if (texIcon == null)
            {
                return;
            }

            m_imgGradeIcon.sprite = Sprite.Create(texIcon, new Rect(0.0f, 0.0f, texIcon.width, texIcon.height), new Vector2(0.5f, 0.5f));
        });

        // At or above the top grade, the star row is replaced by a plain number showing uStar.
        if (uGrade >= Singleton<ProtoManager>.instance.GetMaxGrade())
        {
            m_tfGradeMax.gameObject.SetActive(true);
            m_tfGradeNormal.gameObject.SetActive(false);

            m_textMaxNo.text = uStar.ToString();
        }
        else
        {
            m_tfGradeMax.gameObject.SetActive(false);
            m_tfGradeNormal.gameObject.SetActive(true);

            for (int i = 0; i < GradeStarNum; i++)
            {
                // Shows only the first uStar stars, so uStar 3 lights Star0 to Star2 and any value
                // of 5 or more lights all five.
                m_listGradeStar[i].gameObject.SetActive(i < (int)uStar);
            }
        }
    }

    public UInt64 GetDataRoleID( )
    {
        return m_uPlayerID;
    }

    public void RefreshData(msg_class.newmember data)
    {
        m_uPlayerID = data.roleid;
        m_textName.text = data.name;
        m_textState.text = GameDefine.EnCodeStateToString((byte)data.state);

        // Passes the stored ID and the icon number from the message to the shared head icon item.
        m_hItem.SetData(m_uPlayerID, (Int16)data.icon);

        RefreshGrade(data.grade, data.star);
    }

    void OnCorss()
    {
        ServerMsgMgr.Instance().PermitZDNewmember(m_uPlayerID);
    }

    void OnRefuse()
    {
        ServerMsgMgr.Instance().RefuseZDNewmember(m_uPlayerID);
    }

    void OnClickItem()
    {
        if (m_uPlayerID == 0)
        {
            return;
        }

        // The player's own row opens their account panel on the Person tab instead of asking the
        // server for a role view.
        if (m_uPlayerID == AccountInfoMgr.Instance().PlayerID)
        {
            AccountInfoPanel.Instance().SetEnable(true, PageTab.PageTab_Person);
        }
        else
        {
            ServerMsgMgr.Instance().RequestViewRole(m_uPlayerID);
        }
    }
}
