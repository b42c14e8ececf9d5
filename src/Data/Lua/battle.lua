-- The battle input BattleViewNew mirrors to Lua (a List of BattleInputToLua, attackers first),
-- kept by battle id with its creation time.
LuaBattles = {}

function OnStartBattleServer(inputs, battleId, createAt)
    LuaBattles[battleId] = { inputs = inputs, createAt = createAt }
end
