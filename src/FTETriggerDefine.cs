/*
 * Collects the trigger names, grouped by screen or menu, that the tutorial steps look up through
 * the mask and compare against FTETrigger.triggerName. The comparisons use ==, which is exact and
 * case-sensitive, so a value must match the name set on the UI object character for character.
 * Some constants' values differ from their own names, and two constants share one value. In every
 * case the value is what gets matched.
 */
using UnityEngine;

public class FTETriggerDefine
{
    /// <summary>
    /// ConsoleNavigationMenu0Squad begins with the text of ConsoleNavigationMenu0, but whole-string
    /// equality keeps the two apart, so a click on one never matches the other.
    /// </summary>
    public const string ConsoleNavigationMenu0 = "ConsoleNavigationMenu0";
    public const string ConsoleNavigationMenu0Squad = "ConsoleNavigationMenu0Squad";
    public const string DialogTemplateCloseButton = "DialogTemplateCloseButton";

    public const string GameLevelChallengeButton = "GameLevelChallengeButton";

    public const string BuildingDialogBuildButton = "BuildingDialogBuildButton";
    public const string BuildingDialogFreeButton = "BuildingDialogFreeButton";
    public const string BuildingDialogSpeedUpButton = "BuildingDialogSpeedUpButton";

    public const string InstantDialogInstantButton = "InstantDialogInstantButton";
    public const string InstantDialogFreeButton = "InstantDialogFreeButton";
    public const string CityInfoViewCustomButton = "CityInfoViewCustomButton";

    public const string TroopTrainingViewTrainButton = "TroopTrainingViewTrainButton";
    public const string TroopTrainingViewSpeedUpButton = "TroopTrainingViewSpeedUpButton";

    /// <summary>
    /// The value differs from the constant's name and ends with an underscore. Equality matching
    /// accepts only a trigger named exactly this text, underscore included.
    /// </summary>
    public const string GeneralGridGeneral = "GeneralItem_";
    /// <summary>
    /// This has the same value as PveSpaceInfoUnit, so wherever names are compared, a trigger with
    /// this name satisfies either constant.
    /// </summary>
    public const string SquadCenterViewSquad = "squadUnit";

    public const string QuestMenuClaimButton = "QuestMenuClaimButton";

    public const string PlotGuideButton = "PlotGuideButton";

    public const string MapButton = "MapButton";
    public const string CityButton = "CityButton";

    public const string UpgradeGeneralButton = "UpgradeGeneralButton";
    public const string DecomposeButton = "DecomposeButton";
    public const string GeneralEnhanceButton = "GeneralEnhanceButton";
    public const string UpgradeSkillButton = "UpgradeSkillButton";
    public const string DecomposeButtonInDecomposeDialog = "DecomposeButtonInDecomposeDialog";
    public const string DecomposableUnitGrid = "DecomposableUnitGrid";
    public const string GeneralManageViewTglEnhance = "GeneralManageViewTglEnhance";

    public const string EquipmentSlotButton = "EquipmentSlotButton";
    public const string EquipmentSelectButton = "EquipmentSelectButton";
    public const string EquipmentPutonButton = "EquipmentPutonButton";
    public const string EquipmentWearing = "EquipmentWearing";
    public const string EquipmentGotoSmelt = "EquipmentGotoSmelt";
    public const string EquipmentSmeltMaterial = "EquipmentSmeltMaterial";
    public const string EquipmentSmeltButton = "EquipmentSmeltButton";

    public const string MoveCityButton = "MoveCityButton";
    public const string MoveCityMapGoBtn = "MoveCityMapGoBtn";
    public const string MapGuideIllustration = "MapGuideIllustration";

    public const string LuckyDraw_OpenSuperDraw = "LuckyDraw_OpenSuperDraw";
    public const string LuckyDraw_DrawFree = "LuckyDraw_DrawFree";
    public const string LuckyDraw_DrawTenTimes = "LuckyDraw_DrawTenTimes";
    public const string LuckyDraw_Back = "LuckyDraw_Back";

    /// <summary>
    /// This differs from the next constant in word order and in the letter case of "PVE", and both
    /// differences matter under case-sensitive matching.
    /// </summary>
    public const string MapPVESpaceInfoViewAttackButton = "MapPVESpaceInfoViewAttackButton";
    public const string PveSpaceInfoDialogAttackButton = "PveSpaceInfoDialogAttackButton";
    public const string PveSpaceInfoDialogArmRelation = "PveSpaceInfoDialogArmRelation";
    /// <summary>
    /// This shares its value with SquadCenterViewSquad.
    /// </summary>
    public const string PveSpaceInfoUnit = "squadUnit";

    public const string InventoryButton = "InventoryButton";

    public const string OuterCityCreateSelectEconomy = "OuterCityCreateSelectEconomy";
    public const string OuterCityCreateSelectMilitary = "OuterCityCreateSelectMilitary";

    public const string NobilityClickPlayerHead = "NobilityClickPlayerHead";
    public const string NobilityClickNobilityButton = "NobilityClickNobilityButton";

    /// <summary>
    /// The value is camel case and does not repeat the constant's name. The UI object must carry
    /// exactly this text.
    /// </summary>
    public const string ArenaSquadButton = "buttonSquad";

    /// <summary>
    /// Every value in this group starts with "eventMenu". The remainder does not always follow the
    /// constant's name, so search by value when looking for the tagged object.
    /// </summary>
    public const string EventMenuItem = "eventMenuChannelItem";
    public const string EventMenuGeneral = "eventMenuChannelGeneral";
    public const string EventMenuResearch = "eventMenuChannelResearch";
    public const string EventMenuTroopTranning = "eventMenuChannelTranning";
    public const string EventMenuAlliance = "eventMenuChannelAlliance";
    public const string EventMenuRankList = "eventMenuChannelRankList";
    public const string EventMenuQuest = "eventMenuChannelQuest";
    public const string EventMenuInventoryCommon = "eventMenuIncentoryCommon";
    public const string EventMenuMistoryShop = "eventMenuMistoryShop";
    public const string EventMenuResearchSilverProduce = "eventMenuResearchSilverProduce";
    public const string EventMenuGeneralPieces = "eventMenuGeneralPieces";

    /// <summary>
    /// Several values in this group differ from their constant names. For example,
    /// mainChromeSwitchMapScene holds "mainChromeMapScene" and mainChromePlayerInfo adds "View".
    /// </summary>
    public const string mainChromePlayerInfo = "mainChromePlayerInfoView";
    public const string mainChromePlayerVIPInfo = "mainChromePlayerVipInfo";
    public const string mainChromePaymentMenu = "mainChromePaymentMenu";
    public const string mainChromeChatMenu = "mainChromeChatMenu";
    public const string mainChromeOnlineGift = "mainChromeOnlineGift";
    public const string mainChromeSwitchMapScene = "mainChromeMapScene";
    public const string mainChromeSwitchCityScene = "mainChromeSwitchCityScene";
    public const string mainChromeBtnGeneral = "mainChromeBtnGeneral";
    /// <summary>
    /// The value is spelled as written here, and it is this text, not the constant name, that a
    /// trigger must carry.
    /// </summary>
    public const string mainChromeTopMap = "mainChromTopMapButton";
    public const string mainChromeMapGuideMenu = "mainChromeMapGuideMenu";

    public const string TopLeftMenuActivity = "TopLeftMenuActivity";

    public const string BorderFortress = "BorderFortress";
    public const string EliteBoss = "EliteBoss";
    public const string TopLeftMenuDailyQuest = "TopLeftMenuDailyQuest";

    public const string TopLeftMenuGuideBook = "TopLeftMenuGuideBook";

    /// <summary>
    /// The value lacks the "Button" ending that the constant's name has.
    /// UpgradeResourceResearchButton's value keeps it.
    /// </summary>
    public const string UpgradeTroopResearchButton = "UpgradeTroopResearch";
    public const string UpgradeResourceResearchButton = "UpgradeResourceResearchButton";

    public const string PlayerInfoMenuGlory = "PlayerInfoMenuGlory";
    public const string playerInfoMenuBuyGroly = "playerInfoMenuBuyGroly";
    public const string DailyActivityLayoutBtnTglQuest = "DailyActivityLayoutBtnTglQuest";

    // MapGuideSceneView
    public const string MapGuideViewCloseButton = "MapGuideSceneViewCloseButton";
    /// <summary>
    /// The value differs from the constant's name. The UI object must use the value exactly as
    /// written.
    /// </summary>
    public const string MapGuideViewGatherResourceButton = "MapGuideViewGatherResourseButton";

    public const string StartResearchSilverProduceButton = "StartResearchSilverProduceButton";

    public const string GameLevelConversation = "GameLevelConversation";

    /// <summary>
    /// These values are lowercase and joined with underscores, unlike the control names above. The
    /// sub-entries begin with their parent group's value followed by an underscore, as in
    /// desire_general.
    /// </summary>
    public const string GuideBookMenuNameStronger = "stronger";
    public const string GuideBookMenuNameDesire = "desire";
    public const string GuideBookMenuNameDesireGeneral = "desire_general";
    public const string GuideBookMenuNameStrongerStrengthGeneral = "stronger_strengthen_general";
    /// <summary>
    /// The value names research technology rather than troop training. This value is what gets
    /// matched.
    /// </summary>
    public const string GuideBookMenuNameStrongerTrainTroop = "stronger_research_technology";
    public const string GuideBookMenuNameDesireEquip = "desire_equipment";
    public const string GuideBookMenuNameDesirePlayerEXP = "desire_player_exp";

    /// <summary>
    /// The value equals the constant's name, like most entries outside the groups noted above.
    /// </summary>
    public const string GUIDialogTemplateBlurCloseBtn = "GUIDialogTemplateBlurCloseBtn";

}
