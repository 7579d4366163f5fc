/// <summary>
/// Result of a condition check; ECChkOk is zero, the default value.
/// </summary>
public enum EctypeCondCheckRes
{
    ECChkOk = 0,
    ECChkHeroOwer = 1,
    ECChkSel = 2,
}
