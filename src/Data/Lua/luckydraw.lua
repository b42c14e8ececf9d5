-- The lucky draw (the gacha building, the general view, the guides), posted luckyDrawShow: the
-- ponds' page, whose open button opens the draw page over it, or with true the draw page at once
-- (the ponds' page beneath, whose open button the lucky draw guide finds after the gacha
-- building's tap). The draw page draws one (free while the pond has a free draw) or ten, and goes
-- back to the ponds.
-- The guides tap through it by its triggers, and post the open button's tap (luckyDrawFTE), the
-- draws their tap on a draw button made (luckyDrawFTEDraw, luckyDrawFTEDrawTen: the result shown,
-- no second draw) and, before their assistant speaks over the drawn result, luckyDrawFTENPC,
-- which puts the result away. What a draw gave comes in
-- LUCKY_DRAW_RECORDS (its rewards: name, number, type), shown as drop items in the result, a
-- general drawn also with his toaster.
local NAME = "luckyDrawLayout"
local H_DRAW_LUCKY, LUCKY_DRAW_RECORDS = 3100, 66

local function showPage(layout, draw)
    Layout.Show(layout, "pageDraw", draw)
    Layout.Show(layout, "objResult", false)
end

local function draw(times)
    pb.send(H_DRAW_LUCKY, { { 2, times } })
    Layout.Show(Layout.Find(NAME), "objResult", true)
end

ProtobufHandlers[LUCKY_DRAW_RECORDS] = Layout.WhileOpen(NAME, function(layout, bytes)
    Layout.Rewards(layout, pb.list(pb.decode(bytes), 2))
end)

CSEventHandlers.luckyDrawShow = function(args)
    local layout, made = Layout.Open(NAME)
    if made then
        Layout.OnClick(layout, "btnOpenSuperDraw", function() showPage(layout, true) end)
        Layout.OnClick(layout, "btnDrawFree", function() draw(1) end)
        Layout.OnClick(layout, "btnDrawTen", function() draw(10) end)
        Layout.OnClick(layout, "btnBack", function() showPage(layout, false) end)
    end
    showPage(layout, args ~= nil and args[1] == true)
end

CSEventHandlers.luckyDrawFTE = function()
    showPage(Layout.Find(NAME), true)
end

local function showResult()
    Layout.Show(Layout.Find(NAME), "objResult", true)
end

CSEventHandlers.luckyDrawFTEDraw = showResult
CSEventHandlers.luckyDrawFTEDrawTen = showResult

CSEventHandlers.luckyDrawFTENPC = function()
    Layout.Show(Layout.Find(NAME), "objResult", false)
end
