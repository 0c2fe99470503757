/*
 * Steps the engine frame by frame while TrackAcceleratePlayer moves a new object. The tests check
 * how often the end callback runs, where the object ends up, and that the component turns itself
 * off.
 */
using UnityEngine;
using Xunit;

public class RoomTests
{
    [Fact]
    public void AcceleratingTrackArrivesAtTargetAndCallsBackOnce()
    {
        GameObject go = new GameObject("Spore");
        int nEnd = 0;

        // After 60 steps the object must sit exactly on the target. The callback must have run
        // once, although stepping goes on after it arrives.
        TrackAcceleratePlayer.TrackPosition(go, new Vector3(3f, 4f, 0.5f), 15f, -3.75f, () => { nEnd++; }, 3f, 0f);
        for (int i = 0; i < 60; i++)
        {
            Engine.Step();
        }

        Assert.Equal(1, nEnd);
        Assert.Equal(new Vector3(3f, 4f, 0.5f), go.transform.position);
        Assert.False(go.GetComponent<TrackAcceleratePlayer>().enabled);
        Object.Destroy(go);
        Engine.Step();
    }

    [Fact]
    public void AcceleratingTrackStopsAtTargetWhenItsTimeIsUp()
    {
        GameObject go = new GameObject("Ball");
        int nEnd = 0;

        // For the first 10 steps the ball is still below x=1, nowhere near x=100. Within the next
        // 10 steps the 0.5f time runs out, and the ball is put exactly on the target with one
        // callback.
        TrackAcceleratePlayer.TrackPosition(go, new Vector3(100f, 0f, 0f), 1f, 0f, () => { nEnd++; }, 0.5f, 0f);
        for (int i = 0; i < 10; i++)
        {
            Engine.Step();
        }
        Assert.Equal(0, nEnd);
        Assert.True(go.transform.position.x < 1f);

        for (int i = 0; i < 10; i++)
        {
            Engine.Step();
        }
        Assert.Equal(1, nEnd);
        Assert.Equal(new Vector3(100f, 0f, 0f), go.transform.position);
        Object.Destroy(go);
        Engine.Step();
    }
}
