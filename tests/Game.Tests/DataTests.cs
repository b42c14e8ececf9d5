/*
 * Checks the game's design data and its storage layers. CSV tables are loaded into the GDSKit
 * table types by reflection, and the game is started against a local game server to see every
 * table downloaded and loaded. Quest and level experience is traced through the loaded tables. The
 * CSV parser's quoting and error lines, a protobuf round trip of every protocol contract, the
 * loading texts' locale fallback and the per-player key-value store are checked too. Tests that
 * start the game share process-wide state (the server setting variable, AppEnv.LoginBot, App's
 * managers) and put it back in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GDSKit;
using ProtoBuf;
using proto_structs;
using UnityEngine;
using Xunit;

public class DataTests
{

    /// <summary>
    /// Reads gds/&lt;name&gt;.csv, resolves GDSKit.&lt;name&gt; from the parser's assembly, and
    /// calls that type's static Initialize with the parsed rows. The true argument makes an unknown
    /// table name throw rather than yield null.
    /// </summary>
    static void LoadTable(string name)
    {
        string text = File.ReadAllText(Path.Combine(TestSupport.DataFolder(), "gds", name + ".csv"));
        Type table = typeof(CSVParser).Assembly.GetType("GDSKit." + name, true);
        table.GetMethod("Initialize").Invoke(null, new object[] { CSVParser.Parse(text).data });
    }

    [Fact]
    public void TheStartLoadsEveryDesignTableTheServerHandsOutWithoutAnError()
    {
        string[] files = Directory.GetFiles(Path.Combine(TestSupport.DataFolder(), "gds"), "*.csv");
        // The count pins how many tables the data folder holds, so adding or removing a table must
        // change it.
        Assert.Equal(158, files.Length);
        foreach (string file in files)
        {
            // Each table is unloaded first, so the row counts checked later can only come from
            // what the start loaded.
            TestSupport.UnloadTable(typeof(CSVParser).Assembly.GetType("GDSKit." + Path.GetFileNameWithoutExtension(file), true));
        }
        var server = new GameServer.GameServer();
        server.Start(0);
        // The game finds the server through this variable as host and port, with the port read
        // back after Start(0).
        Environment.SetEnvironmentVariable(ApplicationProxy.SERVER_SETTING, "127.0.0.1:" + server.Port);
        // A fresh persistent folder leaves the file mirror empty, so every table has to come
        // through the download.
        string persistent = Directory.CreateTempSubdirectory("datatests-start-").FullName;
        try
        {
            // The start downloads the tables from the server into its file mirror and loads them
            // from there in the load status, on its own as a login bot.
            AppEnv.LoginBot = true;
            TestSupport.StartGame(persistent);
            // The condition checks GDSMgr for null first, since the manager may not exist yet
            // early in the start.
            Assert.True(NetTests.RunUntil(() => App.GDSMgr != null && App.GDSMgr.IsInited, 60));

            Assert.Null(App.GDSMgr.Exception);
            Assert.False(App.GDSMgr.IsDataCorrupted);
            foreach (string file in files)
            {
                Type table = typeof(CSVParser).Assembly.GetType("GDSKit." + Path.GetFileNameWithoutExtension(file));
                // Each table's loaded row count must equal the row count of the server's own CSV,
                // so a table that was skipped or only partly loaded fails here.
                Assert.Equal(CSVParser.Parse(File.ReadAllText(file)).data.Count, (int)table.GetMethod("GetCount").Invoke(null, null));
            }
        }
        finally
        {
            // Cleanup resets the login bot flag and the server setting so that later tests in the
            // process start from the defaults.
            AppEnv.LoginBot = false;
            App.OnApplicationQuit();
            server.Stop();
            Environment.SetEnvironmentVariable(ApplicationProxy.SERVER_SETTING, null);
            Directory.Delete(persistent, true);
        }
    }

    [Fact]
    public void AStartAfterTheServersTablesChangedKeepsOnlyTheirNewDescriptor()
    {
        // The second server's vip table has a blank line more: the same rows, a new descriptor.
        string data = Directory.CreateTempSubdirectory("datatests-data-").FullName;
        Directory.CreateDirectory(Path.Combine(data, "gds"));
        foreach (string file in Directory.GetFiles(Path.Combine(TestSupport.DataFolder(), "gds")))
            File.Copy(file, Path.Combine(data, "gds", Path.GetFileName(file)));
        File.Copy(Path.Combine(TestSupport.DataFolder(), "mapuint16.bytes"), Path.Combine(data, "mapuint16.bytes"));
        // Everything the server serves is copied and one newline is appended to vip.csv, so only
        // that file differs between the two servers.
        File.AppendAllText(Path.Combine(data, "gds", "vip.csv"), "\n");
        // Both starts share one persistent folder, so the second start finds the first start's
        // mirror.
        string persistent = Directory.CreateTempSubdirectory("datatests-restart-").FullName;
        try
        {
            AppEnv.LoginBot = true;
            foreach (string folder in new[] { TestSupport.DataFolder(), data })
            {
                var server = new GameServer.GameServer(folder);
                server.Start(0);
                Environment.SetEnvironmentVariable(ApplicationProxy.SERVER_SETTING, "127.0.0.1:" + server.Port);
                TestSupport.StartGame(persistent);
                // A device the server doesn't know goes into the tutorial once the download and load are done.
                bool loaded = NetTests.RunUntil(() => GStatusMgr.Instant.CurrentStatus == GStatusId.Fte, 60);
                // The game and server are shut down before the assertion, so a failed wait leaves
                // nothing running.
                App.OnApplicationQuit();
                server.Stop();
                Assert.True(loaded);
            }
            string gds = FileMirror.DescriptorPrefix(FileMirrorDef.FileCategory.GDS, "1");
            // Exactly one GDS descriptor matching the prefix made with "1" must remain, so the
            // first start's descriptor is gone once the second is stored.
            Assert.Single(Directory.GetFiles(Path.Combine(persistent, "mirror", "descriptor"), gds + "_*"));
        }
        finally
        {
            AppEnv.LoginBot = false;
            Environment.SetEnvironmentVariable(ApplicationProxy.SERVER_SETTING, null);
            Directory.Delete(persistent, true);
            Directory.Delete(data, true);
        }
    }

    [Fact]
    public void TableRowsAreFoundByTheirKeyAndComposedCellsSplitIntoEntries()
    {
        LoadTable("city_building");
        LoadTable("troop_stats");

        // Rows are keyed by name and level. A missing pair makes HasInstance false and GetInstance
        // throw exactly Exception, since Assert.Throws does not accept derived types.
        Assert.Equal(60000, city_building.GetInstance("fortress", 2).need_time);
        Assert.True(city_building.HasInstance("farm", 1));
        Assert.False(city_building.HasInstance("farm", 26));
        Assert.Throws<Exception>(() => city_building.GetInstance("farm", 26));
        // Find filters all rows by the predicate and returns a list, here every fortress row.
        Assert.Equal(25, city_building.Find(b => b.name == "fortress").Count);

        troop_stats infantry = troop_stats.Find(t => t.troop_name == "infantry").Single();
        // need_building is a composed cell split into entries with a name and a level. The
        // infantry's single entry must name an existing city_building row.
        var need = infantry.need_building.Single();
        Assert.Equal("fortress", need.name);
        Assert.Equal(1, need.lv);
        Assert.True(city_building.HasInstance(need.name, need.lv));
    }

    /// <summary>
    /// Each quality a general comes in (general_3, of the lucky draw, is of quality 4) has the
    /// rows a general in a team is looked up in for his upgrade flags, and his rebirth's row.
    /// </summary>
    [Fact]
    public void EveryQualityOfGeneralHasItsEnhanceEvolveAndRebirthRows()
    {
        foreach (string table in new[] { "general_stats", "general_evolve", "general_growth", "general_reborn" })
            LoadTable(table);
        foreach (general_stats general in general_stats.Find(g => true))
        {
            // Evolve and growth are keyed by 1 and the quality, rebirth by the quality alone; the
            // general's name is the failure message.
            Assert.True(general_evolve.HasInstance(1, general.general_quality), general.general_name);
            Assert.True(general_growth.HasInstance(1, general.general_quality), general.general_name);
            Assert.True(general_reborn.HasInstance(general.general_quality), general.general_name);
        }
    }

    /// <summary>
    /// The level that all the quests' and the winnable game levels' exp lead the player to (the last
    /// game level, above that level, is no player's to win) has the next level's row, whose exp the
    /// chrome's player info shows (past the table's end it throws at each update).
    /// </summary>
    [Fact]
    public void TheLevelTheQuestsAndGameLevelsLeadToHasItsNextLevelsRow()
    {
        foreach (string table in new[] { "quest", "game_level", "player_level" })
            LoadTable(table);
        // Total reachable exp is every quest's reward plus the drop of each game level that has a
        // successor. With game levels 1 to N, only levels 1 to N-1 count.
        float exp = quest.Find(q => true).Sum(q => q.quest_reward_exp) + game_level.Find(l => game_level.HasInstance(l.level + 1)).Sum(l => l.exp_drop);
        // The reached level is the highest among all rows whose player_exp threshold the total
        // meets.
        int level = player_level.Find(l => l.player_exp <= exp).Max(l => l.level);
        Assert.True(player_level.HasInstance(level + 1), level.ToString());
        // Find(...)[0] takes the game level with no successor, which must require more than the
        // reached level.
        Assert.True(game_level.Find(l => !game_level.HasInstance(l.level + 1))[0].need_play_level > level);
    }

    /// <summary>
    /// After the tutorial (its two game levels and quest 1), the quests claimed in their order, each
    /// game level won just before the quest that asks for it and the rest after the last claim,
    /// raise the player one level a claim, from 3 to 15, and the game levels none: each quest's
    /// reward toaster starts the next guide of function_unlock, one a level-up.
    /// </summary>
    [Fact]
    public void AfterTheTutorialTheQuestsClaimsNotTheGameLevelsRaiseThePlayerOneLevelEach()
    {
        foreach (string table in new[] { "quest", "game_level", "player_level" })
            LoadTable(table);
        Func<float, int> level = exp => player_level.Find(l => l.player_exp <= exp).Max(l => l.level);
        // The count starts after the tutorial, with game levels 1 and 2 and quest 1 already
        // earned.
        float exp = game_level.GetInstance(1).exp_drop + game_level.GetInstance(2).exp_drop + quest.GetInstance(1).quest_reward_exp;
        // won is the highest game level won so far. winTo wins each following level up to last and
        // asserts that none of them changes the player's level.
        int won = 2;
        Action<int> winTo = last =>
        {
            for (; won < last; won++)
            {
                int before = level(exp);
                exp += game_level.GetInstance(won + 1).exp_drop;
                Assert.Equal(before, level(exp));
            }
        };
        var ups = new System.Collections.Generic.List<int>();
        // Quest 1 is left out and the rest are claimed in quest_order. A game_level quest first
        // wins every level up to its target, so the level is won before the claim.
        foreach (quest claimed in quest.Find(q => q.quest_id != 1).OrderBy(q => q.quest_order))
        {
            if (claimed.quest_type == "game_level")
                winTo(claimed.quest_target_param1);
            int was = level(exp);
            exp += claimed.quest_reward_exp;
            // Exp is cumulative, so a claim that skips a level records 2 and fails the final
            // comparison.
            ups.Add(level(exp) - was);
        }
        // The remaining game levels, all but the last, are won after the final claim, and they too
        // must add no level.
        winTo(game_level.GetCount() - 1);
        // One level per claim: quest.GetCount() - 1 entries, since quest 1 is left out.
        Assert.Equal(Enumerable.Repeat(1, quest.GetCount() - 1), ups);
    }

    [Fact]
    public void CsvQuotedCellsKeepCommasQuotesAndLineBreaks()
    {
        // The input holds a BOM, CRLF and LF endings, a quoted cell with a comma, doubled quotes
        // and a line break, a blank line, and a trailing empty cell.
        var parsed = CSVParser.Parse("\uFEFFname,text\r\na,\"x, \"\"y\"\"\nz\"\r\n\r\nb,\n");

        // The BOM is not part of the first header name, the blank line yields no row, and the
        // trailing comma gives an empty last cell.
        Assert.Equal(new[] { "name", "text" }, parsed.header);
        Assert.Equal(2, parsed.data.Count);
        Assert.Equal("x, \"y\"\nz", parsed.data[0][1]);
        Assert.Equal(new[] { "b", "" }, parsed.data[1]);
        // Struct arrays split on ';' and drop the empty entry after the final separator; a meta
        // array splits one entry on ':'.
        Assert.Equal(new[] { "1:a:2", "3:b:4" }, CSVParser.GetAsStructArray("1:a:2;3:b:4;"));
        Assert.Equal(new[] { "3", "b", "4" }, CSVParser.GetAsMetaArray("3:b:4"));
        Assert.Empty(CSVParser.GetAsStructArray(""));
        Assert.Equal(0, CSVParser.GetAsInt(""));
        Assert.Equal(1.5f, CSVParser.GetAsFloat("1.5"));
        Assert.True(CSVParser.GetAsBool("TRUE"));
    }

    [Fact]
    public void CsvBadRowIsReportedWithItsLine()
    {
        var wrongCount = Assert.Throws<FormatException>(() => CSVParser.Parse("a,b\n1,2\n3\n"));
        Assert.Contains("line 3", wrongCount.Message);

        var unclosed = Assert.Throws<FormatException>(() => CSVParser.Parse("a,b\n1,\"2\n"));
        Assert.Contains("line 2", unclosed.Message);

        Assert.Throws<FormatException>(() => CSVParser.GetAsInt("ten"));
    }

    [Fact]
    public void EveryProtocolMessageRoundTripsThroughProtobuf()
    {
        var messages = typeof(RpData).Assembly.GetTypes()
            .Where(t => t.Namespace == "proto_structs" && t.IsClass && t.GetCustomAttribute<ProtoContractAttribute>() != null)
            .ToList();
        // The lower bound guards against the filter matching almost no types.
        Assert.True(messages.Count > 400);
        foreach (Type type in messages)
        {
            object back;
            try
            {
                var stream = new MemoryStream();
                // Each message is built by its parameterless constructor, so an empty message must
                // survive the round trip.
                Serializer.NonGeneric.Serialize(stream, Activator.CreateInstance(type));
                stream.Position = 0;
                back = Serializer.NonGeneric.Deserialize(type, stream);
            }
            catch (Exception e)
            {
                // The type name is prefixed and the original kept as the inner exception, so a
                // failure names its message type.
                throw new Exception(type.Name + ": " + e.Message, e);
            }
            Assert.IsType(type, back);
        }
    }

    [Fact]
    public void LoadingTextsFallBackToEnglishForALocaleWithoutOne()
    {
        EngineHost.Configure(TestSupport.DataFolder(), Directory.CreateTempSubdirectory("datatests-").FullName);

        // The locale goes in as its numeric value in a string. JA has no loading text of its own
        // and gets the English one.
        Assert.Equal("Initializing...", ConfigReader.Instant.GetContent("Initing", ((int)Locale.EN).ToString()));
        Assert.Equal("Initializing...", ConfigReader.Instant.GetContent("Initing", ((int)Locale.JA).ToString()));
        // An unknown key yields an empty string rather than throwing.
        Assert.Equal(string.Empty, ConfigReader.Instant.GetContent("NoSuchText", "1"));
    }

    [Fact]
    public void KeyValueStoreKeepsPairsForThePlayerAcrossReopening()
    {
        string dir = Path.Combine(Path.GetTempPath(), "datatests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            EngineHost.Configure(TestSupport.DataFolder(), dir);
            // A store is identified by its name, the player and the third argument, and the same
            // three reopen it.
            var store = SimpleKeyValueDBWrapper.CreateSpecific("message", "p1", "3");
            Assert.False(store.Contains("general_1"));
            store.Add("general_1", "general_1");
            store.Add("it's", "v1");
            // Adding an existing key replaces its value, so two pairs remain. The apostrophe
            // checks that a quote in a key is stored and read back.
            store.Add("it's", "v2");

            var again = SimpleKeyValueDBWrapper.CreateSpecific("message", "p1", "3");
            Assert.True(again.TryGet("it's", out string value));
            Assert.Equal("v2", value);
            // The reopened store's menory_mirror holds exactly the two pairs.
            Assert.Equal(2, again.menory_mirror.Count);
            // Another player's store with the same name and third argument sees none of p1's
            // pairs.
            Assert.False(SimpleKeyValueDBWrapper.CreateSpecific("message", "p2", "3").Contains("general_1"));
        }
        finally
        {
            DbAccess.Clear();
            Directory.Delete(dir, true);
        }
    }
}
