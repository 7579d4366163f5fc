using UnityEngine;

/// <summary>
/// Binds the shop list screen: a top title with the close button, a background group and the list
/// area.
/// </summary>
public class UI_ShopAllListUI : UIScriptInfo
{
	public GameObject m_uipos; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos
	public GameObject m_TopTitle; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_TopTitle
	public UISprite m_Sprite_TopBG; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_TopTitle/m_Sprite_TopBG
	public GameObject m_CloseButton; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_TopTitle/m_CloseButton
	public GameObject m_GameObject_Bg; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_Bg
	public UISprite m_Sprite_Bg6; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_Bg/m_Sprite_Bg6
	/// <summary>
	/// m_ShopList and m_Sprite_DragBg are siblings inside this group. Hiding m_GameObject_ShopList
	/// hides both; hiding m_ShopList alone leaves the drag background showing.
	/// </summary>
	public GameObject m_GameObject_ShopList; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_ShopList
	public GameObject m_ShopList; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_GameObject_ShopList/m_ShopList
	public UISprite m_Sprite_DragBg; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_GameObject_ShopList/m_Sprite_DragBg


    /// <summary>
    /// A missing path throws at its line and leaves the later fields unbound. A missing component
    /// leaves only that field null.
    /// </summary>
    public override void InitView()
    {
        if (gameObject == null)
       	{
       		return;
       	}

		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
		m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
		m_Sprite_Bg6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg6").GetComponent<UISprite>();
		m_GameObject_ShopList = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList").gameObject;
		m_ShopList = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList/m_ShopList").gameObject;
		m_Sprite_DragBg = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList/m_Sprite_DragBg").GetComponent<UISprite>();
	}
	
	public UI_ShopAllListUI () {}
}
