/*
 * Drives a squad-info dialog where the player picks a march team and sends it against a PVE
 * target: Pve, SuperPve, GameLevel, BossPve or AllianceBoss, chosen by SquadInfoType. OnOpen
 * unpacks a type-specific parameter array, gives the view the enemy team and the player's team,
 * and, except for GameLevel, starts an async path calculation whose result feeds the march-time
 * label. Dragging generals between slots changes no server state at once: each move is stored in
 * cacheGeneralPos, which drives the display, and in a cached MarchTeamVO of pending slot changes.
 * The attack and sweep buttons first send those pending changes through UpdateMarchTeam, then
 * issue the march, challenge or sweep request inside the success callback.
 */
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using System;
using GDSKit;
using UnityEngine;

public class PVESquadInfoMediator : Mediator<PVESquadInfoDialog>
{
    #region mediator

    /// <summary>
    /// Maps general id to the slot shown for that general, including drags not yet sent. SetMyTeam
    /// rebuilds it from the team whenever a general's team position disagrees with it, and
    /// GetGeneralAtPos reads it in reverse to find who occupies a slot.
    /// </summary>
    Dictionary<string, int> cacheGeneralPos = new Dictionary<string, int>();
    /// <summary>
    /// Null when no team is chosen, for example after OnMarchTeamSelected receives isSet false.
    /// </summary>
    MarchTeam mPlayerTeam;
    /// <summary>
    /// Pending slot changes built by ChangeGeneral. It is created lazily by GetCacheMarchTeamVO,
    /// sent by UpdateMarchTeam and then emptied without being discarded.
    /// </summary>
    MarchTeamVO cacheTeamVo;
    /// <summary>
    /// Enemy team. BossPve and AllianceBoss receive it in the open parameters; Pve, SuperPve and
    /// GameLevel build it in SetPveMarchTeam.
    /// </summary>
    MarchTeam mPvePointTeam;
    /// <summary>
    /// Target map coordinate. The GameLevel branch of OnOpen does not set it.
    /// </summary>
    Coord co;
    /// <summary>
    /// Path length in coordinates, stored by CalcPathDone. SetMarchTime does nothing while it is
    /// zero, so no march time shows before the path result arrives, and none ever shows for
    /// GameLevel.
    /// </summary>
    int mDistance;
    long mSlowDownDistance;
    SquadInfoType battleType;
    int pveLevel;
    int bossPveId;
    bool isNPCTeam;
    bool isMass;
    /// <summary>
    /// Starts true, so if the first SetEditEnabled call also computes true it changes nothing, and
    /// if it computes false it locks the general drag controller.
    /// </summary>
    bool mEditEnabled = true;
    enum ReqBattleType
    {
        Normal,
    }

    /// <summary>
    /// Registers the general drag, drop and lock handlers, the proxy event handlers and the view's
    /// button callbacks. OnRemove removes the same three GUIMgr listeners.
    /// </summary>
    public override void OnRegister()
    {
        base.OnRegister();
        App.GUIMgr.AddDropListener(DragDropController.DragType.Generals, ChangeGeneral);
        App.GUIMgr.AddDragListener(DragDropController.DragType.Generals, OnDragGeneral);
        App.GUIMgr.AddLockListener(DragDropController.DragType.Generals, ShowEditDisabledTips);
        AddListener(EventId.MarchTeamsReceived, OnMarchTeamReceived);
        AddListener(EventId.FTEPveSquadHighLightSquadList, OnFTESquadHightLightSquadList);
        AddListener(EventId.RaidRecordUpdated, OnRaidRecordUpdated);
        AddListener(EventId.PlayerItemsUpdated, OnPlayerItemUpdated);
        AddListener(EventId.PlayerUpdate, OnPlayerUpdated);
        AddListener(EventId.PveSweepReceived, OnSweepResultReceived);
        AddListener(EventId.FTEPveExchangeGeneralEnd, OnFteExchangeGeneral);
        AddListener(EventId.MarchTeamSelected, OnMarchTeamSelected);
        AddListener(EventId.SuperPveLeftAttackTImesUpdated, OnSuperPveLeftAttackTImesUpdated);
        View.hdlBtnAttackClicked = OnBtnAttackClicked;
        View.hdlBtnSweepClicked = OnBtnSweepClicked;
    }

    public override void OnRemove()
    {
        base.OnRemove();
        App.GUIMgr.RmvDropListener(DragDropController.DragType.Generals, ChangeGeneral);
        App.GUIMgr.RmvDragListener(DragDropController.DragType.Generals, OnDragGeneral);
        App.GUIMgr.RmvLockListener(DragDropController.DragType.Generals, ShowEditDisabledTips);
        App.GUIMgr.ClearDragController(DragDropController.DragType.Generals);
        // Stops the edit-disabled hint tween so it cannot keep animating the hint widget after
        // removal.
        Go.killAllTweensWithTarget(View.marchingHint);
        // Turns console team selection back on, since the GameLevel branch of OnOpen turns it off
        // for NPC teams.
        App.EventMgr.Post(EventId.ConsoleTeamSelectable, true);
    }

    public override void OnOpen(object param)
    {
        // The array layout depends on element 0. Pve and SuperPve: team, MapTileVO. GameLevel:
        // team, level int, isNPCTeam bool. BossPve: team, Coord, boss id, enemy team, isMass.
        // AllianceBoss: team, enemy team, MapTileVO. A mismatched layout throws an
        // InvalidCastException at the first wrong cast.
        object[] param_list = (object[])param;
        MarchTeam team = null;
        battleType = (SquadInfoType)param_list[0];
        switch (battleType)
        {
            case SquadInfoType.Pve:
            case SquadInfoType.SuperPve:
                team = (MarchTeam)param_list[1];
                MapTileVO pveData = (MapTileVO)param_list[2];
                pveLevel = pveData.pveLevel;
                co = pveData.coord;

                break;
            case SquadInfoType.GameLevel:
                team = (MarchTeam)param_list[1];
                pveLevel = (int)param_list[2];
                isNPCTeam = (bool)param_list[3];
                // An NPC team disables console team selection. Click-to-close is also turned off;
                // OnBeforeRemove turns it back on and OnRemove restores team selection.
                App.EventMgr.Post(EventId.ConsoleTeamSelectable, !isNPCTeam);
                App.EventMgr.Post(EventId.EnableClickCloseAction, false);
                App.EventMgr.PostLuaEvent("showGameLevelContent", false);
                // Raises the console menu's child panel depth; OnBeforeRemove resets it for
                // GameLevel only, which matches where it is set.
                App.GUIMgr.MainChrome.consoleMenu.SetChildrenPanlDepth(1200);
                if (App.SceneMgr.CurrentSceneId == SceneId.scn_pvp_city)
                {
                    App.GUIMgr.MainChrome.ResumeFromHide("ConsoleMenu");
                }
                break;
            case SquadInfoType.BossPve:
                team = (MarchTeam)param_list[1];
                co = (Coord)param_list[2];
                bossPveId = (int)param_list[3];
                mPvePointTeam = (MarchTeam)param_list[4];
                isMass = (bool)param_list[5];
                break;
            case SquadInfoType.AllianceBoss:
                team = (MarchTeam)param_list[1];
                mPvePointTeam = (MarchTeam)param_list[2];
                MapTileVO abossTileData = (MapTileVO)param_list[3];
                pveLevel = abossTileData.pveLevel;
                co = abossTileData.coord;
                break;

        }

        bool isAllianceBoss = battleType == SquadInfoType.AllianceBoss;
        View.Init(battleType, pveLevel, isMass);
        // A team passed in the parameters takes precedence. Only the three tile-based types build
        // their own enemy team.
        if (mPvePointTeam != null)
        {
            View.SetTeam(mPvePointTeam);
        }
        else if (battleType == SquadInfoType.Pve || battleType == SquadInfoType.SuperPve || battleType == SquadInfoType.GameLevel)
        {
            SetPveMarchTeam();
        }
        // Sets mPlayerTeam before the nav menu request is posted, because the GameLevel
        // default-position callback in OpenSquadMenu reads it.
        SetMyTeam(team);
        OpenSquadMenu();
        // GameLevel has no map target, so no path is requested and mDistance stays zero.
        if (battleType != SquadInfoType.GameLevel)
        {
            Coord playerPos = App.ProxyMgr.CityProxy.city.Coord();
            // A non-idle team stationed at an alliance stronghold starts its path from the
            // destination of its current march instead of the city. If no such march is found, the
            // city position is kept.
            if (mPlayerTeam != null && mPlayerTeam.status != MarchTeamStatus.TEAM_IDLE)
            {
                bool isStation = App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(mPlayerTeam);
                if (isStation)
                {
                    var march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(mPlayerTeam.marchTeamId);
                    if (march != null)
                    {
                        playerPos = march.dst;
                    }
                }
            }
            // Asynchronous. CalcPathDone stores the distances and refreshes the march time when
            // the result arrives.
            App.ProxyMgr.MapProxy.StartCalcNewPath(playerPos, co, CalcPathDone);
        }
        // SetCanAttack also calls SetMarchTime, which returns early here if the path has not come
        // back yet.
        SetCanAttack();
        if (isAllianceBoss)
        {
            View.SetAllianceBossPowerPrefix();
        }
        UpdateSweepInfo();
        View.UpdateGameLevelInfo();
        View.UpdateWall();
    }

    public override void OnBeforeRemove()
    {
        base.OnBeforeRemove();
        // Tears the view down first and hides both squad unit containers before the shared menus
        // are told to restore themselves.
        View.DisPose();
        Utils.SetActive(View.leftSquadUnits.gameObject, false);
        Utils.SetActive(View.rightSquadUnits.gameObject, false);
        App.EventMgr.Post(EventId.LowerMarchTeamNavMenu, null);
        App.EventMgr.Post(EventId.EnableClickCloseAction, true);
        if (battleType == SquadInfoType.GameLevel)
        {
            App.EventMgr.PostLuaEvent("showGameLevelContent", true);
            App.GUIMgr.MainChrome.consoleMenu.ResetChildrenPanlDepth();
        }
    }

    /// <summary>
    /// Pve and SuperPve allow any cleared level and the next one. For example, with raid progress
    /// 4, levels up to 5 pass and level 6 fails. GameLevel compares the player level with
    /// need_play_level of the current mission level, not with pveLevel. Boss types always pass, and
    /// an unmatched type returns false.
    /// </summary>
    bool CanAttack()
    {
        if (battleType == SquadInfoType.Pve)
        {
            return App.ProxyMgr.RaidRecordProxy.PveRaidProcess + 1 >= pveLevel;
        }
        else if (battleType == SquadInfoType.SuperPve)
        {
            return App.ProxyMgr.RaidRecordProxy.SuperPveRaidProcess + 1 >= pveLevel;
        }
        else if (battleType == SquadInfoType.AllianceBoss)
        {
            return true;
        }
        else if (battleType == SquadInfoType.BossPve)
        {
            return true;
        }
        else if (battleType == SquadInfoType.GameLevel)
        {
            return App.ProxyMgr.PlayerProxy.player.level >= game_level.GetInstance(App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel()).need_play_level;
        }
        return false;
    }

    /// <summary>
    /// Sweeping needs the level already cleared: with progress 4, levels 1 to 4 pass and level 5
    /// fails. Every type other than Pve reads SuperPve progress, so callers gate it with
    /// HasSweepFunc first.
    /// </summary>
    bool CanSweep()
    {
        if (battleType == SquadInfoType.Pve)
        {
            return App.ProxyMgr.RaidRecordProxy.PveRaidProcess >= pveLevel;
        }
        else
        {
            return App.ProxyMgr.RaidRecordProxy.SuperPveRaidProcess >= pveLevel;
        }
    }

    bool HasSweepFunc()
    {
        return (battleType == SquadInfoType.Pve || battleType == SquadInfoType.SuperPve);
    }

    void CalcPathDone(List<Coord> coords, long slowDownCoordCount, string key)
    {
        // Stored even when the view is gone, so a later SetMarchTime can still use the result. The
        // key argument is ignored.
        mDistance = coords.Count;
        mSlowDownDistance = slowDownCoordCount;
        if (View == null)
        {
            return;
        }
        SetMarchTime();
    }

    /// <summary>
    /// Needs both a team and a path result. When attacking is not allowed, the label is cleared to
    /// an empty string. When GetMarchStartInfo returns false, the label is left unchanged.
    /// </summary>
    void SetMarchTime()
    {
        if (mPlayerTeam == null)
        {
            return;
        }
        if (mDistance == 0)
        {
            return;
        }
        if (CanAttack())
        {
            MarchType mt = MarchType.ATTACK_MARCH;
            if (battleType == SquadInfoType.AllianceBoss)
            {
                // Alliance boss attacks are timed as a boss summon march, while every other type
                // uses an attack march, always with the PVE march subtype.
                mt = MarchType.BOSS_SUMMON_MARCH;
            }
            Coord startPos;
            if (App.ProxyMgr.MarchProxy.GetMarchStartInfo(mPlayerTeam, out startPos))
            {
                View.SetMarchTime(App.ProxyMgr.MarchTeamProxy.GetMarchTime(mDistance, mSlowDownDistance, mPlayerTeam, mt, MarchSubType.PVE_MARCH, startPos.x, startPos.y, co.x, co.y, co.IsMyCamp()));
            }
        }
        else
        {
            View.SetMarchTime(string.Empty);
        }
    }

    /// <summary>
    /// The tile name is built from the level, for example level 3 gives "pvetile3" or
    /// "super_pvetile3". For BossPve and AllianceBoss no branch matches, so the existing enemy team
    /// is shown again and the buffs are reset.
    /// </summary>
    void SetPveMarchTeam()
    {
        string pveTileName = string.Empty;
        if (battleType == SquadInfoType.Pve)
        {
            pveTileName = "pvetile" + pveLevel;
            mPvePointTeam = App.ProxyMgr.MarchTeamProxy.GetPVEEnemyTeam(MapTileType.PVE, pveTileName, co.x, co.y, pveLevel);
        }
        else if (battleType == SquadInfoType.SuperPve)
        {
            pveTileName = "super_pvetile" + pveLevel;
            mPvePointTeam = App.ProxyMgr.MarchTeamProxy.GetPVEEnemyTeam(MapTileType.SuperPVE, pveTileName, co.x, co.y, pveLevel);
        }
        else if (battleType == SquadInfoType.GameLevel)
        {
            mPvePointTeam = App.ProxyMgr.MarchTeamProxy.GetGameLevelEnemyTeam(pveLevel);
        }
        View.SetTeam(mPvePointTeam);
        View.ResetBuffs();
    }

    /// <summary>
    /// Only Pve and SuperPve build a reason message, naming the next level to clear. For example,
    /// progress 4 at level 7 fills the placeholder with "5". The other types pass an empty message.
    /// </summary>
    void SetCanAttack()
    {
        bool enable = CanAttack();
        string message = string.Empty;
        if (!enable)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            if (battleType == SquadInfoType.Pve)
            {
                param.Add("pve_former_level", (App.ProxyMgr.RaidRecordProxy.PveRaidProcess + 1).ToString());
                message = DI18n.T("popup.pve_level_limit", param);
            }
            else if (battleType == SquadInfoType.SuperPve)
            {
                param.Add("level", (App.ProxyMgr.RaidRecordProxy.SuperPveRaidProcess + 1).ToString());
                message = DI18n.T("popup.super_pve_level_limit", param);
            }
        }
        View.SetCanAttack(battleType, enable, message, pveLevel);
        SetMarchTime();
    }

    /// <summary>
    /// called when mPlayerTeam is init or changed
    /// </summary>
    /// <param name="team">Team.</param>
    void SetMyTeam(MarchTeam team)
    {
        // Checks each team general's id and slot against the cache. A missing id or a moved
        // general triggers a rebuild. For example, a cache of {A:1, B:2} against a team with A in
        // slot 2 rebuilds it. Cache entries for generals no longer in the team do not trigger a
        // rebuild by themselves. A null team keeps the cache and skips the buff reset.
        mPlayerTeam = team;
        View.ClearTeams();

        bool needReRenderBuffs = false;
        // this is used to check whether to call View.ResetBuffs to update buff effects
        if (team != null) {
            for (int i = 0; i < mPlayerTeam.generalList.Count; i++) {
                if (cacheGeneralPos.ContainsKey(mPlayerTeam.generalList[i].id) &&
                    cacheGeneralPos[mPlayerTeam.generalList[i].id] == mPlayerTeam.generalList[i].teamPosition)
                    continue;
                needReRenderBuffs = true;
                break;
            }
            if (needReRenderBuffs) {
                // Pending edits no longer match the rebuilt slots, so they are dropped with them.
                ClearCacheTeamVo();
                cacheGeneralPos.Clear();
                for (int i = 0; i < mPlayerTeam.generalList.Count; i++) {
                    cacheGeneralPos.Add(mPlayerTeam.generalList[i].id, mPlayerTeam.generalList[i].teamPosition);
                }
            }
        }

        // The view lays out slots from the cache rather than from each general's teamPosition, so
        // unsent drags stay visible across refreshes while the team's positions still match.
        View.SetTeam(mPlayerTeam, true, cacheGeneralPos);
        SetMarchTime();
        if (needReRenderBuffs)
        {
            View.ResetBuffs();
        }
        SetEditEnabled();
    }

    /// <summary>
    /// A null id or a position of -1 skips that half of the update. A drop onto an empty slot
    /// passes only the sender, and a swap passes both.
    /// </summary>
    void ChangeGeneralPosition(string id_1 = null, int pos_1 = -1, string id_2 = null, int pos_2 = -1) {
        if (id_1 != null && pos_1 != -1)
            cacheGeneralPos[id_1] = pos_1;
        if (id_2 != null && pos_2 != -1)
            cacheGeneralPos[id_2] = pos_2;

        // Buffs are reset before the team is redrawn from the updated cache.
        View.ResetBuffs();

        View.ClearTeams();
        View.SetTeam(mPlayerTeam, true, cacheGeneralPos);
        SetMarchTime();
        SetEditEnabled();
    }

    void OpenSquadMenu()
    {
        ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest e = new ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest();
        // Only GameLevel asks for the tween and a default position. The position is the player
        // team's slot, or -1 when there is no team or the team is an NPC team.
        if (battleType == SquadInfoType.GameLevel) {
            e.needShowTween = true;
            e.getDefaultPositionHandler = () => {
                if (mPlayerTeam != null && !isNPCTeam) {
                    return (int)mPlayerTeam.position;
                }
                return -1;
            };
        }
        App.EventMgr.Post(EventId.RaiseMarchTeamNavMenu, e);
    }

    void OnMarchTeamSelected(object param)
    {
        // Item1 is the team slot and Item2 says whether a team was chosen. When Item2 is false,
        // the team is set to null.
        Tupple<uint, bool> preset = param as Tupple<uint, bool>;
        uint pos = preset.Item1;
        bool isSet = preset.Item2;
        MarchTeam team = null;
        if (isSet)
        {
            team = App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(pos);
        }
        SetMyTeam(team);
        // Drops pending edits even when SetMyTeam did not rebuild the cache, so switching teams
        // never carries edits from the previous team.
        ClearCacheTeamVo();
    }

    void OnSuperPveLeftAttackTImesUpdated(object param)
    {
        SetCanAttack();
    }


    /// <summary>
    /// For each enemy general, the player general in the same slot is found through the cache. A
    /// result of 1 shows the eBuffs marker, -1 shows the mBuffs marker, and 0 leaves both markers
    /// as they were. mPvePointTeam is not null-checked here.
    /// </summary>
    void ShowTroopRelation()
    {
        if (mPlayerTeam == null || mPlayerTeam.generalList == null)
        {
            return;
        }
        foreach (General g in mPvePointTeam.generalList)
        {
            int gPos = g.teamPosition;
            int buff = GetTroopBuff(g, GetGeneralAtPos(mPlayerTeam, gPos));
            if (buff == 1)
            {
                View.eBuffs[gPos].Show(true);
                View.mBuffs[gPos].Show(false);
            }
            else if (buff == -1)
            {
                View.eBuffs[gPos].Show(false);
                View.mBuffs[gPos].Show(true);
            }
        }
    }

    /// <summary>
    /// Only the two slots involved in a move get a fresh effect and sound. Every other enemy slot
    /// has its effect removed, so at most two effects remain after a move.
    /// </summary>
    void ShowTroopRelationEffect(uint fromPos, uint toPos)
    {
        if (mPlayerTeam == null || mPlayerTeam.generalList == null)
        {
            return;
        }

        foreach (General g in mPvePointTeam.generalList)
        {
            int gPos = g.teamPosition;
            if (gPos != fromPos && gPos != toPos)
            {
                View.RemoveBuffEffect(gPos);
                continue;
            }
            int buff = GetTroopBuff(g, GetGeneralAtPos(mPlayerTeam, gPos));
            GameObject effect = null;
            if (buff == 1)
            {
                effect = UnityEngine.Object.Instantiate(View.reduceBuffEffectPrefab) as GameObject;
                App.SoundMgr.Play("se_squad_buff_down");
            }
            else if (buff == -1)
            {
                effect = UnityEngine.Object.Instantiate(View.upgradBuffEffectPrefab) as GameObject;
                App.SoundMgr.Play("se_squad_buff_up");
            }
            if (effect != null)
            {
                View.SetBuffEffect(gPos, effect);
            }
        }
    }

    /// <summary>
    /// Reverse lookup: finds the first id in the cache mapped to pos, then searches mt for a
    /// general with that id. Returns null for an empty slot. Using the cache instead of
    /// teamPosition makes pending drags count.
    /// </summary>
    General GetGeneralAtPos(MarchTeam mt, int pos) {
        string generalId = null;
        foreach (var pair in cacheGeneralPos) {
            if (pair.Value == pos) {
                generalId = pair.Key;
                break;
            }
        }
        foreach (General g in mt.generalList) {
            if (g.id == generalId)
                return g;
        }
        return null;
    }

    /// <summary>
    /// Forms a cycle: Cavalry beats Infantry, Infantry beats PikeMan, and PikeMan beats Cavalry.
    /// Returns 1 when the first general wins, -1 when it loses, and 0 for Archer, equal types or a
    /// null argument. For example, Cavalry against PikeMan gives -1. Both callers pass the enemy
    /// general first, so 1 means the enemy has the edge in that slot.
    /// </summary>
    int GetTroopBuff(General my, General enemy)
    {
        if (my == null || enemy == null)
        {
            return 0;
        }
        // Case-insensitive parse. A unitType that names no TroopType member makes Enum.Parse throw
        // an ArgumentException.
        TroopProxy.TroopType myType = (TroopProxy.TroopType)Enum.Parse(typeof(TroopProxy.TroopType), my.unitType, true);
        TroopProxy.TroopType enemyType = (TroopProxy.TroopType)Enum.Parse(typeof(TroopProxy.TroopType), enemy.unitType, true);
        int buff = 0;
        switch (myType)
        {
            case TroopProxy.TroopType.Archer:
                break;
            case TroopProxy.TroopType.Cavalry:
                if (enemyType == TroopProxy.TroopType.Infantry)
                {
                    buff = 1;
                }
                else if (enemyType == TroopProxy.TroopType.PikeMan)
                {
                    buff = -1;
                }
                break;
            case TroopProxy.TroopType.Infantry:
                if (enemyType == TroopProxy.TroopType.PikeMan)
                {
                    buff = 1;
                }
                else if (enemyType == TroopProxy.TroopType.Cavalry)
                {
                    buff = -1;
                }
                break;
            case TroopProxy.TroopType.PikeMan:
                if (enemyType == TroopProxy.TroopType.Cavalry)
                {
                    buff = 1;
                }
                else if (enemyType == TroopProxy.TroopType.Infantry)
                {
                    buff = -1;
                }
                break;
        }

        return buff;
    }

    void SetEditEnabled()
    {
        // Editing is allowed with no team or an idle team, and never for an NPC team. The
        // controller is locked or unlocked only when this value changes.
        bool v = (mPlayerTeam == null || (MarchTeamProxy.IsTeamInIdle(mPlayerTeam.status))) && !isNPCTeam;
        if (mEditEnabled == v)
        {
            return;
        }
        mEditEnabled = v;
        if (mEditEnabled)
        {
            App.GUIMgr.UnlockDragController(DragDropController.DragType.Generals);
        }
        else
        {
            App.GUIMgr.LockDragController(DragDropController.DragType.Generals);
        }
    }

    /// <summary>
    /// Set for the whole show-hold-hide cycle of the hint, so repeated locked drags only refresh
    /// the squad heads instead of stacking tweens.
    /// </summary>
    bool tweening = false;
    AbstractGoTween goTween;
    void ShowEditDisabledTips()
    {
        View.ShowAllGeneralSquadHead();
        if (tweening)
        {
            return;
        }
        tweening = true;
        // Picks the NPC-specific message when the team is an NPC team and the generic one
        // otherwise, then starts the hint fully transparent.
        View.lblMarchingHint.text = isNPCTeam ? DI18n.T("errors.NPC_marchteam_can_not_be_edited") : DI18n.T("errors.marchteam_can_not_be_edited");
        View.marchingHint.alpha = 0;
        // Fades alpha to 1 over 0.2, ping-ponging for 2 iterations. After the forward pass the
        // tween pauses and a DelayTask of 2f runs RestartTween to play it back to 0. After the
        // return pass the flag clears so the next tip can run.
        GoTweenConfig config = new GoTweenConfig().floatProp("alpha", 1f).onIterationEnd(
            (AbstractGoTween g) =>
            {
                if (!g.isLoopingBackOnPingPong)
                {
                    g.pause();
                    goTween = g;
                    App.TaskMgr.Exec(new DelayTask(RestartTween(), 2f));
                }
                else
                {
                    goTween = null;
                    tweening = false;
                }
            });
        config.loopType = GoLoopType.PingPong;
        config.iterations = 2;
        Go.to(View.marchingHint, 0.2f, config);
    }

    IEnumerator RestartTween()
    {
        // Resumes the tween saved in goTween by the forward-pass callback. The coroutine does no
        // further work.
        goTween.play();
        yield break;
    }

    /// <summary>
    /// There are three outcomes. Types without sweep pass false to SetSweepHide, and uncleared
    /// levels pass true. For cleared levels, a VIP level below the sweep threshold shows the
    /// required VIP level; otherwise the sweep_ticket count is shown.
    /// </summary>
    void UpdateSweepInfo()
    {
        if (!HasSweepFunc())
        {
            View.SetSweepHide(false);
        }
        else if (!CanSweep())
        {
            View.SetSweepHide(true);
        }
        else
        {
            //sweep button show
            if (App.ProxyMgr.VIPProxy.VIPLevel() < App.ProxyMgr.VIPProxy.SweepVIPLevel)
            {
                View.SetSweepLimited(App.ProxyMgr.VIPProxy.SweepVIPLevel);
            }
            else
            {
                View.SetSweepInfo(App.ProxyMgr.PlayerItemProxy.GetItemCount("sweep_ticket"));
            }
        }


    }

    MarchTeamVO GetCacheMarchTeamVO()
    {
        if (cacheTeamVo == null)
        {
            cacheTeamVo = new MarchTeamVO();
            // The list is reused for every pending edit and emptied in place by ClearCacheTeamVo.
            cacheTeamVo.teamConfiguration = new List<MarchTeamVO.TeamConfiguration>(1);
        }
        return cacheTeamVo;
    }

    void ClearCacheTeamVo()
    {
        // Keeps the object but empties the list, so UpdateMarchTeam's count check, not the null
        // check, is what usually means no pending edits.
        if (cacheTeamVo != null)
        {
            cacheTeamVo.teamConfiguration.Clear();
        }
    }

    /// <summary>
    /// With no pending edits, the callback runs synchronously right away. Otherwise the city, slot
    /// and team ids are filled in, the request is sent with the callback, and the list is cleared
    /// at once rather than after a reply. Pending edits require a non-null mPlayerTeam here.
    /// </summary>
    void UpdateMarchTeam(SocketMgr.SuccessCallback sc)
    {
        if (cacheTeamVo == null)
        {
            sc();
            return;
        }
        if (cacheTeamVo.teamConfiguration.Count == 0)
        {
            sc();
            return;
        }
        cacheTeamVo.cityId = App.ProxyMgr.CityProxy.city.id;
        cacheTeamVo.position = mPlayerTeam.position;
        cacheTeamVo.marchTeamId = mPlayerTeam.marchTeamId;
        App.ProxyMgr.MarchTeamProxy.UpdateMarchTeam(cacheTeamVo, sc);
        ClearCacheTeamVo();
    }
    #endregion

    #region event handlers
    void OnMarchTeamReceived(object param)
    {
        if (mPlayerTeam == null)
        {
            return;
        }
        // Refetches the team by id so that SetMyTeam can compare server slot positions with the
        // cache and rebuild it if they differ.
        var mt = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(mPlayerTeam.marchTeamId);
        SetMyTeam(mt);
    }

    void OnPlayerItemUpdated(object param)
    {
        //sweep_ticket update
        UpdateSweepInfo();
    }

    void OnPlayerUpdated(object param)
    {
        //level up after sweep
        UpdateSweepInfo();
    }

    void OnSweepResultReceived(object param)
    {
        var battleResult = param as Battle;
        // A winner_faction_id of 0 is treated as a win, which selects both the sound and the flag
        // passed to the result dialog.
        bool isWin = battleResult.result.winner_faction_id == 0;
        App.SoundMgr.Play(isWin ? "se_battle_win" : "se_battle_lose");
        App.GUIMgr.OpenDialog(GUIDialogId.BattleResult, new Tupple<Battle, bool>(battleResult, isWin), null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }

    void OnRaidRecordUpdated(object param)
    {
        // Raid progress can change the enemy team for the tile types, attack permission and sweep
        // state, so all three are refreshed together.
        SetPveMarchTeam();
        SetCanAttack();
        UpdateSweepInfo();
    }

    void OnFTESquadHightLightSquadList(object param)
    {
        Tupple<int, int> denyIndices = param as Tupple<int, int>;
        // Replaces any earlier highlightable indices with exactly the two slot indices in the
        // tuple.
        View.hightLightableSquadAreaIndices.Clear();
        View.hightLightableSquadAreaIndices.Add(denyIndices.Item1);
        View.hightLightableSquadAreaIndices.Add(denyIndices.Item2);
    }
    #endregion

    #region ui event handler

    void OnBtnAttackClicked()
    {
        // The start is city-based for an idle team. Otherwise it is the stronghold type, using the
        // destination of the team's march, or the city when no march is found. Pve with too little
        // energy opens the energy purchase dialog before any request. Each accepted branch sends
        // pending edits first and marches in the callback.
        MarchStartPositionType startType = MarchStartPositionType.POSITION_CITY;
        Coord start = co;
        if (!App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(mPlayerTeam))
        {
            return;
        }
        if (mPlayerTeam.status == MarchTeamStatus.TEAM_IDLE)
        {
            startType = MarchStartPositionType.POSITION_CITY;
            start = new Coord((int)App.ProxyMgr.CityProxy.city.x, (int)App.ProxyMgr.CityProxy.city.y);
        }
        else
        {
            startType = MarchStartPositionType.POSITION_ALLIANCE_STRONGHOLD;
            var march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(mPlayerTeam.marchTeamId);
            if (march == null)
            {
                start = new Coord((int)App.ProxyMgr.CityProxy.city.x, (int)App.ProxyMgr.CityProxy.city.y);
            }
            else
            {
                start = march.dst;
            }
        }

        if (battleType == SquadInfoType.SuperPve)
        {
            // Both the daily count and the per-level count must be above zero. A missing daily
            // count leads to the VIP dialog, and a missing level count leads to the purchase
            // dialog.
            bool hasDayLeft = App.ProxyMgr.PveProxy.SuperPveLeftAttackTimes.dayLeft > 0;
            bool hasLevelLeft = App.ProxyMgr.PveProxy.GetSuperPveLeftAttackTimesByLv(pveLevel) > 0;
            if (hasLevelLeft && hasDayLeft)
            {
                SocketMgr.SuccessCallback sc = () =>
                {
                    //avoid scene switch before request ready
                    if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(mPlayerTeam))
                    {
                        App.GUIMgr.MainChrome.CloseCityInfoView();
                        App.GUIMgr.CloseDialog(GUIDialogId.PVESquadInfo, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                        App.ProxyMgr.MarchProxy.RequestAttackPVEMarch(start, co, mPlayerTeam.marchTeamId, startType);
                    }
                };
                UpdateMarchTeam(sc);
            }
            else if (hasLevelLeft && !hasDayLeft)
            {
                //buy vip
                App.GUIMgr.OpenDialog(GUIDialogId.UpgradeVIPTip);
            }
            else if (!hasLevelLeft && hasDayLeft)
            {
                App.GUIMgr.OpenDialog(GUIDialogId.SuperPveAttackTimesBuy, pveLevel);
            }
            else
            {//!hasLevelLeft && !hasDayLeft
                vip playerVIPData = App.ProxyMgr.VIPProxy.GetGds(App.ProxyMgr.PlayerProxy.player.vipExperience);
                // When both counts are exhausted, a player below the maximum VIP level is sent to
                // the VIP dialog, and a player at maximum VIP is sent to the purchase dialog.
                bool vipLevelUp = playerVIPData.vip_level >= App.ProxyMgr.VIPProxy.MaxVIPLevel;
                bool buyTimesUp = App.ProxyMgr.PveProxy.GetBoughtSuperPveTimesByLv(pveLevel) >= playerVIPData.attack_super_pve_buy_times;
                if (!vipLevelUp)
                {//receive vip level up
                    App.GUIMgr.OpenDialog(GUIDialogId.UpgradeVIPTip);
                }
                else
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.SuperPveAttackTimesBuy,pveLevel);
                }
            }
        }
        else if (battleType == SquadInfoType.Pve && App.ProxyMgr.PlayerProxy.GetCurrentEnergy() < PveProxy.GetEnergyCostPVE(MapTileType.PVE, pveLevel))
        {
            //not engough energy
            App.GUIMgr.OpenDialog(GUIDialogId.EnergyBuy);
        }
        else if (battleType == SquadInfoType.AllianceBoss)
        {
            // Re-checks CanMarchWithConfirmation inside the callback because the team edit request
            // has completed by then. Only if it passes does it close the views and request the
            // alliance boss march.
            SocketMgr.SuccessCallback sc = () =>
            {
                //avoid scene switch before request ready
                if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(mPlayerTeam))
                {
                    App.GUIMgr.MainChrome.CloseCityInfoView();
                    App.GUIMgr.CloseDialog(GUIDialogId.PVESquadInfo, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                    App.ProxyMgr.MarchProxy.ReqAllianceBossAttackMarch(start, co, mPlayerTeam.marchTeamId, startType);
                }
            };
            UpdateMarchTeam(sc);
        }
        else if (battleType == SquadInfoType.BossPve)
        {
            SocketMgr.SuccessCallback sc = () =>
            {
                //avoid scene switch before request ready
                if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(mPlayerTeam))
                {
                    // Bosses below the configured level get a direct attack march. At or above it,
                    // the dialog closes and the mass time selection opens with the target and team
                    // id. int.Parse throws a FormatException if the parameter is not an integer.
                    world_boss_configuration config = world_boss_configuration.GetInstance(bossPveId);
                    int levelLimit = int.Parse(parameter.GetInstance("mass_target_boss_need_boss_level").parameter_value);
                    if (config.world_boss_level < levelLimit)
                    {
                        App.GUIMgr.MainChrome.CloseCityInfoView();
                        App.GUIMgr.CloseDialog(GUIDialogId.PVESquadInfo, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                        App.ProxyMgr.MarchProxy.RequestAttackBossPveMarch(start, co, mPlayerTeam.marchTeamId, startType);
                    }
                    else
                    {
                        App.GUIMgr.MainChrome.CloseCityInfoView();
                        App.GUIMgr.CloseDialog(GUIDialogId.PVESquadInfo, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                        App.GUIMgr.OpenDialog(GUIDialogId.MassTimeSelect, new Tupple<Coord, string>(co, mPlayerTeam.marchTeamId), null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
                    }
                }
            };
            UpdateMarchTeam(sc);
        }
        else if (battleType == SquadInfoType.GameLevel)
        {
            SocketMgr.SuccessCallback sc = () =>
            {
                if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(mPlayerTeam))
                {
                    App.GUIMgr.MainChrome.CloseCityInfoView();
                    App.GUIMgr.CloseDialog(GUIDialogId.PVESquadInfo, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);

                    // Inside the city scene the game level layout is locked; anywhere else it is
                    // hidden. Either event fires before the challenge request.
                    if (App.SceneMgr.CurrentSceneId == SceneId.scn_city)
                    {
                        App.EventMgr.PostLuaEvent("lockGameLevelLayout");
                    }
                    else
                    {
                        App.EventMgr.PostLuaEvent("hideGameLevelLayout");
                    }
                    App.ProxyMgr.GameLevelProxy.RequestChallengeMission(mPlayerTeam.marchTeamId);
                }
            };

            UpdateMarchTeam(sc);
        }
        else
        {
            //pve but not conplete prelevel mission
            if (App.ProxyMgr.RaidRecordProxy.PveRaidProcess + 1 < pveLevel)
            {

                //conplete prelevel first
                Dictionary<string, object> param = new Dictionary<string, object>();
                // Names the next level to clear, as in SetCanAttack. For example, progress 2 at
                // level 5 shows "3" and sends no request.
                param.Add("pve_former_level", (App.ProxyMgr.RaidRecordProxy.PveRaidProcess + 1).ToString());
                App.GUIMgr.OpenConfirmation(DI18n.T("popup.pve_level_limit", param), null);
            }
            else
            {
                // Reached for Pve with enough energy and an attackable level. The march is
                // requested only after pending team edits are sent.
                SocketMgr.SuccessCallback sc = () =>
                {
                    //avoid scene switch before request ready
                    if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(mPlayerTeam))
                    {
                        App.GUIMgr.MainChrome.CloseCityInfoView();
                        App.GUIMgr.CloseDialog(GUIDialogId.PVESquadInfo, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                        App.ProxyMgr.MarchProxy.RequestAttackPVEMarch(start, co, mPlayerTeam.marchTeamId, startType);
                    }
                };
                UpdateMarchTeam(sc);
            }
        }
    }

    void OnBtnSweepClicked()
    {
        // Starts from the city and switches to the current march's destination only for a non-idle
        // team that has a march.
        Coord start = App.ProxyMgr.CityProxy.city.Coord();
        if (!App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(mPlayerTeam))
        {
            return;
        }
        if (mPlayerTeam.status != MarchTeamStatus.TEAM_IDLE)
        {
            var march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(mPlayerTeam.marchTeamId);
            if (march != null)
            {
                start = march.dst;
            }
        }
        if (battleType == SquadInfoType.SuperPve)
        {
            // At least one sweep_ticket is needed. Without one, the dialog closes and the item
            // shop opens instead.
            if (App.ProxyMgr.PlayerItemProxy.GetItemCount("sweep_ticket") < 1)
            {
                App.GUIMgr.MainChrome.CloseCityInfoView();
                App.GUIMgr.CloseDialog(GUIDialogId.PVESquadInfo, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                App.GUIMgr.MainChrome.OpenEventMenu(new object[] {
                    GUIViewId.ItemShopView,
                    null,
                    false
                });
            }
            else
            {
                // Uses the same count table as the SuperPve attack branch, checked only after the
                // ticket check passes.
                bool hasDayLeft = App.ProxyMgr.PveProxy.SuperPveLeftAttackTimes.dayLeft > 0;
                bool hasLevelLeft = App.ProxyMgr.PveProxy.GetSuperPveLeftAttackTimesByLv(pveLevel) > 0;
                if (hasDayLeft && hasLevelLeft)
                {
                    SocketMgr.SuccessCallback sc = () =>
                    {
                        //avoid scene switch before request ready
                        if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(mPlayerTeam))
                        {
                            App.ProxyMgr.MarchProxy.RequestSweep(co, start, string.Empty);
                        }
                    };
                    UpdateMarchTeam(sc);
                }
                else if (!hasDayLeft && hasLevelLeft)
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.UpgradeVIPTip);
                }
                else if (hasDayLeft && !hasLevelLeft)
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.SuperPveAttackTimesBuy, pveLevel);
                }
                else
                {
                    vip playerVIPData = App.ProxyMgr.VIPProxy.GetGds(App.ProxyMgr.PlayerProxy.player.vipExperience);
                    bool vipLevelUp = playerVIPData.vip_level >= App.ProxyMgr.VIPProxy.MaxVIPLevel;
                    bool buyTimesUp = App.ProxyMgr.PveProxy.GetBoughtSuperPveTimesByLv(pveLevel) >= playerVIPData.attack_super_pve_buy_times;
                    if (!vipLevelUp)
                    {//receive vip level up
                        App.GUIMgr.OpenDialog(GUIDialogId.UpgradeVIPTip);
                    }
                    else
                    {
                        App.GUIMgr.OpenDialog(GUIDialogId.SuperPveAttackTimesBuy, pveLevel);
                    }
                }
            }
        }
        else if (battleType == SquadInfoType.Pve)
        {
            // For Pve, energy is checked before the ticket, so a player with too little energy
            // never reaches the shop.
            if (App.ProxyMgr.PlayerProxy.GetCurrentEnergy() < PveProxy.GetEnergyCostPVE(MapTileType.PVE, pveLevel))
            {
                //not engough energy
                App.GUIMgr.OpenDialog(GUIDialogId.EnergyBuy);
            }
            else if (App.ProxyMgr.PlayerItemProxy.GetItemCount("sweep_ticket") < 1)
            {
                App.GUIMgr.MainChrome.CloseCityInfoView();
                App.GUIMgr.CloseDialog(GUIDialogId.PVESquadInfo, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                App.GUIMgr.MainChrome.OpenEventMenu(new object[] {
                    GUIViewId.ItemShopView,
                    null,
                    false
                });
            }
            else
            {
                SocketMgr.SuccessCallback sc = () =>
                {
                    //avoid scene switch before request ready
                    if (App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(mPlayerTeam))
                    {
                        // Unlike attacks, the sweep request keeps this dialog open. The result
                        // arrives through OnSweepResultReceived, which opens the battle result
                        // dialog.
                        App.ProxyMgr.MarchProxy.RequestSweep(co, start, string.Empty);
                    }
                };
                UpdateMarchTeam(sc);
            }
        }
        else
        {
            //nothing with other type
        }
    }


    void OnDragGeneral(IDraggable sender, Vector2 delta, object param)
    {
        // Highlights the slot areas while dragging and passes the dragged item to
        // HideAllGeneraSquadHead.
        View.HighlightSquadArea();
        View.HideAllGeneraSquadHead(sender);
    }

    void ChangeGeneral(IDraggable sender, IDroppable receiver, object param)
    {
        // Squad heads are restored first so that every early return below still leaves them
        // visible.
        View.ShowAllGeneralSquadHead();
        if (mPlayerTeam == null)
        {
            return;
        }
        View.CancelHighlightSquadArea();
        if (receiver == null)
        {
            return;
        }
        // The drop target's own SquadUnit is used, while the sender's is looked up in its parents,
        // because the dragged item sits under its unit.
        var snd = (receiver as Draggable).GetComponent<SquadUnit>();
        var senderComponent = (sender as Draggable).GetComponentInParent<SquadUnit>();
        if (senderComponent == null || snd == null)
        {
            return;
        }
        // Dropping onto the same slot changes nothing.
        if (senderComponent.position == snd.position) {
            return;
        }
        General senderGeneral = GetGeneralAtPos(mPlayerTeam, (int)senderComponent.position);
        General receiverGeneral = GetGeneralAtPos(mPlayerTeam, (int)snd.position);
        if (senderGeneral == null)
        {
            return;
        }

        // A locked target slot shows a toast and aborts before any pending edit is recorded.
        if (snd.isLock) {
            App.GUIMgr.ShowTextToaster(DI18n.T("dialog.general.deploy.hint2"));
            return;
        }

        var updateTeamParam = GetCacheMarchTeamVO();
        bool isSenderProcessed = false;
        // If the sender already has a pending entry, it is retargeted. If the new slot equals its
        // server teamPosition, the entry is removed. For example, with A in slot 1 and B in slot 2
        // on the server, dragging A to 2 records A→2 and B→1, and dragging A back empties the
        // list.
        for (int i = 0; i < updateTeamParam.teamConfiguration.Count; i++)
        {
            if (updateTeamParam.teamConfiguration[i].generalId == senderGeneral.id)
            {
                updateTeamParam.teamConfiguration[i].teamPosition = (int)snd.position;

                isSenderProcessed = true;
                if (senderGeneral.teamPosition == snd.position)
                {
                    updateTeamParam.teamConfiguration.RemoveAt(i);
                }
                break;
            }
        }

        //if general info cannot find in compare list,it should add to the list
        if (!isSenderProcessed)
        {
            MarchTeamVO.TeamConfiguration config = new MarchTeamVO.TeamConfiguration();
            config.generalId = senderGeneral.id;
            config.unitType = senderGeneral.unitType;
            config.unitLevel = (uint)senderGeneral.unitLevel;
            config.unitQty = (uint)senderGeneral.unitQty;
            config.teamPosition = (int)snd.position;
            updateTeamParam.teamConfiguration.Add(config);
        }


        // The displaced general gets the mirror update, moving to the sender's old slot. Nothing
        // is recorded for an empty target slot.
        if (receiverGeneral != null)
        {
            bool isReceiverProcessed = false;
            for (int i = 0; i < updateTeamParam.teamConfiguration.Count; i++)
            {
                if (updateTeamParam.teamConfiguration[i].generalId == receiverGeneral.id)
                {
                    updateTeamParam.teamConfiguration[i].teamPosition = (int)senderComponent.position;

                    isReceiverProcessed = true;


                    if (receiverGeneral.teamPosition == senderComponent.position)
                    {
                        updateTeamParam.teamConfiguration.RemoveAt(i);
                    }
                    break;
                }
            }

            //if general info cannot find in compare list,it should add to the list
            if (!isReceiverProcessed)
            {
                MarchTeamVO.TeamConfiguration config = new MarchTeamVO.TeamConfiguration();
                config.generalId = receiverGeneral.id;
                config.unitType = receiverGeneral.unitType;
                config.unitLevel = (uint)receiverGeneral.unitLevel;
                config.unitQty = (uint)receiverGeneral.unitQty;
                config.teamPosition = (int)senderComponent.position;
                updateTeamParam.teamConfiguration.Add(config);
            }
        }

        // Updates the cache and redraws after the VO edits; only the sender moves when the target
        // slot was empty.
        if (receiverGeneral != null)
        {
            ChangeGeneralPosition(senderGeneral.id, (int)snd.position, receiverGeneral.id, (int)senderComponent.position);
        }
        else
        {
            ChangeGeneralPosition(senderGeneral.id, (int)snd.position);
        }
    }

    void OnFteExchangeGeneral(object param)
    {
        // Tutorial-driven swap. Its SquadUnits go through ChangeGeneral so that the cache and
        // pending edits update exactly as they do for a manual drag.
        var exchange = param as Tupple<GameObject, GameObject>;
        if (exchange == null)
        {
            return;
        }
        var sender = exchange.Item1.GetComponent<SquadUnit>();
        var receiver = exchange.Item2.GetComponent<SquadUnit>();
        ChangeGeneral(sender, receiver, null);
    }

    #endregion
}
