/*
 * Drives the reward panel for achievement type 1. On activation it binds the claim button,
 * requests two icon effects and refreshes through AchieveLvUpUpdate. That method reads the
 * player's type-1 progress and its config entry, then sets the claimable flag, labels, icon and
 * reward text, or closes the panel when nothing is left. GetItem sends the claim when the flag is
 * set and otherwise shows a tip with the required value. PlayAchieveLvUp closes the panel, reopens
 * it after half a second and plays tweens, keeping the button disabled until the position tween
 * ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lang;
using UnitySystemConf;
using Game;
using Game.UI;
internal class CAchievementLvUp : UIBasePanel
{
	/// <summary>
	/// Set on the first adapting call; from then on, frameObjVec3 holds the panel's unadapted
	/// position.
	/// </summary>
	private bool bInitScreenAdapt = false;
	private Vector3 frameObjVec3;

    /// <summary>
    /// Assigned in the constructor, so it refers to the most recently constructed panel.
    /// </summary>
    public static CAchievementLvUp _Script;
    public GameObject m_UIView;                             // UI布局创建出来的控件.
    /// <summary>
    /// Static and set by InitView, so every instance shares the latest view component.
    /// </summary>
    public static UI_AchievementLvUpUI m_UIinfo;

    public int m_nCurItemID = 0;
    private bool m_bCanGet = false;
    /// <summary>
    /// The value the player must reach; it is shown in the tip when a claim is refused.
    /// </summary>
    private int m_CurMustLv = 0;

    private string strEffect = "common_ui_SquareButton";
    private string strEffect1 = "common_ui_SquareButton_during";
    public GameObject effObj;
    public GameObject effObj1;
    public CAchievementLvUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.PT_Main)
        : base(id, resName, impower)
    {
        _Script = this;
		bHistory = false;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }
	protected override void InitView()
	{		
		m_UIView = FrameObj;
		m_UIinfo = m_UIView.GetComponent<UI_AchievementLvUpUI>();
		
		UIEventListener.Get(m_UIinfo.m_Button_getitem).onClick = GetItem;

		SetScreenAdapt();
	}
	
	public override void SetScreenAdapt()
	{
		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		
		if (bInitScreenAdapt)
		{
			Game.ResourceManager.Instance.FilterGameObject(effObj, string.Empty);
			Game.ResourceManager.Instance.FilterGameObject(effObj1, string.Empty);
		}
		
		// No offset is applied when the adapter uses the camera field of view without a
		// full-screen layout.
		if(!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov) return;
		
		if (!bInitScreenAdapt)
		{
			bInitScreenAdapt = true;
			// Offsets always apply to this cached position, so repeated calls don't stack: with a
			// cached x of 0 and a delta of 40, every call sets x to 40.
			frameObjVec3 = frameObj.transform.localPosition;
		}
		
		float x = frameObjVec3.x + screenAdapt.m_fAdaptDeltaX;
		float y = frameObjVec3.y + screenAdapt.m_fAdaptDeltaY;
		float z = frameObjVec3.z;
		
		frameObj.transform.localPosition = new Vector3(x, y, z);
	}
	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		// ShowUI only toggles effObj if it already exists, so PlayEffStart applies m_bCanGet
		// itself when the effect is created later.
		CreatEffect();
		ShowUI();
	}
  
    public void GetItem(GameObject go)
    {
        if (m_bCanGet)
        {
            // Sends the claim with argument 1; type 1 is also the achievement type that
            // AchieveLvUpUpdate reads.
            Mgr.RPC.Remote.achieveAward(1);
        }
        else
        {      
            object[] paralist = new object[] { m_CurMustLv };
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10018, paralist);   
        }
    }

    private void CreatEffect()
    {
        // Each effect is requested only while its object is null, so later activations reuse the
        // existing objects.
        if (effObj == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(strEffect, PlayEffStart);
        }
        if (effObj1 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(strEffect1, PlayEffStart1);
        }
    }
    private void PlayEffStart(Object obj)
    {
        if (obj == null)
        {
            return;
        }
        // The effect is placed at the icon, parented to it at unit scale, and shown only if the
        // reward can be claimed.
        effObj = UnityEngine.Object.Instantiate(obj, m_UIinfo.m_Sprite_Icon.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effObj, m_UIinfo.m_Sprite_Icon);
        effObj.transform.parent = m_UIinfo.m_Sprite_Icon.transform;
        effObj.transform.localScale = Vector3.one;
        effObj.SetActive(m_bCanGet);
        
    }
    private void PlayEffStart1(Object obj)
    {
        if (obj == null)
        {
            return;
        }
        // Unlike effObj, this effect is never shown or hidden according to m_bCanGet.
        effObj1 = UnityEngine.Object.Instantiate(obj, m_UIinfo.m_Sprite_Icon.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effObj1, m_UIinfo.m_Sprite_Icon);
        effObj1.transform.parent = m_UIinfo.m_Sprite_Icon.transform;
        effObj1.transform.localScale = Vector3.one;
    }
      
    public void ShowUI()
    {       
        // The button is re-shown each time because AchieveLvUpUpdate hides it once the last entry
        // is claimed.
        m_UIinfo.m_Button_getitem.SetActive(true);     
        AchieveLvUpUpdate();
        if (effObj != null)
        {
            effObj.SetActive(m_bCanGet);
        }
	}
	
    public override void DeActive()
    {
        base.DeActive();
    }
    public void Close()
    {
        DeActive();
    }
   
    /// <summary>
    /// Hides the claim effect and disables the button while the scale, alpha and position tweens
    /// replay from their start; ShowEffect reverses both when the position tween finishes.
    /// </summary>
    private void PlayEffect()
    {
        if (effObj != null)
        {
            effObj.SetActive(false);
        }
        UIButton btn = m_UIinfo.m_Button_getitem.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = false;
        }
        TweenScale ts = m_UIinfo.m_uipos.GetComponent<TweenScale>();
        TweenAlpha ta = m_UIinfo.m_uipos.GetComponent<TweenAlpha>();
        TweenPosition tp = m_UIinfo.m_uipos.GetComponent<TweenPosition>();
        if (ts != null && ta != null && tp != null)
        {           
            ts.ResetToBeginning();
            ts.PlayForward();
            ta.ResetToBeginning();
            ta.PlayForward();
            tp.ResetToBeginning();
            tp.PlayForward();
            tp.SetOnFinished(ShowEffect);
        }
    }
    private void ShowEffect()
    {
        if (effObj != null)
        {
            effObj.SetActive(m_bCanGet);
        }
        UIButton btn = m_UIinfo.m_Button_getitem.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = true;
        }
    }
    public void PlayAchieveLvUp()
    {
        Close();       
        // The panel is closed first; the coroutine runs on Mgr.Instance, reactivates the panel
        // after 0.5 s and plays the tweens.
        Mgr.Instance.StartCoroutine(PlayAchievementLvUp());
    }
    public IEnumerator PlayAchievementLvUp()
    {
        yield return new WaitForSeconds(0.5f);
        this.Active(null);        
        PlayEffect();
        AchieveLvUpUpdate();
    }
    /// <summary>
    /// Returns false in three cases: there is no config entry at ucIndex + 1, the last entry is
    /// already received, or that entry's value exceeds the MaxLordLevel parameter. The view is not
    /// touched.
    /// </summary>
    public bool IsShowUI()
    {
        bool blsshow = true;
        int type = 1;
        AchievementFrame.ClientSetAchieveData(type);
        UnitySystemConf.SystemData.AchievesInfo achieveInfo = UnitySystemConf.SystemData.achievesInfo[type - 1];
        Dictionary<int, CData_Achievement_Element> dict = CData_Achievement.GetInstance().GetValue_ByType(type);
        // Entries are keyed from 1, so the current entry is at ucIndex + 1. With 10 entries and
        // ucIndex 9 the lookup uses key 10, and if that entry is received, 10 >= 10 hides the
        // panel.
        if (dict.Count < achieveInfo.ucIndex + 1)
        {
            blsshow = false;
            return blsshow;
        }   
        CData_Achievement_Element element = dict[(int)achieveInfo.ucIndex + 1];
        int maxIndex = dict.Count;
        if (achieveInfo.ucIsReceive == 1)
        {
            if (achieveInfo.ucIndex + 1 >= maxIndex)
            {
                blsshow = false;
            }  
        }
        CData_ParameterConfig_Element maxlordlevel = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxLordLevel");
        if (element.m_Value > int.Parse(maxlordlevel.m_Value))
        {
            blsshow = false;
        }
        return blsshow;
    }
	
	public void AchieveLvUpUpdate()
    {
		int type = 1;
        AchievementFrame.ClientSetAchieveData(type);
        UnitySystemConf.SystemData.AchievesInfo achieveInfo = UnitySystemConf.SystemData.achievesInfo[type - 1];
        Dictionary<int, CData_Achievement_Element> dict = CData_Achievement.GetInstance().GetValue_ByType(type);
        if (dict.Count < achieveInfo.ucIndex + 1)
        {
			return;
        }
		
        CData_Achievement_Element element = dict[(int)achieveInfo.ucIndex + 1];
        CData_ParameterConfig_Element maxlordlevel = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxLordLevel");
        if (element.m_Value > int.Parse(maxlordlevel.m_Value))
        { 
            //到达等级上限，不显示并关闭。
            CAchievementLvUp _script = Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP);
            _script.Close();
            return;            
        }
        int maxIndex = dict.Count;        
        // When the entry is received but is not the last, the flag and labels keep their previous
        // values.
        if (achieveInfo.ucIsReceive == 1)
        {
            if (achieveInfo.ucIndex + 1 >= maxIndex)
            {
                m_UIinfo.m_Button_getitem.SetActive(false);
                //领取完所有成就则关闭面板
                CAchievementLvUp _script = Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP);
                _script.Close();
            }
        }
        else
        {
            bool bFull = false;
            // An entry becomes claimable once the tracked number reaches its value: 29 against 30
            // is not claimable, 30 is.
            if (achieveInfo.uiNowNum >= element.m_Value)
            {
                bFull = true;
            }
            m_CurMustLv = element.m_Value;          
            m_bCanGet = bFull;
            if (!bFull)
            {
                CData_AttributeName_Element mCNameValue_Script = DataHelper.GetValue_ByIndex_AttributeName("AchievementLvUp1");
                if (mCNameValue_Script.GetError() != true)
                {
                    // The %d placeholder in the configured text is replaced with the required
                    // value, and both tip labels get the same text.
                    string text = mCNameValue_Script.m_Name.Replace("%d", element.m_Value.ToString());
                    m_UIinfo.m_Label_getitemtip1.text = text;
                    m_UIinfo.m_Label_getitemtip2.text = text;
                }
            }
            m_UIinfo.m_Label_getitem1.gameObject.SetActive(bFull);
            m_UIinfo.m_Label_getitemtip1.gameObject.SetActive(!bFull);
        }
        
        // The icon shows the entry's picture item, with a quality frame taken from the item's
        // quality; item type 5 gets no frame.
        int itemid = element.m_AchievePic;
        m_nCurItemID = itemid;
        CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(itemid);      
        // If the item's atlas name is not loaded, the sprite keeps its current atlas.
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(item.m_atlas))
        {
            m_UIinfo.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[item.m_atlas];
        }    
        m_UIinfo.m_Sprite_Icon.spriteName = item.m_Icon;
        m_UIinfo.m_Sprite_Iconqualiity.spriteName = "iconquality_" + item.m_Quality;
        if (item.m_Type == 5)
        {
            m_UIinfo.m_Sprite_Iconqualiity.spriteName = string.Empty; 
        }
        UIEventListener.Get(m_UIinfo.m_Sprite_Icon.gameObject).onPress = IconPress;
        string strWord = string.Empty;
        int itemID = 0;
        // The reward shown is the item if one is set, otherwise diamonds as ID 50; with neither,
        // ID 0 is looked up.
        if (element.m_RewardItem != 0)
        {
            itemID = element.m_RewardItem;
        }
        else if (element.m_RewardDiamond != 0)
        {
            //钻石id设为50
            itemID = 50;
        }
        CData_Item_Element mItemData = CData_Item.GetInstance().GetValue_ByItemID(itemID);
        if (mItemData.GetError() != true)
        {
            //钱
            if (CTools.Instance().GetGetMoney(itemID) != EGetMoneyType.EGET_MONEY_NONE)
            {
                if(itemID == 50)
                {
                    strWord = string.Format("{0}{1}", element.m_RewardDiamond, mItemData.m_ItemName);
                }
                else
                {
                    strWord = NumText(element.m_RewardItemNum) + " " + mItemData.m_ItemName;
                }
                m_UIinfo.m_Label_Iconnums.gameObject.SetActive(false);
            }
            else
            {
                strWord = mItemData.m_ItemName;
                m_UIinfo.m_Label_Iconnums.gameObject.SetActive(true);
                m_UIinfo.m_Label_Iconnums.text = "×" + element.m_RewardItemNum;
            }
        }
        m_UIinfo.m_Label_Iconname.text = strWord;        
    }
    /// <summary>
    /// Shortens counts. Below 10000 they stay as is (9999). Below a million they show in thousands
    /// (12500 → 12.50K, 20000 → 20K), and otherwise in millions (2500000 → 2.50M). Negative numbers
    /// give an empty string.
    /// </summary>
    private string NumText(int num)
    {
        string result = string.Empty;
        int num1 = 1000;
        int num2 = 1000 * 1000;
        if (num >= 0)
        {
            if (num < num1 * 10)
            {
                result = num.ToString();
            }
            else if (num < num2)
            {
                result = (num % num1 == 0 ? (num / num1).ToString() : ((float)num / num1).ToString("0.00")) + "K";
            }
            else
            {
                result = (num % num2 == 0 ? (num / num2).ToString() : ((float)num / num2).ToString("0.00")) + "M";
            }
        }

        return result;
    }
    public void IconPress(GameObject go, bool bIsPress)
    {
        // Pressing shows the item tip at the gift-tip anchor; releasing, or pressing with no item
        // set, closes it.
        if (bIsPress && m_nCurItemID != 0)
        {
            ShowTip.Instance.Start(m_nCurItemID, DescTipType.Item, m_UIinfo.m_GameObject_GiftTipsPos.transform);   
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
}
