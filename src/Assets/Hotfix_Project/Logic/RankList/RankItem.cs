/*
 * Draws one row of a ranking list in one of two layouts: a player row ("NormalRankItem") or a ZD
 * row ("ZDRankItem"). Awake looks up every child by a fixed path and hides both layouts, so
 * nothing is visible until RefreshData is called. RefreshData picks the layout and filler methods
 * from uType and stores uType, so a later click opens either the ZD view or the player view. Grade
 * and ZD icons load asynchronously through ResLoadMgr; each callback turns the loaded texture into
 * a sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RankItem : MonoBehaviour
{
    /// <summary>
    /// Two sibling layouts under this row. ShowZDItem switches between them so that only one is
    /// active after each RefreshData case.
    /// </summary>
    Transform m_tfNormalRankItem;
    Transform m_tfZDRankItem;

    Text m_textZDRank;
    Image m_imgZDRankIcon1;
    Image m_imgZDRankIcon2;
    Image m_imgZDRankIcon3;
    Image m_imgZDIcon;
    Text m_textZDName;
    Text m_textZDLeaderName;
    Text m_textZDSeasonScore;
    Transform m_tfZDSeasonWard;
    GameObject m_objZDWardItem;

    Text m_textRank;
    Image m_imgRankIcon1;
    Image m_imgRankIcon2;
    Image m_imgRankIcon3;
    Text m_textName;
    Image m_imgHeadIcon;

    Text m_textAdd;
    Text m_textTotal;

    Transform m_tfGrade;
    Image m_imgGradeIcon;
    Transform m_tfGradeMax;
    Transform m_tfGradeNormal;
    Text m_textMaxNo;
    List<Transform> m_listGradeStar = new List<Transform>();

    /// <summary>
    /// Set from data.uRoleID in RefreshCommon and passed to the head icon. Click handling reads
    /// m_uPlayerID instead, which SetNormalCommon fills from the same field.
    /// </summary>
    ulong m_playerID;

    Button m_btn;

    /// <summary>
    /// Click targets. Each ID stays zero until a row of its kind has been filled, and the click
    /// handlers ignore a zero ID.
    /// </summary>
    ulong m_uPlayerID;
    ushort m_uType;
    ulong m_uZDId;
    /// <summary>
    /// Four reward slots built in Awake from UIItem0..UIItem3. GetSeasonWard shows one slot per
    /// reward entry.
    /// </summary>
    List<UIItem> m_listItem = new List<UIItem>();
    HeadIconItem m_hItem;
    /// <summary>
    /// Every path must exist in the prefab, because each Find result is used without a null check.
    /// Both layouts are hidden here, so a freshly spawned row shows nothing until RefreshData runs.
    /// </summary>
    void Awake()
    {
        m_tfNormalRankItem = transform.Find("NormalRankItem").transform;
        m_tfZDRankItem = transform.Find("ZDRankItem").transform;

        m_tfNormalRankItem.gameObject.SetActive(false);
        m_tfZDRankItem.gameObject.SetActive(false);

        m_textZDRank = transform.Find("ZDRankItem/Rank").GetComponent<Text>();
        m_imgZDRankIcon1 = transform.Find("ZDRankItem/Rank/Img1").GetComponent<Image>();
        m_imgZDRankIcon1.gameObject.SetActive(false);
        m_imgZDRankIcon2 = transform.Find("ZDRankItem/Rank/Img2").GetComponent<Image>();
        m_imgZDRankIcon2.gameObject.SetActive(false);
        m_imgZDRankIcon3 = transform.Find("ZDRankItem/Rank/Img3").GetComponent<Image>();
        m_imgZDRankIcon3.gameObject.SetActive(false);
        m_imgZDIcon = transform.Find("ZDRankItem/ZDIcon").GetComponent<Image>();
        m_textZDName = transform.Find("ZDRankItem/ZDName").GetComponent<Text>();
        m_textZDLeaderName = transform.Find("ZDRankItem/ZDLeaderName").GetComponent<Text>();
        m_textZDSeasonScore = transform.Find("ZDRankItem/ZDSeasonScore").GetComponent<Text>();
        m_tfZDSeasonWard = transform.Find("ZDRankItem/SeasonWard").transform;
        // The first child of SeasonWard is hidden here. The loop below also hides
        // UIItem0..UIItem3.
        m_objZDWardItem = m_tfZDSeasonWard.GetChild(0).gameObject;
        m_objZDWardItem.gameObject.SetActive(false);

        m_textRank = transform.Find("NormalRankItem/Rank").GetComponent<Text>();
        m_imgRankIcon1 = transform.Find("NormalRankItem/Rank/Img1").GetComponent<Image>();
        m_imgRankIcon2 = transform.Find("NormalRankItem/Rank/Img2").GetComponent<Image>();
        m_imgRankIcon3 = transform.Find("NormalRankItem/Rank/Img3").GetComponent<Image>();
        m_textName = transform.Find("NormalRankItem/Name").GetComponent<Text>();
        m_imgHeadIcon = transform.Find("NormalRankItem/Icon").GetComponent<Image>();

        m_textAdd = transform.Find("NormalRankItem/AddNo").GetComponent<Text>();
        m_textTotal = transform.Find("NormalRankItem/TotalNo").GetComponent<Text>();

        m_tfGrade = transform.Find("NormalRankItem/Grade");
        m_imgGradeIcon = m_tfGrade.Find("Icon").GetComponent<Image>();
        m_tfGradeMax = m_tfGrade.Find("Max");
        m_tfGradeNormal = m_tfGrade.Find("Normal");

        m_btn = transform.GetComponent<Button>();
        m_btn.onClick.AddListener(OnClickItem);

        m_textMaxNo = m_tfGradeMax.Find("No").GetComponent<Text>();
        // Exactly five stars, Star0..Star4, cached in order. RefreshGrade indexes them 0..4.
        for (int i = 0; i < 5; i++)
        {
            Transform tfStar = m_tfGradeNormal.Find("Star" + i);
            m_listGradeStar.Add(tfStar);
        }

        for (int i = 0; i < 4; i++)
        {
            Transform tf = transform.Find("ZDRankItem/SeasonWard/UIItem" + i);
            // The UIItem component is added at runtime, not taken from the prefab.
            UIItem item = tf.gameObject.AddComponent<UIItem>();
            m_listItem.Add(item);
            tf.gameObject.SetActive(false);
        }
        // The head icon item is created once under the Icon image. RefreshCommon reuses it for
        // every refresh of this row.
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_imgHeadIcon.transform);
        }
    }

    /// <summary>
    /// Fills the parts every player row shares: the rank badge, the name and the head icon. The
    /// icon ID is narrowed to short for HeadIconItem.SetData.
    /// </summary>
    void RefreshCommon(RankDataBase data)
    {
        SetRankIcon(data.uRankNo);
        m_textName.text = data.strName;
        m_playerID = data.uRoleID;
        m_hItem.SetData(m_playerID, (short)data.uIconID);
    }

    /// <summary>
    /// The icon loads asynchronously; if the result is not a Texture2D, the previous sprite is
    /// kept. At or above the maximum grade, the "Max" node shows uStar as a number. Below it, star
    /// i is shown when i &lt; uStar. For example, uStar 3 lights Star0..Star2, and any uStar of 5
    /// or more lights all five.
    /// </summary>
    void RefreshGrade(RankGrade data)
    {
        Protograde protoGrade = ProtoManager.instance.ProtoGradeTable.get((short)data.uGrade);
        ResLoadMgr.Instance().LoadRes(protoGrade.icon, BundleResType.BundleResType_Icon,
        (BundleRes br) =>
        {
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }
            // The sprite covers the whole texture with a centred pivot.
            m_imgGradeIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });

        if (data.uGrade >= ProtoManager.instance.GetMaxGrade())
        {
            m_tfGradeMax.gameObject.SetActive(true);
            m_tfGradeNormal.gameObject.SetActive(false);
            m_textMaxNo.text = data.uStar.ToString();
        }
        else
        {
            m_tfGradeMax.gameObject.SetActive(false);
            m_tfGradeNormal.gameObject.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                m_listGradeStar[i].gameObject.SetActive(i < data.uStar);
            }
        }
    }

    /// <summary>
    /// uChild 1 or 2 shows the added count and uChild 3 shows the total. Any other value keeps the
    /// visibility RefreshData set just before, where the total was made active. Both texts are
    /// written in every case.
    /// </summary>
    void RefreshEat(RankEat data, ushort uChild)
    {
        if (uChild == 1)
        {
            m_textAdd.gameObject.SetActive(true);
            m_textTotal.gameObject.SetActive(false);
        }
        else if (uChild == 2)
        {
            m_textAdd.gameObject.SetActive(true);
            m_textTotal.gameObject.SetActive(false);
        }
        else if (uChild == 3)
        {
            m_textAdd.gameObject.SetActive(false);
            m_textTotal.gameObject.SetActive(true);
        }
        m_textAdd.text = data.uAddnum.ToString();
        m_textTotal.text = data.uTotalnum.ToString();
    }

    /// <summary>
    /// uType 1 is a grade row and 2 is an eat row; both cast data to the subtype, so data must be
    /// that subtype. uType 3 only switches to the player layout. uType 4 fills the ZD layout from
    /// zdData. m_uType is stored first so that OnClickItem routes later clicks.
    /// </summary>
    public void RefreshData(RankDataBase data, ZDRankBase zdData, ZDHistoryRankBase zdHisData, ushort uType, ushort uChild)
    {
        m_uType = uType;
        switch (uType)
        {
            case 1:
                SetNormalCommon(data);
                // SetNormalCommon just hid the grade node, so it is turned back on for grade rows
                // only.
                m_tfGrade.gameObject.SetActive(true);
                RefreshGrade((RankGrade)data);
                ShowZDItem(false);
                break;
            case 2:
                SetNormalCommon(data);
                m_textTotal.gameObject.SetActive(true);
                RefreshEat((RankEat)data, uChild);
                ShowZDItem(false);
                break;
            case 3:
                ShowZDItem(false);
                break;
            case 4:
                ShowZDItem(true);
                RefreshZDRank(zdData);
                break;
        }
    }
    void OnClickItem()
    {
        if (m_uType == 4)
        {
            OpenZDInfoPanel();
        }
        else
        {
            OpenPlayerInfoPanel();
        }
    }
    /// <summary>
    /// A zero ID or the player's own ZD does nothing. Otherwise the recruit-info panel is opened
    /// and its data is requested from the server.
    /// </summary>
    void OpenZDInfoPanel()
    {
        if (m_uZDId != 0)
        {
            if (m_uZDId == ZDMgr.Instance().GetMyID())
            {
                return;
            }
            ZDViewRecuitInfoPanel.Instance().SetEnable(true);
            ServerMsgMgr.Instance().ZDViewInfo(m_uZDId);
        }
    }
    /// <summary>
    /// The player's own row opens the local account panel on the person tab. Any other nonzero ID
    /// sends a view-role request to the server.
    /// </summary>
    void OpenPlayerInfoPanel()
    {
        if (m_uPlayerID != 0)
        {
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
    void ShowZDItem(bool bShow)
    {
        m_tfZDRankItem.gameObject.SetActive(bShow);
        m_tfNormalRankItem.gameObject.SetActive(!bShow);
    }
    /// <summary>
    /// Hides every optional section before the type-specific method turns on the one it needs. This
    /// order matters: a row refreshed as a different uType would otherwise keep the previous type's
    /// grade or counters.
    /// </summary>
    void SetNormalCommon(RankDataBase data)
    {
        m_uPlayerID = data.uRoleID;
        m_tfGrade.gameObject.SetActive(false);
        m_textAdd.gameObject.SetActive(false);
        m_textTotal.gameObject.SetActive(false);
        RefreshCommon(data);
    }
    /// <summary>
    /// Stores the ZD ID for clicks, then fills the text fields, icon, rank badge and reward slots
    /// from the same record.
    /// </summary>
    void RefreshZDRank(ZDRankBase zrb)
    {
        m_uZDId = zrb.uZDId;
        m_textZDName.text = zrb.name;
        m_textZDLeaderName.text = zrb.leader;
        m_textZDSeasonScore.text = zrb.score.ToString();
        LoadZDIconRes(m_imgZDIcon, zrb.uIconId);

        SetZDRankIcon(zrb.uRankNum);
        GetSeasonWard(zrb.uRankNum);
    }
    /// <summary>
    /// If the icon table has no entry, the image is left untouched. If it has one, the image is
    /// shown at once and its sprite is replaced when the load callback delivers a texture.
    /// </summary>
    void LoadZDIconRes(Image iconImage, int resIconId)
    {
        Protozdicon protoZDIcon = ProtoManager.instance.ProtoZDIconTable.get(resIconId);
        if (protoZDIcon != null)
        {
            ResLoadMgr.Instance().LoadRes(protoZDIcon.icon, BundleResType.BundleResType_Icon,
                (BundleRes br) =>
                {
                    Texture2D tex = br.m_resObj as Texture2D;
                    if (tex == null)
                    {
                        return;
                    }
                    iconImage.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                });
            iconImage.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow as LoadZDIconRes, but it looks the icon up in the item table.
    /// </summary>
    void LoadZDWardIconRes(Image iconImage, int resIconId)
    {
        Protoitem protoItem = ProtoManager.instance.ProtoItemTable.get(resIconId);
        if (protoItem != null)
        {
            ResLoadMgr.Instance().LoadRes(protoItem.icon, BundleResType.BundleResType_Icon,
                (BundleRes br) =>
                {
                    Texture2D tex = br.m_resObj as Texture2D;
                    if (tex == null)
                    {
                        return;
                    }
                    iconImage.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                });
            iconImage.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Ranks 1–3 show the matching medal image with empty text. Ranks 4 and up show the number, for
    /// example 12 shows "12". Rank 0 shows neither.
    /// </summary>
    void SetZDRankIcon(ushort rankNum)
    {
        m_imgZDRankIcon1.gameObject.SetActive(rankNum == (ushort)1);
        m_imgZDRankIcon2.gameObject.SetActive(rankNum == (ushort)2);
        m_imgZDRankIcon3.gameObject.SetActive(rankNum == (ushort)3);
        m_textZDRank.text = rankNum >= (ushort)4 ? rankNum.ToString() : string.Empty;
    }

    void SetRankIcon(ushort rankNum)
    {
        m_imgRankIcon1.gameObject.SetActive(rankNum == (ushort)1);
        m_imgRankIcon2.gameObject.SetActive(rankNum == (ushort)2);
        m_imgRankIcon3.gameObject.SetActive(rankNum == (ushort)3);
        m_textRank.text = rankNum >= (ushort)4 ? rankNum.ToString() : string.Empty;
    }
    /// <summary>
    /// If the rank has no reward entry, the slots keep their previous state. Otherwise all four
    /// slots are hidden, and then one is shown per itemid entry. itemid and itemnum are read at the
    /// same index, and each index needs a slot in m_listItem.
    /// </summary>
    void GetSeasonWard(ushort rankNum)
    {
        Protozhandui_rank protoZDRank = ProtoManager.instance.ProtoZDRankWardTable.get((short)rankNum);
        if (protoZDRank == null)
        {
            return;
        }
        for (int i = 0; i < m_listItem.Count; i++)
        {
            m_listItem[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < protoZDRank.itemid.Count; i++)
        {
            m_listItem[i].gameObject.SetActive(true);
            Protoitem proteItem = ItemsMgr.Instance().GetItemData(protoZDRank.itemid[i]);
            m_listItem[i].SetItemData(protoZDRank.itemnum[i], proteItem);
        }
    }
}
