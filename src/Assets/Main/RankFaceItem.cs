/*
 * One row of the face-score ranking. Awake finds the row's child Text and Image parts by fixed
 * paths and hooks the row's Button. SetData fills them from a RankFace record. A click opens the
 * player's own account page, or asks the server to show another player. Awake must run before
 * SetData, because SetData uses the references that Awake stores.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 颜值榜的一行: 名次、头像、名字、颜值; 点击查看该玩家
/// </summary>
public class RankFaceItem : MonoBehaviour
{
    private Text m_textRank;
    private Image m_imgRankIcon1;
    private Image m_imgRankIcon2;
    private Image m_imgRankIcon3;
    private Text m_textName;
    private Image m_imgHeadIcon;
    private Text m_textScore;
    private HeadIconItem m_hItem;
    private ulong m_uPlayerID;

    void Awake()
    {
        // Each child path must exist; otherwise Find returns null and the GetComponent call on it
        // throws.
        m_textRank = transform.Find("Rank").GetComponent<Text>();
        m_imgRankIcon1 = transform.Find("Rank/Img1").GetComponent<Image>();
        m_imgRankIcon2 = transform.Find("Rank/Img2").GetComponent<Image>();
        m_imgRankIcon3 = transform.Find("Rank/Img3").GetComponent<Image>();
        m_textName = transform.Find("Name").GetComponent<Text>();
        m_imgHeadIcon = transform.Find("Icon").GetComponent<Image>();
        m_textScore = transform.Find("Score").GetComponent<Text>();
        Button btn = transform.GetComponent<Button>();
        btn.onClick.AddListener(OnClickItem);
    }

    public void SetData(RankFace data)
    {
        m_uPlayerID = data.uRoleID;
        // Ranks 1 to 3 show one medal image and blank text, and rank 4 and up shows the number.
        // For example, rank 2 turns on Img2 only, and rank 0 shows no medal and no text.
        m_imgRankIcon1.gameObject.SetActive(data.uRankNo == 1);
        m_imgRankIcon2.gameObject.SetActive(data.uRankNo == 2);
        m_imgRankIcon3.gameObject.SetActive(data.uRankNo == 3);
        m_textRank.text = data.uRankNo >= 4 ? data.uRankNo.ToString() : string.Empty;
        m_textName.text = data.strName;
        m_textScore.text = data.uFaceScroe.ToString();
        // The head icon item is made once per row and reused, so a refilled row does not add a
        // second icon.
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_imgHeadIcon.transform);
        }
        m_hItem.SetData(data.uRoleID, (short)data.uIconID);
    }

    void OnClickItem()
    {
        // Before SetData, or for ID 0, a click does nothing.
        if (m_uPlayerID == 0)
        {
            return;
        }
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
