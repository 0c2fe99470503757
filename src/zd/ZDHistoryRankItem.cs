/*
 * Renders one historical ranking row: a rank badge or number, the team icon, name and season
 * month, and a horizontal strip of member entries. RefreshZDHisData rebuilds that strip from a
 * template child kept hidden at index 0, then sizes the content to fit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZDHistoryRankItem : MonoBehaviour
{
    private Image m_imgRankIcon;
    private Image m_imgZDIcon;
    private Text m_textZDName;
    private Text m_textRank;
    private Text m_textSeason;
    private List<ZDMembers> m_listZDMembers = new List<ZDMembers>();
    private GameObject m_gameObject;
    private Transform m_tfZDMembers;
    private RectTransform m_rtZDMemberItem;
    private GridLayoutGroup m_glgZDMemberItem;

    private Text m_textZDRank;
    private Image m_imgZDRankIcon1;
    private Image m_imgZDRankIcon2;
    private Image m_imgZDRankIcon3;

    private HeadIconItem m_hItem;
    void Awake()
    {
        m_textZDRank = transform.Find("Rank").GetComponent<Text>();
        m_imgZDRankIcon1 = transform.Find("Rank/Img1").GetComponent<Image>();
        m_imgZDRankIcon2 = transform.Find("Rank/Img2").GetComponent<Image>();
        m_imgZDRankIcon3 = transform.Find("Rank/Img3").GetComponent<Image>();
        m_imgZDIcon = transform.Find("ZDIcon").GetComponent<Image>();
        m_textZDName = transform.Find("ZDName").GetComponent<Text>();
        m_textRank = transform.Find("TextRank").GetComponent<Text>();
        m_textSeason = transform.Find("Season").GetComponent<Text>();
        m_tfZDMembers = transform.Find("ZDMembers/ScrollView/Viewport/Content").transform;
        // The first child is the template; refreshes keep it and destroy every later child.
        m_gameObject = m_tfZDMembers.GetChild(0).gameObject;
        m_gameObject.SetActive(false);
        m_rtZDMemberItem = m_tfZDMembers.GetComponent<RectTransform>();
        m_glgZDMemberItem = m_tfZDMembers.GetComponent<GridLayoutGroup>();
    }

    public void RefreshZDHisData(ZDHistoryRankBase zrb)
    {
        SetZDRankIcon(zrb.uRankNum);
        LoadZDIconRes(m_imgZDIcon, zrb.uIconId);
        m_textRank.text = "赛季排名： 第 " + zrb.uRankNum.ToString() + " 名";
        m_textZDName.text = zrb.name;
        m_textSeason.text = TimeSpanToDateFormat(zrb.uRankTime);
        // Starts at 1 so the template survives. Destroy is deferred to the end of the frame, so
        // childCount and indices stay stable during this loop.
        for (int i = 1; i < m_tfZDMembers.childCount; i++)
        {
            Destroy(m_tfZDMembers.GetChild(i).gameObject);
        }
        for (int i = 0; i < zrb.listZDMembers.Count; i++)
        {
            GameObject g = GameObject.Instantiate(m_gameObject);
            g.transform.SetParent(m_tfZDMembers.transform);
            g.transform.localScale = Vector3.one;
            g.transform.localEulerAngles = Vector3.zero;
            Image img = g.transform.Find("Icon").GetComponent<Image>();
            Text text = g.transform.Find("Text").GetComponent<Text>();
            // m_hItem is replaced for each clone, so SetZDMemberIcon acts on the item just made
            // for this member.
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(img.transform);
            SetZDMemberIcon(zrb.listZDMembers[i].roleId, (short)zrb.listZDMembers[i].iconId);
            text.text = zrb.listZDMembers[i].memberName;
            g.gameObject.SetActive(true);
        }
        // Width is the member count times cell plus spacing; 3 members with cell 80 and spacing 10
        // give 270. Height covers one row.
        float width = zrb.listZDMembers.Count * (m_glgZDMemberItem.cellSize.x + m_glgZDMemberItem.spacing.x);
        float height = m_glgZDMemberItem.cellSize.y + m_glgZDMemberItem.spacing.y;
        m_rtZDMemberItem.sizeDelta = new Vector2(width, height);
    }
    /// <summary>
    /// 下载军团图标
    /// </summary>
    void LoadZDIconRes(Image iconImage, int resIconId)
    {
        // An unknown icon id leaves the image unchanged. Otherwise the image is shown at once and
        // its sprite is set when the texture arrives.
        var res = Singleton<ProtoManager>.instance.ProtoZDIconTable.get(resIconId);
        if (res != null)
        {
            ResLoadMgr.Instance().LoadRes(res.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D iconRes = br.m_resObj as Texture2D;
                if (iconRes == null)
                {
                    return;
                }
                iconImage.sprite = Sprite.Create(iconRes, new Rect(0, 0, iconRes.width, iconRes.height), new Vector2(0.5f, 0.5f));
            });
            iconImage.gameObject.SetActive(true);
        }
    }

    void SetZDMemberIcon(ulong playerId, short iconId)
    {
        m_hItem.SetData(playerId, iconId);
        
    }
    void SetZDRankIcon(ushort rankNum)
    {
        // Ranks 1 to 3 show one of three badge images with no text, 4 and above show the number,
        // and 0 shows nothing.
        m_imgZDRankIcon1.gameObject.SetActive(rankNum == 1);
        m_imgZDRankIcon2.gameObject.SetActive(rankNum == 2);
        m_imgZDRankIcon3.gameObject.SetActive(rankNum == 3);
        m_textZDRank.text = rankNum >= 4 ? rankNum.ToString() : string.Empty;
    }
    string TimeSpanToDateFormat(ulong time)
    {
        // Converts the time with the shared converter and shows only year and month, in "yyyy/MM"
        // form.
        System.DateTime dt = GameDefine.ConvertIntDatetime(time);
        return dt.ToString("yyyy/MM");
    }
}
