-- The daily activity screen, which the main chrome's menu, the event centre's tournament badge
-- and the guides open by posting dailyActivity with the page to show: "active" (the activity score,
-- its quests, each with how often it is done and, once done, its claim, the reward boxes' dialog,
-- and the tournaments running or to come, each opening the tournament view beside the screen) or
-- "kingdom" (the kingdom quests' stars and how many are taken, each quest offered to take or done
-- to claim, their refresh, and the star boxes the stars have reached to claim). The event centre
-- hands the page as pageType in a dictionary.
local NAME = "dailyActivityLayout"
local INHERITED, IF_FAIL_IGNORE = 0, 1 -- GUIMgr.GUIDialogWaitOption
local H_CLAIM_EACH_ACTIVITY_QUEST, H_TAKE_DAILY_KINGDOM_QUEST, H_CLAIM_DAILY_KINGDOM_QUEST = 3117, 3307, 3308
local H_CLAIM_DAILY_KINGDOM_QUEST_REWARD = 3309
local CAN_CLAIM = "2" -- ClaimButtonStatus
local COMPLETED, OFFERED = "2", "4" -- DailyKingdomQuestStatus: done, and offered to take
local FINISH = "1" -- DailyKingdomQuestProxy.RewardState: reached and not claimed
local KINGDOM_QUEST = 5 -- TriggerFTE: the guide a level-up leaves to this screen's opening
local page = "active"

local refresh = Layout.WhileOpen(NAME, function(layout)
    local data = LuaUtils.GetDailyActivity()
    Layout.Text(layout, "lblScore", data[1])
    Layout.Text(layout, "lblStars", data[2])
    Layout.Text(layout, "lblTaken", data[3] .. "/" .. data[4])
    Layout.Fill(layout, "gridQuest", "questTemplate", LuaUtils.GetActivityQuests(), function(row, quest)
        Layout.Text(row, "lblName", DI18n.T("dailyactivity." .. quest[1] .. ".name"))
        Layout.Text(row, "lblProgress", quest[2] .. "/" .. quest[3])
        Layout.Show(row, "btnClaim", quest[4] == CAN_CLAIM)
        Layout.OnClick(row, "btnClaim", function() pb.send(H_CLAIM_EACH_ACTIVITY_QUEST, { { 2, quest[1] } }) end)
    end)
    Layout.Fill(layout, "gridKingdom", "kingdomTemplate", LuaUtils.GetKingdomQuests(), function(row, quest)
        local fields = { { 2, tonumber(quest[2]) }, { 3, quest[1] } }
        Layout.Text(row, "lblName", DI18n.T("daily_quest." .. quest[1] .. ".name"))
        Layout.Text(row, "lblProgress", quest[4] .. "/" .. quest[5])
        Layout.Show(row, "btnTake", quest[3] == OFFERED)
        Layout.OnClick(row, "btnTake", function() pb.send(H_TAKE_DAILY_KINGDOM_QUEST, fields) end)
        Layout.Show(row, "btnClaim", quest[3] == COMPLETED)
        Layout.OnClick(row, "btnClaim", function() pb.send(H_CLAIM_DAILY_KINGDOM_QUEST, fields) end)
    end)
    Layout.Fill(layout, "gridStars", "starTemplate", LuaUtils.GetKingdomStars(), function(row, box)
        Layout.Text(row, "lblNeed", box[2])
        Layout.Show(row, "btnClaim", box[3] == FINISH)
        Layout.OnClick(row, "btnClaim", function() pb.send(H_CLAIM_DAILY_KINGDOM_QUEST_REWARD, { { 2, box[1] } }) end)
    end)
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
        Layout.OnClick(layout, "btnRewards", function() App.GUIMgr:OpenDialog(GUIDialogId.DailyActivity, nil, INHERITED) end)
        Layout.OnClick(layout, "btnRefresh", function() LuaUtils.RefreshKingdomQuests() end)
        Layout.OnClick(layout, "btnClose", function()
            App.GUIMgr:CloseDialog(GUIDialogId.TournamentView, nil, IF_FAIL_IGNORE)
            App.GUIMgr:CloseLuaLayout(NAME)
        end)
        LuaUtils.RequestDailyActivity()
    end
    showPage(arg or page)
    refresh()
    FTETriggerCondition.StartPreparedFTE(KINGDOM_QUEST)
end

ListenCSEvent(EventId.DailyActivityQuestUpdate, refresh)
ListenCSEvent(EventId.TournamentListUpdated, refresh)
