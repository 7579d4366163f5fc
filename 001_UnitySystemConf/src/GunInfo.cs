
/// <summary>
/// Numbers guns from 1 and holds a gun's level and skill.
/// </summary>
public enum GunID
{
    TuFu = 1,
    YingJi = 2,
    ShuangShengHua = 3,
    ManShuShaHua = 4,
}

public struct GunInfo
{
    public byte m_ucGunLv;
    public uint m_uiSkillID;
}
