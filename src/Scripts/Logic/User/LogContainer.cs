/*
 * Fills one row of a log or rank list from a LogResult and positions it by index. A click on a row
 * built without the next-request flag closes the account, log and rank panels and requests the
 * player's role view. A click on a row built with the flag asks AllLogResultPanel to show the game
 * by its ID.
 */
using UnityEngine;
using LuaFramework;
using UnityEngine.UI;

public class LogContainer : MonoBehaviour
{
    private Button m_btnSelf;

    /// <summary>
    /// Set by SetData; chooses which of the two click actions OnClick takes.
    /// </summary>
    private bool m_bNextRequest;
    private LogResult m_data = new LogResult();
    private HeadIconItem m_hItem;

    private void Awake()
    {
        m_btnSelf = gameObject.GetComponent<Button>();
        m_btnSelf.onClick.AddListener(OnClick);
    }

    public void SetData(LogResult data, int nIndex, bool bNext)
    {
        m_data = data;
        m_bNextRequest = bNext;

        RefreshOneRankData(transform, data);

        // Rows are 160 units apart going downward; for example, index 2 gives y = -320.
        transform.localPosition = new Vector3(0, (-160) * nIndex, 0);
    }

    void RefreshOneRankData(Transform tfPlayer, LogResult data)
    {
        Text textRank = tfPlayer.FindChild("RankNum").GetComponent<Text>();
        textRank.text = data.uRank.ToString();
        Text textName = tfPlayer.FindChild("Name").GetComponent<Text>();
        textName.text = data.strName;
        Image img = tfPlayer.Find("Icon").GetComponent<Image>();
        // The head icon is created once per row and reused each time the row is filled again.
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(img.transform);
        }
        m_hItem.SetData(data.uPlayerID,(short)data.uIcon);

        Text textAccount = tfPlayer.FindChild("ID").GetComponent<Text>();
        textAccount.text = data.strAccount;
        Text textWeight = tfPlayer.FindChild("Weight").GetComponent<Text>();
        textWeight.text = data.uWeight.ToString();
        Text textArea = tfPlayer.FindChild("Area").GetComponent<Text>();
        textArea.text = data.strArea;
        Text textGold = tfPlayer.FindChild("Gold").GetComponent<Text>();
        textGold.text = data.uMoney.ToString();
        Text textMode = tfPlayer.FindChild("Mode").GetComponent<Text>();
        // A type of 1 shows the personal label; every other value shows the team label.
        textMode.text = data.uType == 1 ? "个人" : "团队";
        Text textEatNum = tfPlayer.FindChild("EatNum").GetComponent<Text>();
        textEatNum.text = data.uEat.ToString();
        Text textEatPlayer = tfPlayer.FindChild("EatPlayer").GetComponent<Text>();
        textEatPlayer.text = data.uEatPlayer.ToString();
    }


    private void OnClick()
    {
        // The three panels are hidden before the role view request is sent.
        if (!m_bNextRequest)
        {
            AccountInfoPanel.Instance().SetEnable(false, PageTab.PageTab_Old);
            AllLogResultPanel.Instance().SetEnable(false);

            RankPersonPanel.Instance().SetEnable(false);

            ServerMsgMgr.Instance().RequestViewRole(m_data.uPlayerID);
        }
        else
        {
            // Only a non-empty game ID is passed on; otherwise the click does nothing.
            if (m_data.strGameID != string.Empty && m_data.strGameID != string.Empty)
            {
                AllLogResultPanel.Instance().ShowGameData(m_data.strGameID);
            }
        }
    }
}
