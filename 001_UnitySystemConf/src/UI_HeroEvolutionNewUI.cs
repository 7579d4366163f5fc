/*
 * Binds a UI hierarchy to typed fields: InitView, overriding UIScriptInfo's method, resolves
 * slash-separated child paths from the root transform and stores each node either as a GameObject
 * or as its UILabel or UISprite component. Every path starts at m_UI_Pos, and the fields fall into
 * groups beneath it: the ReachTop block, a row of ten numbered button blocks with their sprites
 * and labels, an item icon area, a cost area nested under m_Label_next, two info panels, a title
 * block with a stat table, and a block rooted at m_GameObject_Hcom. Nothing else in the class
 * assigns these fields, so each holds null until InitView runs past its line.
 */
using UnityEngine;

public class UI_HeroEvolutionNewUI : UIScriptInfo
{
	/// <summary>
	/// Root of every lookup path in InitView. It is stored as a GameObject, not a component, like
	/// every field here whose declared type is GameObject.
	/// </summary>
	public GameObject m_UI_Pos;
	/// <summary>
	/// Label found directly under m_UI_Pos. Like every UILabel and UISprite field, it holds the
	/// component fetched from its node, so the declared type must match the GetComponent type
	/// argument used in InitView.
	/// </summary>
	public UILabel m_Label_Title;
	/// <summary>
	/// ReachTop holds two anchors. Labels Top2 and Top3 sit under the left anchor, while the right
	/// anchor is stored only as a GameObject with no child fields.
	/// </summary>
	public GameObject m_GameObject_ReachTop;
	public GameObject m_Anchor_LeftCenter_ReachTop;
	public UILabel m_Label_Top2;
	public UILabel m_Label_Top3;
	public GameObject m_Anchor_RightCenter_ReachTop;
	/// <summary>
	/// Stored as a GameObject and found directly under m_UI_Pos, as a sibling of the icon row
	/// rather than inside it.
	/// </summary>
	public GameObject m_ButtonAll;
	/// <summary>
	/// Anchor under the intermediate QualityIcon node, which has no field of its own. All ten
	/// numbered buttons and the point, line-light and big-point sprites resolve through it.
	/// </summary>
	public GameObject m_Anchor_LeftCenter_QualityIcon;
	/// <summary>
	/// Buttons 1 through 7 each carry the same six children: background icon sprite, textpro label,
	/// a Light sprite nested under that label, and Line, up and lock sprites. Each of these seven
	/// blocks therefore holds seven fields.
	/// </summary>
	public GameObject m_Button1;
	public UISprite m_Background_icon1;
	public UILabel m_Label_textpro1;
	public UISprite m_Sprite_Light1;
	public UISprite m_Sprite_Line1;
	public UISprite m_Sprite_up1;
	public UISprite m_Sprite_lock1;
	public GameObject m_Button2;
	public UISprite m_Background_icon2;
	public UILabel m_Label_textpro2;
	public UISprite m_Sprite_Light2;
	public UISprite m_Sprite_Line2;
	public UISprite m_Sprite_up2;
	public UISprite m_Sprite_lock2;
	public GameObject m_Button3;
	public UISprite m_Background_icon3;
	public UILabel m_Label_textpro3;
	public UISprite m_Sprite_Light3;
	public UISprite m_Sprite_Line3;
	public UISprite m_Sprite_up3;
	public UISprite m_Sprite_lock3;
	public GameObject m_Button4;
	public UISprite m_Background_icon4;
	public UILabel m_Label_textpro4;
	public UISprite m_Sprite_Light4;
	public UISprite m_Sprite_Line4;
	public UISprite m_Sprite_up4;
	public UISprite m_Sprite_lock4;
	public GameObject m_Button5;
	public UISprite m_Background_icon5;
	public UILabel m_Label_textpro5;
	public UISprite m_Sprite_Light5;
	public UISprite m_Sprite_Line5;
	public UISprite m_Sprite_up5;
	public UISprite m_Sprite_lock5;
	public GameObject m_Button6;
	public UISprite m_Background_icon6;
	public UILabel m_Label_textpro6;
	public UISprite m_Sprite_Light6;
	public UISprite m_Sprite_Line6;
	public UISprite m_Sprite_up6;
	public UISprite m_Sprite_lock6;
	public GameObject m_Button7;
	public UISprite m_Background_icon7;
	public UILabel m_Label_textpro7;
	public UISprite m_Sprite_Light7;
	public UISprite m_Sprite_Line7;
	public UISprite m_Sprite_up7;
	public UISprite m_Sprite_lock7;
	/// <summary>
	/// Buttons 8 and 9 have no Line sprite. Each block holds the button, background, textpro label,
	/// nested Light, up and lock, six fields in all.
	/// </summary>
	public GameObject m_Button8;
	public UISprite m_Background_icon8;
	public UILabel m_Label_textpro8;
	public UISprite m_Sprite_Light8;
	public UISprite m_Sprite_up8;
	public UISprite m_Sprite_lock8;
	public GameObject m_Button9;
	public UISprite m_Background_icon9;
	public UILabel m_Label_textpro9;
	public UISprite m_Sprite_Light9;
	public UISprite m_Sprite_up9;
	public UISprite m_Sprite_lock9;
	/// <summary>
	/// Button 10 differs again. It has no Line, up or lock sprites but has an extra label nested
	/// under its background icon, giving five fields.
	/// </summary>
	public GameObject m_Button10;
	public UISprite m_Background_icon10;
	public UILabel m_Label_QualityLVTextIcon10;
	public UILabel m_Label_textpro10;
	public UISprite m_Sprite_Light10;
	/// <summary>
	/// The point sprite and its child label sit beside the ten buttons under the same anchor, not
	/// inside any button.
	/// </summary>
	public UISprite m_Sprite_QualityLVPoint;
	public UILabel m_Label_QualityLVText;
	/// <summary>
	/// Found under an intermediate GameObject_linelight node that has no field.
	/// </summary>
	public UISprite m_Sprite_linelight;
	public GameObject m_GameObject_BigPointLight;
	public UISprite m_Sprite_BigPointLight;
	/// <summary>
	/// The item icon sprite is also the parent of an unstored Anchor_LeftTop_ItemIcon node, which
	/// holds the not-enough object, the num label and two button objects.
	/// </summary>
	public UISprite m_Sprite_ItemIcon;
	public GameObject m_GameObject_ItemNotEnough;
	public UILabel m_Label_num;
	public GameObject m_Button_ItemIcon;
	/// <summary>
	/// m_Button_HCom nests two labels, and each label nests a background sprite, so the paths for
	/// the two sprites run four segments below the item icon.
	/// </summary>
	public GameObject m_Button_HCom;
	public UILabel m_Label_HCom;
	public UISprite m_Background_HCom;
	public UILabel m_Label_SeeInfo;
	public UISprite m_Background_Bock;
	/// <summary>
	/// Two sprite-and-count pairs found directly under m_UI_Pos, each label being a child of its
	/// sprite.
	/// </summary>
	public UISprite m_Sprite_HaveNewItem;
	public UILabel m_Label_HaveNewItemNum;
	public UISprite m_Sprite_Haveitem2;
	public UILabel m_Label_HaveItem2Num;
	/// <summary>
	/// m_Label_next acts as a parent node. The gold, item, item2 and NewItem groups and the four
	/// ItemPos objects all hang beneath it, so moving this label in the hierarchy means editing
	/// every one of those paths.
	/// </summary>
	public UILabel m_Label_next;
	public UISprite m_Sprite_gold;
	public UILabel m_Label_needGold;
	public UISprite m_Sprite_item;
	public UILabel m_Label_needItem;
	public UISprite m_Sprite_item2;
	public UILabel m_Label_needItem2;
	public GameObject m_GameObject_NewItem;
	public UISprite m_Sprite_NewItem;
	public UILabel m_Label_needNewItemNum;
	/// <summary>
	/// Four position objects under m_Label_next, stored only as GameObjects with no component
	/// lookup.
	/// </summary>
	public GameObject m_GameObject_ItemPos1;
	public GameObject m_GameObject_ItemPos2;
	public GameObject m_GameObject_ItemPos3;
	public GameObject m_GameObject_ItemPos4;
	/// <summary>
	/// First of two panels with the same shape: panel object, left-center anchor, and one button
	/// object under that anchor.
	/// </summary>
	public GameObject m_ShowCurInfo;
	public GameObject m_Anchor_LeftCenter_ShowCurInfo;
	public GameObject m_Button_up;
	/// <summary>
	/// Second panel, mirroring the first with Big in each name.
	/// </summary>
	public GameObject m_ShowBigCurInfo;
	public GameObject m_Anchor_LeftCenter_ShowBigCurInfo;
	public GameObject m_Button_Bigup;
	/// <summary>
	/// The title block's right-center anchor holds the hero icon position, the Lord sprite with its
	/// nested label, and the name, lv, level and ability labels.
	/// </summary>
	public GameObject m_GameObject_Title;
	public GameObject m_Anchor_RightCenter_Title;
	/// <summary>
	/// Plain GameObject under the title anchor. No component is fetched from it.
	/// </summary>
	public GameObject m_HeroIconPos;
	public UISprite m_Sprite_Lord;
	public UILabel m_Label_QualityLVTextLord;
	public UILabel m_Label_HeroName;
	public UILabel m_Label_lv;
	public UILabel m_Label_levelNum;
	public UILabel m_Label_AbilityNum;
	public UILabel m_Label_Ability;
	/// <summary>
	/// Stat table under an unstored GameObject_bgt node. Labels come in pairs such as m_Label_hp
	/// and m_Label_hpnum, but the second names do not follow one pattern (m_Label_at1num beside
	/// m_Label_atnum2), so each must be matched by its exact string.
	/// </summary>
	public GameObject m_Anchor_RightCenter_bgt;
	public UILabel m_Label_hp;
	public UILabel m_Label_hpnum;
	public UILabel m_Label_at;
	public UILabel m_Label_atnum;
	public UILabel m_Label_df;
	public UILabel m_Label_dfnum;
	public UILabel m_Label_at1;
	public UILabel m_Label_at1num;
	public UILabel m_Label_at2;
	public UILabel m_Label_atnum2;
	public UILabel m_Label_at3;
	public UILabel m_Label_atnum3;
	public UILabel m_Label_at4;
	public UILabel m_Label_atnum4;
	public UILabel m_Label_atnum5;
	public UILabel m_Label_at5;
	public UILabel m_Label_at6;
	public UILabel m_Label_atnum6;
	/// <summary>
	/// Object and label under m_GameObject_Title but outside the bgt table.
	/// </summary>
	public GameObject m_GameObject_UnlockLvInfo;
	public UILabel m_Label_UnlockLvInfo;
	/// <summary>
	/// Root of the last group: two button objects with their own labels and gold sprites, a stuff
	/// object with two labels and two sprites, and a box object that holds a bag position.
	/// </summary>
	public GameObject m_GameObject_Hcom;
	public GameObject m_Button_HconBtn1;
	public UILabel m_Label_HconBtn1;
	public UILabel m_Label_nextHS1;
	public UISprite m_Sprite_goldHS1;
	public GameObject m_Button_HconBtn5;
	public UILabel m_Label_HconBtn5;
	public UISprite m_Sprite_goldHS5;
	public UILabel m_Label_nextHS5;
	/// <summary>
	/// Container for four siblings; none of its children nests deeper than one level below it.
	/// </summary>
	public GameObject m_GameObject_HcomStuff;
	public UILabel m_Label_nextHS;
	public UISprite m_Sprite_itemHS;
	public UISprite m_Sprite_itemCombineHS;
	public UILabel m_Label_CombineHS;
	/// <summary>
	/// The box object and its child position. The child's path repeats the box path, so renaming
	/// the box means editing both.
	/// </summary>
	public GameObject m_GameObject_Box;
	public GameObject m_GameObject_BagPos;
	
	/// <summary>
	/// Fills the fields declared above from the hierarchy in one pass. Each lookup starts again at
	/// the root transform with a full path, so statement order does not affect which node is found.
	/// It only decides which fields are already set if a lookup throws partway through. Any value a
	/// field held before is overwritten.
	/// </summary>
	public override void InitView()
	{
		// Unity's overloaded equality makes this true for a destroyed object as well as a null
		// reference. When the method returns here, every field keeps whatever it held before, and
		// the void return gives no sign that binding was skipped.
		if (gameObject == null) 
		{
			return;
		}
		// Transform.FindChild returns null when no child matches the path, and reading .gameObject
		// from that null throws a NullReferenceException. Each path is therefore a precondition on
		// the hierarchy: one renamed or moved node stops the method at its line, leaving all later
		// fields unassigned.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		// For component fields the node must exist, and GetComponent yields null when the node
		// lacks the requested component. A mismatched type therefore shows up at the field's first
		// use rather than here.
		m_Label_Title = gameObject.transform.FindChild("m_UI_Pos/m_Label_Title").GetComponent<UILabel>();
		m_GameObject_ReachTop = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ReachTop").gameObject;
		// Each slash-separated segment descends one child level. This path's three segments
		// resolve root, then m_UI_Pos, then m_GameObject_ReachTop, then the anchor, so the anchor
		// sits three levels down.
		m_Anchor_LeftCenter_ReachTop = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ReachTop/m_Anchor_LeftCenter_ReachTop").gameObject;
		m_Label_Top2 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ReachTop/m_Anchor_LeftCenter_ReachTop/m_Label_Top2").GetComponent<UILabel>();
		m_Label_Top3 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ReachTop/m_Anchor_LeftCenter_ReachTop/m_Label_Top3").GetComponent<UILabel>();
		m_Anchor_RightCenter_ReachTop = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ReachTop/m_Anchor_RightCenter_ReachTop").gameObject;
		m_ButtonAll = gameObject.transform.FindChild("m_UI_Pos/m_ButtonAll").gameObject;
		// QualityIcon is matched by name only. Renaming it would require the same edit in all 72
		// paths from here through the big-point sprite.
		m_Anchor_LeftCenter_QualityIcon = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon").gameObject;
		// Button blocks are resolved one field at a time with full paths rather than through a
		// stored parent Transform, and each block looks up the button object first, then its
		// children.
		m_Button1 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1").gameObject;
		m_Background_icon1 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Background_icon1").GetComponent<UISprite>();
		m_Label_textpro1 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Label_textpro1").GetComponent<UILabel>();
		// Light sprites are children of the textpro label, not of the button, so their paths carry
		// one more segment than the sibling Line, up and lock sprites.
		m_Sprite_Light1 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Label_textpro1/m_Sprite_Light1").GetComponent<UISprite>();
		m_Sprite_Line1 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Sprite_Line1").GetComponent<UISprite>();
		m_Sprite_up1 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Sprite_up1").GetComponent<UISprite>();
		m_Sprite_lock1 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Sprite_lock1").GetComponent<UISprite>();
		m_Button2 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2").gameObject;
		m_Background_icon2 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Background_icon2").GetComponent<UISprite>();
		m_Label_textpro2 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Label_textpro2").GetComponent<UILabel>();
		m_Sprite_Light2 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Label_textpro2/m_Sprite_Light2").GetComponent<UISprite>();
		m_Sprite_Line2 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Sprite_Line2").GetComponent<UISprite>();
		m_Sprite_up2 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Sprite_up2").GetComponent<UISprite>();
		m_Sprite_lock2 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Sprite_lock2").GetComponent<UISprite>();
		m_Button3 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3").gameObject;
		m_Background_icon3 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Background_icon3").GetComponent<UISprite>();
		m_Label_textpro3 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Label_textpro3").GetComponent<UILabel>();
		m_Sprite_Light3 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Label_textpro3/m_Sprite_Light3").GetComponent<UISprite>();
		m_Sprite_Line3 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Sprite_Line3").GetComponent<UISprite>();
		m_Sprite_up3 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Sprite_up3").GetComponent<UISprite>();
		m_Sprite_lock3 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Sprite_lock3").GetComponent<UISprite>();
		m_Button4 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4").gameObject;
		m_Background_icon4 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Background_icon4").GetComponent<UISprite>();
		m_Label_textpro4 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Label_textpro4").GetComponent<UILabel>();
		m_Sprite_Light4 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Label_textpro4/m_Sprite_Light4").GetComponent<UISprite>();
		m_Sprite_Line4 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Sprite_Line4").GetComponent<UISprite>();
		m_Sprite_up4 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Sprite_up4").GetComponent<UISprite>();
		m_Sprite_lock4 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Sprite_lock4").GetComponent<UISprite>();
		m_Button5 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5").gameObject;
		m_Background_icon5 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Background_icon5").GetComponent<UISprite>();
		m_Label_textpro5 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Label_textpro5").GetComponent<UILabel>();
		m_Sprite_Light5 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Label_textpro5/m_Sprite_Light5").GetComponent<UISprite>();
		m_Sprite_Line5 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Sprite_Line5").GetComponent<UISprite>();
		m_Sprite_up5 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Sprite_up5").GetComponent<UISprite>();
		m_Sprite_lock5 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Sprite_lock5").GetComponent<UISprite>();
		m_Button6 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6").gameObject;
		m_Background_icon6 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Background_icon6").GetComponent<UISprite>();
		m_Label_textpro6 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Label_textpro6").GetComponent<UILabel>();
		m_Sprite_Light6 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Label_textpro6/m_Sprite_Light6").GetComponent<UISprite>();
		m_Sprite_Line6 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Sprite_Line6").GetComponent<UISprite>();
		m_Sprite_up6 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Sprite_up6").GetComponent<UISprite>();
		m_Sprite_lock6 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Sprite_lock6").GetComponent<UISprite>();
		m_Button7 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7").gameObject;
		m_Background_icon7 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Background_icon7").GetComponent<UISprite>();
		m_Label_textpro7 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Label_textpro7").GetComponent<UILabel>();
		m_Sprite_Light7 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Label_textpro7/m_Sprite_Light7").GetComponent<UISprite>();
		m_Sprite_Line7 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Sprite_Line7").GetComponent<UISprite>();
		m_Sprite_up7 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Sprite_up7").GetComponent<UISprite>();
		m_Sprite_lock7 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Sprite_lock7").GetComponent<UISprite>();
		// From button 8 on there is no Line lookup, matching the absent m_Sprite_Line8 and
		// m_Sprite_Line9 fields. A Line node added to these buttons in the hierarchy would also
		// need a field and a lookup here.
		m_Button8 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8").gameObject;
		m_Background_icon8 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8/m_Background_icon8").GetComponent<UISprite>();
		m_Label_textpro8 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8/m_Label_textpro8").GetComponent<UILabel>();
		m_Sprite_Light8 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8/m_Label_textpro8/m_Sprite_Light8").GetComponent<UISprite>();
		m_Sprite_up8 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8/m_Sprite_up8").GetComponent<UISprite>();
		m_Sprite_lock8 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8/m_Sprite_lock8").GetComponent<UISprite>();
		m_Button9 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9").gameObject;
		m_Background_icon9 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9/m_Background_icon9").GetComponent<UISprite>();
		m_Label_textpro9 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9/m_Label_textpro9").GetComponent<UILabel>();
		m_Sprite_Light9 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9/m_Label_textpro9/m_Sprite_Light9").GetComponent<UISprite>();
		m_Sprite_up9 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9/m_Sprite_up9").GetComponent<UISprite>();
		m_Sprite_lock9 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9/m_Sprite_lock9").GetComponent<UISprite>();
		// Last button block, with four child lookups, one of them a label nested under the
		// background icon.
		m_Button10 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button10").gameObject;
		m_Background_icon10 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button10/m_Background_icon10").GetComponent<UISprite>();
		m_Label_QualityLVTextIcon10 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button10/m_Background_icon10/m_Label_QualityLVTextIcon10").GetComponent<UILabel>();
		m_Label_textpro10 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button10/m_Label_textpro10").GetComponent<UILabel>();
		m_Sprite_Light10 = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button10/m_Label_textpro10/m_Sprite_Light10").GetComponent<UISprite>();
		// Resolved after all ten buttons but independent of them, since its path goes straight
		// from the anchor. Reordering these statements changes nothing about the result.
		m_Sprite_QualityLVPoint = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Sprite_QualityLVPoint").GetComponent<UISprite>();
		m_Label_QualityLVText = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Sprite_QualityLVPoint/m_Label_QualityLVText").GetComponent<UILabel>();
		// GameObject_linelight appears only inside this path; no field in this class holds that
		// intermediate node.
		m_Sprite_linelight = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/GameObject_linelight/m_Sprite_linelight").GetComponent<UISprite>();
		m_GameObject_BigPointLight = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_GameObject_BigPointLight").gameObject;
		m_Sprite_BigPointLight = gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_GameObject_BigPointLight/m_Sprite_BigPointLight").GetComponent<UISprite>();
		// Back at m_UI_Pos level. The item icon is fetched as a sprite and is also the parent of
		// the left-top anchor group that follows.
		m_Sprite_ItemIcon = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon").GetComponent<UISprite>();
		// Anchor_LeftTop_ItemIcon has no m_ prefix and no field, unlike the other anchors in this
		// class, but every path in this group must spell it exactly.
		m_GameObject_ItemNotEnough = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_GameObject_ItemNotEnough").gameObject;
		m_Label_num = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Label_num").GetComponent<UILabel>();
		m_Button_ItemIcon = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_ItemIcon").gameObject;
		// The HCom and SeeInfo labels both hang under m_Button_HCom, and each has a background
		// sprite as its own child, so these four paths share the HCom prefix.
		m_Button_HCom = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_HCom").gameObject;
		m_Label_HCom = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_HCom/m_Label_HCom").GetComponent<UILabel>();
		m_Background_HCom = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_HCom/m_Label_HCom/m_Background_HCom").GetComponent<UISprite>();
		m_Label_SeeInfo = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_HCom/m_Label_SeeInfo").GetComponent<UILabel>();
		m_Background_Bock = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_HCom/m_Label_SeeInfo/m_Background_Bock").GetComponent<UISprite>();
		// In each sprite-and-label pair, the label path is the sprite path plus one segment.
		m_Sprite_HaveNewItem = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_HaveNewItem").GetComponent<UISprite>();
		m_Label_HaveNewItemNum = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_HaveNewItem/m_Label_HaveNewItemNum").GetComponent<UILabel>();
		m_Sprite_Haveitem2 = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_Haveitem2").GetComponent<UISprite>();
		m_Label_HaveItem2Num = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_Haveitem2/m_Label_HaveItem2Num").GetComponent<UILabel>();
		// Everything from here through the fourth ItemPos object lives under this label, which
		// also serves as a parent transform.
		m_Label_next = gameObject.transform.FindChild("m_UI_Pos/m_Label_next").GetComponent<UILabel>();
		m_Sprite_gold = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_Sprite_gold").GetComponent<UISprite>();
		// Three levels below m_UI_Pos: m_Label_next, then m_Sprite_gold, then this label.
		m_Label_needGold = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_Sprite_gold/m_Label_needGold").GetComponent<UILabel>();
		m_Sprite_item = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_Sprite_item").GetComponent<UISprite>();
		m_Label_needItem = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_Sprite_item/m_Label_needItem").GetComponent<UILabel>();
		m_Sprite_item2 = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_Sprite_item2").GetComponent<UISprite>();
		m_Label_needItem2 = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_Sprite_item2/m_Label_needItem2").GetComponent<UILabel>();
		// The NewItem group is a GameObject holding a sprite and a count label as siblings. In the
		// gold and item groups, by contrast, the label sits under the sprite.
		m_GameObject_NewItem = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_GameObject_NewItem").gameObject;
		m_Sprite_NewItem = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_GameObject_NewItem/m_Sprite_NewItem").GetComponent<UISprite>();
		m_Label_needNewItemNum = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_GameObject_NewItem/m_Label_needNewItemNum").GetComponent<UILabel>();
		// The four ItemPos objects are plain GameObjects with no component lookup.
		m_GameObject_ItemPos1 = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_GameObject_ItemPos1").gameObject;
		m_GameObject_ItemPos2 = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_GameObject_ItemPos2").gameObject;
		m_GameObject_ItemPos3 = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_GameObject_ItemPos3").gameObject;
		m_GameObject_ItemPos4 = gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_GameObject_ItemPos4").gameObject;
		// ShowCurInfo and ShowBigCurInfo have matching three-level chains: panel, left-center
		// anchor, button.
		m_ShowCurInfo = gameObject.transform.FindChild("m_UI_Pos/m_ShowCurInfo").gameObject;
		m_Anchor_LeftCenter_ShowCurInfo = gameObject.transform.FindChild("m_UI_Pos/m_ShowCurInfo/m_Anchor_LeftCenter_ShowCurInfo").gameObject;
		m_Button_up = gameObject.transform.FindChild("m_UI_Pos/m_ShowCurInfo/m_Anchor_LeftCenter_ShowCurInfo/m_Button_up").gameObject;
		m_ShowBigCurInfo = gameObject.transform.FindChild("m_UI_Pos/m_ShowBigCurInfo").gameObject;
		m_Anchor_LeftCenter_ShowBigCurInfo = gameObject.transform.FindChild("m_UI_Pos/m_ShowBigCurInfo/m_Anchor_LeftCenter_ShowBigCurInfo").gameObject;
		m_Button_Bigup = gameObject.transform.FindChild("m_UI_Pos/m_ShowBigCurInfo/m_Anchor_LeftCenter_ShowBigCurInfo/m_Button_Bigup").gameObject;
		// Title branch: the 31 fields from here through the unlock label all come from paths under
		// m_GameObject_Title.
		m_GameObject_Title = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title").gameObject;
		m_Anchor_RightCenter_Title = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title").gameObject;
		m_HeroIconPos = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_HeroIconPos").gameObject;
		// m_Label_QualityLVTextLord is a child of the Lord sprite and is found with one more
		// segment.
		m_Sprite_Lord = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Sprite_Lord").GetComponent<UISprite>();
		m_Label_QualityLVTextLord = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Sprite_Lord/m_Label_QualityLVTextLord").GetComponent<UILabel>();
		m_Label_HeroName = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Label_HeroName").GetComponent<UILabel>();
		m_Label_lv = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Label_lv").GetComponent<UILabel>();
		m_Label_levelNum = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Label_levelNum").GetComponent<UILabel>();
		m_Label_AbilityNum = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Label_AbilityNum").GetComponent<UILabel>();
		m_Label_Ability = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Label_Ability").GetComponent<UILabel>();
		// GameObject_bgt is named in the path but not stored. The anchor beneath it parents all
		// eighteen stat labels that follow.
		m_Anchor_RightCenter_bgt = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt").gameObject;
		m_Label_hp = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_hp").GetComponent<UILabel>();
		m_Label_hpnum = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_hpnum").GetComponent<UILabel>();
		m_Label_at = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at").GetComponent<UILabel>();
		m_Label_atnum = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum").GetComponent<UILabel>();
		m_Label_df = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_df").GetComponent<UILabel>();
		m_Label_dfnum = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_dfnum").GetComponent<UILabel>();
		m_Label_at1 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at1").GetComponent<UILabel>();
		m_Label_at1num = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at1num").GetComponent<UILabel>();
		m_Label_at2 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at2").GetComponent<UILabel>();
		m_Label_atnum2 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum2").GetComponent<UILabel>();
		m_Label_at3 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at3").GetComponent<UILabel>();
		m_Label_atnum3 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum3").GetComponent<UILabel>();
		m_Label_at4 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at4").GetComponent<UILabel>();
		m_Label_atnum4 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum4").GetComponent<UILabel>();
		// atnum5 is looked up before at5, the reverse of the other pairs. Since each call is
		// independent, the only effect is which field gets set first.
		m_Label_atnum5 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum5").GetComponent<UILabel>();
		m_Label_at5 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at5").GetComponent<UILabel>();
		m_Label_at6 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at6").GetComponent<UILabel>();
		m_Label_atnum6 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum6").GetComponent<UILabel>();
		// UnlockLvInfo sits directly under m_GameObject_Title, not under the bgt anchor.
		m_GameObject_UnlockLvInfo = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_GameObject_UnlockLvInfo").gameObject;
		m_Label_UnlockLvInfo = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_GameObject_UnlockLvInfo/m_Label_UnlockLvInfo").GetComponent<UILabel>();
		// Last group, all under m_GameObject_Hcom. Each of its two buttons has a label, a nextHS
		// label and a gold sprite as direct children.
		m_GameObject_Hcom = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom").gameObject;
		m_Button_HconBtn1 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn1").gameObject;
		m_Label_HconBtn1 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn1/m_Label_HconBtn1").GetComponent<UILabel>();
		m_Label_nextHS1 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn1/m_Label_nextHS1").GetComponent<UILabel>();
		m_Sprite_goldHS1 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn1/m_Sprite_goldHS1").GetComponent<UISprite>();
		// Same three children as the first button, looked up in a different order (gold sprite
		// before the nextHS label), which does not change the result.
		m_Button_HconBtn5 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn5").gameObject;
		m_Label_HconBtn5 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn5/m_Label_HconBtn5").GetComponent<UILabel>();
		m_Sprite_goldHS5 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn5/m_Sprite_goldHS5").GetComponent<UISprite>();
		m_Label_nextHS5 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn5/m_Label_nextHS5").GetComponent<UILabel>();
		// HcomStuff holds two labels and two sprites as siblings, so none of these four paths goes
		// deeper than one segment past the stuff object.
		m_GameObject_HcomStuff = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_HcomStuff").gameObject;
		m_Label_nextHS = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_HcomStuff/m_Label_nextHS").GetComponent<UILabel>();
		m_Sprite_itemHS = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_HcomStuff/m_Sprite_itemHS").GetComponent<UISprite>();
		m_Sprite_itemCombineHS = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_HcomStuff/m_Sprite_itemCombineHS").GetComponent<UISprite>();
		m_Label_CombineHS = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_HcomStuff/m_Label_CombineHS").GetComponent<UILabel>();
		m_GameObject_Box = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_Box").gameObject;
		m_GameObject_BagPos = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_Box/m_GameObject_BagPos").gameObject;
	}
}
