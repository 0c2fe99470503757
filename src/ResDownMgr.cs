/*
 * Brings the game from launch to a loaded state in four steps. It unpacks the LZMA bundle shipped
 * with the app into the writable data folder, fetches the server config and file list, downloads
 * changed files through ThreadResDownMgr, and then starts ResLoadMgr and the game managers.
 * Control runs through chained coroutines: ExtractResource, then UpdateResource, then DownLoadRes.
 * DownLoadRes stops after reporting the total download size through m_eventResCheckOK, and
 * downloading begins only when DownLoadAllNeedRes is called. Completion is polled: callbacks and
 * the skip paths set m_bNeedCheckFile, and Update then runs CheckAllFileOK.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using SevenZip.Compression.LZMA;
using System.IO;
using BestHTTP.JSON;
using LuaFramework;

public class ResDownMgr : MonoBehaviour
{
    #region 事件
    public delegate void EventResDownOperate(eResDownType type);
    public delegate void EventResDownProgressOperate();
    public delegate void EventResCheckOk(int nLength);
    public delegate void EventDownError(string file, string error);
    #endregion

    /// <summary>
    /// Assigned in Awake, so Instance() returns null until the component has woken. If a second
    /// component wakes, it replaces the first.
    /// </summary>
    private static ResDownMgr m_instance;

    private eResDownType m_resDownType;
    /// <summary>
    /// Filled from the server JSON in UpdateResource, with every value flattened to a string. The
    /// keys updateres, login, updatecode and version_Android are read from it.
    /// </summary>
    private Dictionary<string, string> m_versionData = new Dictionary<string, string>();
    /// <summary>
    /// Taken from the "versions" line of the downloaded list. While it is empty, CheckAllFileOK
    /// does not rewrite files.txt.
    /// </summary>
    private string m_strNewVersion = string.Empty;

    public EventResDownOperate m_eventResDownOperate;
    public EventResDownProgressOperate m_eventResProgressOpeate;
    public EventResCheckOk m_eventResCheckOK;
    public EventDownError m_eventError;

    private int m_nCurrentResCursor;
    private int m_nTotalRes;
    public string m_strCurrentFileInfo = string.Empty;

    /// <summary>
    /// Download callbacks only raise this flag. The completion check itself runs in Update, at most
    /// once per frame.
    /// </summary>
    private bool m_bNeedCheckFile;
    private Dictionary<string, string> m_dicEmphasisInspectFiles = new Dictionary<string, string>();  // 需要重要检测的文件，如果版本文件版本以前名字相同，那么还要查MD5值是否一致
    /// <summary>
    /// Holds one entry per file named in the server list, keyed by relative path, recording its
    /// MD5, length, whether it needs downloading and its download outcome.
    /// </summary>
    private Dictionary<string, ResDownState> m_dicNeedDownLoadRes = new Dictionary<string, ResDownState>();

    public Dictionary<string, string> VersionData
    {
        get
        {
            return m_versionData;
        }
    }

    public eResDownType ResDownType
    {
        // Resets both progress counters through their backing fields before firing the event, so
        // the progress event does not fire and listeners of the new phase start from zero.
        set
        {
            m_resDownType = value;
            m_nCurrentResCursor = 0;
            m_nTotalRes = 0;

            if (m_eventResDownOperate != null)
            {
                m_eventResDownOperate(m_resDownType);
            }
        }

        get
        {
            return m_resDownType;
        }
    }

    public int CurrentResCursor
    {
        // Fires the progress event on every assignment, including each ++, so the UI refreshes
        // once per file.
        set
        {
            m_nCurrentResCursor = value;
            if (m_eventResProgressOpeate != null)
            {
                m_eventResProgressOpeate();
            }
        }
        get
        {
            return m_nCurrentResCursor;
        }
    }


    public int TotalRes
    {
        set
        {
            m_nTotalRes = value;
            if (m_eventResProgressOpeate != null)
            {
                m_eventResProgressOpeate();
            }
        }
        get
        {
            return m_nTotalRes;
        }
    }

    public static ResDownMgr Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        // Old-list MD5s for files registered here are recomputed from the file on disk, so a local
        // copy that was altered or deleted is downloaded again.
        m_dicEmphasisInspectFiles.Add("config.unity3d", "config.unity3d");
    }

    public void Init()
    {
        UIMgr.Instance().InitRes();
        LoadingPanel.Instance().SetEnable(true);

        // Shows the loading panel before any work starts; everything after this runs as
        // coroutines.
        CheckExtractResource();
    }

    public void CheckExtractResource()
    {
        StartCoroutine(ExtractResource());
    }

    void Update()
    {
        if (m_bNeedCheckFile)
        {
            CheckAllFileOK();
            m_bNeedCheckFile = false;
        }
    }

    /// <summary>
    /// Restarts from the server config step and skips extraction.
    /// </summary>
    public void ReTry()
    {
        StartCoroutine(UpdateResource());
    }

    /// <summary>
    /// Reads the "versions|a.b.c" line from each list and compares the parts numerically, left to
    /// right. It returns true when the packaged (in) version is higher or when either version is
    /// missing. For example, 1.2.10 against 1.2.9 has equal first two parts and 10 &gt; 9, giving
    /// true; two equal versions give false.
    /// </summary>
    private bool NewVersion(string strInfile, string strOutfile)
    {
        string[] inlines = File.ReadAllLines(strInfile);
        string[] outlines = File.ReadAllLines(strOutfile);

        string strInVersion = string.Empty;
        string strOutVersion = string.Empty;
        foreach (string line in inlines)
        {
            string[] field = line.Split('|');
            if (field[0] == "versions")
            {
                strInVersion = field[1];
                break;
            }
        }
        foreach (string line in outlines)
        {
            string[] field = line.Split('|');
            if (field[0] == "versions")
            {
                strOutVersion = field[1];
                break;
            }
        }

        if (strInVersion == string.Empty || strInVersion == string.Empty)
        {
            Debug.LogError("In Res path,filelist version is null value");
            return true;
        }

        if (strOutVersion == string.Empty || strOutVersion == string.Empty)
        {
            return true;
        }
        string[] szInVersion = strInVersion.Split('.');
        string[] szOutVersion = strOutVersion.Split('.');

        for (int i = 0; i < szInVersion.Length; i++)
        {
            int nInVersion = int.Parse(szInVersion[i]);
            if (szOutVersion[i] == string.Empty || szOutVersion[i] == string.Empty)
            {
                return true;
            }
            int nOutVersion = int.Parse(szOutVersion[i]);

            if (nInVersion > nOutVersion)
            {
                return true;
            }
            else if (nInVersion < nOutVersion)
            {
                return false;
            }
        }

        return false;
    }

    //  文件解压提取
    IEnumerator ExtractResource()
    {
        // The packaged files.txt is first copied to tmpfile.txt. On Android the app content sits
        // inside the package, so it is read through WWW instead of File.
        ResDownType = eResDownType.eResDownType_Extract;
        string dataPath = Util.DataPath;
        string resPath = Util.AppContentPath();
        string infile = resPath + "files.txt";
        string outfile = dataPath + "files.txt";

        string tmpFile = dataPath + "tmpfile.txt";

        bool bNeedExtract = true;

        if (!Directory.Exists(dataPath))
        {
            Directory.CreateDirectory(dataPath);
        }

        // A tmpfile.txt left over from an earlier run is removed before the new copy is written.
        if (File.Exists(tmpFile))
        {
            File.Delete(tmpFile);
        }

        // 将文件列表复制到可读写区域，方便解压程序执行不同操作
        if (UnityEngine.Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(infile);
            yield return www;

            if (www.isDone)
            {
                // An empty download means there is nothing to compare or extract, so extraction is
                // skipped.
                if (www.bytes.Length > 0)
                {
                    File.WriteAllBytes(tmpFile, www.bytes);
                }
                else
                {
                    bNeedExtract = false;
                }
               
            }
            else
            {
                bNeedExtract = false;
            }
            yield return new WaitForEndOfFrame();
        }
        else
        {
            File.Copy(infile, tmpFile, true);
        }

        yield return new WaitForSeconds(1);
        if (bNeedExtract)
        {
            if (Directory.Exists(dataPath))
            {
                // 如果可读写文件版本有则判断是否是新版本
                if (File.Exists(outfile))
                {
                    // A newer packaged list deletes the local files.txt so it is rewritten after
                    // extraction. Otherwise the local data is considered current and extraction is
                    // skipped.
                    if (NewVersion(tmpFile, outfile))
                    {
                        File.Delete(outfile);
                    }
                    else
                    {
                        bNeedExtract = false;
                    }
                }

            }
            else
            {
                Directory.CreateDirectory(dataPath);
            }
            if (bNeedExtract)
            {
                // 将需要解压的文件逐一解压
                string[] files = File.ReadAllLines(tmpFile);
                // The first line of the list is taken to be the versions line. So a list with a
                // versions line and 3 file lines gives TotalRes = 3, and the loops run i = 1..3.
                TotalRes = files.Length - 1;
                CurrentResCursor = 0;

                string resData = resPath + "AllDataFile";
                if (UnityEngine.Application.platform == RuntimePlatform.Android)
                {
                    WWW www = new WWW(resData);
                    yield return www;

                    // AllDataFile starts with a 5-byte LZMA properties header shared by all files.
                    // After it, for each list line in order, comes an 8-byte length read by
                    // BitConverter followed by that file's compressed data. Each Code call stops
                    // after producing fileLength bytes and leaves the stream at the next record,
                    // so the record order must match the list order.
                    Decoder coder = new Decoder();
                    Byte[] properties = new Byte[5];
                    MemoryStream fs = new MemoryStream(www.bytes);
                    fs.Read(properties, 0, 5);

                    coder.SetDecoderProperties(properties);


                    for (int i = 1; i < files.Length; ++i)
                    {
                        string[] fs2 = files[i].Split('|');

                        byte[] fileLengthBytes = new byte[8];
                        fs.Read(fileLengthBytes, 0, 8);
                        long fileLength = BitConverter.ToInt64(fileLengthBytes, 0);

                        byte[] bytes = new byte[fileLength];

                        // The first field of the list line gives the path relative to the data
                        // folder; any existing file at that path is replaced.
                        string outZipfile = dataPath + fs2[0];

                        string dir = Path.GetDirectoryName(outZipfile);
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        if (File.Exists(outZipfile))
                            File.Delete(outZipfile);

                        FileStream fs1 = new FileStream(outZipfile, FileMode.Create);

                        coder.Code(fs, fs1, 0, fileLength, null);
                        fs1.Flush();
                        fs1.Close();
                        CurrentResCursor++;
                        // Yields one frame per file so the progress UI can redraw.
                        yield return new WaitForEndOfFrame();
                    }

                    fs.Flush();
                    fs.Close();
                }
                else
                {
                    // Outside Android the bundle is copied to a temporary file and read as a
                    // FileStream, and the copy is deleted once every record is decoded.
                    string strTempOutFile = dataPath + "AllDataFileTemp";
                    if (File.Exists(strTempOutFile))
                    {
                        File.Delete(strTempOutFile);
                    }
                    File.Copy(resData, strTempOutFile, true);

                    FileStream tempFs = new FileStream(strTempOutFile, FileMode.Open);
                    Decoder coder = new Decoder();
                    Byte[] properties = new Byte[5];
                    tempFs.Read(properties, 0, 5);

                    coder.SetDecoderProperties(properties);

                    for (int i = 1; i < files.Length; ++i)
                    {
                        string[] fs2 = files[i].Split('|');

                        byte[] fileLengthBytes = new byte[8];
                        tempFs.Read(fileLengthBytes, 0, 8);
                        long fileLength = BitConverter.ToInt64(fileLengthBytes, 0);

                        byte[] bytes = new byte[fileLength];

                        string outZipfile = dataPath + fs2[0];

                        string dir = Path.GetDirectoryName(outZipfile);
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        if (File.Exists(outZipfile))
                            File.Delete(outZipfile);

                        FileStream fs1 = new FileStream(outZipfile, FileMode.Create);

                        coder.Code(tempFs, fs1, 0, fileLength, null);
                        fs1.Flush();
                        fs1.Close();
                        CurrentResCursor++;

                        yield return new WaitForEndOfFrame();
                    }

                    tempFs.Flush();
                    tempFs.Close();
                    if (File.Exists(strTempOutFile))
                    {
                        File.Delete(strTempOutFile);
                    }
                }

                // 最后再拷贝版本列表        该文件名默认是最后一个解压的，如果全部解压成功了，再拷贝
                m_strCurrentFileInfo = string.Empty;
                infile = resPath + "files.txt";
                outfile = dataPath + "files.txt";
                if (!File.Exists(outfile))
                {
                    if (File.Exists(tmpFile))
                    {
                        File.Delete(tmpFile);
                    }

                    // 将文件列表复制到可读写区域，方便解压程序执行不同操作
                    if (UnityEngine.Application.platform == RuntimePlatform.Android)
                    {
                        WWW www = new WWW(infile);
                        yield return www;

                        if (www.isDone)
                        {
                            File.WriteAllBytes(outfile, www.bytes);
                        }
                        yield return 0;

                    }
                    else
                    {
                        File.Copy(infile, outfile, true);
                    }
                    yield return new WaitForEndOfFrame();
                }
            }

        }

        yield return new WaitForSeconds(0.5f);

        // Continues to the update step whether or not extraction took place.
        StartCoroutine(UpdateResource());
    }

    private void DecompressFile(string strInFile, string strOutFile)
    {
        Decoder coder = new Decoder();
        FileStream input = new FileStream(strInFile, FileMode.Open);
        FileStream output = new FileStream(strOutFile, FileMode.OpenOrCreate);

        Byte[] properties = new Byte[5];
        input.Read(properties, 0, 5);

        byte[] fileLengthBytes = new byte[8];
        input.Read(fileLengthBytes, 0, 8);
        long fileLength = BitConverter.ToInt64(fileLengthBytes, 0);

        coder.SetDecoderProperties(properties);

        coder.Code(input, output, input.Length, fileLength, null);

        output.Flush();
        output.Close();
        input.Close();
    }

    private void DecompressFile(byte[] stream, string strOutFile)
    {
        Decoder coder = new Decoder();
        FileStream output = new FileStream(strOutFile, FileMode.OpenOrCreate);

        MemoryStream input = new MemoryStream(stream);

        Byte[] properties = new Byte[5];
        input.Read(properties, 0, 5);


        byte[] fileLengthBytes = new byte[8];
        input.Read(fileLengthBytes, 0, 8);
        long fileLength = BitConverter.ToInt64(fileLengthBytes, 0);

        coder.SetDecoderProperties(properties);

        coder.Code(input, output, input.Length, fileLength, null);

        output.Flush();
        output.Close();
        input.Close();
    }

    //  文件比对下载

    IEnumerator UpdateResource()
    {
        // The timestamp query string gives each request a new URL, so cached copies are not
        // returned. The config file is fetched with up to TRY_DOWNTIMES attempts, each after a 1 s
        // wait; if every attempt fails, OnUpdateFailed is called and the chain stops.
        ResDownType = eResDownType.eResDownType_CheckFile;
        string dataPath = Util.DataPath;
        string url = Util.WebUrl;

        string random = DateTime.Now.ToString("yyyymmddhhmmss");
        if (AppConst.NeedServerConfig)
        {
            string strNoticeUrl = url + GameDefine.GetAppVersion()+ "qqkp.txt?v=" + random;

            int nTryCount = 0;
            WWW wwwNotice = null;
            while (nTryCount < GameDefine.TRY_DOWNTIMES)
            {
                yield return new WaitForSeconds(1);
                wwwNotice = new WWW(strNoticeUrl);
                yield return wwwNotice;

                if (wwwNotice.error != null)
                {
                    ++nTryCount;
                }
                else
                {
                    break;
                }
            }
            if (nTryCount >= GameDefine.TRY_DOWNTIMES)
            {
                OnUpdateFailed(wwwNotice.url, wwwNotice.error);
                yield break;
            }
            string jsonstr = wwwNotice.text;

            // 服务器返回的字符串可能带 0xFEFF 等json文件头，要移除掉
            int nStartIndex = jsonstr.IndexOf("{");
            jsonstr = jsonstr.Substring(nStartIndex, jsonstr.Length - nStartIndex);

            object objValue = Json.Decode(jsonstr);
            Dictionary<string, object> dicTmp = (Dictionary<string, object>)objValue;
            foreach (var v in dicTmp)
            {
                m_versionData.Add(v.Key, v.Value.ToString());
            }

            // Only the exact strings "true" and "TRUE" switch update mode on; any other value,
            // such as "True", leaves it off.
            if (m_versionData["updateres"] == "true" || m_versionData["updateres"] == "TRUE")
            {
                AppConst.UpdateMode = true;
            }
            else
            {
                AppConst.UpdateMode = false;
            }
        }
        // The login address from the config is copied into AppConst.HttpUrl.
        AppConst.HttpUrl = m_versionData["login"];

        // With updatecode on, the installed app version must equal version_Android. On a mismatch,
        // m_eventResCheckOK receives -1 instead of a byte count and no resource check follows.
        if (m_versionData["updatecode"] == "true" || m_versionData["updatecode"] == "TRUE")
        {
            string strCodeVersion = AndroidInterface.GetVersionName();
            LoadingPanel.Instance().SetCurVersion(strCodeVersion);
            if (strCodeVersion != m_versionData["version_Android"])
            {
                if (m_eventResCheckOK != null)
                {
                    m_eventResCheckOK(-1);
                }
                yield break;
            }
        }
        
        // Without update mode nothing is downloaded. The flag lets Update run CheckAllFileOK,
        // which passes straight to OnUpdateEnd when m_dicNeedDownLoadRes has no entries.
        if (!(AppConst.UpdateMode))
        {
            m_bNeedCheckFile = true;
            yield break;
        }

        StartCoroutine(DownLoadRes());
    }

    IEnumerator DownLoadRes()
    {
        ResDownType = eResDownType.eResDownType_CheckFile;
        string dataPath = Util.DataPath;
        string url = Util.WebUrl;

        string random = DateTime.Now.ToString("yyyymmddhhmmss");
        string filelistUrl = url + "files.txt?v=" + random;

        // The server file list is fetched with a timestamp query so a cached copy is not returned.
        WWW www = new WWW(filelistUrl);

        yield return www;

        if (www.error != null)
        {
            m_bNeedCheckFile = true;
            OnUpdateFailed(www.url, www.error);     //如果从版本文件取得错误，则不检测更新，防止程序错误
            yield break;
        }

        // 临时拷贝旧文件信息，作比对用
        string[] AllfilesOld = File.ReadAllLines(dataPath + "files.txt");

        // 将新版本文件列表其写到本地
        File.WriteAllBytes(dataPath + "TempVersionsfiles.txt", www.bytes);

        // 新版本文件信息
        string[] AllfilesNew = File.ReadAllLines(dataPath + "TempVersionsfiles.txt");

        Dictionary<string, string> oldFileInfos = new Dictionary<string, string>();
        // Builds a name-to-MD5 map from the local list. It skips the versions line, and for
        // duplicate names it logs the name and keeps the first entry.
        for (int i = 0; i < AllfilesOld.Length; ++i)        //读取旧文件信息
        {
            string[] OldfileInfo = AllfilesOld[i].Split('|');
            if (OldfileInfo[0].Trim() == "versions")
                continue;

            if (oldFileInfos.ContainsKey(OldfileInfo[0]))
            {
                Debug.LogError(OldfileInfo[0] );
                continue;
            }
            else
            {
                string strMD5 = OldfileInfo[1];
                if (m_dicEmphasisInspectFiles.ContainsKey(OldfileInfo[0]))
                {
                    if (File.Exists(dataPath + OldfileInfo[0]))
                    {
                        strMD5 = Util.md5file(dataPath + OldfileInfo[0]);
                    }
                    else
                    {
                        strMD5 = string.Empty;
                    }
                }
                oldFileInfos.Add(OldfileInfo[0], strMD5);
            }

        }

        // Each server line has the form name|md5|length. A file needs downloading when its name is
        // absent from the old map or its MD5 differs. For example, old "a.unity3d|abc" against new
        // "a.unity3d|abd|1024" is marked for download.
        for (int i = 0; i < AllfilesNew.Length; i++)     // 读取最新版本文件信息
        {
            string[] NewfileInfo = AllfilesNew[i].Split('|');
            if (NewfileInfo[0].Trim() == "versions")
            {
                m_strNewVersion = NewfileInfo[1].Trim();
                continue;
            }
            m_dicNeedDownLoadRes.Add(NewfileInfo[0], new ResDownState());
            m_dicNeedDownLoadRes[NewfileInfo[0]].m_bHasDownEnd = false;
            m_dicNeedDownLoadRes[NewfileInfo[0]].m_strMD5 = NewfileInfo[1];
            m_dicNeedDownLoadRes[NewfileInfo[0]].m_strFile = NewfileInfo[0];
            m_dicNeedDownLoadRes[NewfileInfo[0]].m_nFileLength = UInt64.Parse(NewfileInfo[2]);

            bool bNeedDownLoad = false;
            // 版本文件前后比较，如果文件名一样，则比较MD5值是否相同，如果不相同则更新文件
            if (oldFileInfos.ContainsKey(NewfileInfo[0]))
            {
                string strMD5 = m_dicNeedDownLoadRes[NewfileInfo[0]].m_strMD5;
                if (oldFileInfos[NewfileInfo[0]].Equals(strMD5))
                {
                    bNeedDownLoad = false;
                }
                else
                {
                    bNeedDownLoad = true;
                }

            }
            else
            {
                bNeedDownLoad = true;
            }
            m_dicNeedDownLoadRes[NewfileInfo[0]].m_bNeedDown = bNeedDownLoad;
        }

        // Sums the lengths of the files that need downloading. The total is handed to
        // m_eventResCheckOK, which decides whether DownLoadAllNeedRes is called.
        int lLength = 0;
        foreach (var resDown in m_dicNeedDownLoadRes)
        {
            if (resDown.Value.m_bNeedDown)
            {
                lLength = lLength + (int)resDown.Value.m_nFileLength;
            }
        }

        Dictionary<string, string> LogEventData = new Dictionary<string, string>();
        LogEventData.Add("length", lLength.ToString());

        if (m_eventResCheckOK != null)
        {
            m_eventResCheckOK(lLength);
        }
    }

    /// <summary>
    /// Makes the same choice as the end of UpdateResource, so it can resume after the app-version
    /// check.
    /// </summary>
    public void UpdateResourceContinue()
    {
        if (!(AppConst.UpdateMode))
        {
            m_bNeedCheckFile = true;
        }
        else
        {
            StartCoroutine(DownLoadRes());
        }
    }

    /// <summary>
    /// Rewrites the local files.txt with the new version line plus every entry that is unchanged or
    /// downloaded and has no errors. A failed file is left out, so the next run treats it as new
    /// and downloads it again. FileMode.Truncate requires files.txt to exist already.
    /// </summary>
    void WriteMD5ToFile()
    {
        string dataPath = Util.DataPath;

        string outfile = dataPath + "files.txt";

        FileStream fs = new FileStream(outfile, FileMode.Truncate);
        StreamWriter sw = new StreamWriter(fs);
        sw.WriteLine("versions|" + m_strNewVersion);
        foreach (var r in m_dicNeedDownLoadRes)
        {
            if (r.Value.m_bHasDownEnd || (!r.Value.m_bNeedDown))
            {
                if (r.Value.m_nErrorCount == 0)
                {
                    sw.WriteLine(r.Value.m_strFile + "|" + r.Value.m_strMD5 + "|" + r.Value.m_nFileLength);
                }
            }
        }
        sw.Close();
        fs.Close();
    }

    // 下载所有文件
    public void DownLoadAllNeedRes()
    {
        // Setting the phase resets the counters, and each queued file then increments TotalRes.
        // The folder is the output path cut after its last '/', so data/ui/main.unity3d yields
        // data/ui/. The flag at the end lets Update finish at once when nothing was queued.
        ResDownType = eResDownType.eResDownType_Down;
        string dataPath = Util.DataPath;
        string url = Util.WebUrl;

        string random = DateTime.Now.ToString("yyyymmddhhmmss");
        foreach (var r in m_dicNeedDownLoadRes)
        {

            if (r.Value.m_bNeedDown)
            {
                TotalRes++;
                string webUrl = url + r.Key + "?v=" + random;

                string outfile = dataPath + r.Key;

                int nLastIndex = outfile.LastIndexOf("/");
                outfile = outfile.Substring(0, nLastIndex + 1);

                if (!Directory.Exists(outfile))
                {
                    Directory.CreateDirectory(outfile);
                }

                ThreadResDownMgr.Instance().AddResDownLoad(r.Key, webUrl, dataPath + r.Key, FileDownLoadEnd);
            }
        }
        m_bNeedCheckFile = true;
    }

    //单个文件下载完成
    private void FileDownLoadEnd(string strFile, bool bError)
    {
        // A path that is not in the download map is logged and ignored.
        if (!m_dicNeedDownLoadRes.ContainsKey(strFile))
        {
            Debug.LogError("DownLoad Res " + strFile + " But Can not find In NeedDownLoadRes!");
            return;
        }

        m_strCurrentFileInfo = "DownFileOK:>" + ResLoadMgr.GetABSName(strFile);
        // The cursor advances on both success and failure, so progress reaches the total even when
        // some files fail.
        CurrentResCursor++;
        if (bError)
        {
            m_dicNeedDownLoadRes[strFile].m_nErrorCount++;
            m_bNeedCheckFile = true;          //多文件下载会出现错误
        }
        else
        {
            m_dicNeedDownLoadRes[strFile].m_bHasDownEnd = true;
            m_bNeedCheckFile = true;
        }
    }

    void OnUpdateFailed(string file, string error)
    {
        Debug.LogError("OnUpdateFailed:" + file + " error:" + error);

        if (m_eventError != null)
        {
            m_eventError(file, error);
        }
    }

    //进度刷新操作
    void CheckAllFileOK()
    {
        // Stops at the first entry that is not ok; a later download callback raises the flag again
        // and repeats the check. When every entry is ok, the list is rewritten (in update mode
        // with a known version) and OnUpdateEnd runs.
        foreach (var resD in m_dicNeedDownLoadRes)
        {
            if (!resD.Value.IsOk())
            {
                return;
            }
        }

        if (AppConst.UpdateMode && m_strNewVersion != string.Empty)
        {
            WriteMD5ToFile();
        }

        OnUpdateEnd();
    }


    //更新结束，进行资源管理器初始化
    void OnUpdateEnd()
    {
        // Drops any existing subscribers so ResMgrLoadOk is the only handler, even if this runs
        // more than once.
        if (ResLoadMgr.Instance().m_eventInitOk != null)
        {
            ResLoadMgr.Instance().m_eventInitOk = null;
        }

        ResLoadMgr.Instance().m_eventInitOk += ResMgrLoadOk;
        ResLoadMgr.Instance().Init();
    }

    void ResMgrLoadOk()
    {
        // Initializes the game managers in a fixed sequence, loads scene 0 and then starts
        // WillGoNext, which opens ServerNoticePanel after 2 s.
        ConfigMgr.Instance().Init();
        TestDelayMgr.Instance().InitCallBack();
        NetworkManager.Instance().Init();
        BarrageMgr.Instance().Init();
        FocusMgr.Instance().InitRes();
        Singleton<ProtoManager>.instance.Init();
        ElementMgr.Instance().InitRes();
        NoticeMgr.Instance().InitRes();
        AccountInfoMgr.Instance().InitAttr();
        BulletinMgr.Instance().Init();
        ItemsMgr.Instance().Init();
        TaskMgr.Instance().Init();
        FireHallMgr.Instance().Init();  //兑换
        SevenLandMgr.Instance().Init();
        TimerSkinMgr.Instance();
        SceneMgr.Instance().ClearScene();
        SceneMgr.Instance().LoadScene(0);

        ActivetyMgr.Instance().Init();
        TeamMgr.Instance().Init();
        DailyWishMgr.Instance().Init();
        DailySignMgr.Instance().Init();
        StartCoroutine(WillGoNext());
    }

    IEnumerator WillGoNext()
    {
        yield return new WaitForSeconds(2);
        ServerNoticePanel.Instance().DoStart();
       
    }

    //成功登陆，从登陆界面，转入游戏界面
    public void Reset()
    {
        // Stopping coroutines first keeps any pending download chain or WillGoNext from running
        // during the teardown. The final clears empty the version data and download map, so the
        // next UpdateResource and DownLoadRes can add keys without duplicate-key exceptions.
        StopAllCoroutines();

        FocusMgr.Instance().ResetRes();
        ConfigMgr.Instance().Reset();
        Singleton<ProtoManager>.instance.reset();
        UIMgr.Instance().ResetRes();
        ElementMgr.Instance().ResetRes();
        NoticeMgr.Instance().ResetRes();
        BulletinMgr.Instance().ResetRes();
        AudioMgr.Instance().DestoryAll();
        ServerMsgMgr.Instance().ResetRes();
        UIEffectMgr.Instance().Initialize();
        SceneMgr.Instance().ClearScene();
        NetworkManager.Instance().Clear();
        TaskMgr.Instance().Clear();
        Timer.Instance().ClearAll();
        TestDelayMgr.Instance().ResetCallBack();
        TimeSynchronization.Clear();
        FireHallMgr.Instance().Reset();
        BarrageMgr.Instance().Reset();
        TimerSkinMgr.Instance().CleanData();
        SevenLandMgr.Instance().Reset();
        ActivetyMgr.Instance().Reset();
        DailyWishMgr.Instance().Reset();
        DailySignMgr.Instance().Reset();

        m_versionData.Clear();
        m_bNeedCheckFile = false;

        m_dicNeedDownLoadRes.Clear();
    }
}
