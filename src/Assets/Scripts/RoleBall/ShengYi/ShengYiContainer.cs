/*
 * One entry in a horizontally laid out list of clothes. It shows the name, the beautiful value,
 * the level, an equipped flag, a loaded model, and a progress bar: synthesis materials when the
 * clothes are not owned, evolution materials when they are. SetData binds a table row, registers a
 * red-dot notice with FocusMgr whose check is CheckShengYiNotice, and redraws; WillDel drops that
 * notice before the entry is discarded. Clicks and drags go to ShengYiPanel: a click near the
 * centre opens ChildShengYiPanel, while a click off-centre or a horizontal drag calls MoveDir.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems; // Required when using Event data.

public class ShengYiContainer : MonoBehaviour, IDragHandler
{
    Transform m_tfUseFlag;
    Text m_textName;
    Text m_textLevel;
    Transform m_tfProgress;
    Text m_textProgress;
    Image m_imgProgressFilled;
    Text m_textFaceScore;

    /// <summary>
    /// Holds an empty row until SetData replaces it.
    /// </summary>
    Protoclothes m_data = new Protoclothes();
    /// <summary>
    /// Only toggled by SetEnable and OnDisable.
    /// </summary>
    bool m_bAddedCallback = false;

    /// <summary>
    /// A value of 0 means no notice is registered.
    /// </summary>
    uint m_uNoticeID = 0;
    /// <summary>
    /// The model created by OnLoad; RefreshData destroys it before loading a new one.
    /// </summary>
    Transform m_tfCamreChild;
    /// <summary>
    /// Limits a drag to one MoveDir call: it is cleared after a move, and OnMoveEnd sets it back to
    /// true.
    /// </summary>
    private bool m_bReceiveMove = true;

    void Awake()
    {
        m_tfUseFlag = transform.FindChild("UseFlag");
        m_textName = transform.FindChild("Name").GetComponent<Text>();
        m_textLevel = transform.FindChild("Level").GetComponent<Text>();
        m_tfProgress = transform.FindChild("Progress");
        m_imgProgressFilled = transform.FindChild("Progress/Filled").GetComponent<Image>();
        m_textProgress = transform.FindChild("Progress/Text").GetComponent<Text>();
        m_textFaceScore = transform.Find("FaceScore/Text").GetComponent<Text>();

        Button btn = transform.GetComponent<Button>();
        btn.onClick.AddListener(OnClick);
    }

    void OnDestroy()
    {
        
        
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// The red dot shows when the clothes are not owned but can be synthesized, or are owned and
    /// can be evolved. Owned and evolvable gives true; owned and only synthesizable gives false.
    /// </summary>
    private bool CheckShengYiNotice()
    {
        if (null == m_data)
        {
            return false;
        }

        bool bFlag1 = ItemsMgr.Instance().CanSynthsisItem(m_data.id);
        if (AccountInfoMgr.Instance().HasClothes((UInt16)m_data.id))
        {
            bFlag1 = false;
        }

        bool bFlag2 = ItemsMgr.Instance().CanEvolutionItem(m_data.id);
        if (!AccountInfoMgr.Instance().HasClothes((UInt16)m_data.id))
        {
            bFlag2 = false;
        }

        return bFlag1 || bFlag2;
    }

    public void SetData(Protoclothes ptData)
    {
        m_data = ptData;
        // Removes any earlier notice, so binding again doesn't leave two notices on one entry.
        if (m_uNoticeID != 0)
        {
            FocusMgr.Instance().RemoveFocusNotice(m_uNoticeID);
            m_uNoticeID = 0;
        }
        m_uNoticeID = FocusMgr.Instance().RegisterFocusNotice(transform.Find("FocusTag"), CheckShengYiNotice, FocusType.eFocusType_RedDot);
       
        RefreshData(m_data);
    }

    public void WillDel()
    {
        if (m_uNoticeID != 0)
        {
            FocusMgr.Instance().RemoveFocusNotice(m_uNoticeID);
            m_uNoticeID = 0;
        }
    }

    /// <summary>
    /// Returns 0 when no row is bound.
    /// </summary>
    public Int16 GetDataId()
    {
        if (m_data != null)
        {
            return m_data.id;
        }

        return 0;
    }

    private void RefreshData(Protoclothes data)
    {
        // Destroys the previous model so that rebinding doesn't stack models; the new one appears
        // later, when the async load calls OnLoad.
        if (null != m_tfCamreChild)
        {
            UnityEngine.Object.Destroy(m_tfCamreChild.gameObject);
            m_tfCamreChild = null;
        }
        ResLoadMgr.Instance().LoadRes(data.prefab, BundleResType.BundleResType_Prefab, OnLoad);

        m_textName.text = m_data.name;
        m_textFaceScore.text = m_data.beautiful.ToString();

        // Clothes the player doesn't own show level 0, whatever the table says.
        if (AccountInfoMgr.Instance().HasClothes((UInt16)m_data.id))
        {
            m_textLevel.text = m_data.level.ToString();
        }
        else
        {
            m_textLevel.text = "0";
        }

        // The used cloth id is narrowed to Int16 before it is compared with the row id.
        if (m_data.id == (Int16)AccountInfoMgr.Instance().GetUsedClothID())
        {
            m_tfUseFlag.gameObject.SetActive(true);
        }
        else
        {
            m_tfUseFlag.gameObject.SetActive(false);
        }

        // Not owned tracks synthesis materials, and owned tracks evolution materials.
        if (!AccountInfoMgr.Instance().HasClothes((UInt16)m_data.id))
        {
            SetSynthesisProgress();
        }
        else
        {
            SetEvolutionProgress();
        }
    }

    void OnLoad(BundleRes br)
    {
        if (br.m_resObj == null)
        {
            return;
        }

        GameObject obj = UnityEngine.Object.Instantiate(br.m_resObj as GameObject);
        obj.transform.SetParent(this.transform);
        obj.transform.localScale = GameDefine.SCALE_PROJECTION_SHENGYI;
        // The model is raised 28.2 units above the entry's centre and drawn on the UI layer.
        obj.transform.localPosition = Vector3.up * 28.2f;
        GameDefine.SetObjsLayer(obj, "UI");
        UIDepth depth = obj.AddComponent<UIDepth>();
        depth.isUI = false;
        // Draws one sorting order above the shared container order.
        depth.order = GameDefine.SHENGYI_CONTAINER_ORDER + 1;
        m_tfCamreChild = obj.transform;
    }

    void OnClickButton()
    {
        ServerMsgMgr.Instance().UseClothes((UInt16)m_data.id, true);
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            m_bAddedCallback = true;
        }
    }

    void OnDisable()
    {
        if (m_bAddedCallback)
        {
            m_bAddedCallback = false;
        }
    }

    public void RefreshFlag()
    {
        if (m_data.id == (Int16)AccountInfoMgr.Instance().GetUsedClothID())
        {
            m_tfUseFlag.gameObject.SetActive(true);
        }
        else
        {
            m_tfUseFlag.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Entries are spaced 1100 units apart on x, so index 2 sits at x=2200 and index 0 at x=0, the
    /// spot OnClick treats as centred.
    /// </summary>
    public void SetIndexPos(int nIndex)
    {
        transform.localPosition = new Vector3(1100 * nIndex, 0, 0);
    }

    // 进化进度
    void SetEvolutionProgress()
    {
        Protoevolution ptEvolution = EvolutionMgr.Instance().GetEvolutionInfo(m_data.id);
        int nSum = 0;
        int nUse = 0;
        if (ptEvolution != null)
        {
            // A tid of -1 marks the final stage, shown as a full bar with MAX.
            if (ptEvolution.tid == -1)
            {
                m_imgProgressFilled.fillAmount = 1.0f;
                m_textProgress.text = "MAX";

                return;
            }
            // Each material counts at most its required amount, so extra of one can't cover
            // another. Needing 5 and 5 while holding 8 and 1 gives 5+1 of 10, which is 60%.
            for (int i = 0; i < ptEvolution.needsid.Count; ++i)
            {
                nSum += ptEvolution.needsnum[i];
                int nTempItemNum = ItemsMgr.Instance().GetItemCount(ptEvolution.needsid[i]);
                if (nTempItemNum >= ptEvolution.needsnum[i])
                {
                    nTempItemNum = ptEvolution.needsnum[i];
                }
                nUse += nTempItemNum;
            }
            if (nSum != 0)
            {
                float nPro = (float)nUse / (float)nSum;

                m_imgProgressFilled.fillAmount = (float)nUse / (float)nSum;
                // The percentage is truncated, so 2 of 3 shows 66%.
                m_textProgress.text = string.Format("{0:D}%", (int)(nPro * 100.0f));
            }
            else
            {
                // When no materials are required the bar shows full; if there is no evolution row,
                // the bar keeps whatever it showed before.
                m_imgProgressFilled.fillAmount = 1.0f;
                m_textProgress.text = "MAX";
            }
        }
    }

    // 合成进度
    void SetSynthesisProgress()
    {
        Protosynthesis ptSynthesis = SynthesisMgr.Instance().GetSynthesisInfo(m_data.id);

        int nSum = 0;
        int nUse = 0;

        if (ptSynthesis != null)
        {
            // Uses the same per-material cap as evolution progress.
            for (int i = 0; i < ptSynthesis.needsid.Count; ++i)
            {
                nSum += ptSynthesis.needsnum[i];
                int nTempItemNum = ItemsMgr.Instance().GetItemCount(ptSynthesis.needsid[i]);
                if (nTempItemNum >= ptSynthesis.needsnum[i])
                {
                    nTempItemNum = ptSynthesis.needsnum[i];
                }
                nUse += nTempItemNum;
            }
        }

        if (nSum != 0)
        {
            float nPro = (float)nUse / (float)nSum;

            m_imgProgressFilled.fillAmount = (float)nUse / (float)nSum;
            m_textProgress.text = string.Format("{0:D}%", (int)(nPro * 100.0f));
        }
        else
        {
            // With no synthesis row, or zero materials required, the bar shows full with FULL.
            m_imgProgressFilled.fillAmount = 1.0f;
            m_textProgress.text = "FULL";
        }
    }

    private void OnClick()
    {
        // An entry within 100 units of x=0 counts as the centred one.
        float xPos = gameObject.transform.localPosition.x;

        //如果 = 0.0f 则在正中央 可以打开信息界面
        if (xPos >= -100.0f && xPos <= 100.0f)
        {
            AudioMgr.Instance().PlayAudio(GameDefine.SOUNDBUTTONID);
            ChildShengYiPanel.Instance().SetEnable(true);
            ChildShengYiPanel.Instance().SetData(m_data);
        }
        else
        {
            // An entry right of centre sends true and one left of centre sends false, the same
            // values OnDrag sends for leftward and rightward drags.
            if (xPos > 100.0f)
            {
                ShengYiPanel.Instance().MoveDir(true);
            }
            else
            {
                ShengYiPanel.Instance().MoveDir(false);
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        // While the pointer is dragging, the click is cancelled, so a swipe that ends on the entry
        // doesn't also run OnClick.
        if (eventData.dragging)
        {
            eventData.eligibleForClick = false;
        }
        else
        {
            eventData.eligibleForClick = true;
        }

        if (!m_bReceiveMove)
        {
            return;
        }

        // A drag with zero horizontal delta does nothing and leaves the entry ready to move.
        if (eventData.delta.x < 0)
        {
            ShengYiPanel.Instance().MoveDir(true);
            m_bReceiveMove = false;
        }
        else if (eventData.delta.x > 0)
        {
            ShengYiPanel.Instance().MoveDir(false);
            m_bReceiveMove = false;
        }
    }

    private void OnMoveEnd()
    {
        // Lets the next drag move the list again.
        m_bReceiveMove = true;
    }
}
