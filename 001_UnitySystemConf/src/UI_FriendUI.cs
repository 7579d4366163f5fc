/*
 * Looks up a fixed tree of named child objects under this view's root and stores each one in a
 * field, either as the GameObject itself or as its UISprite or UILabel component. InitView does
 * the work in a set order: it binds every single field by path, then InitArray groups the three
 * numbered right-side entries into index-aligned arrays, then InitCloneObj handles five
 * repeated-row templates. For each template it attaches a nested binder component, lets that
 * binder resolve the same children by paths relative to the template, and deactivates the
 * template. Afterwards the outer fields and each binder's fields refer to the same template
 * objects.
 */
using UnityEngine;

/// <summary>
/// All public fields start unset and are filled only by InitView, so no other member of this class
/// may read them before InitView has run on a live object.
/// </summary>
public class UI_FriendUI : UIScriptInfo
{
	/// <summary>
	/// Root container of the whole layout; every lookup path in InitView starts with this node's
	/// name.
	/// </summary>
	public  GameObject m_UI_Pos;
	public  GameObject m_Anchor_Top;
	public  GameObject m_TopTitle;
	public  GameObject m_Button_Close;
	public  GameObject m_Anchor_TopLeft;
	public  GameObject m_Anchor_TopRight;
	public  GameObject m_Anchor_Middle;
	/// <summary>
	/// Friend-list section: a background, a scroll panel holding one row template, and the
	/// selected-friend detail, "more" menu and chat area beside it.
	/// </summary>
	public  GameObject m_GameObject_FriendList;
	public  UISprite m_Sprite_BigBG;
	public  GameObject m_GameObject_FriendPanel;
	/// <summary>
	/// Row template; InitCloneObj gives it a UI_FriendGameObject_Friend binder and hides it, and
	/// the fields up to m_Sprite_FriendSpot point into this same template.
	/// </summary>
	public  GameObject m_GameObject_Friendxx;
	public  GameObject m_GameObject_PlayerIconPos;
	public  UILabel m_Label_FriendName;
	public  UILabel m_Label_FriendStateOn;
	public  UILabel m_Label_FriendStateOff;
	public  GameObject m_GameObject_GiveGetPower;
	public  GameObject m_Button_GivePower;
	public  GameObject m_Button_GetPower;
	public  GameObject m_GivePowerOver;
	public  GameObject m_GetPowerOver;
	public  GameObject m_Button_LatelyFriendAdd;
	public  UISprite m_Sprite_BG;
	public  UISprite m_Sprite_FriendSpot;
	public  GameObject m_GameObject_FriendPos;
	public  UISprite m_Sprite_BGOn;
	public  UILabel m_Label_FriendNumber;
	public  GameObject m_GameObject_PlayerIconOnPos;
	public  UILabel m_Label_PlayerNameOn;
	public  UILabel m_Label_PlayerUnionTitle;
	public  GameObject m_Button_Qiecuo;
	public  GameObject m_Button_More;
	public  GameObject m_GameObject_More;
	public  GameObject m_Button_Delete;
	public  GameObject m_GameObject_Chat;
	public  GameObject m_GameObject_ChatPanel;
	public  GameObject m_GameChatMain;
	/// <summary>
	/// Template for a message row from the other side; its child fields below are the same objects
	/// that UI_FriendGameObject_ChatInfos binds.
	/// </summary>
	public  GameObject m_GameObject_ChatInfosxx;
	public  UILabel m_Label_playername;
	public  UILabel m_Label_ChatInfo;
	public  UILabel m_Label_playertime;
	public  UISprite m_Sprite_ChatBG;
	public  GameObject m_ChatInfo_HeadIconPos;
	/// <summary>
	/// Template for a message row of the local player; its fields mirror
	/// UI_FriendGameObject_MyChatInfos.
	/// </summary>
	public  GameObject m_GameObject_MyChatInfosxx;
	public  UILabel m_Label_Myplayername;
	public  UILabel m_Label_MyChatInfo;
	public  UILabel m_Label_Myplayertime;
	public  UISprite m_Sprite_MyChatBG;
	public  GameObject m_ChatInfo_MyHeadIconPos;
	public  GameObject m_GameObject_ChatMainPos;
	public  GameObject m_Input_ChatInputbg;
	public  UILabel m_Label_ChatInputbg;
	public  GameObject m_Button_EnterChat;
	public  UILabel m_Label_EnterChat;
	public  UILabel m_Label_ChatCD;
	public  GameObject m_Button_Emotion;
	/// <summary>
	/// Add-friend section: a search box, a result panel built on the m_GameObject_Playerxx
	/// template, and a request panel built on the m_GameObject_FriendPleasexx template, plus tip
	/// and result labels.
	/// </summary>
	public  GameObject m_GameObject_FriendAdd;
	public  GameObject m_GameObject_Seek;
	public  UILabel m_Label_Seek;
	public  GameObject m_Button_Seek;
	public  GameObject m_GameObject_PlayerPanel;
	public  GameObject m_GameObject_Playerxx;
	public  GameObject m_GameObject_PlayerHeadPos;
	public  UILabel m_Label_AddPlayerName;
	public  UILabel m_Label_AddPlayerUnionTitle;
	public  GameObject m_Button_FriendAdd;
	public  GameObject m_Button_chat;
	public  GameObject m_GameObject_PlayerPos;
	public  GameObject m_Button_Replace;
	public  UILabel m_Label_SeekResult;
	public  UILabel m_Label_FriendReplace;
	public  GameObject m_GameObject_FriendPleasePanel;
	public  GameObject m_GameObject_FriendPleasexx;
	public  GameObject m_GameObject_FriendPleaseHeadPos;
	public  UILabel m_Label_FriendPleaseName;
	public  UILabel m_Label_FriendPleaseUnionTitle;
	public  GameObject m_Button_Yes;
	public  GameObject m_Button_No;
	public  UISprite m_Sprite_FriendPleaseSpot;
	public  GameObject m_GameObject_FriendPleasePos;
	public  UILabel m_Label_FriendPleaseTips;
	public  UILabel m_Label_PlayerTips;
	public  UISprite m_Sprite_BGMain;
	public  GameObject m_Anchor_Left;
	public  GameObject m_Anchor_Right;
	/// <summary>
	/// Three right-side entries, each made of a container, a button, an "on" object and a spot
	/// sprite; the numbered fields feed the arrays below.
	/// </summary>
	public  GameObject m_GameObject_ButtonList1;
	public  GameObject m_Button_List1;
	public  GameObject m_Sprite_ListOn1;
	public  UISprite m_Sprite_ListSpot1;
	public  GameObject m_GameObject_ButtonList2;
	public  GameObject m_Button_List2;
	public  GameObject m_Sprite_ListOn2;
	public  UISprite m_Sprite_ListSpot2;
	public  GameObject m_GameObject_ButtonList3;
	public  GameObject m_Button_List3;
	public  GameObject m_Sprite_ListOn3;
	public  UISprite m_Sprite_ListSpot3;
	public  GameObject m_Anchor_Bottom;
	public  GameObject m_Anchor_BottomLeft;
	public  GameObject m_Anchor_BottomRight;

	/// <summary>
	/// Index-aligned groups built by InitArray: index 0 holds the "1" fields, index 1 the "2"
	/// fields, index 2 the "3" fields, so m_Button_List[i], m_Sprite_ListOn[i] and
	/// m_Sprite_ListSpot[i] all belong to entry i+1.
	/// </summary>
	public  GameObject[] m_GameObject_ButtonList;
	public  GameObject[] m_Button_List;
	public  GameObject[] m_Sprite_ListOn;

	/// <summary>
	/// Same indexing as the three arrays above, but holding the UISprite components rather than
	/// their GameObjects.
	/// </summary>
	public  UISprite[] m_Sprite_ListSpot;
	public override void InitView()
	{
		// Without a GameObject there is no transform to search, so the method returns before any
		// field or array is set and before any binder is attached.
		if(gameObject == null)
		{
			return ;
		}
		// Each path is slash-separated and relative to this object's transform. A missing node
		// makes the lookup yield null, and the chained .gameObject then throws, stopping InitView
		// with the later fields left unset; so every path here must match the prefab's hierarchy
		// exactly.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_TopTitle").gameObject;
		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_TopTitle/m_Button_Close").gameObject;
		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
		m_GameObject_FriendList = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList").gameObject;
		// For sprite and label fields the node is resolved first and its component fetched. If the
		// node exists but carries no UISprite, GetComponent returns null and the field stays null
		// with no exception.
		m_Sprite_BigBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_Sprite_BigBG").GetComponent<UISprite>();
		m_GameObject_FriendPanel = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel").gameObject;
		m_GameObject_Friendxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx").gameObject;
		// Several labels below sit inside this node, so their paths run through it; moving a label
		// in the hierarchy means editing its path here and also the relative path in the matching
		// nested binder.
		m_GameObject_PlayerIconPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_PlayerIconPos").gameObject;
		m_Label_FriendName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_PlayerIconPos/m_Label_FriendName").GetComponent<UILabel>();
		m_Label_FriendStateOn = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_PlayerIconPos/m_Label_FriendStateOn").GetComponent<UILabel>();
		m_Label_FriendStateOff = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_PlayerIconPos/m_Label_FriendStateOff").GetComponent<UILabel>();
		m_GameObject_GiveGetPower = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_GiveGetPower").gameObject;
		m_Button_GivePower = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_GiveGetPower/m_Button_GivePower").gameObject;
		m_Button_GetPower = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_GiveGetPower/m_Button_GetPower").gameObject;
		m_GivePowerOver = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_GiveGetPower/m_GivePowerOver").gameObject;
		m_GetPowerOver = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_GiveGetPower/m_GetPowerOver").gameObject;
		m_Button_LatelyFriendAdd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_Button_LatelyFriendAdd").gameObject;
		m_Sprite_BG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_Sprite_BG").GetComponent<UISprite>();
		m_Sprite_FriendSpot = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_Sprite_FriendSpot").GetComponent<UISprite>();
		// Sibling of the row template inside the same panel; the template itself is hidden later,
		// while this node keeps its active state.
		m_GameObject_FriendPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_FriendPos").gameObject;
		m_Sprite_BGOn = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_Sprite_BGOn").GetComponent<UISprite>();
		m_Label_FriendNumber = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_Label_FriendNumber").GetComponent<UILabel>();
		m_GameObject_PlayerIconOnPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_PlayerIconOnPos").gameObject;
		m_Label_PlayerNameOn = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_PlayerIconOnPos/m_Label_PlayerNameOn").GetComponent<UILabel>();
		m_Label_PlayerUnionTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_PlayerIconOnPos/m_Label_PlayerUnionTitle").GetComponent<UILabel>();
		m_Button_Qiecuo = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_Button_Qiecuo").gameObject;
		m_Button_More = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_Button_More").gameObject;
		m_GameObject_More = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_More").gameObject;
		m_Button_Delete = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_More/m_Button_Delete").gameObject;
		m_GameObject_Chat = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat").gameObject;
		m_GameObject_ChatPanel = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel").gameObject;
		m_GameChatMain = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain").gameObject;
		// Chat paths run five levels deep (FriendList, Chat, ChatPanel, GameChatMain, then the
		// template), and the two message templates are siblings under GameChatMain.
		m_GameObject_ChatInfosxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx").gameObject;
		m_Label_playername = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx/m_Label_playername").GetComponent<UILabel>();
		m_Label_ChatInfo = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx/m_Label_ChatInfo").GetComponent<UILabel>();
		m_Label_playertime = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx/m_Label_playertime").GetComponent<UILabel>();
		m_Sprite_ChatBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx/m_Sprite_ChatBG").GetComponent<UISprite>();
		m_ChatInfo_HeadIconPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx/m_ChatInfo_HeadIconPos").gameObject;
		m_GameObject_MyChatInfosxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx").gameObject;
		m_Label_Myplayername = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx/m_Label_Myplayername").GetComponent<UILabel>();
		m_Label_MyChatInfo = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx/m_Label_MyChatInfo").GetComponent<UILabel>();
		m_Label_Myplayertime = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx/m_Label_Myplayertime").GetComponent<UILabel>();
		m_Sprite_MyChatBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx/m_Sprite_MyChatBG").GetComponent<UISprite>();
		m_ChatInfo_MyHeadIconPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx/m_ChatInfo_MyHeadIconPos").gameObject;
		m_GameObject_ChatMainPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatMainPos").gameObject;
		// The input box and its buttons sit directly under m_GameObject_Chat, outside the chat
		// panel that holds the message templates.
		m_Input_ChatInputbg = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg").gameObject;
		m_Label_ChatInputbg = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg/m_Label_ChatInputbg").GetComponent<UILabel>();
		m_Button_EnterChat = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg/m_Button_EnterChat").gameObject;
		m_Label_EnterChat = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg/m_Button_EnterChat/m_Label_EnterChat").GetComponent<UILabel>();
		// Both the send label and m_Label_ChatCD are children of the send button, so hiding the
		// button also hides both labels.
		m_Label_ChatCD = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg/m_Button_EnterChat/m_Label_ChatCD").GetComponent<UILabel>();
		m_Button_Emotion = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg/m_Button_Emotion").gameObject;
		m_GameObject_FriendAdd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd").gameObject;
		m_GameObject_Seek = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_Seek").gameObject;
		m_Label_Seek = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_Seek/m_Label_Seek").GetComponent<UILabel>();
		m_Button_Seek = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_Seek/m_Button_Seek").gameObject;
		m_GameObject_PlayerPanel = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel").gameObject;
		// Search-result template; the two labels below are nested under its head position node,
		// while the two buttons hang directly off the template.
		m_GameObject_Playerxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx").gameObject;
		m_GameObject_PlayerHeadPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx/m_GameObject_PlayerHeadPos").gameObject;
		m_Label_AddPlayerName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx/m_GameObject_PlayerHeadPos/m_Label_AddPlayerName").GetComponent<UILabel>();
		m_Label_AddPlayerUnionTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx/m_GameObject_PlayerHeadPos/m_Label_AddPlayerUnionTitle").GetComponent<UILabel>();
		m_Button_FriendAdd = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx/m_Button_FriendAdd").gameObject;
		m_Button_chat = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx/m_Button_chat").gameObject;
		m_GameObject_PlayerPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_PlayerPos").gameObject;
		m_Button_Replace = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_Button_Replace").gameObject;
		m_Label_SeekResult = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_Label_SeekResult").GetComponent<UILabel>();
		m_Label_FriendReplace = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_Label_FriendReplace").GetComponent<UILabel>();
		m_GameObject_FriendPleasePanel = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel").gameObject;
		// Friend-request template, laid out like the search-result template, with an added spot
		// sprite directly under it.
		m_GameObject_FriendPleasexx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx").gameObject;
		m_GameObject_FriendPleaseHeadPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx/m_GameObject_FriendPleaseHeadPos").gameObject;
		m_Label_FriendPleaseName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx/m_GameObject_FriendPleaseHeadPos/m_Label_FriendPleaseName").GetComponent<UILabel>();
		m_Label_FriendPleaseUnionTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx/m_GameObject_FriendPleaseHeadPos/m_Label_FriendPleaseUnionTitle").GetComponent<UILabel>();
		m_Button_Yes = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx/m_Button_Yes").gameObject;
		m_Button_No = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx/m_Button_No").gameObject;
		m_Sprite_FriendPleaseSpot = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx/m_Sprite_FriendPleaseSpot").GetComponent<UISprite>();
		m_GameObject_FriendPleasePos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasePos").gameObject;
		m_Label_FriendPleaseTips = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_Label_FriendPleaseTips").GetComponent<UILabel>();
		m_Label_PlayerTips = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_Label_PlayerTips").GetComponent<UILabel>();
		// Background sprite placed last under the middle anchor, after both the list and the
		// add-friend sections.
		m_Sprite_BGMain = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Sprite_BGMain").GetComponent<UISprite>();
		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
		// "ButtonPos" is an intermediate node with no field of its own; it appears only inside
		// these paths, so renaming it breaks all twelve lookups for the three entries.
		m_GameObject_ButtonList1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList1").gameObject;
		m_Button_List1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList1/m_Button_List1").gameObject;
		m_Sprite_ListOn1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList1/m_Sprite_ListOn1").gameObject;
		m_Sprite_ListSpot1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList1/m_Sprite_ListSpot1").GetComponent<UISprite>();
		m_GameObject_ButtonList2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList2").gameObject;
		m_Button_List2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList2/m_Button_List2").gameObject;
		m_Sprite_ListOn2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList2/m_Sprite_ListOn2").gameObject;
		m_Sprite_ListSpot2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList2/m_Sprite_ListSpot2").GetComponent<UISprite>();
		m_GameObject_ButtonList3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList3").gameObject;
		m_Button_List3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList3/m_Button_List3").gameObject;
		m_Sprite_ListOn3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList3/m_Sprite_ListOn3").gameObject;
		m_Sprite_ListSpot3 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList3/m_Sprite_ListSpot3").GetComponent<UISprite>();
		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;
		// InitArray must follow the field lookups, because it copies the field values at that
		// moment; built earlier, its arrays would hold only nulls. InitCloneObj comes last because
		// it needs the five template fields already set.
		InitArray();
		InitCloneObj();
	}
	//UI控件数组绑定
	private void  InitArray()
	{
		// The arrays keep the references as they are now; assigning a new object to, say,
		// m_Button_List2 later does not change m_Button_List[1].
		m_GameObject_ButtonList = new GameObject[]{m_GameObject_ButtonList1,m_GameObject_ButtonList2,m_GameObject_ButtonList3};
		m_Button_List = new GameObject[]{m_Button_List1,m_Button_List2,m_Button_List3};
		m_Sprite_ListOn = new GameObject[]{m_Sprite_ListOn1,m_Sprite_ListOn2,m_Sprite_ListOn3};
		m_Sprite_ListSpot = new UISprite[]{m_Sprite_ListSpot1,m_Sprite_ListSpot2,m_Sprite_ListSpot3};
		// Second hook reached from InitArray, kept separate from the fixed groups above.
		InitArray2();
	}
	//UI控件数组绑定2
	private void  InitArray2()
	{
	}
	//克隆物体相关
	private void InitCloneObj()
	{
		// AddComponent attaches a new binder on every call, so running InitCloneObj twice on the
		// same view leaves two binders of each type on each template.
		UI_FriendGameObject_Friend friendScript = m_GameObject_Friendxx.gameObject.AddComponent<UI_FriendGameObject_Friend>();
		// The binder resolves its children by paths relative to the template. For example, the
		// outer path ".../m_GameObject_Friendxx/m_GameObject_PlayerIconPos/m_Label_FriendName"
		// becomes "m_GameObject_PlayerIconPos/m_Label_FriendName", so both fields end up on the
		// same UILabel.
		friendScript.InitView();
		// The template is deactivated only after its binder has bound everything. The deactivated
		// template keeps the binder and its filled fields attached.
		m_GameObject_Friendxx.gameObject.SetActive(false);

		// Same three steps for the other-side message template: attach, bind, hide.
		UI_FriendGameObject_ChatInfos chatInfosScript = m_GameObject_ChatInfosxx.gameObject.AddComponent<UI_FriendGameObject_ChatInfos>();
		chatInfosScript.InitView();
		m_GameObject_ChatInfosxx.gameObject.SetActive(false);

		// Same three steps for the local-player message template.
		UI_FriendGameObject_MyChatInfos myChatInfosScript = m_GameObject_MyChatInfosxx.gameObject.AddComponent<UI_FriendGameObject_MyChatInfos>();
		myChatInfosScript.InitView();
		m_GameObject_MyChatInfosxx.gameObject.SetActive(false);

		// Same three steps for the search-result template.
		UI_FriendGameObject_Player playerScript = m_GameObject_Playerxx.gameObject.AddComponent<UI_FriendGameObject_Player>();
		playerScript.InitView();
		m_GameObject_Playerxx.gameObject.SetActive(false);

		// Same three steps for the friend-request template, which is the last of the five.
		UI_FriendGameObject_FriendPlease friendPleaseScript = m_GameObject_FriendPleasexx.gameObject.AddComponent<UI_FriendGameObject_FriendPlease>();
		friendPleaseScript.InitView();
		m_GameObject_FriendPleasexx.gameObject.SetActive(false);

	}
	
	/// <summary>
	/// Binder for one friend-list row: InitView fills its fields from the row's own children by
	/// relative paths that mirror the outer class's paths below m_GameObject_Friendxx, and
	/// m_nUserData and m_arg give each row a slot for caller data.
	/// </summary>
	public class  UI_FriendGameObject_Friend : MonoBehaviour
	{
		public  GameObject m_GameObject_Friendxx;
		public  GameObject m_GameObject_PlayerIconPos;
		public  UILabel m_Label_FriendName;
		public  UILabel m_Label_FriendStateOn;
		public  UILabel m_Label_FriendStateOff;
		public  GameObject m_GameObject_GiveGetPower;
		public  GameObject m_Button_GivePower;
		public  GameObject m_Button_GetPower;
		public  GameObject m_GivePowerOver;
		public  GameObject m_GetPowerOver;
		public  GameObject m_Button_LatelyFriendAdd;
		public  UISprite m_Sprite_BG;
		public  UISprite m_Sprite_FriendSpot;

		/// <summary>
		/// Start as 0 and null; nothing in InitView touches them, so values a caller stores here
		/// stay in place even if InitView runs again.
		/// </summary>
		public int m_nUserData;
		public object m_arg;

		public void InitView()
		{
			// Returning here leaves every reference field null while m_nUserData and m_arg keep
			// their values.
			if(gameObject == null)
			{
				return ;
			}
			// The row's own object is stored as its root field, so callers holding only the binder
			// can still reach and toggle the whole row.
			m_GameObject_Friendxx = gameObject;
			// Paths are relative to the row itself, not to m_UI_Pos, so the same binder works on
			// any object with this child layout.
			m_GameObject_PlayerIconPos = gameObject.transform.FindChild("m_GameObject_PlayerIconPos").gameObject;
			m_Label_FriendName = gameObject.transform.FindChild("m_GameObject_PlayerIconPos/m_Label_FriendName").GetComponent<UILabel>();
			m_Label_FriendStateOn = gameObject.transform.FindChild("m_GameObject_PlayerIconPos/m_Label_FriendStateOn").GetComponent<UILabel>();
			m_Label_FriendStateOff = gameObject.transform.FindChild("m_GameObject_PlayerIconPos/m_Label_FriendStateOff").GetComponent<UILabel>();
			// The four power buttons and markers below hang under this node, so hiding it hides
			// all four together.
			m_GameObject_GiveGetPower = gameObject.transform.FindChild("m_GameObject_GiveGetPower").gameObject;
			m_Button_GivePower = gameObject.transform.FindChild("m_GameObject_GiveGetPower/m_Button_GivePower").gameObject;
			m_Button_GetPower = gameObject.transform.FindChild("m_GameObject_GiveGetPower/m_Button_GetPower").gameObject;
			m_GivePowerOver = gameObject.transform.FindChild("m_GameObject_GiveGetPower/m_GivePowerOver").gameObject;
			m_GetPowerOver = gameObject.transform.FindChild("m_GameObject_GiveGetPower/m_GetPowerOver").gameObject;
			m_Button_LatelyFriendAdd = gameObject.transform.FindChild("m_Button_LatelyFriendAdd").gameObject;
			m_Sprite_BG = gameObject.transform.FindChild("m_Sprite_BG").GetComponent<UISprite>();
			m_Sprite_FriendSpot = gameObject.transform.FindChild("m_Sprite_FriendSpot").GetComponent<UISprite>();
			// Called last so that any grouping it builds sees the fields already resolved.
			InitArray();
		}
		//UI控件数组绑定
		private void  InitArray()
		{
			InitArray2();
		}
		//UI控件数组绑定2
		private void  InitArray2()
		{
		}
	}
	
	/// <summary>
	/// Binder for one message row from the other side: InitView takes the row as its root and binds
	/// the name, text and time labels, the bubble sprite and the head-icon slot, all direct
	/// children of the row.
	/// </summary>
	public class  UI_FriendGameObject_ChatInfos : MonoBehaviour
	{
		public  GameObject m_GameObject_ChatInfosxx;
		public  UILabel m_Label_playername;
		public  UILabel m_Label_ChatInfo;
		public  UILabel m_Label_playertime;
		public  UISprite m_Sprite_ChatBG;
		public  GameObject m_ChatInfo_HeadIconPos;

		public int m_nUserData;
		public object m_arg;

		public void InitView()
		{
			// With no GameObject, all five child fields stay null.
			if(gameObject == null)
			{
				return ;
			}
			m_GameObject_ChatInfosxx = gameObject;
			// These children sit directly under the row, so each path is a single name with no
			// slash.
			m_Label_playername = gameObject.transform.FindChild("m_Label_playername").GetComponent<UILabel>();
			m_Label_ChatInfo = gameObject.transform.FindChild("m_Label_ChatInfo").GetComponent<UILabel>();
			m_Label_playertime = gameObject.transform.FindChild("m_Label_playertime").GetComponent<UILabel>();
			m_Sprite_ChatBG = gameObject.transform.FindChild("m_Sprite_ChatBG").GetComponent<UISprite>();
			m_ChatInfo_HeadIconPos = gameObject.transform.FindChild("m_ChatInfo_HeadIconPos").gameObject;
			InitArray();
		}
		//UI控件数组绑定
		private void  InitArray()
		{
			InitArray2();
		}
		//UI控件数组绑定2
		private void  InitArray2()
		{
		}
	}
	
	/// <summary>
	/// Binder for one message row of the local player, with the same shape as
	/// UI_FriendGameObject_ChatInfos but bound to the "My"-prefixed children.
	/// </summary>
	public class  UI_FriendGameObject_MyChatInfos : MonoBehaviour
	{
		public  GameObject m_GameObject_MyChatInfosxx;
		public  UILabel m_Label_Myplayername;
		public  UILabel m_Label_MyChatInfo;
		public  UILabel m_Label_Myplayertime;
		public  UISprite m_Sprite_MyChatBG;
		public  GameObject m_ChatInfo_MyHeadIconPos;

		public int m_nUserData;
		public object m_arg;

		public void InitView()
		{
			// With no GameObject, all five child fields stay null.
			if(gameObject == null)
			{
				return ;
			}
			m_GameObject_MyChatInfosxx = gameObject;
			// Each name must carry the "My" prefix; the unprefixed names of the other-side row
			// would not be found under this template.
			m_Label_Myplayername = gameObject.transform.FindChild("m_Label_Myplayername").GetComponent<UILabel>();
			m_Label_MyChatInfo = gameObject.transform.FindChild("m_Label_MyChatInfo").GetComponent<UILabel>();
			m_Label_Myplayertime = gameObject.transform.FindChild("m_Label_Myplayertime").GetComponent<UILabel>();
			m_Sprite_MyChatBG = gameObject.transform.FindChild("m_Sprite_MyChatBG").GetComponent<UISprite>();
			m_ChatInfo_MyHeadIconPos = gameObject.transform.FindChild("m_ChatInfo_MyHeadIconPos").gameObject;
			InitArray();
		}
		//UI控件数组绑定
		private void  InitArray()
		{
			InitArray2();
		}
		//UI控件数组绑定2
		private void  InitArray2()
		{
		}
	}
	
	/// <summary>
	/// Binder for one search-result row: it binds the head position node, the two labels nested
	/// under it, and the two buttons directly under the row.
	/// </summary>
	public class  UI_FriendGameObject_Player : MonoBehaviour
	{
		public  GameObject m_GameObject_Playerxx;
		public  GameObject m_GameObject_PlayerHeadPos;
		public  UILabel m_Label_AddPlayerName;
		public  UILabel m_Label_AddPlayerUnionTitle;
		public  GameObject m_Button_FriendAdd;
		public  GameObject m_Button_chat;

		public int m_nUserData;
		public object m_arg;

		public void InitView()
		{
			// With no GameObject, all five child fields stay null.
			if(gameObject == null)
			{
				return ;
			}
			m_GameObject_Playerxx = gameObject;
			m_GameObject_PlayerHeadPos = gameObject.transform.FindChild("m_GameObject_PlayerHeadPos").gameObject;
			// The labels are reached through m_GameObject_PlayerHeadPos, so the head node must
			// exist before these lookups can succeed.
			m_Label_AddPlayerName = gameObject.transform.FindChild("m_GameObject_PlayerHeadPos/m_Label_AddPlayerName").GetComponent<UILabel>();
			m_Label_AddPlayerUnionTitle = gameObject.transform.FindChild("m_GameObject_PlayerHeadPos/m_Label_AddPlayerUnionTitle").GetComponent<UILabel>();
			// The two buttons are direct children of the row, outside the head node.
			m_Button_FriendAdd = gameObject.transform.FindChild("m_Button_FriendAdd").gameObject;
			m_Button_chat = gameObject.transform.FindChild("m_Button_chat").gameObject;
			InitArray();
		}
		//UI控件数组绑定
		private void  InitArray()
		{
			InitArray2();
		}
		//UI控件数组绑定2
		private void  InitArray2()
		{
		}
	}
	
	/// <summary>
	/// Binder for one friend-request row: it binds the head node with its name and union-title
	/// labels, the yes and no buttons, and a spot sprite.
	/// </summary>
	public class  UI_FriendGameObject_FriendPlease : MonoBehaviour
	{
		public  GameObject m_GameObject_FriendPleasexx;
		public  GameObject m_GameObject_FriendPleaseHeadPos;
		public  UILabel m_Label_FriendPleaseName;
		public  UILabel m_Label_FriendPleaseUnionTitle;
		public  GameObject m_Button_Yes;
		public  GameObject m_Button_No;
		public  UISprite m_Sprite_FriendPleaseSpot;

		public int m_nUserData;
		public object m_arg;

		public void InitView()
		{
			// With no GameObject, all six child fields stay null.
			if(gameObject == null)
			{
				return ;
			}
			m_GameObject_FriendPleasexx = gameObject;
			m_GameObject_FriendPleaseHeadPos = gameObject.transform.FindChild("m_GameObject_FriendPleaseHeadPos").gameObject;
			// The name and union-title labels are nested under the head node, matching the outer
			// class's path below m_GameObject_FriendPleasexx.
			m_Label_FriendPleaseName = gameObject.transform.FindChild("m_GameObject_FriendPleaseHeadPos/m_Label_FriendPleaseName").GetComponent<UILabel>();
			m_Label_FriendPleaseUnionTitle = gameObject.transform.FindChild("m_GameObject_FriendPleaseHeadPos/m_Label_FriendPleaseUnionTitle").GetComponent<UILabel>();
			// The yes and no buttons are separate direct children, so each can be shown or hidden
			// on its own.
			m_Button_Yes = gameObject.transform.FindChild("m_Button_Yes").gameObject;
			m_Button_No = gameObject.transform.FindChild("m_Button_No").gameObject;
			// The spot sprite is a direct child of the row; if that node has no UISprite, the
			// field is null rather than throwing.
			m_Sprite_FriendPleaseSpot = gameObject.transform.FindChild("m_Sprite_FriendPleaseSpot").GetComponent<UISprite>();
			InitArray();
		}
		//UI控件数组绑定
		private void  InitArray()
		{
			InitArray2();
		}
		//UI控件数组绑定2
		private void  InitArray2()
		{
		}
	}

}
