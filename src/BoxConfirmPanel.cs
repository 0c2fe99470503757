/*
 * Confirmation dialog for one chest slot, offering to pay for an immediate open or to start
 * unlocking. ConfirmBox records the slot, opens the panel and looks up the box and its rule by id.
 * It then fills the icon and reward counts, computes the price and picks one of two button
 * layouts. The buttons act on the stored slot: OpenCost reports the purchase to ThirdInterFace and
 * asks the server to open at once, UnLock asks the server to start unlocking, and both close the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BoxConfirmPanel : UIPanel
{
    static BoxConfirmPanel m_instance;

    Transform m_tfParent;
    Image m_imgBoxIcon;

    Transform m_tfStateChest;
    Transform m_tfStateOpening;

    Text m_textCostInChest;
    Text m_textCostInOpening;

    Transform m_tfInfoTotal;
    Transform m_tfInfoHigh;
    Transform m_tfInfoMiddle;
    Text m_textTotal;
    Text m_textHigh;
    Text m_textMiddle;

    /// <summary>
    /// Rule type of the shown box, reported as the purchase item id in OpenCost.
    /// </summary>
    int m_nBoxType;
    /// <summary>
    /// Price computed in ConfirmBox and reported in OpenCost.
    /// </summary>
    double m_lfCost;

    /// <summary>
    /// Chest slot that both server requests target; it is set first in ConfirmBox.
    /// </summary>
    UInt16 m_uSlot;

    public static BoxConfirmPanel Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
        m_tfParent = transform.Find("Frame");
        m_imgBoxIcon = transform.Find("Frame/BoxIcon").GetComponent<Image>();
        m_tfStateChest = transform.Find("StateChest");
        m_tfStateOpening = transform.Find("StateOpening");

        Button btnCostInChest = transform.Find("StateChest/ButtonCost").GetComponent<Button>();
        btnCostInChest.onClick.AddListener(() =>
        {
            OpenCost();
        }
        );
        Button btnUnLockInChest = transform.Find("StateChest/ButtonUnLock").GetComponent<Button>();
        btnUnLockInChest.onClick.AddListener(()=>
        {
            UnLock();
        }
        );
        m_textCostInChest = transform.Find("StateChest/ButtonCost/TextCost").GetComponent<Text>();

        Button btnCostInOening = transform.Find("StateOpening/ButtonCost").GetComponent<Button>();
        btnCostInOening.onClick.AddListener(() =>
        {
            OpenCost();
        }
        );
        m_textCostInOpening = transform.Find("StateOpening/ButtonCost/TextCost").GetComponent<Text>();

        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(()=>
        {
            this.SetEnable(false);
        }
    );

        m_tfInfoTotal = transform.Find("Info/Total");
        m_textTotal = m_tfInfoTotal.FindChild("Text").GetComponent<Text>();
        m_tfInfoHigh = transform.Find("Info/High");
        m_textHigh = m_tfInfoHigh.FindChild("Text").GetComponent<Text>();
        m_tfInfoMiddle = transform.Find("Info/Middle");
        m_textMiddle = m_tfInfoMiddle.FindChild("Text").GetComponent<Text>();
    }

    /// <summary>
    /// 打开宝箱界面
    /// </summary>
    public void ConfirmBox(UInt32 uID, eChestState eState, UInt32 uEndTime, UInt16 uSlot)
    {
        m_uSlot = uSlot;

        SetEnable(true);

        Protobox pb = Singleton<ProtoManager>.instance.ProtoBoxMgr.get((int)uID);
        // The rule is found by the box's type, and the rule's own type is the value stored.
        Protoboxrule pbr = Singleton<ProtoManager>.instance.ProtoBoxRuleTable.get(pb.type);
        m_nBoxType = pbr.type;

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

        // The total counts all three tiers, for example 1 + 2 + 3 = 6, but only the high and
        // middle tiers have their own rows, and a tier with zero is hidden.
        int nTotalCount = pb.high_num + pb.middle_num + pb.low_num;
        m_textTotal.text = nTotalCount.ToString();
        if (pb.high_num > 0)
        {
            m_tfInfoHigh.gameObject.SetActive(true);
            m_textHigh.text = pb.high_num.ToString();
        }
        else
        {
            m_tfInfoHigh.gameObject.SetActive(false);
        }
        if (pb.middle_num > 0)
        {
            m_tfInfoMiddle.gameObject.SetActive(true);
            m_textMiddle.text = pb.middle_num.ToString();
        }
        else
        {
            m_tfInfoMiddle.gameObject.SetActive(false);
        }       

        // The pay-to-open price in the chest layout always uses the box's full duration.
        m_textCostInChest.text = GameDefine.GetCostOfTime(pbr.boxtime).ToString();
        
        if (uEndTime < TimeSynchronization.ServerTime)
        {
            //当宝箱已经开启完成时
            eState = eChestState.eChestState_Chest;
            // Once the end time has passed, the box is handled as a closed chest and priced at its
            // full duration.
            m_textCostInOpening.text = GameDefine.GetCostOfTime(pbr.boxtime).ToString();
            m_lfCost = GameDefine.GetCostOfTime(pbr.boxtime);
        }
        else
        {
            // Otherwise the price covers only the seconds left until uEndTime.
            m_lfCost = GameDefine.GetCostOfTime((int)(uEndTime - TimeSynchronization.ServerTimestamp));
            m_textCostInOpening.text = GameDefine.GetCostOfTime((int)(uEndTime - TimeSynchronization.ServerTimestamp)).ToString();
        }
        if (eState == eChestState.eChestState_Chest)
        {
            // While another chest is already opening, the layout without the unlock button is
            // shown, so only paying is offered.
            if (ChestPanel.Instance().HasOpening())
            {
                m_tfStateChest.gameObject.SetActive(false);
                m_tfStateOpening.gameObject.SetActive(true);
            }
            else
            {
                m_tfStateChest.gameObject.SetActive(true);
                m_tfStateOpening.gameObject.SetActive(false);
            }
        }
        else
        {
            m_tfStateChest.gameObject.SetActive(false);
            m_tfStateOpening.gameObject.SetActive(true);
        }
    }
    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
    }
    

    void OpenCost()
    {
        // The purchase is reported with the box type, quantity 1 and the computed cost, then the
        // server is asked to open the slot immediately.
        ThirdInterFace.Instance().PurChase("开宝箱", m_nBoxType.ToString(), "1", m_lfCost.ToString(), "钻石");
        ServerMsgMgr.Instance().OpenBoxImmediate(m_uSlot);
        this.SetEnable(false);
    }
    void UnLock()
    {
        ServerMsgMgr.Instance().StartUnLockBox(m_uSlot);
        this.SetEnable(false);
    }

}
