-- The player's nobility (glory) as C# asks for it by key through GetGloryDat; RankName and
-- RankIconS take the rank asked about.
GloryData = { MyRank = 0, NeedNotify = false }

local getters = {
    MyRank = function() return GloryData.MyRank end,
    NeedNotify = function() return GloryData.NeedNotify end,
    RankName = function(rank) return DI18n.T("nobility." .. rank .. ".name") end,
    RankIconS = function(rank) return "menu_icon_rank_glory" end,
}

function GetGloryDat(key, ...)
    return getters[key](...)
end
