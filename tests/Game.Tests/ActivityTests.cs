using System.Collections.Generic;
using msg_class;
using UnityEngine;
using Xunit;

public class ActivityTests
{
    [Fact]
    public void SignDataMarksTodaysSlotAndWhetherItIsSigned()
    {
        List<itemdata> items = new List<itemdata> { new itemdata(1, 100), new itemdata(2, 5), new itemdata(4, 1) };

        DailySignMgr.Instance().InitData(items, 3, 0);

        Assert.Equal(2, DailySignMgr.Instance().CurDays);
        Assert.Equal(eSignState.eSignState_may, DailySignMgr.Instance().GetCurState());
        Assert.True(DailySignMgr.Instance().NeedNotice());
        Assert.Equal(5, DailySignMgr.Instance().GetListReward()[1].nNum);
    }

    [Fact]
    public void SigningTodayTellsTheSlotAndEndsTheNotice()
    {
        DailySignMgr.Instance().InitData(new List<itemdata>(), 2, 0);
        ushort uSigned = 99;
        DailySignMgr.EventSignStateChange onSign = (eSignState eState, ushort uIndex) => { uSigned = uIndex; };
        DailySignMgr.Instance().m_eventSignStateChange += onSign;

        DailySignMgr.Instance().HaveSign(2);
        DailySignMgr.Instance().m_eventSignStateChange -= onSign;

        Assert.Equal(1, uSigned);
        Assert.Equal(eSignState.eSignState_already, DailySignMgr.Instance().GetCurState());
        Assert.False(DailySignMgr.Instance().NeedNotice());
    }

    [Fact]
    public void ActiveValueAddsEachFinishedQuestOnce()
    {
        new GameObject("ProtoManager").AddComponent<ProtoManager>();
        List<qdata> accepted = new List<qdata>
        {
            new qdata(1, DailyMissonMgr.QUESTSTATE_FINISH, new List<int>()),
            new qdata(2, DailyMissonMgr.QUESTSTATE_FINISH, new List<int>()),
            new qdata(3, 0, new List<int>()),
        };

        DailyMissonMgr.Instance().InitData(new List<int> { 1 }, accepted, new List<int>());

        // quest 表: 1 → 10, 2 → 20; 3 还没完成
        Assert.Equal(30, DailyMissonMgr.Instance().GetActiveValue());
    }

    [Fact]
    public void ActiveRewardIsTakableOnceTheValueIsReached()
    {
        new GameObject("ProtoManager").AddComponent<ProtoManager>();
        List<qdata> accepted = new List<qdata> { new qdata(3, DailyMissonMgr.QUESTSTATE_FINISH, new List<int>()) };
        DailyMissonMgr.Instance().InitData(new List<int>(), accepted, new List<int>());

        // active_reward 表: 1 要 20, 2 要 60; 活跃度 30
        Assert.Equal(eActiveItemState.eActiveItemState_can, DailyMissonMgr.Instance().GetRewardState(1));
        Assert.Equal(eActiveItemState.eActiveItemState_not, DailyMissonMgr.Instance().GetRewardState(2));
        Assert.True(DailyMissonMgr.Instance().NeedNotice());

        DailyMissonMgr.Instance().HaveGetReward(1);

        Assert.Equal(eActiveItemState.eActiveItemState_already, DailyMissonMgr.Instance().GetRewardState(1));
        Assert.False(DailyMissonMgr.Instance().NeedNotice());
    }

    [Fact]
    public void RedDotFollowsItsCheckWhenRegistered()
    {
        Transform tfTag = new GameObject("FocusTag").transform;
        bool bNeed = true;

        uint uID = FocusMgr.Instance().RegisterFocusNotice(tfTag, () => bNeed, FocusType.eFocusType_RedDot);

        Assert.True(tfTag.gameObject.activeSelf);
        FocusMgr.Instance().RemoveFocusNotice(uID);
        bNeed = false;
        FocusMgr.Instance().RegisterFocusNotice(tfTag, () => bNeed, FocusType.eFocusType_RedDot);
        Assert.False(tfTag.gameObject.activeSelf);
    }

    [Fact]
    public void RedPacketNewsKeepsEachIdOnce()
    {
        ExchangeHongBaoNew a = new ExchangeHongBaoNew();
        a.id = 9001;
        ExchangeHongBaoNew b = new ExchangeHongBaoNew();
        b.id = 9002;

        ExchangeHongBaoNewMgr.Instance().SetData(new List<ExchangeHongBaoNew> { a });
        ExchangeHongBaoNewMgr.Instance().SetData(new List<ExchangeHongBaoNew> { a, b });

        Assert.Equal(2, ExchangeHongBaoNewMgr.Instance().GetHBNewsList().FindAll(n => n.id >= 9001).Count);
        Assert.True(ExchangeHongBaoNewMgr.Instance().m_rollMoveToggle);
    }
}
