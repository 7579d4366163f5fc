/*
 * Resolves the confirm-download dialog's widgets by fixed hierarchy paths under m_uipos: the
 * confirm and cancel buttons, the message label, the black background sprite, and
 * m_GameObject_ItemPos, which the dialog uses as the parent for reward icons. The dialog reads
 * these fields only after this InitView has run.
 */
using UnityEngine;

public class UI_MessageConfirmDownloadUI : UIScriptInfo
{
	// UI弹框容器
	public GameObject m_uipos;

	// confirm
	public GameObject		m_Button_Confirm;

	// cancel 
	public GameObject		m_Button_Cancel;

	// label
	public UILabel		m_Label_MessageConfirmText;

	// bg
	public UISprite		m_Sprite_bgblack;

	public GameObject		m_GameObject_ItemPos;

	public override void InitView()
	{
		if( this.gameObject == null )
			return;
		
		m_uipos = this.gameObject.transform.FindChild( "m_uipos" ).gameObject;

		m_Button_Confirm = this.gameObject.transform.FindChild( "m_uipos/m_Button_Confirm" ).gameObject;

		m_Button_Cancel = this.gameObject.transform.FindChild( "m_uipos/m_Button_Cancel" ).gameObject;

		m_Label_MessageConfirmText = this.gameObject.transform.FindChild( "m_uipos/m_Label_MessageConfirmText" ).GetComponent<UILabel>();

		m_Sprite_bgblack = this.gameObject.transform.FindChild( "m_uipos/GameObject_bgm/m_Sprite_bgblack" ).GetComponent<UISprite>();

		// This node is nested under GameObject_Reward/GameObject_ItemPos, so renaming any level in
		// the prefab makes FindChild fail and the .gameObject access throw.
		m_GameObject_ItemPos = this.gameObject.transform.FindChild( "m_uipos/GameObject_Reward/GameObject_ItemPos/m_GameObject_ItemPos" ).gameObject;

		InitArray ();
		InitCloneObj ();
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
