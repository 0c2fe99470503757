/*
 * Lucky-draw panel with four fixed reward slots. Pressing the draw button only sends a request.
 * When FeastLotteryMgr raises its result event, OnGetLotteryResult stores the winning slot and
 * item and starts DoLottery. DoLottery bounces a highlight across the slots, stops on the winning
 * slot after a minimum number of frames, then opens the reward popup. The popup's callback re-runs
 * Init, which re-enables the buttons. Other manager events update the draw-count label or force a
 * rebuild. SetEnable clears the manager's notice and chooses between Init and a lighter Refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using msg_class;

//幸运抽奖界面逻辑
public class FeastLotteryPanel : MonoBehaviour
{
    /// <summary>
    /// Awake expects children named UIItem0 to UIItem3 under Area/SelectArea, one for each slot.
    /// </summary>
    const int SelectCounts = 4;
    List<UIItem> m_listSelectItem = new List<UIItem>();
    static FeastLotteryPanel m_instance;
    Text m_textTitle;//标题
    Text m_textTaken;//已领取次数
    Text m_textCost;//消费
    Button m_btnGo;//兑换按钮
    Button m_btnDo;//抽奖按钮
    bool m_bInit = false;
    int m_nCurSelect = 0;
    ShowItem m_si = new ShowItem();
    /// <summary>
    /// A value of -1 means no result yet. It never equals a slot index, so DoLottery cannot stop
    /// until OnGetLotteryResult sets a real index.
    /// </summary>
    int m_nResultIndex = -1;

    public static FeastLotteryPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textTitle = transform.Find("Title/Text").GetComponent<Text>();

        for (int i = 0; i < SelectCounts; i++)
        {
            UIItem uiItem = transform.Find("Area/SelectArea/UIItem" + i).gameObject.AddComponent<UIItem>();
            m_listSelectItem.Add(uiItem);
        }

        m_textTaken = transform.Find("Area/Info/LabelNum").GetComponent<Text>();
        m_btnGo = transform.Find("Area/ButtonGetIt").GetComponent<Button>();
        m_btnGo.onClick.AddListener(() =>
        {
            //跳转充值活动界面
            FeastActivityPanel.Instance().GotoPage(FeastActivityPanel.eCurShowActivity.eCharge);
        });

        m_btnDo = transform.Find("Area/Button").GetComponent<Button>();
        m_btnDo.onClick.AddListener(() =>
        {
            //请求开始幸运抽奖
            TryLottery();
        });

        m_textCost = m_btnDo.transform.Find("LabelCost").GetComponent<Text>();

        FeastLotteryMgr.Instance().m_eventTokenChanged += OnTokenChange;
        FeastLotteryMgr.Instance().m_eventOnGetTryResult += OnGetLotteryResult;
        FeastLotteryMgr.Instance().m_eventForceUpdate += OnForceUpdate;
    }

    void OnDestroy()
    {
        FeastLotteryMgr.Instance().m_eventTokenChanged -= OnTokenChange;
        FeastLotteryMgr.Instance().m_eventOnGetTryResult -= OnGetLotteryResult;
        FeastLotteryMgr.Instance().m_eventForceUpdate -= OnForceUpdate;
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);

        if (bEnable)
        {
            FeastLotteryMgr.Instance().OnNoticed();//消除小红点
            if (!m_bInit)
            {
                Init();
            }
            else
            {
                Refresh();
            }

        }
    }

    void Init()
    {
        DateTime dtStart = GameDefine.ConvertIntDatetime((ulong)FeastLotteryMgr.Instance().StartTime());
        DateTime dtEnd = GameDefine.ConvertIntDatetime((ulong)FeastLotteryMgr.Instance().EndTime());
        string strTile = "活动时间:" + string.Format("{0:d}年{1:d}月{2:d}日{3:d}时至{4:d}月{5:d}日{6:d}时\n活动说明:\n{7:s}",
            dtStart.Year, dtStart.Month, dtStart.Day, dtStart.Hour, dtEnd.Month, dtEnd.Day, dtEnd.Hour, GameDefine.FEASTAVTIVEY_LOTTERY_INFO);
        m_textTitle.text = strTile;

        List<itemdata> listSelectItem = FeastLotteryMgr.Instance().GetSelectItems();

        for (int i = 0; i < listSelectItem.Count; i++)
        {
            // Items past the fourth are ignored. With fewer items, the remaining slots keep
            // whatever they showed before.
            if (i >= SelectCounts) break;

            Protoitem protoitem = ItemsMgr.Instance().GetItemData((int)listSelectItem[i].protoid);
            m_listSelectItem[i].SetItemData(listSelectItem[i].num, protoitem);
            m_listSelectItem[i].SetSelect(false);
        }

        m_textCost.text = FeastLotteryMgr.Instance().GetCostString();
        Refresh();
        m_nCurSelect = 0;
        m_nResultIndex = -1;
        // Set last, after the labels and the stop index have been reset.
        m_bInit = true;
    }

    void Refresh()
    {
        m_textTaken.text = FeastLotteryMgr.Instance().GetTakenCounts().ToString();
        // Refresh also re-enables both buttons, which is how Init ends the lockout that DoLottery
        // starts.
        m_btnDo.interactable = true;
        m_btnGo.interactable = true;
    }

    //开始抽奖 
    void TryLottery()
    {
        ServerMsgMgr.Instance().TryLottery();
    }

    //开始走动 
    IEnumerator DoLottery()
    {
        // Both buttons are locked while the highlight runs, so another draw or a page switch
        // cannot start mid-animation.
        m_btnDo.interactable = false;
        m_btnGo.interactable = false;

        ulong uCounter = 0;

        m_nCurSelect = 0;

        int nDir = 1;
        while (true)
        {
            uCounter++;
            // The highlight moves only on frames that are multiples of LOTTERYPLAYSPEED; with a
            // speed of 5 it steps on frames 5, 10, 15 and so on.
            ulong uRemain = uCounter % GameDefine.LOTTERYPLAYSPEED;//用来控制速度
            if (uRemain == 0)
            {
                // Ping-pong movement: it turns right at slot 0 and left at slot 3, so from 0 the
                // path is 1, 2, 3, 2, 1, 0, 1…
                if (m_nCurSelect == 0)
                    nDir = 1;
                else if (m_nCurSelect == SelectCounts - 1)
                    nDir = -1;

                m_nCurSelect += nDir;

                //根据m_nCurSelect选中当前项
                for (int i = 0; i < SelectCounts; i++)
                {
                    m_listSelectItem[i].SetSelect(i == m_nCurSelect);
                }


                // Stopping needs both a minimum elapsed frame count and the highlight sitting on
                // the result slot, and it is checked only on step frames.
                if (uCounter >= GameDefine.LOTTERYDELAYFRAMES && m_nCurSelect == m_nResultIndex)
                {
                    //匹配到获得项 并且包含了一定的轮循数量 弹出获得窗口
                    List<ShowItem> listData = new List<ShowItem>();
                    listData.Add(m_si);
                    yield return new WaitForSeconds(1);//稍微滞留1秒 显示一下已经选中的对应项 然后弹出框
                    ShowGetitemPanel.Instance().SetReward(listData, () =>
                    {
                        // Init re-reads the slots and count, resets the stop index to -1 and
                        // re-enables the buttons.
                        Init();//弹出回调后重新初始化界面
                    }
                    );
                    break;
                }
            }
            // Yielding 0 waits a single frame, which is what the frame counter above counts.
            yield return 0;
        }

    }

    void OnGetLotteryResult(int nIndex, uint uID, ushort uNum)
    {
        m_nResultIndex = nIndex;
        m_si.nID = (int)uID;
        m_si.nNum = uNum;

        // Each result starts its own coroutine, so the button lockout above is what keeps runs
        // from overlapping.
        StartCoroutine(DoLottery());
    }

    void OnForceUpdate()
    {
        m_bInit = false;
        // When hidden, only the flag is cleared; the next SetEnable(true) then calls Init.
        if (gameObject.activeSelf)
        {
            Init();
        }

    }

    void OnTokenChange(ushort uToken)
    {
        m_textTaken.text = uToken.ToString();
    }
}
