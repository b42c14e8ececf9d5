/*
 * Loads the game's design tables and keeps an optional SQLite dump of them. InitGDSData walks
 * gdsFiles in order: it reads each CSV from App.FileMirror, gives the parsed rows to the matching
 * table class's static Initialize, and passes the raw text to the Lua function gdsInitCallback
 * under the table's base name. StartInit and FinishInit bracket that load by flipping isIniting
 * and isInited, and FinishInit first stamps the dump with the current MD5 token. For types in
 * GDSLiveInDB, CheckDBValidity compares the stored token with the MD5s of their CSVs and rebuilds
 * an empty table when they differ. GDSClassPostProcessor then hands each such type a reader
 * (GetGDSFromDB, fronted by a 100-entry cache) and a writer (DumpGDSToDB). The first table that
 * throws sets isDataCorrupted and stops the load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;

using UnityEngine;

using Newtonsoft.Json;

using Mono.Data.Sqlite;

namespace GDSKit
{
	/// <summary>
	/// Each instance owns its init flags, DB token and object cache. The path fields and
	/// GDSLiveInDB are static, so every instance shares them and the same SQLite file.
	/// </summary>
	public class GDSMgr
	{
	    /// <summary>
	    /// Serves both as the SQL table name and as the directory name under persistentDataPath
	    /// (see dbDirPath and ClearCaChe). The SQL strings in CheckDBValidity and
	    /// TryGetGDSStrFromDB spell "gdsdump" out literally, so a rename has to touch them too.
	    /// </summary>
	    const string tableName = "gdsdump";
	    const string dbName = "gdsdump.sqdb";
	    /// <summary>
	    /// Capacity of the object cache in GetGDSFromDB, counted in deserialized rows rather than
	    /// bytes.
	    /// </summary>
	    const int MAX_CONTENT_CACHE_SIZE = 100;

		/// <summary>
		/// Becomes true only at the end of FinishInit, and StartInit resets it to false.
		/// </summary>
		bool isInited = false;
		bool isIniting = false;
		/// <summary>
		/// Set to true by InitGDSData when any table throws. Nothing in this class sets it back to
		/// false, so a later successful load still reports corruption.
		/// </summary>
		bool isDataCorrupted = false;

		/// <summary>
		/// Holds the ToString text of the most recent exception passed to LogException. Each new
		/// exception overwrites the previous text.
		/// </summary>
		public string Exception;

	    /// <summary>
	    /// Built by CheckDBValidity as each registered type's CSV MD5 followed by '#'. With two
	    /// types the token is "md5A#md5B#". FinishInitDB stores it under the key md5Token.
	    /// </summary>
	    string gdsDBToken;
	    /// <summary>
	    /// Maps "TypeName^key" to the deserialized object, so repeated lookups skip SQLite and JSON
	    /// parsing.
	    /// </summary>
	    Utils.LatestifyCache<string, object> cache = new Utils.LatestifyCache<string, object>(MAX_CONTENT_CACHE_SIZE);

	    /// <summary>
	    /// Types whose rows live in the SQLite dump. An empty set makes CheckDBValidity treat the
	    /// DB as valid at once and makes GDSClassPostProcessor return without doing anything.
	    /// </summary>
	    static HashSet<System.Type> GDSLiveInDB = new HashSet<System.Type>();

	    /// <summary>
	    /// Relative paths (dbDirPath, dbFilePath) go to App.FileOperateMgr. The absolute
	    /// dbFileFullPath goes to SqliteConnection and DbAccess, so the two must resolve to the
	    /// same file.
	    /// </summary>
	    static string dbDirPath = tableName;
	    /// <summary>
	    /// The file name is fixed here. Changing it makes CheckDBValidity miss the old file and
	    /// build a fresh one beside it.
	    /// </summary>
	    static string dbFilePath = Path.Combine(dbDirPath, "v011_gdsdump.sqdb");
	    static string dbFileFullPath = Path.Combine(Application.persistentDataPath, dbFilePath);

		public bool IsInited{
			get{return this.isInited;}
		}

		public bool IsIniting{
			get{return this.isIniting;}
		}

		public bool IsDataCorrupted{
			get{ return this.isDataCorrupted; }
		}

        /// <summary>
        /// InitGDSData reads these entries by position, from 0 (alliance.csv) to 157
        /// (world_map_illustration.csv). Inserting or reordering an entry shifts every later index
        /// and feeds the wrong CSV to a table class.
        /// </summary>
        private string[] gdsFiles = {
			"alliance.csv",
			"alliance_boss.csv",
			"alliance_boss_configuration.csv",
			"alliance_boss_rank_reward.csv",
			"alliance_building.csv",
			"alliance_contribute.csv",
			"alliance_gift.csv",
			"alliance_shop.csv",
			"alliance_territory_score.csv",
			"arena_rank.csv",
			"arena_robot.csv",
			"arena_shop.csv",
			"arena_vip_times.csv",
			"border_fortress_reward.csv",
			"border_fortress_rule.csv",
			"border_fortress_score.csv",
			"buff_classify.csv",
			"buff_table.csv",
			"building_archercamp.csv",
			"building_cavalrycamp.csv",
			"building_farm.csv",
			"building_fortress.csv",
			"building_home.csv",
			"building_infantrycamp.csv",
			"building_loggingcamp.csv",
			"building_mass_center.csv",
			"building_officerquarter.csv",
			"building_pikemancamp.csv",
			"building_rallypoint.csv",
			"building_relatetroop.csv",
			"building_researchcenter.csv",
			"building_secondary_archergeneralstatue.csv",
			"building_secondary_cavalrygeneralstatue.csv",
			"building_secondary_farm.csv",
			"building_secondary_home.csv",
			"building_secondary_infantrygeneralstatue.csv",
			"building_secondary_loggingcamp.csv",
			"building_secondary_marchcenter.csv",
			"building_secondary_pikemangeneralstatue.csv",
			"building_secondary_productionstatue.csv",
			"building_secondary_robcenter.csv",
			"building_secondary_storeroom.csv",
			"building_secondary_trainingpitch.csv",
			"building_secondary_transportfield.csv",
			"building_secondary_turret.csv",
			"building_sentry.csv",
			"building_storehouse.csv",
			"building_wall.csv",
			"buy_attack_super_pve_times.csv",
			"buy_game_level_extraneous_income.csv",
			"buy_stamina_times.csv",
			"camp_leadership.csv",
			"camp_reward.csv",
			"camp_skill.csv",
			"camp_skill_buy_price.csv",
			"capital_occupy_time.csv",
			"capital_war_fortress.csv",
			"capital_war_reward.csv",
			"capital_war_score.csv",
			"chat_expression.csv",
			"chest.csv",
			"city_block.csv",
			"city_building.csv",
			"city_defense_repair.csv",
			"city_war.csv",
			"city_war_rank_reward.csv",
			"citywar_buff_tile.csv",
			"citywar_tile.csv",
			"common_reward.csv",
			"daily_quest_pond.csv",
			"daily_quest_quality.csv",
			"daily_quest_stars.csv",
			"dailyactivity_quest.csv",
			"dailyactivity_reward.csv",
			"equipment_attribute_table.csv",
			"equipment_evlove.csv",
			"equipment_initial.csv",
			"equipment_levelup.csv",
			"equipment_list.csv",
			"equipment_list_fragment.csv",
			"equipment_stats.csv",
			"equipment_table_pond.csv",
			"equipment_upgrade.csv",
			"first_join_alliance.csv",
			"first_recharge.csv",
			"function_unlock.csv",
			"game_level.csv",
			"general_combo.csv",
			"general_evolve.csv",
			"general_fragment_state.csv",
			"general_growth.csv",
			"general_illustrations.csv",
			"general_level.csv",
			"general_reborn.csv",
			"general_skill.csv",
			"general_skill_buy.csv",
			"general_skill_effect.csv",
			"general_skill_levelup.csv",
			"general_stats.csv",
			"glory_exchange.csv",
			"growth_fund.csv",
			"guide_book.csv",
			"item.csv",
			"item_droplist.csv",
			"kingdom_leadership.csv",
			"language_settings.csv",
			"lucky_draw.csv",
			"march_team_buff.csv",
			"monster_stats.csv",
			"multiplier.csv",
			"mystery_shop.csv",
			"mystery_shop_refresh.csv",
			"new_player_areas.csv",
			"new_player_buff_stats.csv",
			"new_realm_tournament.csv",
			"notification.csv",
			"online_gift.csv",
			"parameter.csv",
			"payment.csv",
			"payment_ui.csv",
			"player_level.csv",
			"player_nobility.csv",
			"pve_configuration.csv",
			"pve_drop_limit.csv",
			"pve_unitformation.csv",
			"quest.csv",
			"realm_level.csv",
			"research.csv",
			"resource_tile.csv",
			"secondary_city.csv",
			"set_squad_guide.csv",
			"seven_days_quest_reward.csv",
			"seven_days_score_reward.csv",
			"sevendays_login.csv",
			"shop.csv",
			"skin.csv",
			"story.csv",
			"super_pve_configuration.csv",
			"super_pve_unitformation.csv",
			"super_resource_tile.csv",
			"tap_resource_price.csv",
			"tap_resource_weight.csv",
			"teaching_guide_mail.csv",
			"territory_score_reward.csv",
			"tournament_rule_alliance_flag.csv",
			"tournament_rule_flagplacing.csv",
			"tournament_rule_gather.csv",
			"tournament_rule_general_enhance.csv",
			"tournament_rule_general_exp.csv",
			"tournament_rule_glory.csv",
			"tournament_rule_kill_troop.csv",
			"tournament_rule_train_troop.csv",
			"treasure.csv",
			"troop_stats.csv",
			"troops_configuration.csv",
			"vip.csv",
			"world_boss_configuration.csv",
			"world_map_illustration.csv",
        };

        /// <summary>
        /// Returns an empty string when the mirror lacks the file. InitGDSData treats a missing
        /// file and an empty file the same way: it skips the table and does not mark the data as
        /// corrupted.
        /// </summary>
        string GetGDSFileData(string filename)
        {
            if (!App.FileMirror.IsMirrorFileExist(filename))
            {
                return string.Empty;
            }
            return App.FileMirror.ReadMirrorFileAsText(filename);
        }

		/// <summary>
		/// Contains no yield return, so all of its work runs on the first MoveNext. It must run
		/// before InitGDSData for IsIniting to be meaningful during the load.
		/// </summary>
		public IEnumerator StartInit(){
			this.isInited = false;
			this.isIniting = true;
			yield break;
		}

		/// <summary>
		/// Writes the DB token before raising the flags. If FinishInitDB throws, isInited stays
		/// false and isIniting stays true.
		/// </summary>
		public IEnumerator FinishInit(){


			FinishInitDB();

			this.isInited = true;
			this.isIniting = false;
			yield break;
		}

		/// <summary>
		/// Every message goes out through LogError, so even plain messages show at error level.
		/// </summary>
		void Log(string str)
		{
			DebugLogger.LogError(str, DebuggerType.Common);
		}

		/// <summary>
		/// Logs the exception and also keeps its text in the public Exception field for callers to
		/// show.
		/// </summary>
		void LogException(Exception e)
		{
			DebugLogger.LogException(e, DebuggerType.Common);
			this.Exception = e.ToString();
		}

        /// <summary>
        /// Loads only pve_configuration, reading it straight from the raw GDS folder with
        /// File.ReadAllText instead of the mirror. A missing file therefore throws rather than
        /// being skipped, and no Lua callback or init flag is touched.
        /// </summary>
        public void InitGDSForMapEditor()
        {
            string gdsDir = App.FileMirror.RawPath(FileMirrorDef.FileCategory.GDS);
            string path = Utils.CombinePath(gdsDir, "pve_configuration.csv");
            string data = File.ReadAllText(path);

            pve_configuration.Initialize(CSVParser.Parse(data).data);
        }

	    /// <summary>
	    /// Removes three caches: the mirror folder named by the first eight characters of Utils.MD5
	    /// of the mirror root path, the files in the gdsdump folder, and the whole locales folder.
	    /// </summary>
	    public static void ClearCaChe()
	    {
	        var path = Path.Combine(Application.persistentDataPath, Utils.MD5(App.FileMirror.PathResolver.RootPath).Substring(0, 8));

            string databasePath = Path.Combine(Application.persistentDataPath, GDSMgr.tableName);
            string databaseLanguagePath = Path.Combine(Application.persistentDataPath, "locales");
	        if (Directory.Exists(path))
	        {
	            Directory.Delete(path, true);
	        }
            // Deletes only the top-level files. The gdsdump folder itself and any subfolders
            // survive, so the SQLite file is gone and the next CheckDBValidity rebuilds it.
            if (Directory.Exists(databasePath))
            {
                DirectoryInfo d = new DirectoryInfo(databasePath);
                foreach (FileInfo file in d.GetFiles())
                {
                    file.Delete();
                }
            }
            if (Directory.Exists(databaseLanguagePath))
            {
                Directory.Delete(databaseLanguagePath, true);
            }
		}

		/// <summary>
		/// Runs only when the DB was just rebuilt. It adds the md5Token row after the rows are
		/// dumped, so a session that stops before this point leaves no token, and the next
		/// CheckDBValidity reads an empty token, sees a mismatch and rebuilds. When the DB was
		/// already valid nothing is written, which keeps the token row from being duplicated.
		/// </summary>
		void FinishInitDB()
		{
		    if (!this.DBValidity)
		    {
                var keys = new[] {"gdskey", "gdscontent"};
                var content = new[] {"md5Token", this.gdsDBToken};

                this.DBInstance.InsertIntoSpecific(GDSMgr.tableName, keys, content);
                this.DBInstance.CloseSqlConnection();		        
		    }
		    this.DBValidity = true;
		}

	    /// <summary>
	    /// keys and values are parallel lists, and the loop runs over keys.Count, so a shorter
	    /// values list throws. Each row gets the key "TypeName^key" and a JSON body. Type item with
	    /// key "1001" becomes the row "item^1001".
	    /// </summary>
	    void DumpGDSToDB(Type t, List<string> keys, List<object> values)
	    {
	        int cnt = keys.Count;
	        var initialKeys = new[] {"gdskey", "gdscontent"};
            var fullKeyValuesPair = new List<string[]>();
	        for (int i=0;i<cnt;i++)
	        {
	            var singlePair = new string[2];
	            singlePair[0] = t.Name + "^" + keys[i];
	            singlePair[1] = JsonConvert.SerializeObject(values[i]);
	            fullKeyValuesPair.Add(singlePair);
	        }
	        // All rows for the type go in one InsertBulk, and the connection is closed right
	        // after, as every DB method here does.
	        this.DBInstance.InsertBulk(tableName, initialKeys, fullKeyValuesPair);
            this.DBInstance.CloseSqlConnection();
	    }

	    /// <summary>
	    /// Looks in the cache first, then in SQLite. A key with no row yields empty content, which
	    /// is handed to JsonConvert unchanged. A null result is stored but still counts as a miss
	    /// on the next Fetch, because only non-null cache hits return early.
	    /// </summary>
	    object GetGDSFromDB(Type t, string localKey)
	    {
	        var cacheKey = t.Name + "^" + localKey;
            var obj = this.cache.Fetch(cacheKey);

	        if (obj != null) return obj;

	        // The composite key is also the gdskey stored by DumpGDSToDB, so both must build
	        // "TypeName^key" the same way.
	        var content = TryGetGDSStrFromDB(cacheKey);
	        obj = JsonConvert.DeserializeObject(content, t);
            this.cache.Fill(cacheKey, obj);

	        return obj;
	    }

	    /// <summary>
	    /// True when the SQLite file matches the current CSV MD5s, or when no type is registered.
	    /// False after DeployEmptyDB, until FinishInitDB writes the token.
	    /// </summary>
	    bool DBValidity { get; set; }

	    
		/// <summary>
		/// Builds the token from the current CSV MD5s, reads the stored token, and rebuilds the DB
		/// when the file is missing or the tokens differ. It must run before GDSClassPostProcessor,
		/// which passes the resulting flag on to each registered type.
		/// </summary>
		void CheckDBValidity()
		{
		    this.DBValidity = false;
		    if (GDSLiveInDB.Count <= 0)
		    {
		        this.DBValidity = true;
		        return;
		    }

		    // Token order follows the HashSet's enumeration order, so the stored token matches
		    // only if that order stays the same between runs.
		    var stringBuilder = new System.Text.StringBuilder();
		    foreach (var type in GDSLiveInDB)
		    {
		        stringBuilder.Append(App.FileMirror.GetMD5(type.Name + ".csv"));
		        stringBuilder.Append('#');
		    }
		    this.gdsDBToken = stringBuilder.ToString();

		    // The folder is created first so that both the existence check and DeployEmptyDB's
		    // CreateFile have a parent directory.
		    App.FileOperateMgr.CreateDirIfNotExist(dbDirPath);
            if (App.FileOperateMgr.IsFileExist(dbFilePath))
            {
                var localMd5 = string.Empty;
                var condition = "SELECT gdscontent FROM gdsdump WHERE gdskey = 'md5Token'";

                var reader = DBInstance.ExecuteQuery(condition);
                // If no md5Token row exists, as after an interrupted dump, localMd5 stays empty
                // and can never equal a non-empty token, so the DB is rebuilt.
                if (reader.Read())
                {
                    localMd5 = Convert.ToString(reader.GetValue(0));
                }
                reader.Close();
                DBInstance.CloseSqlConnection();

                this.DBValidity = (localMd5 == this.gdsDBToken);
            }
		    // Covers both a missing file and a token mismatch.
		    if (!this.DBValidity)
		    {
		        DeployEmptyDB();
		    }
		}

	    /// <summary>
	    /// Acts only on types in GDSLiveInDB. It reflectively calls the type's static
	    /// TransitionToExternalMode with the reader delegate, the negated DBValidity and the writer
	    /// delegate, in that order, so the static method's parameters must match that order.
	    /// </summary>
	    void GDSClassPostProcessor(Type type)
	    {
            if (!GDSLiveInDB.Contains(type))
            {
                return;
            }
	        var staticMethod = "TransitionToExternalMode";
	        var inParams = new object[]
	        {
	            (Func<Type, string, object>)GetGDSFromDB, !this.DBValidity,
                (Action<Type, List<string>, List<object>>)DumpGDSToDB
	        };

	        Utils.CallStaticFunc(type, staticMethod, inParams);

	        // Forces a full garbage collection after every registered type, which adds a pause per
	        // type.
	        GC.Collect();
	    }

	    /// <summary>
	    /// The old file is deleted through its relative path and the new one is created through its
	    /// absolute path. The table gets two text columns that match the keys used by DumpGDSToDB
	    /// and FinishInitDB.
	    /// </summary>
	    void DeployEmptyDB()
	    {
	        App.FileOperateMgr.DeleteIfExist(dbFilePath);

	        // Creates an empty SQLite file at the absolute path before DbAccess opens it to add
	        // the table.
	        SqliteConnection.CreateFile(dbFileFullPath);
	        var tableForamt = new Dictionary<string, string>();

	        tableForamt.Add("gdskey", "text");
	        tableForamt.Add("gdscontent", "text");

	        DBInstance.CreateTable(tableName, tableForamt);
	    }

	    /// <summary>
	    /// Every use calls DbAccess.GetInstance again with the absolute file path and the name
	    /// "gds_dump". Each DB method in this class ends with CloseSqlConnection.
	    /// </summary>
	    DbAccess DBInstance
	    {
	        get { return DbAccess.GetInstance(dbFileFullPath, "gds_dump"); }
	    }

	    /// <summary>
	    /// Returns the stored JSON for one key, or an empty string when no row matches. A null key
	    /// is treated as empty.
	    /// </summary>
	    string TryGetGDSStrFromDB(string key)
	    {
            // Doubling single quotes keeps the key inside the SQL literal. The key item^a'b
            // becomes 'item^a''b'.
            var condition = "SELECT gdscontent FROM gdsdump WHERE gdskey = '" + (key ?? string.Empty).Replace("'", "''") + "'";
            SqliteDataReader reader = DBInstance.ExecuteQuery(condition);
            var content = reader.Read() ? Convert.ToString(reader.GetValue(0)) : string.Empty;

            reader.Close();
            DBInstance.CloseSqlConnection();
            return content;
	    }

		/// <summary>
		/// Loads tables 0 to 157 one after another, each in its own try. No step yields a value, so
		/// the whole load finishes within the first MoveNext. The first exception is logged, sets
		/// isDataCorrupted and ends the coroutine, which leaves every later table uninitialized.
		/// </summary>
		public IEnumerator InitGDSData() {
			// The Lua function is looked up once, outside any try. If it is missing, func is null
			// and the first non-empty table throws at its Lua call inside the try, which marks the
			// data as corrupted.
			SLua.LuaFunction func = LuaGameManager.instance().GetState().getFunction("gdsInitCallback");
			
			try {
				
			    // Index 0 is alliance.csv. Its C# table is initialized from parsed rows before Lua
			    // gets the raw text under the name "alliance".
			    string alliance_data = GetGDSFileData(gdsFiles[0]);
			    if (!string.IsNullOrEmpty(alliance_data)){
			    	alliance.Initialize(CSVParser.Parse(alliance_data).data);
				   	func.call("alliance", alliance_data);
				}	
			    
			} catch (Exception e) {
				// A failure here leaves alliance_boss and every later table unloaded, because the
				// catch ends the coroutine.
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 1 is alliance_boss.csv. An empty or missing file skips both Initialize and
			    // the Lua call.
			    string alliance_boss_data = GetGDSFileData(gdsFiles[1]);
			    if (!string.IsNullOrEmpty(alliance_boss_data)){
			    	alliance_boss.Initialize(CSVParser.Parse(alliance_boss_data).data);
				   	func.call("alliance_boss", alliance_boss_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 2 is alliance_boss_configuration.csv. If this throws,
			    // alliance_boss_rank_reward onward is never loaded.
			    string alliance_boss_configuration_data = GetGDSFileData(gdsFiles[2]);
			    if (!string.IsNullOrEmpty(alliance_boss_configuration_data)){
			    	alliance_boss_configuration.Initialize(CSVParser.Parse(alliance_boss_configuration_data).data);
				   	func.call("alliance_boss_configuration", alliance_boss_configuration_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 3 is alliance_boss_rank_reward.csv. The Lua key repeats the file's base
			    // name.
			    string alliance_boss_rank_reward_data = GetGDSFileData(gdsFiles[3]);
			    if (!string.IsNullOrEmpty(alliance_boss_rank_reward_data)){
			    	alliance_boss_rank_reward.Initialize(CSVParser.Parse(alliance_boss_rank_reward_data).data);
				   	func.call("alliance_boss_rank_reward", alliance_boss_rank_reward_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 4 is alliance_building.csv. Initialize runs first, so if Lua throws, this
			    // table is filled yet the data is still marked corrupted.
			    string alliance_building_data = GetGDSFileData(gdsFiles[4]);
			    if (!string.IsNullOrEmpty(alliance_building_data)){
			    	alliance_building.Initialize(CSVParser.Parse(alliance_building_data).data);
				   	func.call("alliance_building", alliance_building_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 5 is alliance_contribute.csv. A failure here stops the load before
			    // alliance_gift.
			    string alliance_contribute_data = GetGDSFileData(gdsFiles[5]);
			    if (!string.IsNullOrEmpty(alliance_contribute_data)){
			    	alliance_contribute.Initialize(CSVParser.Parse(alliance_contribute_data).data);
				   	func.call("alliance_contribute", alliance_contribute_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 6 is alliance_gift.csv. Lua receives the unparsed CSV text, not the rows
			    // given to Initialize.
			    string alliance_gift_data = GetGDSFileData(gdsFiles[6]);
			    if (!string.IsNullOrEmpty(alliance_gift_data)){
			    	alliance_gift.Initialize(CSVParser.Parse(alliance_gift_data).data);
				   	func.call("alliance_gift", alliance_gift_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 7 is alliance_shop.csv. A missing mirror file is skipped without setting
			    // isDataCorrupted.
			    string alliance_shop_data = GetGDSFileData(gdsFiles[7]);
			    if (!string.IsNullOrEmpty(alliance_shop_data)){
			    	alliance_shop.Initialize(CSVParser.Parse(alliance_shop_data).data);
				   	func.call("alliance_shop", alliance_shop_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 8 is alliance_territory_score.csv. If this throws, arena_rank and
			    // everything after it stay unloaded.
			    string alliance_territory_score_data = GetGDSFileData(gdsFiles[8]);
			    if (!string.IsNullOrEmpty(alliance_territory_score_data)){
			    	alliance_territory_score.Initialize(CSVParser.Parse(alliance_territory_score_data).data);
				   	func.call("alliance_territory_score", alliance_territory_score_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 9 is arena_rank.csv. The Lua name must match what gdsInitCallback expects.
			    string arena_rank_data = GetGDSFileData(gdsFiles[9]);
			    if (!string.IsNullOrEmpty(arena_rank_data)){
			    	arena_rank.Initialize(CSVParser.Parse(arena_rank_data).data);
				   	func.call("arena_rank", arena_rank_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 10 is arena_robot.csv. A parse error in CSVParser is caught here like any
			    // other failure.
			    string arena_robot_data = GetGDSFileData(gdsFiles[10]);
			    if (!string.IsNullOrEmpty(arena_robot_data)){
			    	arena_robot.Initialize(CSVParser.Parse(arena_robot_data).data);
				   	func.call("arena_robot", arena_robot_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 11 is arena_shop.csv. A failure here stops the load before
			    // arena_vip_times.
			    string arena_shop_data = GetGDSFileData(gdsFiles[11]);
			    if (!string.IsNullOrEmpty(arena_shop_data)){
			    	arena_shop.Initialize(CSVParser.Parse(arena_shop_data).data);
				   	func.call("arena_shop", arena_shop_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 12 is arena_vip_times.csv. Empty text skips both the C# and the Lua side.
			    string arena_vip_times_data = GetGDSFileData(gdsFiles[12]);
			    if (!string.IsNullOrEmpty(arena_vip_times_data)){
			    	arena_vip_times.Initialize(CSVParser.Parse(arena_vip_times_data).data);
				   	func.call("arena_vip_times", arena_vip_times_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 13 is border_fortress_reward.csv. If this throws, border_fortress_rule
			    // onward is never loaded.
			    string border_fortress_reward_data = GetGDSFileData(gdsFiles[13]);
			    if (!string.IsNullOrEmpty(border_fortress_reward_data)){
			    	border_fortress_reward.Initialize(CSVParser.Parse(border_fortress_reward_data).data);
				   	func.call("border_fortress_reward", border_fortress_reward_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 14 is border_fortress_rule.csv. Initialize comes before the Lua call.
			    string border_fortress_rule_data = GetGDSFileData(gdsFiles[14]);
			    if (!string.IsNullOrEmpty(border_fortress_rule_data)){
			    	border_fortress_rule.Initialize(CSVParser.Parse(border_fortress_rule_data).data);
				   	func.call("border_fortress_rule", border_fortress_rule_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 15 is border_fortress_score.csv. A failure here leaves buff_classify
			    // onward unloaded.
			    string border_fortress_score_data = GetGDSFileData(gdsFiles[15]);
			    if (!string.IsNullOrEmpty(border_fortress_score_data)){
			    	border_fortress_score.Initialize(CSVParser.Parse(border_fortress_score_data).data);
				   	func.call("border_fortress_score", border_fortress_score_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 16 is buff_classify.csv. Lua gets the raw text under "buff_classify".
			    string buff_classify_data = GetGDSFileData(gdsFiles[16]);
			    if (!string.IsNullOrEmpty(buff_classify_data)){
			    	buff_classify.Initialize(CSVParser.Parse(buff_classify_data).data);
				   	func.call("buff_classify", buff_classify_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 17 is buff_table.csv. If this throws, building_archercamp and all later
			    // tables stay unloaded.
			    string buff_table_data = GetGDSFileData(gdsFiles[17]);
			    if (!string.IsNullOrEmpty(buff_table_data)){
			    	buff_table.Initialize(CSVParser.Parse(buff_table_data).data);
				   	func.call("buff_table", buff_table_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 18 is building_archercamp.csv, the first of the building tables.
			    string building_archercamp_data = GetGDSFileData(gdsFiles[18]);
			    if (!string.IsNullOrEmpty(building_archercamp_data)){
			    	building_archercamp.Initialize(CSVParser.Parse(building_archercamp_data).data);
				   	func.call("building_archercamp", building_archercamp_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 19 is building_cavalrycamp.csv. A missing file is silently skipped.
			    string building_cavalrycamp_data = GetGDSFileData(gdsFiles[19]);
			    if (!string.IsNullOrEmpty(building_cavalrycamp_data)){
			    	building_cavalrycamp.Initialize(CSVParser.Parse(building_cavalrycamp_data).data);
				   	func.call("building_cavalrycamp", building_cavalrycamp_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 20 is building_farm.csv. A failure here stops the load before
			    // building_fortress.
			    string building_farm_data = GetGDSFileData(gdsFiles[20]);
			    if (!string.IsNullOrEmpty(building_farm_data)){
			    	building_farm.Initialize(CSVParser.Parse(building_farm_data).data);
				   	func.call("building_farm", building_farm_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 21 is building_fortress.csv. If Lua throws, the C# table keeps its new
			    // rows.
			    string building_fortress_data = GetGDSFileData(gdsFiles[21]);
			    if (!string.IsNullOrEmpty(building_fortress_data)){
			    	building_fortress.Initialize(CSVParser.Parse(building_fortress_data).data);
				   	func.call("building_fortress", building_fortress_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 22 is building_home.csv. If this throws, building_infantrycamp onward is
			    // never loaded.
			    string building_home_data = GetGDSFileData(gdsFiles[22]);
			    if (!string.IsNullOrEmpty(building_home_data)){
			    	building_home.Initialize(CSVParser.Parse(building_home_data).data);
				   	func.call("building_home", building_home_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 23 is building_infantrycamp.csv. Lua receives the unparsed CSV text.
			    string building_infantrycamp_data = GetGDSFileData(gdsFiles[23]);
			    if (!string.IsNullOrEmpty(building_infantrycamp_data)){
			    	building_infantrycamp.Initialize(CSVParser.Parse(building_infantrycamp_data).data);
				   	func.call("building_infantrycamp", building_infantrycamp_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 24 is building_loggingcamp.csv. A failure here leaves building_mass_center
			    // onward unloaded.
			    string building_loggingcamp_data = GetGDSFileData(gdsFiles[24]);
			    if (!string.IsNullOrEmpty(building_loggingcamp_data)){
			    	building_loggingcamp.Initialize(CSVParser.Parse(building_loggingcamp_data).data);
				   	func.call("building_loggingcamp", building_loggingcamp_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 25 is building_mass_center.csv. Empty text skips the table without error.
			    string building_mass_center_data = GetGDSFileData(gdsFiles[25]);
			    if (!string.IsNullOrEmpty(building_mass_center_data)){
			    	building_mass_center.Initialize(CSVParser.Parse(building_mass_center_data).data);
				   	func.call("building_mass_center", building_mass_center_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 26 is building_officerquarter.csv. If this throws, building_pikemancamp
			    // onward stays unloaded.
			    string building_officerquarter_data = GetGDSFileData(gdsFiles[26]);
			    if (!string.IsNullOrEmpty(building_officerquarter_data)){
			    	building_officerquarter.Initialize(CSVParser.Parse(building_officerquarter_data).data);
				   	func.call("building_officerquarter", building_officerquarter_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 27 is building_pikemancamp.csv. The Lua key equals the file's base name.
			    string building_pikemancamp_data = GetGDSFileData(gdsFiles[27]);
			    if (!string.IsNullOrEmpty(building_pikemancamp_data)){
			    	building_pikemancamp.Initialize(CSVParser.Parse(building_pikemancamp_data).data);
				   	func.call("building_pikemancamp", building_pikemancamp_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 28 is building_rallypoint.csv. A failure here stops the load before
			    // building_relatetroop.
			    string building_rallypoint_data = GetGDSFileData(gdsFiles[28]);
			    if (!string.IsNullOrEmpty(building_rallypoint_data)){
			    	building_rallypoint.Initialize(CSVParser.Parse(building_rallypoint_data).data);
				   	func.call("building_rallypoint", building_rallypoint_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 29 is building_relatetroop.csv. Initialize runs before Lua sees the text.
			    string building_relatetroop_data = GetGDSFileData(gdsFiles[29]);
			    if (!string.IsNullOrEmpty(building_relatetroop_data)){
			    	building_relatetroop.Initialize(CSVParser.Parse(building_relatetroop_data).data);
				   	func.call("building_relatetroop", building_relatetroop_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 30 is building_researchcenter.csv. If this throws, the building_secondary
			    // tables are never reached.
			    string building_researchcenter_data = GetGDSFileData(gdsFiles[30]);
			    if (!string.IsNullOrEmpty(building_researchcenter_data)){
			    	building_researchcenter.Initialize(CSVParser.Parse(building_researchcenter_data).data);
				   	func.call("building_researchcenter", building_researchcenter_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 31 is building_secondary_archergeneralstatue.csv, the first of the
			    // building_secondary tables.
			    string building_secondary_archergeneralstatue_data = GetGDSFileData(gdsFiles[31]);
			    if (!string.IsNullOrEmpty(building_secondary_archergeneralstatue_data)){
			    	building_secondary_archergeneralstatue.Initialize(CSVParser.Parse(building_secondary_archergeneralstatue_data).data);
				   	func.call("building_secondary_archergeneralstatue", building_secondary_archergeneralstatue_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 32 is building_secondary_cavalrygeneralstatue.csv. A missing file skips
			    // both the C# and the Lua side.
			    string building_secondary_cavalrygeneralstatue_data = GetGDSFileData(gdsFiles[32]);
			    if (!string.IsNullOrEmpty(building_secondary_cavalrygeneralstatue_data)){
			    	building_secondary_cavalrygeneralstatue.Initialize(CSVParser.Parse(building_secondary_cavalrygeneralstatue_data).data);
				   	func.call("building_secondary_cavalrygeneralstatue", building_secondary_cavalrygeneralstatue_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 33 is building_secondary_farm.csv. A failure here leaves
			    // building_secondary_home onward unloaded.
			    string building_secondary_farm_data = GetGDSFileData(gdsFiles[33]);
			    if (!string.IsNullOrEmpty(building_secondary_farm_data)){
			    	building_secondary_farm.Initialize(CSVParser.Parse(building_secondary_farm_data).data);
				   	func.call("building_secondary_farm", building_secondary_farm_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 34 is building_secondary_home.csv. Lua gets the raw text under
			    // "building_secondary_home".
			    string building_secondary_home_data = GetGDSFileData(gdsFiles[34]);
			    if (!string.IsNullOrEmpty(building_secondary_home_data)){
			    	building_secondary_home.Initialize(CSVParser.Parse(building_secondary_home_data).data);
				   	func.call("building_secondary_home", building_secondary_home_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 35 is building_secondary_infantrygeneralstatue.csv. If this throws, the
			    // load ends before building_secondary_loggingcamp.
			    string building_secondary_infantrygeneralstatue_data = GetGDSFileData(gdsFiles[35]);
			    if (!string.IsNullOrEmpty(building_secondary_infantrygeneralstatue_data)){
			    	building_secondary_infantrygeneralstatue.Initialize(CSVParser.Parse(building_secondary_infantrygeneralstatue_data).data);
				   	func.call("building_secondary_infantrygeneralstatue", building_secondary_infantrygeneralstatue_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 36 is building_secondary_loggingcamp.csv. Empty text counts as absent, not
			    // corrupt.
			    string building_secondary_loggingcamp_data = GetGDSFileData(gdsFiles[36]);
			    if (!string.IsNullOrEmpty(building_secondary_loggingcamp_data)){
			    	building_secondary_loggingcamp.Initialize(CSVParser.Parse(building_secondary_loggingcamp_data).data);
				   	func.call("building_secondary_loggingcamp", building_secondary_loggingcamp_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 37 is building_secondary_marchcenter.csv. A failure here stops the load
			    // before building_secondary_pikemangeneralstatue.
			    string building_secondary_marchcenter_data = GetGDSFileData(gdsFiles[37]);
			    if (!string.IsNullOrEmpty(building_secondary_marchcenter_data)){
			    	building_secondary_marchcenter.Initialize(CSVParser.Parse(building_secondary_marchcenter_data).data);
				   	func.call("building_secondary_marchcenter", building_secondary_marchcenter_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 38 is building_secondary_pikemangeneralstatue.csv. Initialize is called
			    // before the Lua callback.
			    string building_secondary_pikemangeneralstatue_data = GetGDSFileData(gdsFiles[38]);
			    if (!string.IsNullOrEmpty(building_secondary_pikemangeneralstatue_data)){
			    	building_secondary_pikemangeneralstatue.Initialize(CSVParser.Parse(building_secondary_pikemangeneralstatue_data).data);
				   	func.call("building_secondary_pikemangeneralstatue", building_secondary_pikemangeneralstatue_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 39 is building_secondary_productionstatue.csv. If this throws,
			    // building_secondary_robcenter onward stays unloaded.
			    string building_secondary_productionstatue_data = GetGDSFileData(gdsFiles[39]);
			    if (!string.IsNullOrEmpty(building_secondary_productionstatue_data)){
			    	building_secondary_productionstatue.Initialize(CSVParser.Parse(building_secondary_productionstatue_data).data);
				   	func.call("building_secondary_productionstatue", building_secondary_productionstatue_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 40 is building_secondary_robcenter.csv. Lua receives the CSV text, not the
			    // parsed rows.
			    string building_secondary_robcenter_data = GetGDSFileData(gdsFiles[40]);
			    if (!string.IsNullOrEmpty(building_secondary_robcenter_data)){
			    	building_secondary_robcenter.Initialize(CSVParser.Parse(building_secondary_robcenter_data).data);
				   	func.call("building_secondary_robcenter", building_secondary_robcenter_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 41 is building_secondary_storeroom.csv. A failure here leaves
			    // building_secondary_trainingpitch onward unloaded.
			    string building_secondary_storeroom_data = GetGDSFileData(gdsFiles[41]);
			    if (!string.IsNullOrEmpty(building_secondary_storeroom_data)){
			    	building_secondary_storeroom.Initialize(CSVParser.Parse(building_secondary_storeroom_data).data);
				   	func.call("building_secondary_storeroom", building_secondary_storeroom_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 42 is building_secondary_trainingpitch.csv. A missing mirror file is
			    // skipped.
			    string building_secondary_trainingpitch_data = GetGDSFileData(gdsFiles[42]);
			    if (!string.IsNullOrEmpty(building_secondary_trainingpitch_data)){
			    	building_secondary_trainingpitch.Initialize(CSVParser.Parse(building_secondary_trainingpitch_data).data);
				   	func.call("building_secondary_trainingpitch", building_secondary_trainingpitch_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 43 is building_secondary_transportfield.csv. If this throws,
			    // building_secondary_turret onward is never loaded.
			    string building_secondary_transportfield_data = GetGDSFileData(gdsFiles[43]);
			    if (!string.IsNullOrEmpty(building_secondary_transportfield_data)){
			    	building_secondary_transportfield.Initialize(CSVParser.Parse(building_secondary_transportfield_data).data);
				   	func.call("building_secondary_transportfield", building_secondary_transportfield_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 44 is building_secondary_turret.csv, the last building_secondary table.
			    string building_secondary_turret_data = GetGDSFileData(gdsFiles[44]);
			    if (!string.IsNullOrEmpty(building_secondary_turret_data)){
			    	building_secondary_turret.Initialize(CSVParser.Parse(building_secondary_turret_data).data);
				   	func.call("building_secondary_turret", building_secondary_turret_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 45 is building_sentry.csv. A failure here stops the load before
			    // building_storehouse.
			    string building_sentry_data = GetGDSFileData(gdsFiles[45]);
			    if (!string.IsNullOrEmpty(building_sentry_data)){
			    	building_sentry.Initialize(CSVParser.Parse(building_sentry_data).data);
				   	func.call("building_sentry", building_sentry_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 46 is building_storehouse.csv. The Lua key matches the base name.
			    string building_storehouse_data = GetGDSFileData(gdsFiles[46]);
			    if (!string.IsNullOrEmpty(building_storehouse_data)){
			    	building_storehouse.Initialize(CSVParser.Parse(building_storehouse_data).data);
				   	func.call("building_storehouse", building_storehouse_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 47 is building_wall.csv. If this throws, buy_attack_super_pve_times onward
			    // stays unloaded.
			    string building_wall_data = GetGDSFileData(gdsFiles[47]);
			    if (!string.IsNullOrEmpty(building_wall_data)){
			    	building_wall.Initialize(CSVParser.Parse(building_wall_data).data);
				   	func.call("building_wall", building_wall_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 48 is buy_attack_super_pve_times.csv. Empty text skips both calls.
			    string buy_attack_super_pve_times_data = GetGDSFileData(gdsFiles[48]);
			    if (!string.IsNullOrEmpty(buy_attack_super_pve_times_data)){
			    	buy_attack_super_pve_times.Initialize(CSVParser.Parse(buy_attack_super_pve_times_data).data);
				   	func.call("buy_attack_super_pve_times", buy_attack_super_pve_times_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 49 is buy_game_level_extraneous_income.csv. A failure here leaves
			    // buy_stamina_times onward unloaded.
			    string buy_game_level_extraneous_income_data = GetGDSFileData(gdsFiles[49]);
			    if (!string.IsNullOrEmpty(buy_game_level_extraneous_income_data)){
			    	buy_game_level_extraneous_income.Initialize(CSVParser.Parse(buy_game_level_extraneous_income_data).data);
				   	func.call("buy_game_level_extraneous_income", buy_game_level_extraneous_income_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 50 is buy_stamina_times.csv. If Lua throws, the C# side is already filled.
			    string buy_stamina_times_data = GetGDSFileData(gdsFiles[50]);
			    if (!string.IsNullOrEmpty(buy_stamina_times_data)){
			    	buy_stamina_times.Initialize(CSVParser.Parse(buy_stamina_times_data).data);
				   	func.call("buy_stamina_times", buy_stamina_times_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 51 is camp_leadership.csv. If this throws, camp_reward onward is never
			    // loaded.
			    string camp_leadership_data = GetGDSFileData(gdsFiles[51]);
			    if (!string.IsNullOrEmpty(camp_leadership_data)){
			    	camp_leadership.Initialize(CSVParser.Parse(camp_leadership_data).data);
				   	func.call("camp_leadership", camp_leadership_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 52 is camp_reward.csv. Lua gets the unparsed text under "camp_reward".
			    string camp_reward_data = GetGDSFileData(gdsFiles[52]);
			    if (!string.IsNullOrEmpty(camp_reward_data)){
			    	camp_reward.Initialize(CSVParser.Parse(camp_reward_data).data);
				   	func.call("camp_reward", camp_reward_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 53 is camp_skill.csv. A failure here stops the load before
			    // camp_skill_buy_price.
			    string camp_skill_data = GetGDSFileData(gdsFiles[53]);
			    if (!string.IsNullOrEmpty(camp_skill_data)){
			    	camp_skill.Initialize(CSVParser.Parse(camp_skill_data).data);
				   	func.call("camp_skill", camp_skill_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 54 is camp_skill_buy_price.csv. A missing file is skipped without marking
			    // corruption.
			    string camp_skill_buy_price_data = GetGDSFileData(gdsFiles[54]);
			    if (!string.IsNullOrEmpty(camp_skill_buy_price_data)){
			    	camp_skill_buy_price.Initialize(CSVParser.Parse(camp_skill_buy_price_data).data);
				   	func.call("camp_skill_buy_price", camp_skill_buy_price_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 55 is capital_occupy_time.csv. If this throws, capital_war_fortress onward
			    // stays unloaded.
			    string capital_occupy_time_data = GetGDSFileData(gdsFiles[55]);
			    if (!string.IsNullOrEmpty(capital_occupy_time_data)){
			    	capital_occupy_time.Initialize(CSVParser.Parse(capital_occupy_time_data).data);
				   	func.call("capital_occupy_time", capital_occupy_time_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 56 is capital_war_fortress.csv. Initialize precedes the Lua call.
			    string capital_war_fortress_data = GetGDSFileData(gdsFiles[56]);
			    if (!string.IsNullOrEmpty(capital_war_fortress_data)){
			    	capital_war_fortress.Initialize(CSVParser.Parse(capital_war_fortress_data).data);
				   	func.call("capital_war_fortress", capital_war_fortress_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 57 is capital_war_reward.csv. A failure here leaves capital_war_score
			    // onward unloaded.
			    string capital_war_reward_data = GetGDSFileData(gdsFiles[57]);
			    if (!string.IsNullOrEmpty(capital_war_reward_data)){
			    	capital_war_reward.Initialize(CSVParser.Parse(capital_war_reward_data).data);
				   	func.call("capital_war_reward", capital_war_reward_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 58 is capital_war_score.csv. The Lua key equals the file's base name.
			    string capital_war_score_data = GetGDSFileData(gdsFiles[58]);
			    if (!string.IsNullOrEmpty(capital_war_score_data)){
			    	capital_war_score.Initialize(CSVParser.Parse(capital_war_score_data).data);
				   	func.call("capital_war_score", capital_war_score_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 59 is chat_expression.csv. If this throws, chest onward is never loaded.
			    string chat_expression_data = GetGDSFileData(gdsFiles[59]);
			    if (!string.IsNullOrEmpty(chat_expression_data)){
			    	chat_expression.Initialize(CSVParser.Parse(chat_expression_data).data);
				   	func.call("chat_expression", chat_expression_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 60 is chest.csv. Empty text is treated as absent.
			    string chest_data = GetGDSFileData(gdsFiles[60]);
			    if (!string.IsNullOrEmpty(chest_data)){
			    	chest.Initialize(CSVParser.Parse(chest_data).data);
				   	func.call("chest", chest_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 61 is city_block.csv. A failure here stops the load before city_building.
			    string city_block_data = GetGDSFileData(gdsFiles[61]);
			    if (!string.IsNullOrEmpty(city_block_data)){
			    	city_block.Initialize(CSVParser.Parse(city_block_data).data);
				   	func.call("city_block", city_block_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 62 is city_building.csv. Lua receives the raw CSV text.
			    string city_building_data = GetGDSFileData(gdsFiles[62]);
			    if (!string.IsNullOrEmpty(city_building_data)){
			    	city_building.Initialize(CSVParser.Parse(city_building_data).data);
				   	func.call("city_building", city_building_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 63 is city_defense_repair.csv. If this throws, city_war onward stays
			    // unloaded.
			    string city_defense_repair_data = GetGDSFileData(gdsFiles[63]);
			    if (!string.IsNullOrEmpty(city_defense_repair_data)){
			    	city_defense_repair.Initialize(CSVParser.Parse(city_defense_repair_data).data);
				   	func.call("city_defense_repair", city_defense_repair_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 64 is city_war.csv. A missing mirror file skips both calls.
			    string city_war_data = GetGDSFileData(gdsFiles[64]);
			    if (!string.IsNullOrEmpty(city_war_data)){
			    	city_war.Initialize(CSVParser.Parse(city_war_data).data);
				   	func.call("city_war", city_war_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 65 is city_war_rank_reward.csv. A failure here leaves citywar_buff_tile
			    // onward unloaded.
			    string city_war_rank_reward_data = GetGDSFileData(gdsFiles[65]);
			    if (!string.IsNullOrEmpty(city_war_rank_reward_data)){
			    	city_war_rank_reward.Initialize(CSVParser.Parse(city_war_rank_reward_data).data);
				   	func.call("city_war_rank_reward", city_war_rank_reward_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 66 is citywar_buff_tile.csv, whose name has no underscore after city,
			    // unlike city_war.
			    string citywar_buff_tile_data = GetGDSFileData(gdsFiles[66]);
			    if (!string.IsNullOrEmpty(citywar_buff_tile_data)){
			    	citywar_buff_tile.Initialize(CSVParser.Parse(citywar_buff_tile_data).data);
				   	func.call("citywar_buff_tile", citywar_buff_tile_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 67 is citywar_tile.csv. If this throws, common_reward onward is never
			    // loaded.
			    string citywar_tile_data = GetGDSFileData(gdsFiles[67]);
			    if (!string.IsNullOrEmpty(citywar_tile_data)){
			    	citywar_tile.Initialize(CSVParser.Parse(citywar_tile_data).data);
				   	func.call("citywar_tile", citywar_tile_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 68 is common_reward.csv. Initialize runs before the Lua callback.
			    string common_reward_data = GetGDSFileData(gdsFiles[68]);
			    if (!string.IsNullOrEmpty(common_reward_data)){
			    	common_reward.Initialize(CSVParser.Parse(common_reward_data).data);
				   	func.call("common_reward", common_reward_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 69 is daily_quest_pond.csv. A failure here stops the load before
			    // daily_quest_quality.
			    string daily_quest_pond_data = GetGDSFileData(gdsFiles[69]);
			    if (!string.IsNullOrEmpty(daily_quest_pond_data)){
			    	daily_quest_pond.Initialize(CSVParser.Parse(daily_quest_pond_data).data);
				   	func.call("daily_quest_pond", daily_quest_pond_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 70 is daily_quest_quality.csv. Lua gets the text under
			    // "daily_quest_quality".
			    string daily_quest_quality_data = GetGDSFileData(gdsFiles[70]);
			    if (!string.IsNullOrEmpty(daily_quest_quality_data)){
			    	daily_quest_quality.Initialize(CSVParser.Parse(daily_quest_quality_data).data);
				   	func.call("daily_quest_quality", daily_quest_quality_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 71 is daily_quest_stars.csv. If this throws, dailyactivity_quest onward
			    // stays unloaded.
			    string daily_quest_stars_data = GetGDSFileData(gdsFiles[71]);
			    if (!string.IsNullOrEmpty(daily_quest_stars_data)){
			    	daily_quest_stars.Initialize(CSVParser.Parse(daily_quest_stars_data).data);
				   	func.call("daily_quest_stars", daily_quest_stars_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 72 is dailyactivity_quest.csv. Empty text skips the table.
			    string dailyactivity_quest_data = GetGDSFileData(gdsFiles[72]);
			    if (!string.IsNullOrEmpty(dailyactivity_quest_data)){
			    	dailyactivity_quest.Initialize(CSVParser.Parse(dailyactivity_quest_data).data);
				   	func.call("dailyactivity_quest", dailyactivity_quest_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 73 is dailyactivity_reward.csv. A failure here leaves
			    // equipment_attribute_table onward unloaded.
			    string dailyactivity_reward_data = GetGDSFileData(gdsFiles[73]);
			    if (!string.IsNullOrEmpty(dailyactivity_reward_data)){
			    	dailyactivity_reward.Initialize(CSVParser.Parse(dailyactivity_reward_data).data);
				   	func.call("dailyactivity_reward", dailyactivity_reward_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 74 is equipment_attribute_table.csv, the first of the equipment tables.
			    string equipment_attribute_table_data = GetGDSFileData(gdsFiles[74]);
			    if (!string.IsNullOrEmpty(equipment_attribute_table_data)){
			    	equipment_attribute_table.Initialize(CSVParser.Parse(equipment_attribute_table_data).data);
				   	func.call("equipment_attribute_table", equipment_attribute_table_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 75 is equipment_evlove.csv. The file name, class name and Lua key all use
			    // this spelling, so they must stay in step.
			    string equipment_evlove_data = GetGDSFileData(gdsFiles[75]);
			    if (!string.IsNullOrEmpty(equipment_evlove_data)){
			    	equipment_evlove.Initialize(CSVParser.Parse(equipment_evlove_data).data);
				   	func.call("equipment_evlove", equipment_evlove_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 76 is equipment_initial.csv. If this throws, equipment_levelup onward is
			    // never loaded.
			    string equipment_initial_data = GetGDSFileData(gdsFiles[76]);
			    if (!string.IsNullOrEmpty(equipment_initial_data)){
			    	equipment_initial.Initialize(CSVParser.Parse(equipment_initial_data).data);
				   	func.call("equipment_initial", equipment_initial_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 77 is equipment_levelup.csv. A missing file is skipped silently.
			    string equipment_levelup_data = GetGDSFileData(gdsFiles[77]);
			    if (!string.IsNullOrEmpty(equipment_levelup_data)){
			    	equipment_levelup.Initialize(CSVParser.Parse(equipment_levelup_data).data);
				   	func.call("equipment_levelup", equipment_levelup_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 78 is equipment_list.csv. A failure here stops the load before
			    // equipment_list_fragment.
			    string equipment_list_data = GetGDSFileData(gdsFiles[78]);
			    if (!string.IsNullOrEmpty(equipment_list_data)){
			    	equipment_list.Initialize(CSVParser.Parse(equipment_list_data).data);
				   	func.call("equipment_list", equipment_list_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 79 is equipment_list_fragment.csv. Lua receives unparsed text.
			    string equipment_list_fragment_data = GetGDSFileData(gdsFiles[79]);
			    if (!string.IsNullOrEmpty(equipment_list_fragment_data)){
			    	equipment_list_fragment.Initialize(CSVParser.Parse(equipment_list_fragment_data).data);
				   	func.call("equipment_list_fragment", equipment_list_fragment_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 80 is equipment_stats.csv. If this throws, equipment_table_pond onward
			    // stays unloaded.
			    string equipment_stats_data = GetGDSFileData(gdsFiles[80]);
			    if (!string.IsNullOrEmpty(equipment_stats_data)){
			    	equipment_stats.Initialize(CSVParser.Parse(equipment_stats_data).data);
				   	func.call("equipment_stats", equipment_stats_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 81 is equipment_table_pond.csv. Initialize comes before Lua.
			    string equipment_table_pond_data = GetGDSFileData(gdsFiles[81]);
			    if (!string.IsNullOrEmpty(equipment_table_pond_data)){
			    	equipment_table_pond.Initialize(CSVParser.Parse(equipment_table_pond_data).data);
				   	func.call("equipment_table_pond", equipment_table_pond_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 82 is equipment_upgrade.csv. A failure here leaves first_join_alliance
			    // onward unloaded.
			    string equipment_upgrade_data = GetGDSFileData(gdsFiles[82]);
			    if (!string.IsNullOrEmpty(equipment_upgrade_data)){
			    	equipment_upgrade.Initialize(CSVParser.Parse(equipment_upgrade_data).data);
				   	func.call("equipment_upgrade", equipment_upgrade_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 83 is first_join_alliance.csv. Empty text is not treated as corruption.
			    string first_join_alliance_data = GetGDSFileData(gdsFiles[83]);
			    if (!string.IsNullOrEmpty(first_join_alliance_data)){
			    	first_join_alliance.Initialize(CSVParser.Parse(first_join_alliance_data).data);
				   	func.call("first_join_alliance", first_join_alliance_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 84 is first_recharge.csv. If this throws, function_unlock onward is never
			    // loaded.
			    string first_recharge_data = GetGDSFileData(gdsFiles[84]);
			    if (!string.IsNullOrEmpty(first_recharge_data)){
			    	first_recharge.Initialize(CSVParser.Parse(first_recharge_data).data);
				   	func.call("first_recharge", first_recharge_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 85 is function_unlock.csv. The Lua key matches the base name.
			    string function_unlock_data = GetGDSFileData(gdsFiles[85]);
			    if (!string.IsNullOrEmpty(function_unlock_data)){
			    	function_unlock.Initialize(CSVParser.Parse(function_unlock_data).data);
				   	func.call("function_unlock", function_unlock_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 86 is game_level.csv. A failure here stops the load before general_combo.
			    string game_level_data = GetGDSFileData(gdsFiles[86]);
			    if (!string.IsNullOrEmpty(game_level_data)){
			    	game_level.Initialize(CSVParser.Parse(game_level_data).data);
				   	func.call("game_level", game_level_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 87 is general_combo.csv, the first of the general tables.
			    string general_combo_data = GetGDSFileData(gdsFiles[87]);
			    if (!string.IsNullOrEmpty(general_combo_data)){
			    	general_combo.Initialize(CSVParser.Parse(general_combo_data).data);
				   	func.call("general_combo", general_combo_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 88 is general_evolve.csv. If this throws, general_fragment_state onward
			    // stays unloaded.
			    string general_evolve_data = GetGDSFileData(gdsFiles[88]);
			    if (!string.IsNullOrEmpty(general_evolve_data)){
			    	general_evolve.Initialize(CSVParser.Parse(general_evolve_data).data);
				   	func.call("general_evolve", general_evolve_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 89 is general_fragment_state.csv. A missing file skips both calls.
			    string general_fragment_state_data = GetGDSFileData(gdsFiles[89]);
			    if (!string.IsNullOrEmpty(general_fragment_state_data)){
			    	general_fragment_state.Initialize(CSVParser.Parse(general_fragment_state_data).data);
				   	func.call("general_fragment_state", general_fragment_state_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 90 is general_growth.csv. A failure here leaves general_illustrations
			    // onward unloaded.
			    string general_growth_data = GetGDSFileData(gdsFiles[90]);
			    if (!string.IsNullOrEmpty(general_growth_data)){
			    	general_growth.Initialize(CSVParser.Parse(general_growth_data).data);
				   	func.call("general_growth", general_growth_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 91 is general_illustrations.csv. Lua gets the raw text.
			    string general_illustrations_data = GetGDSFileData(gdsFiles[91]);
			    if (!string.IsNullOrEmpty(general_illustrations_data)){
			    	general_illustrations.Initialize(CSVParser.Parse(general_illustrations_data).data);
				   	func.call("general_illustrations", general_illustrations_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 92 is general_level.csv. If this throws, general_reborn onward is never
			    // loaded.
			    string general_level_data = GetGDSFileData(gdsFiles[92]);
			    if (!string.IsNullOrEmpty(general_level_data)){
			    	general_level.Initialize(CSVParser.Parse(general_level_data).data);
				   	func.call("general_level", general_level_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 93 is general_reborn.csv. If Lua throws, this table stays initialized
			    // anyway.
			    string general_reborn_data = GetGDSFileData(gdsFiles[93]);
			    if (!string.IsNullOrEmpty(general_reborn_data)){
			    	general_reborn.Initialize(CSVParser.Parse(general_reborn_data).data);
				   	func.call("general_reborn", general_reborn_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 94 is general_skill.csv. A failure here stops the load before
			    // general_skill_buy.
			    string general_skill_data = GetGDSFileData(gdsFiles[94]);
			    if (!string.IsNullOrEmpty(general_skill_data)){
			    	general_skill.Initialize(CSVParser.Parse(general_skill_data).data);
				   	func.call("general_skill", general_skill_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 95 is general_skill_buy.csv. Empty text is skipped.
			    string general_skill_buy_data = GetGDSFileData(gdsFiles[95]);
			    if (!string.IsNullOrEmpty(general_skill_buy_data)){
			    	general_skill_buy.Initialize(CSVParser.Parse(general_skill_buy_data).data);
				   	func.call("general_skill_buy", general_skill_buy_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 96 is general_skill_effect.csv. If this throws, general_skill_levelup
			    // onward stays unloaded.
			    string general_skill_effect_data = GetGDSFileData(gdsFiles[96]);
			    if (!string.IsNullOrEmpty(general_skill_effect_data)){
			    	general_skill_effect.Initialize(CSVParser.Parse(general_skill_effect_data).data);
				   	func.call("general_skill_effect", general_skill_effect_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 97 is general_skill_levelup.csv. Initialize precedes the Lua call.
			    string general_skill_levelup_data = GetGDSFileData(gdsFiles[97]);
			    if (!string.IsNullOrEmpty(general_skill_levelup_data)){
			    	general_skill_levelup.Initialize(CSVParser.Parse(general_skill_levelup_data).data);
				   	func.call("general_skill_levelup", general_skill_levelup_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 98 is general_stats.csv. A failure here leaves glory_exchange onward
			    // unloaded.
			    string general_stats_data = GetGDSFileData(gdsFiles[98]);
			    if (!string.IsNullOrEmpty(general_stats_data)){
			    	general_stats.Initialize(CSVParser.Parse(general_stats_data).data);
				   	func.call("general_stats", general_stats_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 99 is glory_exchange.csv. The Lua key is "glory_exchange".
			    string glory_exchange_data = GetGDSFileData(gdsFiles[99]);
			    if (!string.IsNullOrEmpty(glory_exchange_data)){
			    	glory_exchange.Initialize(CSVParser.Parse(glory_exchange_data).data);
				   	func.call("glory_exchange", glory_exchange_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 100 is growth_fund.csv. If this throws, guide_book onward is never loaded.
			    string growth_fund_data = GetGDSFileData(gdsFiles[100]);
			    if (!string.IsNullOrEmpty(growth_fund_data)){
			    	growth_fund.Initialize(CSVParser.Parse(growth_fund_data).data);
				   	func.call("growth_fund", growth_fund_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 101 is guide_book.csv. A missing mirror file is skipped.
			    string guide_book_data = GetGDSFileData(gdsFiles[101]);
			    if (!string.IsNullOrEmpty(guide_book_data)){
			    	guide_book.Initialize(CSVParser.Parse(guide_book_data).data);
				   	func.call("guide_book", guide_book_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 102 is item.csv. A failure here stops the load before item_droplist.
			    string item_data = GetGDSFileData(gdsFiles[102]);
			    if (!string.IsNullOrEmpty(item_data)){
			    	item.Initialize(CSVParser.Parse(item_data).data);
				   	func.call("item", item_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 103 is item_droplist.csv. Lua receives the unparsed CSV.
			    string item_droplist_data = GetGDSFileData(gdsFiles[103]);
			    if (!string.IsNullOrEmpty(item_droplist_data)){
			    	item_droplist.Initialize(CSVParser.Parse(item_droplist_data).data);
				   	func.call("item_droplist", item_droplist_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 104 is kingdom_leadership.csv. If this throws, language_settings onward
			    // stays unloaded.
			    string kingdom_leadership_data = GetGDSFileData(gdsFiles[104]);
			    if (!string.IsNullOrEmpty(kingdom_leadership_data)){
			    	kingdom_leadership.Initialize(CSVParser.Parse(kingdom_leadership_data).data);
				   	func.call("kingdom_leadership", kingdom_leadership_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 105 is language_settings.csv. Empty text skips both calls.
			    string language_settings_data = GetGDSFileData(gdsFiles[105]);
			    if (!string.IsNullOrEmpty(language_settings_data)){
			    	language_settings.Initialize(CSVParser.Parse(language_settings_data).data);
				   	func.call("language_settings", language_settings_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 106 is lucky_draw.csv. A failure here leaves march_team_buff onward
			    // unloaded.
			    string lucky_draw_data = GetGDSFileData(gdsFiles[106]);
			    if (!string.IsNullOrEmpty(lucky_draw_data)){
			    	lucky_draw.Initialize(CSVParser.Parse(lucky_draw_data).data);
				   	func.call("lucky_draw", lucky_draw_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 107 is march_team_buff.csv. The Lua key equals the base name.
			    string march_team_buff_data = GetGDSFileData(gdsFiles[107]);
			    if (!string.IsNullOrEmpty(march_team_buff_data)){
			    	march_team_buff.Initialize(CSVParser.Parse(march_team_buff_data).data);
				   	func.call("march_team_buff", march_team_buff_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 108 is monster_stats.csv. If this throws, multiplier onward is never
			    // loaded.
			    string monster_stats_data = GetGDSFileData(gdsFiles[108]);
			    if (!string.IsNullOrEmpty(monster_stats_data)){
			    	monster_stats.Initialize(CSVParser.Parse(monster_stats_data).data);
				   	func.call("monster_stats", monster_stats_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 109 is multiplier.csv. Initialize runs before Lua.
			    string multiplier_data = GetGDSFileData(gdsFiles[109]);
			    if (!string.IsNullOrEmpty(multiplier_data)){
			    	multiplier.Initialize(CSVParser.Parse(multiplier_data).data);
				   	func.call("multiplier", multiplier_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 110 is mystery_shop.csv. A failure here stops the load before
			    // mystery_shop_refresh.
			    string mystery_shop_data = GetGDSFileData(gdsFiles[110]);
			    if (!string.IsNullOrEmpty(mystery_shop_data)){
			    	mystery_shop.Initialize(CSVParser.Parse(mystery_shop_data).data);
				   	func.call("mystery_shop", mystery_shop_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 111 is mystery_shop_refresh.csv. A missing file is not treated as
			    // corruption.
			    string mystery_shop_refresh_data = GetGDSFileData(gdsFiles[111]);
			    if (!string.IsNullOrEmpty(mystery_shop_refresh_data)){
			    	mystery_shop_refresh.Initialize(CSVParser.Parse(mystery_shop_refresh_data).data);
				   	func.call("mystery_shop_refresh", mystery_shop_refresh_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 112 is new_player_areas.csv. If this throws, new_player_buff_stats onward
			    // stays unloaded.
			    string new_player_areas_data = GetGDSFileData(gdsFiles[112]);
			    if (!string.IsNullOrEmpty(new_player_areas_data)){
			    	new_player_areas.Initialize(CSVParser.Parse(new_player_areas_data).data);
				   	func.call("new_player_areas", new_player_areas_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 113 is new_player_buff_stats.csv. Lua gets the raw text.
			    string new_player_buff_stats_data = GetGDSFileData(gdsFiles[113]);
			    if (!string.IsNullOrEmpty(new_player_buff_stats_data)){
			    	new_player_buff_stats.Initialize(CSVParser.Parse(new_player_buff_stats_data).data);
				   	func.call("new_player_buff_stats", new_player_buff_stats_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 114 is new_realm_tournament.csv. A failure here leaves notification onward
			    // unloaded.
			    string new_realm_tournament_data = GetGDSFileData(gdsFiles[114]);
			    if (!string.IsNullOrEmpty(new_realm_tournament_data)){
			    	new_realm_tournament.Initialize(CSVParser.Parse(new_realm_tournament_data).data);
				   	func.call("new_realm_tournament", new_realm_tournament_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 115 is notification.csv. Empty text is skipped.
			    string notification_data = GetGDSFileData(gdsFiles[115]);
			    if (!string.IsNullOrEmpty(notification_data)){
			    	notification.Initialize(CSVParser.Parse(notification_data).data);
				   	func.call("notification", notification_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 116 is online_gift.csv. If this throws, parameter onward is never loaded.
			    string online_gift_data = GetGDSFileData(gdsFiles[116]);
			    if (!string.IsNullOrEmpty(online_gift_data)){
			    	online_gift.Initialize(CSVParser.Parse(online_gift_data).data);
				   	func.call("online_gift", online_gift_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 117 is parameter.csv. The Lua key is "parameter".
			    string parameter_data = GetGDSFileData(gdsFiles[117]);
			    if (!string.IsNullOrEmpty(parameter_data)){
			    	parameter.Initialize(CSVParser.Parse(parameter_data).data);
				   	func.call("parameter", parameter_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 118 is payment.csv. A failure here stops the load before payment_ui.
			    string payment_data = GetGDSFileData(gdsFiles[118]);
			    if (!string.IsNullOrEmpty(payment_data)){
			    	payment.Initialize(CSVParser.Parse(payment_data).data);
				   	func.call("payment", payment_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 119 is payment_ui.csv. If Lua throws, the C# table is already filled.
			    string payment_ui_data = GetGDSFileData(gdsFiles[119]);
			    if (!string.IsNullOrEmpty(payment_ui_data)){
			    	payment_ui.Initialize(CSVParser.Parse(payment_ui_data).data);
				   	func.call("payment_ui", payment_ui_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 120 is player_level.csv. If this throws, player_nobility onward stays
			    // unloaded.
			    string player_level_data = GetGDSFileData(gdsFiles[120]);
			    if (!string.IsNullOrEmpty(player_level_data)){
			    	player_level.Initialize(CSVParser.Parse(player_level_data).data);
				   	func.call("player_level", player_level_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 121 is player_nobility.csv. A missing file skips both calls.
			    string player_nobility_data = GetGDSFileData(gdsFiles[121]);
			    if (!string.IsNullOrEmpty(player_nobility_data)){
			    	player_nobility.Initialize(CSVParser.Parse(player_nobility_data).data);
				   	func.call("player_nobility", player_nobility_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 122 is pve_configuration.csv, the only table InitGDSForMapEditor also
			    // loads, from the raw folder instead of the mirror.
			    string pve_configuration_data = GetGDSFileData(gdsFiles[122]);
			    if (!string.IsNullOrEmpty(pve_configuration_data)){
			    	pve_configuration.Initialize(CSVParser.Parse(pve_configuration_data).data);
				   	func.call("pve_configuration", pve_configuration_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 123 is pve_drop_limit.csv. A failure here leaves pve_unitformation onward
			    // unloaded.
			    string pve_drop_limit_data = GetGDSFileData(gdsFiles[123]);
			    if (!string.IsNullOrEmpty(pve_drop_limit_data)){
			    	pve_drop_limit.Initialize(CSVParser.Parse(pve_drop_limit_data).data);
				   	func.call("pve_drop_limit", pve_drop_limit_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 124 is pve_unitformation.csv. Lua receives unparsed text.
			    string pve_unitformation_data = GetGDSFileData(gdsFiles[124]);
			    if (!string.IsNullOrEmpty(pve_unitformation_data)){
			    	pve_unitformation.Initialize(CSVParser.Parse(pve_unitformation_data).data);
				   	func.call("pve_unitformation", pve_unitformation_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 125 is quest.csv. If this throws, realm_level onward is never loaded.
			    string quest_data = GetGDSFileData(gdsFiles[125]);
			    if (!string.IsNullOrEmpty(quest_data)){
			    	quest.Initialize(CSVParser.Parse(quest_data).data);
				   	func.call("quest", quest_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 126 is realm_level.csv. Initialize precedes the Lua call.
			    string realm_level_data = GetGDSFileData(gdsFiles[126]);
			    if (!string.IsNullOrEmpty(realm_level_data)){
			    	realm_level.Initialize(CSVParser.Parse(realm_level_data).data);
				   	func.call("realm_level", realm_level_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 127 is research.csv. A failure here stops the load before resource_tile.
			    string research_data = GetGDSFileData(gdsFiles[127]);
			    if (!string.IsNullOrEmpty(research_data)){
			    	research.Initialize(CSVParser.Parse(research_data).data);
				   	func.call("research", research_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 128 is resource_tile.csv. Empty text is skipped.
			    string resource_tile_data = GetGDSFileData(gdsFiles[128]);
			    if (!string.IsNullOrEmpty(resource_tile_data)){
			    	resource_tile.Initialize(CSVParser.Parse(resource_tile_data).data);
				   	func.call("resource_tile", resource_tile_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 129 is secondary_city.csv. If this throws, set_squad_guide onward stays
			    // unloaded.
			    string secondary_city_data = GetGDSFileData(gdsFiles[129]);
			    if (!string.IsNullOrEmpty(secondary_city_data)){
			    	secondary_city.Initialize(CSVParser.Parse(secondary_city_data).data);
				   	func.call("secondary_city", secondary_city_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 130 is set_squad_guide.csv. The Lua key equals the base name.
			    string set_squad_guide_data = GetGDSFileData(gdsFiles[130]);
			    if (!string.IsNullOrEmpty(set_squad_guide_data)){
			    	set_squad_guide.Initialize(CSVParser.Parse(set_squad_guide_data).data);
				   	func.call("set_squad_guide", set_squad_guide_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 131 is seven_days_quest_reward.csv. A failure here leaves
			    // seven_days_score_reward onward unloaded.
			    string seven_days_quest_reward_data = GetGDSFileData(gdsFiles[131]);
			    if (!string.IsNullOrEmpty(seven_days_quest_reward_data)){
			    	seven_days_quest_reward.Initialize(CSVParser.Parse(seven_days_quest_reward_data).data);
				   	func.call("seven_days_quest_reward", seven_days_quest_reward_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 132 is seven_days_score_reward.csv. A missing file is skipped.
			    string seven_days_score_reward_data = GetGDSFileData(gdsFiles[132]);
			    if (!string.IsNullOrEmpty(seven_days_score_reward_data)){
			    	seven_days_score_reward.Initialize(CSVParser.Parse(seven_days_score_reward_data).data);
				   	func.call("seven_days_score_reward", seven_days_score_reward_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 133 is sevendays_login.csv, whose name has no underscores, unlike
			    // seven_days_*.
			    string sevendays_login_data = GetGDSFileData(gdsFiles[133]);
			    if (!string.IsNullOrEmpty(sevendays_login_data)){
			    	sevendays_login.Initialize(CSVParser.Parse(sevendays_login_data).data);
				   	func.call("sevendays_login", sevendays_login_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 134 is shop.csv. If this throws, skin onward is never loaded.
			    string shop_data = GetGDSFileData(gdsFiles[134]);
			    if (!string.IsNullOrEmpty(shop_data)){
			    	shop.Initialize(CSVParser.Parse(shop_data).data);
				   	func.call("shop", shop_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 135 is skin.csv. Lua gets the raw text.
			    string skin_data = GetGDSFileData(gdsFiles[135]);
			    if (!string.IsNullOrEmpty(skin_data)){
			    	skin.Initialize(CSVParser.Parse(skin_data).data);
				   	func.call("skin", skin_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 136 is story.csv. A failure here stops the load before
			    // super_pve_configuration.
			    string story_data = GetGDSFileData(gdsFiles[136]);
			    if (!string.IsNullOrEmpty(story_data)){
			    	story.Initialize(CSVParser.Parse(story_data).data);
				   	func.call("story", story_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 137 is super_pve_configuration.csv. Empty text skips both calls.
			    string super_pve_configuration_data = GetGDSFileData(gdsFiles[137]);
			    if (!string.IsNullOrEmpty(super_pve_configuration_data)){
			    	super_pve_configuration.Initialize(CSVParser.Parse(super_pve_configuration_data).data);
				   	func.call("super_pve_configuration", super_pve_configuration_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 138 is super_pve_unitformation.csv. If this throws, super_resource_tile
			    // onward stays unloaded.
			    string super_pve_unitformation_data = GetGDSFileData(gdsFiles[138]);
			    if (!string.IsNullOrEmpty(super_pve_unitformation_data)){
			    	super_pve_unitformation.Initialize(CSVParser.Parse(super_pve_unitformation_data).data);
				   	func.call("super_pve_unitformation", super_pve_unitformation_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 139 is super_resource_tile.csv. Initialize runs before Lua.
			    string super_resource_tile_data = GetGDSFileData(gdsFiles[139]);
			    if (!string.IsNullOrEmpty(super_resource_tile_data)){
			    	super_resource_tile.Initialize(CSVParser.Parse(super_resource_tile_data).data);
				   	func.call("super_resource_tile", super_resource_tile_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 140 is tap_resource_price.csv. A failure here leaves tap_resource_weight
			    // onward unloaded.
			    string tap_resource_price_data = GetGDSFileData(gdsFiles[140]);
			    if (!string.IsNullOrEmpty(tap_resource_price_data)){
			    	tap_resource_price.Initialize(CSVParser.Parse(tap_resource_price_data).data);
				   	func.call("tap_resource_price", tap_resource_price_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 141 is tap_resource_weight.csv. The Lua key matches the base name.
			    string tap_resource_weight_data = GetGDSFileData(gdsFiles[141]);
			    if (!string.IsNullOrEmpty(tap_resource_weight_data)){
			    	tap_resource_weight.Initialize(CSVParser.Parse(tap_resource_weight_data).data);
				   	func.call("tap_resource_weight", tap_resource_weight_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 142 is teaching_guide_mail.csv. If this throws, territory_score_reward
			    // onward is never loaded.
			    string teaching_guide_mail_data = GetGDSFileData(gdsFiles[142]);
			    if (!string.IsNullOrEmpty(teaching_guide_mail_data)){
			    	teaching_guide_mail.Initialize(CSVParser.Parse(teaching_guide_mail_data).data);
				   	func.call("teaching_guide_mail", teaching_guide_mail_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 143 is territory_score_reward.csv. A missing file is not treated as
			    // corruption.
			    string territory_score_reward_data = GetGDSFileData(gdsFiles[143]);
			    if (!string.IsNullOrEmpty(territory_score_reward_data)){
			    	territory_score_reward.Initialize(CSVParser.Parse(territory_score_reward_data).data);
				   	func.call("territory_score_reward", territory_score_reward_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 144 is tournament_rule_alliance_flag.csv, the first of the tournament_rule
			    // tables.
			    string tournament_rule_alliance_flag_data = GetGDSFileData(gdsFiles[144]);
			    if (!string.IsNullOrEmpty(tournament_rule_alliance_flag_data)){
			    	tournament_rule_alliance_flag.Initialize(CSVParser.Parse(tournament_rule_alliance_flag_data).data);
				   	func.call("tournament_rule_alliance_flag", tournament_rule_alliance_flag_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 145 is tournament_rule_flagplacing.csv. A failure here stops the load
			    // before tournament_rule_gather.
			    string tournament_rule_flagplacing_data = GetGDSFileData(gdsFiles[145]);
			    if (!string.IsNullOrEmpty(tournament_rule_flagplacing_data)){
			    	tournament_rule_flagplacing.Initialize(CSVParser.Parse(tournament_rule_flagplacing_data).data);
				   	func.call("tournament_rule_flagplacing", tournament_rule_flagplacing_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 146 is tournament_rule_gather.csv. Lua receives the unparsed CSV.
			    string tournament_rule_gather_data = GetGDSFileData(gdsFiles[146]);
			    if (!string.IsNullOrEmpty(tournament_rule_gather_data)){
			    	tournament_rule_gather.Initialize(CSVParser.Parse(tournament_rule_gather_data).data);
				   	func.call("tournament_rule_gather", tournament_rule_gather_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 147 is tournament_rule_general_enhance.csv. If this throws,
			    // tournament_rule_general_exp onward stays unloaded.
			    string tournament_rule_general_enhance_data = GetGDSFileData(gdsFiles[147]);
			    if (!string.IsNullOrEmpty(tournament_rule_general_enhance_data)){
			    	tournament_rule_general_enhance.Initialize(CSVParser.Parse(tournament_rule_general_enhance_data).data);
				   	func.call("tournament_rule_general_enhance", tournament_rule_general_enhance_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 148 is tournament_rule_general_exp.csv. Empty text is skipped.
			    string tournament_rule_general_exp_data = GetGDSFileData(gdsFiles[148]);
			    if (!string.IsNullOrEmpty(tournament_rule_general_exp_data)){
			    	tournament_rule_general_exp.Initialize(CSVParser.Parse(tournament_rule_general_exp_data).data);
				   	func.call("tournament_rule_general_exp", tournament_rule_general_exp_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 149 is tournament_rule_glory.csv. A failure here leaves
			    // tournament_rule_kill_troop onward unloaded.
			    string tournament_rule_glory_data = GetGDSFileData(gdsFiles[149]);
			    if (!string.IsNullOrEmpty(tournament_rule_glory_data)){
			    	tournament_rule_glory.Initialize(CSVParser.Parse(tournament_rule_glory_data).data);
				   	func.call("tournament_rule_glory", tournament_rule_glory_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 150 is tournament_rule_kill_troop.csv. If Lua throws, the C# table keeps
			    // its rows.
			    string tournament_rule_kill_troop_data = GetGDSFileData(gdsFiles[150]);
			    if (!string.IsNullOrEmpty(tournament_rule_kill_troop_data)){
			    	tournament_rule_kill_troop.Initialize(CSVParser.Parse(tournament_rule_kill_troop_data).data);
				   	func.call("tournament_rule_kill_troop", tournament_rule_kill_troop_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 151 is tournament_rule_train_troop.csv. If this throws, treasure onward is
			    // never loaded.
			    string tournament_rule_train_troop_data = GetGDSFileData(gdsFiles[151]);
			    if (!string.IsNullOrEmpty(tournament_rule_train_troop_data)){
			    	tournament_rule_train_troop.Initialize(CSVParser.Parse(tournament_rule_train_troop_data).data);
				   	func.call("tournament_rule_train_troop", tournament_rule_train_troop_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 152 is treasure.csv. A missing file skips both calls.
			    string treasure_data = GetGDSFileData(gdsFiles[152]);
			    if (!string.IsNullOrEmpty(treasure_data)){
			    	treasure.Initialize(CSVParser.Parse(treasure_data).data);
				   	func.call("treasure", treasure_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 153 is troop_stats.csv. A failure here stops the load before
			    // troops_configuration.
			    string troop_stats_data = GetGDSFileData(gdsFiles[153]);
			    if (!string.IsNullOrEmpty(troop_stats_data)){
			    	troop_stats.Initialize(CSVParser.Parse(troop_stats_data).data);
				   	func.call("troop_stats", troop_stats_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 154 is troops_configuration.csv. Initialize precedes the Lua call.
			    string troops_configuration_data = GetGDSFileData(gdsFiles[154]);
			    if (!string.IsNullOrEmpty(troops_configuration_data)){
			    	troops_configuration.Initialize(CSVParser.Parse(troops_configuration_data).data);
				   	func.call("troops_configuration", troops_configuration_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 155 is vip.csv. If this throws, the two world_* tables stay unloaded.
			    string vip_data = GetGDSFileData(gdsFiles[155]);
			    if (!string.IsNullOrEmpty(vip_data)){
			    	vip.Initialize(CSVParser.Parse(vip_data).data);
				   	func.call("vip", vip_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 156 is world_boss_configuration.csv. A failure here leaves only
			    // world_map_illustration unloaded.
			    string world_boss_configuration_data = GetGDSFileData(gdsFiles[156]);
			    if (!string.IsNullOrEmpty(world_boss_configuration_data)){
			    	world_boss_configuration.Initialize(CSVParser.Parse(world_boss_configuration_data).data);
				   	func.call("world_boss_configuration", world_boss_configuration_data);
				}	
			    
			} catch (Exception e) {
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			
			try {
				
			    // Index 157 is world_map_illustration.csv, the last entry in gdsFiles. Adding a
			    // table means adding both a list entry and a block here with index 158.
			    string world_map_illustration_data = GetGDSFileData(gdsFiles[157]);
			    if (!string.IsNullOrEmpty(world_map_illustration_data)){
			    	world_map_illustration.Initialize(CSVParser.Parse(world_map_illustration_data).data);
				   	func.call("world_map_illustration", world_map_illustration_data);
				}	
			    
			} catch (Exception e) {
				// A failure in this last table still sets isDataCorrupted, even though no other
				// tables remain to skip.
				LogException (e);
				this.isDataCorrupted = true;
				yield break;
			}
			// Reached only when every table either loaded or was skipped as empty. isDataCorrupted
			// is left as it was before the call.
			yield break;
		}
	}
}
