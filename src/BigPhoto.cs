/*
 * Displays one player photo inside a ScrollRect that swings slowly from top to bottom and back,
 * pausing while the user drags. SetData requests the image from PhotoLoadMgr, and LoadPhotoEnd
 * applies it together with the review-state flags. The delete button is shown only for the current
 * account's own photos. The drag handlers forward events to the ScrollRect so manual scrolling
 * still works while they set m_bInDrag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BigPhoto : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    RawImage m_image;
    Transform m_tfExamineFlag;
    Transform m_tfNoneFlag;
    Transform m_tfNotPassFlag;

    PhotoInfo m_info;

    Button m_btnDelPhoto;

    bool m_bInDrag = false;
    ScrollRect m_sr;


    /// <summary>
    /// Seconds since the current photo loaded; drives the automatic scroll phase.
    /// </summary>
    float m_fRun = 0;

    ulong m_uPlayerID;


    void Awake()
    {
        m_btnDelPhoto = transform.Find("DeletePhoto").GetComponent<Button>();
        m_btnDelPhoto.onClick.AddListener(this.DeleteCurrentSelectPhoto);
        m_image = transform.Find("Viewport/Content/RawImage").GetComponent<RawImage>();
        m_tfExamineFlag = transform.Find("ExamineSign");
        m_tfNoneFlag = transform.Find("BK");
        m_tfNotPassFlag = transform.Find("NotPass");

        m_sr = transform.GetComponent<ScrollRect>();
    }
    void Start()
    {
    }
    void Update()
    {
        if (m_bInDrag)
        {
            return;
        }
        m_fRun += Time.deltaTime;
        // Phase in milliseconds within one cycle of ShowPicTimeInMillisecond.
        float f = Mathf.FloorToInt(m_fRun * 1000) % GameDefine.ShowPicTimeInMillisecond;       
        float fArc = (f / GameDefine.ShowPicTimeInMillisecond) * 2 * Mathf.PI;
        // Cosine maps phase 0 to position 1 (top), half a cycle to 0 (bottom), and a full cycle
        // back to the top.
        m_sr.verticalNormalizedPosition = Mathf.Cos(fArc) * 0.5f + 0.5f;
    }

    public void SetData(PhotoInfo info, ulong uPlayerID)
    {
        m_bInDrag = false;
        m_info = info;
        m_uPlayerID = uPlayerID;

        m_btnDelPhoto.gameObject.SetActive(false);

        if (m_info == null)
        {
            m_image.texture = null;
            m_tfNoneFlag.gameObject.SetActive(true);
            // With no photo the player id is cleared as well, so no owner is remembered.
            m_uPlayerID = 0;
            return;
        }

        PhotoLoadMgr.Instance().LoadPhoto(info.m_strPhotoName, PhotoViewMode.PhotoViewMode_Big, info.m_photoState, LoadPhotoEnd);
    }

    void DeleteCurrentSelectPhoto()
    {
        if (m_info != null)
        {
            string picName = m_info.m_strPhotoName;
            AccountInfoMgr.Instance().ListPicture.Remove(m_info);
            // The local list entry is removed before the server request, and the view is emptied
            // without waiting for a reply.
            ServerMsgMgr.Instance().DelPicture(picName, 0);
            m_info = null;
            m_image.texture = null;
            m_tfNoneFlag.gameObject.SetActive(true);
        }
    }

    void LoadPhotoEnd(string strPhotoName, Texture tex)
    {
        // Results whose name does not contain the current photo's name are stale or unrelated, and
        // only show the empty background.
        if (m_info != null && strPhotoName.Contains(m_info.m_strPhotoName))
        {
            if (tex == null)
            {
                Debug.LogError("!!!!");
            }
            else
            {
                m_image.texture = tex;
            }
            // Resetting the clock restarts the swing from the top for the new image.
            m_fRun = 0;

            m_tfNoneFlag.gameObject.SetActive(false);
            m_tfExamineFlag.gameObject.SetActive(m_info.m_photoState == ePhotoState.ePhotoState_Examine);
            m_btnDelPhoto.gameObject.SetActive(m_uPlayerID == AccountInfoMgr.Instance().PlayerID);
            m_tfNotPassFlag.gameObject.SetActive(m_info.m_photoState == ePhotoState.ePhotoState_NotPass);
        }
        else
        {
            m_tfNoneFlag.gameObject.SetActive(true);
        }

    }
    #region ScrollRect Event
    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        m_bInDrag = true;
        m_sr.OnBeginDrag(eventData);
    }
    public virtual void OnDrag(PointerEventData eventData)
    {
        m_sr.OnDrag(eventData);
    }
    public virtual void OnEndDrag(PointerEventData eventData)
    {
        m_bInDrag = false;
        m_sr.OnEndDrag(eventData);
    }
    #endregion
}
