/*
 * Plays a rank-change result. ShowChange stores the old and new grade and star counts and enables
 * the panel. The panel first draws the old grade: a star row chosen by that grade's star count,
 * plus its icon. A grade change then plays a panel-wide effect after a delay, while a star change
 * within the same grade plays an effect on the star that changed. The effect's completion
 * callback, or a 0.5 s timer when no star anchor is found, calls RefeshEnd to redraw with the new
 * grade and stars. Any pointer press closes the panel and asks ProceduresSettlementMgr to go on to
 * the next step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using System.Collections.Generic;

public class GradeChangePanel : MonoBehaviour , IPointerDownHandler
{
    /// <summary>
    /// Star count of a normal grade. Grades with 3 or 4 stars use the low and middle rows; any
    /// other count uses the max row.
    /// </summary>
    private const int NORMALSTARNUM = 5;

    private static GradeChangePanel m_instance;

    private ushort m_uOldGrade;
    private ushort m_uCurGrade;
    private ushort m_uOldStar;
    private ushort m_uCurStar;

    private Transform m_tfProgressLow;
    private Transform m_tfProgressMiddle;
    private Transform m_tfProgressNormal;
    private Transform m_tfProgressMax;
    private Image m_imgGrade;
    private Transform m_tfUP;
    private Transform m_tfDown;

    /// <summary>
    /// Selects how SetStar draws a row: the first three values light individual star flags, while
    /// Max writes the count as text.
    /// </summary>
    enum StarLevel
    {
        StarLevel_Low = 0,
        StarLevel_Middle = 1,
        StarLevel_Nomal = 2,
        StarLevel_Max = 3,
    }

    public static GradeChangePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_tfProgressLow = transform.Find("ProgressLow");
        m_tfProgressMiddle = transform.Find("ProgressMiddle");
        m_tfProgressNormal = transform.Find("ProgressNormal");
        m_tfProgressMax = transform.Find("ProgressMax");

        m_imgGrade = transform.Find("IconRange/Icon").GetComponent<Image>();

        m_tfUP = transform.Find("BG_up");
        m_tfDown = transform.Find("BG_down");
    }

    // Use this for initialization
    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }

    public void ShowChange(ushort uOldGrade, ushort uCurGrade, ushort uOldStar, ushort uCurStar)
    {
        m_uOldGrade = uOldGrade;
        m_uCurGrade = uCurGrade;
        m_uOldStar = uOldStar;
        m_uCurStar = uCurStar;

        // Enabling runs RefreshStart, so the four fields must be assigned before this call.
        SetEnable(true);
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable == true)
        {
            RefreshStart();
        }
    }

    //显示升级之前的段位
    void RefreshStart()
    {
        // Drawn from the old grade. With no table row, every progress row stays hidden and no icon
        // loads, but the comparison below still runs.
        Protograde stProtoGrade = Singleton<ProtoManager>.instance.ProtoGradeTable.get((short)m_uOldGrade);
        m_tfProgressLow.gameObject.SetActive(false);
        m_tfProgressMiddle.gameObject.SetActive(false);
        m_tfProgressMax.gameObject.SetActive(false);
        m_tfProgressNormal.gameObject.SetActive(false);

        if (null != stProtoGrade)
        {
            if (stProtoGrade.starnum == 3)
            {
                m_tfProgressLow.gameObject.SetActive(true);
                SetStar(m_tfProgressLow, m_uOldStar, stProtoGrade.starnum, StarLevel.StarLevel_Low);
            }
            else if (stProtoGrade.starnum == 4)
            {
                m_tfProgressMiddle.gameObject.SetActive(true);
                SetStar(m_tfProgressMiddle, m_uOldStar, stProtoGrade.starnum, StarLevel.StarLevel_Middle);
            }
            else if (stProtoGrade.starnum == NORMALSTARNUM)
            {
                m_tfProgressNormal.gameObject.SetActive(true);
                SetStar(m_tfProgressNormal, m_uOldStar, stProtoGrade.starnum, StarLevel.StarLevel_Nomal);
            }
            else
            {
                m_tfProgressMax.gameObject.SetActive(true);
                SetStar(m_tfProgressMax, m_uOldStar, stProtoGrade.starnum, StarLevel.StarLevel_Max);
            }

            ResLoadMgr.Instance().LoadRes(stProtoGrade.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D tex = br.m_resObj as Texture2D;
                if (tex == null)
                {
                    return;
                }

                m_imgGrade.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            });
        }

        m_tfDown.gameObject.SetActive(false);
        m_tfUP.gameObject.SetActive(false);
        // Grade changes take precedence over star changes. If neither grade nor star differs,
        // nothing more runs and RefeshEnd is not reached, so the old state, equal to the new one,
        // stays on screen.
        if (m_uCurGrade > m_uOldGrade)
        {
            m_tfUP.gameObject.SetActive(true);
            // The effect id follows the old grade's star count: 3007 by default, 3008 for four
            // stars and 3009 for five.
            int nEffectID = 3007;
            if (stProtoGrade != null && stProtoGrade.starnum == 4)
            {
                nEffectID = 3008;
            }
            else if (stProtoGrade != null && stProtoGrade.starnum == NORMALSTARNUM)
            {
                nEffectID = 3009;
            }

            // The coroutine is started by name, so renaming StartGradeChangeEffect would stop this
            // call from finding it.
            StartCoroutine("StartGradeChangeEffect", nEffectID);
        }
        else if (m_uCurGrade < m_uOldGrade)
        {
            m_tfDown.gameObject.SetActive(true);
            StartCoroutine("StartGradeChangeEffect", 3004);
        }
        else if (m_uCurStar > m_uOldStar)
        {
            m_tfUP.gameObject.SetActive(true);
            // The effect anchors on the star that changes, and its callback redraws the end state.
            Transform tfTag = GetStarEffectTag(true);
            if (tfTag != null)
            {
                UIEffectMgr.Instance().AddEffect(3001, tfTag, Vector3.one, Vector3.zero, RefeshEnd);
            }
            else
            {
                Debugger.LogWarning("get up star effect tag is null");
                // Without an anchor, the timer in PlayEffect still leads to the end state.
                PlayEffect();
            }
        }
        else if (m_uCurStar < m_uOldStar)
        {
            m_tfDown.gameObject.SetActive(true);
            Transform tfTag = GetStarEffectTag(false);
            if (tfTag != null)
            {
                UIEffectMgr.Instance().AddEffect(3002, tfTag, Vector3.one, Vector3.zero, RefeshEnd);
            }
            else
            {
                Debugger.LogWarning("get low star effect tag is null");
                PlayEffect();
            }
        }
    }

    IEnumerator StartGradeChangeEffect(int nID)
    {
        yield return new WaitForSeconds(GameDefine.DELAYTIME_GRADEEFFECT);
        // Stops without playing the effect if the panel is no longer active after the delay.
        if (gameObject.activeSelf == false)
        {
            yield break;
        }
        // Hides every star row so none shows while the effect plays; RefeshEnd shows the new row
        // afterwards.
        m_tfProgressLow.gameObject.SetActive(false);
        m_tfProgressMax.gameObject.SetActive(false);
        m_tfProgressMiddle.gameObject.SetActive(false);
        m_tfProgressNormal.gameObject.SetActive(false);

        UIEffectMgr.Instance().AddEffect(nID, transform, Vector3.one, Vector3.zero, RefeshEnd);
    }

    //返回这次星级变化的特效标签
    Transform GetStarEffectTag(bool bUp)
    {
        // Stars are zero-indexed and Star i is lit when i < count. A gain from 2 to 3 therefore
        // lights Star2 (the old count), and a loss from 3 to 2 clears Star2 (the new count).
        int nStarShow = m_uOldStar;
        if (bUp == false)
        {
            nStarShow = m_uCurStar;
        }

        // The old grade is used because this path runs only when the grade did not change.
        Protograde stProtoGrade = Singleton<ProtoManager>.instance.ProtoGradeTable.get((short)m_uOldGrade);
        if (stProtoGrade.starnum == 3)
        {
            return m_tfProgressLow.Find("Star" + nStarShow);
        }
        else if (stProtoGrade.starnum == 4)
        {
            return m_tfProgressMiddle.Find("Star" + nStarShow);
        }
        else if (stProtoGrade.starnum == NORMALSTARNUM)
        {
            return m_tfProgressNormal.Find("Star" + nStarShow);
        }
        // The max row has a single "Star" anchor whatever the count.
        return m_tfProgressMax.Find("Star");
    }

    //显示升级之后的段位
    void RefeshEnd()
    {
        // Hides all rows before showing the one that matches the new grade's star count.
        Protograde stProtoGrade = Singleton<ProtoManager>.instance.ProtoGradeTable.get((short)m_uCurGrade);
        m_tfProgressLow.gameObject.SetActive(false);
        m_tfProgressMax.gameObject.SetActive(false);
        m_tfProgressMiddle.gameObject.SetActive(false);
        m_tfProgressNormal.gameObject.SetActive(false);
        if (null != stProtoGrade)
        {
            if (stProtoGrade.starnum == 3)
            {
                m_tfProgressLow.gameObject.SetActive(true);
                SetStar(m_tfProgressLow, m_uCurStar, stProtoGrade.starnum, StarLevel.StarLevel_Low);
            }
            else if (stProtoGrade.starnum == 4)
            {
                m_tfProgressMiddle.gameObject.SetActive(true);
                SetStar(m_tfProgressMiddle, m_uCurStar, stProtoGrade.starnum, StarLevel.StarLevel_Middle);
            }
            else if (stProtoGrade.starnum == NORMALSTARNUM)
            {
                m_tfProgressNormal.gameObject.SetActive(true);
                SetStar(m_tfProgressNormal, m_uCurStar, stProtoGrade.starnum, StarLevel.StarLevel_Nomal);
            }
            else
            {
                m_tfProgressMax.gameObject.SetActive(true);
                SetStar(m_tfProgressMax, m_uCurStar, stProtoGrade.starnum, StarLevel.StarLevel_Max);
            }

            ResLoadMgr.Instance().LoadRes(stProtoGrade.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D tex = br.m_resObj as Texture2D;
                if (tex == null)
                {
                    return;
                }

                m_imgGrade.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            });
        }     
    }

    void SetStar(Transform tfBase, int nStarShow, int nMax, StarLevel eLevel)
    {
        if(eLevel != StarLevel.StarLevel_Max)
        {
            // For nMax 4 and nStarShow 2, Star0 and Star1 get their Flag turned on and Star2 and
            // Star3 turned off. Every child Star0 to Star(nMax-1) must exist and have a Flag
            // child.
            for(int i = 0; i<nMax; i++)
            {
                Transform tfStar = tfBase.Find("Star" + i);
                Transform tfFlag = tfStar.Find("Flag");
                if (i < nStarShow)
                {
                    tfFlag.gameObject.SetActive(true);
                }
                else
                {
                    tfFlag.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            Text txtMaxStar = tfBase.Find("Text").GetComponent<Text>();
            // The max row shows the star count as a number instead of individual flags.
            txtMaxStar.text = nStarShow.ToString();
        }
    }

    void PlayEffect()
    {
        // Half-second delay before the end state is shown; the timer is registered as a hall
        // timer.
        Timer.Instance().AddTimer(0.5f, false, () =>
        {
            RefeshEnd();
        }, eTimerType.eTimerType_InHall);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Closing does not wait for the animation, so a press during an effect still hides the
        // panel and continues the settlement flow.
        SetEnable(false);

        ProceduresSettlementMgr.Instance().GoNext();
    }
}
