/// <summary>
/// Steps of the rookie guide (SystemData.m_ucRookieStep) past the tutorial ids: the rookie mission
/// is done, and the guide is over (nothing more is shown).
/// </summary>
public enum em_RookieStep
{
    RookieStep_MissionDone = 254,
    RookieStep_End = 255,
}
