/*
 * Stores the root node and a shop-name label, found under an unstored Button_ShopInfo node, by
 * path from this transform.
 */
using UnityEngine;

public class UI_ShopListInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UILabel m_Label_ShopName;
	public override void InitView() {
		if (gameObject == null) {
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_ShopName = gameObject.transform.FindChild("m_uipos/Button_ShopInfo/m_Label_ShopName").GetComponent<UILabel>();
	}
}
