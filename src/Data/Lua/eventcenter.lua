-- The event centre (the city's slot 103), posted eventcenter: an entry for each event it leads
-- to. The tournaments show while one runs or is to come and open the daily activity's page of
-- them; the border fortress opens the camp war hall; the elite boss goes to the world map; the
-- fortune wheel and the one-arm bandit show while their activities run. The guides find the
-- border fortress and elite boss entries by their triggers and post eventcenterHIDE as they go on.
local NAME = "eventCenterLayout"

local refresh = Layout.WhileOpen(NAME, function(layout)
    Layout.Show(layout, "tournament", #LuaUtils.GetTournaments() > 0)
    Layout.Show(layout, "turnTable", FortuneWheelDataManager.Instance():IsActivityOpening())
    Layout.Show(layout, "oneArmBandit", OneArmBanditDataManager.Instance():IsActivityOpening())
end)

-- What each entry opens, the event centre going first.
local entries = {
    tournament = function() CSEventHandlers.dailyActivity({ "active" }) end,
    borderFortress = function() LuaUtils.OpenCampWar() end,
    eliteBoss = function() GameUtils.SwitchToMapScene(nil) end,
    turnTable = function() CSEventHandlers.gotoLuckyTurnTable() end,
    oneArmBandit = function() CSEventHandlers.showOneArmBandit() end,
}

CSEventHandlers.eventcenter = function()
    local layout, made = Layout.Open(NAME)
    if made then
        for entry, open in pairs(entries) do
            Layout.OnClick(layout, entry, function()
                App.GUIMgr:CloseLuaLayout(NAME)
                open()
            end)
        end
    end
    refresh()
end

CSEventHandlers.eventcenterHIDE = function()
    App.GUIMgr:CloseLuaLayout(NAME)
end

ListenCSEvent(EventId.TournamentListUpdated, refresh)
ListenCSEvent(EventId.FortuneWheelDataUpdate, refresh)
ListenCSEvent(EventId.OneArmBanditDataUpdate, refresh)
