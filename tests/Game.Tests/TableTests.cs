/*
 * Loads data tables through a new ProtoManager and checks rows, switches and keys against the
 * shipped data. Also tests how ProtoType parses cell strings into numbers, lists and points, and
 * what it gives for bad input.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TableTests
{
    /// <summary>
    /// Each test makes its own ProtoManager component; adding it also registers the singleton
    /// instance.
    /// </summary>
    private static ProtoManager NewProtoManager()
    {
        return new GameObject("ProtoManager").AddComponent<ProtoManager>();
    }

    [Fact]
    public void TableRowComesFromTheShippedFile()
    {
        ProtoManager pm = NewProtoManager();

        Assert.Same(pm, Singleton<ProtoManager>.instance);
        // Rows are looked up by id; the skin and notice tables use int keys.
        Protoskin skin = pm.ProtoskinMgrTable.get(2);
        Assert.Equal("西瓜", skin.name);
        Assert.Equal(680, skin.price);
        Assert.Equal("注册成功，请重新登录", pm.ProtoNoticeTable.get(6010).content);
        // This table is keyed by short, so the id is cast. itemid and itemnum are parallel lists:
        // item 2 goes with 500 and item 4 with 3.
        Protozhandui_rank rank = pm.ProtoZDRankWardTable.get((short)1);
        Assert.Equal(new List<int> { 2, 4 }, rank.itemid);
        Assert.Equal(new List<int> { 500, 3 }, rank.itemnum);
    }

    [Fact]
    public void UnknownIdGivesNull()
    {
        ProtoManager pm = NewProtoManager();

        // A missing id gives null rather than throwing.
        Assert.Null(pm.ProtoskinMgrTable.get(99999));
        Assert.Null(pm.ProtoGradeTable.get((short)999));
    }

    [Fact]
    public void InitReadsSwitchesAndKeysFromDefaultData()
    {
        ProtoManager pm = NewProtoManager();

        // Init fills keys and switches such as HttpAuthKey, FireHall and the team match costs and
        // times from default data.
        pm.Init();

        Assert.Equal("qqkp_http_auth", pm.HttpAuthKey);
        Assert.True(pm.FireHall);
        Assert.Equal(60, pm.SpecialCost);
        Assert.Equal(180, pm.ZDMatchMaxTime);
        Assert.Equal(2, pm.ZDCreateCostType);
    }

    [Fact]
    public void TypedSkinsAndMaxGrade()
    {
        ProtoManager pm = NewProtoManager();

        // Only skin id 11 has type 2.
        Dictionary<int, Protoskin> spores = pm.GetTypedSkin(2);
        Assert.Equal(new[] { 11 }, spores.Keys);
        // The highest grade in the grade table is 6, returned as a short.
        Assert.Equal((short)6, pm.GetMaxGrade());
    }

    [Fact]
    public void BadNumberReadsAsZero()
    {
        ProtoType pt = new ProtoType();

        // Surrounding spaces are trimmed; text that is not a number or is empty reads as 0, and
        // the same holds for floats.
        Assert.Equal(12, pt.StrTo_Int(" 12 "));
        Assert.Equal(0, pt.StrTo_Int("abc"));
        Assert.Equal(0, pt.StrTo_Int(""));
        Assert.Equal(0f, pt.StrTo_Float("x"));
    }

    [Fact]
    public void ListFormsSplitOnBracketsAndCommas()
    {
        ProtoType pt = new ProtoType();

        // Square brackets are optional, a single value gives a one-item list, and "[]" gives an
        // empty list.
        Assert.Equal(new List<int> { 1, 2, 3 }, pt.StrTo_IntList("[1,2,3]"));
        Assert.Equal(new List<int> { 7 }, pt.StrTo_IntList("7"));
        Assert.Empty(pt.StrTo_IntList("[]"));
        Assert.Equal(new List<short> { 4, 5 }, pt.StrTo_ShortList("[4,5]"));
        Assert.Equal(new List<float> { 1.5f, 2f }, pt.StrTo_FloatList("[1.5,2]"));
        Assert.Equal(new List<string> { "a", "b" }, pt.StrTo_StrList("[a,b]"));
        // Tuple form uses braces instead of brackets.
        Assert.Equal(new List<string> { "a", "b" }, pt.TupleTo_StrList("{a,b}"));
    }

    [Fact]
    public void PointFormsReadTriples()
    {
        ProtoType pt = new ProtoType();

        Vector3 p = pt.StrTo_Point("{1,2,3}");
        Assert.Equal(1f, p.x);
        Assert.Equal(3f, p.z);
        // A point needs all three values; with only two it falls back to Vector3.zero.
        Assert.Equal(Vector3.zero, pt.StrTo_Point("{1,2}"));
        List<Vector3> list = pt.StrTo_PointList("[{1,2,3},{4,5,6}]");
        Assert.Equal(2, list.Count);
        Assert.Equal(5f, list[1].y);
    }
}
