using System.IO;
using UnityEngine;
using Xunit;

// The billboard the map's flags and labels carry.
public class BillboardTests
{
    // A folder of this run's own: other test runs on the machine use the same temp folder.
    static readonly string sRunDir = Path.Combine(Path.GetTempPath(), "billboard-tests-" + System.Guid.NewGuid().ToString("N"));

    public BillboardTests()
    {
        string dir = sRunDir;
        EngineHost.Configure(Path.Combine(dir, "data"), Path.Combine(dir, "persistent"));
    }

    [Fact]
    public void BillboardTakesOnTheFacingCamerasOrientation()
    {
        var camera = new GameObject("camera").AddComponent<Camera>();
        camera.transform.rotation = Quaternion.Euler(40f, 30f, 10f);
        var billboard = new GameObject("flag").AddComponent<Billboard>();
        billboard.FacingCamera = camera;

        EngineHost.RunFrame();

        Assert.True(camera.transform.rotation == billboard.transform.rotation, billboard.transform.rotation.ToString());
    }
}
