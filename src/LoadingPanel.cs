/*
 * Drives the loading screen during the resource update. It listens to ResDownMgr events, shows the
 * download-size or version prompt, and sends the player's button choice back to ResDownMgr or to a
 * package download. Progress events only set a dirty flag; Update reads ResDownMgr's type and
 * counters once per frame and redraws the state text and fill bar. One dialog serves three cases,
 * which OnSure tells apart with m_bUpdateVersion and m_bError. SetLoadTime adds a separate
 * time-based fill animation.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoadingPanel : MonoBehaviour 
{   
    Image m_imgFill;
    bool m_bRun;
    float m_fLoadTime;
    float m_fRunTime;

    Transform m_tfProgress;
    Text m_textProgress;
    Text m_textFile;
    Text m_textVersion;

    /// <summary>
    /// Set by ResDownMgr events and consumed in Update, so the text and bar redraw at most once per
    /// frame however many events arrive.
    /// </summary>
    bool m_bInfoDirty;

    Transform m_tfDownBegin;
    Text m_textDownResInfo;
    Text m_textLoadingState;

    Transform m_tfModelSure;
    Transform m_tfModelYN;

    /// <summary>
    /// True while the dialog shows a new-version prompt; makes OnSure take the package path.
    /// </summary>
    bool m_bUpdateVersion = false;
    /// <summary>
    /// Set by ErrorInfo so that OnSure retries instead of continuing.
    /// </summary>
    bool m_bError = false;

    static LoadingPanel m_instance;

    public static LoadingPanel Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
        GameDefine.UIScreenReset(transform);
        m_imgFill = transform.FindChild("Progress/Filled").GetComponent<Image>();
        m_imgFill.fillAmount = 0;

        m_tfProgress = transform.Find("Progress");
        m_textProgress = transform.FindChild("Progress/Text").GetComponent<Text>();
        m_textProgress.text = string.Empty;
        m_textFile = transform.FindChild("Text").GetComponent<Text>();
        m_textFile.text = string.Empty;
        m_textVersion = transform.FindChild("CurVersion").GetComponent<Text>();
        m_textVersion.text = string.Empty;
        m_textLoadingState = transform.Find("LoadingStateText").GetComponent<Text>();
        m_tfDownBegin = transform.Find("DownBegin");
        m_textDownResInfo = transform.Find("DownBegin/Text").GetComponent<Text>();
        m_tfDownBegin.gameObject.SetActive(false);
        m_tfModelSure = m_tfDownBegin.Find("ModelSure");
        Button btnSure = m_tfModelSure.Find("ButtonSure").GetComponent<Button>();
        btnSure.onClick.AddListener(OnSure);
        m_tfModelYN = m_tfDownBegin.Find("ModelYN");
        Button btnYes = m_tfModelYN.Find("ButtonYes").GetComponent<Button>();
        btnYes.onClick.AddListener(OnYes);
        Button btnNo = m_tfModelYN.Find("ButtonNo").GetComponent<Button>();
        btnNo.onClick.AddListener(OnNo);
        m_tfModelSure.gameObject.SetActive(false);
        m_tfModelYN.gameObject.SetActive(false);
    }
    void Start()
    {
        GameDefine.UIScreenReset(transform);
        ResDownMgr.Instance().m_eventResDownOperate += ResDownOperate;
        ResDownMgr.Instance().m_eventResProgressOpeate += ResDownProgressOperate;
        ResDownMgr.Instance().m_eventResCheckOK += ResCheckOk;
        ResDownMgr.Instance().m_eventError += ErrorInfo;
    }
	void OnDestroy()
    {
        ResDownMgr.Instance().m_eventResDownOperate -= ResDownOperate;
        ResDownMgr.Instance().m_eventResProgressOpeate -= ResDownProgressOperate;
        ResDownMgr.Instance().m_eventResCheckOK -= ResCheckOk;
        ResDownMgr.Instance().m_eventError -= ErrorInfo;
    }

    void ResDownOperate(eResDownType type)
    {
        m_bInfoDirty = true;
    }

    void ResDownProgressOperate()
    {
        m_bInfoDirty = true;
    }

    /// <summary>
    /// A positive length is the byte count of resources to download; a negative one leads to the
    /// version prompt; zero starts the download at once without a prompt.
    /// </summary>
    void ResCheckOk(int length)
    {
        if (length > 0)
        {
            m_bUpdateVersion = false;
            m_tfDownBegin.gameObject.SetActive(true);
            m_tfModelSure.gameObject.SetActive(true);
            m_tfModelYN.gameObject.SetActive(false);
            string sInfo = string.Empty;
            // Integer division truncates: 3,000,000 bytes shows as 2M (3,000,000/1024 = 2929, then
            // /1024 = 2), and 5,000 bytes as 4K.
            if (length >= (1000 * 1000))
            {
                sInfo = "需要更新下载" + length / 1024 / 1024 + "M的资源，是否继续？\n（建议在WIFI环境下进行更新）";
            }
            else if (length >= 1000)
            {
                sInfo = "需要更新下载" + length / 1024 + "K的资源，是否继续？\n（建议在WIFI环境下进行更新）";
            }
            else
            {
                sInfo = "需要更新下载" + length + "b的资源，是否继续？\n（建议在WIFI环境下进行更新）";
            }
            m_textDownResInfo.text = sInfo;
        }
        else if (length < 0)
        {
            m_tfDownBegin.gameObject.SetActive(true);
            // Three spellings of true count as a forced update. A forced update shows only the
            // single confirm button; otherwise the yes/no pair lets the player skip it through
            // OnNo.
            if (ResDownMgr.Instance().VersionData["forceupdate"] == "true" ||
                ResDownMgr.Instance().VersionData["forceupdate"] == "True" ||
                ResDownMgr.Instance().VersionData["forceupdate"] == "TRUE")
            {
                m_tfModelSure.gameObject.SetActive(true);
                m_tfModelYN.gameObject.SetActive(false);
            }
            else
            {
                m_tfModelSure.gameObject.SetActive(false);
                m_tfModelYN.gameObject.SetActive(true);
            }

            string sInfo = "检测到版本更新,是否立即更新?";

            // For a self-distributed package, the prompt gets the download size, measured from the
            // package URL.
            if (ThirdInterFace.Instance().SelfPackage)
            {
                sInfo += GetNewPackgeSize();
            }

            // A non-empty warning entry replaces the whole prompt text, size included.
            if (ResDownMgr.Instance().VersionData["warning"] != string.Empty && ResDownMgr.Instance().VersionData["warning"] != string.Empty)
            {
                sInfo = ResDownMgr.Instance().VersionData["warning"] as string;
            }
            m_textDownResInfo.text = sInfo;
            m_bUpdateVersion = true;
        }
        else
        {
            m_bUpdateVersion = false;
            ResDownMgr.Instance().DownLoadAllNeedRes();
        }
    }

    /// <summary>
    /// With no network reachability, or when the failure text names a particular file, a fixed
    /// coded message replaces the raw file and error text. Setting m_bError makes the confirm
    /// button retry.
    /// </summary>
    void ErrorInfo(string file, string error)
    {
        string info_error = file + error;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            info_error = "连接服务器失败(#5010)";
        }
        else if (info_error.Contains("qqkp.txt"))
        {
            info_error = "连接服务器失败(#5009)";
        }
        m_tfDownBegin.gameObject.SetActive(true);
        m_tfModelSure.gameObject.SetActive(true);
        m_tfModelYN.gameObject.SetActive(false);
        m_textDownResInfo.text = info_error;
        m_bError = true;
    }
    public void SetCurVersion(string strVersion)
    {
        m_textVersion.text = "Version:" + strVersion;
    }

    /// <summary>
    /// Uses the channel-specific "apkurl_" plus channel ID entry when present, else the default
    /// URL, and asks GameVersionHttp for its length; for example, 52,428,800 bytes gives "(50M)".
    /// </summary>
    string GetNewPackgeSize()
    {
        string sDownAddress = ResDownMgr.Instance().VersionData["apkurl"] as string;

        string strChannels = "apkurl_" + ThirdInterFace.Instance().GetChannelID();
        if (ResDownMgr.Instance().VersionData.ContainsKey(strChannels))
        {
            sDownAddress = ResDownMgr.Instance().VersionData[strChannels] as string;
        }

        long iLength = GameVersionHttp.Instance().GetLength(sDownAddress);

        string sReturn = "(" + iLength / 1024 / 1024 +"M)";
        return sReturn;
    }

    /// <summary>
    /// Chooses the URL the same way as GetNewPackgeSize. A self-distributed package is downloaded
    /// into the data path with the cursor reset and the type set to package download, so Update
    /// shows that state. Otherwise the URL is opened with Application.OpenURL, or the app quits
    /// when the URL is empty.
    /// </summary>
    void OnYes()
    {
        string sDownAddress = ResDownMgr.Instance().VersionData["apkurl"] as string;

        string strChannels = "apkurl_" + ThirdInterFace.Instance().GetChannelID();
        if (ResDownMgr.Instance().VersionData.ContainsKey(strChannels))
        {
            sDownAddress = ResDownMgr.Instance().VersionData[strChannels] as string;
        }

        m_tfDownBegin.gameObject.SetActive(false);

        if (ThirdInterFace.Instance().SelfPackage)
        {
            ResDownMgr.Instance().ResDownType = eResDownType.eResDownType_UpAPK;
            ResDownMgr.Instance().CurrentResCursor = 0;
            GameVersionHttp.Instance().DownLoad(sDownAddress, LuaFramework.Util.DataPath);
        }
        else
        {
            if(sDownAddress == string.Empty || sDownAddress == string.Empty)
            {
                Application.Quit();
            }
            else
            {
                Application.OpenURL(sDownAddress);
            }
        }
    }

    /// <summary>
    /// Declines the optional version update and lets ResDownMgr go on updating resources.
    /// </summary>
    void OnNo()
    {
        m_tfDownBegin.gameObject.SetActive(false);
        ResDownMgr.Instance().UpdateResourceContinue();
    }

    /// <summary>
    /// The confirm button handles three cases in order: a version prompt behaves like OnYes, an
    /// error retries, and otherwise the resource-size prompt starts the download.
    /// </summary>
    void OnSure()
    {
        if (m_bUpdateVersion)
        {
            string sDownAddress = ResDownMgr.Instance().VersionData["apkurl"] as string;

            string strChannels = "apkurl_" + ThirdInterFace.Instance().GetChannelID();
            if (ResDownMgr.Instance().VersionData.ContainsKey(strChannels))
            {
                sDownAddress = ResDownMgr.Instance().VersionData[strChannels] as string;
            }

            m_tfDownBegin.gameObject.SetActive(false);

            if (ThirdInterFace.Instance().SelfPackage)
            {
                ResDownMgr.Instance().ResDownType = eResDownType.eResDownType_UpAPK;
                ResDownMgr.Instance().CurrentResCursor = 0;
                GameVersionHttp.Instance().DownLoad(sDownAddress, LuaFramework.Util.DataPath);
            }
            else
            {
                if (sDownAddress == string.Empty || sDownAddress == string.Empty)
                {
                    Application.Quit();
                }
                else
                {
                    Application.OpenURL(sDownAddress);
                }
            }
        }
        else if (m_bError)
        {
            m_bError = false;
            m_tfDownBegin.gameObject.SetActive(false);
            ResDownMgr.Instance().ReTry();
        }
        else
        {
            m_tfDownBegin.gameObject.SetActive(false);
            ResDownMgr.Instance().DownLoadAllNeedRes();
        }
    }

	void Update () 
    {
        // Time-based fill from SetLoadTime, clamped so the bar stops at full; m_fLoadTime has to
        // be nonzero for the division.
        if (m_bRun)
        {
            m_fRunTime += Time.deltaTime;

            if (m_fRunTime >= m_fLoadTime)
            {
                m_bRun = false;
                m_fRunTime = m_fLoadTime;
            }
            m_imgFill.fillAmount = m_fRunTime / m_fLoadTime;
        }

        // Redraws from ResDownMgr state; it runs after the timed fill and overwrites fillAmount in
        // the same frame.
        if (m_bInfoDirty)
        {
            eResDownType type = ResDownMgr.Instance().ResDownType;

            if (type == eResDownType.eResDownType_CheckFile)
            {
                m_textLoadingState.text = "资源版本检查...";
            }
            else if (type == eResDownType.eResDownType_Extract)
            {
                m_textLoadingState.text = "文件解压中(不消耗流量)...";
            }
            else if (type == eResDownType.eResDownType_Down)
            {
                m_textLoadingState.text = "文件下载中...";
            }
            else if (type == eResDownType.eResDownType_UpAPK)
            {
                m_textLoadingState.text = "安装包下载中...";
            }
            else
            {
                m_textProgress.text = string.Empty;
            }

            // The bar is hidden while files are being checked and shown for every other type.
            m_tfProgress.gameObject.SetActive(type != eResDownType.eResDownType_CheckFile);

            // Fraction of resources handled; for example, cursor 3 of 12 gives 0.25 and "25.0%".
            // With no resources at all, the bar reads full.
            float fProgress = 0;
            if (ResDownMgr.Instance().TotalRes == 0)
            {
                fProgress = 1f;
            }
            else
            {
                fProgress = (float)ResDownMgr.Instance().CurrentResCursor / (float)ResDownMgr.Instance().TotalRes;
            }
            m_imgFill.fillAmount = fProgress;
            m_textProgress.text = (fProgress * 100).ToString("f1") + "%";
            m_bInfoDirty = false;
        }
	}

    /// <summary>
    /// Starts a timed fill from empty to full over fTime seconds.
    /// </summary>
    public void SetLoadTime(float fTime)
    {
        m_bRun = true;
        m_fLoadTime = fTime;
        m_fRunTime = 0;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }
}
