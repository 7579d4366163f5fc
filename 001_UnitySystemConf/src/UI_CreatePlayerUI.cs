/// <summary>
/// Caches references to the panel's nodes so other code can reach the name input, random and
/// confirm buttons, the male and female buttons with their select sprites, and the player position
/// node without searching again. InitView resolves each field by a path relative to the script's
/// gameObject, using .gameObject for plain nodes and GetComponent for NGUI labels and sprites.
/// Slash paths fix the whole parent chain, so moving or renaming a node in the hierarchy changes
/// which lookups succeed.
/// </summary>
public class UI_CreatePlayerUI : UIScriptInfo
{
    public UnityEngine.GameObject m_Button_Close;
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_Input_PlayerName;
    public UILabel m_Label_PlayerName;
    public UILabel m_Label_InputNameBG2;
    public UnityEngine.GameObject m_Button_Random;
    public UnityEngine.GameObject m_Button_Confirm;
    public UISprite m_Background_Confirm;
    public UILabel m_Label_Confirm;
    public UnityEngine.GameObject m_PlayerPos;
    public UnityEngine.GameObject m_Button_Male;
    public UISprite m_Sprite_SelectMale;
    public UnityEngine.GameObject m_Button_Female;
    public UISprite m_Sprite_SelectFemale;
    public override void InitView()
    {
        // With no gameObject, every field keeps the value it already had; for these public fields
        // that is an inspector assignment or null.
        if (this.gameObject == null)
            return;
        // FindChild on a missing path returns null, and reading .gameObject from null throws. One
        // renamed node therefore stops InitView at that line and leaves the later fields
        // unassigned.
        this.m_Button_Close = this.gameObject.transform.FindChild("m_Button_Close").gameObject;
        this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Input_PlayerName = this.gameObject.transform.FindChild("m_uipos/m_Input_PlayerName").gameObject;
        // GetComponent returns null rather than throwing when the node exists but carries no
        // UILabel, so this field can be null even after InitView completes.
        this.m_Label_PlayerName = this.gameObject.transform.FindChild("m_uipos/m_Input_PlayerName/m_Label_PlayerName").GetComponent<UILabel>();
        this.m_Label_InputNameBG2 = this.gameObject.transform.FindChild("m_uipos/m_Label_InputNameBG2").GetComponent<UILabel>();
        this.m_Button_Random = this.gameObject.transform.FindChild("m_uipos/m_Button_Random").gameObject;
        this.m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
        this.m_Background_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
        this.m_Label_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
        this.m_PlayerPos = this.gameObject.transform.FindChild("m_PlayerPos").gameObject;
        this.m_Button_Male = this.gameObject.transform.FindChild("m_Button_Male").gameObject;
        this.m_Sprite_SelectMale = this.gameObject.transform.FindChild("m_Button_Male/m_Sprite_SelectMale").GetComponent<UISprite>();
        this.m_Button_Female = this.gameObject.transform.FindChild("m_Button_Female").gameObject;
        this.m_Sprite_SelectFemale = this.gameObject.transform.FindChild("m_Button_Female/m_Sprite_SelectFemale").GetComponent<UISprite>();
    }
}
