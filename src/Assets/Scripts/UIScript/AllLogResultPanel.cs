/*
 * Shows a popup listing every log result for one game. ShowGameData stores the game id and opens
 * the panel. Opening subscribes OnReceive to AccountInfoMgr's all-log event and asks ServerMsgMgr
 * for that game's log. OnReceive sizes the scroll content and adds one row per entry. Closing, by
 * the button or a click anywhere on the panel, unsubscribes and destroys the rows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class AllLogResultPanel : UIPanel, IPointerClickHandler
{
    static AllLogResultPanel m_instance;
    Transform m_tfParent;

    /// <summary>
    /// Empty means no game id has been given through ShowGameData.
    /// </summary>
    string m_strGameID = string.Empty;
    /// <summary>
    /// Row prefab, loaded once in Awake and copied for each result row.
    /// </summary>
    Object m_objLog;

    List<LogContainer> m_listCon = new List<LogContainer>();

    public static AllLogResultPanel Instance ()
    {
        return m_instance;
    }

    void Start()
    {
        GameDefine.UIScreenReset(this.transform);
    }

	// Use this for initialization
	void Awake ()
	{
        m_instance = this;
        m_objLog = Resources.Load("UI/LogContainer2");
        m_tfParent = this.transform.Find("Scroll View/Viewport/Content");

        Button btnClose = this.transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(delegate()
        {
            SetEnable(false);
        });
	}

    public void ShowGameData(string strID)
    {
        m_strGameID = strID;
        
        SetEnable(true);
    }


    /// <summary>
    /// Any click on the panel closes it.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        SetEnable(false);
    }



    public override void SetEnable(bool bEnable)
    {
        if (bEnable)
        {
            // A missing id is logged, but the request is still sent.
            if (m_strGameID == string.Empty)
            {
                Debugger.LogError("no data for game id");
            }
            // Subscribes before sending the request, so the reply's event already has a handler.
            AccountInfoMgr.Instance().m_eventReceiveGameResultAllLog += new AccountInfoMgr.EventReceiveGameResultAllLog(OnReceive);
            ServerMsgMgr.Instance().GetAllGameResultLog(m_strGameID);
        }
        else
        {
            AccountInfoMgr.Instance().m_eventReceiveGameResultAllLog -= new AccountInfoMgr.EventReceiveGameResultAllLog(OnReceive);
            // Rows are destroyed on close so the next opening does not stack new rows on the old
            // ones.
            for (int i = 0; i < m_listCon.Count; i++)
            {
                Destroy(m_listCon[i].gameObject);
            }
            m_listCon.Clear();
        }
        base.SetEnable(bEnable);
    }
    /// <summary>
    /// Returns null when the prefab failed to load; otherwise it parents the copy under the scroll
    /// content at unit scale.
    /// </summary>
    LogContainer NewLogContainer()
    {
        if (m_objLog == null)
        {
            return null;
        }
        GameObject gObjInstantiate = Instantiate(m_objLog) as GameObject;
        LogContainer newContainer = gObjInstantiate.AddComponent<LogContainer>();
        newContainer.transform.SetParent(m_tfParent);
        newContainer.transform.localScale = Vector3.one;
        return newContainer;
    }
    void OnReceive(List<LogResult> listData)
    {
        Transform trans = m_tfParent;
        RectTransform tagetRectTrans = trans.GetComponent<RectTransform>();
        Vector2 sizeOfRect = tagetRectTrans.sizeDelta;
        // Each row takes 160 units, so 5 results make the content 800 high.
        sizeOfRect.y = listData.Count * 160;
        tagetRectTrans.sizeDelta = sizeOfRect;
        // Moves the content back to the start of the scroll range.
        trans.localPosition = Vector3.zero;
        // Reverses the received list in place, so entries appear in the opposite order from how
        // they arrived.
        listData.Reverse();
        // Counts only rows that were created, so row indices stay continuous if a container could
        // not be made.
        int index = 0;
        for (int i = 0; i < listData.Count; i++)
        {
            LogContainer newCon = NewLogContainer();
            if (newCon != null)
            {
                newCon.SetData(listData[i],index,false);
                m_listCon.Add(newCon);
                index++;
            }
        }
    }
}
