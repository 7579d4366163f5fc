-- The opening story after the player has chosen a hero (CLuaFightStoryLine.PlayNextStoryLine);
-- the argument is the main hero's id. The opening story goes on as it was queued: these scripts
-- queue no further story lines for either hero.
function gamestar_man(heroId)
end

function gamestar_woman(heroId)
end
