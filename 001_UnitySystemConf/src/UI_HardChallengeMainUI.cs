/*
 * Binds the hard-challenge main screen's widgets under m_uipos to fields. InitView resolves each
 * child by path from this object's transform and keeps either the GameObject or its
 * UISprite/UILabel. The hierarchy includes a title bar with its close button and a selection area
 * nested two levels deep. It also holds five portrait sprites under a shared AllModelPos node,
 * left and right switch buttons, a remaining-time label, a shop button, a curtain sprite and a
 * badge-coin counter.
 */
using UnityEngine;

public class UI_HardChallengeMainUI: UIScriptInfo
{  
	//父物体
	public GameObject       m_uipos;
	//顶部标题
	public GameObject       m_TopTitle;
	//顶部标题 关闭按钮
	public GameObject       m_Close_HardChallengeMain;
	//顶部标题 精灵
	public UISprite         m_Sprite_TopBG;
	//界面背景
	public UISprite         m_Sprite_bg;
	//界面背景
	public UISprite         m_Sprite_bgblack;
	//中部立绘 选择框区域
	public GameObject       m_FlagSelArea;
	//中部立绘 选择框界面
	public GameObject       m_SelAreaPanel;
	//中部立绘 选择框按钮
	public GameObject       m_Button_Flag;
	//立绘1
	public UISprite         m_ModelPos1;
	//立绘2
	public UISprite         m_ModelPos2;
	//立绘3
	public UISprite         m_ModelPos3;
	//立绘4
	public UISprite         m_ModelPos4;
	//立绘5
	public UISprite         m_ModelPos5;
	//切换立绘按钮 左指向
	public GameObject       m_Button_ChangeFlagLeft;
	//切换立绘按钮  右指向
	public GameObject       m_Button_ChangeFlagRight;
	//剩余时间
	public UILabel          m_Label_TimeLeftNum;
	//商店
	public GameObject       m_Button_Shop;
    //切换立绘遮罩
    public UISprite m_Sprite_MapChangeCurtain;

    /// <summary>
    /// Container for the badge-coin count label bound on the next field; that label is looked up as
    /// its child.
    /// </summary>
    public GameObject m_GameObject_BadgeCoin;
    public UILabel m_Label_BadgeCoinNum;
	
    /// <summary>
    /// The function call to initialize the View,
    /// you should retrieve all the gameobject you need to control 
    /// from child reference here
    /// </summary>
    public override void InitView()
    {
        // With no GameObject there is nothing to search, so every field is left as it was.
        if( this.gameObject == null  )
        {
            return;
        }     
        m_uipos 								= this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle 								= this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Close_HardChallengeMain 				= this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close_HardChallengeMain").gameObject;
        m_Sprite_TopBG 							= this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_Sprite_bg 							= this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
        m_Sprite_bgblack 						= this.gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
        m_FlagSelArea 							= this.gameObject.transform.FindChild("m_uipos/m_FlagSelArea").gameObject;
        m_SelAreaPanel 							= this.gameObject.transform.FindChild("m_uipos/m_FlagSelArea/m_SelAreaPanel").gameObject;
        // m_Button_Flag sits inside m_SelAreaPanel inside m_FlagSelArea; all three segments must
        // keep their names for this lookup to succeed.
        m_Button_Flag 							= this.gameObject.transform.FindChild("m_uipos/m_FlagSelArea/m_SelAreaPanel/m_Button_Flag").gameObject;
        // The five portraits share the intermediate AllModelPos node, which has no field of its
        // own. Their numbering runs 1 to 5.
        m_ModelPos1 							= this.gameObject.transform.FindChild("m_uipos/AllModelPos/m_ModelPos1").GetComponent<UISprite>();
        m_ModelPos2 							= this.gameObject.transform.FindChild("m_uipos/AllModelPos/m_ModelPos2").GetComponent<UISprite>();
        m_ModelPos3 							= this.gameObject.transform.FindChild("m_uipos/AllModelPos/m_ModelPos3").GetComponent<UISprite>();
        m_ModelPos4 							= this.gameObject.transform.FindChild("m_uipos/AllModelPos/m_ModelPos4").GetComponent<UISprite>();
        m_ModelPos5 							= this.gameObject.transform.FindChild("m_uipos/AllModelPos/m_ModelPos5").GetComponent<UISprite>();
        m_Button_ChangeFlagLeft 				= this.gameObject.transform.FindChild("m_uipos/m_Button_ChangeFlagLeft").gameObject;
        m_Button_ChangeFlagRight 				= this.gameObject.transform.FindChild("m_uipos/m_Button_ChangeFlagRight").gameObject;
        // TimeLeft here and Pnl_MapChange two lookups below are path-only nodes; only their
        // children are stored.
        m_Label_TimeLeftNum 					= this.gameObject.transform.FindChild("m_uipos/TimeLeft/m_Label_TimeLeftNum").GetComponent<UILabel>();
        m_Button_Shop 							= this.gameObject.transform.FindChild("m_uipos/m_Button_Shop").gameObject;
        m_Sprite_MapChangeCurtain 				= this.gameObject.transform.FindChild("m_uipos/Pnl_MapChange/m_Sprite_MapChangeCurtain").GetComponent<UISprite>();
        m_GameObject_BadgeCoin                  = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BadgeCoin").gameObject;
        m_Label_BadgeCoinNum                    = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BadgeCoin/m_Label_BadgeCoinNum").GetComponent<UILabel>();
        
	}
}
