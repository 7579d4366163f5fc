/// <summary>
/// 语言字体序号(CLanguage.m_curFontIndex): 1 繁体(台湾)
/// </summary>
internal enum eLanguageIndex : byte
{
    Language_TW = 1,
}
