/*
 * Loads Unity AssetBundles through a single MonoBehaviour instance and caches one entry per
 * requested resource in a dictionary. Init loads the manifest bundle first, and later loads need
 * that manifest to resolve bundle paths and dependencies. Each LoadRes call does one of three
 * things: it runs its callback at once for a loaded entry, queues the callback on an entry that is
 * still loading, or creates an entry and starts a coroutine. That coroutine loads the entry's
 * dependencies through LoadRes, waits for them, downloads the bundle and then drains the queued
 * callbacks. Reference counts on dependency entries decide which entries ClearAllLoadedAsset may
 * unload.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LuaFramework;

/// <summary>   
/// 游戏资源整体流程   
///     1. Init时 Load Manifest 文件到内存中   
///     2. 通过LoadRes加载资源 加载过程中会先加载其依赖的AssetBundle   
/// </summary>   
public class ResLoadMgr : MonoBehaviour
{
  /// <summary>
  /// Assigned in Awake, so Instance() returns null until this component has woken.
  /// </summary>
  static ResLoadMgr m_instance = null;
  /// <summary>   
  /// 用于Bundle Mainfest文件 的读取 通过遍历所有的Bundle 获取需要的Bundle的全名   
  /// </summary>   
  /// 
  AssetBundleManifest m_AssetBundleManifest = null;
  /// <summary>
  /// Raised from Init's callback once the manifest asset has been read.
  /// </summary>
  public EventInitOk m_eventInitOk = null;
  //Bundle名字   
  static string m_strMainfestName = "streamingassets";
  /// <summary>
  /// The manifest entry's resource name; LoadAssetBundle compares an entry's name with this to load
  /// the manifest without a dependency lookup.
  /// </summary>
  static string m_strMainfest = "AssetBundleManifest";

  /// <summary>   
  /// 用于获取下载路径   
  /// </summary>
  private string m_BaseDownloadingURL = string.Empty;

  /// <summary>    
  /// 当前加载的Bundle资源集合    
  /// Key=ResName<有时需要从AB名字 转化> Value = AB Pack里面的资源内容(多种里面其中之一)    
  /// </summary>    
  private Dictionary<string, BundleRes> m_dicLoadedBundleRess = new Dictionary<string, BundleRes>();

  #region public function   
  public static ResLoadMgr Instance()
  {
    return m_instance;
  }

  // awake   
  private void Awake()
  {
    m_instance = this;
  }

  /// <summary>   
  /// 只会读取 Manifest文件          
  /// </summary>   
  public void Init()
  {
    // Every WWW download uses this prefix joined with the bundle path.
    m_BaseDownloadingURL = Util.GetRelativePath();
    // The Mainfest type hits SpliceSuffix's default case, so the names stay unsuffixed and the
    // cache key becomes the manifest asset name.
    LoadRes(m_strMainfestName, m_strMainfest, BundleResType.BundleResType_Mainfest,
      (br) =>
      {
        // The `as` cast leaves the field null if the loaded asset is not an AssetBundleManifest.
        m_AssetBundleManifest = br.m_resObj as AssetBundleManifest;
        if (m_eventInitOk != null)
        {
          m_eventInitOk();
        }
      });
  }

  /// <summary>   
  /// 加载游戏资源 直接读取BundleName = ResName   
  /// </summary>   
  /// <param name="strResName"></param>   
  /// <param name="type"></param>   
  /// <param name="action"></param>   
  public void LoadRes(string strResName, BundleResType type, Action<BundleRes> action)
  {
    LoadRes(strResName, strResName, type, action);
  }

  /// <summary>   
  /// 加载资源  这个是提供准备好的C#代码进行调用的   
  /// </summary>   
  /// <param name="strABName">当前需要的Res Name</param>   
  /// <param name="strResName">当前需要根据type转化后Res Name </param>   
  /// <param name="type">当前需要的类型</param>   
  /// <param name="action">回调函数</param>   
  public void LoadRes(string strABName, string strResName, BundleResType type,
    Action<BundleRes> action)
  {
    // Only the resource name loses its folder: "ui/login" becomes "login". The bundle name keeps
    // its folder, and GetRealAssetPath matches it either by full path or by last segment.
    strResName = GetABSName(strResName);
    // Prefab "Login" becomes "Login.prefab" in both names. Audio only rewrites the bundle name,
    // from its last dot onward: "bgm.mp3" becomes "bgm.audio".
    SpliceSuffix(ref strABName, ref strResName, type);
    // Keys include the type suffix, so a prefab and an icon with the same base name are separate
    // entries.
    if (m_dicLoadedBundleRess.ContainsKey(strResName))
    {
      if (m_dicLoadedBundleRess[strResName].m_bHasLoaded)
      {
        if (strResName.Contains("efalut"))
        {
          Debug.LogError("action res = " + strResName);
        }
        // A loaded entry runs the callback synchronously, before LoadRes returns.
        action(m_dicLoadedBundleRess[strResName]);
      }
      else
      {
        // The callback waits here until LoadAssetBundle drains the queue.
        m_dicLoadedBundleRess[strResName].m_queueActions.Enqueue(action);
      }
    }
    else
    {
      string strRealAssetPath = GetRealAssetPath(strABName);
      BundleRes br = new BundleRes();
      br.m_strResName = strResName;
      br.m_strABName = strRealAssetPath;
      br.m_queueActions.Enqueue(action);
      // The entry goes in before the coroutine starts, so repeat requests queue on it instead of
      // starting a second download.
      m_dicLoadedBundleRess.Add(br.m_strResName, br);
      StartCoroutine(LoadAssetBundle(br.m_strResName));
    }
  }

  //拼接 资源名称 or 转换成小写   
  private static void FinishingCharacter(ref string AB, ref string Res, BundleResType type)
  {
    switch (type)
    {
      case BundleResType.BundleResType_Unknown:
        AB = AB.ToLower();
        break;
      case BundleResType.BundleResType_Prefab:
        AB = AB.ToLower();
        break;
      case BundleResType.BundleResType_Audio:
        AB = AB.ToLower();
        break;
      case BundleResType.BundleResType_Icon:
        AB = AB.ToLower();
        break;
      case BundleResType.BundleResType_Anim:
        AB = AB.ToLower();
        break;
      case BundleResType.BundleResType_ShaderVariants:
        AB = AB.ToLower();
        break;
      default:
        break;
    }
  }

  /// <summary>
  /// Appends the type's file extension so the names match the bundle and asset names inside the
  /// build.
  /// </summary>
  private static void SpliceSuffix(ref string strABName, ref string strResName, BundleResType type)
  {
    switch (type)
    {
      case BundleResType.BundleResType_Prefab:
        strABName = strABName + ".prefab";
        strResName = strResName + ".prefab";
        break;
      case BundleResType.BundleResType_Audio:
        int index = strABName.LastIndexOf('.');
        string temp = strABName.Substring(index);
        strABName = strABName.Replace(temp, ".audio");
        break;
      case BundleResType.BundleResType_Icon:
        strABName = strABName + ".png";
        strResName = strResName + ".png";
        break;
      case BundleResType.BundleResType_Anim:
        strABName = strABName + ".anim";
        strResName = strResName + ".anim";
        break;
      case BundleResType.BundleResType_ShaderVariants:
        strABName = strABName + ".shadervariants";
        strResName = strResName + ".shadervariants";
        break;
      default:
        break;
    }
  }

  /// <summary>   
  /// 协成    
  /// </summary>   
  /// <returns></returns>   
  IEnumerator LoadAssetBundle(string strRes)
  {
    if (!m_dicLoadedBundleRess.ContainsKey(strRes))
    {
      yield break;
    }
    BundleRes br = m_dicLoadedBundleRess[strRes];

    // The manifest has to be loaded without GetAllDependencies, because that call needs the
    // manifest itself.
    if (br.m_strResName.Equals(m_strMainfest))
    {
      WWW download = new WWW(m_BaseDownloadingURL + br.m_strABName);
      yield return download;

      // 加载AB包   
      AssetBundle assetObj = download.assetBundle;
      if (assetObj != null)
      {
        br.m_ab = assetObj;
        br.m_bHasLoaded = true;
        br.m_resObj = assetObj.LoadAsset(br.m_strResName);

        if (br.m_resObj == null)
        {
          Debug.LogError("ResLoadMgr Load Res = " + br.m_strResName + " Asset == NULL");
        }

        //执行回调函数
        while (br.m_queueActions.Count > 0)
        {
          Action<BundleRes> A = br.m_queueActions.Dequeue();
          A(br);
        }
      }
      // When the download yields no bundle, the queued callbacks stay queued and m_eventInitOk is
      // not raised.
      yield break;
    }

    // Unity returns direct and indirect dependencies here, so each bundle reached through the
    // chain gets its own reference.
    string[] dependencies = m_AssetBundleManifest.GetAllDependencies(br.m_strABName);
    // 加载依赖包   
    for (int i = 0; i < dependencies.Length; i++)
    {
      string dependABSName = GetABSName(dependencies[i]);
      if (m_dicLoadedBundleRess.ContainsKey(dependABSName) && m_dicLoadedBundleRess[dependABSName].m_bHasLoaded)
      {
        m_dicLoadedBundleRess[dependABSName].m_nReferenceCount++;
        br.m_dicDependencies.Add(dependABSName, true);
      }
      else
      {
        br.m_dicDependencies.Add(dependABSName, false);
        // The Unknown type adds no suffix, so the new entry's key equals dependABSName.
        // StartCoroutine runs up to the first yield, and the entry is added to the dictionary
        // before LoadRes returns. That is why the next line can index it.
        LoadRes(dependABSName, dependABSName, BundleResType.BundleResType_Unknown, br.ResLoad);
        //must add reference count   
        m_dicLoadedBundleRess[dependABSName].m_nReferenceCount++;
      }
    }

    //检测Dependencies资源是否加载完   
    while (!br.CheckDependencie())
    {
      // Polls once per frame until CheckDependencie reports that every dependency is ready.
      yield return new WaitForEndOfFrame();
    }

    WWW download2 = new WWW(m_BaseDownloadingURL + br.m_strABName);
    yield return download2;

    // 加载AB包   
    AssetBundle assetObj2 = download2.assetBundle;
    if (assetObj2 != null)
    {
      br.m_ab = assetObj2;
      br.m_resObj = br.m_ab.LoadAsset(br.m_strResName);

      if (br.m_resObj == null)
      {
        Debug.LogError("ResLoadMgr Load Res = " + br.m_strResName + " Asset == NULL");
      }

      // A bundle that loads counts as loaded even when LoadAsset returned null.
      br.m_bHasLoaded = true;
    }
    else
    {
      // 下载失败: 回调拿到空资源, 之后的请求重新加载
      Debug.LogError("ResLoadMgr Load AB = " + br.m_strABName + " Error = " + download2.error);
      m_dicLoadedBundleRess.Remove(br.m_strResName);
    }

    //执行回调函数   
    while (br.m_queueActions.Count > 0)
    {
      // Each callback runs in its own try block, so one that throws is logged and the rest still
      // run.
      try
      {
        Action<BundleRes> A = br.m_queueActions.Dequeue();
        A(br);
      }
      catch (Exception e)
      {
        UnityEngine.Debug.Log("LoadAssetBundle Exe Error: ResName = " + br.m_strResName + " Error = " + e.Message);
      }
    }
  }

  /// <summary>   
  /// 通过name获得当前AB包的真实名字     
  /// </summary>   
  /// <returns></returns>   
  private string GetRealAssetPath(string abName)
  {
    // The manifest bundle is returned as given, because the manifest used for the lookup below is
    // not loaded yet.
    if (abName.Equals(m_strMainfestName))
    {
      return abName;
    }

    if (m_AssetBundleManifest == null)
    {
      Debug.LogError("AssetBundleManifest is null");
    }

    // The first bundle whose full path or last path segment equals abName wins: "login.prefab"
    // matches "ui/login.prefab". With no match the result is null.
    string[] strABs = m_AssetBundleManifest.GetAllAssetBundles();
    for (int i = 0; i < strABs.Length; i++)
    {
      if (strABs[i].Equals(abName))
      {
        return strABs[i];
      }

      int slashIndex = strABs[i].LastIndexOf('/');
      string tempName = strABs[i].Remove(0, slashIndex + 1);

      if (tempName.Equals(abName))
      {
        return strABs[i];
      }
    }
    Debug.LogError("GetRealAssetPath Error:>>" + abName);
    return null;
  }

  /// <summary>   
  /// 返回资源的名字   
  /// </summary>   
  /// <param name="str"></param>   
  /// <returns></returns>   
  public static string GetABSName(string str)
  {
    // A slash at index 0 is not stripped: "/a" stays "/a", while "a/b/c" becomes "c".
    int slashIndex = str.LastIndexOf('/');

    if (slashIndex > 0)
    {
      return str.Remove(0, slashIndex + 1);
    }

    return str;
  }

  /// <summary>   
  /// 清空所有的Cache   
  /// </summary>   
  public void ClearAllLoadedAsset()
  {
    m_eventInitOk = null;

    //对ClearAllLoadedAsset的保险机制，10次都没有释放掉内存就强制退出释放   
    int forceDestroy = 10;

    // Each pass unloads only loaded entries with no references and lowers the counts of their
    // dependencies, so shared bundles can need later passes. The counter is decremented before the
    // check, so nine passes unload and the tenth logs the leftovers and stops.
    while (m_dicLoadedBundleRess.Count > 0)
    {
      forceDestroy--;
      if (forceDestroy <= 0)
      {
        Debug.Log("释放资源的时候有很多资源没有被正确释放~");

        foreach (KeyValuePair<string, BundleRes> kv in m_dicLoadedBundleRess)
        {
          Debug.Log("资源名称是:" + kv.Key);
        }
        break;
      }

      // Works on a snapshot because entries are removed from the dictionary inside the loop.
      List<BundleRes> defList = new List<BundleRes>(m_dicLoadedBundleRess.Values);
      for (int i = 0; i < defList.Count; i++)
      {
        if (defList[i].m_nReferenceCount == 0 && defList[i].m_bHasLoaded)
        {
          foreach (KeyValuePair<string, bool> kv in defList[i].m_dicDependencies)
          {
            if (m_dicLoadedBundleRess.ContainsKey(kv.Key))
            {
              m_dicLoadedBundleRess[kv.Key].m_nReferenceCount--;
            }
          }

          if (defList[i].m_ab != null)
          {
            // Unload(false) frees the bundle but leaves the assets already loaded from it alive.
            defList[i].m_ab.Unload(false);
            defList[i].m_ab = null;
          }

          m_dicLoadedBundleRess.Remove(defList[i].m_strResName);
        }
        else if (!defList[i].m_bHasLoaded)
        {
          // An entry that is still loading is kept, and its unfinished dependencies are logged.
          foreach (KeyValuePair<string, bool> kv in defList[i].m_dicDependencies)
          {
            if (m_dicLoadedBundleRess.ContainsKey(kv.Key) && !m_dicLoadedBundleRess[kv.Key].m_bHasLoaded)
            {
              Debug.Log(m_dicLoadedBundleRess[kv.Key].m_strResName + " NOT LOADED!!");
            }
          }
        }
      }
    }
    // Runs after the bundles are released, so assets that nothing references any more can be
    // unloaded and collected.
    Resources.UnloadUnusedAssets();
    System.GC.Collect();
  }
  #endregion

  public delegate void EventInitOk();
}
