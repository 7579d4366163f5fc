/// <summary>
/// 说明界面(UIReadMe)的说明表(Readme)ID, 见 CReadMe.eType
/// </summary>
internal enum Enum_ReadMeType
{
    Enum_Vortex = 7,            //异域漩涡
}
