/*
 * Binds a panel of six numbered sprite and label pairs, a background sprite and a number label to
 * public fields when InitView runs. Each label is a child of the sprite with the same number, so a
 * pair moves and hides together in the hierarchy, and all lookups start at m_uipos.
 */
using UnityEngine;
	
public class UI_IntroductionRewardUI : UIScriptInfo 
{
	public GameObject m_uipos;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_Reward1;
	public UILabel m_Label_Reward1;
	public UISprite m_Sprite_Reward2;
	public UILabel m_Label_Reward2;
	public UISprite m_Sprite_Reward3;
	public UILabel m_Label_Reward3;
	public UISprite m_Sprite_Reward4;
	public UILabel m_Label_Reward4;
	public UISprite m_Sprite_Reward5;
	public UILabel m_Label_Reward5;
	public UISprite m_Sprite_Reward6;
	public UILabel m_Label_Reward6;
	public UILabel m_Label_RankNum;

	/// <summary>
	/// Skips all binding with no GameObject. Order matters only on failure: a missing node makes
	/// the call on FindChild's null result throw, leaving every later field unassigned.
	/// </summary>
	public override void InitView ()
	{
		if (this.gameObject == null){
			return;
		}
		m_uipos = (GameObject)this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_bg = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		// Each pair's sprite is found first, then its label at the sprite's path plus the label's
		// name; renaming a sprite node in the prefab breaks both lookups of that pair.
		m_Sprite_Reward1 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward1").GetComponent<UISprite>();
		m_Label_Reward1 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward1/m_Label_Reward1").GetComponent<UILabel>();
		m_Sprite_Reward2 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward2").GetComponent<UISprite>();
		m_Label_Reward2 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward2/m_Label_Reward2").GetComponent<UILabel>();
		m_Sprite_Reward3 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward3").GetComponent<UISprite>();
		m_Label_Reward3 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward3/m_Label_Reward3").GetComponent<UILabel>();
		m_Sprite_Reward4 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward4").GetComponent<UISprite>();
		m_Label_Reward4 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward4/m_Label_Reward4").GetComponent<UILabel>();
		m_Sprite_Reward5 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward5").GetComponent<UISprite>();
		m_Label_Reward5 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward5/m_Label_Reward5").GetComponent<UILabel>();
		m_Sprite_Reward6 = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward6").GetComponent<UISprite>();
		m_Label_Reward6 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Sprite_Reward6/m_Label_Reward6").GetComponent<UILabel>();
		// m_Label_RankNum sits directly under m_uipos, not inside any reward sprite.
		m_Label_RankNum = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Label_RankNum").GetComponent<UILabel>();
	}
	
}
