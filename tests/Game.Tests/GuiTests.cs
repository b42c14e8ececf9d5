using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The lists the screens hold, driven through the wrappers the screens build them with.
/// </summary>
public class GuiTests : IDisposable
{
    readonly string mDir;

    public GuiTests()
    {
        mDir = Path.Combine(Path.GetTempPath(), "gui-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(mDir);
        EngineHost.Configure(mDir, mDir);
    }

    public void Dispose()
    {
        Directory.Delete(mDir, true);
    }

    class Row : MonoBehaviour
    {
        public object data;
    }

    static GameObject RowTemplate()
    {
        GameObject template = new GameObject("row");
        template.AddComponent<Row>();
        template.SetActive(false);
        return template;
    }

    static List<object> Numbers(int count)
    {
        List<object> list = new List<object>();
        for (int i = 0; i < count; ++i)
        {
            list.Add(i);
        }
        return list;
    }

    static List<object> Shown(Component list)
    {
        List<object> shown = new List<object>();
        foreach (Row row in list.GetComponentsInChildren<Row>())
        {
            shown.Add(row.data);
        }
        shown.Sort();
        return shown;
    }

    /// <summary>
    /// A list clipped by its panel to 250 with rows of 100.
    /// </summary>
    static ListViewWrapper ClippedList(out ListView list)
    {
        list = new GameObject("list").AddComponent<ListView>();
        UIPanel panel = list.gameObject.AddComponent<UIPanel>();
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.baseClipRegion = new Vector4(0, 0, 400, 250);
        ListViewWrapper wrapper = new ListViewWrapper(list, RowTemplate(), 100);
        wrapper.SetDataFunc((go, data) => go.GetComponent<Row>().data = data);
        wrapper.DataList = Numbers(10);
        return wrapper;
    }

    [Fact]
    public void AListHoldsRowsOnlyForWhatItsPanelShowsAndReusesThemWhenScrolled()
    {
        ListView list;
        ClippedList(out list);
        Assert.Equal(new object[] { 0, 1, 2 }, Shown(list));
        Row second = Array.Find(list.GetComponentsInChildren<Row>(), r => 1.Equals(r.data));
        Assert.Equal(new Vector3(0, -100, 0), second.transform.localPosition);

        list.SendMessage("OnDrag", new Vector2(0, 450));
        Assert.Equal(new object[] { 4, 5, 6 }, Shown(list));
        Assert.Equal(3, list.GetComponentsInChildren<Row>(true).Length);

        // Past the end, the list stops at its last rows.
        list.SendMessage("OnDrag", new Vector2(0, 5000));
        Assert.Equal(new object[] { 7, 8, 9 }, Shown(list));
    }

    [Fact]
    public void ReleasingADragAtTheBottomOfTheListAsksForMoreOnlyThere()
    {
        ListView list;
        ListViewWrapper wrapper = ClippedList(out list);
        int asked = 0;
        wrapper.DragEndFromBottom = () => ++asked;

        list.SendMessage("OnDrag", new Vector2(0, 300));
        list.SendMessage("OnPress", false);
        Assert.Equal(0, asked);

        list.SendMessage("OnDrag", new Vector2(0, 900));
        list.SendMessage("OnPress", false);
        Assert.Equal(1, asked);

        // A tap without a drag is no release of a drag.
        list.SendMessage("OnPress", true);
        list.SendMessage("OnPress", false);
        Assert.Equal(1, asked);
    }

    [Fact]
    public void NewDataEmptiesTheListAndTakesItBackToTheTop()
    {
        ListView list;
        ListViewWrapper wrapper = ClippedList(out list);
        list.SendMessage("OnDrag", new Vector2(0, 450));

        wrapper.DataArray = new object[] { "a", "b" };

        Assert.Equal(new object[] { "a", "b" }, Shown(list));
        Row first = Array.Find(list.GetComponentsInChildren<Row>(), r => "a".Equals(r.data));
        Assert.Equal(Vector3.zero, first.transform.localPosition);
    }

    [Fact]
    public void AGridLaysItsCellsOutInColumnsAndTakesBackTheCellsOfOldData()
    {
        GridView grid = new GameObject("grid").AddComponent<GridView>();
        grid.cellWidth = 80;
        grid.horizontalOffset = 30;
        GridViewWrapper wrapper = new GridViewWrapper(grid, RowTemplate());
        wrapper.SetDataFunc((go, data) => go.GetComponent<Row>().data = data);

        wrapper.DataList = Numbers(3);
        Row[] cells = grid.GetComponentsInChildren<Row>();
        Assert.Equal(new object[] { 0, 1, 2 }, Shown(grid));
        Assert.Equal(new Vector3(190, 0, 0), Array.Find(cells, c => (int)c.data == 2).transform.localPosition);

        wrapper.DataList = new List<object> { "x" };
        Assert.Equal(new object[] { "x" }, Shown(grid));
        Assert.Equal(3, grid.GetComponentsInChildren<Row>(true).Length);
    }
}
