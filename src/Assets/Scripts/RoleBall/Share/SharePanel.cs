/*
 * Share panel with two modes under one root. One is a settlement view showing a match result
 * (nickname, devour count, weight, ranking) with share buttons. The other is an invite view with
 * tip text, a link, and copy and share actions. Callers pick the mode through SetEnable(type,
 * data) or RefreshInViteDate(url); both enable the panel first, which starts downloading two share
 * images into local files. The link and text stored by RefreshInViteDate are what the share and
 * copy buttons send, so they send empty strings unless it has run. Awake resolves every child by
 * path and must come before any call.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Only eShareType_Settlement is a real mode; eShareType_Num is the count that sizes m_tfShareTypes
/// and bounds its loops.
/// </summary>
public enum eSharePanelType
{
    eShareType_Settlement = 0,



    eShareType_Num
}

public class SharePanel : UIPanel
{
    static SharePanel m_instance;

    Transform m_tfpSettlementShare;
    Transform m_tfpInviteShare;
    Transform m_tfShareToWeixinFriend;
    Transform m_tfShareToWeixinCircle;
    Transform m_tfpShareButton;
    Image m_imgPShareBtns;
    Text m_textIntroduce;
    Text m_textLink;
    Text m_textTodayShare;
    Text m_textTotalShare;
    Text m_txtSettlementNickname;
    Text m_txtSettlementDevour;
    Text m_txtSettlementWeight;
    Text m_txtSettlementRanking;


    /// <summary>
    /// One child per share type, found as SettlementShare/ShareType0 up to ShareType(count-1).
    /// </summary>
    Transform[] m_tfShareTypes = new Transform[(int)eSharePanelType.eShareType_Num];

    bool isShareOpen = true;

    /// <summary>
    /// Set by RefreshInViteDate and read by ShareToWeixinFriend, ShareToWeixinCircle and CopyLink.
    /// </summary>
    string m_strURL = string.Empty;
    string m_strText = string.Empty;

    /// <summary>
    /// The payload that SetEnable(type, data) expects for the settlement type.
    /// </summary>
    public class ShareDataSettlement
    {
        public string m_strNickName = string.Empty;
        public int m_nDevourCount = 0;
        public UInt32 m_nFinalWeight = 0;
        public UInt32 m_nFinalRanking = 0;
    }

    public static SharePanel Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        m_instance = this;

        GameDefine.UIScreenReset(this.transform);

        m_tfpSettlementShare = this.transform.Find("SettlementShare");
        m_tfpSettlementShare.gameObject.SetActive(false);
        m_tfpInviteShare = this.transform.Find("InviteShare");
        m_tfpInviteShare.gameObject.SetActive(false);
                
        Button btnClose = this.transform.Find("BtnClose").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);

        m_tfpShareButton = this.transform.Find("Button");
        Button btnShare = m_tfpShareButton.GetComponent<Button>();
        // Clicking the button strip itself hides it through CloseShare; the two child buttons
        // handle their own clicks.
        btnShare.onClick.AddListener(CloseShare);
        m_imgPShareBtns = m_tfpShareButton.GetComponent<Image>();

        m_tfShareToWeixinFriend = this.transform.Find("Button/ShareToWeixinFriend");
        Button btnSharefriend = m_tfShareToWeixinFriend.GetComponent<Button>();
        btnSharefriend.onClick.AddListener(ShareToWeixinFriend);

        m_tfShareToWeixinCircle = this.transform.Find("Button/ShareToWeixinCircle");
        Button btnSharecircle = m_tfShareToWeixinCircle.GetComponent<Button>();
        btnSharecircle.onClick.AddListener(ShareToWeixinCircle);

        for (int i = 0; i < (int)eSharePanelType.eShareType_Num; i++)
        {
            m_tfShareTypes[i] = this.transform.Find("SettlementShare/ShareType" + i.ToString());
        }

        Transform _tfSettlementNickname = m_tfShareTypes[(int)eSharePanelType.eShareType_Settlement].Find("Nickname");
        m_txtSettlementNickname = _tfSettlementNickname.GetComponent<Text>();

        Transform _tfSettlementDevour = m_tfShareTypes[(int)eSharePanelType.eShareType_Settlement].Find("Devour");
        m_txtSettlementDevour = _tfSettlementDevour.GetComponent<Text>();

        Transform _tfSettlementWeight = m_tfShareTypes[(int)eSharePanelType.eShareType_Settlement].Find("Weight");
        m_txtSettlementWeight = _tfSettlementWeight.GetComponent<Text>();

        Transform _tfSettlementRanking = m_tfShareTypes[(int)eSharePanelType.eShareType_Settlement].Find("Ranking");
        m_txtSettlementRanking = _tfSettlementRanking.GetComponent<Text>();


        Button btnShareOpen = this.transform.Find("InviteShare/BtnShare").GetComponent<Button>();
        btnShareOpen.onClick.AddListener(OpenShare);
        
        Button btnCopyLink = this.transform.Find("InviteShare/BtnCopy").GetComponent<Button>();
        btnCopyLink.onClick.AddListener(CopyLink);

        m_textIntroduce = this.transform.Find("InviteShare/Image/Text").GetComponent<Text>();
        m_textLink = this.transform.Find("InviteShare/TextLink/Text").GetComponent<Text>();
        m_textTodayShare = this.transform.Find("InviteShare/TextTodayShare").GetComponent<Text>();
        m_textTotalShare = this.transform.Find("InviteShare/TextTotalShare").GetComponent<Text>();
        // The share count texts start hidden, and nothing in this panel turns them back on.
        m_textTodayShare.gameObject.SetActive(false);
        m_textTotalShare.gameObject.SetActive(false);
    }

    /// <summary>
    /// Every enable starts a new image download, including enables made by the two mode methods.
    /// </summary>
    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            DownLoadTexture();
        }
        
    }

    public void SetEnable(eSharePanelType type, object data)
    {
        SetEnable(true);
       

        m_tfpSettlementShare.gameObject.SetActive(true);
        m_tfpInviteShare.gameObject.SetActive(false);
        m_tfpShareButton.gameObject.SetActive(true);
        // With raycasts off on the strip's own Image, clicks on its background don't reach
        // CloseShare; OpenShare turns them back on.
        m_imgPShareBtns.raycastTarget = false;

        for (int i = 0; i < (int)eSharePanelType.eShareType_Num; i++)
        {
            // Only the child matching the requested type stays active.
            m_tfShareTypes[i].gameObject.SetActive(i == (int)type);
        }

        switch (type)
        {
            case eSharePanelType.eShareType_Settlement:
            {
                // data must be a ShareDataSettlement: any other type makes the cast throw, and
                // null makes the field reads throw.
                ShareDataSettlement tData = (ShareDataSettlement)data;
                m_txtSettlementNickname.text = tData.m_strNickName;
                m_txtSettlementDevour.text = tData.m_nDevourCount.ToString();
                m_txtSettlementRanking.text = tData.m_nFinalRanking.ToString();
                m_txtSettlementWeight.text = tData.m_nFinalWeight.ToString();
            }
                break;
            default:
                break;
        }
    }

    public void RefreshInViteDate(string url)
    {
        SetEnable(true);
        m_tfpSettlementShare.gameObject.SetActive(false);
        m_tfpInviteShare.gameObject.SetActive(true);
        m_tfpShareButton.gameObject.SetActive(false);


        // Tip 10 is the introduction and tip 11 the share text. If either is missing, it logs and
        // returns after the view has already switched to invite, and the stored link keeps its old
        // value.
        Prototips tip = Singleton<ProtoManager>.instance.ProtoTipsTable.get(10);
        if (tip == null)
        {
            Debug.LogError("Can not find Tip Info ID = " + 10.ToString());
            return;
        }

        Prototips tip2 = Singleton<ProtoManager>.instance.ProtoTipsTable.get(11);
        if (tip2 == null)
        {
            Debug.LogError("Can not find Tip Info ID = " + 11.ToString());
            return;
        }
        // The replacement is written back into the cached tip row, so later calls find nothing
        // left to replace.
        tip.info = tip.info.Replace(@"\n", "\n");
        m_textIntroduce.text = tip.info;
        m_textLink.text = url;
        m_strURL = url;
        m_strText = tip2.info;
    }


    public void InviteShare()
    {
        // Only sends the server request; Awake wires no button to this method.
        ServerMsgMgr.Instance().ShareWeb();
    }

    void ShareToWeixinFriend()
    {
        PublicSdkManager.Instance.ShareToWeixinFriend(m_strURL, m_strText);
    }

    void ShareToWeixinCircle()
    {
        PublicSdkManager.Instance.ShareToWeixinCircle(m_strURL, m_strText);
    }

    void CopyLink()
    {
        AndroidInterface.CopyToClipboard(m_strURL);
    }

    void OpenShare()
    {
        // Shows the strip with raycasts on, so tapping its background outside the child buttons
        // hides it again.
        m_tfpShareButton.gameObject.SetActive(true);
        m_imgPShareBtns.raycastTarget = true;
    }

    void Close()
    {
        this.SetEnable(false);
    }

    void CloseShare()
    {
        m_tfpShareButton.gameObject.SetActive(false);
        m_imgPShareBtns.raycastTarget = false;
    }

    /// <summary>
    /// Deletes any cached copies in persistentDataPath, then starts one coroutine per image. The
    /// two downloads run at the same time and can finish in either order.
    /// </summary>
    public void DownLoadTexture() 
    {
        string url1 = "http://cdn.example/share.png";
        string url2 = "http://cdn.example/share_thumb.png";

        string thumbPath = Application.persistentDataPath + "/share.png";
        if (File.Exists(thumbPath))
        {
            File.Delete(thumbPath);
        }
        StartCoroutine(StartDownTexture(url1, "share"));

        string imagePath = Application.persistentDataPath + "/share_thumb.png";
        if (File.Exists(imagePath))
        {
            File.Delete(imagePath);
        }
        StartCoroutine(StartDownTexture(url2, "share_thumb"));
    }
    
    /// <summary>
    /// Waits for the request to finish; on success it encodes the texture and writes it as fileName
    /// plus the suffix. On a failed request nothing is written, and IO errors are logged and not
    /// rethrown.
    /// </summary>
    IEnumerator StartDownTexture(string url, string fileName)
    {
        WWW www = new WWW(url);
        yield return www;

        string imageSuffix = ".png";
        if (www.isDone && www.error == null)
        {
            Texture2D newTexture = www.texture;
            byte[] pngData = newTexture.EncodeToJPG();

            try
            {
                // On Android and iOS the file goes to persistentDataPath, the folder
                // DownLoadTexture clears; on other platforms it goes under dataPath.
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    File.WriteAllBytes(Application.persistentDataPath + "/" + fileName + imageSuffix, pngData);
                }
                else
                {
                    File.WriteAllBytes(Application.dataPath + "/" + fileName + imageSuffix, pngData);
                }
            }
            catch (IOException e)
            {
                Debug.Log(e);
            }
        }
    }
    

}
