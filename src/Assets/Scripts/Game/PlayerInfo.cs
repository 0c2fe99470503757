/*
 * One row of the settlement ranking. Awake looks up the child widgets by name, so it must run
 * before SetData. SetData fills them from a result record and highlights the row whose playerid
 * matches the logged-in player. It shows the run-away mark only when selfout is 1 and reuses a
 * single head icon item per row.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 结算排行中的一行: 一名玩家的名次、名字、重量、吃的数量和奖励
/// </summary>
public class PlayerInfo : MonoBehaviour
{
    private Text m_textRank;
    private Text m_textName;
    private Text m_textID;
    private Text m_textWeight;
    private Text m_textEatNum;
    private Text m_textEatPlayer;
    private Text m_textGold;
    private Transform m_tfSelf;
    private Transform m_tfRunAway;
    private Image m_imgIcon;
    private HeadIconItem m_hItem;

    void Awake()
    {
        m_textRank = transform.Find("RankNum").GetComponent<Text>();
        m_textName = transform.Find("Name").GetComponent<Text>();
        m_textID = transform.Find("ID").GetComponent<Text>();
        m_textWeight = transform.Find("Weight").GetComponent<Text>();
        m_textEatNum = transform.Find("EatNum").GetComponent<Text>();
        m_textEatPlayer = transform.Find("EatPlayer").GetComponent<Text>();
        m_textGold = transform.Find("Gold").GetComponent<Text>();
        m_tfSelf = transform.Find("Image");
        m_tfRunAway = transform.Find("taopaoF");
        m_imgIcon = transform.Find("Icon").GetComponent<Image>();
    }

    public void SetData(msg_class.result data)
    {
        m_textRank.text = data.rank.ToString();
        // The display name comes from FactionMgr with the faction ID and game name; the rolename
        // goes into the ID column.
        m_textName.text = FactionMgr.GetFactionString(data.factionid, data.gamename);
        m_textID.text = data.rolename;
        m_textWeight.text = data.weight.ToString();
        m_textEatNum.text = data.eatnum.ToString();
        m_textEatPlayer.text = data.eatplaynum.ToString();
        m_textGold.text = data.reward.ToString();

        // 自己那一行高亮
        m_tfSelf.gameObject.SetActive(data.playerid == AccountInfoMgr.Instance().PlayerID);
        m_tfRunAway.gameObject.SetActive(data.selfout == 1);

        // Created once per row and reused when the row is filled again.
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_imgIcon.transform);
        }
        m_hItem.SetData(data.playerid, (Int16)data.icon);
    }
}
