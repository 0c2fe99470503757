/*
 * Supplies photo and head textures to the UI. A texture comes from a local cache in
 * Application.temporaryCachePath when the file is there, or from an HTTP image server otherwise,
 * and each result is handed to the caller's EventPhotoLoadEnd callback. LoadPhoto and
 * LoadCustomHead build a PhotoLoadNode: if its cache file already exists, a coroutine loads it at
 * once; otherwise the node joins m_queuePLN. Update takes one queued node at a time, guarded by
 * m_bBusy. A missing file is downloaded, saved as a PNG under the node's view name and read back
 * from disk, after which LoadNodeEnd calls the callback and frees the manager for the next node.
 * Head photo capture and upload go through Android Java calls or OSInterface, and the cache is
 * trimmed at Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class PhotoInfo
{
    public string m_strPhotoName;
    public ePhotoState m_photoState;
    public float m_fPercentage = 1;
}

public class PhotoLoadMgr : MonoBehaviour
{
    /// <summary>
    /// PNG count in the temporary cache above which OptimizeFolder starts deleting.
    /// </summary>
    private static int m_nMaxTempPhoto          = 50;

    /// <summary>
    /// One load request. m_strViewPhotoName is the cache file name the texture is saved and loaded
    /// under, which can differ from the server-side name m_strPhotoName.
    /// </summary>
    public class PhotoLoadNode
    {
        public string m_strPhotoName;
        public string m_strViewPhotoName;
        public ePhotoState m_eState;
        public uint m_uHeight;
        public uint m_uWidth;
        public PhotoViewMode m_eViewMode;
        public EventPhotoLoadEnd m_event;
    }

    private static PhotoLoadMgr m_instance;
    public static PhotoLoadMgr Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }

    public delegate void EventPhotoLoadEnd(string strPhotoName, Texture tex);

    /// <summary>
    /// The photo is named "Head_" + player ID + ".png" in the temporary cache. Android calls a
    /// static TakePhoto on a Java class with the current activity, the cache directory, the name
    /// and a flag of 1; other platforms go through OSInterface in head mode.
    /// </summary>
    public void TakeHeadIcon()
    {
        string strHead = "Head_" + AccountInfoMgr.Instance().PlayerID.ToString() + ".png";
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass                jc = new AndroidJavaClass("com.mivenix.PhotoLoad.TakePhotoMain");
            AndroidJavaClass                Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject               jo = Player.GetStatic<AndroidJavaObject>("currentActivity");
            jc.CallStatic("TakePhoto", jo, Application.temporaryCachePath + "/", strHead ,1);
        }
        else
        {
            OSInterface.Instance().TakePhoto(strHead , eIOS_TakePhotoMode.eIOS_TakePhotoMode_Head);
        }
    }

    /// <summary>
    /// Android also passes SelfPackage; iPhone and macOS go through OSInterface; any other platform
    /// does nothing.
    /// </summary>
    public void UpLoadHeadIcon(string strName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass                jc = new AndroidJavaClass("com.mivenix.PhotoLoad.TakePhotoMain");
            AndroidJavaClass                Player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject               jo = Player.GetStatic<AndroidJavaObject>("currentActivity");
            jc.CallStatic("UpLoadHeadIcon", jo, Application.temporaryCachePath + "/", strName , ThirdInterFace.Instance().SelfPackage);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            OSInterface.Instance().UpLoadHeadIcon(strName);
        }
    }

    /// <summary>
    /// Head nodes are always small-sized and use the server name as the view name, without going
    /// through CalculateViewPhotoName.
    /// </summary>
    public void LoadCustomHead(ulong uPlayerID, EventPhotoLoadEnd e)
    {
        PhotoLoadNode pNode = new PhotoLoadNode();
        pNode.m_strPhotoName = GameDefine.GetHeadIconName(uPlayerID);
        pNode.m_eViewMode = PhotoViewMode.PhotoViewMode_Head;
        pNode.m_eState = ePhotoState.ePhotoState_Photo;
        pNode.m_uHeight = GameDefine.PICTURE_SAMLL_SIZE;
        pNode.m_uWidth = GameDefine.PICTURE_SAMLL_SIZE;
        pNode.m_strViewPhotoName = pNode.m_strPhotoName;
        pNode.m_event = e;
        if( DoGreenChannel(pNode.m_strViewPhotoName , e) )
        {
            return;
        }
        // 先检查本地是否已经存储Texture
        m_queuePLN.Enqueue(pNode);
        // 加入本地无法匹配之后再加入队列
    }

    /// <summary>
    /// Size follows the view mode. Any other mode leaves height and width at 0, and those zeros
    /// then go into the download URL.
    /// </summary>
    public void LoadPhoto(string strPhoto, PhotoViewMode eMode, ePhotoState eState, EventPhotoLoadEnd e)
    {
	    PhotoLoadNode pNode = new PhotoLoadNode();
	    pNode.m_strPhotoName = strPhoto;
	    pNode.m_eViewMode = eMode;
	    pNode.m_eState = eState;
	    if (eMode == PhotoViewMode.PhotoViewMode_Big)
	    {
		    pNode.m_uHeight			= GameDefine.PICTURE_BIG_SIZE;
		    pNode.m_uWidth			= GameDefine.PICTURE_BIG_SIZE;
	    }
	    else if(eMode == PhotoViewMode.PhotoViewMode_Samll)
	    {
		    pNode.m_uHeight			= GameDefine.PICTURE_SAMLL_SIZE;
		    pNode.m_uWidth			= GameDefine.PICTURE_SAMLL_SIZE;
	    }
	    else if (eMode == PhotoViewMode.PhotoViewMode_Head)
	    {
		    pNode.m_uHeight			= GameDefine.PICTURE_SAMLL_SIZE;
            pNode.m_uWidth = GameDefine.PICTURE_SAMLL_SIZE;
	    }
        else
        {
            
        }

	    // 添加头像之前检查一下名字
	    pNode.m_strViewPhotoName = CalculateViewPhotoName(pNode);
	    pNode.m_event = e;
        // The shortcut checks the view name, so an already cached "Big_" or "Samll_" file skips
        // the queue.
        if( DoGreenChannel(pNode.m_strViewPhotoName , e) )
        {
            return;
        }
	    m_queuePLN.Enqueue(pNode);
    }

    /// <summary>
    /// Loads a cached file straight from disk in its own coroutine, outside the queue and m_bBusy,
    /// so it can run alongside a queued download. Returns false when the file is absent, and the
    /// caller then queues the node.
    /// </summary>
    private bool DoGreenChannel(string strName , EventPhotoLoadEnd e)
    {
        // 精简流程
        string fullPath = Application.temporaryCachePath + "/" + strName;
        if (File.Exists(fullPath))
        {
            StartCoroutine(LoadSpecilPhoto(strName, e));
            return true;
        }
        return false;
    }

    /// <summary>
    /// On a read error only a log entry is written and the callback is not called.
    /// </summary>
    private IEnumerator LoadSpecilPhoto(string strName, EventPhotoLoadEnd e)
    {
        string strFilePhoto = "file:///" + Application.temporaryCachePath + "/" + strName;
        WWW downloadWWW = new WWW(strFilePhoto);

        yield return downloadWWW;

        if (downloadWWW.error == null)
        {
            e(strName, downloadWWW.texture);
        }
        else
        {
            Debug.LogError(downloadWWW.error);
        }
    }




   /// <summary>
   /// Prefers the unprefixed name when that file is cached. Otherwise big mode maps "a.png" to
   /// "Big_a.png" and small mode to "Samll_a.png", while head and other modes keep "a.png". A photo
   /// cached under its plain name is therefore reused for every mode.
   /// </summary>
   string CalculateViewPhotoName(PhotoLoadNode node)
   {
    // 先检查本地是否已经存储Texture
    string fullPath = Application.temporaryCachePath + "/" + node.m_strPhotoName;
    if (File.Exists(fullPath))
    {
        return node.m_strPhotoName;
    }
    if (node.m_eViewMode == PhotoViewMode.PhotoViewMode_Big)
    {// 自己的头像
        return "Big_" + node.m_strPhotoName;
    }
    else if (node.m_eViewMode == PhotoViewMode.PhotoViewMode_Samll)
    {// 别人的头像
        return "Samll_" + node.m_strPhotoName;
    }
    else if (node.m_eViewMode == PhotoViewMode.PhotoViewMode_Head)
    {// 头像
        return node.m_strPhotoName;
    }
    else
    {
        return node.m_strPhotoName;
    }
   }

    /// <summary>
    /// Runs once at Start and acts only when the cache holds more than m_nMaxTempPhoto PNG files;
    /// e.g. 51 files start the pass, 50 do not.
    /// </summary>
    void OptimizeFolder()
    {
        // 清理非自己名下的图片
        string[] files = Directory.GetFiles(Application.temporaryCachePath, "*.png");
        if (files.Length > m_nMaxTempPhoto)
        {
            string strName = AccountInfoMgr.Instance().AccountID;
            for (int i = 0; i < files.Length; ++i)
            {
                if (!files[i].Equals(strName))
                {
                    File.Delete(files[i]);
                }
            }
        }
    }

    void Start()
	{
		OptimizeFolder ();
	}

    /// <summary>
    /// m_bBusy stays true from LoadNode until LoadNodeEnd or ErrorRest, so only one queued node is
    /// worked on at a time and the rest wait in order.
    /// </summary>
    void Update()
    {
        if(m_bBusy)
        {
            return;
        }
        LoadNode();
    }

    private bool IsCurrentPhotoExist()
    {
        if(m_currentLoadNode == null)
        {
            return false;
        }
        string fullPath = Application.temporaryCachePath + "/" + m_currentLoadNode.m_strViewPhotoName;
        return File.Exists(fullPath);
    }

    /// <summary>
    /// A cached view file goes straight to LoadPhoto. A missing one goes to DownPhoto, which saves
    /// the file and then starts LoadPhoto itself.
    /// </summary>
    private void LoadNode()
    {
        if(m_queuePLN.Count == 0)
        {
            return;
        }
        m_bBusy = true;
        m_currentLoadNode = m_queuePLN.Dequeue();

        // 先检查本地是否已经存储Texture
        if (!IsCurrentPhotoExist())
        {
            StartCoroutine(DownPhoto());
        }
        else
        {
            StartCoroutine(LoadPhoto());
        }
    }

    /// <summary>
    /// Drops the current node without calling its callback.
    /// </summary>
    private void ErrorRest()
    {
	    m_currentLoadNode = null;
	    m_currentTexture  = null;
	    m_bBusy = false;
    }

    /// <summary>
    /// Passes the view name and the texture, which is null if loading failed. Because
    /// m_currentLoadNode is cleared here, a second call skips the callback.
    /// </summary>
    private void LoadNodeEnd()
    {
	    if(m_currentLoadNode != null)
    	    m_currentLoadNode.m_event(m_currentLoadNode.m_strViewPhotoName , m_currentTexture);
	    m_currentLoadNode = null;
	    m_currentTexture  = null;
	    m_bBusy = false;
    }

    /// <summary>
    /// Both branches read the same file URL. LoadNodeEnd runs whatever the outcome, so on an error
    /// the callback still fires, with a null texture.
    /// </summary>
    private IEnumerator LoadPhoto()
    {
        string strFilePhoto = "file:///" + Application.temporaryCachePath + "/" + m_currentLoadNode.m_strViewPhotoName;
        if(IsCurrentPhotoExist())
        {
            WWW downloadWWW = new WWW(strFilePhoto);

            yield return downloadWWW;

            if (downloadWWW.error != null)
            {
                LoadNodeEnd();
            }
            else if (downloadWWW.isDone)
            {
                m_currentTexture = downloadWWW.texture;
            }
        }
        else
        {
            WWW downloadWWW = new WWW(strFilePhoto);

            yield return downloadWWW;
            if (downloadWWW.error != null)
            {
                Debug.LogError(downloadWWW.error);
            }
            else if (downloadWWW.isDone)
            {
                m_currentTexture = downloadWWW.texture;
            }
        }
        LoadNodeEnd();
    }

    /// <summary>
    /// The server set is chosen by SelfPackage, then by the node: head view mode uses the head
    /// server, state ePhotoState_Photo uses the photo server, and any other state uses the review
    /// server. Height and width go into the resize query; a head node, for example, asks for
    /// PICTURE_SAMLL_SIZE by PICTURE_SAMLL_SIZE.
    /// </summary>
    private IEnumerator DownPhoto()
    {
        string strWWWPhoto = string.Empty;
        // 判断一下是开发模式还是Android或IOS
        if (ThirdInterFace.Instance().SelfPackage)
        {
            // 头像
            if (m_currentLoadNode.m_eViewMode == PhotoViewMode.PhotoViewMode_Head)
            {
                // 统一用头像服务器
                strWWWPhoto = string.Format("http://head-ios.example/{0}?x-oss-process=image/resize,m_fixed,h_{1:d},w_{2:d}", m_currentLoadNode.m_strPhotoName, m_currentLoadNode.m_uHeight, m_currentLoadNode.m_uWidth);
            }
            else if (m_currentLoadNode.m_eState == ePhotoState.ePhotoState_Photo)
            {
                // 通过
                strWWWPhoto = string.Format("http://photo-ios.example/{0}?x-oss-process=image/resize,m_fixed,h_{1:d},w_{2:d}", m_currentLoadNode.m_strPhotoName, m_currentLoadNode.m_uHeight, m_currentLoadNode.m_uWidth);
            }
            else
            {
                // 审核中
                strWWWPhoto = string.Format("http://review-ios.example//{0}?x-oss-process=image/resize,m_fixed,h_{1:d},w_{2:d}", m_currentLoadNode.m_strPhotoName, m_currentLoadNode.m_uHeight, m_currentLoadNode.m_uWidth);
            }
        }
        else
        {
            // 头像
            if (m_currentLoadNode.m_eViewMode == PhotoViewMode.PhotoViewMode_Head)
            {
                // 统一用头像服务器
                strWWWPhoto = string.Format("http://head-android.example/{0}?x-oss-process=image/resize,m_fixed,h_{1:d},w_{2:d}", m_currentLoadNode.m_strPhotoName, m_currentLoadNode.m_uHeight, m_currentLoadNode.m_uWidth);
            }
            else if (m_currentLoadNode.m_eState == ePhotoState.ePhotoState_Photo)
            {
                //通过
                strWWWPhoto = string.Format("http://photo-android.example/{0}?x-oss-process=image/resize,m_fixed,h_{1:d},w_{2:d}", m_currentLoadNode.m_strPhotoName, m_currentLoadNode.m_uHeight, m_currentLoadNode.m_uWidth);
            }
            else
            {
                //审核
                strWWWPhoto = string.Format("http://review-android.example/{0}?x-oss-process=image/resize,m_fixed,h_{1:d},w_{2:d}", m_currentLoadNode.m_strPhotoName, m_currentLoadNode.m_uHeight, m_currentLoadNode.m_uWidth);
            }
        }
        
	    string strFilePhoto		= Application.temporaryCachePath + "/" + m_currentLoadNode.m_strViewPhotoName;
        WWW downloadWWW = new WWW(strWWWPhoto);

        yield return downloadWWW;

        // A failed download only logs and resets, so the requester's callback never runs for this
        // node.
        if (downloadWWW.error != null)
        {
            Debug.LogError(downloadWWW.error);
            ErrorRest();
        }
        else if (downloadWWW.isDone)
        {
            Texture2D tex = downloadWWW.texture;
            int nWidth = downloadWWW.texture.width;
            int nHeight = downloadWWW.texture.height;

            // Saving the PNG under the view name lets later requests take the cached path;
            // LoadPhoto then reads it back and finishes the node.
            byte[] byt = tex.EncodeToPNG();
            File.WriteAllBytes(strFilePhoto, byt);

            StartCoroutine(LoadPhoto());
        }
    }
    

    /// <summary>
    /// Requests waiting for Update, served first in, first out.
    /// </summary>
    private Queue<PhotoLoadNode> m_queuePLN = new Queue<PhotoLoadNode>();
    private PhotoLoadNode m_currentLoadNode = null;
    /// <summary>
    /// Texture of the node in progress, handed to its callback by LoadNodeEnd.
    /// </summary>
    private Texture m_currentTexture        = null;
    private bool m_bBusy                    = false;


}
