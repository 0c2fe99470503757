/*
 * Drives a recharge-reward popup. Opening the panel sends a charge-data request, and the panel
 * reacts to two events from TTGoodGiftMgr. RefreshChargeData fills the reward slots, the progress
 * text and the buttons, then starts a one-second countdown. RefreshGetDDayReward updates only the
 * button state after a claim. The stored progress and target decide whether the charge button or
 * the claim button shows, and that choice also sets the flag returned by NeedShowRedDot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TTGoodGiftPanel : UIPanel
{
    #region Param Define
    private static TTGoodGiftPanel m_instance;

    private Text m_textTime;
    private Text m_textTotalCharge ;
    private Text m_textChargeProgress;
    private Button m_btnClose;
    private Button m_btnExplain;
    private Button m_btnCharge;
    private Button m_btnGet;
    private Text m_textHadGet;
    private List<msg_class.itemdata> m_rewardItemList = new List<msg_class.itemdata>();

    private Transform m_tfParentWards;   
    private GameObject m_gWardItem;

    private ushort m_uChargeProgress;
    private ushort m_uChargeTarget;
    private ulong m_cutTime;

    List<UIItem> m_listItem = new List<UIItem>();

    private ushort m_uIsReward;
    private bool  m_bIsGetWard;
    private bool m_bShowRedDot;
    #endregion

    #region Unity Function
    /// <summary>
    /// Returns the panel set by the most recent Awake, or null until one has run.
    /// </summary>
    public static TTGoodGiftPanel Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        m_instance = this;

        m_btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        m_btnClose.onClick.AddListener(Close);

        m_btnExplain = transform.Find("ButtonExplain").GetComponent<Button>();
        m_btnExplain.onClick.AddListener(Explain);

        m_textTime = transform.Find("Time").GetComponent<Text>();
        m_textTotalCharge = transform.Find("ChargeReward/ChargeTotal").GetComponent<Text>();
        m_textChargeProgress = transform.Find("ChargeReward/Text").GetComponent<Text>();

        m_btnCharge = transform.Find("ButtonCharge").GetComponent<Button>();
        m_btnCharge.onClick.AddListener(Charge);

        m_btnGet = transform.Find("ButtonGet").GetComponent<Button>();
        m_btnGet.onClick.AddListener(GetWard);

        m_textHadGet = transform.Find("ButtonGet/Text").GetComponent<Text>();

        m_tfParentWards = transform.Find("ChargeReward/Rewards");
        // The first child of Rewards is used only as a template and stays hidden.
        m_gWardItem = m_tfParentWards.GetChild(0).gameObject;
        m_gWardItem.gameObject.SetActive(false);

        // Only six reward slots, named UIItem0 to UIItem5, are prepared, so RefreshWardItem can
        // show at most six items.
        for (int i = 0; i < 6; ++i)
        {
            Transform tfNode = transform.Find("ChargeReward/Rewards/UIItem" + i); ;
            UIItem uiItem = tfNode.gameObject.AddComponent<UIItem>();
            m_listItem.Add(uiItem);
            tfNode.gameObject.SetActive(false);
        }

        // These subscriptions are removed in OnDestroy, so the manager does not call back into a
        // destroyed panel.
        TTGoodGiftMgr.Instance().m_eventDDayCharge += RefreshChargeData;  
        TTGoodGiftMgr.Instance().m_eventDDayGetReward += RefreshGetDDayReward;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (bEnable)
        {
            // Only sends the request; the reply reaches the panel later through m_eventDDayCharge.
            RequestDDayCharge();
            AccountInfoMgr.Instance().FirstLoginTime = string.Empty;
        }
    }

    private void OnDestroy()
    {
        TTGoodGiftMgr.Instance().m_eventDDayCharge -= RefreshChargeData;
        TTGoodGiftMgr.Instance().m_eventDDayGetReward -= RefreshGetDDayReward;
    }
    #endregion

    #region Client Function
    private void Init()
    {
        // The coroutine is stopped by name, which works because StartCutTime starts it by the same
        // string.
        StopCoroutine("CutDown");
        // Runs with the previous progress and target, so 2 only reaches the fallback branch
        // (charge button, no red dot) when that target was already met; the real state is applied
        // after the new values are stored.
        RefreshButtonState(2);
        m_textChargeProgress.text = string.Empty;
        m_textTime.text = string.Empty;
        m_textTotalCharge.text = string.Empty;
        m_cutTime = 0;
    }

    private void RequestDDayCharge()
    {       
        ServerMsgMgr.Instance().DDayCharge();
    }

    private void RefreshChargeData(DDayChargeData data)
    {
        if (data == null)
        {
            return;
        }

        m_uIsReward = data.IsReward;

        // Slots and texts are reset only while the panel is active; otherwise only progress,
        // target and buttons are updated.
        if (SelfIsActive())
        {
            Init();
            RefreshWardItem(data.listItems);
        }

        m_uChargeProgress = data.DayChargeGold;
        m_uChargeTarget = data.ProtoDayChargeGold;

        RefreshChargeAmount(data.DayChargeGold, data.ProtoDayChargeGold);
        RefreshButtonState(data.IsReward);

        m_cutTime = data.TimeSpan;
        // StartCutTime does nothing while the panel is inactive, so a reply that arrives then
        // leaves no countdown running.
        StartCutTime(m_cutTime);
    }

    private void RefreshGetDDayReward(ushort isReward)
    {
        m_uIsReward = isReward;
        RefreshButtonState(isReward);
    } 

    private void RefreshButtonState(ushort isReward)
    {
        // Example: progress 30 with target 50 shows the charge button whatever isReward holds.
        if (m_uChargeProgress < m_uChargeTarget)
        {
            m_btnCharge.gameObject.SetActive(true);
            m_btnGet.gameObject.SetActive(false);
            m_bShowRedDot = false;
        }
        else
        {
            // 0 means claimable, 1 means already claimed, and any other value falls back to the
            // charge button.
            if (isReward == 0)
            {
                m_textHadGet.text = "领 取";
                m_btnCharge.gameObject.SetActive(false);
                m_btnGet.gameObject.SetActive(true);
                m_btnGet.interactable = true;
                m_bShowRedDot = true;
            }
            else if (isReward == 1)
            {
                m_textHadGet.text = "已领取";
                m_btnCharge.gameObject.SetActive(false);
                m_btnGet.gameObject.SetActive(true);
                m_btnGet.interactable = false;
                m_bShowRedDot = false;
                
            }

            else
            {
                m_btnCharge.gameObject.SetActive(true);
                m_btnGet.gameObject.SetActive(false);
                m_bShowRedDot = false;
            }          
        }       
    }

    private void StartCutTime(ulong timeSpan)
    {
        if (gameObject.activeSelf)
        {
            StartCoroutine("CutDown",timeSpan);
        }                 
    }

    private void Explain()
    {
        TipPanel.Instance().SetTipInfo(18);
    }

    private void Charge()
    {
        BuyGoldPanel.Instance().SetEnable(true);
    }

    private void GetWard()
    {
        ServerMsgMgr.Instance().DDayReward();
    }

    private void RefreshWardItem(List<msg_class.itemdata> itemList)
    {
        m_rewardItemList = itemList;

        for (int i = 0; i < m_listItem.Count; ++i)
        {
            m_listItem[i].gameObject.SetActive(false);
        }

        // All slots are hidden first, then the first itemList.Count slots are filled in order.
        for (int i = 0; i < itemList.Count; ++i)
        {
             m_listItem[i].gameObject.SetActive(true);
            Protoitem proItem = ItemsMgr.Instance().GetItemData((int)itemList[i].protoid);
            m_listItem[i].SetItemData(itemList[i].num, proItem);
        }       
    }

    private void RefreshChargeAmount(ushort dayChargeGold,ushort protoChargeGold)
    {
        m_textTotalCharge.text = "累积充值<color=#EA3737FF> " + protoChargeGold + "元</color>  即可获得";

        // The shown progress is capped at the target: 80 charged against 50 shows "( 50 / 50 )",
        // and 30 shows "( 30 / 50 )".
        ushort lastTime = 0;
        if (dayChargeGold >= protoChargeGold)
        {
            lastTime = protoChargeGold;
            m_bIsGetWard = true;
        }
        else
        {
            lastTime = dayChargeGold;
            m_bIsGetWard = false;
        }

        m_textChargeProgress.text = "( " + lastTime + " / " + protoChargeGold + " )";
    }

    private void Close()
    {
        SetEnable(false);
    }

    private IEnumerator CutDown(ulong time)
    {
        // The value is decremented before it is shown, so a start of 3 displays 2, 1 and 0, one
        // second apart, and then the coroutine ends.
        while(time > 0)
        {
            time--;

            m_textTime.text = "刷新倒计时：  " + SecondToTimeData(time);

            yield return new WaitForSeconds(1f);
        }
    }

    private void LoadIconRes(Image iconImage, int resIconId)
    {
        Protoitem proItem = Singleton<ProtoManager>.instance.ProtoItemTable.get(resIconId) as Protoitem;
        if(proItem != null)
        {
            // The icon loads asynchronously. The image is activated right away and gets its sprite
            // only when the callback runs with a Texture2D. Nothing happens if the item id has no
            // proto entry.
            ResLoadMgr.Instance().LoadRes(proItem.icon, BundleResType.BundleResType_Icon, (BundleRes br) =>
            {
                Texture2D tex = br.m_resObj as Texture2D;
                if (tex == null)
                    return;

                iconImage.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                return;
            });
            iconImage.gameObject.SetActive(true);
        }      
    }

    public bool NeedShowRedDot()
    {
        return m_bShowRedDot;
    }

    private string SecondToTimeData(ulong seconds)
    {
        //设置一个初始参考对象
        DateTime dtNow = new DateTime(1970, 1, 1);
        //把总计的秒数加上去
        dtNow = dtNow.AddSeconds(seconds);
        // Only the time of day is formatted: 3725 gives "01 : 02 : 05", and 90000 wraps to "01 :
        // 00 : 00" because the day is dropped.
        return dtNow.ToString("HH : mm : ss");
    }

    private bool SelfIsActive()
    {
        // Checks activeSelf, so a panel whose parent is inactive still counts as active.
        return gameObject.activeSelf;
    }
    #endregion
}
