/// <summary>
/// 模型动作名 (按名字播放)
/// </summary>
internal enum EnAnimation
{
    fight_idle,
}
