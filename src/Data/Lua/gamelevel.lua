-- The game level screen, which the combat centre, the quest guide and the tutorial open by posting
-- showGameLevelLayout: a copy of the GameLevelLayout prefab put under the UI root, where
-- GUIMgr.CloseLuaLayout finds it; posted again while the copy stands (the squad dialog closing),
-- it shows that copy. Its challenge button opens the squad info dialog on the level, unless the
-- screen is locked by a challenge sent from the city, until it is shown again.
local locked = false

local function findLayout()
    return Utils.FindChild(App.GUIMgr.uiContainer, "GameLevelLayout(Clone)")
end

CSEventHandlers.showGameLevelLayout = function()
    locked = false
    local layout = findLayout()
    if layout then
        Utils.SetActive(layout, true)
        return
    end
    layout = Utils.AddPrefab(LuaResMananger.LoadPrefab("GameLevelLayout"), App.GUIMgr.uiContainer, nil)
    UIEventListener.Get(Utils.FindChild(layout, "btnChallenge")).onClick = function(go)
        if not locked then
            LuaUtils.OpenGameLevelSquadInfo()
        end
    end
end

CSEventHandlers.hideGameLevelLayout = function()
    Utils.SetActive(findLayout(), false)
end

CSEventHandlers.lockGameLevelLayout = function()
    locked = true
end

-- The squad dialog hides the screen's content while it is open over it (false) and shows it again
-- as it goes (true).
CSEventHandlers.showGameLevelContent = function(args)
    Utils.SetActive(findLayout(), args[1])
end
