-- What C# hands to Lua by name: events posted through EventMgr.PostLuaEvent (name, arguments)
-- and the responses listed in LuaCareResponseConfig (response id, raw message bytes), each to the
-- handler the Lua side set for its name or id.
local function dispatcher(handlers)
    return function(key, payload)
        local handler = handlers[key]
        if handler then
            handler(payload)
        end
    end
end

CSEventHandlers = {}
OnHandleEventFromCS = dispatcher(CSEventHandlers)

ProtobufHandlers = {}
OnProtobufCallBack = dispatcher(ProtobufHandlers)

-- Game events the Lua side listens to: EventMgr hands each on under one Lua name (the first
-- registered), so the handlers of one event share that name.
local listeners = {}

function ListenCSEvent(eventId, handler)
    local name = "event." .. eventId
    if not listeners[name] then
        listeners[name] = {}
        LuaEventManager.Listen(eventId, name)
        CSEventHandlers[name] = function(args)
            for _, listener in ipairs(listeners[name]) do
                listener(args)
            end
        end
    end
    table.insert(listeners[name], handler)
end
