/*
 * Binds the add-experience panel's widgets to fields. InitView takes the black backdrop from the
 * root and everything else from under a View node. Three backgrounds sit under View/BG0, with the
 * close button, hero list, item list, select sprite and scroll bar beside them.
 */
using UnityEngine;

public class UI_heroAddExpUI: UIScriptInfo
{  
	//黑背景
	public UISprite         m_Sprite_bgblack;
	//背景1
	public UISprite         m_Sprite_bg1;
	//背景2
	public UISprite         m_Sprite_bg2;
	//背景4
	public UISprite         m_Sprite_bg4;
	//关闭按钮
	public GameObject       m_CloseButton;
	//英雄列表
	public GameObject       m_heroList;
	//选择列表
	public GameObject       m_ItemList;
	//被选中图片
	public UISprite         m_Sprite_Select;
	//滑动条
	public GameObject       m_Scroll_Bar_hero;
	
    /// <summary>
    /// The function call to initialize the View,
    /// you should retrieve all the gameobject you need to control 
    /// from child reference here
    /// </summary>
    public override void InitView()
    {
        // With no GameObject there is nothing to search, so the method returns before any lookup.
        if( this.gameObject == null  )
        {
            return;
        }     
        // Only the black backdrop sits outside View; every other path begins with View, so that
        // node's name must stay fixed.
        m_Sprite_bgblack 						= this.gameObject.transform.FindChild("m_Sprite_bgblack").GetComponent<UISprite>();
        m_Sprite_bg1 							= this.gameObject.transform.FindChild("View/BG0/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bg2 							= this.gameObject.transform.FindChild("View/BG0/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 							= this.gameObject.transform.FindChild("View/BG0/m_Sprite_bg4").GetComponent<UISprite>();
        m_CloseButton 							= this.gameObject.transform.FindChild("View/m_CloseButton").gameObject;
        m_heroList 								= this.gameObject.transform.FindChild("View/m_heroList").gameObject;
        m_ItemList 								= this.gameObject.transform.FindChild("View/m_ItemList").gameObject;
        // The select sprite is a child of the item list, so it moves and hides with that list.
        m_Sprite_Select 						= this.gameObject.transform.FindChild("View/m_ItemList/m_Sprite_Select").GetComponent<UISprite>();
        m_Scroll_Bar_hero 						= this.gameObject.transform.FindChild("View/m_Scroll_Bar_hero").gameObject;
	}
}
