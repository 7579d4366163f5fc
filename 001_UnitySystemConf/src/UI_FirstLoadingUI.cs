/*
 * Collects references to the loading screen's widgets. These are a background, a loading slider
 * with its line sprite and a label beside it, five star sprites, and an update group with its own
 * labels and download slider. InitView resolves each one by a slash-separated path from this
 * object's transform, so the paths mirror the prefab's nesting. Children of m_LoadingBarPos,
 * m_GameObject_StarStar and m_UpdateObj are looked up by full path from the root, not relative to
 * the parent field stored beside them.
 */
using UnityEngine;

public class UI_FirstLoadingUI : UIScriptInfo
{
	public UISprite m_Sprite_ScenesLoadingBG;
	public GameObject m_LoadingBarPos;
	public UISlider m_ProgressBar_loading;
	public UISprite m_Sprite_loadingLine;
	public GameObject m_common_ui_xingdian;
	public UILabel m_ratioLab;
	public GameObject m_GameObject_StarStar;
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star4;
	public UISprite m_Sprite_Star5;
	public GameObject m_UpdateObj;
	public UILabel m_Label_UpdataText;
	public UILabel m_patchinfo2;
	public UILabel m_patchpercent;
	public UILabel m_Label_Patcholdnum;
	public UILabel m_Label_Patchnewnum;
	public UISlider m_ProgressBar_patchDL;
    public override void InitView()
    {
        // Skipped when there is no root object, and the fields then keep whatever they held
        // before.
        if( this.gameObject == null )
        {
        	return;
        }
		m_Sprite_ScenesLoadingBG = this.gameObject.transform.FindChild("m_Sprite_ScenesLoadingBG").GetComponent<UISprite>();
		m_LoadingBarPos = this.gameObject.transform.FindChild("m_LoadingBarPos").gameObject;
		// The slider sits under m_LoadingBarPos, so renaming or moving that parent breaks this
		// path and every later path that passes through it.
		m_ProgressBar_loading = this.gameObject.transform.FindChild("m_LoadingBarPos/m_ProgressBar_loading").GetComponent<UISlider>();
		m_Sprite_loadingLine = this.gameObject.transform.FindChild("m_LoadingBarPos/m_ProgressBar_loading/m_Sprite_loadingLine").GetComponent<UISprite>();
		// GameObject_light and GameObject_lightpos1 have no fields of their own but are still
		// steps in the path. Renaming either one makes FindChild return null and this line throw.
		m_common_ui_xingdian = this.gameObject.transform.FindChild("m_LoadingBarPos/m_ProgressBar_loading/GameObject_light/GameObject_lightpos1/m_common_ui_xingdian").gameObject;
		m_ratioLab = this.gameObject.transform.FindChild("m_LoadingBarPos/m_ratioLab").GetComponent<UILabel>();
		m_GameObject_StarStar = this.gameObject.transform.FindChild("m_GameObject_StarStar").gameObject;
		// The five stars are fetched one by one under the same prefix. Each star must carry a
		// UISprite, or GetComponent leaves its field comparing equal to null.
		m_Sprite_Star1 = this.gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star1").GetComponent<UISprite>();
		m_Sprite_Star2 = this.gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star2").GetComponent<UISprite>();
		m_Sprite_Star3 = this.gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star3").GetComponent<UISprite>();
		m_Sprite_Star4 = this.gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star4").GetComponent<UISprite>();
		m_Sprite_Star5 = this.gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star5").GetComponent<UISprite>();
		// The update group's labels are spread over the Updata/UpdataTextPanel and InfoObj
		// subtrees, while the download slider hangs directly under m_UpdateObj.
		m_UpdateObj = this.gameObject.transform.FindChild("m_UpdateObj").gameObject;
		m_Label_UpdataText = this.gameObject.transform.FindChild("m_UpdateObj/Updata/UpdataTextPanel/m_Label_UpdataText").GetComponent<UILabel>();
		m_patchinfo2 = this.gameObject.transform.FindChild("m_UpdateObj/InfoObj/m_patchinfo2").GetComponent<UILabel>();
		m_patchpercent = this.gameObject.transform.FindChild("m_UpdateObj/InfoObj/m_patchpercent").GetComponent<UILabel>();
		m_Label_Patcholdnum = this.gameObject.transform.FindChild("m_UpdateObj/InfoObj/m_Label_Patcholdnum").GetComponent<UILabel>();
		m_Label_Patchnewnum = this.gameObject.transform.FindChild("m_UpdateObj/InfoObj/m_Label_Patchnewnum").GetComponent<UILabel>();
		// This is a second, separate UISlider from m_ProgressBar_loading, so code driving progress
		// must use the one that matches the phase it reports.
		m_ProgressBar_patchDL = this.gameObject.transform.FindChild("m_UpdateObj/m_ProgressBar_patchDL").GetComponent<UISlider>();
	}
}
