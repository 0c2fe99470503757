/*
 * Builds a UIRoot with two child panels by hand to check that UIMgr.InitRes hides them and
 * CloseAllUI hides a panel that was opened.
 */
using UnityEngine;
using Xunit;

public class UITests
{
    [Fact]
    public void PanelsStartHiddenAndLogOutClosesTheOnesOpened()
    {
        GameObject root = new GameObject("UIRoot");
        UIMgr uiMgr = root.AddComponent<UIMgr>();
        UIPanel login = new GameObject("LoginPanel").AddComponent<UIPanel>();
        login.transform.SetParent(root.transform);
        UIPanel hall = new GameObject("HallPanel").AddComponent<UIPanel>();
        hall.transform.SetParent(root.transform);

        // Both panels start active as new GameObjects; InitRes finds them under the root and hides
        // them.
        uiMgr.InitRes();
        Assert.False(login.gameObject.activeSelf);
        Assert.False(hall.gameObject.activeSelf);

        hall.SetEnable(true);
        uiMgr.CloseAllUI();
        Assert.False(hall.gameObject.activeSelf);

        // The root is destroyed and one step is run, so the objects are gone before other tests
        // run.
        Object.Destroy(root);
        Engine.Step();
    }
}
