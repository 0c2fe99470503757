/*
 * Season settlement screen. Refresh opens it and fills the previous and current grade, the
 * previous rank and a row of reward items. Reward slots are pooled UIItem objects made from the
 * UI/UIItem resource and reused across calls. The OK button hides the panel and passes control
 * back to ProceduresSettlementMgr.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 赛季结算界面: 上赛季的段位与排名, 新赛季的段位, 赛季奖励
/// </summary>
public class SeasonSettlementPanel : UIPanel
{
    /// <summary>
    /// Slot n sits at x = n * 250, so the third reward shown is at 500.
    /// </summary>
    private const float ITEM_WIDTH = 250.0f;

    private static SeasonSettlementPanel m_instance;

    Text m_textHisGrade;
    Text m_textHisStar;
    Text m_textHisRank;
    Text m_textNowGrade;
    Text m_textNowStar;
    Image m_imgHisGrade;
    Image m_imgNowGrade;

    Transform m_tfParent;
    Object m_objItem;
    List<UIItem> m_listItem = new List<UIItem>();

    public static SeasonSettlementPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textHisGrade = transform.Find("HisGrade/Name").GetComponent<Text>();
        m_textHisStar = transform.Find("HisGrade/Star").GetComponent<Text>();
        m_textHisRank = transform.Find("HisGrade/Rank").GetComponent<Text>();
        m_imgHisGrade = transform.Find("HisGrade/Icon").GetComponent<Image>();
        m_textNowGrade = transform.Find("NowGrade/Name").GetComponent<Text>();
        m_textNowStar = transform.Find("NowGrade/Star").GetComponent<Text>();
        m_imgNowGrade = transform.Find("NowGrade/Icon").GetComponent<Image>();

        m_tfParent = transform.Find("Rewards");
        m_objItem = Resources.Load("UI/UIItem");

        Button btnOK = transform.Find("ButtonOK").GetComponent<Button>();
        btnOK.onClick.AddListener(() =>
        {
            // The panel is hidden before GoNext, so the next settlement step starts with it
            // closed.
            SetEnable(false);
            ProceduresSettlementMgr.Instance().GoNext();
        });
    }

    public void Refresh(SeasonMatchData data)
    {
        SetEnable(true);

        SetGrade(data.hisgrade, data.hisstar, m_textHisGrade, m_textHisStar, m_imgHisGrade);
        SetGrade(data.nowgrade, data.nowstar, m_textNowGrade, m_textNowStar, m_imgNowGrade);
        m_textHisRank.text = data.hisrankno.ToString();

        // All pooled slots are hidden first, so leftovers from a longer earlier reward list do not
        // show.
        for (int i = 0; i < m_listItem.Count; i++)
        {
            m_listItem[i].gameObject.SetActive(false);
        }
        if (data.list == null)
        {
            return;
        }

        int nIndex = 0;
        for (int i = 0; i < data.list.Count; i++)
        {
            int nID = data.list[i].nID;
            // Ids under 10000 are read as item ids, others as skin ids turned into virtual items;
            // for example, 20001 goes through GetVirtulItemWithSkinID.
            Protoitem infoItem = nID < 10000 ? ItemsMgr.Instance().GetItemData(nID) : ItemsMgr.Instance().GetVirtulItemWithSkinID(nID);
            // A reward with no item data takes no slot, since nIndex advances only for shown
            // rewards.
            if (infoItem == null)
            {
                continue;
            }
            if (nIndex >= m_listItem.Count)
            {
                // When no free slot is left, a new one is created under Rewards, its scale is
                // reset to one, and it is added to the pool.
                GameObject go = Instantiate(m_objItem as GameObject);
                go.transform.SetParent(m_tfParent);
                go.transform.localScale = Vector3.one;
                m_listItem.Add(go.AddComponent<UIItem>());
            }
            m_listItem[nIndex].gameObject.SetActive(true);
            m_listItem[nIndex].transform.localPosition = new Vector3(nIndex * ITEM_WIDTH, 0, 0);
            m_listItem[nIndex].SetItemData(data.list[i].nNum, infoItem);
            nIndex++;
        }
    }

    void SetGrade(ushort uGrade, ushort uStar, Text textName, Text textStar, Image imgIcon)
    {
        // The star count is written before the lookup, so it shows even when the grade is not in
        // the table; in that case the name is blanked and no icon load starts.
        textStar.text = uStar.ToString();
        Protograde proto = Singleton<ProtoManager>.instance.ProtoGradeTable.get((short)uGrade);
        if (proto == null)
        {
            textName.text = string.Empty;
            return;
        }
        textName.text = proto.name;
        ResLoadMgr.Instance().LoadRes(proto.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            // A loaded resource that is not a Texture2D leaves the image as it was.
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }
            imgIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });
    }
}
