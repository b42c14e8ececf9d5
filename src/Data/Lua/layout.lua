-- The Lua layer's screens: each a copy of the prefab of its name put under the UI root, where
-- GUIMgr.CloseLuaLayout finds it. Opened again while its copy stands, that copy is shown.
Layout = {}
local opened = {}

function Layout.Find(name)
    return Utils.FindChild(App.GUIMgr.uiContainer, name .. "(Clone)")
end

-- The screen's copy and whether it was made just now.
function Layout.Open(name)
    local layout = Layout.Find(name)
    if layout then
        Utils.SetActive(layout, true)
        return layout, false
    end
    layout = Utils.AddPrefab(LuaResMananger.LoadPrefab(name), App.GUIMgr.uiContainer, nil)
    opened[name] = true
    Layout.OnClick(layout, "btnClose", function() App.GUIMgr:CloseLuaLayout(name) end)
    return layout, true
end

-- A handler that fills the screen's copy while one stands, and does nothing otherwise.
function Layout.WhileOpen(name, fill)
    return function(...)
        local layout = Layout.Find(name)
        if layout then
            fill(layout, ...)
        end
    end
end

function Layout.Hide(name)
    local layout = Layout.Find(name)
    if layout then
        Utils.SetActive(layout, false)
    end
end

function Layout.Child(root, name)
    return Utils.FindChild(root, name)
end

function Layout.OnClick(root, name, handler)
    local child = Utils.FindChild(root, name)
    if child then
        UIEventListener.Get(child).onClick = handler
    end
end

function Layout.Text(root, name, text)
    LuaUtils.GetComponent(Utils.FindChild(root, name), "UILabel").text = tostring(text)
end

function Layout.Show(root, name, shown)
    Utils.SetActive(Utils.FindChild(root, name), shown)
end

-- A row copied from the layout's hidden template into its grid, for each entry of a list; the
-- rows of an earlier fill go first.
function Layout.Fill(root, gridName, templateName, entries, fillRow)
    local grid = Utils.FindChild(root, gridName)
    Utils.DestroyAllChildren(grid)
    local template = Utils.FindChild(root, templateName)
    Utils.SetActive(template, false)
    for i, entry in ipairs(entries) do
        fillRow(Utils.AddPrefab(template, grid, nil), entry, i)
    end
end

-- What a draw or turn gave (a list of Reward messages: name, number, type) as drop items in the
-- layout's gridResult, a general also with his toaster.
local ITEM_GENERAL = 2
function Layout.Rewards(layout, rewards)
    Layout.Fill(layout, "gridResult", "dropItemTemplate", rewards, function(row, reward)
        local rewardType, name = pb.get(reward, 3, 0), pb.get(reward, 1, "")
        LuaUtils.GetComponent(row, "DropItem"):SetData(DropItemVO.CreatDropItemVO(rewardType, name,
            pb.get(reward, 2, 0), DropItemVO.DropStyle.LuckyDraw, true, true))
        if rewardType == ITEM_GENERAL then
            App.GUIMgr:ShowToaster(GainGeneralToaster.GainGeneralToasterInfo(name), false)
        end
    end)
end

-- The connection lost, the screens go with what they asked the server.
CSEventHandlers.OnConnectLost = function()
    for name in pairs(opened) do
        App.GUIMgr:CloseLuaLayout(name)
    end
    opened = {}
end
