/*
 * Binds a treasure-drop popup's nodes to typed fields. InitView finds a confirm button directly
 * under the root and the rest under m_uipos. The caller runs it once the root object exists, and a
 * missing node throws at its lookup, leaving later fields unset.
 */
using UnityEngine;

public class UI_TreasureDropUI : UIScriptInfo {


	/// <summary>
	/// The confirm button and its two children sit directly under the prefab root, outside m_uipos.
	/// </summary>
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public GameObject m_uipos;
	public UISprite m_Sprite_Light;
	public UILabel m_Label_Title1;
	public UILabel m_Label_Title2;
	public GameObject m_ItemIconPos;
	public GameObject m_TreasureDrop;
	public UILabel m_Label_TreasureName;
	public GameObject m_effectpostitle;
	public GameObject m_effectposfire;
	public GameObject m_effectposcircle;
	/// <summary>
	/// Both of the last two fields are UISprite components under m_uipos; they are assigned last in
	/// InitView.
	/// </summary>
	public UISprite m_BlackBG;
	public UISprite m_ItemIconPic;

	/// <summary>
	/// Paths are resolved from the root transform each time. Container and position nodes are
	/// stored as GameObjects, and widgets through GetComponent.
	/// </summary>
	public override void InitView () {
		// If there is no root object, the method exits with every field untouched.
		if (gameObject == null) {
			return; 
		}
		m_Button_Confirm = gameObject.transform.FindChild ("m_Button_Confirm").gameObject;
		m_Background_Confirm = gameObject.transform.FindChild ("m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm = gameObject.transform.FindChild ("m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
		m_Sprite_Light = gameObject.transform.FindChild ("m_uipos/m_Sprite_Light").GetComponent<UISprite>();
		m_Label_Title1 = gameObject.transform.FindChild ("m_uipos/m_Label_Title1").GetComponent<UILabel>();
		m_Label_Title2 = gameObject.transform.FindChild ("m_uipos/m_Label_Title2").GetComponent<UILabel>();
		m_ItemIconPos = gameObject.transform.FindChild ("m_uipos/m_ItemIconPos").gameObject;
		m_TreasureDrop = gameObject.transform.FindChild ("m_uipos/m_TreasureDrop").gameObject;
		m_Label_TreasureName = gameObject.transform.FindChild ("m_uipos/m_TreasureDrop/m_Label_TreasureName").GetComponent<UILabel>();
		// These three effect positions sit under uiposbg, which has no field but must exist for
		// all three lookups.
		m_effectpostitle = gameObject.transform.FindChild ("m_uipos/uiposbg/m_effectpostitle").gameObject;
		m_effectposfire = gameObject.transform.FindChild ("m_uipos/uiposbg/m_effectposfire").gameObject;
		m_effectposcircle = gameObject.transform.FindChild ("m_uipos/uiposbg/m_effectposcircle").gameObject;
		// These lookups come last, so any earlier missing node leaves both sprites unset.
		m_BlackBG = gameObject.transform.FindChild ("m_uipos/m_BlackBG").GetComponent<UISprite>();
		m_ItemIconPic = gameObject.transform.FindChild ("m_uipos/m_ItemIconPic").GetComponent<UISprite>();
	
	}

}
