/*
 * Runs the PVP result dialog. InitView fetches the UI_PVPFightEndingUI component from the frame
 * object, assigns click handlers to the two tween buttons, the close button and the battle-data
 * button, then applies screen adaptation. SetScreenAdapt pushes the eight edge anchors outward by
 * the deltas from GUIRoot's ScreenAdapt, measured from positions captured the first time it gets
 * past its guards.
 */
using UnityEngine;

public class UI_PVPFightEnding_Dlg : UIBasePanel 
{
	public 	UI_PVPFightEndingUI        m_UIInfo;
	/// <summary>
	/// Stays false until the first full pass of SetScreenAdapt stores the eight baseline positions.
	/// After that the stored vectors are never refreshed.
	/// </summary>
	private bool                       bInitScreenAdapt;
	
	private Vector3                    m_TopVec3;
    private Vector3                    m_TopLeftVec3;
    private Vector3                    m_TopRightVec3;
    private Vector3                    m_BottomVec3;
    private Vector3                    m_BottomLeftVec3;
    private Vector3                    m_BottomRightVec3;
    private Vector3                    m_LeftVec3;
    private Vector3                    m_RightVec3;
	
	public UI_PVPFightEnding_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
	: base(id, resName, impower)
	{
	}
	
	public override void Active(object arg)
	{
		base.Active(arg);
	}
	
	public override void DeActive() 
	{
		base.DeActive();
	}
	
	protected override void ActiveComplete()
	{
		base.ActiveComplete();		
	}
	
	public override void RefreshView()
	{
		base.RefreshView();
	}
	
	public override void Update()
	{
		base.Update();
	}
	
	public override void SetScreenAdapt() 
	{
		base.SetScreenAdapt();
		
		// m_UIInfo is null until InitView assigns it, so any earlier call only runs the base
		// behaviour.
		if ( null == m_UIInfo ) return;
		
		ScreenAdapt ScreenAdaptDate = GUIRoot.Instance.GetScreenAdapt();
		// In non-full-screen camera-FOV mode it returns before capturing baselines, so the anchors
		// keep their prefab positions and the capture waits for a later call that passes.
		if ( !ScreenAdaptDate.m_bUseFullScreen && ScreenAdaptDate.m_bUseCameraFov ) 
		{
			return;
		}
		if ( !bInitScreenAdapt ) 
		{
			bInitScreenAdapt = true;
			// Offsets are added to these stored originals rather than to current positions, so
			// repeated calls give the same result instead of accumulating.
			m_TopVec3   = m_UIInfo.m_Anchor_Top.transform.localPosition;
			m_TopLeftVec3   = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
			m_TopRightVec3   = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
			m_BottomVec3   = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
			m_BottomLeftVec3   = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
			m_BottomRightVec3   = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
			m_LeftVec3   = m_UIInfo.m_Anchor_Left.transform.localPosition;
			m_RightVec3  = m_UIInfo.m_Anchor_Right.transform.localPosition;
		}
		m_UIInfo.m_Anchor_Top.transform.localPosition       = m_TopVec3       + new Vector3( 0f, ScreenAdaptDate.m_fAdaptDeltaY, 0f );
		// Example: a TopLeft baseline of (-400, 300, 0) with deltaX 20 and deltaY 10 becomes
		// (-420, 310, 0) on every call.
		m_UIInfo.m_Anchor_TopLeft.transform.localPosition   = m_TopLeftVec3   + new Vector3( -ScreenAdaptDate.m_fAdaptDeltaX, ScreenAdaptDate.m_fAdaptDeltaY, 0f );
		m_UIInfo.m_Anchor_TopRight.transform.localPosition  = m_TopRightVec3  + new Vector3( ScreenAdaptDate.m_fAdaptDeltaX, ScreenAdaptDate.m_fAdaptDeltaY, 0f );
		m_UIInfo.m_Anchor_Bottom.transform.localPosition    = m_BottomVec3    + new Vector3( 0f, -ScreenAdaptDate.m_fAdaptDeltaY, 0f );
		m_UIInfo.m_Anchor_BottomLeft.transform.localPosition= m_BottomLeftVec3+ new Vector3( -ScreenAdaptDate.m_fAdaptDeltaX, -ScreenAdaptDate.m_fAdaptDeltaY, 0f );
		m_UIInfo.m_Anchor_BottomRight.transform.localPosition=m_BottomRightVec3+ new Vector3( ScreenAdaptDate.m_fAdaptDeltaX, -ScreenAdaptDate.m_fAdaptDeltaY, 0f );
		m_UIInfo.m_Anchor_Left.transform.localPosition      = m_LeftVec3      + new Vector3( -ScreenAdaptDate.m_fAdaptDeltaX, 0f, 0f );
		m_UIInfo.m_Anchor_Right.transform.localPosition     = m_RightVec3     + new Vector3( ScreenAdaptDate.m_fAdaptDeltaX, 0f, 0f );
	}
	
	protected override void InitView()
	{
		base.InitView();
		m_UIInfo = FrameObj.GetComponent<UI_PVPFightEndingUI>();
		// UIEventListener.Get returns the button's listener, and assigning onClick replaces any
		// earlier handler instead of adding one.
		UIEventListener.Get(m_UIInfo.m_Button_TweenA.gameObject).onClick = UI_PVPFightEnding_OnClick_Button_TweenA;
		UIEventListener.Get(m_UIInfo.m_Button_TweenB.gameObject).onClick = UI_PVPFightEnding_OnClick_Button_TweenB;
		UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PVPFightEnding_OnClick_Button_Close;
		UIEventListener.Get(m_UIInfo.m_Button_BattleData.gameObject).onClick = UI_PVPFightEnding_OnClick_Button_BattleData;
		// Called after m_UIInfo is assigned so the null check in SetScreenAdapt passes and the
		// anchors get adapted.
		SetScreenAdapt();
	}
	
	private void UI_PVPFightEnding_OnClick_Button_TweenA(GameObject go)
	{
	}
	private void UI_PVPFightEnding_OnClick_Button_TweenB(GameObject go)
	{
	}
	private void UI_PVPFightEnding_OnClick_Button_Close(GameObject go)
	{
	}
	private void UI_PVPFightEnding_OnClick_Button_BattleData(GameObject go)
	{
	}
}
