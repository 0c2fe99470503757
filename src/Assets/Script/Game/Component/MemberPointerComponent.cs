/*
 * Shows arrows at the screen edge that point toward teammates who are off screen. Awake clones the
 * "Point" template once per team slot, hides the template, and subscribes to TeamMgr's add and
 * remove events. An add event for the local player stores the main player. Other add events append
 * that teammate and write the name into the slot with the same index. Every frame, RefreshPosition
 * places each slot's arrow on a rectangle's border in the teammate's direction from the main
 * player's centre, and turns its child to face outward. Slots follow list order, so a removal
 * shifts later names down.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MemberPointerComponent : MonoBehaviour
{
    /// <summary>
    /// Arrows sit on the border of a rectangle reaching ±850 along x and ±450 along y in local
    /// units.
    /// </summary>
    private const float m_fHeight = 450;
    private const float m_fWidth = 850;

    private MainRoomPlayer m_mp;
    private List<RoomPlayer> m_listRp = new List<RoomPlayer>();
    private List<Transform> m_listPointer = new List<Transform>();
    private List<Transform> m_listChildPointer = new List<Transform>();
    private List<Text> m_listText = new List<Text>();
    /// <summary>
    /// Slope of the rectangle's corner diagonal, 450 / 850 ≈ 0.529; ComputePos uses it to decide
    /// whether a direction hits a horizontal or a vertical edge.
    /// </summary>
    private float m_fK;

    #region 生命周期

    void Awake()
    {
        Transform tfPointer = transform.Find("Point");
        Vector3 vScale = tfPointer.localScale;
        // Each clone needs a "Point" child, which is rotated, and a "Text" child for the name; the
        // clones start hidden.
        for (int i = 0; i < GameDefine.TeamMemberNum; i++)
        {
            Transform m_transform = Instantiate(tfPointer.gameObject).transform;
            m_transform.SetParent(transform);
            m_transform.localScale = vScale;
            Transform m_tfPointer = m_transform.Find("Point");
            Text m_tText = m_transform.Find("Text").GetComponent<Text>();
            m_transform.gameObject.SetActive(false);
            m_listPointer.Add(m_transform);
            m_listChildPointer.Add(m_tfPointer);
            m_listText.Add(m_tText);
        }
        tfPointer.gameObject.SetActive(false);
        m_fK = m_fHeight / m_fWidth;

        // Undone in OnDestroy so TeamMgr does not keep calling a destroyed component.
        TeamMgr.Instance().m_evnetAddRoomTeamPlayer += OnAddRoomTeamPlayer;
        TeamMgr.Instance().m_eventDelRoomTeamPlayer += OnDelRoomTeamPlayer;
    }
    void OnDestroy()
    {
        TeamMgr.Instance().m_evnetAddRoomTeamPlayer -= OnAddRoomTeamPlayer;
        TeamMgr.Instance().m_eventDelRoomTeamPlayer -= OnDelRoomTeamPlayer;
    }
    #endregion

    #region 事件封装
    private void OnAddRoomTeamPlayer(ulong uPlayerID, bool bSelf)
    {
        if (bSelf)
        {
            MainRoomPlayer mainRoomPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();
            SetMainPlayer(mainRoomPlayer);
        }
        else
        {
            RoomPlayer roomPlayer = RoomPlayerMgr.Instance().GetRoomPlayer(uPlayerID);
            if (roomPlayer != null)
            {
                AddTeamPlayer(roomPlayer);
            }
        }
    }
    private void OnDelRoomTeamPlayer(ulong uPlayerID)
    {
        // Removals are ignored until the main player has been set.
        if (m_mp == null)
        { 
            return;
        }
        try
        {
            int index = m_listRp.FindIndex(o => o.PlayerID == uPlayerID);
            if (index >= 0)
            {
                m_listRp.RemoveAt(index);
            }
            // Names are rewritten from slot 0 so the slots stay aligned with m_listRp: with A, B,
            // C, removing B gives slot 0 A, slot 1 C, and slot 2 cleared and hidden.
            int nCount = m_listRp.Count;
            for (int i = 0; i < GameDefine.TeamMemberNum; i++)
            {
                if (i < nCount)
                {
                    m_listText[i].text = m_listRp[i].StrName;
                }
                else
                {
                    m_listText[i].text = string.Empty;
                    m_listPointer[i].gameObject.SetActive(false);
                }
            }
        }
        catch { }
    }
    #endregion

    #region 设置数据
    private void AddTeamPlayer(RoomPlayer rp)
    {
        m_listRp.Add(rp);

        int index = m_listRp.Count - 1;
        // Only true when there are more teammates than slots; all slots are then refilled from the
        // list start, so players beyond the slot count get no name.
        if (index >= m_listText.Count)
        {
            for (int i = 0; i < GameDefine.TeamMemberNum; i++)
            {
                if (i < m_listRp.Count)
                {
                    m_listText[i].text = m_listRp[i].StrName;
                }
                else
                {
                    m_listText[i].text = string.Empty;
                    m_listPointer[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            m_listText[index].text = rp.StrName;
        }
        
    }

    private void SetMainPlayer(MainRoomPlayer rp)
    {
        m_mp = rp;
    }
    
    public void Reset()
    {
        m_mp = null;
        // The count checks allow Reset to run before Awake has filled the lists.
        for (int i = 0; i < GameDefine.TeamMemberNum; i++)
        {
            if (i < m_listText.Count)
            {
                m_listText[i].text = string.Empty;
            }
            if (i < m_listPointer.Count)
            { 
                m_listPointer[i].gameObject.SetActive(false);
            }
        }
        m_listRp.Clear();
    }

    #endregion

    #region 辅助定位
    void Start()
    {

    }
    void Update()
    {
        RefreshPosition();
    }

    public void RefreshPosition()
    {
        if (m_mp == null)
        {
            return;
        }

        // While the main player is dead, every arrow is hidden.
        if (m_mp.Die)
        {
            for (int i = 0; i < m_listPointer.Count; i++)
            {
                m_listPointer[i].gameObject.SetActive(false);
            }
            return;
        }

        int nCount = m_listPointer.Count;
        for (int i = 0; i < m_listRp.Count; i++)
        {
            if (i >= nCount)
            {
                break;
            }
            RoomPlayer rp = m_listRp[i];
            if (rp != null)
            {
                // A teammate with SumWeight below 1 gets no arrow.
                if (rp.SumWeight < 1)
                {
                    m_listPointer[i].gameObject.SetActive(false);
                }
                else
                {
                    ComputePos(rp, m_listPointer[i], m_listChildPointer[i]);
                }
            }
            else
            {
                m_listPointer[i].gameObject.SetActive(false);
            }
        }
    }

    private void ComputePos(RoomPlayer rp, Transform tfPointer, Transform tfRotation)
    {
        // A teammate already visible in the viewport needs no pointer.
        if (rp.HasBallInViewPort())
        {
            tfPointer.gameObject.SetActive(false);
            return;
        }
        Vector2 vWhoBase = m_mp.Center;

        if (!tfPointer.gameObject.activeSelf)
        { 
            tfPointer.gameObject.SetActive(true);
        }

        // Direction from the main player's centre; a zero vector, meaning no usable direction,
        // hides the arrow.
        Vector2 vDir = rp.ArgDir(vWhoBase);
        if (vDir == Vector2.zero)
        {
            tfPointer.gameObject.SetActive(false);
            return;
        }
        
        vDir = vDir.normalized;

        Vector2 vPointPos = new Vector2();
        float k = 0.0f;
        // Compares the squared slope with the corner slope. For vDir (0.8, 0.6), k = 0.75 > 0.529,
        // so the arrow goes to the top edge at (600, 450). For (0.95, 0.31), k ≈ 0.33, so it goes
        // to the right edge at about (850, 277).
        if (vDir.x != 0)
        {
            k = vDir.y / vDir.x;
            if (k == 0)
            {
                vPointPos.y = 0;
                vPointPos.x = (vDir.x > 0 ? 1 : -1) * m_fWidth;
            }
            else if (k * k > m_fK * m_fK)
            {
                vPointPos.y = m_fHeight * (vDir.y > 0 ? 1 : -1);
                vPointPos.x = vPointPos.y / k;
            }
            else if (k * k < m_fK * m_fK)
            {
                vPointPos.x = m_fWidth * (vDir.x > 0 ? 1 : -1);
                vPointPos.y = vPointPos.x * k;
            }
        }
        else
        {
            // A purely vertical direction goes straight to the top or bottom edge.
            vPointPos.x = 0;
            vPointPos.y = (vDir.y > 0 ? 1 : -1) * m_fHeight;
        }

        tfPointer.localPosition = new Vector3(vPointPos.x, vPointPos.y, 0);
        // Turns the child so its +x axis points along the arrow's offset from the centre.
        Quaternion rotation = Quaternion.FromToRotation(Vector3.right, tfPointer.localPosition);
        tfRotation.rotation = rotation;
    }
    #endregion


}
