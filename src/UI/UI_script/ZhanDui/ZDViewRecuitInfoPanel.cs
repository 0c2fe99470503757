/*
 * Shows another team's profile and honors and lets the player apply, follow or unfollow it.
 * SetEnable(true) blanks the previous team and sets the current id to 0; ZDMgr then raises the
 * other-info event, and OnReceiveInfo fills the fields, sets the button states and schedules
 * RefreshHonor. The three action buttons act on m_uZDID, so they do nothing until data has
 * arrived. Follow changes from ZDMgr reach OnCareChange, which only touches the buttons when the
 * id matches the shown team.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 查看其他战队的信息: 战队资料, 荣誉; 可申请加入, 关注或取消关注
/// </summary>
public class ZDViewRecuitInfoPanel : UIPanel
{
    /// <summary>
    /// Set to the last instance that ran Awake; Instance() returns null before that.
    /// </summary>
    private static ZDViewRecuitInfoPanel m_instance;

    Image m_imgIcon;
    Text m_textName;
    Text m_textID;
    Text m_textLevel;
    Text m_textMembers;
    Text m_textFans;
    Text m_textRank;
    Text m_textLeaderName;
    Text m_textCondition;
    Text m_textNotice;

    Button m_btnApply;
    Button m_btnCare;
    Button m_btnCancelCare;

    Transform m_tfHonorParent;
    /// <summary>
    /// Honor row prefab, cloned on demand in RefreshHonor.
    /// </summary>
    Object m_objHonor;
    /// <summary>
    /// Pool of honor rows; rows beyond the current count are hidden rather than destroyed, and are
    /// reused on the next refresh.
    /// </summary>
    List<ZDHonorContainer> m_listHonor = new List<ZDHonorContainer>();

    /// <summary>
    /// Id of the shown team; 0 means no data yet, which turns the three action buttons and the
    /// follow update into no-ops.
    /// </summary>
    ulong m_uZDID = 0;

    public static ZDViewRecuitInfoPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_imgIcon = transform.Find("IconBg/Icon").GetComponent<Image>();
        m_textName = transform.Find("Name").GetComponent<Text>();
        m_textID = transform.Find("ID").GetComponent<Text>();
        m_textLevel = transform.Find("Level").GetComponent<Text>();
        m_textMembers = transform.Find("Members").GetComponent<Text>();
        m_textFans = transform.Find("Fans").GetComponent<Text>();
        m_textRank = transform.Find("Rank").GetComponent<Text>();
        m_textLeaderName = transform.Find("LeaderName").GetComponent<Text>();
        m_textCondition = transform.Find("Condition").GetComponent<Text>();
        m_textNotice = transform.Find("Notice").GetComponent<Text>();

        m_tfHonorParent = transform.Find("Honor/Scroll View/Viewport/Content");
        m_objHonor = Resources.Load("UI/ZDHonorContainer");

        m_btnApply = transform.Find("ButtonApply").GetComponent<Button>();
        m_btnApply.onClick.AddListener(() =>
        {
            if (m_uZDID != 0)
            {
                ServerMsgMgr.Instance().ZDApplyJoin(m_uZDID);
            }
        });

        m_btnCare = transform.Find("ButtonCare").GetComponent<Button>();
        m_btnCare.onClick.AddListener(() =>
        {
            if (m_uZDID != 0)
            {
                ServerMsgMgr.Instance().ZDAttention(m_uZDID);
            }
        });

        m_btnCancelCare = transform.Find("ButtonCancelCare").GetComponent<Button>();
        m_btnCancelCare.onClick.AddListener(() =>
        {
            if (m_uZDID != 0)
            {
                ServerMsgMgr.Instance().ZDCancelAttentions(m_uZDID);
            }
        });

        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });

        // Handlers on the shared ZDMgr; OnDestroy removes the same three so the manager does not
        // call into a destroyed panel.
        ZDMgr.Instance().m_eventOtherInfo += OnReceiveInfo;
        ZDMgr.Instance().m_eventAddCare += OnCareChange;
        ZDMgr.Instance().m_eventRemoveCare += OnCareChange;
    }

    void OnDestroy()
    {
        ZDMgr.Instance().m_eventOtherInfo -= OnReceiveInfo;
        ZDMgr.Instance().m_eventAddCare -= OnCareChange;
        ZDMgr.Instance().m_eventRemoveCare -= OnCareChange;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            //数据到来前清空上一次的显示
            m_uZDID = 0;
            m_textName.text = string.Empty;
            m_textID.text = string.Empty;
            m_textNotice.text = string.Empty;
            m_btnApply.gameObject.SetActive(false);
            m_btnCare.gameObject.SetActive(false);
            m_btnCancelCare.gameObject.SetActive(false);
            for (int i = 0; i < m_listHonor.Count; i++)
            {
                m_listHonor[i].gameObject.SetActive(false);
            }
        }
    }

    void OnReceiveInfo(ZDInfo info)
    {
        // Events that arrive while the panel is closed are ignored.
        if (!gameObject.activeSelf)
        {
            return;
        }

        m_uZDID = info.nID;
        m_textName.text = info.strName;
        m_textID.text = info.nID.ToString();
        m_textLevel.text = info.uLevel.ToString();
        m_textMembers.text = string.Format("{0:d}/{1:d}", info.uCurNum, info.uMaxNum);
        m_textFans.text = info.uFansNum.ToString();
        m_textRank.text = info.uRankNum.ToString();
        m_textLeaderName.text = info.strLeaderName;
        // The join condition is shown only when ZDMgr reports the team as recruiting.
        m_textCondition.text = ZDMgr.Instance().IsRecruit(info.nID) ? GameDefine.GetConditionString(info.chktype, info.needgrade) : string.Empty;
        m_textNotice.text = info.strNotice;

        Protozdicon picon = Singleton<ProtoManager>.instance.ProtoZDIconTable.get((int)info.uIconID);
        if (picon != null)
        {
            // The icon loads asynchronously; a result that is not a Texture2D leaves the previous
            // sprite in place.
            ResLoadMgr.Instance().LoadRes(picon.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D tex = br.m_resObj as Texture2D;
                if (tex == null)
                {
                    return;
                }
                // Builds a sprite over the whole texture with a centred pivot.
                m_imgIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            });
        }

        //已有战队的玩家不能再申请
        m_btnApply.gameObject.SetActive(ZDMgr.Instance().GetMyID() == 0);
        // Called directly so the follow buttons match the new id at once, without waiting for a
        // follow event.
        OnCareChange(m_uZDID);

        //荣誉列表随战队信息之后到来
        StartCoroutine(RefreshHonor(m_uZDID));
    }

    void OnCareChange(ulong uID)
    {
        // Ignores changes for other teams and any change before a team is shown.
        if (uID != m_uZDID || m_uZDID == 0)
        {
            return;
        }
        bool bCared = ZDMgr.Instance().IsCared(m_uZDID);
        m_btnCare.gameObject.SetActive(!bCared);
        m_btnCancelCare.gameObject.SetActive(bCared);
    }

    IEnumerator RefreshHonor(ulong uID)
    {
        // Waiting until the end of the frame lets the honor list reach ZDMgr; if another team was
        // shown meanwhile, the id check below drops this stale refresh.
        yield return new WaitForEndOfFrame();

        if (uID != m_uZDID)
        {
            yield break;
        }

        List<msg_class.zhdui_honor> list = ZDMgr.Instance().GetHonorList(uID);
        // A missing list counts as zero honors, so every pooled row gets hidden.
        int nCount = list == null ? 0 : list.Count;
        for (int i = 0; i < nCount; i++)
        {
            if (i >= m_listHonor.Count)
            {
                GameObject go = Object.Instantiate(m_objHonor) as GameObject;
                // SetParent keeps the world scale by default, which alters the local scale;
                // restoring the saved local scale keeps the prefab's own size.
                Vector3 vScale = go.transform.localScale;
                go.transform.SetParent(m_tfHonorParent);
                go.transform.localScale = vScale;
                m_listHonor.Add(go.GetComponent<ZDHonorContainer>());
            }
            m_listHonor[i].gameObject.SetActive(true);
            m_listHonor[i].SetData(list[i]);
        }
        for (int i = nCount; i < m_listHonor.Count; i++)
        {
            m_listHonor[i].gameObject.SetActive(false);
        }
    }
}
