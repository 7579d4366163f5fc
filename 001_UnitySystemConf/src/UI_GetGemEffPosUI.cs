/*
 * Resolves the root container m_uipos and the m_Sprite_juhua sprite beneath it by fixed hierarchy
 * paths, so a panel can read them after InitView has run.
 */
using UnityEngine;

public class UI_GetGemEffPosUI : UIScriptInfo
{
	// UI弹框容器
	public GameObject m_uipos;

	public UISprite		m_Sprite_juhua;

	public override void InitView()
	{
		if( this.gameObject == null )
			return;
		
		m_uipos = this.gameObject.transform.FindChild( "m_uipos" ).gameObject;

		m_Sprite_juhua = this.gameObject.transform.FindChild( "m_uipos/m_Sprite_juhua" ).GetComponent<UISprite>();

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
