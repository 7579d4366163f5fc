/*
 * Binds the challenge result screen's widgets to fields by walking paths under m_uipos from this
 * object's transform. It keeps separate win and lose background nodes, each with its own light
 * sprite. Three goal rows share one layout: a goal label, a mark sprite under it holding a tick
 * sprite and a count label, and an unfinished mark beside the mark sprite. It also binds the
 * battle-data, next and return buttons, a wing effect node, the item group, the reward-got panel
 * and a hero position node.
 */
using UnityEngine;

/// <summary>
/// Overrides UIScriptInfo.InitView; each public field stays unset by this class until that method
/// runs on a non-null GameObject.
/// </summary>
public class UI_HardChallengeWinUI: UIScriptInfo
{  
	//父物体
	public GameObject       m_uipos;
	//战斗数据
	public GameObject       m_Button_BattleData;
	//下一个
	public GameObject       m_ButtoneNext;
	//胜利界面
	public GameObject       m_BattleWinBG;
	//胜利界面光
	public UISprite         m_Sprite_WinlightBG;
	//胜利界面字
	public UILabel          m_Label_VictoryTitle1;
	//失败界面
	public GameObject       m_BattleLoseBG;
	//失败界面光
	public UISprite         m_Sprite_lightBG;
	//目标
	public GameObject       m_ChallengeCon;
	//目标1
	public UILabel          m_Label_ChallengeCon1;
	//目标1星星底图
	public UISprite         m_Sprite_ConMark1;
	//目标1星星
	public UISprite         m_Sprite_ConGou1;
	//目标1数量
	public UILabel          m_Label_ConMark1;
	//目标1失败红色图
	public UISprite         m_Sprite_ConUnFinishMark1;
	//目标2
	public UILabel          m_Label_ChallengeCon2;
	//目标2星星底图
	public UISprite         m_Sprite_ConMark2;
	//目标2星星
	public UISprite         m_Sprite_ConGou2;
	//目标2数量
	public UILabel          m_Label_ConMark2;
	//目标2失败红色图
	public UISprite         m_Sprite_ConUnFinishMark2;
	//目标3
	public UILabel          m_Label_ChallengeCon3;
	//目标3星星底图
	public UISprite         m_Sprite_ConMark3;
	//目标3星星
	public UISprite         m_Sprite_ConGou3;
	//目标3数量
	public UILabel          m_Label_ConMark3;
	//目标3失败红色图
	public UISprite         m_Sprite_ConUnFinishMark3;
	//翅膀特效
	public GameObject       m_Eff_VictoryWing;
	//物品群
	public GameObject       m_ItemGroup;
	//已获得
	public GameObject       m_RewardGot;
	//已获得内容
	public UISprite         m_Sprite_RewardGot;
	//已获得黑色背景
	public UISprite         m_Sprite_RewardBlack;
	//结算英雄位置
	public GameObject       m_HeroPos;
	//返回
	public GameObject       m_Button_GoBackCityMain;
	
    /// <summary>
    /// The function call to initialize the View,
    /// you should retrieve all the gameobject you need to control 
    /// from child reference here
    /// </summary>
    public override void InitView()
    {
        // With no GameObject there is nothing to search, so the method returns before any lookup.
        if( this.gameObject == null  )
        {
            return;
        }     
        // Every later path starts with m_uipos, so if that node is renamed, the first lookup after
        // it throws and no other field is set.
        m_uipos 								= this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Button_BattleData 					= this.gameObject.transform.FindChild("m_uipos/m_Button_BattleData").gameObject;
        // Lookup is by exact name, so the child must be named m_ButtoneNext as written here.
        m_ButtoneNext 							= this.gameObject.transform.FindChild("m_uipos/m_ButtoneNext").gameObject;
        // Win and lose backgrounds are siblings, each with its own light sprite, so either can be
        // shown without touching the other's children.
        m_BattleWinBG 							= this.gameObject.transform.FindChild("m_uipos/m_BattleWinBG").gameObject;
        m_Sprite_WinlightBG 					= this.gameObject.transform.FindChild("m_uipos/m_BattleWinBG/m_Sprite_WinlightBG").GetComponent<UISprite>();
        m_Label_VictoryTitle1 					= this.gameObject.transform.FindChild("m_uipos/m_BattleWinBG/m_Label_VictoryTitle1").GetComponent<UILabel>();
        m_BattleLoseBG 							= this.gameObject.transform.FindChild("m_uipos/m_BattleLoseBG").gameObject;
        m_Sprite_lightBG 						= this.gameObject.transform.FindChild("m_uipos/m_BattleLoseBG/m_Sprite_lightBG").GetComponent<UISprite>();
        m_ChallengeCon 							= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon").gameObject;
        // Goal row 1 has the label as the row's root. Its mark sprite, tick, count and unfinished
        // mark all sit below it and hide with it.
        m_Label_ChallengeCon1 					= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1").GetComponent<UILabel>();
        m_Sprite_ConMark1 						= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConMark1").GetComponent<UISprite>();
        // The tick and the count label are children of the mark sprite. That puts them one level
        // deeper than the unfinished mark, which hangs directly off the goal label.
        m_Sprite_ConGou1 						= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConMark1/m_Sprite_ConGou1").GetComponent<UISprite>();
        m_Label_ConMark1 						= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConMark1/m_Label_ConMark1").GetComponent<UILabel>();
        m_Sprite_ConUnFinishMark1 				= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon1/m_Sprite_ConUnFinishMark1").GetComponent<UISprite>();
        // Rows 2 and 3 repeat row 1's paths with only the digit changed; each row needs the same
        // five lookups.
        m_Label_ChallengeCon2 					= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2").GetComponent<UILabel>();
        m_Sprite_ConMark2 						= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConMark2").GetComponent<UISprite>();
        m_Sprite_ConGou2 						= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConMark2/m_Sprite_ConGou2").GetComponent<UISprite>();
        m_Label_ConMark2 						= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConMark2/m_Label_ConMark2").GetComponent<UILabel>();
        m_Sprite_ConUnFinishMark2 				= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon2/m_Sprite_ConUnFinishMark2").GetComponent<UISprite>();
        m_Label_ChallengeCon3 					= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3").GetComponent<UILabel>();
        m_Sprite_ConMark3 						= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConMark3").GetComponent<UISprite>();
        m_Sprite_ConGou3 						= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConMark3/m_Sprite_ConGou3").GetComponent<UISprite>();
        m_Label_ConMark3 						= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConMark3/m_Label_ConMark3").GetComponent<UILabel>();
        m_Sprite_ConUnFinishMark3 				= this.gameObject.transform.FindChild("m_uipos/m_ChallengeCon/m_Label_ChallengeCon3/m_Sprite_ConUnFinishMark3").GetComponent<UISprite>();
        // Only the GameObject of this effect node is kept; no component is fetched from it.
        m_Eff_VictoryWing 						= this.gameObject.transform.FindChild("m_uipos/m_Eff_VictoryWing").gameObject;
        m_ItemGroup 							= this.gameObject.transform.FindChild("m_uipos/m_ItemGroup").gameObject;
        // The reward-got node's sprite and black backdrop are its children, so their paths extend
        // its path.
        m_RewardGot 							= this.gameObject.transform.FindChild("m_uipos/m_RewardGot").gameObject;
        m_Sprite_RewardGot 						= this.gameObject.transform.FindChild("m_uipos/m_RewardGot/m_Sprite_RewardGot").GetComponent<UISprite>();
        m_Sprite_RewardBlack 					= this.gameObject.transform.FindChild("m_uipos/m_RewardGot/m_Sprite_RewardBlack").GetComponent<UISprite>();
        m_HeroPos 								= this.gameObject.transform.FindChild("m_uipos/m_HeroPos").gameObject;
        m_Button_GoBackCityMain 				= this.gameObject.transform.FindChild("m_uipos/m_Button_GoBackCityMain").gameObject;
	}
}
