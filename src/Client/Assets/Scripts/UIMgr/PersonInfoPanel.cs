/*
 * Displays the local player's own profile from AccountInfoMgr.m_attr and the team name from ZDMgr.
 * It subscribes to attribute-change events only while shown, and applies each changed attribute in
 * UpdateAttr. Editing the signature sends it to the server when editing ends. The head and
 * settings buttons open the head-selection and profile-settings panels.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using msg_class;
public class PersonInfoPanel : MonoBehaviour {

    static PersonInfoPanel m_instance;

    Text m_textAccount;

    Image m_imgHeadFrame;
    Image m_imgHeadIcon;

    Transform m_tfVipFlag;

    Text m_textName;
    Text m_textZDName;

    Transform m_tfSex0;
    Transform m_tfSex1;
    Text m_textAge;
    Text m_textArea;

    Button m_btnSet;
    InputField m_inputfSigture;

    Text m_textAttention;

    Text m_textFans;

    Text m_textFaceScore;

    HeadIconItem m_hItem;

    public PersonInfoPanel() { }

    public static PersonInfoPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

       
        m_textAccount = transform.Find("AccountID").GetComponent<Text>();
        m_imgHeadFrame = transform.Find("HeadContainer/Frame").GetComponent<Image>();
        m_imgHeadIcon = transform.Find("HeadContainer/Frame/Icon").GetComponent<Image>();
        m_tfVipFlag = transform.Find("FlagVip");
        m_textName = transform.Find("Name").GetComponent<Text>();
        m_textZDName = transform.Find("ZDName").GetComponent<Text>();
        m_tfSex0 = transform.Find("FlagSex0");
        m_tfSex1 = transform.Find("FlagSex1");
        m_textAge = transform.Find("Age").GetComponent<Text>();
        m_textArea = transform.Find("Area").GetComponent<Text>();
        m_inputfSigture = transform.Find("Sigture").GetComponent<InputField>();

        m_inputfSigture.onEndEdit.AddListener(OnEditEnd);
        m_textAttention = transform.Find("AttentionText").GetComponent<Text>();
        m_textFans = transform.Find("FansText").GetComponent<Text>();
        m_textFaceScore = transform.Find("FaceScore").GetComponent<Text>();

        Button btnHead = transform.Find("HeadContainer").GetComponent<Button>();
        btnHead.onClick.AddListener(() =>
        {
            SelectHeadIconPanel.Instance().SetEnable(true);
        });

        m_btnSet = transform.Find("ButtonSet").GetComponent<Button>();
        m_btnSet.onClick.AddListener(() =>
        {
            SetPersonInfoPanel.Instance().SetEnable(true);
        });

        // The head icon item is created once, under the icon image, and reused for every update.
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_imgHeadIcon.transform);
        }
    }

    void OnEditEnd(string strEdit)
    {
        // Sent every time editing ends, even if the text is unchanged.
        ServerMsgMgr.Instance().RequetUpdateSigture(strEdit);
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            // Subscribing on show and unsubscribing on hide limit updates to a visible panel;
            // Refresh then fills in every field from the current attributes.
            AccountInfoMgr.Instance().m_eventAttrChange += UpdateAttr;
            Refresh();
        }
        else
        {
            AccountInfoMgr.Instance().m_eventAttrChange -= UpdateAttr;
        }
    }

    void UpdateAttr(kv msgKV)
    {
        // Keys not listed in this switch are ignored.
        switch (msgKV.key)
        {
            case (short)ePlayerAttr.eOtherInfo_NickName:
                {
                    m_textName.text =msgKV._value_string;
                    break;
                }
            case (short)ePlayerAttr.eOtherInfo_Sex:
                {
                    short nValue = msgKV._value_short;
                    // A value of 0 shows FlagSex0; any other value shows FlagSex1.
                    if (nValue == 0)
                    {
                        m_tfSex0.gameObject.SetActive(true);
                        m_tfSex1.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_tfSex0.gameObject.SetActive(false);
                        m_tfSex1.gameObject.SetActive(true);
                    }
                    break;
                }
            case (short)ePlayerAttr.eOtherInfo_Age:
                {
                    Int32 nValue = (Int32)msgKV._value_short;
                    m_textAge.text = nValue.ToString();
                    break;
                }
            case (short)ePlayerAttr.eOtherInfo_Signature:
                {
                    m_inputfSigture.text = msgKV._value_string;
                    break;
                }
            case (short)ePlayerAttr.eOtherInfo_HeadIconID:
                {
                    // The new icon ID comes from the message, paired with the local player's ID.
                    m_hItem.SetData(AccountInfoMgr.Instance().PlayerID, msgKV._value_short);
                    break;
                }
            case (short)ePlayerAttr.eAT_facescore:
                {
                    // The face score is read from the stored attributes, not from the message
                    // value.
                    m_textFaceScore.text = AccountInfoMgr.Instance().m_attr.nFaceScore.ToString();
                    break;
                }
        }
    }


    ///头像下载后的处理
    void SetIcon(short sID)
    {
        // The custom head ID loads the player's own photo; any other ID is looked up in the head
        // icon table and loaded from the icon bundle.
        if (sID == GameDefine.CustomHeadIcon)
        {
            PhotoLoadMgr.Instance().LoadCustomHead(AccountInfoMgr.Instance().PlayerID, (string strName, Texture tex) =>
            {
                // A failed load leaves the current sprite in place.
                if (tex == null)
                    return;

                m_imgHeadIcon.sprite = Sprite.Create(tex as Texture2D, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            });
        }
        else
        {
            Protoheadicon icon = Singleton<ProtoManager>.instance.ProtoHeadIconTable.@get(sID);
            ResLoadMgr.Instance().LoadRes(icon.sprite, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D aa = br.m_resObj as Texture2D;
                if (aa == null)
                    return;

                m_imgHeadIcon.sprite = Sprite.Create(aa, new Rect(0, 0, aa.width, aa.height), new Vector2(0.5f, 0.5f));
            });
        }
    }

    void Refresh()
    {
        ATTR attr = AccountInfoMgr.Instance().m_attr;
        m_textAccount.text = AccountInfoMgr.Instance().PlayerID.ToString();
        m_textAttention.text = attr.nAttention.ToString();
        m_textFans.text = attr.nFans.ToString();
        m_hItem.SetData(AccountInfoMgr.Instance().PlayerID, attr.sHeadIconID);
        m_textFaceScore.text = attr.nFaceScore.ToString();

        //设置VIP
        m_tfVipFlag.gameObject.SetActive(attr.bVIP);

        //设置昵称
        m_textName.text = attr.strName;

        //设置战队名字
        m_textZDName.text = ZDMgr.Instance().GetMyID() == 0 ? "还未加入战队" : "【" + ZDMgr.Instance().GetMyZDName() +"】";

        //设置性别
        if (attr.sSex == 0)
        {
            m_tfSex0.gameObject.SetActive(true);
            m_tfSex1.gameObject.SetActive(false);
        }
        else
        {
            m_tfSex0.gameObject.SetActive(false);
            m_tfSex1.gameObject.SetActive(true);
        }

        //设置年龄
        m_textAge.text = attr.sAge.ToString();

        //设置地区
        m_textArea.text = attr.strArea;

        //设置个性签名
        if(attr.strSignature != string.Empty && attr.strSignature != string.Empty)
        {
            m_inputfSigture.text = attr.strSignature;
        }
    }
}
