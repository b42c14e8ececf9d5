-- The daily activity screen, which the main chrome's menu, the event centre's tournament badge
-- and the guides open by posting dailyActivity with the page to show: "active" (the activity score
-- and the tournaments running or to come, each opening the tournament view beside the screen) or
-- "kingdom" (the kingdom quests' stars and how many are taken). The event centre hands the page
-- as pageType in a dictionary.
local NAME = "dailyActivityLayout"
local IF_FAIL_IGNORE = 1 -- GUIMgr.GUIDialogWaitOption
local page = "active"

local refresh = Layout.WhileOpen(NAME, function(layout)
    local data = LuaUtils.GetDailyActivity()
    Layout.Text(layout, "lblScore", data[1])
    Layout.Text(layout, "lblStars", data[2])
    Layout.Text(layout, "lblTaken", data[3] .. "/" .. data[4])
    Layout.Fill(layout, "gridTournament", "tournamentTemplate", LuaUtils.GetTournaments(), function(row, tournament)
        Layout.Text(row, "lblName", DI18n.T("tournament." .. tournament[2] .. ".name"))
        UIEventListener.Get(row).onClick = function() LuaUtils.ShowTournament(tournament[1]) end
    end)
end)

local function showPage(name)
    page = name
    local layout = Layout.Find(NAME)
    Layout.Show(layout, "pageActive", name == "active")
    Layout.Show(layout, "pageKingdom", name == "kingdom")
    if name ~= "active" then
        LuaEventManager.Post(EventId.HideTournamentView, nil)
    end
end

CSEventHandlers.dailyActivity = function(args)
    local arg = args and args[1]
    if type(arg) == "userdata" then
        arg = arg:getItem("pageType")
    end
    local layout, made = Layout.Open(NAME)
    if made then
        Layout.OnClick(layout, "btnTglActive", function() showPage("active") end)
        Layout.OnClick(layout, "btnTglQuest", function() showPage("kingdom") end)
        Layout.OnClick(layout, "btnClose", function()
            App.GUIMgr:CloseDialog(GUIDialogId.TournamentView, nil, IF_FAIL_IGNORE)
            App.GUIMgr:CloseLuaLayout(NAME)
        end)
        LuaUtils.RequestDailyActivity()
    end
    showPage(arg or page)
    refresh()
end

ListenCSEvent(EventId.DailyActivityQuestUpdate, refresh)
ListenCSEvent(EventId.TournamentListUpdated, refresh)
