/*
 * Every answer is read from the proxies on App.ProxyMgr at call time, with nothing cached. Most
 * methods pass a single proxy call through, while the general, alliance and research checks
 * combine several reads. GetUpgradeHintCount runs the category checks and counts those that hold,
 * giving a value from 0 to 6.
 */
using proto_structs;

/// <summary>
/// The questions the red-dot hints ask: is there something the player can do now in each part of
/// the game.
/// </summary>
public static class UpgradeHintFunc
{
    public static int GetCompletedQuestsCount()
    {
        return App.ProxyMgr.QuestProxy.GetCompletedQuestsCount();
    }

    public static int GetCompletedQuestsCountByType(Quest.QuestType type)
    {
        return App.ProxyMgr.QuestProxy.GetCompletedQuestsCountByType(type);
    }

    public static bool HasUpgradableGeneral()
    {
        // Returns at the first upgradable general; an empty general-hall list gives false.
        foreach (General general in App.ProxyMgr.GeneralProxy.GetGeneralListForGeneralHall())
        {
            if (App.ProxyMgr.GeneralProxy.IsGeneralUpgradable(general.id))
            {
                return true;
            }
        }
        return false;
    }

    public static bool CanGeneralLevelUp(string generalId)
    {
        return App.ProxyMgr.GeneralProxy.CanGeneralLevelUp(generalId);
    }

    public static bool CanGeneralEnhanceOrEnvolve(string generalId)
    {
        return App.ProxyMgr.GeneralProxy.CanGeneralEnhanceOrEnvolve(generalId);
    }

    public static bool CanGenralSkillLevelUp(string generalId)
    {
        return App.ProxyMgr.GeneralProxy.CanGeneralSkillLevelUp(generalId);
    }

    public static bool IsHasEquipmentCanWear(string generalId)
    {
        return App.ProxyMgr.GeneralProxy.CanGeneralWearEquipment(generalId);
    }

    public static bool HasComposableGeneralFragments()
    {
        return App.ProxyMgr.GeneralFragmentProxy.HasComposableFragment();
    }

    public static bool IsFragmentComposable(string fragmentName)
    {
        return App.ProxyMgr.GeneralFragmentProxy.IsFragmentComposable(fragmentName);
    }

    /// <summary>
    /// Members ask for help, or applications wait for an officer who may deal with them.
    /// </summary>
    public static bool HasAllianceUpgradableFlag()
    {
        AllianceProxy allianceProxy = App.ProxyMgr.AllianceProxy;
        // Outside an alliance, neither help requests nor applications are looked at.
        if (!allianceProxy.HasAlliance())
        {
            return false;
        }
        if (allianceProxy.GetAllianceHelpCount() > 0)
        {
            return true;
        }
        // Applications count only when allianceInfo is loaded and the player holds the
        // deal_application purview; help requests alone light the flag for any member.
        return allianceProxy.allianceInfo != null && allianceProxy.allianceInfo.applicationCount > 0 &&
               allianceProxy.isPlayerHasPurView(AlliancePurview.deal_application);
    }

    public static bool HasAllianceGiftFlag()
    {
        // The && checks membership first, so the gift count is read only inside an alliance.
        return App.ProxyMgr.AllianceProxy.HasAlliance() && App.ProxyMgr.AllianceProxy.GetAllianceGiftCount() > 0;
    }

    /// <summary>
    /// Research is open and its queue has room.
    /// </summary>
    public static bool HasUpgradableResearch()
    {
        // Example: with ResearchMaxJobCount 1 and one research job running, 1 < 1 is false and no
        // hint shows.
        return App.ProxyMgr.ResearchProxy.HasUnlock &&
               App.ProxyMgr.JobProxy.GetJobCountByType(JobVO.JobType.Research) < App.ProxyMgr.JobProxy.ResearchMaxJobCount;
    }

    public static bool HasUpgradableCampLeadership()
    {
        return App.ProxyMgr.CampLeadershipProxy.CanVoteLeader();
    }

    /// <summary>
    /// How many parts of the game have something to do.
    /// </summary>
    public static int GetUpgradeHintCount()
    {
        int count = 0;
        // All six checks run while the array is built. Alliance help and gifts share one slot, so
        // completed quests plus both help and gifts give a count of 2, not 3.
        bool[] hints =
        {
            GetCompletedQuestsCount() > 0,
            HasUpgradableGeneral(),
            HasAllianceUpgradableFlag() || HasAllianceGiftFlag(),
            HasUpgradableResearch(),
            HasUpgradableCampLeadership(),
            App.ProxyMgr.PlayerItemProxy.CanMisteryShopFree(),
        };
        foreach (bool hint in hints)
        {
            if (hint)
            {
                count++;
            }
        }
        return count;
    }
}
