/*
 * Shows the team's honor list as a pool of container objects under a scroll view content node.
 * Awake loads the container prefab and finds the parent node. SetEnable sends an honor request,
 * then rebuilds the view from the honor list ZDMgr holds for the player's own ID. Refresh reuses
 * existing containers, hides the ones it does not need and instantiates new ones only when the
 * list grows past the pool.
 */
using System.Collections.Generic;
using msg_class;
using UnityEngine;

public class ZDHonorPanel : MonoBehaviour
{
    private static ZDHonorPanel m_instance = null;
    Object m_objHonor = null;
    Transform m_tfParent = null;
    List<ZDHonorContainer> m_listItem = new List<ZDHonorContainer>();

    public static ZDHonorPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_objHonor = Resources.Load("UI/ZDHonorContainer");
        m_tfParent = transform.Find("Scroll View/Viewport/Content");
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);

        if (bEnable)
        {
            ServerMsgMgr.Instance().ZDHonor();
            Refresh();
        }
    }

    /// <summary>
    /// A null list leaves every container as it was. Example: with 3 pooled containers and 5
    /// honors, the first 3 are reused and 2 are created; with 2 honors, the third container stays
    /// hidden.
    /// </summary>
    public void Refresh()
    {
        ulong uID = ZDMgr.Instance().GetMyID();
        List<zhdui_honor> list = ZDMgr.Instance().GetHonorList(uID);

        if (list != null)
        {
            int nNum = m_listItem.Count;

            for (int i = 0; i < nNum; i++)
            {
                m_listItem[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (i < nNum)
                {
                    m_listItem[i].SetData(list[i]);
                    m_listItem[i].gameObject.SetActive(true);
                }
                else
                {
                    ZDHonorContainer Con = NewHonor();
                    Con.SetData(list[i]);
                    Con.SetWH(400, 400);
                    Con.gameObject.SetActive(true);

                    m_listItem.Add(Con);
                }
            }
        }
    }

    ZDHonorContainer NewHonor()
    {
        GameObject go = Object.Instantiate(m_objHonor) as GameObject;
        go.gameObject.SetActive(true);
        Vector3 vScle = go.transform.localScale;
        // SetParent keeps the world transform, so the prefab's local scale is read before
        // reparenting and written back after it.
        go.transform.SetParent(m_tfParent);
        go.transform.localScale = vScle;

        ZDHonorContainer Con = go.GetComponent<ZDHonorContainer>();

        return Con;
    }
}
