-- The trade port (the city's trade station, once the player's level unlocks it), posted
-- tradePort: its screen asks the server for the port's index on opening, and its draw button
-- sends the port's draw.
local NAME = "tradePortLayout"
local H_GET_TRADE_PORT_INDEX, H_POST_TRADE_PORT_DRAW = 3542, 3543

CSEventHandlers.tradePort = function()
    local layout, made = Layout.Open(NAME)
    if made then
        Layout.OnClick(layout, "btnDraw", function() pb.send(H_POST_TRADE_PORT_DRAW) end)
    end
    pb.send(H_GET_TRADE_PORT_INDEX)
end
