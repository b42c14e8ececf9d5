/*
 * Publishes the GUIDialogId enum to Lua as a table of named integers. reg opens the enum table and
 * adds one entry per listed member, pairing its integer value with a string key. It then pops the
 * table so the Lua stack is left as it was. Values are read from the C# enum each time reg runs,
 * so renumbering the enum changes what Lua sees without editing this file. A newly added enum
 * member, however, is absent from Lua until a line for it is added here.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Holds no state; the empty constructor sits beside the static reg, which does all the work.
/// </summary>
public class Lua_GUIDialogId : LuaObject {
	public Lua_GUIDialogId() {}
	/// <summary>
	/// Must run on each Lua state before scripts index GUIDialogId. It returns nothing and leaves
	/// the stack balanced.
	/// </summary>
	static public void reg(IntPtr l) {
		// Pushes the GUIDialogId table, which every addMember call below writes into until the pop
		// at the end.
		getEnumTable(l,"GUIDialogId");
		// The cast to int means Lua gets plain numbers. The string argument, not the C#
		// identifier, becomes the Lua key, so when a member is renamed the two must be kept in
		// step by hand.
		addMember(l,(int)GUIDialogId.None,"None");
		addMember(l,(int)GUIDialogId.BookmarkEdit,"BookmarkEdit");
		addMember(l,(int)GUIDialogId.TrainingConfirm,"TrainingConfirm");
		addMember(l,(int)GUIDialogId.BuildingDetail,"BuildingDetail");
		addMember(l,(int)GUIDialogId.SquadCenter,"SquadCenter");
		addMember(l,(int)GUIDialogId.InstantFinish,"InstantFinish");
		addMember(l,(int)GUIDialogId.Confirmation,"Confirmation");
		addMember(l,(int)GUIDialogId.DoubleConfirm,"DoubleConfirm");
		addMember(l,(int)GUIDialogId.Mail,"Mail");
		addMember(l,(int)GUIDialogId.Report,"Report");
		addMember(l,(int)GUIDialogId.MarchInfo,"MarchInfo");
		addMember(l,(int)GUIDialogId.PVESquadInfo,"PVESquadInfo");
		// Line order only sets the order of registration. Lua looks entries up by key, so a new
		// member can be added anywhere before the pop.
		addMember(l,(int)GUIDialogId.SuperPveAttackTimesBuy,"SuperPveAttackTimesBuy");
		addMember(l,(int)GUIDialogId.BattleResult,"BattleResult");
		addMember(l,(int)GUIDialogId.ItemConsumeDialog,"ItemConsumeDialog");
		addMember(l,(int)GUIDialogId.GeneralDetail,"GeneralDetail");
		addMember(l,(int)GUIDialogId.SharedGeneralDetail,"SharedGeneralDetail");
		addMember(l,(int)GUIDialogId.GeneralReBirth,"GeneralReBirth");
		addMember(l,(int)GUIDialogId.MilitaryOverview,"MilitaryOverview");
		addMember(l,(int)GUIDialogId.ItemOperation,"ItemOperation");
		addMember(l,(int)GUIDialogId.ItemInfo,"ItemInfo");
		addMember(l,(int)GUIDialogId.ChatSetting,"ChatSetting");
		addMember(l,(int)GUIDialogId.AllianceGuide,"AllianceGuide");
		addMember(l,(int)GUIDialogId.AllianceSanction,"AllianceSanction");
		addMember(l,(int)GUIDialogId.FragmentDecompose,"FragmentDecompose");
		addMember(l,(int)GUIDialogId.PlayerOperate,"PlayerOperate");
		addMember(l,(int)GUIDialogId.AllianceChangeTitle,"AllianceChangeTitle");
		addMember(l,(int)GUIDialogId.LuckyDraw,"LuckyDraw");
		addMember(l,(int)GUIDialogId.AllianceTransport,"AllianceTransport");
		addMember(l,(int)GUIDialogId.AttackersDetail,"AttackersDetail");
		addMember(l,(int)GUIDialogId.AllianceReinforce,"AllianceReinforce");
		addMember(l,(int)GUIDialogId.DailyActivity,"DailyActivity");
		addMember(l,(int)GUIDialogId.DailyActivityCollect,"DailyActivityCollect");
		addMember(l,(int)GUIDialogId.CommonCollect,"CommonCollect");
		addMember(l,(int)GUIDialogId.PlayerInfo,"PlayerInfo");
		addMember(l,(int)GUIDialogId.PlayerRename,"PlayerRename");
		addMember(l,(int)GUIDialogId.PlayerChangeIcon,"PlayerChangeIcon");
		addMember(l,(int)GUIDialogId.DefaultRealm,"DefaultRealm");
		addMember(l,(int)GUIDialogId.RealmList,"RealmList");
		addMember(l,(int)GUIDialogId.ChooseCamp,"ChooseCamp");
		addMember(l,(int)GUIDialogId.MapLocate,"MapLocate");
		addMember(l,(int)GUIDialogId.TroopDismiss,"TroopDismiss");
		addMember(l,(int)GUIDialogId.NewMail,"NewMail");
		addMember(l,(int)GUIDialogId.ActivityDialog,"ActivityDialog");
		addMember(l,(int)GUIDialogId.Announcement,"Announcement");
		// The Tournament entries are registered one by one. Their numbers come from the C# enum,
		// so adjacent lines need not hold consecutive values.
		addMember(l,(int)GUIDialogId.TournamentMemberRanks,"TournamentMemberRanks");
		addMember(l,(int)GUIDialogId.TournamentRules,"TournamentRules");
		addMember(l,(int)GUIDialogId.TournamentScoreReward,"TournamentScoreReward");
		addMember(l,(int)GUIDialogId.TournamentRewards,"TournamentRewards");
		addMember(l,(int)GUIDialogId.TournamentPlayerRanks,"TournamentPlayerRanks");
		addMember(l,(int)GUIDialogId.TournamentAllianceRanks,"TournamentAllianceRanks");
		addMember(l,(int)GUIDialogId.BuildingLevelInfo,"BuildingLevelInfo");
		addMember(l,(int)GUIDialogId.VIPDetail,"VIPDetail");
		addMember(l,(int)GUIDialogId.ResearchInfo,"ResearchInfo");
		addMember(l,(int)GUIDialogId.EnergyBuy,"EnergyBuy");
		addMember(l,(int)GUIDialogId.PromptError,"PromptError");
		addMember(l,(int)GUIDialogId.AllianceUpgrade,"AllianceUpgrade");
		addMember(l,(int)GUIDialogId.SkillPoint,"SkillPoint");
		addMember(l,(int)GUIDialogId.Payment,"Payment");
		addMember(l,(int)GUIDialogId.FirstPayDialog,"FirstPayDialog");
		addMember(l,(int)GUIDialogId.OuterCityCreate,"OuterCityCreate");
		addMember(l,(int)GUIDialogId.PlayerGloryDialog,"PlayerGloryDialog");
		addMember(l,(int)GUIDialogId.AllianceMoveCityDialog,"AllianceMoveCityDialog");
		// CampWar and CampWarRankReward are separate keys; nothing here groups related dialogs, so
		// Lua sees one flat table.
		addMember(l,(int)GUIDialogId.CampWar,"CampWar");
		addMember(l,(int)GUIDialogId.FortressBattleDialog,"FortressBattleDialog");
		addMember(l,(int)GUIDialogId.CampWarRankReward,"CampWarRankReward");
		addMember(l,(int)GUIDialogId.CommonInfoTip,"CommonInfoTip");
		addMember(l,(int)GUIDialogId.AllianceBossCall,"AllianceBossCall");
		addMember(l,(int)GUIDialogId.AllianceBossRank,"AllianceBossRank");
		addMember(l,(int)GUIDialogId.AllianceBossDropItem,"AllianceBossDropItem");
		addMember(l,(int)GUIDialogId.AllianceMonsterList,"AllianceMonsterList");
		addMember(l,(int)GUIDialogId.SquadPopup,"SquadPopup");
		addMember(l,(int)GUIDialogId.UnlockDialog,"UnlockDialog");
		addMember(l,(int)GUIDialogId.BuildingList,"BuildingList");
		addMember(l,(int)GUIDialogId.CommentDialog,"CommentDialog");
		addMember(l,(int)GUIDialogId.GoToCommentDialog,"GoToCommentDialog");
		addMember(l,(int)GUIDialogId.TransportList,"TransportList");
		// Lua keys are case- and spelling-sensitive, so scripts must use TreasureItemDilog exactly
		// as written here.
		addMember(l,(int)GUIDialogId.TreasureItemDilog,"TreasureItemDilog");
		addMember(l,(int)GUIDialogId.TreasureListDialog,"TreasureListDialog");
		addMember(l,(int)GUIDialogId.MassList,"MassList");
		addMember(l,(int)GUIDialogId.MassSquadInfo,"MassSquadInfo");
		addMember(l,(int)GUIDialogId.MassTimeSelect,"MassTimeSelect");
		// AnnianceChangeLanguage is likewise matched letter for letter by scripts.
		addMember(l,(int)GUIDialogId.AnnianceChangeLanguage,"AnnianceChangeLanguage");
		addMember(l,(int)GUIDialogId.ChatShareDialog,"ChatShareDialog");
		addMember(l,(int)GUIDialogId.AllianceBuildingInfoDialog,"AllianceBuildingInfoDialog");
		addMember(l,(int)GUIDialogId.AllianceBuildingGarrisonDialog,"AllianceBuildingGarrisonDialog");
		addMember(l,(int)GUIDialogId.ActivitySevenGoalReward,"ActivitySevenGoalReward");
		addMember(l,(int)GUIDialogId.SuperResourceTeamDialog,"SuperResourceTeamDialog");
		addMember(l,(int)GUIDialogId.ResourceStat,"ResourceStat");
		addMember(l,(int)GUIDialogId.ResourceUse,"ResourceUse");
		addMember(l,(int)GUIDialogId.CityDefense,"CityDefense");
		addMember(l,(int)GUIDialogId.ReBuildCity,"ReBuildCity");
		addMember(l,(int)GUIDialogId.Arena,"Arena");
		addMember(l,(int)GUIDialogId.ArenaTeam,"ArenaTeam");
		addMember(l,(int)GUIDialogId.GoldFinish,"GoldFinish");
		// BookMarkList and the earlier BookmarkEdit differ in capitalization, and Lua treats them
		// as unrelated keys.
		addMember(l,(int)GUIDialogId.BookMarkList,"BookMarkList");
		addMember(l,(int)GUIDialogId.BookMarkFail,"BookMarkFail");
		addMember(l,(int)GUIDialogId.GloryBuyDialog,"GloryBuyDialog");
		addMember(l,(int)GUIDialogId.AllianceTransportSoldier,"AllianceTransportSoldier");
		addMember(l,(int)GUIDialogId.Equipment,"Equipment");
		addMember(l,(int)GUIDialogId.EquipmentSort,"EquipmentSort");
		addMember(l,(int)GUIDialogId.AllianceStrongHoldGarrison,"AllianceStrongHoldGarrison");
		addMember(l,(int)GUIDialogId.AllianceStrongHoldTroop,"AllianceStrongHoldTroop");
		addMember(l,(int)GUIDialogId.AllianceStrongHoldTroopDismiss,"AllianceStrongHoldTroopDismiss");
		addMember(l,(int)GUIDialogId.EquipmentShareShow,"EquipmentShareShow");
		addMember(l,(int)GUIDialogId.OuterCityReset,"OuterCityReset");
		addMember(l,(int)GUIDialogId.PerformanceTest,"PerformanceTest");
		addMember(l,(int)GUIDialogId.UpgradeVIPTip,"UpgradeVIPTip");
		// newChatFullMenu starts with a lowercase letter and keeps that case as its Lua key.
		addMember(l,(int)GUIDialogId.newChatFullMenu,"newChatFullMenu");
		addMember(l,(int)GUIDialogId.StrongerGuide,"StrongerGuide");
		addMember(l,(int)GUIDialogId.MapSceneGuide,"MapSceneGuide");
		addMember(l,(int)GUIDialogId.BuffItemShop,"BuffItemShop");
		addMember(l,(int)GUIDialogId.SignCampLeader,"SignCampLeader");
		addMember(l,(int)GUIDialogId.VoteCampLeader,"VoteCampLeader");
		addMember(l,(int)GUIDialogId.AppointPosition,"AppointPosition");
		addMember(l,(int)GUIDialogId.AllianceRecruitMember,"AllianceRecruitMember");
		addMember(l,(int)GUIDialogId.AllianceShare,"AllianceShare");
		addMember(l,(int)GUIDialogId.GiftPackageOffer,"GiftPackageOffer");
		addMember(l,(int)GUIDialogId.TournamentView,"TournamentView");
		addMember(l,(int)GUIDialogId.CapitalWarRule,"CapitalWarRule");
		addMember(l,(int)GUIDialogId.CapitalSkillUse,"CapitalSkillUse");
		// The capital war entries follow the same pattern. An enum member without a line here has
		// no key in the Lua table.
		addMember(l,(int)GUIDialogId.CapitalWarMain,"CapitalWarMain");
		addMember(l,(int)GUIDialogId.CapitalWarBattle,"CapitalWarBattle");
		addMember(l,(int)GUIDialogId.CapitalPosition,"CapitalPosition");
		addMember(l,(int)GUIDialogId.CastleSkin,"CastleSkin");
		addMember(l,(int)GUIDialogId.CapitalWarArtilleryConfirm,"CapitalWarArtilleryConfirm");
		addMember(l,(int)GUIDialogId.CapitalWarRankReward,"CapitalWarRankReward");
		addMember(l,(int)GUIDialogId.CastleSkinTicket,"CastleSkinTicket");
		// This is the last entry, so any member appended to GUIDialogId after
		// CityWarBuildingBuffInfo needs its own line above the pop.
		addMember(l,(int)GUIDialogId.CityWarBuildingBuffInfo,"CityWarBuildingBuffInfo");
		// Removes the table pushed by getEnumTable; without it, every reg call would leave one
		// extra value on the Lua stack.
		LuaDLL.lua_pop(l, 1);
	}
}
