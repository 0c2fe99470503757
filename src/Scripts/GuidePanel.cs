/*
 * Runs a step-by-step guide. StartGuide gathers every guide row from the proto table, sorts the
 * rows by id and instantiates the prefab named by the current row's content under the "Child"
 * holder. OnNext advances the index. OnBreak is reached through the break button or by running
 * past the last step: it hides the panel, stores 1 under the first-guide PlayerPrefs key and
 * switches to the hall state. SetEnable(true) empties the list, so StartGuide or Restart must
 * follow it to rebuild the steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GuidePanel : MonoBehaviour
{
    private static GuidePanel m_instance;

    private Transform m_tfShowParent;
    private int m_nCurIndex;
    private List<Protoguide> m_listGuide = new List<Protoguide>();
    // Use this for initialization
    void Awake()
    {
        m_instance = this;
        Button btnNext = transform.Find("Info/ButtonNext").GetComponent<Button>();
        btnNext.onClick.AddListener(OnNext);

        Button btnBreak = transform.Find("Info/ButtonBreak").GetComponent<Button>();
        btnBreak.onClick.AddListener(OnBreak);

        m_tfShowParent = transform.Find("Child");
    }

    public static GuidePanel Instance()
    {
        return m_instance;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable == true)
        {
            m_listGuide.Clear();
        }
    }

    public void Restart()
    {
        // Rewinds to the first step before rebuilding; StartGuide on its own keeps the current
        // index.
        m_nCurIndex = 0;
        StartGuide();
    }

    public void StartGuide()
    {
        Dictionary<int, Protoguide> dicProtoguide = Singleton<ProtoManager>.instance.ProtoGuideTabe.get();
        foreach (var item in dicProtoguide)
        {
            m_listGuide.Add(item.Value);
        }

        m_listGuide.Sort((Protoguide x, Protoguide y) => {
            return x.id.CompareTo(y.id);
        });

        // With an empty table the count is zero, so the guide ends at once through OnBreak.
        if (m_nCurIndex < m_listGuide.Count)
        {
            ShowStep(m_nCurIndex);
        }
        else
        {
            OnBreak();
        }
    }

    void ShowStep(int nIndex)
    {
        // Counting down from childCount removes every object left by the previous step before the
        // new prefab is added.
        for (int i = m_tfShowParent.childCount; i > 0; i--)
        {
            GameObject.Destroy(m_tfShowParent.GetChild(i - 1).gameObject);
        }
        string strPath = m_listGuide[nIndex].content;
        GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("UI/" + strPath) as GameObject);
        obj.transform.SetParent(m_tfShowParent, false);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
    }

    void OnNext()
    {
        m_nCurIndex++;
        if (m_nCurIndex < m_listGuide.Count)
        {
            ShowStep(m_nCurIndex);
        }
        else
        {
            OnBreak();
        }
    }

    void OnBreak()
    {
        SetEnable(false);
        // Skipping and finishing both reach this point, so either one marks the guide as done.
        PlayerPrefs.SetInt(GameDefine.KEY_FIRSTGUIDE, 1);
        GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
    }
}
