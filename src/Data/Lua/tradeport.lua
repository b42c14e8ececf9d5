-- The trade port (the city's trade station, once the player's level unlocks it), posted
-- tradePort: its screen asks the server for the port's index on opening, which shows the free
-- draws left and the gold of the next paid draw, and its draw button sends the port's draw, whose
-- result shows what it gave.
local NAME = "tradePortLayout"
local H_GET_TRADE_PORT_INDEX, H_POST_TRADE_PORT_DRAW = 3542, 3543
local TRADE_PORT_INDEX, TRADE_PORT_DRAW = 135, 136

ProtobufHandlers[TRADE_PORT_INDEX] = Layout.WhileOpen(NAME, function(layout, bytes)
    local fields = pb.decode(bytes)
    Layout.Text(layout, "lblFreeTimes", pb.get(fields, 2, 0))
    Layout.Text(layout, "lblPrice", pb.get(fields, 4, 0))
end)

ProtobufHandlers[TRADE_PORT_DRAW] = Layout.WhileOpen(NAME, function(layout, bytes)
    Layout.Rewards(layout, pb.list(pb.decode(bytes), 2))
end)

CSEventHandlers.tradePort = function()
    local layout, made = Layout.Open(NAME)
    if made then
        Layout.OnClick(layout, "btnDraw", function() pb.send(H_POST_TRADE_PORT_DRAW) end)
        Layout.Show(layout, "dropItemTemplate", false)
    end
    pb.send(H_GET_TRADE_PORT_INDEX)
end
