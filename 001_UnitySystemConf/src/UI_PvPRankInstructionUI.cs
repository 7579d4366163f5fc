/*
 * Binds a prefab's child hierarchy to typed fields by resolving fixed transform paths under this
 * component's own GameObject, so the panel controller can fill labels and sprites without
 * searching the tree itself. InitView must run before any field is read. It ends by building the
 * background sprite array and preparing the rank icon template. The nested component repeats the
 * same lookups relative to one rank icon root, so every clone of that template can carry
 * references to its own children. Every path is assumed to exist: if a node is renamed, FindChild
 * returns null and the following .gameObject access throws.
 */
using UnityEngine;

public class UI_PvPRankInstructionUI : UIScriptInfo
{
	public GameObject m_UI_Pos;
	public GameObject m_Anchor_Top;
	public UILabel m_Label_ReadmeTitle;
	public UISprite m_SpriteHeroBG4;
	public GameObject m_Anchor_TopLeft;
	public GameObject m_Anchor_TopRight;
	public GameObject m_Anchor_Left;
	public GameObject m_Anchor_Middle;
	public GameObject m_Button_Close;
	public UILabel m_Label_ReadmeText;
	public GameObject m_DragBox;
	public GameObject m_Panel;
	public GameObject m_RankIconPos;
	public GameObject m_GameObject_RankIconxx;
	public UILabel m_Label_Num;
	public GameObject m_GameObject_RankIconBg;
	public UISprite m_Sprite_Icon;
	public UILabel m_Label_RankName;
	public UILabel m_Label_RankRoma;
	public GameObject m_GameObject_RankEnd;
	public UILabel m_Label_EndNum;
	public GameObject m_GameObject_BG;
	public UISprite m_Sprite_EndIcon;
	public UILabel m_Label_EndRankName;
	public UILabel m_Label_EndRankRoma;
	public GameObject m_Anchor_Right;
	public GameObject m_Anchor_Bottom;
	public GameObject m_Anchor_BottomLeft;
	public GameObject m_Anchor_BottomRight;

	/// <summary>
	/// Built by InitArray from the individually found sprites; it currently holds only
	/// m_SpriteHeroBG4.
	/// </summary>
	public UISprite[] m_SpriteHeroBG;

	/// <summary>
	/// Fills every field from the full path below the root, so the prefab's node names and nesting
	/// must match these strings exactly. Parents are looked up before their children, but each
	/// lookup stands on its own and does not reuse the parent's result.
	/// </summary>
	public override void InitView()
	{
		// Guards against the component's GameObject having been destroyed before initialisation;
		// all the fields then stay unassigned.
		if (null == gameObject)
		{
			return;
		}

		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
		m_Label_ReadmeTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Label_ReadmeTitle").gameObject.GetComponent< UILabel  >() ;
		m_SpriteHeroBG4 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_SpriteHeroBG4").gameObject.GetComponent< UISprite  >() ;
		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Close").gameObject;
		m_Label_ReadmeText = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/GameObject_TextPanel/m_Label_ReadmeText").gameObject.GetComponent< UILabel  >() ;
		m_DragBox = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox").gameObject;
		m_Panel = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel").gameObject;
		m_RankIconPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos").gameObject;
		// This node is a template. InitCloneObj hides it, and the dialog creates one visible copy
		// per rank from it.
		m_GameObject_RankIconxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx").gameObject;
		m_Label_Num = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx/m_Label_Num").gameObject.GetComponent< UILabel  >() ;
		m_GameObject_RankIconBg = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx/m_GameObject_RankIconBg").gameObject;
		m_Sprite_Icon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx/m_Sprite_Icon").gameObject.GetComponent< UISprite  >() ;
		m_Label_RankName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx/m_Label_RankName").gameObject.GetComponent< UILabel  >() ;
		m_Label_RankRoma = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankIconxx/m_Label_RankRoma").gameObject.GetComponent< UILabel  >() ;
		// Unlike the template, the end element is never cloned. The dialog writes the last rank
		// into it in place and moves it to the end of the row.
		m_GameObject_RankEnd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd").gameObject;
		m_Label_EndNum = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd/m_Label_EndNum").gameObject.GetComponent< UILabel  >() ;
		m_GameObject_BG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd/m_GameObject_BG").gameObject;
		m_Sprite_EndIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd/m_Sprite_EndIcon").gameObject.GetComponent< UISprite  >() ;
		m_Label_EndRankName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd/m_Label_EndRankName").gameObject.GetComponent< UILabel  >() ;
		m_Label_EndRankRoma = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_RankIconPos/m_GameObject_RankEnd/m_Label_EndRankRoma").gameObject.GetComponent< UILabel  >() ;
		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;

		//以下为自动生成代码, 如果手动修改, 会被覆盖, 请注意

		InitArray();
		// Runs after every field is set, because it reads m_GameObject_RankIconxx.
		InitCloneObj();
		//以上为自动生成代码, 如果手动修改, 会被覆盖, 请注意
	}

	void InitArray()
	{
		// The array is rebuilt on every InitView call, so it always reflects the current field
		// values.
		m_SpriteHeroBG = new UISprite[]
		{
		m_SpriteHeroBG4,
		};

		// Empty extension point, called after the array has been built.
		InitArray2();
	}

	void InitArray2()
	{
	}

	void InitCloneObj()
	{
		// The component is attached to the template before any copy is made. Instantiate copies
		// the component along with its serialized public fields, and Unity remaps references to
		// objects inside the copied hierarchy, so each clone's fields point at that clone's own
		// labels and sprite.
		UI_PvPRankInstructionGameObject_RankIcon tempRankIcon = m_GameObject_RankIconxx.gameObject.AddComponent<UI_PvPRankInstructionGameObject_RankIcon>();
		tempRankIcon.InitView();
		// Hides the template so it does not show as an extra rank; the dialog activates each clone
		// after instantiating it.
		m_GameObject_RankIconxx.gameObject.SetActive(false);
	}


	/// <summary>
	/// Per-icon view holding references to one rank icon's label and sprite children. It is looked
	/// up on each clone with GetComponent.
	/// </summary>
	public class UI_PvPRankInstructionGameObject_RankIcon : MonoBehaviour
	{
		public GameObject m_GameObject_RankIconxx;
		public UILabel m_Label_Num;
		public GameObject m_GameObject_RankIconBg;
		public UISprite m_Sprite_Icon;
		public UILabel m_Label_RankName;
		public UILabel m_Label_RankRoma;
		/// <summary>
		/// InitView does not set m_nUserData or m_arg.
		/// </summary>
		public int m_nUserData;
		public System.Object m_arg;

		public void InitView()
		{
			if (null == gameObject)
			{
				return;
			}

			// The icon root is the component's own GameObject, so the child paths below are
			// relative to it rather than to the panel root.
			m_GameObject_RankIconxx = gameObject;
			m_Label_Num = gameObject.transform.FindChild("m_Label_Num").gameObject.GetComponent< UILabel  >() ;
			m_GameObject_RankIconBg = gameObject.transform.FindChild("m_GameObject_RankIconBg").gameObject;
			m_Sprite_Icon = gameObject.transform.FindChild("m_Sprite_Icon").gameObject.GetComponent< UISprite  >() ;
			m_Label_RankName = gameObject.transform.FindChild("m_Label_RankName").gameObject.GetComponent< UILabel  >() ;
			m_Label_RankRoma = gameObject.transform.FindChild("m_Label_RankRoma").gameObject.GetComponent< UILabel  >() ;

			//以下为自动生成代码, 如果手动修改, 会被覆盖, 请注意
			InitArray();

			//以上为自动生成代码, 如果手动修改, 会被覆盖, 请注意
		}

		/// <summary>
		/// Like the outer class, this has no arrays to build and only forwards to the empty second
		/// hook.
		/// </summary>
		void InitArray()
		{

			InitArray2();
		}

		void InitArray2()
		{
		}
	}
}
