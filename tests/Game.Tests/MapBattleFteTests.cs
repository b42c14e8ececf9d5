/*
 * Checks the battle and map code in three groups. Instructions are replayed straight into a
 * FighterManager, ignoring their ticks. The same instructions are played by the BattlePlayer
 * singleton frame by frame, where ticks and cheers matter. Map tiles are converted between tile
 * coordinates, world positions, screen points and blocks. Every BattlePlayer and MapLayout test
 * first points EngineHost at data and persistent folders under one shared run folder.
 */
using System.Collections.Generic;
using System.IO;
using BattleV3;
using UnityEngine;
using Xunit;

public class MapBattleFteTests
{
    // A folder of this run's own: other test runs on the machine use the same temp folder.
    static readonly string sRunDir = Path.Combine(Path.GetTempPath(), "map-battle-fte-tests-" + System.Guid.NewGuid().ToString("N"));

    // A battle is played by handing its instructions, in order, to the fighters its input made.

    static FighterInput Squad(int id, int faction, float unitLife, int quantity)
    {
        // The per-unit attribute keeps a single unit's life, while the live copy holds the whole
        // squad's; for example, Squad(0, attacker, 100, 3) starts with 300 life.
        var unit = new FighterAttr();
        unit.Set(FighterAttrType.Life, unitLife);
        var live = unit.Clone();
        live.Set(FighterAttrType.Life, unitLife * quantity);
        return new FighterInput
        {
            Data = new FighterData { ID = id, FactionID = faction, Type = FighterType.Troop, TroopQuantity = quantity, UnitAttr = unit },
            Info = new FighterInfo { Position = new Vector2(id * 100, 0), Attr = live },
        };
    }

    /// <summary>
    /// The life value is a delta, so hits are passed as negative numbers; the critical flag travels
    /// with the delta so that listeners on either fighter can read it.
    /// </summary>
    static DamageInstruction Damage(int target, int caster, float life, bool critical = false)
    {
        var damage = new DamageInstruction { SelfID = target, CasterID = caster };
        damage.TargetDeltaAttr.Attr.Set(FighterAttrType.Life, life);
        damage.TargetDeltaAttr.IsCritical = critical;
        return damage;
    }

    /// <summary>
    /// Init must come before any instruction, since it builds the fighters that the instructions
    /// refer to by ID; instructions are applied in list order and their Tick fields are not read
    /// here.
    /// </summary>
    static FighterManager Play(BattleInput input)
    {
        var fighters = new FighterManager();
        fighters.Init(input);
        foreach (Instruction instruction in input.Instructions)
        {
            fighters.HandleInstruction(instruction);
        }
        return fighters;
    }

    [Fact]
    public void ABattlesInstructionsLeaveOnlyTheWinningSideStanding()
    {
        var input = new BattleInput();
        input.AttackerList.Add(Squad(0, BattleConfig.FACTION_ATTACKER, 100, 3));
        input.DefenderList.Add(Squad(10, BattleConfig.FACTION_DEFENDER, 50, 4));
        input.Instructions.Add(new MoveInstruction { SelfID = 0, Position = new Vector2(400, 20) });
        input.Instructions.Add(new CastSkillInstruction { SelfID = 0, TargetID = 10 });
        input.Instructions.Add(new CastSkillInstruction { SelfID = 10, TargetID = 0 });
        // The attacker's 300 life minus 120 leaves the 180 asserted below; the defender's 200 life
        // drops by 150 and then 100, and the DeadInstruction removes it.
        input.Instructions.Add(Damage(0, 10, -120));
        input.Instructions.Add(Damage(10, 0, -150));
        input.Instructions.Add(Damage(10, 0, -100));
        input.Instructions.Add(new DeadInstruction { SelfID = 10 });

        FighterManager fighters = Play(input);

        Assert.Null(fighters.GetFighter(10));
        Fighter attacker = fighters.GetFighter(0);
        Assert.Equal(180, attacker.Info.Attr.Get(FighterAttrType.Life));
        Assert.Equal(new Vector2(400, 20), attacker.Info.Position);
        // The attacker's last instruction was a skill cast, so it stays in CastSkill state with 10
        // as its target, even after the move.
        Assert.Equal(FighterState.CastSkill, attacker.StateId);
        Assert.Equal(10, ((CastSkillState)attacker.currentState).TargetID);
    }

    [Fact]
    public void LifeStopsAtZeroAndTheCasterHearsOnlyOfItsCriticalHits()
    {
        var input = new BattleInput();
        input.AttackerList.Add(Squad(0, BattleConfig.FACTION_ATTACKER, 100, 1));
        input.DefenderList.Add(Squad(10, BattleConfig.FACTION_DEFENDER, 100, 1));
        // Traced on 100 life: the first hit leaves 70, the critical 500 would go below zero and
        // stops at 0, and the last hit comes from ID 42, which is not in the battle.
        input.Instructions.Add(Damage(10, 0, -30));
        input.Instructions.Add(Damage(10, 0, -500, true));
        input.Instructions.Add(Damage(10, 42, -1));

        var fighters = new FighterManager();
        fighters.Init(input);
        var heard = new List<string>();
        fighters.GetFighter(0).ActionInstruction = (skill, isAttacker, f) => heard.Add("caster " + isAttacker + " " + skill.IsCritical);
        fighters.GetFighter(10).ActionInstruction = (skill, isAttacker, f) => heard.Add("target " + isAttacker);
        foreach (Instruction instruction in input.Instructions)
        {
            fighters.HandleInstruction(instruction);
        }

        Fighter target = fighters.GetFighter(10);
        Assert.Equal(0, target.Info.Attr.Get(FighterAttrType.Life));
        Assert.False(target.IsAlive);
        // Every hit reaches the target; only the critical hit also reaches caster 0, after the
        // target and with isAttacker true. The hit from 42 still reaches the target, even though
        // its caster is missing.
        Assert.Equal(new[] { "target False", "target False", "caster True True", "target False" }, heard);
    }

    [Fact]
    public void AnInstructionForAFighterNotInTheBattleChangesNothing()
    {
        var input = new BattleInput();
        input.AttackerList.Add(Squad(0, BattleConfig.FACTION_ATTACKER, 100, 1));
        input.Instructions.Add(new DeadInstruction { SelfID = 7 });
        input.Instructions.Add(new MoveInstruction { SelfID = 7, Position = new Vector2(5, 5) });

        FighterManager fighters = Play(input);

        Assert.NotNull(fighters.GetFighter(0));
        // Instructions for ID 7 are dropped without error, and fighter 0 stays Idle.
        Assert.Equal(FighterState.Idle, fighters.GetFighter(0).StateId);
    }

    // The battle player hands each instruction on at its tick, between an opening and a closing
    // cheer, and fast-forwards when it falls behind the battle's clock.

    static BattleInput TimedBattle()
    {
        var input = new BattleInput();
        input.AttackerList.Add(Squad(0, BattleConfig.FACTION_ATTACKER, 100, 2));
        input.DefenderList.Add(Squad(10, BattleConfig.FACTION_DEFENDER, 100, 1));
        // The instructions are added out of tick order (31, 20, 30, 10), so the player has to sort
        // them by tick itself. The defender's 100 life goes to 60 at tick 20, to 0 at tick 30, and
        // it is removed at tick 31.
        input.Instructions.Add(new DeadInstruction { SelfID = 10, Tick = 31 });
        input.Instructions.Add(Damage(10, 0, -60));
        input.Instructions[1].Tick = 20;
        input.Instructions.Add(Damage(10, 0, -40));
        input.Instructions[2].Tick = 30;
        input.Instructions.Add(new CastSkillInstruction { SelfID = 0, TargetID = 10, Tick = 10 });
        return input;
    }

    static BattlePlayer StartPlayer(BattleInput input)
    {
        string dir = sRunDir;
        EngineHost.Configure(Path.Combine(dir, "data"), Path.Combine(dir, "persistent"));
        // Instance is a singleton shared across tests, so SetFTEInput and Init reset it to this
        // battle before Play starts it.
        BattlePlayer player = BattlePlayer.Instance;
        player.SetFTEInput(input);
        player.Init();
        player.Play(false);
        return player;
    }

    static void PlayUntil(BattlePlayer player, System.Func<bool> done)
    {
        // The 2000-frame cap ends the loop if the condition is never reached, so a broken player
        // fails the asserts that follow instead of hanging. Each frame advances the engine clock
        // before the player reads it.
        for (int frame = 0; frame < 2000 && !done(); frame++)
        {
            EngineHost.RunFrame();
            player.OnUpdate();
        }
    }

    [Fact]
    public void ThePlayerPlaysEachInstructionAtItsTickAndEndsAfterTheClosingCheer()
    {
        BattlePlayer player = StartPlayer(TimedBattle());
        Assert.Equal(PlayerState.Start, player.CurrentState);
        Assert.True(player.IsCheering);

        PlayUntil(player, () => player.CurrentTick >= 15);
        Assert.Equal(PlayerState.Battle, player.CurrentState);
        Assert.False(player.IsCheering);
        Assert.Equal(FighterState.CastSkill, player.FighterManager.GetFighter(0).StateId);
        // By tick 15 the cast at tick 10 has played, but the first damage at tick 20 has not, so
        // the defender still has its full 100 life.
        Assert.Equal(100, player.FighterManager.GetFighter(10).Info.Attr.Get(FighterAttrType.Life));

        PlayUntil(player, () => player.CurrentTick >= 32);
        Assert.Null(player.FighterManager.GetFighter(10));
        Assert.True(player.IsCheering);
        Assert.False(player.IsEnded);

        PlayUntil(player, () => player.IsEnded);
        Assert.Equal(PlayerState.End, player.CurrentState);
        // The clock stops exactly the closing cheer's length after the last instruction, which is
        // at tick 31.
        Assert.Equal(31 + BattleConfig.END_CHEER_TICKS, player.CurrentTick);
        Assert.NotNull(player.FighterManager.GetFighter(0));
    }

    [Fact]
    public void APlayerFarBehindFastForwardsAtMostItsLimitOfTicksAFrame()
    {
        BattlePlayer player = StartPlayer(TimedBattle());
        // A time scale of 240 makes one frame cover far more battle time than one frame's worth of
        // ticks, so the player falls behind and fast-forwards.
        EngineHost.TimeScale = 240;

        EngineHost.RunFrame();
        player.OnUpdate();

        Assert.True(player.IsForwarding);
        // The clock starts at minus the opening cheer's length, and one frame advances it by no
        // more than the forward limit. Because fighter 10 is asserted gone, that limit carries the
        // clock past tick 31.
        Assert.Equal(-BattleConfig.FTE_START_CHEER_TICKS + BattleConfig.MAX_FORWARD_UPDATE_PER_FRAME, player.CurrentTick);
        Assert.Null(player.FighterManager.GetFighter(10));
    }

    // A map tile's place: hexagons in rows, odd rows half a tile to the left, read back from the
    // screen through the map camera; tiles group into 16 by 16 blocks, 50 a row.

    static MapLayout Layout()
    {
        string dir = sRunDir;
        EngineHost.Configure(Path.Combine(dir, "data"), Path.Combine(dir, "persistent"));
        return new GameObject("layout").AddComponent<MapLayout>();
    }

    static Camera CameraAbove(Vector3 ground, float height)
    {
        Camera camera = new GameObject("camera").AddComponent<Camera>();
        camera.transform.position = ground + new Vector3(0, height, 0);
        // A 90-degree turn about X points the camera straight down, so the ground's X and Z map
        // directly onto screen axes.
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        return camera;
    }

    [Fact]
    public void EachTileReadsBackFromWhereItShowsOnScreen()
    {
        MapLayout layout = Layout();
        Camera camera = CameraAbove(layout.HexCenter(new Coord(101, 201)), 30);

        // The 7 by 7 square around (101, 201) covers both even and odd rows, so each row offset is
        // checked on the way there and back.
        for (int y = 198; y <= 204; y++)
        {
            for (int x = 98; x <= 104; x++)
            {
                var tile = new Coord(x, y);
                Vector2 screen = layout.Coord2ScreenPos(camera, tile);
                Assert.Equal(tile, layout.ScreenPos2Coord(camera, new Vector3(screen.x, screen.y, 0)));
            }
        }
        Vector2 middle = layout.Coord2ScreenPos(camera, new Coord(101, 201));
        Assert.Equal(new Vector2(Screen.width / 2f, Screen.height / 2f), middle);
    }

    [Fact]
    public void TheRightAndTopRightNeighboursOfEvenAndOddRowsTouchTheTile()
    {
        MapLayout layout = Layout();
        foreach (var tile in new[] { new Coord(10, 20), new Coord(10, 21) })
        {
            Vector3 center = layout.HexCenter(tile);
            // The two centers must be exactly one tile width apart, checked to three decimal
            // places, for both row parities.
            Assert.Equal(layout.HexTileWidth, (center - layout.HexCenter(MapLayout.Right(tile))).magnitude, 3);
            Assert.Equal(layout.HexTileWidth, (center - layout.HexCenter(MapLayout.TopRight(tile))).magnitude, 3);
        }
        Assert.Equal(new Coord(11, 21), MapLayout.TopRight(new Coord(10, 20)));
        // Odd rows sit half a tile to the left, so the top-right neighbour of an even row steps x
        // up by one, but that of an odd row keeps the same x.
        Assert.Equal(new Coord(10, 22), MapLayout.TopRight(new Coord(10, 21)));
    }

    [Fact]
    public void TilesGroupIntoBlocksAndTheCameraSeesTheBlocksUnderIt()
    {
        // With 16-tile blocks, tile (40, 50) falls in block column 2 and block row 3, and 3 × 50 +
        // 2 gives 152.
        Assert.Equal(152u, MapBlockData.TileCoord2BlockId(40, 50));
        Assert.Equal(new Coord(2, 3), MapBlockData.BlockId2SubMapCoord(152));

        MapLayout layout = Layout();
        // From 10 units above tile (40, 50), the camera has to see that tile's own block (2, 3),
        // but not the distant block (10, 10).
        Camera camera = CameraAbove(layout.HexCenter(new Coord(40, 50)), 10);
        List<Coord> blocks = layout.CalcVisibleSubMaps(camera);

        Assert.Contains(new Coord(2, 3), blocks);
        Assert.DoesNotContain(new Coord(10, 10), blocks);
    }
}
