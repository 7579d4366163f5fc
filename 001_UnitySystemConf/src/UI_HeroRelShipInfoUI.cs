/*
 * Binds a panel's widgets to public fields when InitView runs, looking each one up by its path
 * below m_uipos. The panel holds a title and level label, a not-activated sprite, a locked group,
 * an unlocked group and a background sprite.
 */
using UnityEngine;

    public class UI_HeroRelShipInfoUI : UIScriptInfo
    {
		public GameObject m_uipos;
		public UILabel m_Label_RelShipTitle;
		public UILabel m_Label_RelShipLvl;
		public UISprite m_Sprite_RelShipNotAct;
		/// <summary>
		/// m_RelShipLocked and m_RelShipUnlocked are separate siblings, each bound as a GameObject
		/// with its own child labels; the unlocked group also holds the arrow sprite and the max
		/// label.
		/// </summary>
		public GameObject m_RelShipLocked;
		public UILabel m_Label_Describe;
		public UILabel m_Label_ProUpValue;
		public GameObject m_RelShipUnlocked;
		public UILabel m_Label_RelShipLvlUpTip;
		public UILabel m_Label_RelShipCurPro;
		public UILabel m_Label_RelShipNextPro;
		public UISprite m_Sprite_RelShipArraw;
		public UILabel m_Label_RelShipMaxPro;
		public UISprite m_Sprite_Bgm;

        public override void InitView()
        {
			if (this.gameObject == null)
			{
				return;
			}
			m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
			// RelShipName is an intermediate node with no field; both the title and the level
			// label are found through it.
			m_Label_RelShipTitle = this.gameObject.transform.FindChild("m_uipos/RelShipName/m_Label_RelShipTitle").GetComponent<UILabel>();
			m_Label_RelShipLvl = this.gameObject.transform.FindChild("m_uipos/RelShipName/m_Label_RelShipLvl").GetComponent<UILabel>();
			m_Sprite_RelShipNotAct = this.gameObject.transform.FindChild("m_uipos/m_Sprite_RelShipNotAct").GetComponent<UISprite>();
			m_RelShipLocked = this.gameObject.transform.FindChild("m_uipos/m_RelShipLocked").gameObject;
			m_Label_Describe = this.gameObject.transform.FindChild("m_uipos/m_RelShipLocked/m_Label_Describe").GetComponent<UILabel>();
			m_Label_ProUpValue = this.gameObject.transform.FindChild("m_uipos/m_RelShipLocked/m_Label_ProUpValue").GetComponent<UILabel>();
			m_RelShipUnlocked = this.gameObject.transform.FindChild("m_uipos/m_RelShipUnlocked").gameObject;
			m_Label_RelShipLvlUpTip = this.gameObject.transform.FindChild("m_uipos/m_RelShipUnlocked/m_Label_RelShipLvlUpTip").GetComponent<UILabel>();
			m_Label_RelShipCurPro = this.gameObject.transform.FindChild("m_uipos/m_RelShipUnlocked/m_Label_RelShipCurPro").GetComponent<UILabel>();
			m_Label_RelShipNextPro = this.gameObject.transform.FindChild("m_uipos/m_RelShipUnlocked/m_Label_RelShipNextPro").GetComponent<UILabel>();
			m_Sprite_RelShipArraw = this.gameObject.transform.FindChild("m_uipos/m_RelShipUnlocked/m_Sprite_RelShipArraw").GetComponent<UISprite>();
			m_Label_RelShipMaxPro = this.gameObject.transform.FindChild("m_uipos/m_RelShipUnlocked/m_Label_RelShipMaxPro").GetComponent<UILabel>();
			// The background sprite sits under GameObject_RelShipBG, another unbound node; if any
			// node on this path is missing, FindChild returns null and the GetComponent call on it
			// throws.
			m_Sprite_Bgm = this.gameObject.transform.FindChild("m_uipos/GameObject_RelShipBG/m_Sprite_Bgm").GetComponent<UISprite>();
		}
    }
