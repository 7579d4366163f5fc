/*
 * Binds the named children of a rank-instruction prefab to public fields so that a dialog can fill
 * labels and sprites and move the edge anchors without searching again. InitView resolves each
 * field by a slash-separated path under this object, then InitArray groups the hero background
 * sprite into an array. InitCloneObj then turns the rank icon entry into a hidden clone template.
 * Each field stays at its default until InitView runs, so callers must run it first, and every
 * path must match the prefab hierarchy exactly.
 */
using UnityEngine;

public class UI_PvPRankInstructionUI : UIScriptInfo
{
	//GameObject
	//-m_UI_Pos
	public GameObject m_UI_Pos;
	
	//-m_Anchor_Top
	public GameObject m_Anchor_Top;
	
	//--m_Label_ReadmeTitle
	public UILabel m_Label_ReadmeTitle;
	
	//--m_SpriteHeroBG4
	public UISprite m_SpriteHeroBG4;
	
	//-m_Anchor_TopLeft
	public GameObject m_Anchor_TopLeft;
	
	//-m_Anchor_TopRight
	public GameObject m_Anchor_TopRight;
	
	//-m_Anchor_Left
	public GameObject m_Anchor_Left;
	
	//-m_Anchor_Middle
	public GameObject m_Anchor_Middle;
	
	//--m_Button_Close
	public GameObject m_Button_Close;
	
	//--GameObject_TextPanel
	//---m_Label_ReadmeText
	public UILabel m_Label_ReadmeText;
	
	//--m_DragBox
	public GameObject m_DragBox;
	
	//---m_Panel
	public GameObject m_Panel;
	
	//----m_RankIconPos
	public GameObject m_RankIconPos;
	
	//-----m_GameObject_RankIconxx
	public GameObject m_GameObject_RankIconxx;
	
	//------m_Label_Num
	public UILabel m_Label_Num;
	
	//------m_GameObject_RankIconBg
	public GameObject m_GameObject_RankIconBg;
	
	//------m_Sprite_Icon
	public UISprite m_Sprite_Icon;
	
	//------m_Label_RankName
	public UILabel m_Label_RankName;
	
	//------m_Label_RankRoma
	public UILabel m_Label_RankRoma;
	
	//----m_GameObject_RankEnd
	public GameObject m_GameObject_RankEnd;
	
	//-----m_Label_EndNum
	public UILabel m_Label_EndNum;
	
	//-----m_GameObject_BG
	public GameObject m_GameObject_BG;
	
	//-----m_Sprite_EndIcon
	public UISprite m_Sprite_EndIcon;
	
	//-----m_Label_EndRankName
	public UILabel m_Label_EndRankName;
	
	//-----m_Label_EndRankRoma
	public UILabel m_Label_EndRankRoma;
	
	//-m_Anchor_Right
	public GameObject m_Anchor_Right;
	
	//-m_Anchor_Bottom
	public GameObject m_Anchor_Bottom;
	
	//-m_Anchor_BottomLeft
	public GameObject m_Anchor_BottomLeft;
	
	//-m_Anchor_BottomRight
	public GameObject m_Anchor_BottomRight;



	/// <summary>
	/// Each lookup chains .gameObject onto the FindChild result, so a renamed or moved child throws
	/// a NullReferenceException here instead of leaving its field null. InitArray and InitCloneObj
	/// run last because they read fields that are assigned above.
	/// </summary>
	public override void InitView()
	{
		// This returns before any lookup, so every field keeps its previous value and the template
		// is neither bound nor hidden.
		if (gameObject == null)
		{
			return;
		}

		// Paths are relative to this object, and one call can reach a deep descendant, e.g.
		// "m_UI_Pos/m_Anchor_Top" finds a grandchild.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;

		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;

		m_Label_ReadmeTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Label_ReadmeTitle").gameObject.GetComponent<UILabel>();

		m_SpriteHeroBG4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_SpriteHeroBG4").gameObject.GetComponent<UISprite>();

		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;

		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;

		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;

		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;

		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Close").gameObject;

		// GameObject_TextPanel has no field of its own and appears only as a segment of this path.
		m_Label_ReadmeText = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/GameObject_TextPanel/m_Label_ReadmeText").gameObject.GetComponent<UILabel>();

		m_DragBox = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox").gameObject;

		m_Panel = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel").gameObject;

		m_RankIconPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos").gameObject;

		// This entry is the clone source for rank rows. InitCloneObj gives it a binding component
		// and hides it, and the dialog instantiates copies of it.
		m_GameObject_RankIconxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx").gameObject;

		m_Label_Num = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx/m_Label_Num").gameObject.GetComponent<UILabel>();

		m_GameObject_RankIconBg = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx/m_GameObject_RankIconBg").gameObject;

		m_Sprite_Icon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx/m_Sprite_Icon").gameObject.GetComponent<UISprite>();

		m_Label_RankName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx/m_Label_RankName").gameObject.GetComponent<UILabel>();

		m_Label_RankRoma = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx/m_Label_RankRoma").gameObject.GetComponent<UILabel>();

		// The end block is a separate fixed object that is never cloned. The dialog writes the
		// last rank's data straight into the fields below.
		m_GameObject_RankEnd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd").gameObject;

		m_Label_EndNum = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd/m_Label_EndNum").gameObject.GetComponent<UILabel>();

		m_GameObject_BG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd/m_GameObject_BG").gameObject;

		m_Sprite_EndIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd/m_Sprite_EndIcon").gameObject.GetComponent<UISprite>();

		m_Label_EndRankName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd/m_Label_EndRankName").gameObject.GetComponent<UILabel>();

		m_Label_EndRankRoma = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd/m_Label_EndRankRoma").gameObject.GetComponent<UILabel>();

		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;

		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;

		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;

		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;




		InitArray();
		InitCloneObj();
	}
	/// <summary>
	/// Holds the single hero background sprite. It stays null until InitView reaches InitArray.
	/// </summary>
	public UISprite[] m_SpriteHeroBG;
	void InitArray()
	{
		m_SpriteHeroBG = new UISprite[] {
			m_SpriteHeroBG4,
		};


		// InitArray2 has an empty body, so this call currently does nothing.
		InitArray2();
	}

	void InitArray2()
	{
	}

	/// <summary>
	/// The component is added and bound before the template is hidden. Unity's Instantiate copies
	/// components and remaps references that point inside the copied hierarchy, so each clone
	/// arrives with its own bound component pointing at its own children.
	/// </summary>
	void InitCloneObj()
	{
		UI_PvPRankInstructionGameObject_RankIcon RankIconxx = m_GameObject_RankIconxx.gameObject.AddComponent<UI_PvPRankInstructionGameObject_RankIcon>();
		RankIconxx.InitView();
		// The template itself stays invisible. The dialog checks activeSelf on each copy and
		// activates it.
		m_GameObject_RankIconxx.gameObject.SetActive(false);
	}

	/// <summary>
	/// Binds one rank icon's children by names relative to its own GameObject. The same binding
	/// therefore holds on the template and on every copy made from it.
	/// </summary>
	public class UI_PvPRankInstructionGameObject_RankIcon : MonoBehaviour
	{
		public GameObject m_GameObject_RankIconxx;
		public UILabel m_Label_Num;
		public GameObject m_GameObject_RankIconBg;
		public UISprite m_Sprite_Icon;
		public UILabel m_Label_RankName;
		public UILabel m_Label_RankRoma;
		public int m_nUserData = 0;
		public object m_arg = null;

		public void InitView()
		{
			if (gameObject == null)
			{
				return;
			}

			// The root field points at this object itself, because the component sits on the icon
			// root.
			m_GameObject_RankIconxx = gameObject;
			// A missing child here throws, and the exception also stops the outer InitCloneObj
			// before it hides the template.
			m_Label_Num = gameObject.transform.FindChild("m_Label_Num").gameObject.GetComponent<UILabel>();

			m_GameObject_RankIconBg = gameObject.transform.FindChild("m_GameObject_RankIconBg").gameObject;

			m_Sprite_Icon = gameObject.transform.FindChild("m_Sprite_Icon").gameObject.GetComponent<UISprite>();

			m_Label_RankName = gameObject.transform.FindChild("m_Label_RankName").gameObject.GetComponent<UILabel>();

			m_Label_RankRoma = gameObject.transform.FindChild("m_Label_RankRoma").gameObject.GetComponent<UILabel>();


			InitArray();
		}

		void InitArray()
		{



			InitArray2();
		}

		void InitArray2()
		{
		}

	}
}
