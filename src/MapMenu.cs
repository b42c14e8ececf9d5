/*
 * Runs the chrome menu that moves the player between the city, world map and battle scenes.
 * SetState picks which buttons are visible from the current scene id and its enter argument;
 * InitMenu applies it once and sets up the slide animations, localized titles and the map button's
 * colors. The _switchSceneEnabled flag blocks repeat clicks: a click clears it, and
 * EnableSwitchSceneButton, called by the mediator on SceneLoaded, sets it again. The map button's
 * colors depend on the player's level against MapProxy.unlock_level and on the MapSceneUnlock FTE
 * record, and stop changing once unlocked. The mediator's heartbeat calls UpdateNotifyFlag,
 * UpdateEnterAllianceTip and UpdateMapButtonState.
 */
using System;

using UnityEngine;

/// <summary>
/// The switch-scene menu.
/// </summary>
public class MapMenu : ChromeIconsMenu
{
    /// <summary>
    /// Map coordinate saved by the mediator when the view leaves the base map for the top map; the
    /// base-map button returns to it.
    /// </summary>
    [HideInInspector] public Coord currentCoord;
    public GameObject btnSwitchSceneBG;
    public UIButton btnSwitchSceneMap;
    public UIButton btnSwitchSceneCity;
    public UIButton btnShop;
    public UIButton btnTopMap;
    public UIButton btnBaseMap;

    public UIButton btnAlliance;
    public GameObject goAllianceNotify;
    public GameObject goAllianceGiftNotify;
    public GameObject goEnterAllianceNotify;
    /// <summary>
    /// Prefab cloned by CreateMapUnlockEffect and placed under the map button.
    /// </summary>
    public GameObject enter_map_effect_template;

    public UIButton btnGeneral;
    public GameObject goGeneralNotify;
    public GameObject goShopNotify;
    public Color color_hover;
    public Color color_pressed;
    /// <summary>
    /// Instance made by CreateMapUnlockEffect and removed by DestroyMapUnlockEffect; it is null
    /// until the first call.
    /// </summary>
    private GameObject obj_map_effect;
    /// <summary>
    /// True once SetUnlockColor has run; while it is true, UpdateMapButtonState leaves the map
    /// button's colors alone.
    /// </summary>
    private bool is_unlock_color = false;

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);

        // Applies the button layout for the scene already loaded, with the argument it was entered
        // with; later scene changes arrive through the mediator's SceneSwitched listener.
        SetState(new Tupple<SceneId, object>(App.SceneMgr.CurrentSceneId,
            App.SceneMgr.CurrentScene == null ? null : App.SceneMgr.CurrentScene.EnterArg));

        var anchor = this.GetComponent<GUIAnchor>();
        // The opening slide starts one anchor height below rest and ends at rest, and closing does
        // the reverse; with a height of 80 the menu opens from (0,-80) to (0,0).
        openingAnim = new GUIAnchorSlideAnimation(this.GetLayoutFromGUIView(),
            new Vector2(0f, -anchor.Height), new Vector2(), openDuration);
        closingAnim = new GUIAnchorSlideAnimation(this.GetLayoutFromGUIView(),
            new Vector2(), new Vector2(0f, -anchor.Height), closeDuration);


        btnSwitchSceneCity.title.text = DI18n.T("button.citymap");
        btnSwitchSceneMap.title.text = DI18n.T("button.worldmap");
        btnShop.title.text = DI18n.T("button.shop");
        btnTopMap.title.text = DI18n.T("button.top_map");
        btnBaseMap.title.text = DI18n.T("button.worldmap");
        btnAlliance.title.text = DI18n.T("button.alliance");
        btnGeneral.title.text = DI18n.T("button.general");

        goShopNotify.SetActive(false);

        // Registers the two scene buttons under these keys so the tutorial mask can point at them.
        FTEMask.AddTrigger("MapButton", btnSwitchSceneMap.gameObject);
        FTEMask.AddTrigger("CityButton", btnSwitchSceneCity.gameObject);

        // If the player is at or above the unlock level, this call sets is_unlock_color, so the
        // UpdateMapButtonState call below returns at once. The FTE record is then only checked for
        // players who were below the level at init.
        if (App.ProxyMgr.PlayerProxy.player.level < App.ProxyMgr.MapProxy.unlock_level)
        {
            SetLockColor();
        }
        else
        {
            SetUnlockColor();
        }

        UpdateMapButtonState();    
    }

    /// <summary>
    /// Guards OnBtnSwitchSceneClicked and Switch2Map against a second click while a scene switch is
    /// already in progress.
    /// </summary>
    bool _switchSceneEnabled = true;

    public void DisableSwitchSceneButton()
    {
        _switchSceneEnabled = false;
    }

    public void EnableSwitchSceneButton()
    {
        _switchSceneEnabled = true;
    }

    /// <summary>
    /// Item1 chooses the layout. For the PvP city, PvE wild and PvP wild scenes, the layout comes
    /// from the RunType in that scene's own enter-argument class in Item2. The arena always uses
    /// the playback layout. An unlisted scene id, or a run type other than REALTIME or PLAYBACK,
    /// leaves the buttons as they were.
    /// </summary>
    public void SetState(Tupple<SceneId, object> arg)
    {
        if (arg.Item1 == SceneId.scn_map)
        {
            SwitchToMapStyle();
        }
        else if (arg.Item1 == SceneId.scn_city)
        {
            SwitchToCityStyle();
        }
        else if (arg.Item1 == SceneId.scn_pvp_city)
        {
            BattleV3.RunType p = (arg.Item2 as ScenePvP_CITY.PVPCityArg).retp;

            if (p == BattleV3.RunType.REALTIME)
            {
                SwitchToBattleRealtimeStyle();
            }
            else if (p == BattleV3.RunType.PLAYBACK)
            {
                SwitchToBattlePlaybackStyle();
            }
        }
        else if (arg.Item1 == SceneId.scn_pve_wild)
        {
            BattleV3.RunType p = (arg.Item2 as ScenePvE.PVEWildArg).retp;

            if (p == BattleV3.RunType.REALTIME)
            {
                SwitchToBattleRealtimeStyle();
            }
            else if (p == BattleV3.RunType.PLAYBACK)
            {
                SwitchToBattlePlaybackStyle();
            }
        }
        else if (arg.Item1 == SceneId.scn_pvp_wild)
        {
            BattleV3.RunType p = (arg.Item2 as ScenePvP_Wild.PVPWildArg).retp;

            if (p == BattleV3.RunType.REALTIME)
            {
                SwitchToBattleRealtimeStyle();
            }
            else if (p == BattleV3.RunType.PLAYBACK)
            {
                SwitchToBattlePlaybackStyle();
            }
        }
        else if (arg.Item1 == SceneId.scn_outer_city)
        {
            SwitchToOuterCityStyle();
        }
        else if (arg.Item1 == SceneId.scn_pvp_arena)
        {
            SwitchToBattlePlaybackStyle();
        }
    }

    void SwitchToCityStyle()
    {
        btnSwitchSceneBG.gameObject.SetActive(true);
        btnSwitchSceneMap.gameObject.SetActive(true);
        btnSwitchSceneCity.gameObject.SetActive(false);
        btnShop.gameObject.SetActive(true);
        btnTopMap.gameObject.SetActive(false);
        btnBaseMap.gameObject.SetActive(false);
        btnAlliance.gameObject.SetActive(true);
        btnGeneral.gameObject.SetActive(true);
    }

    void SwitchToOuterCityStyle()
    {
        btnSwitchSceneBG.gameObject.SetActive(true);
        btnSwitchSceneMap.gameObject.SetActive(false);
        btnSwitchSceneCity.gameObject.SetActive(true);
        btnShop.gameObject.SetActive(true);
        btnTopMap.gameObject.SetActive(false);
        btnBaseMap.gameObject.SetActive(false);
        btnAlliance.gameObject.SetActive(true);
        btnGeneral.gameObject.SetActive(true);
    }

    /// <summary>
    /// The mediator later swaps the top-map and base-map buttons on LOD changes, so this only sets
    /// the starting pair.
    /// </summary>
    void SwitchToMapStyle()
    {
        btnSwitchSceneBG.gameObject.SetActive(true);
        btnSwitchSceneMap.gameObject.SetActive(false);
        btnSwitchSceneCity.gameObject.SetActive(true);
        btnShop.gameObject.SetActive(false);
        btnTopMap.gameObject.SetActive(true);
        btnBaseMap.gameObject.SetActive(false);
        btnAlliance.gameObject.SetActive(true);
        btnGeneral.gameObject.SetActive(true);
    }

    /// <summary>
    /// In a live battle, only the background and the map button stay visible, so the world map is
    /// the one way out through this menu.
    /// </summary>
    void SwitchToBattleRealtimeStyle()
    {
        btnSwitchSceneBG.gameObject.SetActive(true);
        btnSwitchSceneMap.gameObject.SetActive(true);
        btnSwitchSceneCity.gameObject.SetActive(false);
        btnShop.gameObject.SetActive(false);
        btnTopMap.gameObject.SetActive(false);
        btnBaseMap.gameObject.SetActive(false);
        btnAlliance.gameObject.SetActive(false);
        btnGeneral.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides every scene, shop, alliance and general button, leaving no way to switch scenes from
    /// this menu during a replay.
    /// </summary>
    void SwitchToBattlePlaybackStyle()
    {
        btnSwitchSceneBG.gameObject.SetActive(false);
        btnSwitchSceneMap.gameObject.SetActive(false);
        btnSwitchSceneCity.gameObject.SetActive(false);
        btnShop.gameObject.SetActive(false);
        btnAlliance.gameObject.SetActive(false);
        btnGeneral.gameObject.SetActive(false);
        btnTopMap.gameObject.SetActive(false);
        btnBaseMap.gameObject.SetActive(false);
        btnAlliance.gameObject.SetActive(false);
        btnGeneral.gameObject.SetActive(false);
    }

    /// <summary>
    /// Asserts a battle scene and a live battle view, then ends the battle with that view's own
    /// data and a true flag.
    /// </summary>
    public void OnBtnExitReplayClicked()
    {
        Utils.Assert(App.SceneMgr.IsInBattleScene);
        Utils.AssertNotNull(BattleV3.BattleViewNew.Instance);

        BattleV3.BattleViewNew.Instance.EndBattle(BattleV3.BattleViewNew.Instance.BattleData, true);
    }

    /// <summary>
    /// Clears the guard first so that a second click during loading is ignored. From the city or a
    /// battle the target is the map; from the map or the outer city it is the city. In any other
    /// scene nothing switches, and the guard stays cleared until the next SceneLoaded.
    /// </summary>
    public void OnBtnSwitchSceneClicked()
    {
        if (!_switchSceneEnabled) return;
        DisableSwitchSceneButton();

        if (App.SceneMgr.IsInCityScene || App.SceneMgr.IsInBattleScene)
        {
            // A live battle with data opens the map focused on the battle's tile; playback or no
            // data opens the map with no focus argument.
            if (null != BattleV3.BattleViewNew.Instance && BattleV3.RunType.REALTIME == BattleV3.BattleViewNew.Instance.RunType && null != BattleV3.BattleViewNew.Instance.BattleData)
            {
                SceneMap.EnterArg arg = new SceneMap.EnterArg();
                arg.action = SceneMap.EnterArg.Action.FocusOnTile;
                uint x = BattleV3.BattleViewNew.Instance.BattleData.x;
                uint y = BattleV3.BattleViewNew.Instance.BattleData.y;
                // The battle's unsigned tile coordinates are cast to int for Coord.
                arg.coord = new Coord((int)x, (int)y);
                GameUtils.SwitchToMapScene(arg);
            }
            else
            {
                GameUtils.SwitchToMapScene();
            }

            // Below the unlock level, the guard is cleared again right after the call, so the
            // button stays clickable without waiting for SceneLoaded.
            if (App.ProxyMgr.PlayerProxy.player.level < App.ProxyMgr.MapProxy.unlock_level)
            {
                _switchSceneEnabled = true;
            }

        }
        else if (App.SceneMgr.IsInMapScene)
        {
            GameUtils.SwitchToCityScene();
        }
        else if (App.SceneMgr.IsInOuterCityScene)
        {
            GameUtils.SwitchToCityScene();
        }
    }

    /// <summary>
    /// Does nothing when the guard is down or the map is already showing; otherwise it switches
    /// straight to the map scene with no enter argument.
    /// </summary>
    public void Switch2Map()
    {
        if (!_switchSceneEnabled || App.SceneMgr.IsInMapScene)
            return;
        DisableSwitchSceneButton();
        App.SceneMgr.SwitchToScene(SceneId.scn_map);
    }

    public void OnAllianceClick()
    {
        // Members open the alliance view on its info tab; players without an alliance are guided
        // toward joining one instead.
        if (App.ProxyMgr.AllianceProxy.HasAlliance())
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.AllianceView, null, false, AllianceFuncMenuId.Info});
        }
        else
        {
            App.ProxyMgr.PlayerProxy.GuideToJoinAlliance();
        }
    }

    public void OnGeneralClick()
    {
        // Only the first sort key is set, so the general view is asked to sort by general_level
        // and the other two items stay null.
        var _sortTupple = new Tupple<string, string, string>();
        _sortTupple.Item1 = "general_level";
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.GeneralView, _sortTupple });
    }

    /// <summary>
    /// Each badge simply mirrors its check on every call, so a badge turns off again as soon as its
    /// condition is false.
    /// </summary>
    public void UpdateNotifyFlag()
    {
        bool hasAllianceUpgradeableFlag = UpgradeHintFunc.HasAllianceUpgradableFlag();
        bool hasUpgradableGeneral = UpgradeHintFunc.HasUpgradableGeneral();  //是否拥有可提升的武将
        bool hasAllianceGiftFlag = UpgradeHintFunc.HasAllianceGiftFlag() ;
        var mysteryShopIsFree = App.ProxyMgr.PlayerItemProxy.CanMisteryShopFree();

        goAllianceNotify.SetActive(hasAllianceUpgradeableFlag);
        goGeneralNotify.SetActive(hasUpgradableGeneral);
        goAllianceGiftNotify.SetActive(hasAllianceGiftFlag);
        goShopNotify.SetActive(mysteryShopIsFree);
    }

    public void UpdateMapButtonState()
    {
        // Returns early during a tutorial or once the colors are unlocked. Example: level 10 with
        // an unlock level of 8 and no MapSceneUnlock record gives lock colors, until
        // CreateMapUnlockEffect sets the unlocked ones.
        if (AppEnv.IsTriggerFTE || is_unlock_color)
            return;
        if (App.ProxyMgr.PlayerProxy.player.level >= App.ProxyMgr.MapProxy.unlock_level)
        {
            bool is_unlock = App.ProxyMgr.ApplicationProxy.CheckTriggerFTERecord(TriggerFTE.MapSceneUnlock.ToString());
            if (is_unlock)
                SetUnlockColor();
            else
                SetLockColor();
        }
        else
        {
            SetLockColor();
        }
    }

    public void OnShop()
    {
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ItemShopView, null, false });
    }

    public void UpdateEnterAllianceTip()
    {
        // The tip shows only if the player is not under an alliance sanction, has reached the
        // alliance level limit and has an empty allianceId.
        Utils.SetActive(goEnterAllianceNotify, !App.ProxyMgr.PlayerProxy.IsInAllianceSanction() 
            && App.ProxyMgr.PlayerProxy.player.level >= App.ProxyMgr.AllianceProxy.alliancePlayerLimitedLevel
            && string.IsNullOrEmpty(App.ProxyMgr.PlayerProxy.player.allianceId));
    }

    /// <summary>
    /// Places the effect at a fixed local offset and 1.4 scale under the map button, then switches
    /// to unlocked colors so later heartbeats leave them alone.
    /// </summary>
    public void CreateMapUnlockEffect()
    {
        obj_map_effect = GameObject.Instantiate(enter_map_effect_template) as GameObject;
        Utils.AddChild(btnSwitchSceneMap.gameObject, obj_map_effect, true, true);
        obj_map_effect.transform.localPosition = new Vector3(-97, -25, 0);
        obj_map_effect.transform.localScale = new Vector3(1.4f, 1.4f);
        SetUnlockColor();
    }

    public void DestroyMapUnlockEffect()
    {
        if (obj_map_effect != null)
            GameObject.Destroy(obj_map_effect);
    }

    private void SetUnlockColor()
    {
        btnSwitchSceneMap.hover = color_hover;
        btnSwitchSceneMap.defaultColor = Color.white;
        btnSwitchSceneMap.pressed = color_pressed;
        is_unlock_color = true;
    }

    /// <summary>
    /// All three button states take the button's disabledColor, so it looks disabled; only colors
    /// change here, not whether it responds to clicks.
    /// </summary>
    private void SetLockColor()
    {
        btnSwitchSceneMap.hover = btnSwitchSceneMap.disabledColor;
        btnSwitchSceneMap.defaultColor = btnSwitchSceneMap.disabledColor;
        btnSwitchSceneMap.pressed = btnSwitchSceneMap.disabledColor;
        is_unlock_color = false;
    }
}
