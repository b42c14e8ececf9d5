-- The horse race lamp: the marquee across the top that shows a message for a while. A horn item
-- used from the item shop (horseRaceLampItemUseShow, with the item's name) opens the screen to
-- write the message, sent with the item as PAOMADENG's request; the messages the server sends
-- (PAOMADENG) and the client's own notices (horseRaceLampShowClientMsg) run on the marquee.
local SEND, LAMP = "horseRaceLampLayout", "horseRaceLamp"
local H_PUT_PAOMADENG = 4033
local PAOMADENG = 243
local SHOW_SECONDS = 10

local function show(message)
    local lamp = Layout.Open(LAMP)
    Layout.Text(lamp, "lblMsg", message)
    TimerManager.Instance():DelayCallFunc(function() Layout.Hide(LAMP) end, SHOW_SECONDS)
end

CSEventHandlers.horseRaceLampItemUseShow = function(args)
    local itemName = args[1]
    local layout = Layout.Open(SEND)
    Layout.OnClick(layout, "btnSend", function()
        local message = LuaUtils.GetComponent(Layout.Child(layout, "inputMsg"), "UIInput").value
        pb.send(H_PUT_PAOMADENG, { { 2, message }, { 3, itemName } })
        App.GUIMgr:CloseLuaLayout(SEND)
    end)
end

CSEventHandlers.horseRaceLampShowClientMsg = function(args)
    show(args[1])
end

ProtobufHandlers[PAOMADENG] = function(bytes)
    show(pb.get(pb.decode(bytes), 2, ""))
end
