using System.IO;
using UnityEngine;
using Xunit;

// The maths rules of the engine stand-in that the game's jobs rest on.
public class EngineMathTests
{
    public EngineMathTests()
    {
        string dir = Path.Combine(Path.GetTempPath(), "engine-math-tests");
        EngineHost.Configure(Path.Combine(dir, "data"), Path.Combine(dir, "persistent"));
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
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

    [Fact]
    public void QuaternionRotatesZThenXThenYAndKeepsItsAngles()
    {
        // Z by 90 takes right to up; X by 90 then takes up to forward; Y by 90 takes forward to right.
        Near(Vector3.right, Quaternion.Euler(90f, 90f, 90f) * Vector3.right);
        Near(new Vector3(0f, -1f, 0f), Quaternion.Euler(90f, 0f, 0f) * Vector3.forward);
        Near(new Vector3(30f, 200f, 350f), Quaternion.Euler(30f, -160f, -10f).eulerAngles);

        Quaternion look = Quaternion.LookRotation(new Vector3(3f, 0f, 4f), Vector3.up);
        Near(new Vector3(0.6f, 0f, 0.8f), look * Vector3.forward);
        Near(Vector3.up, look * Vector3.up);

        // A turn of 90 degrees taken 30 at a time, landing exactly on the target.
        Quaternion step = Quaternion.RotateTowards(Quaternion.identity, Quaternion.Euler(0f, 90f, 0f), 30f);
        Near(new Vector3(0f, 30f, 0f), step.eulerAngles);
        Assert.True(Quaternion.Euler(0f, 90f, 0f) == Quaternion.RotateTowards(step, Quaternion.Euler(0f, 90f, 0f), 100f));
    }

    [Fact]
    public void MathfClampsLerpAndRoundsHalvesToEven()
    {
        Assert.Equal(10f, Mathf.Lerp(10f, 20f, -1f));
        Assert.Equal(20f, Mathf.Lerp(10f, 20f, 2f));
        Assert.Equal(12.5f, Mathf.Lerp(10f, 20f, 0.25f));
        Assert.Equal(1, Mathf.Clamp(1, 1, 3));
        Assert.Equal(3, Mathf.Clamp(7, 1, 3));
        Assert.Equal(0f, Mathf.Clamp01(-0.5f));
        Assert.Equal(2, Mathf.RoundToInt(2.5f));
        Assert.Equal(4, Mathf.RoundToInt(3.5f));
        Assert.Equal(-1, Mathf.FloorToInt(-0.5f));
        Assert.Equal(0, Mathf.CeilToInt(-0.5f));
    }

    [Fact]
    public void AnimationCurveInterpolatesBetweenKeysAndHoldsTheEnds()
    {
        // The battle HUD's rising offset: flat tangents, so it eases in and out.
        var curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(3f, 40f));

        Assert.Equal(20f, curve.Evaluate(1.5f), 3);
        Assert.Equal(6.25f, curve.Evaluate(0.75f), 3);
        Assert.Equal(0f, curve.Evaluate(-1f));
        Assert.Equal(40f, curve.Evaluate(5f));
        Assert.Equal(3f, curve.keys[curve.keys.Length - 1].time);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ScreenPointOfAGroundPointCastsBackOntoIt(bool orthographic)
    {
        // A scene camera above the ground looking down at 45 degrees, as the city and map cameras do.
        var camera = new GameObject("scene camera").AddComponent<Camera>();
        camera.orthographic = orthographic;
        camera.transform.position = new Vector3(0f, 10f, -10f);
        camera.transform.rotation = Quaternion.Euler(45f, 0f, 0f);

        Vector3 centre = camera.WorldToScreenPoint(Vector3.zero);
        Assert.Equal(640f, centre.x, 2);
        Assert.Equal(360f, centre.y, 2);
        Assert.Equal(Mathf.Sqrt(200f), centre.z, 2);

        var ground = new Plane(Vector3.up, Vector3.zero);
        Vector3 point = new Vector3(3f, 0f, 4f);
        Ray ray = camera.ScreenPointToRay(camera.WorldToScreenPoint(point));
        float distance;
        Assert.True(ground.Raycast(ray, out distance));
        Near(point, ray.GetPoint(distance));

        Vector3 viewport = camera.WorldToViewportPoint(Vector3.zero);
        Assert.Equal(0.5f, viewport.x, 3);
        Assert.Equal(0.5f, viewport.y, 3);
    }

    [Fact]
    public void RotateScaleMatrixDropsOnlyTheTranslation()
    {
        Matrix4x4 trs = Matrix4x4.TRS(new Vector3(5f, 6f, 7f), Quaternion.Euler(0f, 0f, 90f), new Vector3(2f, 2f, 2f));

        Near(new Vector3(5f, 8f, 7f), trs.MultiplyPoint(Vector3.right));
        Near(new Vector3(0f, 2f, 0f), trs.RS().MultiplyPoint(Vector3.right));
        Assert.Equal(7f, trs.m23);
    }

    [Fact]
    public void RectTakesInItsLowerEdgesOnlyAndIntRangeLeavesOutTheTop()
    {
        var region = new Rect(10f, 20f, 1f, 1f);
        Assert.True(region.Contains(new Vector2(10f, 20f)));
        Assert.False(region.Contains(new Vector2(11f, 20f)));
        Assert.False(region.Contains(new Vector2(10f, 21f)));

        var seen = new bool[3];
        for (int i = 0; i < 300; i++)
        {
            seen[UnityEngine.Random.Range(0, 3)] = true;
        }
        Assert.Equal(new[] { true, true, true }, seen);
        Assert.Equal(5, UnityEngine.Random.Range(5, 5));
    }

    [Fact]
    public void HtmlColourReadsHexWithOrWithoutAlphaAndRefusesTheRest()
    {
        Color color;
        // The quest menu's completed background.
        Assert.True(ColorUtility.TryParseHtmlString("#0079297F", out color));
        Assert.True(new Color32(0x00, 0x79, 0x29, 0x7F) == color);
        Assert.True(ColorUtility.TryParseHtmlString("#F80", out color));
        Assert.True(new Color32(0xFF, 0x88, 0x00, 0xFF) == color);
        Assert.False(ColorUtility.TryParseHtmlString("0079297F", out color));
        Assert.False(ColorUtility.TryParseHtmlString("#00792", out color));
    }
}
