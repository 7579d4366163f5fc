/*
 * Caches references to the named children of the PVP rank-up panel prefab so the dialog code can
 * reach them without searching the hierarchy again. InitView resolves every field from a fixed
 * path under the root. It then prepares the single examiner row that sits under the challenge
 * list: it attaches a per-row component to that row, lets the component bind its own children, and
 * hides the row. The hidden row is the template that the dialog clones once per examiner, so any
 * change to the prefab layout must be made in both the outer and the nested path lists.
 */
using UnityEngine;

/// <summary>
/// Every field stays null until InitView runs, and the fields are public so the dialog reads them
/// directly after fetching this component from its frame object.
/// </summary>
public class UI_PVPRankUpUI : UIScriptInfo
{
  public GameObject  m_UI_Pos;
  public GameObject  m_Anchor_Top;
  public GameObject  m_Anchor_TopLeft;
  public GameObject  m_Anchor_TopRight;
  public GameObject  m_Anchor_Middle;
  public GameObject  m_Button_Close;
  public UILabel  m_Label_Title;
  public GameObject  m_GameObject_MyPlayer;
  public GameObject  m_GameObject_MyPlayerHeadIcon;
  public UISprite  m_Sprite_MyPlayerHead;
  public UISprite  m_Sprite_MyPlayerBaner;
  public UILabel  m_Label_MyPlayerName;
  public UILabel  m_Label_MyRank;
  public UISprite  m_Sprite_MyRankIcon;
  public GameObject  m_GameObject_MyPlayerPower;
  public UILabel  m_Label_MyPlayerNum;
  public GameObject  m_GameObject_Challenge;
  public GameObject  m_Panel_Challenge;
  public GameObject  m_ChallengePlayerPos;
  /// <summary>
  /// The examiner row template; InitCloneObj hides it, so only copies made from it appear in the
  /// visible list.
  /// </summary>
  public GameObject  m_GameObject_Playerxx;
  public GameObject  m_GameObject_PlayerHeadIcon;
  /// <summary>
  /// These fields point at the template row's own children, the same objects the nested component
  /// binds. Changing them before cloning changes what every later copy starts with.
  /// </summary>
  public UISprite  m_Sprite_PlayerHead;
  public UISprite  m_Sprite_PlayerBaner;
  public UILabel  m_Label_PlayerName;
  public UILabel  m_Label_Rank;
  public UISprite  m_Sprite_RankIcon;
  public GameObject  m_GameObject_EnemyPower;
  public UILabel  m_Label_EnemyPowerNum;
  public GameObject  m_Button_Challenge;
  public GameObject  m_ChallengeSuccess;
  public GameObject  m_Button_Abandon;
  public GameObject  m_Anchor_Left;
  public GameObject  m_Anchor_Right;
  public GameObject  m_Anchor_Bottom;
  public GameObject  m_Anchor_BottomLeft;
  public GameObject  m_Anchor_BottomRight;
  public GameObject  m_GameObject_MapBG;
  /// <summary>
  /// Returns early when the component has no game object. Otherwise each path is relative to this
  /// root, and a path that no longer exists in the prefab makes FindChild return null, so the
  /// following .gameObject or GetComponent call throws before the remaining fields are set.
  /// </summary>
  public override void InitView()
  {
    if(gameObject == null)
    {
      return;
    }
    m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
    m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
    m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
    m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
    m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
    m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Close").gameObject;
    m_Label_Title = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/Title/m_Label_Title").GetComponent<UILabel>();
    m_GameObject_MyPlayer = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_MyPlayer").gameObject;
    m_GameObject_MyPlayerHeadIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_MyPlayer/m_GameObject_MyPlayerHeadIcon").gameObject;
    m_Sprite_MyPlayerHead = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_MyPlayer/m_GameObject_MyPlayerHeadIcon/m_Sprite_MyPlayerHead").GetComponent<UISprite>();
    m_Sprite_MyPlayerBaner = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_MyPlayer/m_GameObject_MyPlayerHeadIcon/m_Sprite_MyPlayerBaner").GetComponent<UISprite>();
    m_Label_MyPlayerName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_MyPlayer/m_Label_MyPlayerName").GetComponent<UILabel>();
    m_Label_MyRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_MyPlayer/m_Label_MyPlayerName/m_Label_MyRank").GetComponent<UILabel>();
    m_Sprite_MyRankIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_MyPlayer/m_Label_MyPlayerName/m_Sprite_MyRankIcon").GetComponent<UISprite>();
    m_GameObject_MyPlayerPower = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_MyPlayer/m_GameObject_MyPlayerPower").gameObject;
    m_Label_MyPlayerNum = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_MyPlayer/m_GameObject_MyPlayerPower/m_Label_MyPlayerNum").GetComponent<UILabel>();
    m_GameObject_Challenge = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge").gameObject;
    m_Panel_Challenge = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge").gameObject;
    m_ChallengePlayerPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos").gameObject;
    m_GameObject_Playerxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx").gameObject;
    m_GameObject_PlayerHeadIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx/m_GameObject_PlayerHeadIcon").gameObject;
    m_Sprite_PlayerHead = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx/m_GameObject_PlayerHeadIcon/m_Sprite_PlayerHead").GetComponent<UISprite>();
    m_Sprite_PlayerBaner = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx/m_GameObject_PlayerHeadIcon/m_Sprite_PlayerBaner").GetComponent<UISprite>();
    m_Label_PlayerName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx/m_Label_PlayerName").GetComponent<UILabel>();
    m_Label_Rank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx/m_Label_PlayerName/m_Label_Rank").GetComponent<UILabel>();
    m_Sprite_RankIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx/m_Label_PlayerName/m_Sprite_RankIcon").GetComponent<UISprite>();
    m_GameObject_EnemyPower = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx/m_GameObject_EnemyPower").gameObject;
    m_Label_EnemyPowerNum = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx/m_GameObject_EnemyPower/m_Label_EnemyPowerNum").GetComponent<UILabel>();
    m_Button_Challenge = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx/m_Button_Challenge").gameObject;
    m_ChallengeSuccess = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Challenge/m_Panel_Challenge/m_ChallengePlayerPos/m_GameObject_Playerxx/m_ChallengeSuccess").gameObject;
    m_Button_Abandon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Abandon").gameObject;
    m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
    m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
    m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
    m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
    m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;
    // The map background is looked up directly under the root, outside m_UI_Pos, so it is not one
    // of the anchors the dialog shifts for screen adaptation.
    m_GameObject_MapBG = gameObject.transform.FindChild("m_GameObject_MapBG").gameObject;
    // The row template is prepared last because InitCloneObj reads m_GameObject_Playerxx, which
    // must already be bound above.
    InitArray();
    InitCloneObj();
  }
  
  private void InitArray()
  {
    InitArray2();
  }
  
  private void InitArray2()
  {
  }
  
  /// <summary>
  /// The row component is attached to the template before it is hidden, so every Instantiate copy
  /// carries it. Unity remaps the component's child references to the copy's own children, which
  /// lets the dialog fill each copy through GetComponent.
  /// </summary>
  private void InitCloneObj()
  {
	UI_PVPRankUpGameObject_Player m_GameObject_Playerxxs = m_GameObject_Playerxx.gameObject.AddComponent<UI_PVPRankUpGameObject_Player>();
	m_GameObject_Playerxxs.InitView();
	// Hiding the template keeps it out of the visible list; the dialog switches each copy on after
	// cloning.
	m_GameObject_Playerxx.gameObject.SetActive(false);
  }
/// <summary>
/// Per-row view holder for one examiner entry, nested so the dialog refers to it as
/// UI_PVPRankUpUI.UI_PVPRankUpGameObject_Player. Its paths are relative to the row itself, so the
/// same binding works on the template and on any copy.
/// </summary>
public class UI_PVPRankUpGameObject_Player : MonoBehaviour
{
  public GameObject  m_GameObject_Playerxx;
  public GameObject  m_GameObject_PlayerHeadIcon;
  public UISprite  m_Sprite_PlayerHead;
  public UISprite  m_Sprite_PlayerBaner;
  public UILabel  m_Label_PlayerName;
  public UILabel  m_Label_Rank;
  public UISprite  m_Sprite_RankIcon;
  public GameObject  m_GameObject_EnemyPower;
  public UILabel  m_Label_EnemyPowerNum;
  public GameObject  m_Button_Challenge;
  public GameObject  m_ChallengeSuccess;
  public int m_nUserData;
  public object m_arg;
  /// <summary>
  /// Binds the row's own object and its children by path. It is called on the template, and copies
  /// get their references through cloning.
  /// </summary>
  public void InitView()
  {
    if(gameObject == null)
    {
      return;
    }
    // The row root is stored as well, so holders of this component can reach the whole row.
    m_GameObject_Playerxx = gameObject;
    m_GameObject_PlayerHeadIcon = gameObject.transform.FindChild("m_GameObject_PlayerHeadIcon").gameObject;
    m_Sprite_PlayerHead = gameObject.transform.FindChild("m_GameObject_PlayerHeadIcon/m_Sprite_PlayerHead").GetComponent<UISprite>();
    m_Sprite_PlayerBaner = gameObject.transform.FindChild("m_GameObject_PlayerHeadIcon/m_Sprite_PlayerBaner").GetComponent<UISprite>();
    m_Label_PlayerName = gameObject.transform.FindChild("m_Label_PlayerName").GetComponent<UILabel>();
    m_Label_Rank = gameObject.transform.FindChild("m_Label_PlayerName/m_Label_Rank").GetComponent<UILabel>();
    m_Sprite_RankIcon = gameObject.transform.FindChild("m_Label_PlayerName/m_Sprite_RankIcon").GetComponent<UISprite>();
    m_GameObject_EnemyPower = gameObject.transform.FindChild("m_GameObject_EnemyPower").gameObject;
    m_Label_EnemyPowerNum = gameObject.transform.FindChild("m_GameObject_EnemyPower/m_Label_EnemyPowerNum").GetComponent<UILabel>();
    // The challenge button is a direct child of the row, which the dialog relies on when it maps a
    // clicked button back to its row through transform.parent.
    m_Button_Challenge = gameObject.transform.FindChild("m_Button_Challenge").gameObject;
    m_ChallengeSuccess = gameObject.transform.FindChild("m_ChallengeSuccess").gameObject;
    InitArray();
  }
  
  private void InitArray()
  {
    InitArray2();
  }
  
  private void InitArray2()
  {
  }
}}
