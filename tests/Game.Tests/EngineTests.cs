using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in statics, so the tests that drive it do not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
    public EngineTests()
    {
        string dir = Path.Combine(Path.GetTempPath(), "engine-tests");
        EngineHost.Configure(Path.Combine(dir, "data"), Path.Combine(dir, "persistent"));
    }

    [Fact]
    public void StartRunsOnTheFirstFrameAfterTheChildrenWereAdded()
    {
        var path = new GameObject("path").AddComponent<PatrolPath>();
        var node = new GameObject("node").AddComponent<PatrolNode>();
        var actor = new GameObject("actor").AddComponent<PatrolActorAIController>();
        node.transform.SetParent(path.transform);
        actor.transform.SetParent(path.transform);

        Assert.Null((object)actor.currentStartNode);
        EngineHost.RunFrame();

        Assert.Same(node, actor.currentStartNode);
    }

    [Fact]
    public void DestroyTakesEffectAtTheEndOfTheFrameAndTheObjectThenEqualsNull()
    {
        var node = new GameObject("node").AddComponent<PatrolNode>();
        Object.Destroy(node.gameObject);

        Assert.True(node.gameObject != null);
        EngineHost.RunFrame();

        Assert.True(node == null);
        Assert.False(node.gameObject);
        Assert.Null(GameObject.Find("node"));
    }

    [Fact]
    public void LoadingALevelClearsTheSceneAtTheEndOfTheFrameButKeepsDontDestroyOnLoadRoots()
    {
        var main = new GameObject("Main");
        Object.DontDestroyOnLoad(main);
        var game = new GameObject("Game").AddComponent<PatrolNode>();
        game.transform.SetParent(main.transform);
        var sceneNode = new GameObject("node").AddComponent<PatrolNode>();

        Application.LoadLevel("scn_loading");
        Assert.True(sceneNode != null);
        EngineHost.RunFrame();

        Assert.True(sceneNode == null);
        Assert.True(game != null);
    }

    [Fact]
    public void PlaceholderPrefabIsATemplateWhoseCopyPointsAtItsOwnChildren()
    {
        var template = Resources.Load<GameObject>("Prefabs/Map/PatrolActorAIController");
        var original = template.GetComponent<PatrolActorAIController>();
        original.currentStartNode.nextNodes = new[] { original.currentEndNode };

        var copy = Object.Instantiate(template).GetComponent<PatrolActorAIController>();

        Assert.False(template.activeInHierarchy);
        Assert.True(copy.gameObject.activeInHierarchy);
        Assert.Equal("PatrolActorAIController(Clone)", copy.name);
        Assert.Same(copy.transform.Find("currentStartNode").GetComponent<PatrolNode>(), copy.currentStartNode);
        Assert.Same(copy.currentEndNode, copy.currentStartNode.nextNodes[0]);
        Assert.NotSame(original.currentEndNode, copy.currentEndNode);
    }

    [Fact]
    public void PlaceholderPrefabCarriesTheComponentsItsManifestLinesList()
    {
        EngineHost.Configure(TestSupport.DataFolder(), Path.Combine(Path.GetTempPath(), "engine-tests", "persistent"));

        var switcher = Object.Instantiate(Resources.Load<GameObject>("LoginSceneSwitcher")).GetComponent<LoginSceneSwitcher>();
        var mask = (GameObject)Object.Instantiate(Resources.Load("LoadingMask"));

        Assert.NotNull(switcher.lblTips.GetComponent<GUIAnchor>());
        Assert.NotNull(switcher.lblProgress.GetComponent<GUIAnchor>());
        Assert.NotNull(mask.GetComponent<GlobalCloudMask>());
    }

    [Fact]
    public void TapSendsOnClickToTheObject()
    {
        var bg = new GameObject("bg").AddComponent<DummyBg>();
        int clicks = 0;
        bg.onClickHandler = () => clicks++;

        EngineHost.Tap(bg.gameObject);

        Assert.Equal(1, clicks);
    }

    [Fact]
    public void CoroutineWaitsForSecondsOfGameTimeAndStopsWhenItsObjectIsDeactivated()
    {
        var runner = new GameObject("runner").AddComponent<Steps>();
        runner.StartCoroutine(runner.Run());
        Assert.Equal(1, runner.step);

        EngineHost.RunFor(0.9f);
        Assert.Equal(1, runner.step);
        EngineHost.RunFor(0.2f);
        Assert.Equal(2, runner.step);

        runner.gameObject.SetActive(false);
        EngineHost.RunFor(2f);
        Assert.Equal(2, runner.step);
    }

    class Steps : MonoBehaviour
    {
        public int step;

        public IEnumerator Run()
        {
            step = 1;
            yield return new WaitForSeconds(1f);
            step = 2;
            yield return Wait();
            step = 3;
        }

        IEnumerator Wait() { yield return new WaitForSeconds(1f); }
    }
}
