-- The game level screen, which the combat centre, the quest guide and the tutorial open by posting
-- showGameLevelLayout: the GameLevelLayout prefab put under the UI root, where
-- GUIMgr.CloseLuaLayout finds it by that name.
CSEventHandlers.showGameLevelLayout = function()
    Utils.AddPrefab(LuaResMananger.LoadPrefab("GameLevelLayout"), App.GUIMgr.uiContainer, nil)
end
