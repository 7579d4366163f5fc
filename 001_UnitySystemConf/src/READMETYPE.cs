/// <summary>
/// 说明界面(UIReadMe)的说明表(Readme)ID, 见 CReadMe.eType
/// </summary>
internal enum READMETYPE
{
    READMETYPE_HEROCHEATS = 6,  //英雄秘籍
}
