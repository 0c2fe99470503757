/*
 * Lists new-member entries for the team to review. SetEnable requests the list, and ZDMgr's
 * new-members event delivers it to Refresh. Refresh reuses pooled containers, hides the ones it
 * does not need and creates more from the loaded prefab. When ZDMgr reports an entry as handled,
 * the matching container is hidden without rebuilding the list. Subscriptions made in Awake are
 * removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZDMemCheckPanel : MonoBehaviour
{
    private static ZDMemCheckPanel m_instance = null;

    Transform m_tfParent = null;
    UnityEngine.Object m_objMem = null;

    List<ZDCheckMemContainer> m_listMemberCon = new List<ZDCheckMemContainer>();

    public static ZDMemCheckPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_tfParent = transform.Find("Scroll View/Viewport/Content");

        m_objMem = Resources.Load("UI/ZDCheckMemContainer");

        ZDMgr.Instance().m_eventGetNewMembers += Refresh;
        ZDMgr.Instance().m_eventOperedNewmember += OnMemberOpered;
    }

    void OnDestroy()
    {
        ZDMgr.Instance().m_eventGetNewMembers -= Refresh;
        ZDMgr.Instance().m_eventOperedNewmember -= OnMemberOpered;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);

        if (bEnable)
        {
            ServerMsgMgr.Instance().RequestViewNewMembers();
        }
    }

    void OnMemberOpered(ulong uID)
    {
        // Hides only the first container whose role id matches; it stays in the pool for the next
        // Refresh.
        for(int i=0;i< m_listMemberCon.Count;i++)
        {
            if (m_listMemberCon[i].GetDataRoleID() == uID)
            {
                m_listMemberCon[i].gameObject.SetActive(false);
                break;
            }
        }
    }

    void Refresh(List<msg_class.newmember> list)
    {
        int nNum = m_listMemberCon.Count;

        for(int i=0;i<nNum;i++)
        {
            m_listMemberCon[i].gameObject.SetActive(false);
        }

        for(int i=0;i< list.Count;i++)
        {
            if (i < nNum)
            {
                // Reused containers are shown before RefreshData; new ones are created already
                // active.
                m_listMemberCon[i].gameObject.SetActive(true);
                m_listMemberCon[i].RefreshData(list[i]);
            }
            else
            {
                var con = NewCheckContainer();
                con.RefreshData(list[i]);

                m_listMemberCon.Add(con);
            }
        }
    }

    ZDCheckMemContainer NewCheckContainer()
    {
        GameObject go = UnityEngine.Object.Instantiate(m_objMem) as GameObject;
        go.gameObject.SetActive(true);
        Vector3 vScle = go.transform.localScale;
        go.transform.SetParent(m_tfParent);
        go.transform.localScale = vScle;

        // Adds the ZDCheckMemContainer component at runtime rather than reading one from the
        // prefab.
        ZDCheckMemContainer Con = go.AddComponent<ZDCheckMemContainer>();

        return Con;
    }
}
