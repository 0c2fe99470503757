/*
 * Exercises two widgets without a full UI session. PressButton is driven by pointer events and
 * engine steps, and SurePanel by its OK and Cancel buttons, checking the callback count and that
 * the panel closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Xunit;

public class UIWidgetTests
{
    [Fact]
    public void PressButtonTriggersOnPressAndRepeatsWhileHeld()
    {
        GameObject go = new GameObject("Spit");
        PressButton pb = go.AddComponent<PressButton>();
        // Repeat interval of 0.09 for held presses.
        pb.OneceActionTime = 0.09f;
        int nTrigger = 0;
        pb.onTrigger.AddListener(() => { nTrigger++; });

        pb.OnPointerDown(new PointerEventData());
        // Pressing triggers once at once, before any frame runs.
        Assert.Equal(1, nTrigger);
        for (int i = 0; i < 30; i++)
        {
            Engine.Step();
        }
        // The 30 held steps add 11 repeats to the first trigger.
        Assert.Equal(12, nTrigger);

        pb.OnPointerUp(new PointerEventData());
        for (int i = 0; i < 30; i++)
        {
            Engine.Step();
        }
        // After release, 30 more steps add nothing.
        Assert.Equal(12, nTrigger);
        Object.Destroy(go);
        Engine.Step();
    }

    [Fact]
    public void SurePanelShowsTheNoticeAndRunsTheCallBackOnOK()
    {
        // A ProtoManager comes first because the panel's text for notice id 102 is expected to
        // match a table string.
        new GameObject("ProtoManager").AddComponent<ProtoManager>();
        SurePanel panel = new GameObject("SurePanel").AddComponent<SurePanel>();
        int nCalled = 0;

        panel.SetInfo(102, () => { nCalled++; });
        panel.SetEnable(true);
        Assert.Equal("金币不足", panel.transform.Find("Text").GetComponent<Text>().text);
        // OK runs the callback once and hides the panel.
        panel.transform.Find("ButtonOK").GetComponent<Button>().OnPointerClick(new PointerEventData());

        Assert.Equal(1, nCalled);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void SurePanelCancelClosesWithoutTheCallBack()
    {
        new GameObject("ProtoManager").AddComponent<ProtoManager>();
        SurePanel panel = new GameObject("SurePanel").AddComponent<SurePanel>();
        int nCalled = 0;

        panel.SetInfo(102, () => { nCalled++; });
        panel.SetEnable(true);
        // Cancel hides the panel without running the callback.
        panel.transform.Find("ButtonCancel").GetComponent<Button>().OnPointerClick(new PointerEventData());

        Assert.Equal(0, nCalled);
        Assert.False(panel.gameObject.activeSelf);
    }
}
