/*
 * Binds the loading screen's parts: five star sprites in one group, a loading bar holding a
 * UISlider and an info label, two further sprites, an effect object and a background UITexture.
 * InitView fills them from fixed paths below the root and does nothing when the root is null.
 */
using System.Xml.Serialization;
using UnityEngine;
using LuaInterface;

public class UI_ScenesLoadingUI : UIScriptInfo
{
	public GameObject m_GameObject_StarStar;
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star4;
	public UISprite m_Sprite_Star5;
	public GameObject m_LoadingBarPos;
	public UISlider m_ProgressBar_loading;
	public GameObject m_common_ui_xingdian;
	public UILabel m_Label_LoadingInfo;
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_ShotChange;
	public GameObject m_effectUI;
	public UITexture m_texBkgnd;

	public override void InitView()
	{
	// A destroyed root also compares equal to null under Unity's operator, so the fields stay
	// untouched.
	if(base.gameObject == null)
	{
		return;
	}
		m_GameObject_StarStar = base.gameObject.transform.FindChild("m_GameObject_StarStar").gameObject;
		m_Sprite_Star1 = base.gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star1").GetComponent<UISprite>();
		m_Sprite_Star2 = base.gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star2").GetComponent<UISprite>();
		m_Sprite_Star3 = base.gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star3").GetComponent<UISprite>();
		m_Sprite_Star4 = base.gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star4").GetComponent<UISprite>();
		m_Sprite_Star5 = base.gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star5").GetComponent<UISprite>();
		m_LoadingBarPos = base.gameObject.transform.FindChild("m_LoadingBarPos").gameObject;
		// The field stores the UISlider component. m_common_ui_xingdian lies three levels under
		// it, below the unstored GameObject_light and GameObject_lightpos1 nodes.
		m_ProgressBar_loading = base.gameObject.transform.FindChild("m_LoadingBarPos/m_ProgressBar_loading").GetComponent<UISlider>();
		m_common_ui_xingdian = base.gameObject.transform.FindChild("m_LoadingBarPos/m_ProgressBar_loading/GameObject_light/GameObject_lightpos1/m_common_ui_xingdian").gameObject;
		m_Label_LoadingInfo = base.gameObject.transform.FindChild("m_LoadingBarPos/m_Label_LoadingInfo").GetComponent<UILabel>();
		m_Sprite_bgblack = base.gameObject.transform.FindChild("m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_ShotChange = base.gameObject.transform.FindChild("m_Sprite_ShotChange").GetComponent<UISprite>();
		// The child is named effectUI, without the m_ prefix the field has, and only this string
		// has to match the hierarchy.
		m_effectUI = base.gameObject.transform.FindChild("effectUI").gameObject;
		m_texBkgnd = base.gameObject.transform.FindChild("m_texBkgnd").GetComponent<UITexture>();
	}
}
