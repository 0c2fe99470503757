/*
 * Fills one team member slot from TeamPlayerInfo and wires its buttons and room-name field.
 * SetData hides the slot for null data; otherwise it shows the data, and it enables editing and
 * random naming only for the local player. The delete button appears for other players only when
 * the local player leads the team. Room names are filtered to letters, digits and underscores
 * while typing and checked against the masked-word table when editing ends. Accepted or random
 * names are stored on the account and sent to the server.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContainerTeamMember : MonoBehaviour
{
    private Transform m_tfDataView;
    private Transform m_tfSelfbg;
    private Image m_iconHead;
    private Text m_textAccountName;
    private Transform m_tfBoyFlag, m_tfGirlFlag;
    private InputField m_input;
    private Button m_btnRrank, m_btnDel, m_btnSelf;

    private HeadIconItem m_hItem;
    /// <summary>
    /// True when this slot shows the local player; controls which controls SetData enables.
    /// </summary>
    private bool m_bSelf;
    /// <summary>
    /// Player shown in the slot; used by the delete, view and custom-head requests.
    /// </summary>
    private ulong m_uPlayerID;

    void Awake()
    {
        m_tfDataView = transform.Find("PlayerInfo");
        m_tfSelfbg = m_tfDataView.Find("SelfBg");
        m_iconHead = m_tfDataView.Find("bg").GetComponent<Image>();
        m_textAccountName = m_tfDataView.Find("Name").GetComponent<Text>();
        m_tfBoyFlag = m_tfDataView.Find("Flag/Boy");
        m_tfGirlFlag = m_tfDataView.Find("Flag/Gril");
        m_input = m_tfDataView.Find("InputField").GetComponent<InputField>();
        m_input.onValueChanged.AddListener(OnNameChange);
        m_input.onEndEdit.AddListener(OnEndEditName);
        m_btnRrank = m_input.transform.Find("ButtonRank").GetComponent<Button>();
        m_btnRrank.onClick.AddListener(RankRoomName);
        m_btnDel = m_tfDataView.Find("ButtonDel").GetComponent<Button>();
        m_btnDel.onClick.AddListener(RequestDelPalyer);
        m_btnSelf = m_tfDataView.GetComponent<Button>();
        m_btnSelf.onClick.AddListener(OnClickSelf);

        // The head icon item is created once, under the head image.
        if (m_hItem == null) {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_iconHead.transform);
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void RequestDelPalyer()
    {
        ServerMsgMgr.Instance().RequestDelTeamPlayer(m_uPlayerID);
    }

    public void SetData(TeamPlayerInfo info)
    {
        if (info == null) {
            m_tfDataView.gameObject.SetActive(false);
            return;
        }
        m_tfDataView.gameObject.SetActive(true);
        m_uPlayerID = info.uPlayerID;
        // Compares against the account's player ID to decide whether this slot is the local
        // player.
        m_bSelf = (m_uPlayerID == AccountInfoMgr.Instance().PlayerID);
        m_hItem.SetData(m_uPlayerID, (short)info.uHeadIcon);
        m_textAccountName.text = info.strAccountName;
        // A sex value of 0 shows the boy flag; any other value shows the girl flag.
        m_tfBoyFlag.gameObject.SetActive((info.uSex == 0));
        m_tfGirlFlag.gameObject.SetActive(!(info.uSex == 0));
        m_input.text = info.strRoomName;
        if (m_bSelf) {
            m_btnDel.gameObject.SetActive(false);
            m_input.interactable = true;
            m_btnRrank.gameObject.SetActive(true);
            m_tfSelfbg.gameObject.SetActive(true);
        } else {
            // Other players can be removed only when the local player is team leader.
            m_btnDel.gameObject.SetActive(TeamMgr.Instance().IsTeamLeader(AccountInfoMgr.Instance().PlayerID));
            m_input.interactable = false;
            m_btnRrank.gameObject.SetActive(false);
            m_tfSelfbg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A custom head ID loads the player's photo; any other ID loads the sprite named in the head
    /// icon table.
    /// </summary>
    void SetIcon(short sID)
    {
        if (sID == GameDefine.CustomHeadIcon) {
            PhotoLoadMgr.Instance().LoadCustomHead(m_uPlayerID, (string strName, Texture tex) => {
                if (tex == null) {
                    return;
                }
                m_iconHead.sprite = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            });
        } else {
            Protoheadicon info = Singleton<ProtoManager>.instance.ProtoHeadIconTable.get(sID);
            ResLoadMgr.Instance().LoadRes(info.sprite, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D tex = br.m_resObj as Texture2D;
                if (tex == null) {
                    return;
                }
                m_iconHead.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            });
        }
    }

    /// <summary>
    /// Returns true when the character is not allowed, meaning anything other than a letter, digit
    /// or underscore.
    /// </summary>
    bool CheckSingleChar(char c)
    {
        bool bException = false;
        if (!char.IsLetter(c) && !char.IsNumber(c) && c != '_') {
            bException = true;
        }
        return bException;
    }
    /// <summary>
    /// Only the last typed character is checked; entering ab! trims the text back to ab.
    /// </summary>
    void OnNameChange(string strName)
    {
        if (strName == string.Empty || strName == string.Empty) {
            return;
        }
        int nLen = strName.Length;
        char c = strName[nLen - 1];
        if (CheckSingleChar(c)) {
            strName = strName.Substring(0, nLen - 1);
            m_input.text = strName;
        }
    }

    /// <summary>
    /// Returns true if any character is disallowed; an empty string gives false.
    /// </summary>
    bool CheckOtherChar(string strCheck)
    {
        if (strCheck == string.Empty || strCheck == string.Empty) {
            return false;
        }
        bool bException = false;
        foreach (char c in strCheck) {
            if (!char.IsLetter(c) && !char.IsNumber(c) && c != '_') {
                bException = true;
            }
        }
        return bException;
    }

    /// <summary>
    /// Rejects a name containing any masked word as a substring, even inside a longer word; an
    /// empty name passes.
    /// </summary>
    bool CheckMaskingwordOK(string strName)
    {
        if (strName == string.Empty || strName == string.Empty) {
            return true;
        }
        var dict = Singleton<ProtoManager>.instance.ProtoMaskwordTable.get();
        foreach (var kv in dict) {
            if (strName.Contains(kv.Value.word)) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A rejected name puts back the account's current room name; an accepted one is stored and
    /// announced to the team.
    /// </summary>
    void OnEndEditName(string strname)
    {
        if (strname == string.Empty || strname == string.Empty) {
            return;
        }
        if (!CheckMaskingwordOK(strname)) {
            NoticeMgr.Instance().Notice(6017);
            m_input.text = AccountInfoMgr.Instance().RoomName;
            return;
        }
        AccountInfoMgr.Instance().RoomName = strname;
        ServerMsgMgr.Instance().NoticeChangeRoomNameInTeam();
    }

    /// <summary>
    /// Builds a name from a third-name entry, a second-name entry and another third-name entry,
    /// then stores it and announces it just as a typed name is.
    /// </summary>
    void RankRoomName()
    {
        var dictThird = Singleton<ProtoManager>.instance.ProtoThirdNameTable.get();
        int thirdNameMax = dictThird.Count - 1;
        // Random.Range with integers excludes the upper bound; with 10 entries, thirdNameMax is 9
        // and keys 1 to 8 can be drawn.
        int thirdRandIndex1 = Random.Range(1, thirdNameMax);
        int thirdRandIndex2 = Random.Range(1, thirdNameMax);

        var dictSecond = Singleton<ProtoManager>.instance.ProtoSecondNameTable.get();
        int SecondNameMax = dictSecond.Count - 1;
        int SecondRandIndex = Random.Range(1, SecondNameMax);

        string strRommNewName = dictThird[thirdRandIndex1].name + dictSecond[SecondRandIndex].name + dictThird[thirdRandIndex2].name;

        m_input.text = strRommNewName;
        AccountInfoMgr.Instance().RoomName = strRommNewName;
        ServerMsgMgr.Instance().NoticeChangeRoomNameInTeam();
    }

    /// <summary>
    /// Clicking your own slot does nothing; clicking another player's slot asks the server for that
    /// player's role view.
    /// </summary>
    void OnClickSelf()
    {
        if (AccountInfoMgr.Instance().PlayerID == m_uPlayerID) {
            return;
        }
        ServerMsgMgr.Instance().RequestViewRole(m_uPlayerID);
    }
}
