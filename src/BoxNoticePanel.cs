/*
 * Full-screen notice that a chest was won. NoticeBox shows the chest's icon and a spawn effect
 * unless a match is running. A click hides the notice, flies a type-specific effect to the main
 * panel's chest button and moves the settlement sequence on.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public class BoxNoticePanel : MonoBehaviour, IPointerClickHandler
{
    static BoxNoticePanel m_instance;

    Transform m_tfParent;
    Image m_imgBoxIcon;

    int m_nShowType;
    UInt32 m_uID;
    /// <summary>
    /// Fly effect ids indexed by box type minus one.
    /// </summary>
    int[] m_arryEffectID = new int[3]{3012, 3013, 3014};
    public static BoxNoticePanel Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
        m_tfParent = transform.Find("Frame");
        m_imgBoxIcon = transform.Find("Frame/BoxIcon").GetComponent<Image>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        SetEnable(false);

        DoUIEffect();

        // Settlement advances after the notice is hidden and the effect has started.
        ProceduresSettlementMgr.Instance().GoNext();
    }

    public void NoticeBox(UInt32 uID)
    {
        if (GameStateMgr.Instance().CurrentGameState == eGameState.eGameState_Game)
        {
            //战局内不触发通知
            //直接清掉communicationResult
            ProceduresSettlementMgr.Instance().ClearData();

            return;
        }
        m_uID = uID;
        Protobox pb = Singleton<ProtoManager>.instance.ProtoBoxMgr.get((int)uID);
        Protoboxrule pbr = Singleton<ProtoManager>.instance.ProtoBoxRuleTable.get(pb.type);
        // The box type chooses the fly effect later in DoUIEffect.
        m_nShowType = pb.type;
        if (pb != null)
        {
            ResLoadMgr.Instance().LoadRes(pbr.icon, BundleResType.BundleResType_Icon, (BundleRes br) => 
            {
                Texture2D tex = br.m_resObj as Texture2D;
                if (tex == null)
                {
                    return;
                }
                m_imgBoxIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        );
        }
        else
        {
            return;
        }

        SetEnable(true);

        //CreateBoxEffct
        UIEffectMgr.Instance().AddEffect(3006, m_tfParent, Vector3.one, Vector3.zero, null);
    }

    void DoUIEffect()
    {
        Transform tfMainCanvas = MainPanel.Instance().transform;
        // The effect flies from the main panel's centre to its ButtonChest child.
        Transform tfTarget = tfMainCanvas.Find("ButtonChest");

        // Box type 1 maps to index 0 and type 3 to index 2; any type outside 1 to 3 only logs an
        // error.
        int nType = m_nShowType - 1;
        if (!(nType < m_arryEffectID.Length && nType >= 0))
        {
            Debug.LogError("Get error box id when show get box effect with id is " + m_uID);
            return;
        }
        UIEffectMgr.Instance().MoveEffect(m_arryEffectID[nType], tfMainCanvas, Vector3.zero, Vector3.one, null, tfTarget);
    }
    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }
}
