/// <summary>
/// Internal record pairing an integer ID with its Enum_EatExpType value.
/// </summary>
internal struct HeroExpListData
{
    public int mID;
    public Enum_EatExpType EatExpType;
};
