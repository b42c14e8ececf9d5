-- The game level screen, which the combat centre, the quest guide and the tutorial open by posting
-- showGameLevelLayout: a copy of the GameLevelLayout prefab put under the UI root, where
-- GUIMgr.CloseLuaLayout finds it. Its challenge button opens the squad info dialog on the level.
CSEventHandlers.showGameLevelLayout = function()
    local layout = Utils.AddPrefab(LuaResMananger.LoadPrefab("GameLevelLayout"), App.GUIMgr.uiContainer, nil)
    UIEventListener.Get(Utils.FindChild(layout, "btnChallenge")).onClick = function(go)
        LuaUtils.OpenGameLevelSquadInfo()
    end
end
