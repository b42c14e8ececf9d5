using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class NguiTests
{
    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    [Fact]
    public void TappingACampLeadershipMenuRowReportsTheViewOfItsDataOnce()
    {
        string dir = Path.Combine(Path.GetTempPath(), "nguitests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            EngineHost.Configure(dir, dir);
            var row = new GameObject("row");
            var item = row.AddComponent<CampLeaderShipViewItem>();
            item.btn = Child<UIButton>(row, "btn");
            item.sprIcon = Child<UISprite>(row, "sprIcon");
            item.sprBg = Child<UISprite>(row, "sprBg");
            item.lblContent = Child<UILabel>(row, "lblContent");
            item.objSelected = new GameObject("objSelected");

            // A tap before Init is ignored.
            EngineHost.Tap(item.btn.gameObject);

            var first = new List<GUIViewId>();
            item.Init(first.Add);
            item.SetData(new CampLeaderShipViewItem.MenuItemInfo(GUIViewId.RankListView, "icon_rank", "Rank"), true);
            EngineHost.Tap(item.btn.gameObject);
            Assert.Equal(new[] { GUIViewId.RankListView }, first);
            Assert.Equal("Rank", item.lblContent.text);

            // Init again replaces the handler, and the report follows the latest data.
            var second = new List<GUIViewId>();
            item.Init(second.Add);
            item.SetData(new CampLeaderShipViewItem.MenuItemInfo(GUIViewId.QuestView, "icon_quest", "Quest"), false);
            EngineHost.Tap(item.btn.gameObject);
            Assert.Equal(new[] { GUIViewId.RankListView }, first);
            Assert.Equal(new[] { GUIViewId.QuestView }, second);
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}
