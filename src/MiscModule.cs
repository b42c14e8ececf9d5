/*
 * Recomputes GeneralProxy's upgrade flag on two events, march teams received and player items
 * updated, ignoring both parameters.
 */
using UnityEngine;

public class MiscModule : Module
{
    private int preSkillPoint;

    public MiscModule()
    {

    }

    void Start()
    {
        AddListener(EventId.MarchTeamsReceived, OnMarchTeamsReceived);
        AddListener(EventId.PlayerItemsUpdated, OnPlayerItemsUpdated);
    }

    void OnMarchTeamsReceived(object param)
    {
        App.ProxyMgr.GeneralProxy.RefreshGeneralUpgradeFlag();
    }

    void OnPlayerItemsUpdated(object param)
    {
        App.ProxyMgr.GeneralProxy.RefreshGeneralUpgradeFlag();
    }
};
