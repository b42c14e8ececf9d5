-- The capital war's artillery, posted capitalWarArtilleryShow by a capital fortress's fort button
-- (with the building's type and id): the fortress's name, whether the player's artillery can fire
-- and the time until it can next, as CapitalWarProxy has them and tells again
-- (ArtilleryCanUseInfoChanged); its fire button, while it can fire, has the map pick the target. A
-- shot sent (ArtilleryUseSuccess) puts the screen away.
local NAME = "capitalWarArtilleryLayout"

local refresh = Layout.WhileOpen(NAME, function(layout, canUse, canUseTime)
    Layout.Show(layout, "btnFire", canUse)
    Layout.Text(layout, "lblNextUse", LuaUtils.TimeLeft(canUseTime))
end)

CSEventHandlers.capitalWarArtilleryShow = function(args)
    local proxy = LuaUtils.GetCapitalWarProxy()
    local layout, made = Layout.Open(NAME)
    Layout.Text(layout, "lblName", proxy:GetFortressName(args[3]))
    if made then
        Layout.OnClick(layout, "btnFire", function()
            LuaUtils.GetCapitalWarProxy().IsInArtillerySelectTarget = true
            Layout.Hide(NAME)
        end)
    end
    refresh(proxy.ArtilleryCanUse, proxy.ArtilleryCanUseTime)
    proxy:RequestPlayerArtilleryInfo()
end

CSEventHandlers.ArtilleryCanUseInfoChanged = function(args)
    refresh(args[1], args[2])
end

CSEventHandlers.ArtilleryUseSuccess = function()
    LuaUtils.GetCapitalWarProxy().IsInArtillerySelectTarget = false
    App.GUIMgr:CloseLuaLayout(NAME)
end
