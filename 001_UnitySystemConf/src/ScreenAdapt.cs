
/// <summary>
/// How the screen differs from the size the UI was laid out for, as GUIRoot.InitAdapt works it out.
/// Frames move their edge anchors by the deltas in SetScreenAdapt.
/// </summary>
public class ScreenAdapt
{
	/// <summary>Half the extra width, in UI units, on a screen wider than the layout.</summary>
	public float m_fAdaptDeltaX;
	/// <summary>Half the extra height, in UI units, on a screen taller than the layout.</summary>
	public float m_fAdaptDeltaY;
	/// <summary>The screen is narrower than the layout: the 3-D cameras widen their field of view.</summary>
	public bool m_bUseCameraFov;
	/// <summary>The screen is as wide as the layout or wider: the UI spreads over the whole screen.</summary>
	public bool m_bUseFullScreen;
	/// <summary>The screen size in pixels.</summary>
	public int m_fScreenW;
	public int m_fScreenH;
	/// <summary>
	/// The part of the screen height the layout's view covers on a narrower screen, where bands stay
	/// above and below it; 0 when the view covers the whole height.
	/// </summary>
	public float Fov;
	/// <summary>The part of the screen width the view covers.</summary>
	public float Foh = 1f;
}
