using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Taps as the player host gives them: on the handlers a prefab wired to its buttons.
/// </summary>
public class TapTests : IDisposable
{
    readonly string mDir = Path.Combine(Path.GetTempPath(), "tap-tests-" + Guid.NewGuid().ToString("N"));

    public TapTests()
    {
        Directory.CreateDirectory(mDir);
        EngineHost.Configure(TestSupport.DataFolder(), mDir);
    }

    public void Dispose()
    {
        Directory.Delete(mDir, true);
    }

    [Fact]
    public void AButtonThePrefabWiredRunsItsHandlerOnTheCopyThatWasTapped()
    {
        var resMgr = new GameObject("ResMgr").AddComponent<ResMgr>();
        resMgr.InitResources();
        GameObject prefab = resMgr.LoadSync<GameObject>("BattleUI");
        BattleUIView ui = ((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<BattleUIView>();

        EngineHost.Tap(ui.btnHideGeneralHead.gameObject);
        Assert.False(ui.parent.gameObject.activeSelf);
        Assert.True(ui.btnShowGeneralHead.gameObject.activeSelf);
        Assert.False(ui.btnHideGeneralHead.gameObject.activeSelf);
        Assert.True(prefab.GetComponent<BattleUIView>().parent.gameObject.activeSelf);

        EngineHost.Tap(ui.btnShowGeneralHead.gameObject);
        Assert.True(ui.parent.gameObject.activeSelf);
        Assert.False(ui.btnShowGeneralHead.gameObject.activeSelf);
    }

    /// <summary>
    /// A tab shows the panel its prefab points it at and hides the one of the tab it turns off; a
    /// field the prefab leaves empty has no blank child.
    /// </summary>
    [Fact]
    public void ATappedTabShowsThePanelItsPrefabPointsItAt()
    {
        var resMgr = new GameObject("ResMgr").AddComponent<ResMgr>();
        resMgr.InitResources();
        Assert.Null(resMgr.LoadSync<GameObject>("GeneralView").transform.Find("generalManageView"));
        GameObject prefab = resMgr.LoadSync<GameObject>("GeneralManageView");
        GeneralManageView view = ((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<GeneralManageView>();
        view.tglInfo.value = true;
        EngineHost.RunFrame();
        Assert.True(view.generalInfoAnchor.activeSelf);
        Assert.False(view.generalSkillsAnchor.activeSelf);

        EngineHost.Tap(view.tglSkill.gameObject);
        Assert.True(view.generalSkillsAnchor.activeSelf);
        Assert.False(view.generalInfoAnchor.activeSelf);
    }
}

/// <summary>
/// Taps on the city's scene, in the game logged in against the server stand-in.
/// </summary>
public class SceneTapTests : IClassFixture<GameAgainstServerFixture>
{
    [Fact]
    public void ATapOnTheFarmOpensItsInfoThroughTheCitysOwnGestureAndRayAndTheGroundBesideItHitsNoBuilding()
    {
        var posted = new System.Collections.Generic.List<(EventId, object)>();
        App.EventMgr.PostHandler += (id, param) =>
        {
            if (id == EventId.SceneClick || id == EventId.CityViewInteractiveFocusToSlot)
                posted.Add((id, param));
        };
        Transform slots = CityView.Current.transform.Find("BuildingsRoot");
        Transform farm = slots.Find("Slot_29");
        Assert.Equal("farm", App.ProxyMgr.CityProxy.bdlist[29].name);

        EngineHost.Tap(farm.gameObject);
        Assert.True(NetTests.RunUntil(() => posted.Count >= 2, 2));
        Assert.Equal(new (EventId, object)[] { (EventId.SceneClick, SceneClickType.CityBuilding), (EventId.CityViewInteractiveFocusToSlot, 29u) }, posted);
        BaseBuildingInfoView info = null;
        Assert.True(NetTests.RunUntil(() => (info = UnityEngine.Object.FindObjectOfType<BaseBuildingInfoView>()) != null && info.basicBuildingInfoView.lblName.text != "", 2));
        Assert.Equal(DI18n.T("building.farm.name"), info.basicBuildingInfoView.lblName.text);

        // The ground beside the slots, tapped once the farm's click effect is over.
        EngineHost.RunFor(1f);
        posted.Clear();
        GameObject ground = new GameObject("ground");
        ground.transform.parent = slots;
        ground.transform.localPosition = new Vector3(0, 0, -12);
        EngineHost.Tap(ground);
        Assert.True(NetTests.RunUntil(() => posted.Count > 0, 2));
        Assert.Equal(new (EventId, object)[] { (EventId.SceneClick, SceneClickType.None) }, posted);
    }
}
