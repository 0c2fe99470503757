/*
 * Queues in-hall push notices and shows them one at a time. AddNotice keeps at most one pending
 * entry per ePushType and replaces an older one in place. When nothing is on screen and the game
 * state is Hall, CheckNotice takes the head of the queue and instantiates the UI/InternalPush
 * prefab under UICamera. m_objShow marks the popup on screen, and Close destroys it and clears the
 * field.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 站内推送: 新留言、新回复的提示排队, 在大厅里一条一条显示, 点一下打开对应的界面
/// </summary>
public class InternalPushMgr
{
    private static InternalPushMgr m_instance = null;
    private List<InternalPush> m_listNotice = new List<InternalPush>();
    private GameObject m_objShow = null;        // 正在显示的提示

    public static InternalPushMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new InternalPushMgr();
        }
        return m_instance;
    }

    // 排队; 同类的还没显示时换成新的
    public void AddNotice(InternalPush push)
    {
        // e.g. queue [LeaveMessage, ReplyMessage] plus a new ReplyMessage keeps two entries, and
        // the second becomes the new push in the same position.
        int nIndex = m_listNotice.FindIndex(p => p.eType == push.eType);
        if (nIndex >= 0)
        {
            m_listNotice[nIndex] = push;
        }
        else
        {
            m_listNotice.Add(push);
        }
    }

    // 在大厅且没有正在显示的提示时, 显示下一条
    public void CheckNotice()
    {
        if (m_objShow != null || m_listNotice.Count == 0)
        {
            return;
        }

        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Hall)
        {
            return;
        }

        Object res = Resources.Load("UI/InternalPush");
        if (res == null)
        {
            return;
        }

        InternalPush push = m_listNotice[0];
        m_listNotice.RemoveAt(0);

        m_objShow = Object.Instantiate(res) as GameObject;
        m_objShow.transform.SetParent(UICamera.Instance().transform);
        m_objShow.transform.localScale = Vector3.one;
        m_objShow.transform.localPosition = Vector3.zero;

        m_objShow.transform.Find("Text").GetComponent<Text>().text = push.strShow;
        // The main button closes the popup and runs the callback but does not call CheckNotice,
        // unlike the close button, so the next push waits for another CheckNotice call.
        m_objShow.transform.Find("Button").GetComponent<Button>().onClick.AddListener(() =>
        {
            Close();
            if (push.funcCallBack != null)
            {
                push.funcCallBack();
            }
        });
        m_objShow.transform.Find("ButtonClose").GetComponent<Button>().onClick.AddListener(() =>
        {
            Close();
            CheckNotice();
        });
    }

    private void Close()
    {
        if (m_objShow != null)
        {
            Object.Destroy(m_objShow);
            m_objShow = null;
        }
    }
}
