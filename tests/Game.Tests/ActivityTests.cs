/*
 * Unit tests of two managers fed directly with message data, with no scene flow.
 */
using System.Collections.Generic;
using msg_class;
using UnityEngine;
using Xunit;

public class ActivityTests
{
    [Fact]
    public void ActiveValueAddsEachFinishedQuestOnce()
    {
        // A ProtoManager component is put in the scene before the managers run.
        new GameObject("ProtoManager").AddComponent<ProtoManager>();
        List<qdata> accepted = new List<qdata>
        {
            new qdata(1, DailyMissonMgr.QUESTSTATE_FINISH, new List<int>()),
            new qdata(2, DailyMissonMgr.QUESTSTATE_FINISH, new List<int>()),
            new qdata(3, 0, new List<int>()),
        };

        // Quest 1 is in the first list and is also a finished accepted quest. The expected 30 (10
        // + 20) holds only if it is counted once; counting it twice would give 40.
        DailyMissonMgr.Instance().InitData(new List<int> { 1 }, accepted, new List<int>());

        // quest 表: 1 → 10, 2 → 20; 3 还没完成
        Assert.Equal(30, DailyMissonMgr.Instance().GetActiveValue());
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

        // The manager is a shared instance, so only ids from 9001 up are counted; a, sent twice,
        // must appear only once.
        Assert.Equal(2, ExchangeHongBaoNewMgr.Instance().GetHBNewsList().FindAll(n => n.id >= 9001).Count);
        Assert.True(ExchangeHongBaoNewMgr.Instance().m_rollMoveToggle);
    }
}
