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

-- The one-arm bandit (slot machine): the event centre and its menu ask whether it runs, its
-- name (the locale key part) and the free spins left.
OneArmBanditDataManager = dataManager(function(self)
    self.activities[1] = self.activities[1] or newActivity()
    return self.activities[1]
end)
OneArmBanditDataManager.freeTimes = 0

function OneArmBanditDataManager:IsActivityOpening() return self:IsOpen() end
function OneArmBanditDataManager:GetActivityName() return self:GetName() end
function OneArmBanditDataManager:GetFreeTimes() return self.freeTimes end
