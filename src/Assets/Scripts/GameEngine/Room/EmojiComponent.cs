/*
 * Shows one emoji at a time. DoEmoji checks the id in the skin table, clears any current emoji,
 * starts the show timer and loads the prefab. Update counts the timer down and calls Init when it
 * runs out; an id of 0 means nothing is showing.
 */
using UnityEngine;

/// <summary>
/// 表情: 球上显示玩家发出的表情(皮肤表中的表情外观), 显示 MAX_EMOJI_SHOWTIME 秒
/// </summary>
public class EmojiComponent : MonoBehaviour
{
    public RoomBall m_roomBall;
    private GameObject m_gObj;
    private int m_nEmojiID;
    private float m_fLeftTime;
    private bool m_bActive = true;

    public void Init()
    {
        if (m_gObj != null)
        {
            Destroy(m_gObj);
            m_gObj = null;
        }
        m_nEmojiID = 0;
        m_fLeftTime = 0;
    }

    public void DoEmoji(int nID)
    {
        Protoskin skin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(nID);
        if (skin == null)
        {
            return;
        }
        Init();
        m_nEmojiID = nID;
        m_fLeftTime = GameDefine.MAX_EMOJI_SHOWTIME;
        ResLoadMgr.Instance().LoadRes(skin.prefab, BundleResType.BundleResType_Prefab, (BundleRes br) =>
        {
            // Drops the load if another emoji or expiry has replaced this one, or if an earlier
            // load for the same id already placed it.
            if (m_nEmojiID != nID || br.m_resObj == null || m_gObj != null)
            {
                return;
            }
            m_gObj = GameObject.Instantiate(br.m_resObj) as GameObject;
            Vector3 vscale = m_gObj.transform.localScale;
            m_gObj.transform.parent = transform;
            // The small negative local z offset keeps the emoji apart from the ball, which shares
            // the same origin.
            m_gObj.transform.localPosition = new Vector3(0, 0, -0.002f);
            m_gObj.transform.localScale = vscale;
            m_gObj.SetActive(m_bActive);
        });
    }

    public void SetActive(bool bA)
    {
        m_bActive = bA;
        if (m_gObj != null)
        {
            m_gObj.SetActive(m_bActive);
        }
    }

    void Update()
    {
        if (m_nEmojiID == 0)
        {
            return;
        }
        m_fLeftTime -= Time.deltaTime;
        if (m_fLeftTime <= 0)
        {
            Init();
        }
    }
}
