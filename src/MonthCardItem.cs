/*
 * Drives one membership-card tile. Awake caches the tile's widgets, hides the recharge button and
 * the remaining-time label, and makes the card image clickable. RefreshUI stores the charge id and
 * fills the price and gift texts from the charge table, while RefreshData uses the server's card
 * record to set the reward button and the remaining days and reports the reward state to
 * MonthCardMgr. The buy, recharge and reward clicks all send the stored charge id, so RefreshUI
 * must run before any of them.
 */
using UnityEngine;
using UnityEngine.UI;
using Protocol;
using LuaInterface;
using System;


public class MonthCardItem : MonoBehaviour
{
    private Image m_imgMonthCard;
    private Image m_imgDoubleMonthCard;
    private Button m_btnBuyCard;
    private Button m_btnRecharge;
    private Button m_btnGetReward;
    private Text m_textBtnReward;
    private Text m_textTag;    //详情
    private Text m_textIntroduce;
    private Text m_textRemainingTime;
    private Text m_textPrice;
    private Text m_textGive;
    private Text m_textGet;

    private Transform m_tfNotice;

    private string m_reMainingTime = string.Empty;

    int m_chargeId;

    private bool m_isChargeOk = true;

    void Awake()
    {
        m_btnBuyCard = transform.Find("BtnBuyCard").GetComponent<Button>();
        m_btnBuyCard.onClick.AddListener(() =>
        {
            BuyCard();
        });

        m_btnRecharge = transform.Find("BtnRecharge").GetComponent<Button>();
        m_btnRecharge.onClick.AddListener(() =>
        {
            Recharge();
        });
        m_btnRecharge.gameObject.SetActive(false);

        m_btnGetReward = transform.Find("BtnGetReward").GetComponent<Button>();
        m_btnGetReward.onClick.AddListener(() =>
        {
            GetReWard();
        });
        // The reward button stays disabled until RefreshData or ShowBtnGetReward reports that the
        // reward can be claimed.
        m_btnGetReward.interactable = false;

        m_textBtnReward = transform.Find("BtnGetReward/Text").GetComponent<Text>();

        m_tfNotice = transform.Find("BtnGetReward/focusnotice");
        m_tfNotice.gameObject.SetActive(false);

        m_imgMonthCard = transform.Find("Image").GetComponent<Image>();
        // Adding a Button at runtime makes the card image a second route to Recharge.
        m_imgMonthCard.gameObject.AddComponent<Button>().onClick.AddListener(() =>
        {
            Recharge();
        });

        m_imgMonthCard.gameObject.AddComponent<AutoSoundButton>();

        m_textIntroduce = transform.Find("Introduce").GetComponent<Text>();
        m_textRemainingTime = transform.Find("RemainingTime").GetComponent<Text>();
        m_textRemainingTime.gameObject.SetActive(false);

        m_textPrice = transform.Find("Image/Price/Text").GetComponent<Text>();
        m_textGive = transform.Find("Image/Give").GetComponent<Text>();
        m_textGet = transform.Find("Image/Get").GetComponent<Text>();
    }

    public void RefreshData(MonthCardData mcd)
    {

        DateTime endTime = ConverIntDataTime(mcd.endTime);
        DateTime nowTime = DateTime.Now;
        DateTime nowDay = DateTime.Today;
        DateTime rewardTime = ConverIntDataTime(mcd.rewardTime);

        // ts is measured from now, and ts.Days drops the partial day: 2 days 23 hours left shows
        // as 2.
        TimeSpan ts = endTime - nowTime;

        // An endTime of 0 counts as no card; otherwise the card is active up to and including its
        // end instant.
        if (mcd.endTime != 0 && nowTime <= endTime)
        {
            // The reward can be claimed only when the last reward time falls on a different local
            // calendar date from today, compared by year, month and day.
            if (rewardTime.Year == nowDay.Year && rewardTime.Month == nowDay.Month && rewardTime.Day == nowDay.Day)
            {
                ShowBtnGetReward((int)mcd.chargeId, false);
                MonthCardMgr.Instance.GetRewardState((int)mcd.chargeId, false);
            }
            else
            {
                ShowBtnGetReward((int)mcd.chargeId, true);
                MonthCardMgr.Instance.GetRewardState((int)mcd.chargeId, true);
            }
        }
        else
        {
            // A missing or expired card resets the account's month-card state to 0 and disables
            // the reward button.
            AccountInfoMgr.Instance().MonthCardState = 0;
            ShowBtnGetReward((int)mcd.chargeId, false);
            MonthCardMgr.Instance.GetRewardState((int)mcd.chargeId, false);
        }

        // 会员月卡天数显示
        m_textRemainingTime.gameObject.SetActive(true);
        // Only charge ids 7 and 8 show a remaining-days label; any other id hides it.
        if (mcd.chargeId == 7)
        {
            m_textRemainingTime.text = "萌新卡剩余：" + ts.Days + "天";
        }
        else if (mcd.chargeId == 8)
        {
            m_textRemainingTime.text = "超星卡剩余：" + ts.Days + "天";
        }
        else
        {
            m_textRemainingTime.gameObject.SetActive(false);
        }
    }

    public void RefreshUI(int chargeID)
    {
        m_chargeId = chargeID;

        Protocharge charge = Singleton<ProtoManager>.instance.ProtoChargeTable.get(chargeID);

        // A missing charge entry logs an error and leaves the texts unchanged, but m_chargeId has
        // already been updated.
        if (charge == null)
        {
            Debug.LogError("Can not find ChargedId Info ID = " + chargeID);
            return;
        }

        m_textPrice.text = "¥" + charge.sell_rmb;
        m_textGive.text = charge.gift_gold.ToString();
        m_textGet.text = charge.reward.ToString();
    }

    // 显示月卡领取的按钮
    public void ShowBtnGetReward(int chargeId, bool isChargeOk)
    {
        // true enables the button and shows its notice marker; false disables the button, relabels
        // it and hides the marker.
        if (isChargeOk == true)
        {
            m_textBtnReward.text = "领取";
            m_btnGetReward.interactable = true;
            m_tfNotice.gameObject.SetActive(true);
        }
        else
        {
            m_textBtnReward.text = "已领取";
            m_btnGetReward.interactable = false;
            m_tfNotice.gameObject.SetActive(false);
        }
    }
    // 是否可以购买月卡（购买按钮和充值按钮的选择显示）
    public void ShowBuyOrReCharge(bool showRecharge)
    {
        if (showRecharge == false)
        {
            m_btnBuyCard.gameObject.SetActive(true);
            m_btnRecharge.gameObject.SetActive(false);
        }
        else
        {
            m_btnBuyCard.gameObject.SetActive(false);
            m_btnRecharge.gameObject.SetActive(true);
        }
    }

    // 购买
    private void BuyCard()
    {
        // Outside a self package, the payment type is first set from the channel's pay type and
        // then an order id is requested; both branches send the same request.
        if (ThirdInterFace.Instance().SelfPackage == false)
        {
            AccountInfoMgr.Instance().PaymentType = GameDefine.GetChannelPayType(ThirdInterFace.Instance().GetChannelID());
            ServerMsgMgr.Instance().RequestOrderID((ushort)m_chargeId);
        }
        else
        {
            ServerMsgMgr.Instance().RequestOrderID((ushort)m_chargeId);
        }
    }

    // 会员礼包充值
    private void Recharge()
    {
        if (ThirdInterFace.Instance().SelfPackage == false)
        {
            AccountInfoMgr.Instance().PaymentType = GameDefine.GetChannelPayType(ThirdInterFace.Instance().GetChannelID());

            ServerMsgMgr.Instance().RequestOrderID((ushort)m_chargeId);
        }
        else
        {
            ServerMsgMgr.Instance().RequestOrderID((ushort)m_chargeId);
        }
    }

    private void GetReWard()
    {
        // The id is cast to ushort, so it must fit in 16 bits.
        ServerMsgMgr.Instance().SendMonthCardReward((ushort)m_chargeId);
    }

    // 时间格式转化
    private DateTime ConverIntDataTime(uint d)
    {
        DateTime time = DateTime.MinValue;
        // Treats d as seconds since the Unix epoch: the epoch is shifted to local time and d
        // seconds are added, so d = 86400 gives midnight UTC on 2 January 1970, expressed in local
        // time.
        time = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0)).AddSeconds(d);
        return time;
    }
}
