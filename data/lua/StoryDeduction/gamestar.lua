-- The opening story: the scripted intro battle of a new account (EctypeMonster row 301's script, run by
-- BetterMain when the tutorial battle of stage 3 starts), and its two endings, one for each hero.
-- Monsters 701 and 702 are the warrior and the heroine; 1 and 20 are the ids CLuaFightStoryLine gives them
-- on the create-role screen.

-- EctypeMonster 301's m_ScriptPath; the argument is the main hero's id (none chosen yet).
function gamestar(heroId)
	StoryLineLua.CreateCamera("BossCamera_gamestar", 0, 7)
	StoryLineLua.CreateMonsterModel(1, 0.1, 701, -2, 0, 0, 0, 90, 0, 1, "fight_idle")
	StoryLineLua.CreateMonsterModel(20, 0.1, 702, 2, 0, 0, 0, -90, 0, 1, "fight_idle")
	StoryLineLua.CreateMVTg(1, 0.5, 4, -1, 0, 0)
	StoryLineLua.CreateMVTg(20, 0.5, 4, 1, 0, 0)
	StoryLineLua.SetMusic(0.2, "track_login", true, 4, true, 1)
	StoryLineLua.Set2DTalk(0.5, 1.5, 2101)
	StoryLineLua.Set2DTalk(2.2, 1.5, 2102)
	StoryLineLua.SetStoryLinePause(4)
end

-- After the role is made (CLuaFightStoryLine.PlayNextStoryLine): the chosen hero's last words before the
-- story ends at the camera's total time.
function gamestar_man(heroId)
	StoryLineLua.Set2DTalk(4.2, 1.5, 2103)
end

function gamestar_woman(heroId)
	StoryLineLua.Set2DTalk(4.2, 1.5, 2104)
end
