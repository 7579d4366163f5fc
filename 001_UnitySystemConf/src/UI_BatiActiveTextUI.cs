/*
 * Looks up one child label when InitView runs, and skips the lookup if gameObject is null.
 */
using UnityEngine;

public class UI_BatiActiveTextUI : UIScriptInfo
{
	public UILabel m_Label_BatiActive;

public override void InitView () 
{
	if(gameObject == null)
	{
		return;
	}
	m_Label_BatiActive = gameObject.transform.FindChild ("m_Label_BatiActive").GetComponent<UILabel>();

	}

}
