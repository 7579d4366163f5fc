/*
 * Binds the named children of the PvP result prefab to public fields by path: the victory panel
 * and its reward item slot, the lose panel, the close button and the eight edge anchors. InitArray
 * only calls the empty InitArray2, and InitCloneObj is empty, so the path lookups are the only
 * work done. Each field stays at its default until InitView runs.
 */
using UnityEngine;

public class UI_PvPResualtUI : UIScriptInfo
{
	//GameObject
	//-m_UI_Pos
	public GameObject m_UI_Pos;
	
	//-m_Anchor_Top
	public GameObject m_Anchor_Top;
	
	//-m_Anchor_TopLeft
	public GameObject m_Anchor_TopLeft;
	
	//-m_Anchor_TopRight
	public GameObject m_Anchor_TopRight;
	
	//-m_Anchor_Left
	public GameObject m_Anchor_Left;
	
	//-m_Anchor_Middle
	public GameObject m_Anchor_Middle;
	
	//--m_Vectory
	public GameObject m_Vectory;
	
	//---m_ItemPos
	public GameObject m_ItemPos;
	
	//--m_Button_Close
	public GameObject m_Button_Close;
	
	//--m_Lose
	public GameObject m_Lose;
	
	//-m_Anchor_Right
	public GameObject m_Anchor_Right;
	
	//-m_Anchor_Bottom
	public GameObject m_Anchor_Bottom;
	
	//-m_Anchor_BottomLeft
	public GameObject m_Anchor_BottomLeft;
	
	//-m_Anchor_BottomRight
	public GameObject m_Anchor_BottomRight;



	/// <summary>
	/// A missing or renamed child throws here when .gameObject is read. When gameObject is null,
	/// every field keeps its previous value.
	/// </summary>
	public override void InitView()
	{
		if (gameObject == null)
		{
			return;
		}

		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;

		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;

		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;

		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;

		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;

		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;

		m_Vectory = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory").gameObject;

		// The item slot sits inside the victory panel, so reward icons parented to it show only
		// while that panel is active.
		m_ItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory/m_ItemPos").gameObject;

		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Close").gameObject;

		// The lose panel is a sibling of the victory panel, and the dialog toggles the two as
		// opposites.
		m_Lose = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Lose").gameObject;

		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;

		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;

		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;

		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;




		InitArray();
		InitCloneObj();
	}

	void InitArray()
	{

		InitArray2();
	}

	void InitArray2()
	{
	}

	void InitCloneObj()
	{
	}
}
