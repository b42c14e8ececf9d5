-- The city war's town screens from the world map. openTownInfoLayout (the town's watch button,
-- with the town's city war id, the tapped tile's index and the player's team position there, -1
-- for none) shows the town's state, wall and time left (to its leftTime) as CITY_WAR_INFO tells
-- them, asked for on opening. OpenFirstCaptureTownRuleLayout (the town's tip button) shows the
-- rule of the town's first capture.
local TOWN_INFO, FIRST_CAPTURE_RULE = "townInfoLayout", "firstCaptureTownRuleLayout"
local H_GET_CITY_WAR_INFO = 4070
local CITY_WAR_INFO = 285

CSEventHandlers.openTownInfoLayout = function(args)
    local cityWarId, position = args[1], args[3]
    local layout = Layout.Open(TOWN_INFO)
    Layout.Text(layout, "lblName", DI18n.T("city_war.name." .. cityWarId))
    Layout.Show(layout, "objTeam", position >= 0)
    pb.send(H_GET_CITY_WAR_INFO, { { 2, cityWarId } })
end

ProtobufHandlers[CITY_WAR_INFO] = Layout.WhileOpen(TOWN_INFO, function(layout, bytes)
    local info = pb.decode(bytes)
    Layout.Text(layout, "lblState", DI18n.T("city_war.state." .. pb.get(info, 4, 0)))
    Layout.Text(layout, "lblWall", pb.get(info, 3, 0))
    Layout.Text(layout, "lblLeftTime", LuaUtils.TimeLeft(pb.get(info, 5, 0)))
end)

CSEventHandlers.OpenFirstCaptureTownRuleLayout = function(args)
    local layout = Layout.Open(FIRST_CAPTURE_RULE)
    Layout.Text(layout, "lblName", DI18n.T("city_war.name." .. args[1]))
    Layout.Text(layout, "lblRule", DI18n.T("dialog.city_war.first_capture.rule"))
end
