using System.Collections.Generic;
using Xunit;

public class SevenLandTests
{
    [Fact]
    public void EachDayShowsTheServersStateUntilItsRewardIsTaken()
    {
        SevenLandMgr sevenLand = SevenLandMgr.Instance();
        sevenLand.InitData(0, 0, new List<msg_class.sevenland_reward>
        {
            new msg_class.sevenland_reward(1, (short)eSevenLandState.eSevenLandState_pass),
            new msg_class.sevenland_reward(2, (short)eSevenLandState.eSevenLandState_can),
        }, 20);

        sevenLand.HaveGetReward(1);

        Assert.Equal(eSevenLandState.eSevenLandState_already, sevenLand.GetLandState(1));
        Assert.Equal(eSevenLandState.eSevenLandState_can, sevenLand.GetLandState(2));
        Assert.Equal(eSevenLandState.eSevenLandState_not, sevenLand.GetLandState(3));
    }
}
