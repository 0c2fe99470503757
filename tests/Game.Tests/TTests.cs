/*
 * Checks UI notices in a hall session: the queued bulletins, a toast made from a server notice,
 * and the explain tip on the gift panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TTests
{
    [Fact]
    public void T1_ReadNotices()
    {
        // 免费宝箱还在冷却: 服务器以提示回答
        using (Play play = Play.ToHall("{\"special_box_c2s\":[{\"msg\":\"notice_s2c\",\"fields\":{\"notice\":5005}}]}"))
        {
            // 进大厅时的公告, 一张接一张
            Assert.True(play.Shown("UIRoot/BulletinPanel"));
            // Two bulletins are queued: the panel reopens after the first close and stays hidden
            // after the second. Two frames after each close let the next one show.
            play.Click("UIRoot/BulletinPanel/ButtonClose");
            play.Frames(2);
            Assert.True(play.Shown("UIRoot/BulletinPanel"));
            play.Click("UIRoot/BulletinPanel/ButtonClose");
            play.Frames(2);
            Assert.False(play.Shown("UIRoot/BulletinPanel"));

            play.Click("UIRoot/HallPanel/MainPanel/ButtonChest");
            play.Click("UIRoot/ChestPanel/one/ButtonFree");
            play.Recv("special_box_c2s");
            // Toasts are made as children of the UI camera object.
            Transform toasts = play.Find("UIRoot/UICamera").transform;
            // Waits until the first Notice clone appears; two more frames pass before counting, so
            // any extra toasts would also be caught.
            Assert.True(play.StepUntil(() => toasts.Find("Notice(Clone)") != null));
            play.Frames(2);
            List<string> shown = new List<string>();
            for (int i = 0; i < toasts.childCount; i++)
            {
                shown.Add(toasts.GetChild(i).Find("Text").GetComponent<UnityEngine.UI.Text>().text);
            }
            // Exactly one toast, with the text for notice 5005 that the server sent back.
            Assert.Equal(new List<string> { "免费宝箱还在冷却中" }, shown);

            // 说明按钮
            play.Click("UIRoot/HallPanel/MainPanel/ButtonGift");
            // The explain button opens the shared tip panel filled with the gift panel's title and
            // text.
            play.Click("UIRoot/TTGoodGiftPanel/ButtonExplain");
            Assert.True(play.Shown("UIRoot/TipPanel"));
            Assert.Equal("每日充值", play.Text("UIRoot/TipPanel/Title"));
            Assert.Equal("每天充值达到目标即可领取礼包", play.Text("UIRoot/TipPanel/ScrollView/Viewport/Content/TipInfo"));
        }
    }
}
