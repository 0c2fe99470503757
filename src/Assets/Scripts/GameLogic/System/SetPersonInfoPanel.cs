/*
 * Edits the player's name, age and sex. Each time the panel opens, Refresh copies the current
 * values from AccountInfoMgr. OnOK rejects names that contain a masking word, turns a blank or
 * unparsable age into 0 and reads sex from two grouped toggles. It sends the update right away
 * when the name is unchanged. When the name changed, it first shows a confirmation through
 * PersonChildInfoPanel and sends the update only from that callback.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Protocols;

/// <summary>
/// 编辑个人信息界面
/// </summary>
public class SetPersonInfoPanel : UIPanel
{
    private static SetPersonInfoPanel m_instance;

    public static SetPersonInfoPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_inputName = transform.Find("Name").GetComponent<InputField>();
        m_inputName.onEndEdit.AddListener(OnNameChange);
        m_inputAge = transform.Find("Age").GetComponent<InputField>();

        m_togSex0 = transform.Find("Sex0").GetComponent<Toggle>();
        m_togSex1 = transform.Find("Sex1").GetComponent<Toggle>();
        // Both sex toggles join this group, so at most one of them is on.
        m_togGroup = this.gameObject.GetComponent<ToggleGroup>();
        m_togSex0.group = m_togGroup;
        m_togSex1.group = m_togGroup;

        Button btnOK = transform.Find("ButtonOK").GetComponent<Button>();
        btnOK.onClick.AddListener(OnOK);
        m_textCost = transform.Find("ButtonOK/Text").GetComponent<Text>();

        Button btnCancel = transform.Find("ButtonCancel").GetComponent<Button>();
        btnCancel.onClick.AddListener(OnCancel);
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void Refresh()
    {
        m_inputName.text = AccountInfoMgr.Instance().m_attr.strName;
       
        m_inputAge.text = AccountInfoMgr.Instance().m_attr.sAge.ToString();
		m_textCost.text = "确定";
        if (AccountInfoMgr.Instance().m_attr.sSex == 0)
        {
            m_togSex0.isOn = true;
            m_togSex1.isOn = false;
        }
        else
        {
            m_togSex0.isOn = false;
            m_togSex1.isOn = true;
        }
    }

    private bool CheckMaskingwordOK(string strName)
    {
        // An empty name passes without looking at the table.
        if ((strName == string.Empty) || (strName == ""))
        {
            return true;
        }

        Dictionary<int, Protomaskingword> dic = Singleton<ProtoManager>.instance.ProtoMaskwordTable.get();
        foreach (KeyValuePair<int, Protomaskingword> kp in dic)
        {
            // This is a plain substring match, so a banned word anywhere in the name fails the
            // check.
            if (strName.Contains(kp.Value.word))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 点击确定
    /// </summary>
    private void OnOK()
    {
        string strInfo = string.Empty;
        string strName = m_inputName.text;
        if (!CheckMaskingwordOK(strName))
        {
            NoticeMgr.Instance().Notice(6017);
            return;
        }

        string strAge = m_inputAge.text;
        // A blank age field is sent as 0, and the field is reset to show 0.
        if ((strAge == string.Empty) || (strAge == ""))
        {
            strAge = "0";
            m_inputAge.text = "0";
        }
        ushort uAge;
        // Text that is not a whole number from 0 to 65535, such as "-3" or "70000", becomes 0.
        if (!ushort.TryParse(strAge, out uAge))
        {
            uAge = 0;
            m_inputAge.text = "0";
        }
        // Sex 0 when the first toggle is on, otherwise 1.
        ushort uSex = m_togSex0.isOn ? (ushort)0 : (ushort)1;
        if (AccountInfoMgr.Instance().m_attr.strName != strName)
        {
            // The confirmation text depends on whether renaming costs something: notice 7008 is
            // used when nCurModifyCost is positive, otherwise 7007.
            if (AccountInfoMgr.Instance().m_attr.nCurModifyCost > 0)
            {
                strInfo = NoticeMgr.Instance().GetNoticeString(7008);
			}
			else
			{
				strInfo = NoticeMgr.Instance().GetNoticeString(7007);
			}
            // The request and the close happen only if the player confirms; otherwise the panel
            // stays open with its edits.
            PersonChildInfoPanel.Instance().SetContent(strInfo, () =>
                {
                    ServerMsgMgr.Instance().RequestUpdatePersonInfo(strName, uSex, uAge);
                    SetEnable(false);
                });
        }
        else
        {
            ServerMsgMgr.Instance().RequestUpdatePersonInfo(strName, uSex, uAge);
            SetEnable(false);
        }
    }

    /// <summary>
    /// 点击取消
    /// </summary>
    private void OnCancel()
    {

        SetEnable(false);
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (bEnable)
        {
            Refresh();
        }
    }

    /// <summary>
    /// 检测单个字符是否符合支付名和网名规则  
    /// </summary>
    bool CheckSingleChar(char c)
    {
        // Returns true for a character that is not a letter, digit or underscore, meaning it
        // should be removed.
        bool bRet = false;
        if (!char.IsLetter(c) && !char.IsNumber(c) && c != '_')
        {
            bRet = true;
        }
        return bRet;
    }

    /// <summary>
    /// Runs when editing of the name ends.
    /// </summary>
    void OnNameChange(string str)
    {
        if ((str == string.Empty) || (str == ""))
        {
            return;
        }
        int nLen = str.Length;
        // Only the last character is checked: "ab!" becomes "ab", while "a!b" stays as it is.
        char checkC = str[nLen - 1];
        if (CheckSingleChar(checkC))
        {
            str = str.Substring(0, nLen - 1);
            m_inputName.text = str;
        }
    }

    private InputField m_inputName;
    private InputField m_inputAge;
    private Toggle m_togSex0;
    private Toggle m_togSex1;
    private Text m_textCost;

    private ToggleGroup m_togGroup;
}
