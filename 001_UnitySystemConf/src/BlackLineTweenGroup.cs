/// <summary>
/// Black line tween play order group
/// Joint part is black line. 
/// No1 When Black line record not equal black line part:
///     1) BlackLine_Out : Black line play out end-> finish tweening, start tweening-group(curBleckLine) sequence tween. 
/// No2 When Black line record equal black line part: 
///     1) Session1_Tween : Session1 tweening play compolent -> start tweening-group(curBlackLine) sequnece tween.
///     2) Session2_Tween : Session2 tweening play compolent -> start tweening-group(curBlackLine) sequnece tween.
///     3) BlackLine_Play : Black line play end -> start tweening-group(curBlackLine) sequnece tween.
///     4) BlackLine_Reset: Black line reset tween end -> start tweening-group(curBlackLine) sequnece tween.
/// </summary>

public enum BlackLineTweenGroup
{
    /// <summary>
    /// BgSCreen
    /// </summary>
    BgScreen = -1,

    /// <summary>
    /// Temporary Group,No Sequence , Send tween message ,Not Check Black Line Part!
    /// </summary>
    NoSequence = 0,

    /// <summary>
    /// Play Count.
    /// </summary>
    Sequence1 = 1,

    /// <summary>
    /// After User Click Or Play, OutScreen Buttons, Talk Panel(Play Sound), Mask, White Texture
    /// </summary>
    OutScreen = 2,

    /// <summary>
    /// 自动播放按钮,start and end
    /// </summary>
    AutoPlay = 3

}
