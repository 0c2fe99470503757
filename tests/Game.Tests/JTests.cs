using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JTests
{
    private const string SPACE = "UIRoot/AccountInfoPanel/one/";
    private const string PHOTO = SPACE + "PersonPhoto(Clone)/";

    // 2x2 的 PNG, 放进相册的图片
    private const string PNG = "iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEUlEQVR4nGP4z8AARGDiPwMAHfAD/aAzCYkAAAAASUVORK5CYII=";

    private static int Rows(Play play, string path, string row)
    {
        Transform list = play.Find(path).transform;
        int n = 0;
        for (int i = 0; i < list.childCount; i++)
        {
            n += list.GetChild(i).gameObject.name == row && list.GetChild(i).gameObject.activeSelf ? 1 : 0;
        }
        return n;
    }

    private static int Photos(Play play)
    {
        return Rows(play, PHOTO + "ScrollList/Viewport/Content", "Photo(Clone)");
    }

    [Fact]
    public void J5_Photos()
    {
        string album = Path.Combine(AppContext.BaseDirectory, "album.png");
        File.WriteAllBytes(album, Convert.FromBase64String(PNG));
        try
        {
            using (Play play = Play.ToHall(@"{
                ""view_picture_c2s"": [{""msg"": ""view_picture_s2c"", ""fields"": {""viewroleid"": ""$viewroleid"", ""picts"": [
                    {""name"": ""10001_1765000000.png"", ""state"": 0}, {""name"": ""10001_1765100000.png"", ""state"": 1}]}}],
                ""add_picture_c2s"": [{""msg"": ""add_picture_s2c"", ""fields"": {""pict"": {""name"": ""$name"", ""state"": 1}}}],
                ""del_picture_c2s"": [{""msg"": ""del_picture_s2c"", ""fields"": {}}]}"))
            {
                play.Click("UIRoot/HallPanel/MainPanel/ButtonPerson");
                play.Click(SPACE + "Select/TogglePhoto");
                Assert.EndsWith(",10001,)", play.Recv("view_picture_c2s"));
                Assert.True(play.StepUntil(() => Photos(play) == 2));

                // 相册里没有图片: 选图取消, 什么也不变
                Environment.SetEnvironmentVariable(Phone.AlbumSetting, null);
                play.Click(PHOTO + "ScrollList/Viewport/Content/AddPhoto");
                play.Frames(30);
                Assert.False(play.Received("add_picture_c2s"));
                Assert.True(play.StepUntil(() => Photos(play) == 2));

                Environment.SetEnvironmentVariable(Phone.AlbumSetting, album);
                play.Click(PHOTO + "ScrollList/Viewport/Content/AddPhoto");
                string add = play.Recv("add_picture_c2s");
                string name = add.Substring(add.LastIndexOf("),") + 2).TrimEnd(',', ')');
                Assert.StartsWith("10001_", name);
                Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "upload", name)));
                Assert.True(play.StepUntil(() => Photos(play) == 3));

                play.Click(PHOTO + "ScrollImage/DeletePhoto");
                Assert.EndsWith("," + name + ",0,)", play.Recv("del_picture_c2s"));
                Assert.True(play.StepUntil(() => Photos(play) == 2));

                // 自定义头像走同一条路, 传完设置头像 (自定义头像 ID 255)
                play.Click(SPACE + "PersonInfoPanel(Clone)/HeadContainer");
                play.Click("UIRoot/SelectHeadIconPanel/ButtonPhoto");
                Assert.EndsWith(",255,)", play.Recv("set_icon_c2s"));
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable(Phone.AlbumSetting, null);
        }
    }
}
