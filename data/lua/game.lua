-- The Lua entry: LuaGameMain runs this file (DoFile("game")) once the C# classes are bound,
-- then calls GameAll.OnInitOK. Every global here is one the C# calls by name.
require "StoryDeduction.zhucheng"
require "StoryDeduction.gamestar"

GameAll = {}

-- Called by LuaGameMain (as "<object name>.OnInitOK") after this file has run.
function GameAll.OnInitOK()
	print("GameAll.OnInitOK: " .. _VERSION .. " is ready")
end

-- UIPrefabPool.LoadUIName: the names of the screens the scripts add, in a table.
-- The scripts add no screens.
function RegisterLuaPanels()
	return {}
end

-- ResourceManager.InitPreLoadFightRes: the names of the art the story lines play, one value
-- each. The story lines here play no art of their own.
function LuaLineEffects()
end
