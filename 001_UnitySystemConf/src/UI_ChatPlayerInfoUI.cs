/*
 * Binds the widgets of a chat player-info panel to public fields. InitView finds each one by a
 * path under this object's transform: the labels and icons sit under a Playerinfo node, and the
 * buttons sit directly under the root. The fields stay unset until InitView runs.
 */
using UnityEngine;

public class UI_ChatPlayerInfoUI : UIScriptInfo
{

	public GameObject  m_Button_close;
	public UISprite  m_Playerinfo_HeadIcon;
	public UISprite  m_Playerinfo_HeadWide;
	public UISprite  m_Playerinfo_Vippos;
	public UISprite  m_VipFlash2;
	public UISprite  m_Sprite_diamondbg2;
	public UILabel  m_Label_theplayername;
	public UILabel  m_Label_theplayerlevel;
	public UILabel  m_Label_theplayerjuntuan;
	public GameObject  m_Button_FriendAdd;
	public GameObject  m_Button_siliao;
	public GameObject  m_Button_lahei;

	public override void InitView ()
	{
		// Without a game object the lookups are skipped, and every field keeps its prior value.
		if (this.gameObject == null)
			return;
		m_Button_close = this.gameObject.transform.FindChild ("m_Button_close").gameObject;
		m_Playerinfo_HeadIcon = this.gameObject.transform.FindChild ("Playerinfo/m_Playerinfo_HeadIcon").GetComponent<UISprite> ();
		// If any node on this path is missing, FindChild returns null and the GetComponent call on
		// it throws, which leaves the later fields unset.
		m_Playerinfo_HeadWide = this.gameObject.transform.FindChild ("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_HeadWide").GetComponent<UISprite> ();
		m_Playerinfo_Vippos = this.gameObject.transform.FindChild ("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_Vippos").GetComponent<UISprite> ();
		m_VipFlash2 = this.gameObject.transform.FindChild ("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_Vippos/m_VipFlash2").GetComponent<UISprite> ();
		m_Sprite_diamondbg2 = this.gameObject.transform.FindChild ("Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_Vippos/m_Sprite_diamondbg2").GetComponent<UISprite> ();
		m_Label_theplayername = this.gameObject.transform.FindChild ("Playerinfo/m_Label_theplayername").GetComponent<UILabel> ();
		m_Label_theplayerlevel = this.gameObject.transform.FindChild ("Playerinfo/m_Label_theplayerlevel").GetComponent<UILabel> ();
		m_Label_theplayerjuntuan = this.gameObject.transform.FindChild ("Playerinfo/m_Label_theplayerjuntuan").GetComponent<UILabel> ();
		m_Button_FriendAdd = this.gameObject.transform.FindChild ("m_Button_FriendAdd").gameObject;
		m_Button_siliao = this.gameObject.transform.FindChild ("m_Button_siliao").gameObject;
		m_Button_lahei = this.gameObject.transform.FindChild ("m_Button_lahei").gameObject;
	}
}
