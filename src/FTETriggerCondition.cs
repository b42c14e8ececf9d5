/*
 * Decides when one-time trigger guides start and records them so they do not repeat. The
 * player-level and mission-level unlock checks read the function_unlock table and map each unlock
 * function name to a TriggerFTE. They skip guides already recorded and hand the rest to
 * PrepareDoFTE. PrepareDoFTE either starts the guide at once or opens a view and leaves the guide
 * in prepareToDoFTE. StartPreparedFTE starts that guide later when it is asked for the same one.
 */
using GDSKit;
using System.Collections.Generic;
public class FTETriggerCondition
{
	/// <summary>
	/// Holds a guide that waits for its UI to open; NONE means nothing is waiting.
	/// </summary>
	public static TriggerFTE prepareToDoFTE;
    public static bool isLevelUp = false;
	/// <summary>
	/// Starts the guide and saves its record only when no record exists, so a second call for the
	/// same guide does nothing.
	/// </summary>
	public static void CheckForTriggerFTE(TriggerFTE fte)
	{
		if (!App.ProxyMgr.ApplicationProxy.CheckTriggerFTERecord(fte.ToString()))
		{
			FTEUtils.TriggerFTEStart(fte);
			App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(fte.ToString());
		}
	}

    /// <summary>
    /// Neither reads nor writes the record, so the guide can run again.
    /// </summary>
    public static void StartTriggerFTEWithoutCheck(TriggerFTE fte)
    {
        FTEUtils.TriggerFTEStart(fte);
    }

	public static void CheckForLevelUnlockFTE()
	{
		// Skipped during the main FTE or without a pending level-up. The flag is cleared before
		// scanning, so one level-up leads to at most one scan even if no guide starts.
		if (AppEnv.IsFTE || !isLevelUp)
		{
			return;
		}
		isLevelUp = false;
		List<function_unlock> unlockFunctions = function_unlock.Find((function_unlock info) => {
			// Entries with player_level 0 are not level unlocks; at player level 10, an entry for
			// level 5 qualifies and one for level 12 does not.
			return info.player_level != 0L && info.player_level <= (long)App.ProxyMgr.PlayerProxy.player.level;
		});
		foreach (function_unlock function in unlockFunctions)
		{
			TriggerFTE fte = UnlockFunction2TriggerFTE(function.unlock_function);
			if (fte == TriggerFTE.NONE || App.ProxyMgr.ApplicationProxy.CheckTriggerFTERecord(fte.ToString()))
			{
				continue;
			}
			// Stops at the first guide PrepareDoFTE accepts; a false result moves on to the next
			// entry.
			if (PrepareDoFTE(fte))
			{
				break;
			}
		}
	}

    /// <summary>
    /// Reports whether a mission-level guide is pending. When isDoStartFte is true it also prepares
    /// that guide and returns true whatever PrepareDoFTE returned.
    /// </summary>
    public static bool CheckForGameLevelUnlockFTE(bool isDoStartFte)
    {
        TriggerFTE gameLevelUnlockFunc = GetCurrentGameLevelUnlockFTE();
        if (gameLevelUnlockFunc != TriggerFTE.NONE && isDoStartFte)
        {
            PrepareDoFTE(gameLevelUnlockFunc);
            return true;
        }
        return (TriggerFTE.NONE != gameLevelUnlockFunc);
    }

    public static TriggerFTE GetCurrentGameLevelUnlockFTE()
    {
        var findFte = TriggerFTE.NONE;
        var gameLevel = App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel();
        // Returning false keeps Find from collecting anything; the result comes from findFte,
        // which holds the last qualifying entry seen.
        function_unlock.Find((unlockGds) => {
            // An entry qualifies only below the current mission level: at level 5, game_level 4
            // passes while 5 and 0 are skipped.
            if (unlockGds.game_level == 0 || gameLevel -1 < unlockGds.game_level)return false;
            var fte = UnlockFunction2TriggerFTE(unlockGds.unlock_function);
            if (fte == TriggerFTE.NONE || App.ProxyMgr.ApplicationProxy.CheckTriggerFTERecord(fte.ToString()))return false;
            findFte = fte;
            return false;    
        });
        return findFte;    
    }

	private static bool PrepareDoFTE(TriggerFTE fte)
	{
		// Set first so cases that only open a view leave the guide waiting for StartPreparedFTE;
		// cases that start it at once reset it to NONE.
		prepareToDoFTE = fte;

		App.GUIMgr.CloseLuaLayout("GameLevelLayout");
		App.GUIMgr.CloseLuaLayout("plotLayout");
		App.GUIMgr.CloseLuaLayout("dailyActivityLayout");
		switch (fte)
		{
		case TriggerFTE.GeneralEnhancement:
			FTEUtils.TriggerFTEStart(TriggerFTE.GeneralEnhancement);
			prepareToDoFTE = TriggerFTE.NONE;
			App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.GeneralEnhancement.ToString());
			return true;
        // Opens the general view on the skill page and records the guide now, leaving it in
        // prepareToDoFTE for a later StartPreparedFTE call.
        case TriggerFTE.GeneralSkill:
        {
            Tupple<string,string,string> data = new Tupple<string,string,string>();
            data.Item1 = "general_skill_level";
            App.GUIMgr.MainChrome.OpenEventMenu(new object[]{GUIViewId.GeneralView, data, TriggerFTE.GeneralSkill});
			App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.GeneralSkill.ToString());
			return true;
        }
        // Records the guide and posts a Lua event instead of starting it here; prepareToDoFTE
        // stays set.
        case TriggerFTE.KingdomQuest:
            App.GUIMgr.MainChrome.CloseEventMenu(null);
            App.EventMgr.PostLuaEvent("dailyActivity", new object[] { "kingdom" });
            App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.KingdomQuest.ToString());
            return true;
		case TriggerFTE.TradeStation:
			App.GUIMgr.MainChrome.CloseEventMenu(null);
			FTEUtils.TriggerFTEStart(TriggerFTE.TradeStation);
			prepareToDoFTE = TriggerFTE.NONE;
			App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.TradeStation.ToString());
			return true;
        case TriggerFTE.Equipment:
        {
			App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.Equipment.ToString());
        	Tupple<string,string,string> data = new Tupple<string,string,string>();
        	data.Item1 = "general_equipment";
            App.GUIMgr.MainChrome.OpenEventMenu(new object[]{GUIViewId.GeneralView, data, TriggerFTE.Equipment});
			return true;
        }
        case TriggerFTE.MiddleArea:
            // Starts only with at least one advancedmovecity item and a city on a level 0 tile;
            // otherwise it returns false, so the level-up loop tries the next entry.
            if (App.ProxyMgr.PlayerItemProxy.GetItemCount("advancedmovecity") > 0 
                && App.ProxyMgr.MapProxy.GetTile(App.ProxyMgr.CityProxy.city.Coord()).level == 0)
            {
            	FTEUtils.TriggerFTEStart(TriggerFTE.MiddleArea);
            	prepareToDoFTE = TriggerFTE.NONE;
				App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.MiddleArea.ToString());
				return true;
            }
			return false;

		case TriggerFTE.OuterCityCreate:
			if (App.ProxyMgr.OuterCityProxy.HasOuterCity())
			{
				return false;
			}
			// Outside the city scene, the start and the record wait for the scene switch callback,
			// but true is returned at once.
			if (!App.SceneMgr.IsInCityScene)
			{
				GameUtils.SwitchToCityScene(null, delegate {
					App.GUIMgr.MainChrome.CloseEventMenu(null);
					FTEUtils.TriggerFTEStart(TriggerFTE.OuterCityCreate);
					prepareToDoFTE = TriggerFTE.NONE;
					App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.OuterCityCreate.ToString());
				});
			}
			else
			{
				App.GUIMgr.MainChrome.CloseEventMenu(null);
				FTEUtils.TriggerFTEStart(TriggerFTE.OuterCityCreate);
				prepareToDoFTE = TriggerFTE.NONE;
				App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.OuterCityCreate.ToString());

			}
			return true;
			
		case TriggerFTE.Nobility:
			App.GUIMgr.MainChrome.CloseEventMenu(null);
			FTEUtils.TriggerFTEStart(TriggerFTE.Nobility);
			prepareToDoFTE = TriggerFTE.NONE;
			App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.Nobility.ToString());
			return true;

		case TriggerFTE.SuperPve:
			FTEUtils.TriggerFTEStart(TriggerFTE.SuperPve);
			prepareToDoFTE = TriggerFTE.NONE;
			App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.SuperPve.ToString());
			return true;
        case TriggerFTE.Luckydraw:
			FTEUtils.TriggerFTEStart(TriggerFTE.Luckydraw);
			prepareToDoFTE = TriggerFTE.NONE;
			App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.Luckydraw.ToString());
			return true;
		case TriggerFTE.Arena:
            // Needs at least one general; with none it returns false and nothing is recorded.
            if (App.ProxyMgr.GeneralProxy.GetGeneralCount() > 0)
            {
                if (!App.SceneMgr.IsInCityScene)
                {
                    GameUtils.SwitchToCityScene(null, delegate
                    {
                        App.GUIMgr.MainChrome.CloseEventMenu(null);
                        FTEUtils.TriggerFTEStart(TriggerFTE.Arena);
                        prepareToDoFTE = TriggerFTE.NONE;
                        App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.Arena.ToString());
                    });
                }
                else
                {
                    App.GUIMgr.MainChrome.CloseEventMenu(null);
                    FTEUtils.TriggerFTEStart(TriggerFTE.Arena);
                    prepareToDoFTE = TriggerFTE.NONE;
                    App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.Arena.ToString());
                }
                return true;
            }
            return false;
        case TriggerFTE.MapSceneUnlock:
            App.GUIMgr.MainChrome.CloseEventMenu(null);
            App.GUIMgr.CloseAllDialogs(null);
            FTEUtils.TriggerFTEStart(TriggerFTE.MapSceneUnlock);
            prepareToDoFTE = TriggerFTE.NONE;
            App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.MapSceneUnlock.ToString());
            return true;

			case TriggerFTE.MysteryShop:
				App.GUIMgr.MainChrome.CloseEventMenu(null);
				App.GUIMgr.CloseAllDialogs(null);
				FTEUtils.TriggerFTEStart(TriggerFTE.MysteryShop);
				prepareToDoFTE = TriggerFTE.NONE;
				App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(TriggerFTE.MysteryShop.ToString());
				return true;

		}
		// Guides not listed above are not started, and false is returned.
		return false;
	}

	/// <summary>
	/// Builds the name table on each call; an unknown name gives NONE, and a null name would make
	/// TryGetValue throw.
	/// </summary>
	private static TriggerFTE UnlockFunction2TriggerFTE(string func)
	{
		Dictionary<string, TriggerFTE> dict = new Dictionary<string, TriggerFTE>{
			{"general_enhance", TriggerFTE.GeneralEnhancement},
			{"general_skill", TriggerFTE.GeneralSkill},
			{"daily_quest", TriggerFTE.KingdomQuest},
			{"move_to_high_area", TriggerFTE.MiddleArea},
			{"secondary_city1", TriggerFTE.OuterCityCreate},
			{"player_nobility", TriggerFTE.Nobility},
			{"tap_resource", TriggerFTE.TradeStation},
			{"arena", TriggerFTE.Arena},
			{"equipment", TriggerFTE.Equipment},
			{"unlock_super_pve", TriggerFTE.SuperPve},
			{"unlock_world_map", TriggerFTE.MapSceneUnlock},
			{"unlock_lucky_draw", TriggerFTE.Luckydraw},
			{"mystery_shop", TriggerFTE.MysteryShop},
		};

		TriggerFTE cq = TriggerFTE.NONE;
		if (dict.TryGetValue(func, out cq))
		{
			return cq;
		}
		return TriggerFTE.NONE;
	}
	/// <summary>
	/// 打开lua层需要FTE的UI界面
	/// </summary>
	public static void StartPreparedFTE(TriggerFTE fte)
	{
		// Only the guide stored by PrepareDoFTE starts, and any other value is ignored. After
		// starting, the slot is cleared so the guide cannot start twice.
		if (fte == prepareToDoFTE)
		{
			FTEUtils.TriggerFTEStart(fte);
			prepareToDoFTE = TriggerFTE.NONE;
			App.ProxyMgr.ApplicationProxy.SaveTriggerFTE(fte.ToString());
		}
	}
}
