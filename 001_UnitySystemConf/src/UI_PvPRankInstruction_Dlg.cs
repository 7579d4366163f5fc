/*
 * Controls the PvP rank instruction panel. InitView takes the UI_PvPRankInstructionUI component
 * from the frame, wires the close button and applies screen adaptation. When opening completes, it
 * rebuilds the row of rank icons from the arena settings table, replays the slide-in tweens and
 * hides the resource bar. Closing shows the resource bar again with the PvP coin. Cloned icons are
 * kept in RankInfoList so each rebuild first destroys the previous set. The last settings entry is
 * written into a fixed end element instead of a clone.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_PvPRankInstruction_Dlg : UIBasePanel
{
	public UI_PvPRankInstructionUI m_UIInfo;
	/// <summary>
	/// The anchors' prefab positions are captured only once. Later SetScreenAdapt calls offset from
	/// those original positions instead of adding offsets on top of earlier ones.
	/// </summary>
	bool bInitScreenAdapt = false;

	Vector3 m_TopVec3;
	Vector3 m_TopLeftVec3;
	Vector3 m_TopRightVec3;
	Vector3 m_BottomVec3;
	Vector3 m_BottomLeftVec3;
	Vector3 m_BottomRightVec3;
	Vector3 m_LeftVec3;
	Vector3 m_RightVec3;

	/// <summary>
	/// Holds only clones created by ShowUI, through RefRankIconInfo. The template and the end
	/// element are never added.
	/// </summary>
	private List<GameObject> RankInfoList = new List<GameObject>();
	
	public UI_PvPRankInstruction_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
							: base(id, resName, impower)
	{
	}

	public override void Active(System.Object arg)
	{
		base.Active(arg);
	}

	public override void DeActive()
	{
		base.DeActive();

		// Reverses the hiding done in ActiveComplete.
		Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
		CResourceBar Curren = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
		Curren.ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
	}

	/// <summary>
	/// ShowUI and the tweens run once the frame has finished opening, so both the rebuild and the
	/// animation repeat on every opening.
	/// </summary>
	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		ShowUI();
		playAA();
		Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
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
		
		// Until InitView has assigned m_UIInfo there are no anchors to move.
		if (null == m_UIInfo)
		{
			return;
		}
		
		ScreenAdapt tempScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
		
		// When camera FOV adaptation is used without full screen, the anchors stay at their prefab
		// positions.
		if (!tempScreenAdapt.m_bUseFullScreen && tempScreenAdapt.m_bUseCameraFov)
		{
			return;
		}
		
		if (!bInitScreenAdapt)
		{
			bInitScreenAdapt = true;
			
			m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
			m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
			m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
			m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
			m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
			m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
			m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
			m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
		}
		
		// Each edge anchor is pushed outward along its own axes. For example, with DeltaX 20 and
		// DeltaY 10, a top-left base of (-400,300,0) becomes (-420,310,0), and Bottom moves down
		// 10 only.
		m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, tempScreenAdapt.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-tempScreenAdapt.m_fAdaptDeltaX, tempScreenAdapt.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(tempScreenAdapt.m_fAdaptDeltaX, tempScreenAdapt.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -tempScreenAdapt.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-tempScreenAdapt.m_fAdaptDeltaX, -tempScreenAdapt.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(tempScreenAdapt.m_fAdaptDeltaX, -tempScreenAdapt.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-tempScreenAdapt.m_fAdaptDeltaX, 0, 0);
		m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(tempScreenAdapt.m_fAdaptDeltaX, 0, 0);
	}

	protected override void InitView()
	{
		base.InitView();
		m_UIInfo = FrameObj.GetComponent<UI_PvPRankInstructionUI>();
		UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PvPRankInstruction_OnClick_Button_Close;
		// Called only after m_UIInfo is set, so the null guard passes and the anchors are
		// captured.
		SetScreenAdapt();
	}
	
	void UI_PvPRankInstruction_OnClick_Button_Close(GameObject go)
	{
		DeActive();
	}
	#region 显示UI

	/// <summary>
	/// Each tween is optional. Resetting to the beginning before playing makes the slide-in replay
	/// on every opening instead of staying at its end state.
	/// </summary>
	void playAA()
	{
		TweenPosition tween;
		tween = m_UIInfo.m_Label_ReadmeTitle.GetComponent<TweenPosition>();
		if (tween != null)
		{
			tween.ResetToBeginning();
			tween.PlayForward();
		}

		tween = m_UIInfo.m_SpriteHeroBG4.GetComponent<TweenPosition>();
		if (tween != null)
		{
			tween.ResetToBeginning();
			tween.PlayForward();
		}
	}

	void ShowUI()
	{
		// Clears the icons from a previous opening so they do not pile up.
		foreach (var Obj in RankInfoList)
		{
			GameObject.Destroy(Obj);
		}
		RankInfoList.Clear();

		GameObject TempGameObject_RankIcon;
		int i = 0;
		// Icons follow the dictionary's enumeration order.
		System.Collections.Generic.Dictionary<int, CData_PVPArenaSetting_Element> TempDict = CData_PVPArenaSetting.GetInstance().GetAll();
		foreach (KeyValuePair<int, CData_PVPArenaSetting_Element> kvp in TempDict)
		{
			// i advances only for cloned entries, so with N entries the clones sit at x 0 to
			// (N-2)*100 and the end element at (N-1)*100. For example, 4 entries give clones at 0,
			// 100 and 200 and the end at 300. A single entry goes straight to the end element at x
			// 0. An empty table leaves the end element unchanged.
			if (i != TempDict.Count - 1)
			{
				//如果不是最后一个创建段位Icon 
				TempGameObject_RankIcon = GameObject.Instantiate(m_UIInfo.m_GameObject_RankIconxx.gameObject) as GameObject;
				// Assigning transform.parent keeps the world scale, so the local scale is reset to
				// match the template's layout.
				TempGameObject_RankIcon.transform.parent = m_UIInfo.m_RankIconPos.transform;
				TempGameObject_RankIcon.transform.localScale = Vector3.one;
				TempGameObject_RankIcon.transform.localPosition = new Vector3(i * 100, 0, 0);
				
				// The template was hidden by InitCloneObj, so each copy starts inactive.
				if (!TempGameObject_RankIcon.activeSelf)
				{
					TempGameObject_RankIcon.SetActive(true);
				}
				RefRankIconInfo(TempGameObject_RankIcon, kvp.Value);

				i++;
			}
			else
			{
				//如果是最后一个
				m_UIInfo.m_GameObject_RankEnd.transform.localPosition = new Vector3(i * 100, 0, 0);
				m_UIInfo.m_Label_EndNum.text = kvp.Value.m_PVPRankID.ToString();
				m_UIInfo.m_Label_EndRankName.text = kvp.Value.m_PVPRankName;
				m_UIInfo.m_Sprite_EndIcon.spriteName = kvp.Value.m_RankPicture;
				m_UIInfo.m_Label_EndRankRoma.text = kvp.Value.m_RankPicRoma;
			}
		}
	}

	/// <summary>
	/// Relies on the component the clone inherited from the template, whose fields already point at
	/// the clone's own children.
	/// </summary>
	void RefRankIconInfo(GameObject go, CData_PVPArenaSetting_Element info)
	{
		UI_PvPRankInstructionUI.UI_PvPRankInstructionGameObject_RankIcon TempIconObj = go.GetComponent<UI_PvPRankInstructionUI.UI_PvPRankInstructionGameObject_RankIcon>();
		TempIconObj.m_Label_Num.text = info.m_PVPRankID.ToString();
		TempIconObj.m_Label_RankName.text = info.m_PVPRankName;
		TempIconObj.m_Sprite_Icon.spriteName = info.m_RankPicture;
		TempIconObj.m_Label_RankRoma.text = info.m_RankPicRoma;

		// Registering the clone here is what lets the next ShowUI destroy it.
		RankInfoList.Add(go);
	}
	#endregion
}
