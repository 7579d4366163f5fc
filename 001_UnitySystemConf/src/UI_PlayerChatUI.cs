/*
 * Caches the 31 controls of the chat panel in public fields and joins the text input to the label
 * that displays its text. InitView looks up each control by its full path from this object's
 * transform, m_uipos first and then the rest. Only after that does it join m_Input_ChatInputbg's
 * UIInput to m_Label_ChatInputbg, because that step needs both lookups done. A caller must run
 * InitView before reading the fields. A destroyed game object makes InitView return with nothing
 * assigned.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CreatePlayerChat uses, by path under m_uipos.
/// </summary>
public class UI_PlayerChatUI : UIScriptInfo
{
	/// <summary>
	/// Stored on its own for callers that need the root. The lookups below do not start from it;
	/// they repeat "m_uipos/" in every path, so moving a control out from under m_uipos breaks its
	/// lookup.
	/// </summary>
	public GameObject m_uipos;
	public UISprite m_Background_FloatingWindow1;
	public UISprite m_Background_FloatingWindow2;
	public GameObject m_Button_ArmyChatRoom;
	public GameObject m_Button_BlackList;
	public GameObject m_Button_Chat;
	public GameObject m_Button_Emotion;
	public GameObject m_Button_EnterChat;
	public GameObject m_Button_FloatingWindow1;
	public GameObject m_Button_InputVoice;
	public GameObject m_Button_ListenChat;
	public GameObject m_Button_ListenMyChat;
	public GameObject m_Button_ListenSystemChat;
	public GameObject m_Button_NewMessegeBar;
	public GameObject m_Button_PlayerChatRoom;
	public GameObject m_Button_VoiceChat;
	public GameObject m_Button_WordChat;
	public GameObject m_Button_WorldChatRoom;
	public UISprite m_ChatInfo_HeadIcon;
	public UISprite m_ChatInfo_HeadWide;
	public GameObject m_GameChatMain;
	/// <summary>
	/// Kept as the bare game object because InitView fetches its UIInput component separately at
	/// the end. The node must carry a UIInput, or that final label assignment throws.
	/// </summary>
	public GameObject m_Input_ChatInputbg;
	public UILabel m_Label_ChatCD;
	public UILabel m_Label_ChatInputbg;
	public UILabel m_Label_EnterChat;
	public UILabel m_Label_SiLiaoPlayerName;
	public UILabel m_NewMessegeNumLabel;
	public UISprite m_Sprite_ChatMoney2;
	public UISprite m_Sprite_chatPoint1;
	public UISprite m_Sprite_chatPoint2;
	public UISprite m_Sprite_chatPoint3;

	/// <summary>
	/// Each path string must name the child exactly as it appears in the hierarchy. Renaming a
	/// field leaves its lookup untouched, while changing a path string without changing the
	/// hierarchy makes that lookup fail.
	/// </summary>
	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		// A missing node makes FindChild return null, and the following .gameObject or
		// GetComponent call throws. Every field after it then stays unassigned, and the input is
		// never joined to its label.
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Background_FloatingWindow1 = base.gameObject.transform.FindChild("m_uipos/m_Background_FloatingWindow1").GetComponent<UISprite>();
		m_Background_FloatingWindow2 = base.gameObject.transform.FindChild("m_uipos/m_Background_FloatingWindow2").GetComponent<UISprite>();
		m_Button_ArmyChatRoom = base.gameObject.transform.FindChild("m_uipos/m_Button_ArmyChatRoom").gameObject;
		m_Button_BlackList = base.gameObject.transform.FindChild("m_uipos/m_Button_BlackList").gameObject;
		m_Button_Chat = base.gameObject.transform.FindChild("m_uipos/m_Button_Chat").gameObject;
		m_Button_Emotion = base.gameObject.transform.FindChild("m_uipos/m_Button_Emotion").gameObject;
		m_Button_EnterChat = base.gameObject.transform.FindChild("m_uipos/m_Button_EnterChat").gameObject;
		m_Button_FloatingWindow1 = base.gameObject.transform.FindChild("m_uipos/m_Button_FloatingWindow1").gameObject;
		m_Button_InputVoice = base.gameObject.transform.FindChild("m_uipos/m_Button_InputVoice").gameObject;
		m_Button_ListenChat = base.gameObject.transform.FindChild("m_uipos/m_Button_ListenChat").gameObject;
		m_Button_ListenMyChat = base.gameObject.transform.FindChild("m_uipos/m_Button_ListenMyChat").gameObject;
		m_Button_ListenSystemChat = base.gameObject.transform.FindChild("m_uipos/m_Button_ListenSystemChat").gameObject;
		m_Button_NewMessegeBar = base.gameObject.transform.FindChild("m_uipos/m_Button_NewMessegeBar").gameObject;
		m_Button_PlayerChatRoom = base.gameObject.transform.FindChild("m_uipos/m_Button_PlayerChatRoom").gameObject;
		m_Button_VoiceChat = base.gameObject.transform.FindChild("m_uipos/m_Button_VoiceChat").gameObject;
		m_Button_WordChat = base.gameObject.transform.FindChild("m_uipos/m_Button_WordChat").gameObject;
		m_Button_WorldChatRoom = base.gameObject.transform.FindChild("m_uipos/m_Button_WorldChatRoom").gameObject;
		m_ChatInfo_HeadIcon = base.gameObject.transform.FindChild("m_uipos/m_ChatInfo_HeadIcon").GetComponent<UISprite>();
		m_ChatInfo_HeadWide = base.gameObject.transform.FindChild("m_uipos/m_ChatInfo_HeadWide").GetComponent<UISprite>();
		m_GameChatMain = base.gameObject.transform.FindChild("m_uipos/m_GameChatMain").gameObject;
		m_Input_ChatInputbg = base.gameObject.transform.FindChild("m_uipos/m_Input_ChatInputbg").gameObject;
		m_Label_ChatCD = base.gameObject.transform.FindChild("m_uipos/m_Label_ChatCD").GetComponent<UILabel>();
		// This must be found before the final assignment hands it to UIInput. If the node has no
		// UILabel component, this field stays null and the input is given a null label.
		m_Label_ChatInputbg = base.gameObject.transform.FindChild("m_uipos/m_Label_ChatInputbg").GetComponent<UILabel>();
		m_Label_EnterChat = base.gameObject.transform.FindChild("m_uipos/m_Label_EnterChat").GetComponent<UILabel>();
		m_Label_SiLiaoPlayerName = base.gameObject.transform.FindChild("m_uipos/m_Label_SiLiaoPlayerName").GetComponent<UILabel>();
		m_NewMessegeNumLabel = base.gameObject.transform.FindChild("m_uipos/m_NewMessegeNumLabel").GetComponent<UILabel>();
		m_Sprite_ChatMoney2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_ChatMoney2").GetComponent<UISprite>();
		m_Sprite_chatPoint1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_chatPoint1").GetComponent<UISprite>();
		m_Sprite_chatPoint2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_chatPoint2").GetComponent<UISprite>();
		m_Sprite_chatPoint3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_chatPoint3").GetComponent<UISprite>();
		// The input shows what is typed on m_Label_ChatInputbg (its UIInput.label), where CreatePlayerChat reads it.
		m_Input_ChatInputbg.GetComponent<UIInput>().label = m_Label_ChatInputbg;
	}
}
