/*
 * Slides a side panel open by its own width when clicked and back after five seconds without
 * interaction. The state goes from Shrink to Move to Diastole and back, with iTween completion
 * callbacks ending each move. Clicks are ignored unless the panel is closed, and the idle timer
 * runs only while it is open; ResetIdleTime lets callers keep it open.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftCtrl : MonoBehaviour 
{
    enum CtrlState
    {
        CtrlState_Shrink,
        CtrlState_Diastole,
        CtrlState_Move
    };
    const float m_fMaxIdle = 5f;
    Button m_btnExtend;
    float m_fWidth;
    CtrlState m_eCurState;
    float m_fIdleTime;
    /// <summary>
    /// Closed position: the starting position shifted left by the panel width, applied by
    /// InitState.
    /// </summary>
    Vector3 v3Orig = Vector3.zero;

    void Awake()
    {
        m_btnExtend = transform.Find("Button").GetComponent<Button>();
        m_btnExtend.onClick.AddListener(OnClick);
        m_fWidth = transform.GetComponent<RectTransform>().rect.width;
        v3Orig = transform.localPosition;
        v3Orig.x = v3Orig.x - m_fWidth;
    }

    void Update()
    {
        // Idle time accumulates only while fully open; AutoReset sets it back to zero when closing
        // starts.
        if (m_eCurState == CtrlState.CtrlState_Diastole)
        {
            m_fIdleTime += Time.deltaTime;
            if (m_fIdleTime > m_fMaxIdle)
            {
                AutoReset();
            }
        }
    }

    public void InitState()
    {
        transform.localPosition = v3Orig;
        m_eCurState = CtrlState.CtrlState_Shrink;
    }

    public void ResetIdleTime()
    {
        m_fIdleTime = 0;
    }

    void OnClick()
    {
        if (m_eCurState != CtrlState.CtrlState_Shrink)
        {
            return;
        }
        Vector3 v3 = transform.localPosition;
        v3.x = v3.x + m_fWidth;
        m_eCurState = CtrlState.CtrlState_Move;
        // When the 0.5 s move ends, iTween calls ToRightEnd on this object, which sets the open
        // state and starts the idle count.
        iTween.MoveTo(gameObject,
            iTween.Hash("position", v3,
            "islocal", true,
            "time", 0.5f,
            "oncomplete", "ToRightEnd",
            "EaseType", "linear",
            "oncompletetarget", gameObject
            ));
    }

    void AutoReset()
    {
        if (m_eCurState != CtrlState.CtrlState_Diastole)
        {
            return;
        }
        Vector3 v3 = transform.localPosition;
        v3.x = v3.x - m_fWidth;
        m_eCurState = CtrlState.CtrlState_Move;
        m_fIdleTime = 0;
        iTween.MoveTo(gameObject,
            iTween.Hash("position", v3,
            "islocal", true,
            "time", 0.5f,
            "oncomplete", "ToLeftEnd",
            "EaseType", "linear",
            "oncompletetarget", gameObject
            ));
    }

    void ToRightEnd()
    {
        m_eCurState = CtrlState.CtrlState_Diastole;
    }
    void ToLeftEnd()
    {
        m_eCurState = CtrlState.CtrlState_Shrink;
    }
}
