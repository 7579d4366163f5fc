/// <summary>
/// Holds a camera picture's start time and integer state, plus aim modes.
/// </summary>
public struct CamPic
{
	public float startTm;
	public int state;
}

internal enum CamPicAim
{
	OPENAIM = 0,
	CLOSEAIM = 1,
	ROTAIM = 2,
}
