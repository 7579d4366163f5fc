/*
 * Binds a root container, a list position node inside it and a title label to fields when InitView
 * runs.
 */
using UnityEngine;

    public class UI_HeroRelShipUI : UIScriptInfo
    {
		public GameObject m_UI_pos;
		public GameObject m_GameObject_ListPos;
		public UILabel m_Label_Title;

        public override void InitView()
        {
			if (this.gameObject == null)
			{
				return;
			}
			m_UI_pos = this.gameObject.transform.FindChild("m_UI_pos").gameObject;
			m_GameObject_ListPos = this.gameObject.transform.FindChild("m_UI_pos/m_GameObject_ListPos").gameObject;
			// The title is looked up from the object's own transform, not through m_UI_pos.
			m_Label_Title = this.gameObject.transform.FindChild("m_Label_Title").GetComponent<UILabel>();
		}
    }
