/*
 * Instantiates the player's preloaded default skin under the ball on the first InitDefault and
 * reuses that copy on later calls. It then swaps in the player's shared materials and asks the
 * ball to refresh its image and color. m_bActive remembers the requested visibility, so a
 * SetActive call made before the skin exists still applies when the skin is created.
 */
using UnityEngine;

/// <summary>
/// 默认皮肤: 玩家加载好的基础外观, 每个球一份
/// </summary>
public class DefaultSkinComponent : MonoBehaviour
{
    public RoomBall m_roomBall;
    private GameObject m_gObj;
    private bool m_bActive = true;

    public void Initialize()
    {
        if (m_gObj != null)
        {
            Destroy(m_gObj);
            m_gObj = null;
        }
    }

    public void InitDefault()
    {
        GameObject gObjLoad = m_roomBall.RoomPlayer.m_gObjLoadObjectDefaultSkin;
        if (gObjLoad == null)
        {
            return;
        }
        if (m_gObj == null)
        {
            m_gObj = GameObject.Instantiate(gObjLoad) as GameObject;
        }
        // Setting the parent keeps the world scale, so the prefab's own local scale is put back
        // afterwards.
        Vector3 vscale = gObjLoad.transform.localScale;
        m_gObj.transform.parent = this.transform;
        m_gObj.transform.localPosition = Vector3.zero;
        m_gObj.transform.localScale = vscale;
        m_gObj.SetActive(m_bActive);
        ShareMaterials(m_gObj);
        m_roomBall.CheckImageShow();
        m_roomBall.RefreshColor();
    }

    private void ShareMaterials(GameObject gObj)
    {
        Renderer[] rends = gObj.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < rends.Length; ++i)
        {
            Material[] mats = rends[i].sharedMaterials;
            for (int j = 0; j < mats.Length; ++j)
            {
                if (mats[j] == null)
                {
                    continue;
                }
                // The lookup key is the material name after NameSpitInstance, followed by the
                // renderer's GameObject name; slots with no match keep their material.
                string strTemp = GameDefine.NameSpitInstance(mats[j].name);
                strTemp += rends[i].gameObject.name;
                if (m_roomBall.RoomPlayer.m_dicShareMaterials.ContainsKey(strTemp))
                {
                    mats[j] = m_roomBall.RoomPlayer.m_dicShareMaterials[strTemp];
                }
            }
            // sharedMaterials returns a copy of the array, so the edited array must be assigned
            // back.
            rends[i].sharedMaterials = mats;
        }
    }

    public void SetActive(bool bA)
    {
        m_bActive = bA;
        if (m_gObj == null)
        {
            return;
        }
        m_gObj.SetActive(m_bActive);
    }
}
