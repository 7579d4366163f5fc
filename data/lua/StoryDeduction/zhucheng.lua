-- The main city's script.

-- UIMainCity.ExitMainCity: called when the player leaves the main city. The main city starts
-- nothing from Lua, so there is nothing to stop.
function funcExitMainCity()
end
