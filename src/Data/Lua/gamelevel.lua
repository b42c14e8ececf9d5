-- The game level screen, which the combat centre, the quest guide and the tutorial open by posting
-- showGameLevelLayout: a copy of the GameLevelLayout prefab put under the UI root, where
-- GUIMgr.CloseLuaLayout finds it.
CSEventHandlers.showGameLevelLayout = function()
    Utils.AddPrefab(LuaResMananger.LoadPrefab("GameLevelLayout"), App.GUIMgr.uiContainer, nil)
end
