/*
 * Checks that a tap on a building slot of the city goes through the city's gesture handling: it
 * posts a SceneClick of type CityBuilding and then a focus on slot 29, and the farm's info view
 * fills in its name. A tap on an object placed beside the slots posts only a SceneClick of type
 * None.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Taps on the city's scene, in the game logged in against the server stand-in.
/// </summary>
public class SceneTapTests : IClassFixture<GameAgainstServerFixture>
{
    [Fact]
    public void ATapOnTheFarmOpensItsInfoThroughTheCitysOwnGestureAndRayAndTheGroundBesideItHitsNoBuilding()
    {
        // Only these two event ids are recorded, in order, so the equality asserts check both
        // which events came and their sequence.
        var posted = new System.Collections.Generic.List<(EventId, object)>();
        App.EventMgr.PostHandler += (id, param) =>
        {
            if (id == EventId.SceneClick || id == EventId.CityViewInteractiveFocusToSlot)
                posted.Add((id, param));
        };
        Transform slots = CityView.Current.transform.Find("BuildingsRoot");
        Transform farm = slots.Find("Slot_29");
        // Guards the test from tapping another building if slot 29 held something else.
        Assert.Equal("farm", App.ProxyMgr.CityProxy.bdlist[29].name);

        EngineHost.Tap(farm.gameObject);
        Assert.True(NetTests.RunUntil(() => posted.Count >= 2, 2));
        Assert.Equal(new (EventId, object)[] { (EventId.SceneClick, SceneClickType.CityBuilding), (EventId.CityViewInteractiveFocusToSlot, 29u) }, posted);
        BaseBuildingInfoView info = null;
        // Waits for the view to exist and for its name to be filled, since the label may be empty
        // at first.
        Assert.True(NetTests.RunUntil(() => (info = UnityEngine.Object.FindObjectOfType<BaseBuildingInfoView>()) != null && info.basicBuildingInfoView.lblName.text != "", 2));
        Assert.Equal(DI18n.T("building.farm.name"), info.basicBuildingInfoView.lblName.text);

        // The ground beside the slots, tapped once the farm's click effect is over.
        EngineHost.RunFor(1f);
        posted.Clear();
        GameObject ground = new GameObject("ground");
        ground.transform.parent = slots;
        // Twelve units back in the slots' local space, where the test expects no building to be
        // hit.
        ground.transform.localPosition = new Vector3(0, 0, -12);
        EngineHost.Tap(ground);
        Assert.True(NetTests.RunUntil(() => posted.Count > 0, 2));
        Assert.Equal(new (EventId, object)[] { (EventId.SceneClick, SceneClickType.None) }, posted);
    }
}
