/*
 * Holds the player's vestment model under the ball, next to the default skin, and hidden by
 * default. InitVestment needs both the loaded prefab and the player's Vestment record. It copies
 * the record's weight, instantiates the prefab once, restores the prefab's scale, swaps in shared
 * materials and asks the ball to refresh. Effects attach to the vestment only while it exists and
 * is shown, otherwise to the ball itself. Animations play on its first Animation component.
 */
using UnityEngine;

/// <summary>
/// 服饰: 主球重量达到服饰要求时替换默认皮肤显示, 技能动作在它身上播放
/// </summary>
public class VestmentComponent : MonoBehaviour
{
    public RoomBall m_roomBall;
    /// <summary>
    /// Stays int.MaxValue until a vestment is initialized; Initialize puts it back.
    /// </summary>
    public int m_nWearWeight = int.MaxValue;
    private GameObject m_gObj;
    /// <summary>
    /// Starts false, unlike the default skin, so a new vestment stays hidden until SetActive(true).
    /// </summary>
    private bool m_bActive;

    public void Initialize()
    {
        m_nWearWeight = int.MaxValue;
        m_bActive = false;
        if (m_gObj != null)
        {
            Destroy(m_gObj);
            m_gObj = null;
        }
    }

    public void InitVestment()
    {
        GameObject gObjLoad = m_roomBall.RoomPlayer.m_gobjLoadObjectVestmentSkin;
        if (gObjLoad == null || m_roomBall.RoomPlayer.Vestment == null)
        {
            return;
        }
        m_nWearWeight = m_roomBall.RoomPlayer.Vestment.weight;
        if (m_gObj == null)
        {
            m_gObj = GameObject.Instantiate(gObjLoad) as GameObject;
        }
        Vector3 vscale = gObjLoad.transform.localScale;
        m_gObj.transform.parent = this.transform;
        m_gObj.transform.localPosition = Vector3.zero;
        m_gObj.transform.localScale = vscale;
        m_gObj.SetActive(m_bActive);
        Renderer[] rends = m_gObj.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < rends.Length; ++i)
        {
            Material[] mats = rends[i].sharedMaterials;
            for (int j = 0; j < mats.Length; ++j)
            {
                if (mats[j] == null)
                {
                    continue;
                }
                string strTemp = GameDefine.NameSpitInstance(mats[j].name);
                strTemp += rends[i].gameObject.name;
                // Same key as the default skin uses: the material name after NameSpitInstance plus
                // the renderer's name.
                if (m_roomBall.RoomPlayer.m_dicShareMaterials.ContainsKey(strTemp))
                {
                    mats[j] = m_roomBall.RoomPlayer.m_dicShareMaterials[strTemp];
                }
            }
            rends[i].sharedMaterials = mats;
        }
        m_roomBall.CheckImageShow();
        m_roomBall.RefreshColor();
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

    public bool IsActive()
    {
        // Wanting it shown is not enough; the instance must also exist.
        return m_bActive && m_gObj != null;
    }

    /// <summary>
    /// 特效挂点: 穿着服饰时挂在服饰上, 否则挂在球上
    /// </summary>
    public Transform GetTransfrom()
    {
        if (IsActive())
        {
            return m_gObj.transform;
        }
        return transform;
    }

    public void PlayAnim(string strAnim)
    {
        if (m_gObj == null || string.IsNullOrEmpty(strAnim))
        {
            return;
        }
        Animation[] anims = m_gObj.GetComponentsInChildren<Animation>();
        if (anims.Length > 0)
        {
            // Only the first Animation found among the children plays; any others are left alone.
            anims[0].Play(strAnim);
        }
    }
}
