/*
 * A lazily created singleton that opens the hero detail frame for a given hero id, passed as the
 * activation argument, and clears the success effect on the hero evolution panel.
 */
using UnityEngine;

public class OpenHeroInfo
{
    private static OpenHeroInfo _script;
    
    public static OpenHeroInfo Instance()
    {
        if (_script == null) { _script = new OpenHeroInfo(); }
        return _script;
    }

    public void OpenHeroView(int heroId)
    {
        Mgr.UI.Active(FrameID.FRAME_HERODETAILINFO, heroId);
        Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW).ClearsucceedEffect();
    }
}
