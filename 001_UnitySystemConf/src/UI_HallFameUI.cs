/*
 * Binds the hall-of-fame praise screen's NGUI widgets to fields. InitView walks the prefab
 * hierarchy under this object's transform by slash-separated paths. For each path it keeps either
 * the GameObject or its UISprite/UILabel component. Everything hangs under the m_uipos node: a
 * title bar, the player's own name block, five praise slots each with a nested model position, a
 * text and voice input panel, and the praise counters. The fields are filled by InitView, so code
 * that reads them depends on it having run.
 */
using UnityEngine;

/// <summary>
/// Overrides UIScriptInfo.InitView. Every public field below is a reference into the prefab found
/// by name, not data computed here.
/// </summary>
public class UI_HallFameUI: UIScriptInfo
{  
	//父物体
	public GameObject       m_uipos;
	//顶部标题
	public GameObject       m_TopTitle;
	//顶部标题 关闭按钮
	public GameObject       m_CloseButton;
	//顶部标题 精灵
	public UISprite         m_Sprite_topbg;
	//顶部标题 文字
	public UILabel          m_Label_Title;
	//排名按钮
	public GameObject       m_Button_Rank;
	//自己的名字背景
	public GameObject       m_GameObject_Player;
	//自己的名字
	public UILabel          m_Label_PlayerName;
	//自己的军团
	public UILabel          m_Label_UnionName;
	//称赞预制体 第1名
	public GameObject       m_GameObject_Player0;
	//称赞模型位置 第1名
	public GameObject       m_GameObject_ModPos0;
	//称赞预制体 第2名
	public GameObject       m_GameObject_Player1;
	//称赞模型位置 第2名
	public GameObject       m_GameObject_ModPos1;
	//称赞预制体 第3名
	public GameObject       m_GameObject_Player2;
	//称赞模型位置 第3名
	public GameObject       m_GameObject_ModPos2;
	//称赞预制体 第4名
	public GameObject       m_GameObject_Player3;
	//称赞模型位置 第4名
	public GameObject       m_GameObject_ModPos3;
	//称赞预制体 第5名
	public GameObject       m_GameObject_Player4;
	//称赞模型位置 第5名
	public GameObject       m_GameObject_ModPos4;
	//选中图片边框
	public UISprite         m_Sprite_Bg;
	//输入框背景
	public GameObject       m_GameObject_InputWord;
	//输入框精灵背景
	public UISprite         m_Sprite_InputWord;
	//输入文字
	public UILabel          m_Label_InputWord;
	//确认按钮
	public GameObject       m_Button_Confirm;
	//确认按钮精灵
	public UISprite         m_Background_Confirm;
	//确认按钮文字
	public UILabel          m_Label_Confirm;
	//语音输入按钮
	public GameObject       m_Button_VoiceInput;
	//语音输入界面
	public GameObject       m_GameObject_Recording;
	//文字输入按钮
	public GameObject       m_Button_WordInput;
	//语音输入按钮
	public GameObject       m_Button_InputVoice;	
	//播放录制的语音按钮
	public GameObject       m_Button_PlayVoice;
	
	//新增控件
	public UILabel          m_Label_TotalPraiseTime;
	/// <summary>
	/// Sits beside the total-count label under the same GameObject__PraiseTime node; per its lookup
	/// note it shows the praises still left.
	/// </summary>
	public UILabel          m_Label_LastPraiseTime;
	/// <summary>
	/// A second full-panel sprite looked up directly under m_uipos, distinct from the m_Sprite_Bg
	/// selection frame.
	/// </summary>
	public UISprite         m_Sprite_Bg_black;
	/// <summary>
	/// Bound as a plain GameObject with no component lookup, so any component on this node must be
	/// fetched separately by the code that uses it.
	/// </summary>
	public GameObject       m_GameObject_NoInListxx;
	


	
	
    /// <summary>
    /// The function call to initialize the View,
    /// you should retrieve all the gameobject you need to control 
    /// from child reference here
    /// </summary>
    public override void InitView()
    {
        // If there is no GameObject there is nothing to search, so the method returns before any
        // lookup and leaves every field as it was.
        if( this.gameObject == null  )
        {
            return;
        }     
        // Each lookup resolves a slash-separated path from this object's transform, one child name
        // per segment. For example, 'm_uipos/m_TopTitle/m_CloseButton' finds m_uipos, then its
        // child m_TopTitle, then that node's child m_CloseButton. FindChild returns null for a
        // missing name, and the following .gameObject or GetComponent then throws. A renamed node
        // therefore stops the method and leaves all later fields unset.
        m_uipos 								= this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle 								= this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_CloseButton 							= this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
        // GetComponent returns the UISprite on the found node. If the node exists but carries no
        // UISprite, the field becomes null and no error is raised here.
        m_Sprite_topbg 							= this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
        m_Label_Title 							= this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
        m_Button_Rank 							= this.gameObject.transform.FindChild("m_uipos/m_Button_Rank").gameObject;
        // Parent of the player name and union labels, so hiding this node hides both labels with
        // it.
        m_GameObject_Player 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player").gameObject;
        m_Label_PlayerName 						= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player/m_Label_PlayerName").GetComponent<UILabel>();
        m_Label_UnionName 						= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player/m_Label_UnionName").GetComponent<UILabel>();
        // Slots 0 to 4 repeat one pattern: a slot node directly under m_uipos, and its ModPos
        // child found by extending the same path. The digit in the names is the only thing pairing
        // a slot with its model position field.
        m_GameObject_Player0 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player0").gameObject;
        m_GameObject_ModPos0 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player0/m_GameObject_ModPos0").gameObject;
        m_GameObject_Player1 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player1").gameObject;
        m_GameObject_ModPos1 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player1/m_GameObject_ModPos1").gameObject;
        m_GameObject_Player2 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player2").gameObject;
        m_GameObject_ModPos2 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player2/m_GameObject_ModPos2").gameObject;
        m_GameObject_Player3 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player3").gameObject;
        m_GameObject_ModPos3 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player3/m_GameObject_ModPos3").gameObject;
        m_GameObject_Player4 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player4").gameObject;
        m_GameObject_ModPos4 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_Player4/m_GameObject_ModPos4").gameObject;
        // Looked up under m_uipos rather than under any slot, so it is one shared frame, not one
        // per slot.
        m_Sprite_Bg 							= this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>();
        m_GameObject_InputWord 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord").gameObject;
        m_Sprite_InputWord 						= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Sprite_InputWord").GetComponent<UISprite>();
        m_Label_InputWord 						= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Label_InputWord").GetComponent<UILabel>();
        // The confirm button's sprite and label sit under the button itself, so their paths extend
        // the button's path.
        m_Button_Confirm 						= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_Confirm").gameObject;
        m_Background_Confirm 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
        m_Label_Confirm 						= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
        // m_Button_VoiceInput and m_Button_InputVoice carry the same note but resolve to different
        // child names under the input panel. Keep each field paired with its own path.
        m_Button_VoiceInput 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_VoiceInput").gameObject;
        m_GameObject_Recording 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_GameObject_Recording").gameObject;
        m_Button_WordInput 						= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_WordInput").gameObject;
        m_Button_InputVoice 					= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_InputVoice").gameObject;
        m_Button_PlayVoice 						= this.gameObject.transform.FindChild("m_uipos/m_GameObject_InputWord/m_Button_PlayVoice").gameObject;

        // GameObject__PraiseTime is only a path segment with no field of its own. Both counter
        // labels depend on that node keeping its exact name.
        m_Label_TotalPraiseTime                 = this.gameObject.transform.FindChild("m_uipos/GameObject__PraiseTime/m_Label_TotalPraiseTime").GetComponent<UILabel>(); //称赞的当天累计总次数
        m_Label_LastPraiseTime                  = this.gameObject.transform.FindChild("m_uipos/GameObject__PraiseTime/m_Label_LastPraiseTime").GetComponent<UILabel>();   //还能称赞的次数，

        m_Sprite_Bg_black 						= this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg_black").GetComponent<UISprite>();   
        m_GameObject_NoInListxx                 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_NoInListxx").gameObject;         //当前未上榜  仙女xx先生
	}
}
