/*
 * Caches references to the nodes of a UI prefab hierarchy so that other code can reach them
 * through public fields. InitView resolves each field by a slash-separated path relative to this
 * object's transform. It stores either the GameObject itself or its UISprite or UILabel component.
 * Only InitView fills these fields, so it must run before anything reads them, and every path must
 * match the prefab's node names exactly.
 */
using UnityEngine;

public class UI_PVPChoiceUI : UIScriptInfo
{
 	public UnityEngine.GameObject m_uipos;
 	public UISprite m_Sprite_cup;
 	public UnityEngine.GameObject m_GameObject_PVPTypeRank;
 	public UILabel m_Label_Rank;
 	public UILabel m_Label_RankNum;
 	public UnityEngine.GameObject m_GameObject_FirstPlayer;
 	public UILabel m_Label_FirstPlayer;
 	public UnityEngine.GameObject m_Button_Help;
 	public UISprite m_Sprite_shadow1;
 	public UISprite m_Sprite_shadow2;
 	public UnityEngine.GameObject m_GameObject_LastTime;
 	public UILabel m_Label_LastTime;
 	public UnityEngine.GameObject m_Button_PVP;
 	public UISprite m_Sprite_PVPRedPoint;
 	public UnityEngine.GameObject m_GameObject_PVPTypeMoreHero;
 	public UILabel m_Label_LastTimePvpMoreHero;
 	public UILabel m_Label_LvLimit;
 	public UILabel m_Label_LastTimePvpMoreHeroText;
 	public UnityEngine.GameObject m_GameObject_DoubleMark;
 	public UILabel m_Label_ComingSoon;
 	public UILabel m_Label_PVPmoreTroop;

    public override void InitView()
    {
        // The cast makes the comparison use UnityEngine.Object's equality, which also treats a
        // destroyed object as null. In that case the method returns early and every field keeps
        // its previous value.
        if ((UnityEngine.Object)this.gameObject == null)
        {
            return;
        }
        // FindChild returns null when no node matches the path, and the .gameObject access then
        // throws. A renamed or moved node therefore stops InitView at that line and leaves every
        // later field unset.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        // GetComponent returns null instead of throwing when the node exists but lacks the
        // component. A missing UISprite here only shows up later, when the field is used.
        m_Sprite_cup = this.gameObject.transform.FindChild("m_uipos/m_Sprite_cup").GetComponent<UISprite>();
        m_GameObject_PVPTypeRank = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank").gameObject;
        // GameObject_Rank is an intermediate node with no field of its own, but it must still
        // exist in the hierarchy for this path and the next one to resolve.
        m_Label_Rank = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/GameObject_Rank/m_Label_Rank").GetComponent<UILabel>();
        m_Label_RankNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/GameObject_Rank/m_Label_RankNum").GetComponent<UILabel>();
        m_GameObject_FirstPlayer = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/m_GameObject_FirstPlayer").gameObject;
        m_Label_FirstPlayer = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/m_GameObject_FirstPlayer/m_Label_FirstPlayer").GetComponent<UILabel>();
        m_Button_Help = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/m_Button_Help").gameObject;
        m_Sprite_shadow1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/GameObject_bg/m_Sprite_shadow1").GetComponent<UISprite>();
        m_Sprite_shadow2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/GameObject_bg/m_Sprite_shadow2").GetComponent<UISprite>();
        m_GameObject_LastTime = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/m_GameObject_LastTime").gameObject;
        m_Label_LastTime = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeRank/m_GameObject_LastTime/m_Label_LastTime").GetComponent<UILabel>();
        m_Button_PVP = this.gameObject.transform.FindChild("m_uipos/m_Button_PVP").gameObject;
        m_Sprite_PVPRedPoint = this.gameObject.transform.FindChild("m_uipos/m_Button_PVP/m_Sprite_PVPRedPoint").GetComponent<UISprite>();
        m_GameObject_PVPTypeMoreHero = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeMoreHero").gameObject;
        m_Label_LastTimePvpMoreHero = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeMoreHero/m_Label_LastTimePvpMoreHero").GetComponent<UILabel>();
        m_Label_LvLimit = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeMoreHero/m_Label_LvLimit").GetComponent<UILabel>();
        m_Label_LastTimePvpMoreHeroText = this.gameObject.transform.FindChild("m_uipos/m_GameObject_PVPTypeMoreHero/m_Label_LastTimePvpMoreHeroText").GetComponent<UILabel>();
        m_GameObject_DoubleMark = this.gameObject.transform.FindChild("m_uipos/m_GameObject_DoubleMark").gameObject;
        m_Label_ComingSoon = this.gameObject.transform.FindChild("m_uipos/m_Label_ComingSoon").GetComponent<UILabel>();
        m_Label_PVPmoreTroop = this.gameObject.transform.FindChild("m_uipos/m_Label_PVPmoreTroop").GetComponent<UILabel>();
    }
}
