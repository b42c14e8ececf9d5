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
}
