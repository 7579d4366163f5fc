/*
 * Binds the resource bar's scene objects to typed fields, so other code can reach them without
 * searching the hierarchy again. The one method, InitView, resolves each field from a fixed
 * slash-separated path that starts at the root object. It stores either the child GameObject or
 * that child's UILabel or UISprite component. Every path except the first runs through
 * m_uipos/m_Moneynumpos, so each currency group sits under that one node. When the base's
 * gameObject is null, InitView returns at once and every field keeps whatever it held before.
 */
using System.Xml.Serialization;
using UnityEngine;
using LuaInterface;

public class UI_ResourceBarUI : UIScriptInfo
{
	/// <summary>
	/// InitView overwrites each of these fields on every call that gets past the null check, so a
	/// value stored in them beforehand does not survive it.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_Moneynumpos;
	public GameObject m_Money;
	public GameObject m_Button_addmoney;
	public UILabel m_Label_Money;
	public UISprite m_Sprite_moneybg2;
	/// <summary>
	/// Money and diamond each have two effect anchors, but spirit further down has only the second
	/// one, m_SpirtEffPos2, with no first anchor to bind.
	/// </summary>
	public GameObject m_MoneyEffPos;
	public GameObject m_MoneyEffPos2;
	public GameObject m_Diamond;
	public GameObject m_Button_addDiamond;
	public UILabel m_Label_Diamond;
	public UISprite m_Sprite_Diamondbg2;
	public GameObject m_DiamondEffPos;
	public GameObject m_DiamondEffPos2;
	public GameObject m_Spirt;
	public GameObject m_Button_Spirt;
	public UILabel m_Label_Spirt;
	public UISprite m_Sprite_Spirtbg2;
	public GameObject m_SpirtEffPos2;
	/// <summary>
	/// From here on, each counter is a container GameObject plus the UILabel inside it, and the
	/// label's path always repeats the container's path with one more segment.
	/// </summary>
	public GameObject m_GameObject_pvpcurrency;
	public UILabel m_Label_pvpcurrencyNum;
	public GameObject m_GameObject_BadgeCoin;
	public UILabel m_Label_BgNum;
	public GameObject m_GameObject_SpringHuntCoin;
	public UILabel m_Label_SHNum;
    public GameObject m_GameObject_HunterHome;
    public UILabel m_Label_HhNum;
    public GameObject m_GameObject_KingCoin;
    public UILabel m_Label_KingCoin;
    public GameObject m_GameObject_UnionCoin;
    public UILabel m_Label_UnionCoin;
    public GameObject m_GameObject_EquipCoin;
    public UILabel m_Label_EquipCoin;
    public GameObject m_GameObject_NoManLandCoin;
    public UILabel m_Label_NoManLandCoin;

	/// <summary>
	/// Each lookup starts again from the root, so the result depends neither on earlier calls nor
	/// on the order of the assignments, and calling this a second time rebinds everything.
	/// </summary>
	public override void InitView()
	{
	// Unity's overloaded == also treats a destroyed object as null, so a torn-down view returns
	// here with its fields left as they were.
	if(base.gameObject == null)
	{
		return;
	}
		// FindChild walks the slash-separated path one level at a time. If any segment is missing
		// it yields null, and reading .gameObject then throws, leaving the fields above assigned
		// and those below unchanged.
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Moneynumpos = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos").gameObject;
		m_Money = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money").gameObject;
		// Worked path: this descends from the root through m_uipos, m_Moneynumpos and m_Money to
		// m_Button_addmoney, four levels down.
		m_Button_addmoney = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money/m_Button_addmoney").gameObject;
		// When the child exists but carries no UILabel, GetComponent returns null rather than
		// throwing, so a wrong component type shows up later as a null field, not here.
		m_Label_Money = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money/m_Label_Money").GetComponent<UILabel>();
		m_Sprite_moneybg2 = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money/m_Sprite_moneybg2").GetComponent<UISprite>();
		m_MoneyEffPos = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money/m_MoneyEffPos").gameObject;
		m_MoneyEffPos2 = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Money/m_MoneyEffPos2").gameObject;
		m_Diamond = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond").gameObject;
		m_Button_addDiamond = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond/m_Button_addDiamond").gameObject;
		m_Label_Diamond = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond/m_Label_Diamond").GetComponent<UILabel>();
		m_Sprite_Diamondbg2 = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond/m_Sprite_Diamondbg2").GetComponent<UISprite>();
		m_DiamondEffPos = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond/m_DiamondEffPos").gameObject;
		m_DiamondEffPos2 = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Diamond/m_DiamondEffPos2").gameObject;
		m_Spirt = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Spirt").gameObject;
		m_Button_Spirt = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Spirt/m_Button_Spirt").gameObject;
		m_Label_Spirt = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Spirt/m_Label_Spirt").GetComponent<UILabel>();
		m_Sprite_Spirtbg2 = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Spirt/m_Sprite_Spirtbg2").GetComponent<UISprite>();
		m_SpirtEffPos2 = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_Spirt/m_SpirtEffPos2").gameObject;
		m_GameObject_pvpcurrency = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_pvpcurrency").gameObject;
		m_Label_pvpcurrencyNum = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_pvpcurrency/m_Label_pvpcurrencyNum").GetComponent<UILabel>();
		m_GameObject_BadgeCoin = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_BadgeCoin").gameObject;
		m_Label_BgNum = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_BadgeCoin/m_Label_BgNum").GetComponent<UILabel>();
		m_GameObject_SpringHuntCoin = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_SpringHuntCoin").gameObject;
		m_Label_SHNum = base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_SpringHuntCoin/m_Label_SHNum").GetComponent<UILabel>();
        // Child names must match these strings exactly, case included, so renaming a node in the
        // hierarchy means editing the matching path here.
        m_GameObject_HunterHome= base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_HunterHome").gameObject;
        m_Label_HhNum= base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_HunterHome/m_Label_HhNum").GetComponent<UILabel>();
        m_GameObject_KingCoin= base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_KingCoin").gameObject;
        m_Label_KingCoin= base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_KingCoin/m_Label_KingCoin").GetComponent<UILabel>();
        m_GameObject_UnionCoin= base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_UnionCoin").gameObject;
        m_Label_UnionCoin= base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_UnionCoin/m_Label_UnionCoin").GetComponent<UILabel>();
        m_GameObject_EquipCoin= base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_EquipCoin").gameObject;
        m_Label_EquipCoin= base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_EquipCoin/m_Label_EquipCoin").GetComponent<UILabel>();
        m_GameObject_NoManLandCoin= base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_NoManLandCoin").gameObject;
        m_Label_NoManLandCoin= base.gameObject.transform.FindChild("m_uipos/m_Moneynumpos/m_GameObject_NoManLandCoin/m_Label_NoManLandCoin").GetComponent<UILabel>();
	}
}
