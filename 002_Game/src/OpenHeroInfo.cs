/// <summary>
/// Lazily created singleton that opens the hero detail panel for a hero id and clears the success
/// effect on the hero evolution panel.
/// </summary>
public class OpenHeroInfo
{//打开英雄信息界面
    static OpenHeroInfo _script = null;
    public static OpenHeroInfo Instance()
    {
        if (_script == null)
        {
            _script = new OpenHeroInfo();
        }
        return _script;
    }
    public void OpenHeroView(int heroId)
    {
        Mgr.UI.Active(FrameID.FRAME_HERODETAILINFO, heroId);
        Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW).ClearsucceedEffect();
    }
}
