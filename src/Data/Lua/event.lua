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
