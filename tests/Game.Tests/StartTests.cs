using Xunit;

public class StartTests
{
    [Fact]
    public void GuestGoesFromTheStartThroughLoginAndGuideToTheHall()
    {
        using (Play play = Play.ToHall())
        {
            Assert.Contains("(0,", play.Recv("role_login_c2s"));
            play.Recv("role_join_game_c2s");
            Assert.Equal(10001UL, AccountInfoMgr.Instance().PlayerID);
            Assert.Equal("游客10001", AccountInfoMgr.Instance().Name);
            Assert.True(play.Shown("UIRoot/HallPanel/MainPanel/ButtonRank"));
        }
    }

    [Fact]
    public void TheHallsRankEntryOpensTheRankPanel()
    {
        using (Play play = Play.ToHall())
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonRank");
            Assert.True(play.Shown("UIRoot/RankPanel"));
        }
    }
}
