/// <summary>
/// Device platform; None is 0, IOS is 1, Android is 2.
/// </summary>
public enum EDeviceType
{
    None,
    IOS,

    Android,
}
