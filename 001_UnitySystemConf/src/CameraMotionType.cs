/// <summary>
/// Kinds of CameraMotion: a move onto a unit, or onto a place.
/// </summary>
public enum CameraMotionType
{
    CMT_FADETOTARGET = 1,
    CMT_FADETOPOS = 2,
}
