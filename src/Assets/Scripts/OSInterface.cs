/*
 * Connects the game to native purchase, photo and chat calls, and keeps one completed purchase on
 * disk until the server side is done. On a completed purchase, OnOsCallback hides the wait panel.
 * OnReceiveBuyResult then writes the matching order and its report as JSON to a single file under
 * Util.DataPath and sends them to the server. CheckOrder reads that file back and resends it, and
 * OnOrderComplete deletes it. Photo requests store a file name and a mode (normal or head) in
 * instance fields, and the callbacks use these to pick between PersonPhotoPanel and a head icon
 * upload. Instance() returns null until Awake has run.
 */
using UnityEngine;
using System.IO;
using LuaFramework;

/// <summary>
/// Flat copy of an order with public fields so JsonUtility can write and read it.
/// </summary>
[System.Serializable]
public class SaveOrder
{
    public string orderid;			/// 订单
    public ushort chargeid;
    public ushort money;
    public ushort gold;
    public ushort gift_gold;
    public string chargetime;
    public string platformid;
    public string chargeurl;
    public string report;
}

public class OSInterface : MonoBehaviour
{
    private static OSInterface m_instance;
    public static OSInterface Instance()
    {
        return m_instance;
    }

    private string strResult;
    void Awake()
    {
        m_instance = this;
        m_fCall = new OsCallBack(OnOsCallback);
    }

    private OsCallBack m_fCall;
    /// <summary>
    /// Failed, restored and purchasing results only hide the wait panel and show notices 8004, 8005
    /// and 8006 from the notice table. The other listed types are ignored, and unlisted ones are
    /// logged.
    /// </summary>
    public static void OnOsCallback(OSMsgType eType, string strParm1, string strParm2)
    {
        switch (eType)
        {
            case OSMsgType.OSMsgType_Debug:
                break;
            case OSMsgType.OSMsgType_Idaf:
                break;
            case OSMsgType.OSMsgType_Query:
                break;
            case OSMsgType.OSMsgType_BuyResultComplete:
                QueryWaitPanel.Instance().SetEnable(false);
                OnReceiveBuyResult(strParm1, strParm2);
                break;
            case OSMsgType.OSMsgType_BuyResultFailed:
                QueryWaitPanel.Instance().SetEnable(false);
                NoticeMgr.Instance().Notice(8004);
                break;
            case OSMsgType.OSMsgType_BuyResultRestored:
                QueryWaitPanel.Instance().SetEnable(false);
                NoticeMgr.Instance().Notice(8005);
                break;
            case OSMsgType.OSMsgType_BuyResultPurchasing:
                QueryWaitPanel.Instance().SetEnable(false);
                NoticeMgr.Instance().Notice(8006);
                break;
            case OSMsgType.OSMsgType_NetStateChanged:
                break;
            case OSMsgType.OSMsgType_LoadFaceTexture:
                break;
            default:
                Debugger.LogError("Receive error Os msg Type is " + eType.ToString());
                break;
        }
    }

    /// <summary>
    /// An order ID with no matching order is ignored. The order is saved before the server request
    /// so that CheckOrder can send it again later.
    /// </summary>
    public static void OnReceiveBuyResult(string strOrderID, string strReport)
    {
        ChargeOrder charge = AccountInfoMgr.Instance().GetOrder(strOrderID);

        if (charge != null)
        {
            // 先将数据保存
            OSInterface.SaveData(charge, strReport);

            // 发送服务器
            ServerMsgMgr.Instance().RequestChargetoServer(charge, strReport);
        }
    }

    /// <summary>
    /// The file holds one order, so a later purchase replaces an earlier saved one.
    /// </summary>
    public static void SaveData(ChargeOrder d, string strReport)
    {
        SaveOrder data = new SaveOrder();
        data.chargeid = d.chargeid;
        data.chargetime = d.chargetime;
        data.chargeurl = d.chargeurl;
        data.gift_gold = d.gift_gold;
        data.gold = d.gold;
        data.money = d.money;
        data.orderid = d.orderid;
        data.platformid = d.platformid;
        data.report = strReport;
        SerializeNow(data);
    }
    // 验证订单
    public static void CheckOrder()
    {
        // Does nothing when the file is absent or fails to parse. Otherwise it rebuilds the order
        // and resends it with the stored report, leaving the file in place until OnOrderComplete.
        SaveOrder oSave = DeSerializeNow();
        if(oSave != null)
        {
            ChargeOrder charge  = new ChargeOrder();
            string strReport    = oSave.report;
            charge.chargeid     = oSave.chargeid;
            charge.chargetime   = oSave.chargetime;
            charge.chargeurl    = oSave.chargeurl;
            charge.gift_gold    = oSave.gift_gold;
            charge.gold         = oSave.gold;
            charge.money        = oSave.money;
            charge.orderid      = oSave.orderid;
            charge.platformid   = oSave.platformid;
            // 发送服务器
            ServerMsgMgr.Instance().RequestChargetoServer(charge, strReport);
        }
    }
    
    public string GetVersion()
    {
	    return string.Empty;
    }

    public bool CheckVersionUpdate(string strNewVersion)
    {
        return true;
    }

    public void OSOpenUrl(string strUrl)
    {
    }

    /// <summary>
    /// A charge ID missing from the charge table is logged and the request goes no further.
    /// </summary>
    public void RequestBuyToOS(int nID, string strOderID)
    {
        Protocharge c = Singleton<ProtoManager>.instance.ProtoChargeTable.get(nID);
        if(c == null)
        {
            Debugger.LogError("error chargeID is " + nID);
            return;
        }

    }

	/// <summary>
	/// Removing the file means the next CheckOrder finds nothing to resend.
	/// </summary>
	public void OnOrderComplete()
	{
		string path = Util.DataPath + GameDefine.FILE_SERIALIZABLE;
		if (File.Exists(path)) 
		{
			File.Delete(path);
		}
	}
    /// <summary>
    /// Deletes and then rewrites the single file, so at most one order is stored at a time.
    /// </summary>
    private static void SerializeNow(SaveOrder data)
    {
        string path = Util.DataPath + GameDefine.FILE_SERIALIZABLE;
        if (File.Exists(path))
        {
            File.Delete(path);
        }

        File.WriteAllText(path, JsonUtility.ToJson(data));
    }
    
    /// <summary>
    /// Returns null when the file is missing or its text is rejected by JsonUtility with
    /// ArgumentException; other read errors are not caught here.
    /// </summary>
    private static SaveOrder DeSerializeNow()
    {
        string path = Util.DataPath + GameDefine.FILE_SERIALIZABLE;
        if (!File.Exists(path))
        {
            return null;
        }

        SaveOrder data = null;

        try
        {
            data = JsonUtility.FromJson<SaveOrder>(File.ReadAllText(path));
        }
        catch (System.ArgumentException)
        {
            data = null;
        }
        
        return data;
    }

    public void Copy(string strCode)
    {
    }

    string m_strImgName;
    eIOS_TakePhotoMode m_ePhotoModel;
    //调拍照
    public void TakePhoto(string strPhoto , eIOS_TakePhotoMode eMode)
    {
        // PickImageCallBack_Base64 reads the stored name and mode when the picked image arrives.
        m_strImgName = strPhoto;
        m_ePhotoModel = eMode;
        Phone.PickImage(this);
    }
    
    private void TakePhotoCallBack(string base64)
    {
    }
    public void SavePhoto(string photoName)
    {
        Phone.SavePhoto(this, Application.temporaryCachePath + "/", photoName);
    }
    private void SavePhotoCallBack(string strPhoto)
    {
    }

    public void UpLoadPhoto(string photoName)
    {
        // The mode set here decides whether the progress and completion callbacks go to
        // PersonPhotoPanel or to a head icon update.
        m_ePhotoModel       = eIOS_TakePhotoMode.eIOS_TakePhotoMode_Normal;
        Phone.UpLoad(this, Application.temporaryCachePath + "/", photoName);
    }

    public void UpLoadHeadIcon(string photoName)
    {
        m_ePhotoModel       = eIOS_TakePhotoMode.eIOS_TakePhotoMode_Head;
        Phone.UpLoad(this, Application.temporaryCachePath + "/", photoName);
    }

    /// <summary>
    /// Progress is forwarded only for normal uploads.
    /// </summary>
    private void UploadedProgressChangedCallback(string strPhoto)
    {
        if (m_ePhotoModel == eIOS_TakePhotoMode.eIOS_TakePhotoMode_Normal)
        {
            PersonPhotoPanel.Instance().UploadedProgressChangedCallback(strPhoto);
        }
    }

    private void UpLoadCompleteCallBack(string strFileName)
    {
        if (m_ePhotoModel == eIOS_TakePhotoMode.eIOS_TakePhotoMode_Normal)
        {
            PersonPhotoPanel.Instance().UploadedCompletedCallback(strFileName);
        }
        else
        {
            // 获取自定义头像的真正ID
            ushort uSave = (ushort)((AccountInfoMgr.Instance().m_attr.sFrameID) << 8);
            // Packs the frame ID into the high byte: frame 3 gives 3 << 8 = 768, plus
            // CustomHeadIcon. The ushort cast keeps 16 bits, so frame 256 gives 65536, which wraps
            // to 0.
            ushort uLoadFace = (ushort)(uSave + GameDefine.CustomHeadIcon);
            ServerMsgMgr.Instance().RequetUpdateIcon(uLoadFace);
        }
    }

    public void SaveImageToPhotosAlbumCallBack(string strResult)
    {
        NoticeMgr.Instance().Notice(strResult);
    }

    public void PickImageCallBack_Base64(string strImage)
    {
        // Returns early when the image data or the pending name is empty. The name is cleared at
        // the end, so a repeated callback without a new TakePhoto does nothing.
        if(string.IsNullOrEmpty(strImage))
        {
            return;
        }

        if(string.IsNullOrEmpty(m_strImgName))
        {
            return;
        }

        string fullPath = Application.temporaryCachePath + "/" + m_strImgName;
        if (File.Exists(fullPath))
        {
            File.Delete(fullPath);
        }

        // 256×256 is only a starting size; LoadImage replaces the texture's size and contents with
        // the decoded image.
        Texture2D retTexture = new Texture2D(256, 256, TextureFormat.RGB24, false);
        try
        {
            byte[] imageData = System.Convert.FromBase64String(strImage);
            retTexture.LoadImage(imageData);
            File.WriteAllBytes(fullPath, retTexture.EncodeToPNG());
        }
        catch (System.Exception e)
        {
            // A decode or write failure is only logged, and the mode dispatch below still runs
            // even if no file was written.
            Debug.LogError(e.Message);
        }

        if (m_ePhotoModel == eIOS_TakePhotoMode.eIOS_TakePhotoMode_Normal)
        {
            PersonPhotoPanel.Instance().EventTakedPhoto(m_strImgName);
        }
        else if (m_ePhotoModel == eIOS_TakePhotoMode.eIOS_TakePhotoMode_Head)
        {
            // Head mode goes straight to upload, which sets the head mode again and leads to
            // UpLoadCompleteCallBack building the icon ID.
            UpLoadHeadIcon(m_strImgName);
        }

        m_strImgName = string.Empty;
    }
	//聊天服务器
    public void CallChatOSMethod(int funId, string args)
    {
        // Passes this component together with the function ID and the argument string.
        Phone.CallChat(this, funId, args);
    }
    /// <summary>
    /// Forwards the JSON text to ChatMgr unchanged.
    /// </summary>
    public void ReceiveChatCallBack(string jsonString)
    {
        ChatMgr.Instance.ReceiveChatMessage(jsonString);
    }
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
