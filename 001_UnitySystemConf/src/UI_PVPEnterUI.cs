/*
 * Caches references to the nodes of a larger UI prefab. It has a top title bar with a close
 * button, an area under m_Anchor_BottomCenter holding three title groups and a choice box, two
 * background sprites, and a block of five numbered slots. InitView fills each public field by
 * resolving a slash-separated path from this object's transform. The fields stay as they were
 * until it runs, and a null gameObject skips every lookup.
 */
using UnityEngine;

public class UI_PVPEnterUI : UIScriptInfo
{
 	public UnityEngine.GameObject m_uipos;
 	public UnityEngine.GameObject m_TopTitle;
 	public UnityEngine.GameObject m_Button_close;
 	public UISprite m_Sprite_topbg;
 	public UnityEngine.GameObject m_Anchor_BottomCenter;
 	public UnityEngine.GameObject m_GameObject_bg1;
 	public UISprite m_Sprite_bgc1;
 	public UISprite m_Sprite_bgc2;
 	public UnityEngine.GameObject m_GameObject_Title;
 	public UISprite m_Sprite_Title1;
 	public UILabel m_Label_Title1;
 	public UILabel m_Label_PVP_Season;
 	public UILabel m_Label_PVP_Lefttime;
 	public UISprite m_Sprite_Title2;
 	public UILabel m_Label_Title2;
 	public UISprite m_Sprite_Title3;
 	public UnityEngine.GameObject m_ChoiceBox;
 	public UnityEngine.GameObject m_sPanel;
 	public UISprite m_Sprite_bg;
 	public UISprite m_Sprite_bgblack;
 	public UnityEngine.GameObject m_Famous;
 	public UISprite m_Sprite_Famous;
 	public UnityEngine.GameObject m_TopFive;
 	public UnityEngine.GameObject m_GameObject_1;
 	public UISprite m_Sprite_BGBox1;
 	public UnityEngine.GameObject m_GameObject_Pos1;
 	public UILabel m_Label_HallframeName1;
 	public UILabel m_Label_NoOne1;
 	public UnityEngine.GameObject m_GameObject_2;
 	public UISprite m_Sprite_BGBox2;
 	public UnityEngine.GameObject m_GameObject_Pos2;
 	public UILabel m_Label_HallframeName2;
 	public UILabel m_Label_NoOne2;
 	public UnityEngine.GameObject m_GameObject_3;
 	public UISprite m_Sprite_BGBox3;
 	public UnityEngine.GameObject m_GameObject_Pos3;
 	public UILabel m_Label_HallframeName3;
 	public UILabel m_Label_NoOne3;
 	public UnityEngine.GameObject m_GameObject_4;
 	public UISprite m_Sprite_BGBox4;
 	public UnityEngine.GameObject m_GameObject_Pos4;
 	public UILabel m_Label_HallframeName4;
 	public UILabel m_Label_NoOne4;
 	public UnityEngine.GameObject m_GameObject_5;
 	public UISprite m_Sprite_BGBox5;
 	public UnityEngine.GameObject m_GameObject_Pos5;
 	public UILabel m_Label_HallframeName5;
 	public UILabel m_Label_NoOne5;

    public override void InitView()
    {
        // Casting to UnityEngine.Object selects Unity's overloaded equality, under which a
        // destroyed object also compares equal to null.
        if ((UnityEngine.Object)this.gameObject == null)
        {
            return;
        }
        // Each lookup starts again from this object's transform with the full path, not from the
        // parent field just assigned, so the order of these lines carries no data dependency. A
        // missing node still throws at its own line and leaves every field after it unassigned.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
        m_Sprite_topbg = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
        m_Anchor_BottomCenter = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
        m_GameObject_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1").gameObject;
        // Nodes under the anchor nest two or more levels deep. Renaming m_Anchor_BottomCenter or
        // m_GameObject_bg1 in the prefab breaks every path that passes through them, not just
        // their own fields.
        m_Sprite_bgc1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc1").GetComponent<UISprite>();
        m_Sprite_bgc2 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc2").GetComponent<UISprite>();
        m_GameObject_Title = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title").gameObject;
        // GameObject_Title1, GameObject_Title2 and GameObject_Title3 are grouping nodes without
        // fields. The season and left-time labels sit in the first group beside m_Label_Title1,
        // the second group holds a sprite and a label, and the third group holds only a sprite.
        m_Sprite_Title1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Sprite_Title1").GetComponent<UISprite>();
        m_Label_Title1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Label_Title1").GetComponent<UILabel>();
        m_Label_PVP_Season = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Label_PVP_Season").GetComponent<UILabel>();
        m_Label_PVP_Lefttime = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Label_PVP_Lefttime").GetComponent<UILabel>();
        m_Sprite_Title2 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title2/m_Sprite_Title2").GetComponent<UISprite>();
        m_Label_Title2 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title2/m_Label_Title2").GetComponent<UILabel>();
        m_Sprite_Title3 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title3/m_Sprite_Title3").GetComponent<UISprite>();
        m_ChoiceBox = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox").gameObject;
        // m_sPanel sits one level inside m_ChoiceBox, and nothing beneath m_sPanel is looked up by
        // this method.
        m_sPanel = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_sPanel").gameObject;
        // Both background sprites hang directly from m_uipos, outside the bottom-centre anchor,
        // even though their fields are declared after the choice box.
        m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
        m_Famous = this.gameObject.transform.FindChild("m_uipos/m_Famous").gameObject;
        m_Sprite_Famous = this.gameObject.transform.FindChild("m_uipos/m_Famous/m_Sprite_Famous").GetComponent<UISprite>();
        m_TopFive = this.gameObject.transform.FindChild("m_uipos/m_TopFive").gameObject;
        // The five slot groups repeat one layout, and the slot digit appears twice in each path.
        // For slot 3 the name label path is
        // m_uipos/m_TopFive/m_GameObject_3/m_Label_HallframeName3. A sixth slot would therefore
        // need a new m_GameObject_6 node, children whose names end in 6, and matching fields plus
        // lookups here.
        m_GameObject_1 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_1").gameObject;
        m_Sprite_BGBox1 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_1/m_Sprite_BGBox1").GetComponent<UISprite>();
        // The Pos node is stored as a GameObject rather than a component, so callers get the node
        // itself and must fetch anything on it themselves.
        m_GameObject_Pos1 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_1/m_GameObject_Pos1").gameObject;
        // Each slot caches both a name label and a NoOne label as separate fields. This method
        // only binds them and sets neither their text nor their visibility.
        m_Label_HallframeName1 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_1/m_Label_HallframeName1").GetComponent<UILabel>();
        m_Label_NoOne1 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_1/m_Label_NoOne1").GetComponent<UILabel>();
        m_GameObject_2 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_2").gameObject;
        m_Sprite_BGBox2 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_2/m_Sprite_BGBox2").GetComponent<UISprite>();
        m_GameObject_Pos2 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_2/m_GameObject_Pos2").gameObject;
        m_Label_HallframeName2 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_2/m_Label_HallframeName2").GetComponent<UILabel>();
        m_Label_NoOne2 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_2/m_Label_NoOne2").GetComponent<UILabel>();
        m_GameObject_3 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_3").gameObject;
        m_Sprite_BGBox3 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_3/m_Sprite_BGBox3").GetComponent<UISprite>();
        m_GameObject_Pos3 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_3/m_GameObject_Pos3").gameObject;
        m_Label_HallframeName3 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_3/m_Label_HallframeName3").GetComponent<UILabel>();
        m_Label_NoOne3 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_3/m_Label_NoOne3").GetComponent<UILabel>();
        m_GameObject_4 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_4").gameObject;
        m_Sprite_BGBox4 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_4/m_Sprite_BGBox4").GetComponent<UISprite>();
        m_GameObject_Pos4 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_4/m_GameObject_Pos4").gameObject;
        m_Label_HallframeName4 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_4/m_Label_HallframeName4").GetComponent<UILabel>();
        m_Label_NoOne4 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_4/m_Label_NoOne4").GetComponent<UILabel>();
        // The fifth slot is the last group looked up. An exception at any earlier path leaves
        // these fields as they were before the call.
        m_GameObject_5 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_5").gameObject;
        m_Sprite_BGBox5 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_5/m_Sprite_BGBox5").GetComponent<UISprite>();
        m_GameObject_Pos5 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_5/m_GameObject_Pos5").gameObject;
        m_Label_HallframeName5 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_5/m_Label_HallframeName5").GetComponent<UILabel>();
        m_Label_NoOne5 = this.gameObject.transform.FindChild("m_uipos/m_TopFive/m_GameObject_5/m_Label_NoOne5").GetComponent<UILabel>();
    }
}
