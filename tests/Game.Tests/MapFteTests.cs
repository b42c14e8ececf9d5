using System.IO;
using BattleV3;
using UnityEngine;
using Xunit;

public class MapFteTests : System.IDisposable
{
    // A folder of this run's own: other test runs on the machine use the same temp folder.
    static readonly string sRunDir = Path.Combine(Path.GetTempPath(), "map-fte-tests-" + System.Guid.NewGuid().ToString("N"));

    string mAppDir;

    // The dump pipes App.Init opens stay open, under the same names, until the app quits; the
    // quit's own cleanup needs a whole game, so only its last step runs here. The log files'
    // writer may still be writing, so the folder stays.
    public void Dispose()
    {
        if (mAppDir != null)
        {
            TestSupport.CloseAppDumpers();
        }
    }

    static void Fresh()
    {
        string dir = sRunDir;
        EngineHost.Configure(Path.Combine(dir, "data"), Path.Combine(dir, "persistent"));
    }

    // The map view, its camera, layout and nearest detail level, as its prefab holds them.

    static MapView NewView()
    {
        var go = new GameObject("map");
        go.SetActive(false);
        MapView view = go.AddComponent<MapView>();
        view.Layout = go.AddComponent<MapLayout>();
        view.MapCamera = new GameObject("camera").AddComponent<Camera>();
        view.MapCamera.transform.localEulerAngles = new Vector3(view.CameraPitch, 0, 0);
        view.Lod0 = new GameObject("lod0").AddComponent<MapViewLod0>();
        view.Lod0.territoryBuildHelper = view.Lod0.gameObject.AddComponent<TerritoryBuildHelper>();
        return view;
    }

    // An alliance flag tile: the map's zoom moves its camp icon, and the tile going back to the
    // pool puts the icon back where the prefab had it, which the tile noted as it woke.
    [Fact]
    public void AnAllianceFlagTileBackInThePoolHasItsCampIconWhereItStarted()
    {
        Fresh();
        App.EventMgr = new EventKit.EventMgr();
        var go = new GameObject(MapPrefabDef.MAP_TILE_ALLIANCE_FLAG);
        go.SetActive(false);
        var shell = go.AddComponent<MapTileAllianceFlagShell>();
        shell.CampIcon = new GameObject("camp");
        shell.CampIcon.transform.parent = go.transform;
        shell.CampIcon.transform.localPosition = new Vector3(3, 4, 0);
        go.SetActive(true);

        shell.CampIcon.transform.localPosition = new Vector3(0, 9, 0);
        shell.OnRecycle();
        Assert.Equal(new Vector3(3, 4, 0), shell.CampIcon.transform.localPosition);
    }

    // A march line: the map takes a parked line from the pool, lays it from tile centre to tile
    // centre, puts the troops as far along as the march's time has gone, and once an update finds
    // the march's end passed the line goes back to the pool and leaves the map's lines.

    void StartApp()
    {
        // Each start dumps its log under a name of its own second, so each gets a folder of its own.
        mAppDir = Path.Combine(sRunDir, System.Guid.NewGuid().ToString("N"));
        EngineHost.Configure(TestSupport.DataFolder(), mAppDir);
        App.EventMgr = new EventKit.EventMgr();
        TestSupport.CloseAppDumpers();
        App.Init();
    }

    static Transform ParkedMarchLine()
    {
        var go = new GameObject(MapPrefabDef.BATTLE_LOSE_MARCH_LINE);
        go.SetActive(false);
        MarchLine line = go.AddComponent<MarchLine>();
        Transform troop = new GameObject("troop").transform;
        troop.parent = go.transform;
        line.troopList.Add(troop);
        line.sprArrow = new GameObject("arrow").AddComponent<SpriteRenderer>();
        line.lineMeshFilter = go.AddComponent<MeshFilter>();
        line.lineMeshRenderer = go.AddComponent<MeshRenderer>();
        ObjectPoolManager.Instance().ReturnObject(go.name, go);
        return troop;
    }

    [Fact]
    public void AMarchLineRunsBetweenTwoTilesAndGoesBackToThePoolOnArrival()
    {
        StartApp();
        App.ProxyMgr.CreateProxys();
        App.ProxyMgr.PlayerProxy.DoInit();
        App.SocketMgr.FakeDispatch(common.ResponseId.PLAYER, new proto_structs.RpPlayer { id = "player" });
        MapView view = NewView();
        Transform troop = ParkedMarchLine();
        App.ProxyMgr.ApplicationProxy.SetServerTimeMS(1000000);

        var from = new Coord(10, 20);
        var to = new Coord(14, 20);
        var info = new proto_structs.MarchInfo { id = "m1", from = new proto_structs.Coord { x = 10, y = 20 }, to = new proto_structs.Coord { x = 14, y = 20 } };
        info.playerInfo = new proto_structs.MarchPlayerInfo { rpPlayerInfo = new proto_structs.RpPlayerInfo { playerId = "player" } };
        info.jobParams = new proto_structs.JobParams { endAt = 1050, duration = 100 };
        var vo = new MarchVO(info);
        vo.Paths.Add(from);
        vo.Paths.Add(to);
        view.CreateMarch(vo);

        MarchLine line = view.MarchLines["m1"];
        Vector3 middle = (view.Layout.HexCenter(from) + view.Layout.HexCenter(to)) / 2;
        Assert.Equal(0f, (troop.position - middle).magnitude, 2);

        App.ProxyMgr.ApplicationProxy.SetServerTimeMS(1051000);
        view.UpdateMarchState("m1", 1050, 100, null);
        Assert.Empty(view.MarchLines);
        Assert.False(line.gameObject.activeSelf);
        Assert.Same(line.gameObject, ObjectPoolManager.Instance().GetObject(MapPrefabDef.BATTLE_LOSE_MARCH_LINE));
    }

    // The battle display: a battle played through the battle player drives each fighter's troop
    // actors to the animation its instructions call for.

    static void ParkTroopShell(string name)
    {
        var shell = new GameObject(name);
        new GameObject("role_root").transform.parent = shell.transform;
        var effects = new GameObject("effect_root");
        effects.transform.parent = shell.transform;
        var onHit = new GameObject("on_hit");
        onHit.AddComponent<Animator>();
        onHit.transform.parent = effects.transform;
        new GameObject("shadow").transform.parent = shell.transform;
        var role = new GameObject("role");
        var body = new GameObject("body");
        body.transform.parent = role.transform;
        var info = role.AddComponent<TroopActorRoleInfo>();
        info.bodyRenders = new[] { body.AddComponent<SpriteRenderer>() };
        info.animator = body.AddComponent<Animator>();
        shell.AddComponent<ActorTroop>().AddRole(role);
        App.GameObjectPool.RecycleGo(name, shell);
    }

    static FighterInput Infantry(int id, int faction)
    {
        var attr = new FighterAttr();
        attr.Set(FighterAttrType.Life, 100);
        return new FighterInput
        {
            Data = new FighterData { ID = id, FactionID = faction, Type = FighterType.Troop, TroopType = "infantry", IsHuman = true, TroopQuantity = 1, UnitAttr = attr.Clone() },
            Info = new FighterInfo { Position = new Vector2(id * 100, 0), Attr = attr },
        };
    }

    static ActorTroop TroopActor(BattlePlayer player, int id)
    {
        return (ActorTroop)((SquadTroop)player.FighterManager.GetFighter(id).Display).Units[0].Actor;
    }

    static void PlayTo(BattlePlayer player, int tick)
    {
        for (int frame = 0; frame < 2000 && player.CurrentTick < tick; frame++)
        {
            EngineHost.RunFrame();
            player.OnUpdate();
        }
    }

    [Fact]
    public void TheTroopActorsPlayWhatTheBattlesInstructionsSay()
    {
        StartApp();
        BattleViewNew view = NewInactive<BattleViewNew>();
        view.StandardRotate = new GameObject("rotate").transform;
        // The tutorial's battle is watched offline, as BattleViewNew.Init records it.
        typeof(BattleViewNew).GetProperty("WatchType").SetValue(view, WatchType.OFFLINE);
        BattleViewNew.Instance = view;
        ParkTroopShell(BattleConfig.GetActorShellResName("infantry", true));
        ParkTroopShell(BattleConfig.GetActorShellResName("infantry", true));

        var input = new BattleInput();
        input.AttackerList.Add(Infantry(0, BattleConfig.FACTION_ATTACKER));
        input.DefenderList.Add(Infantry(10, BattleConfig.FACTION_DEFENDER));
        input.Instructions.Add(new MoveInstruction { SelfID = 0, Position = new Vector2(60, 0), Tick = 5 });
        input.Instructions.Add(new CastSkillInstruction { SelfID = 0, TargetID = 10, Tick = 10 });
        input.Instructions.Add(new DeadInstruction { SelfID = 10, Tick = 20 });
        BattlePlayer player = BattlePlayer.Instance;
        player.SetSquad(new GameObject("actors").transform);
        player.SetFTEInput(input);
        player.Init();
        player.FighterManager.ForeachFighter(f => f.AttachDisplay(SquadCreater.CreateFighterDisplay(f.Data.Type)));
        player.Play(false);
        ActorTroop attacker = TroopActor(player, 0);
        ActorTroop defender = TroopActor(player, 10);

        PlayTo(player, 6);
        Assert.Equal(AnimationType.running, attacker.CurAnimation);
        PlayTo(player, 11);
        Assert.Equal(AnimationType.attack, attacker.CurAnimation);
        Assert.Equal(AnimationType.idle, defender.CurAnimation);
        PlayTo(player, 21);
        Assert.Equal(AnimationType.dead, defender.CurAnimation);
    }

    static T NewInactive<T>() where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }
}
