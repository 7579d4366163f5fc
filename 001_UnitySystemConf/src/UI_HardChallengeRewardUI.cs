using UnityEngine;

/// <summary>
/// Holds the reward panel's bindings. Its paths start at this object with no m_uipos parent, unlike
/// the other challenge screens.
/// </summary>
public class UI_HardChallengeRewardUI: UIScriptInfo
{  
	//物品背景
	public UISprite         m_Sprite_RewardBgBlack;
	//物品背景大框
	public UISprite         m_Sprite_RewardItemBG1;
	public GameObject       m_RewardTitleEffPos;
	public GameObject       m_RewardItemPos;
	
    /// <summary>
    /// The function call to initialize the View,
    /// you should retrieve all the gameobject you need to control 
    /// from child reference here
    /// </summary>
    public override void InitView()
    {
        // For a destroyed or missing object, all four fields stay unset.
        if( this.gameObject == null  )
        {
            return;
        }     
        m_Sprite_RewardBgBlack 					= this.gameObject.transform.FindChild("m_Sprite_RewardBgBlack").GetComponent<UISprite>();
        m_Sprite_RewardItemBG1 					= this.gameObject.transform.FindChild("m_Sprite_RewardItemBG1").GetComponent<UISprite>();
        // Both positions are bound as plain GameObjects, so whatever is placed under them is
        // positioned by these transforms.
        m_RewardTitleEffPos 					= this.gameObject.transform.FindChild("m_RewardTitleEffPos").gameObject;
        m_RewardItemPos 						= this.gameObject.transform.FindChild("m_RewardItemPos").gameObject;
	}
}
