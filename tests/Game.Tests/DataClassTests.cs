/*
 * Checks ResDownState.IsOk: a file needing no download is ok at once, and one needing a download
 * is ok only after m_bHasDownEnd is set.
 */
using Xunit;

public class DataClassTests
{
    [Fact]
    public void ResFileNotNeedingDownloadIsOk()
    {
        ResDownState state = new ResDownState();
        state.m_bNeedDown = false;

        Assert.True(state.IsOk());
    }

    [Fact]
    public void ResFileNeedingDownloadIsOkOnlyOnceItsDownloadEnds()
    {
        ResDownState state = new ResDownState();
        state.m_bNeedDown = true;
        Assert.False(state.IsOk());

        state.m_bHasDownEnd = true;
        Assert.True(state.IsOk());
    }
}
