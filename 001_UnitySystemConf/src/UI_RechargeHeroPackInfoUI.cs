/*
 * Looks up a hero pack entry's widgets by fixed paths under m_UI_Pos and caches them in public
 * fields for the dialog to read. The buy button and its price labels sit in a buy group, and the
 * icon, quality picture and name sit in a title group. InitView must run before the fields are
 * used, and a missing child makes the lookup that follows throw.
 */
using System.Xml.Serialization;
using UnityEngine;

public class UI_RechargeHeroPackInfoUI : UIScriptInfo
{
    public GameObject m_UI_Pos;
    public GameObject m_GameObject_BuyButtonGroup;
    public GameObject m_Button_choose;
    public UILabel m_Label_moneynums;
    public UILabel m_Label_OriginalPriceMoneynums;
    public UILabel m_Label_VIPEXP;
    public UILabel m_Label_TimeLimit;
    public GameObject m_GameObject_ItemNamePos;
    public GameObject m_GameObject_ValueAddGroup;
    public UILabel m_Label_ValueAdd;
    public UISprite m_Sprite_Icon;
    public UISprite m_Sprite_HeroQuePic;
    public UILabel m_Label_name;
    public UILabel m_Label_BuyTimeLimitValue;
    public GameObject m_GameObject_Soldout;
    public override void InitView()
    {
        // Without a game object there is nothing to search, so every field stays unset.
        if((null == gameObject))
        {
            return;
        }
        m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
        m_GameObject_BuyButtonGroup = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup").gameObject;
        // The choose button and both price labels are children of the buy group, so moving that
        // group moves all three.
        m_Button_choose = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Button_choose").gameObject;
        m_Label_moneynums = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Label_moneynums").GetComponent<UILabel>();
        m_Label_OriginalPriceMoneynums = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Label_OriginalPriceMoneynums").GetComponent<UILabel>();
        // The VIP exp label is looked up under GameObject_Bg, which has no field of its own.
        m_Label_VIPEXP = gameObject.transform.FindChild("m_UI_Pos/GameObject_Bg/m_Label_VIPEXP").GetComponent<UILabel>();
        m_Label_TimeLimit = gameObject.transform.FindChild("m_UI_Pos/m_Label_TimeLimit").GetComponent<UILabel>();
        m_GameObject_ItemNamePos = gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamePos").gameObject;
        m_GameObject_ValueAddGroup = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ValueAddGroup").gameObject;
        m_Label_ValueAdd = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ValueAddGroup/m_Label_ValueAdd").GetComponent<UILabel>();
        // The icon, hero quality picture and name are all under GameObject_title.
        m_Sprite_Icon = gameObject.transform.FindChild("m_UI_Pos/GameObject_title/m_Sprite_Icon").GetComponent<UISprite>();
        m_Sprite_HeroQuePic = gameObject.transform.FindChild("m_UI_Pos/GameObject_title/m_Sprite_HeroQuePic").GetComponent<UISprite>();
        m_Label_name = gameObject.transform.FindChild("m_UI_Pos/GameObject_title/m_Label_name").GetComponent<UILabel>();
        m_Label_BuyTimeLimitValue = gameObject.transform.FindChild("m_UI_Pos/m_Label_BuyTimeLimitValue").GetComponent<UILabel>();
        m_GameObject_Soldout = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Soldout").gameObject;
        InitArray();
        InitCloneObj();
    }
    private void InitArray()
    {
        InitArray2();
    }
    private void InitArray2()
    {
    }
    private void InitCloneObj()
    {
    }
}
