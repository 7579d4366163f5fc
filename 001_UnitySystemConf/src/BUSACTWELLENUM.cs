/// <summary>
/// Rewards of the recharge-reward table (CData_BusActWell_Element.m_WellID) the battle looks for.
/// </summary>
public enum BUSACTWELLENUM
{
    BUSACT_UnlockHero = 5,      // unlocks the fifth hero place
}
