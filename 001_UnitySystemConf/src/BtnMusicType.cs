/// <summary>
/// Button and item-pickup sound choices; zero, BtnMusic_back, is the default.
/// </summary>
public enum BtnMusicType
{
    BtnMusic_back = 0,
    BtnMusic_Press = 1,
    Music_GetItem = 2,
}
