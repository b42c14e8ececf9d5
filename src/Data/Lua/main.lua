-- The game's Lua layer, loaded by LuaGameManager once the bound C# types are registered.
require "event"
require "gds"
require "battle"
require "glory"
require "hijack_formula"
require "activity"
require "gamelevel"
