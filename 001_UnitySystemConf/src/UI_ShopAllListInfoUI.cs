using UnityEngine;

/// <summary>
/// Binds one shop entry: a button holding the icon and name, plus a red-point sprite and a
/// lock-description label.
/// </summary>
public class UI_ShopAllListInfoUI : UIScriptInfo
{
	public GameObject m_uipos; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos
	public GameObject m_Button_Shop; //UnityEngine.GameObject auto create by ui tools. type:GameObject, path:m_uipos/m_Button_Shop
	public UISprite m_Background_ShopIcon; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Button_Shop/m_Background_ShopIcon
	public UILabel m_Label_ShopName; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_Button_Shop/m_Label_ShopName
	/// <summary>
	/// These two sit beside m_Button_Shop, not inside it, so hiding the button leaves them visible.
	/// </summary>
	public UISprite m_Sprite_RedPoint; //UISprite auto create by ui tools. type:UISprite, path:m_uipos/m_Sprite_RedPoint
	public UILabel m_Label_LockDec; //UILabel auto create by ui tools. type:UILabel, path:m_uipos/m_Label_LockDec


    public override void InitView()
    {
        if (gameObject == null)
       	{
       		return;
       	}

		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_Shop = gameObject.transform.FindChild("m_uipos/m_Button_Shop").gameObject;
		m_Background_ShopIcon = gameObject.transform.FindChild("m_uipos/m_Button_Shop/m_Background_ShopIcon").GetComponent<UISprite>();
		m_Label_ShopName = gameObject.transform.FindChild("m_uipos/m_Button_Shop/m_Label_ShopName").GetComponent<UILabel>();
		m_Sprite_RedPoint = gameObject.transform.FindChild("m_uipos/m_Sprite_RedPoint").GetComponent<UISprite>();
		m_Label_LockDec = gameObject.transform.FindChild("m_uipos/m_Label_LockDec").GetComponent<UILabel>();
	}
	
	public UI_ShopAllListInfoUI () {}
}
