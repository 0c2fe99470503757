/*
 * Loads one scene prefab by index and keeps at most one instance under this object.
 * m_nLoadingScene marks the load that is still wanted, so a callback is dropped once ClearScene or
 * a newer LoadScene has changed it.
 */
using UnityEngine;

/// <summary>
/// 战局的场景 (地图): 资源加载完后载入, 重新开始时清掉
/// </summary>
public class SceneMgr : MonoBehaviour
{
    private static SceneMgr m_instance;

    private GameObject m_goScene;
    private int m_nLoadingScene = -1;

    public static SceneMgr Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }

    /// <summary>
    /// 载入第 nIndex 个场景的预设 (资源名 scene + 序号)
    /// </summary>
    public void LoadScene(int nIndex)
    {
        ClearScene();
        m_nLoadingScene = nIndex;
        ResLoadMgr.Instance().LoadRes("scene" + nIndex, BundleResType.BundleResType_Prefab, (BundleRes br) =>
        {
            GameObject prefab = br.m_resObj as GameObject;
            // Stale callbacks are ignored. After LoadScene(1) then LoadScene(2), the reply for 1
            // sees 2 and returns; a repeat reply for the same index sees -1.
            if (prefab == null || m_nLoadingScene != nIndex)
            {
                return;
            }
            m_nLoadingScene = -1;
            m_goScene = Instantiate(prefab);
            m_goScene.transform.SetParent(transform);
        });
    }

    public void ClearScene()
    {
        m_nLoadingScene = -1;
        if (m_goScene != null)
        {
            Destroy(m_goScene);
            m_goScene = null;
        }
    }
}
