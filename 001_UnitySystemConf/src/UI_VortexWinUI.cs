/*
 * Caches references to the parts of a victory panel for other code to use through the public
 * fields. It finds each part by looking up a fixed child path under the panel's root object. Each
 * path mirrors the object tree, so renaming or moving a node changes every lookup beneath it. A
 * node that is not found makes FindChild return null, and the chained .gameObject or GetComponent
 * call then throws. A node that lacks the requested component leaves its field null.
 */
using UnityEngine;

public class UI_VortexWinUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_WinHeadBG;
    public UISprite m_Sprite_starBG3;
    public UISprite m_Sprite_starBG4;
    public UISprite m_Sprite_starBG5;
    public UISprite m_Sprite_lightBG;
    public UILabel m_Label_VictoryTitle1;
    public GameObject m_Eff_3StarFlash;
    public GameObject m_Offset;
    public UISprite m_Sprite_Star1;
    public UISprite m_Sprite_Star2;
    public UISprite m_Sprite_Star3;
    public GameObject m_ButtoneClose;
    public GameObject m_ChallengeCon;
    public UILabel m_Label_ChallengeCon1;
    public UISprite m_Sprite_ConMark1;
    public UISprite m_Sprite_ConGou1;
    public UILabel m_Label_ChallengeCon2;
    public UISprite m_Sprite_ConMark2;
    public UISprite m_Sprite_ConGou2;
    public UILabel m_Label_ChallengeCon3;
    public UISprite m_Sprite_ConMark3;
    public UISprite m_Sprite_ConGou3;
    public GameObject m_ItemPos;
    public UISprite m_Sprite_BG;

    public override void InitView()
    {
        // With no root object nothing is looked up, and the fields keep whatever they held before.
        if ((null == gameObject))
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_WinHeadBG = gameObject.transform.FindChild("m_uipos/m_WinHeadBG").gameObject;
        // Sprite_starBG1 is a grouping node with no field of its own; these three star
        // backgrounds, the light sprite and the title label are all found beneath it.
        m_Sprite_starBG3 = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG3").GetComponent<UISprite>();
        m_Sprite_starBG4 = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG4").GetComponent<UISprite>();
        m_Sprite_starBG5 = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG5").GetComponent<UISprite>();
        m_Sprite_lightBG = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/Sprite_starBG1/m_Sprite_lightBG").GetComponent<UISprite>();
        m_Label_VictoryTitle1 = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/Sprite_starBG1/m_Label_VictoryTitle1").GetComponent<UILabel>();
        m_Eff_3StarFlash = gameObject.transform.FindChild("m_uipos/m_WinHeadBG/m_Eff_3StarFlash").gameObject;
        m_Offset = gameObject.transform.FindChild("m_uipos/m_Offset").gameObject;
        // Each star sprite has its own uncached parent, Star1 to Star3, beneath m_Offset. Moving a
        // star means moving that parent, not the cached sprite.
        m_Sprite_Star1 = gameObject.transform.FindChild("m_uipos/m_Offset/Star1/m_Sprite_Star1").GetComponent<UISprite>();
        m_Sprite_Star2 = gameObject.transform.FindChild("m_uipos/m_Offset/Star2/m_Sprite_Star2").GetComponent<UISprite>();
        m_Sprite_Star3 = gameObject.transform.FindChild("m_uipos/m_Offset/Star3/m_Sprite_Star3").GetComponent<UISprite>();
        m_ButtoneClose = gameObject.transform.FindChild("m_uipos/m_ButtoneClose").gameObject;
        m_ChallengeCon = gameObject.transform.FindChild("m_uipos/m_ChallengeCon").gameObject;
        // Each challenge row nests the same way: the label, then its mark sprite, then the tick
        // sprite inside the mark. Deactivating a label's object also hides its mark and tick,
        // since Unity deactivates children along with their parent.
        m_Label_ChallengeCon1 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1").GetComponent<UILabel>();
        m_Sprite_ConMark1 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConMark1").GetComponent<UISprite>();
        m_Sprite_ConGou1 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConMark1/m_Sprite_ConGou1").GetComponent<UISprite>();
        m_Label_ChallengeCon2 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2").GetComponent<UILabel>();
        m_Sprite_ConMark2 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConMark2").GetComponent<UISprite>();
        m_Sprite_ConGou2 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConMark2/m_Sprite_ConGou2").GetComponent<UISprite>();
        m_Label_ChallengeCon3 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3").GetComponent<UILabel>();
        m_Sprite_ConMark3 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConMark3").GetComponent<UISprite>();
        m_Sprite_ConGou3 = gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConMark3/m_Sprite_ConGou3").GetComponent<UISprite>();
        m_ItemPos = gameObject.transform.FindChild("m_uipos/m_ItemPos").gameObject;
        m_Sprite_BG = gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
    }
}
