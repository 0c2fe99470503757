/*
 * Shows a scrolling list of rows built from lists the server sends. SetEnable(true) asks the
 * server for the list. Events from ZDMgr then drive Refresh for a full list, a refetch after an
 * add, and a local delete after a removal. Refresh pools rows by index: it hides all of them,
 * reuses as many as needed and clones the hidden template for the rest. ZDCareItem fills one row
 * from a zhandui record, loads its icon, and on click opens the view panel and requests that
 * entry's details.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using msg_class;

public class ZDCarePanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance() returns null before any panel has awoken and returns the most
    /// recently awoken panel after that.
    /// </summary>
    private static ZDCarePanel m_instance;

    Transform m_tfCare;
    Transform m_tfParent;
    List<ZDCareItem> m_listCareItem = new List<ZDCareItem>();

    public static ZDCarePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_tfParent = transform.Find("Scroll View/Viewport/Content");
        m_tfCare = m_tfParent.Find("ZDCareItem");
        m_tfCare.gameObject.SetActive(false);

        ZDMgr.Instance().m_eventGetCareListInfo += Refresh;
        ZDMgr.Instance().m_eventRemoveCare += OnRemoveCare;
        ZDMgr.Instance().m_eventAddCare += OnAddCare;
    }

    void OnDestroy()
    {
        ZDMgr.Instance().m_eventGetCareListInfo -= Refresh;
        ZDMgr.Instance().m_eventRemoveCare -= OnRemoveCare;
        ZDMgr.Instance().m_eventAddCare -= OnAddCare;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);

        if (bEnable)
        {
            ServerMsgMgr.Instance().ZDGetAttentios();
        }
    }

    /// <summary>
    /// The added id is not read; the whole list is fetched again, and Refresh rebuilds the rows
    /// from the reply.
    /// </summary>
    void OnAddCare(ulong uID)
    {
        ServerMsgMgr.Instance().ZDGetAttentios();
    }

    void OnRemoveCare(ulong uID)
    {
        // Only the first row with a matching id is removed and destroyed; the loop stops right
        // after Remove so it does not step through the shifted list.
        for (int i = 0; i < m_listCareItem.Count; i++)
        {
            if (m_listCareItem[i].GetID() == uID)
            {
                ZDCareItem item = m_listCareItem[i];
                m_listCareItem.Remove(item);
                GameObject.Destroy(item.gameObject);
                break;
            }
        }
    }

    void Refresh(List<zhandui> list)
    {
        // Lists that arrive while the panel is hidden are dropped, since SetEnable(true) requests
        // a fresh one anyway.
        if (!gameObject.activeSelf)
        {
            return;
        }

        // For example, with 5 existing rows a list of 3 reuses rows 0 to 2 and leaves rows 3 and 4
        // hidden, while a list of 7 reuses all 5 and clones 2 new ones.
        int nOldCnt = m_listCareItem.Count;
        for (int i = 0; i < nOldCnt; i++)
        {
            m_listCareItem[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (i < nOldCnt)
            {
                m_listCareItem[i].gameObject.SetActive(true);
                m_listCareItem[i].SetData(list[i]);
            }
            else
            {
                ZDCareItem item = NewCareItem();
                item.SetData(list[i]);
                m_listCareItem.Add(item);
            }
        }
    }

    ZDCareItem NewCareItem()
    {
        GameObject obj = GameObject.Instantiate(m_tfCare.gameObject);
        obj.gameObject.SetActive(true);
        // Scale is saved and restored because SetParent keeps the world transform.
        Vector3 v = obj.transform.localScale;
        obj.transform.SetParent(m_tfParent);
        obj.transform.localScale = v;
        // The clone is active, so the added component's Awake runs inside AddComponent and finds
        // its child widgets before SetData is called.
        ZDCareItem comScirpt = obj.AddComponent<ZDCareItem>();
        return comScirpt;
    }
}

public class ZDCareItem : MonoBehaviour
{
    Button m_btn;
    Image m_imgIcon;
    Text m_textName;
    Text m_textID;
    Text m_textRank;
    Text m_textFans;
    Text m_textMembers;
    Text m_textScore;
    Text m_textLeaderName;
    ulong m_uID;

    void Awake()
    {
        m_imgIcon = transform.Find("IconBg/Icon").GetComponent<Image>();
        m_textName = transform.Find("Name").GetComponent<Text>();
        m_textID = transform.Find("ID").GetComponent<Text>();
        m_textRank = transform.Find("Rank").GetComponent<Text>();
        m_textFans = transform.Find("Fans").GetComponent<Text>();
        m_textMembers = transform.Find("Members").GetComponent<Text>();
        m_textScore = transform.Find("Score").GetComponent<Text>();
        m_textLeaderName = transform.Find("LeadName").GetComponent<Text>();
        m_btn = transform.GetComponent<Button>();
        m_btn.onClick.AddListener(() =>
        {
            OnClick();
        });
    }

    void OnClick()
    {
        ZDViewRecuitInfoPanel.Instance().SetEnable(true);
        ServerMsgMgr.Instance().ZDViewInfo(m_uID);
    }

    public ulong GetID()
    {
        return m_uID;
    }

    public void SetData(zhandui info)
    {
        m_uID = info.zhanduiid;
        m_textScore.text = info.score.ToString();
        m_textLeaderName.text = info.leader;
        m_textFans.text = info.attentions.ToString();
        m_textID.text = m_uID.ToString();
        m_textName.text = info.zhanduiname;
        // A rank of zero or below shows the fixed unranked text instead of a number.
        m_textRank.text = info.rankno > 0 ? info.rankno.ToString() : "未上榜";
        // For example, 3 members and a maximum of 10 show "3/10".
        m_textMembers.text = string.Format("{0:d}/{1:d}", info.members, info.maxnum);
        // The icon is looked up in the icon table by the record's icon id and then loaded
        // asynchronously; the sprite is left unchanged if the loaded object is not a texture.
        Protozdicon zdIcon = Singleton<ProtoManager>.instance.ProtoZDIconTable.get((int)info.icon);
        ResLoadMgr.Instance().LoadRes(zdIcon.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            Texture2D tex2d = br.m_resObj as Texture2D;
            if (tex2d == null)
            {
                return;
            }
            m_imgIcon.sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0.5f, 0.5f));
        });
    }
}
