/// <summary>
/// Chapter IDs start at one, so default zero matches no member.
/// </summary>
public enum EctypeChapterID
{
    Chapter1 = 1,
    Chapter2 = 2,
    Chapter3 = 3
};
