/*
 * Shows the player's photos as thumbnails cloned from a hidden template, next to one large view,
 * and drives taking and uploading a new photo. Opening the panel through SetEnable asks the server
 * for the player's pictures. Refresh rebuilds the thumbnails from AccountInfoMgr's ListPicture and
 * selects the first one. AddImage starts the platform camera, and EventTakedPhoto puts the new
 * picture at the head of the list and starts the upload. The progress and completion callbacks
 * update a progress bar and then register the file with the server. Awake must run before any of
 * these, because it resolves every child reference.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class PersonPhotoPanel : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so Instance returns null until a panel has woken and then returns the
    /// last one that woke.
    /// </summary>
    private static PersonPhotoPanel m_instance = null;
    /// <summary>
    /// Inactive template thumbnail under the list content; GetNewSamllPhoto clones it for each
    /// extra photo.
    /// </summary>
    private Transform m_tfTemplateSamll = null;
    private Transform m_tfListParent = null;
    private BigPhoto m_bigP;
    /// <summary>
    /// Thumbnails in display order; after each Refresh, index i matches ListPicture[i].
    /// </summary>
    private List <SmallPhoto> m_listSmall = new List<SmallPhoto>();
    private Button m_btnAdd = null;

    /// <summary>
    /// Filled image whose fillAmount shows upload progress from 0 to 1.
    /// </summary>
    private Image m_imgProgress = null;
    private Transform m_tfProgress = null;

    public static PersonPhotoPanel Instance()
    {
        return m_instance;
    }
    
    // Use this for initialization
    void Awake()
    {
        m_instance = this;
        // BigPhoto is added at runtime rather than expected on the prefab.
        m_bigP = this.transform.Find("ScrollImage").gameObject.AddComponent<BigPhoto>();
        m_tfListParent = transform.Find("ScrollList/Viewport/Content");
        m_tfTemplateSamll = m_tfListParent.Find("Photo");
        m_btnAdd = m_tfListParent.Find("AddPhoto").GetComponent<Button>();
        m_btnAdd.onClick.AddListener(AddImage);
        // The template is hidden so it never shows as an empty slot; clones are switched back on
        // when created.
        m_tfTemplateSamll.gameObject.SetActive(false);

        m_tfProgress = transform.Find("Progress");
        m_imgProgress = m_tfProgress.Find("Flag").GetComponent<Image>();
        m_tfProgress.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            // Each opening asks the server for the list again instead of reusing the cached
            // ListPicture.
            ServerMsgMgr.Instance().RequestPlayerPicture(AccountInfoMgr.Instance().PlayerID);
        }
        
    }

    void OnSelectInfo(PhotoInfo info)
    {
        m_bigP.SetData(info, AccountInfoMgr.Instance().PlayerID);
    }

    SmallPhoto GetNewSamllPhoto()
    {
        GameObject newObj = GameObject.Instantiate(m_tfTemplateSamll.gameObject);
        newObj.gameObject.SetActive(true);
        // SetParent keeps the world transform by default, which can distort scale, so the next
        // line resets it.
        newObj.transform.SetParent(m_tfListParent); 
        newObj.transform.localScale = Vector3.one;
        SmallPhoto sp = newObj.AddComponent<SmallPhoto>();
        return sp;
    }

    /// <summary>
    /// Reuses existing thumbnails, clones more when the list grew and destroys the surplus when it
    /// shrank. With 5 thumbnails and 3 infos, slots 0 to 2 get new data, j = 3 and 4 are destroyed
    /// and RemoveRange(3, 2) trims the list.
    /// </summary>
    public void Refresh()
    {
        List<PhotoInfo> infoList = AccountInfoMgr.Instance().ListPicture;
        int nInfoNum = m_listSmall.Count;

        int i = 0;
        for (; i < infoList.Count;i++)
        {
            if (i < nInfoNum)
            {
                m_listSmall[i].SetData(infoList[i], OnSelectInfo);
            }
            else
            {
                SmallPhoto sp = GetNewSamllPhoto();
                sp.SetData(infoList[i], OnSelectInfo);
                m_listSmall.Add(sp);
            }
        }
		if (i < nInfoNum) {
			for(int j = i; j < nInfoNum; j++)
			{
				GameObject.Destroy (m_listSmall [j].gameObject);
			}
			m_listSmall.RemoveRange (i, nInfoNum - i);
		}

        // A non-empty list highlights and enlarges entry 0; an empty one clears the big view by
        // passing null.
        if (m_listSmall.Count > 0)
        {
            m_listSmall[0].SetSelected();
            OnSelectInfo(infoList[0]);

        }
        else
        {
            m_bigP.SetData(null, AccountInfoMgr.Instance().PlayerID);
        }

        // The add button is hidden once the count reaches GameDefine.ImageMaxCount. It is moved to
        // the end so newly cloned thumbnails never end up after it.
        m_btnAdd.gameObject.SetActive(m_listSmall.Count < GameDefine.ImageMaxCount);
        m_btnAdd.transform.SetAsLastSibling();
    }

    void AddImage()
    {
        // Unique name from player ID and server timestamp; player 42 at timestamp 1000 gives
        // "42_1000.png".
        string strName = AccountInfoMgr.Instance().PlayerID.ToString () + "_" + TimeSynchronization.ServerTimestamp.ToString () + ".png";
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jo = new AndroidJavaClass("com.mivenix.PhotoLoad.TakePhotoMain");
            AndroidJavaObject jo2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            Debug.Log("will call TakePhoto");
            // Passes the current activity, the cache directory with a trailing slash, the file
            // name and 0 to the native TakePhoto.
            jo.CallStatic("TakePhoto", new System.Object[]{jo2, Application.temporaryCachePath + "/", strName, 0});
        }
        else
        {
            OSInterface.Instance().TakePhoto(strName, eIOS_TakePhotoMode.eIOS_TakePhotoMode_Normal);
        }

    }

    /// <summary>
    /// Called back with the saved file name. The entry goes in at index 0, in Examine state at 0%,
    /// so the following Refresh selects it.
    /// </summary>
    public void EventTakedPhoto(string strName)
    {
        PhotoInfo photoInfo = new PhotoInfo();
        photoInfo.m_strPhotoName = strName;
        photoInfo.m_photoState = ePhotoState.ePhotoState_Examine;
        photoInfo.m_fPercentage = 0;
        AccountInfoMgr.Instance().ListPicture.Insert(0, photoInfo);
        Refresh();
       
         UpLoadFile(strName);
    }

    void UpLoadFile(string strName)
    {
        // The bar stays visible until the texture fails to load or UploadedCompletedCallback runs.
        m_tfProgress.gameObject.SetActive(true);

        PhotoLoadMgr.Instance().LoadPhoto(strName, PhotoViewMode.PhotoViewMode_Big, ePhotoState.ePhotoState_Examine, delegate(string strPhotoName, Texture tex)
        {
            if (tex != null)
            {
                byte[] imageBytes = ((Texture2D)tex).EncodeToPNG();
                if (Application.platform == RuntimePlatform.Android)
                {
                    AndroidJavaClass jo = new AndroidJavaClass("com.mivenix.PhotoLoad.TakePhotoMain");
                    AndroidJavaObject jo2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
                    Debug.Log("will call uploadfile");
                    jo.CallStatic("UpLoadFile", new System.Object[]{jo2, Application.temporaryCachePath + "/", strPhotoName, ThirdInterFace.Instance().SelfPackage});
                }
                else
                {
                    OSInterface.Instance().UpLoadPhoto(strPhotoName);
                }
            }
            else
            {
                m_tfProgress.gameObject.SetActive(false);
            }
        });
    }

    /// <summary>
    /// Hides the progress bar, then tells the server about the uploaded file so it joins the
    /// player's pictures.
    /// </summary>
    public void UploadedCompletedCallback(string fileName)
    {
        NoticeMgr.Instance().Notice("上传完成");
        m_tfProgress.gameObject.SetActive(false);
		ServerMsgMgr.Instance().AddPicture(fileName);
    }

    public void UploadedProgressChangedCallback(string info)
    {
        // Expects at least three '|'-separated fields and uses field 2 divided by field 1, capped
        // at 1; "x|200|50" gives 0.25.
        string[] tempStr = info.Split('|');
        if (tempStr.Length < 3) return;
        float addValue = float.Parse(tempStr[2]) / float.Parse(tempStr[1]);
        if (addValue > 1)
            addValue = 1;
        m_imgProgress.fillAmount = addValue;

    }
}
