/*
 * Shows the photo album of the player selected in RankPersonInfoMgr as a scrolling row of
 * thumbnails plus one large view. SetEnable(true) only sends the picture request. Refresh, run
 * once ListPicture is filled, matches the thumbnails to that list and selects the first photo.
 * Thumbnails are clones of a hidden template inside the list content.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RankPersonPhotoPanel : UIPanel
{
    static RankPersonPhotoPanel m_instance;

    Transform m_tfTemplateSamll;
    Transform m_tfListParent;

    BigPhoto m_bigP;

    List<SmallPhoto> m_listSmall = new List<SmallPhoto>();
    public static RankPersonPhotoPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_instance = this;

        // The large view's behaviour is added as a component at runtime.
        m_bigP = this.transform.Find("ScrollImage").gameObject.AddComponent<BigPhoto>();

        m_tfListParent = this.transform.Find("ScrollList/Viewport/Content");

        m_tfTemplateSamll = m_tfListParent.Find("Photo");
        // The template is hidden so it never appears as a list entry; each clone is activated when
        // it is made.
        m_tfTemplateSamll.gameObject.SetActive(false);
    }
    void Start()
    {
    }

    void Update()
    {
    }

    override public void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (bEnable)
        {
            ServerMsgMgr.Instance().RequestPlayerPicture(RankPersonInfoMgr.Instance().PlayerID);
        }
    }

    /// <summary>
    /// Existing thumbnails are reused index by index, new ones are cloned when the list grows, and
    /// leftovers are destroyed and removed. For example, 5 entries and 3 photos reuse entries 0 to
    /// 2, destroy entries 3 and 4, and call RemoveRange(3, 2). With no photos, the large view gets
    /// null.
    /// </summary>
    public void Refresh()
    {
        List<PhotoInfo> tmpList = RankPersonInfoMgr.Instance().ListPicture;

        int nMyProCount = m_listSmall.Count;

        int i;
        for (i = 0; i < tmpList.Count; ++i)
        {
            if (i < nMyProCount)
            {
                m_listSmall[i].SetData(tmpList[i], OnSelectInfo);
            }
            else
            {
                SmallPhoto pb = GetNewSamllPhoto();
                pb.SetData(tmpList[i], OnSelectInfo);
                m_listSmall.Add(pb);
            }
        }

        if (i < nMyProCount)
        {
            for (int j = i; j < nMyProCount; ++j)
            {
                Destroy(m_listSmall[j].gameObject);
            }

            m_listSmall.RemoveRange(i, nMyProCount - i);
        }

        if (m_listSmall.Count > 0)
        {
            m_listSmall[0].SetSelected();
            OnSelectInfo(tmpList[0]);
        }
        else
        {
            m_bigP.SetData(null, RankPersonInfoMgr.Instance().PlayerID);
        }
    }
    SmallPhoto GetNewSamllPhoto()
    {
        GameObject pb = GameObject.Instantiate(m_tfTemplateSamll.gameObject);
        pb.gameObject.SetActive(true);
        pb.transform.SetParent(m_tfListParent);
        // Scale is reset after parenting so the clone keeps its intended size under the content
        // transform.
        pb.transform.localScale = Vector3.one;

        SmallPhoto pro = pb.AddComponent<SmallPhoto>();

        return pro;
    }
    void OnSelectInfo(PhotoInfo info)
    {
        m_bigP.SetData(info, RankPersonInfoMgr.Instance().PlayerID);
    }

}
