/*
 * Shows one thumbnail in a photo list. SetData stores the photo and a selection callback, resets
 * the marks and asks PhotoLoadMgr for the small image, which arrives later through LoadPhotoEnd. A
 * click marks this thumbnail, clears the mark on its siblings under the same parent, then passes
 * the stored photo to the callback.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 照片列表里的小图: 点击选中(同列表的其他小图取消选中)并通知选中的照片
/// </summary>
public class SmallPhoto : MonoBehaviour
{
    public delegate void EventSelect(PhotoInfo info);

    private RawImage m_image;
    private Transform m_tfSelected;
    private Transform m_tfExamineFlag;
    private Transform m_tfNotPassFlag;
    private PhotoInfo m_info;
    private EventSelect m_eventSelect;

    void Awake()
    {
        m_image = transform.Find("RawImage").GetComponent<RawImage>();
        m_tfSelected = transform.Find("Selected");
        m_tfSelected.gameObject.SetActive(false);
        m_tfExamineFlag = transform.Find("ExamineSign");
        m_tfNotPassFlag = transform.Find("NotPass");
        Button btn = transform.GetComponent<Button>();
        btn.onClick.AddListener(OnClick);
    }

    public void SetData(PhotoInfo info, EventSelect eventSelect)
    {
        m_info = info;
        m_eventSelect = eventSelect;
        // Clears the old picture so a reused thumbnail shows nothing until its own image loads.
        m_image.texture = null;
        m_tfSelected.gameObject.SetActive(false);
        m_tfExamineFlag.gameObject.SetActive(info.m_photoState == ePhotoState.ePhotoState_Examine);
        m_tfNotPassFlag.gameObject.SetActive(info.m_photoState == ePhotoState.ePhotoState_NotPass);
        PhotoLoadMgr.Instance().LoadPhoto(info.m_strPhotoName, PhotoViewMode.PhotoViewMode_Samll, info.m_photoState, LoadPhotoEnd);
    }

    public void SetSelected()
    {
        if (transform.parent != null)
        {
            // The result includes this thumbnail; the checks below skip it and any thumbnail whose
            // mark is not set.
            SmallPhoto[] all = transform.parent.GetComponentsInChildren<SmallPhoto>();
            for (int i = 0; i < all.Length; ++i)
            {
                if (all[i] != this && all[i].m_tfSelected != null)
                {
                    all[i].m_tfSelected.gameObject.SetActive(false);
                }
            }
        }
        m_tfSelected.gameObject.SetActive(true);
    }

    void OnClick()
    {
        // Nothing is selected or reported before SetData has run.
        if (m_info == null)
        {
            return;
        }
        SetSelected();
        if (m_eventSelect != null)
        {
            m_eventSelect(m_info);
        }
    }

    void LoadPhotoEnd(string strPhotoName, Texture tex)
    {
        // A load can finish after the thumbnail was reused for another photo; a result whose name
        // does not contain the current photo name is dropped so it cannot overwrite the new
        // picture.
        if (m_info == null || !strPhotoName.Contains(m_info.m_strPhotoName))
        {
            return;
        }
        m_image.texture = tex;
    }
}
