-- The story screen, posted plotShow by the story menu, the quest menu's locked story button and,
-- as the next chapter starts, the chapter reward's toaster: the current chapter's title, how many
-- of its quests are done and each quest with its progress. Its story button plays the chapter's
-- opening conversation; once all its quests are done, the claim button plays the closing one, at
-- whose end (plotConversationEnd) the chapter's rewards are claimed and shown. Past the last
-- chapter there is none to show.
local NAME = "plotLayout"
local H_POST_CLAIME_CHAPTER_REWARD = 4036
local PHASE_BEGINNING, PHASE_COMPLETE = 1, 2

CSEventHandlers.plotShow = function()
    local plot = LuaUtils.GetPlot()
    if plot == nil then
        App.GUIMgr:CloseLuaLayout(NAME)
        return
    end
    local storyId, done, total = plot[1], plot[2], plot[3]
    local layout = Layout.Open(NAME)
    Layout.Text(layout, "lblTitle", DI18n.T("dialog.story_" .. storyId .. ".name"))
    Layout.Text(layout, "lblProgress", done .. "/" .. total)
    Layout.Show(layout, "btnClaim", done == total)
    Layout.Fill(layout, "gridQuest", "questTemplate", LuaUtils.GetPlotQuests(storyId), function(row, quest)
        Layout.Text(row, "lblQuest", quest[1])
        Layout.Text(row, "lblQuestProgress", quest[2])
    end)
    Layout.OnClick(layout, "btnStory", function() LuaUtils.StartPlotConversation(storyId, PHASE_BEGINNING) end)
    Layout.OnClick(layout, "btnClaim", function() LuaUtils.StartPlotConversation(storyId, PHASE_COMPLETE) end)
end

CSEventHandlers.plotConversationEnd = function(args)
    if args[1] ~= PHASE_COMPLETE then
        return
    end
    local storyId = LuaUtils.GetPlot()[1]
    pb.send(H_POST_CLAIME_CHAPTER_REWARD, { { 2, storyId } })
    App.GUIMgr:CloseLuaLayout(NAME)
    LuaUtils.ClaimPlotRewards(storyId)
end
