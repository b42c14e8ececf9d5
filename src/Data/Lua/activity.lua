-- The activities whose state the Lua side keeps. Each data manager is a singleton reached through
-- Instance(); C# (ActivityLuaManager and the activity proxies) calls its methods with the manager
-- as self and, where one manager serves several activities, the activity type.
local function newActivity()
    return { name = "", open = false, notify = false, startTime = 0, endTime = 0 }
end

local function dataManager(activityOf)
    local manager = {}
    manager.__index = manager
    local instance
    function manager.Instance()
        instance = instance or setmetatable({ activities = {} }, manager)
        return instance
    end
    manager.Activity = activityOf
    function manager:GetName(activityType) return self:Activity(activityType).name end
    function manager:IsOpen(activityType) return self:Activity(activityType).open end
    function manager:HasNotify(activityType) return self:Activity(activityType).notify end
    function manager:GetStartTime(activityType) return self:Activity(activityType).startTime end
    function manager:GetEndTime(activityType) return self:Activity(activityType).endTime end
    return manager
end

-- One activity: the loop charge.
activityLoopChargeDataManager = dataManager(function(self)
    self.activities[1] = self.activities[1] or newActivity()
    return self.activities[1]
end)

-- Several short-term activities, one entry per activity type.
ActivityPlayerShortTermDataManager = dataManager(function(self, activityType)
    self.activities[activityType] = self.activities[activityType] or newActivity()
    return self.activities[activityType]
end)

-- A timed activity with free turns (the one-arm bandit, the fortune wheel): the event centre and
-- its menu ask whether it runs, its name (the locale key part) and the free turns left. The server
-- lists the activity running now (name, start and end; none when none runs) and the free turns
-- left in messages C# hands over as they come. While it runs, the main chrome shows its menu.
local function turnActivity(menu, listId, freeTimesId, onList, onFreeTimes)
    local manager = dataManager(function(self)
        self.activities[1] = self.activities[1] or newActivity()
        return self.activities[1]
    end)
    manager.freeTimes = 0
    manager.menu = menu
    function manager:IsActivityOpening() return self:IsOpen() end
    function manager:GetActivityName() return self:GetName() end
    function manager:GetFreeTimes() return self.freeTimes end
    ProtobufHandlers[listId] = function(bytes)
        local fields = pb.decode(bytes)
        local self = manager.Instance()
        local activity = self:Activity()
        activity.name = pb.get(fields, 2, "")
        activity.open = activity.name ~= ""
        activity.startTime = pb.get(fields, 3, 0)
        activity.endTime = pb.get(fields, 4, 0)
        if activity.open then
            LuaEventManager.Post(EventId.ShowMainChromeMenu, menu)
        end
        onList(self)
    end
    ProtobufHandlers[freeTimesId] = function(bytes)
        local self = manager.Instance()
        self.freeTimes = pb.get(pb.decode(bytes), 2, 0)
        onFreeTimes(self)
    end
    return manager
end

local BANDIT_LIST, BANDIT_FREE_LINES = 225, 226
local FORTUNE_WHEEL_LIST, FORTUNE_WHEEL_FREE_TIMES = 209, 210

-- The one-arm bandit (slot machine): its menu and the event centre hear OneArmBanditDataUpdate
-- with whether it runs, and OneArmBanditFreeTimesUpdate.
OneArmBanditDataManager = turnActivity("OneArmBanditMenu", BANDIT_LIST, BANDIT_FREE_LINES,
    function(self) LuaEventManager.Post(EventId.OneArmBanditDataUpdate, self:IsActivityOpening()) end,
    function(self) LuaEventManager.Post(EventId.OneArmBanditFreeTimesUpdate, nil) end)

-- The fortune wheel (lucky turntable): its menu and the event centre hear FortuneWheelDataUpdate
-- with whether it runs, its name and whether a free turn is left.
local function postFortuneWheel(self)
    LuaUtils.PostFortuneWheelData(self:IsActivityOpening(), self:GetActivityName(), self.freeTimes > 0)
end
FortuneWheelDataManager = turnActivity("LuckyTurnTableMenu", FORTUNE_WHEEL_LIST, FORTUNE_WHEEL_FREE_TIMES, postFortuneWheel, postFortuneWheel)

-- The screen of a turn activity: its name, the free turns left, and the turn button, which sends
-- the turn request; the free turns the server sends after it show as they come, and what the turn
-- gave (its result's rewards) in the result grid.
local function turnScreen(name, manager, nameKey, turnRequestId, resultId)
    local refresh = Layout.WhileOpen(name, function(layout)
        local self = manager.Instance()
        Layout.Text(layout, "lblName", DI18n.T(string.format(nameKey, self:GetActivityName())))
        Layout.Text(layout, "lblFreeTimes", self:GetFreeTimes())
    end)
    ProtobufHandlers[resultId] = Layout.WhileOpen(name, function(layout, bytes)
        Layout.Rewards(layout, pb.list(pb.decode(bytes), 2))
    end)
    return function()
        local layout, made = Layout.Open(name)
        if made then
            Layout.OnClick(layout, "btnTurn", function() pb.send(turnRequestId) end)
            Layout.Show(layout, "dropItemTemplate", false)
        end
        refresh()
    end, refresh
end

local H_POST_DRAW_BANDIT_REWARD, H_POST_DRAW_FORTUNE_WHEEL = 3089, 3620
local BANDIT_DRAW, FORTUNE_WHEEL_REWARDS_RESULT_LIST = 227, 211
local refreshBandit, refreshFortuneWheel
CSEventHandlers.showOneArmBandit, refreshBandit = turnScreen("oneArmBanditLayout", OneArmBanditDataManager, "slot.%s.name",
    H_POST_DRAW_BANDIT_REWARD, BANDIT_DRAW)
CSEventHandlers.gotoLuckyTurnTable, refreshFortuneWheel = turnScreen("luckyTurnTableLayout", FortuneWheelDataManager, "Turntable.%s.name",
    H_POST_DRAW_FORTUNE_WHEEL, FORTUNE_WHEEL_REWARDS_RESULT_LIST)
ListenCSEvent(EventId.OneArmBanditDataUpdate, refreshBandit)
ListenCSEvent(EventId.OneArmBanditFreeTimesUpdate, refreshBandit)
ListenCSEvent(EventId.FortuneWheelDataUpdate, refreshFortuneWheel)

-- Once the player is in the city (firstEnterCity, after the login) and again after a
-- reconnection, each activity that runs shows its menu in the main chrome, which the login's list
-- came before, and its free turns left are asked for.
local H_GET_FORTUNE_WHEEL_FREE_TIMES, H_GET_BANDIT_FREELINES = 3619, 3900

local function requestFreeTimes()
    for _, activity in ipairs({ { FortuneWheelDataManager, H_GET_FORTUNE_WHEEL_FREE_TIMES }, { OneArmBanditDataManager, H_GET_BANDIT_FREELINES } }) do
        if activity[1].Instance():IsActivityOpening() then
            LuaEventManager.Post(EventId.ShowMainChromeMenu, activity[1].menu)
            pb.send(activity[2], nil, false)
        end
    end
end
CSEventHandlers.firstEnterCity = requestFreeTimes
CSEventHandlers.OnReloginSuccess = requestFreeTimes
