/*
 * Shows a popup for the player's lord level and its attribute bonuses, built on demand from the
 * prefab pool. Creat builds the panel once and fills the name, title picture and up to four bonus
 * rows through Show and ShowAttlist. It then loads an effect, which PlayEffStart1 attaches to the
 * title sprite when the resource arrives. The class is a plain singleton, so an outside caller
 * must call Update each frame; Update keeps the confirm button unclickable for the first two
 * seconds. Close destroys the panel, so the next Creat rebuilds it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Timers;
public class LorderUp
{
	public List<GameObject> m_effect = new List<GameObject>();    
    private string strEffect = "common_ui_pvpmorehero_RewardShow";
	public static LorderUp m_LorderUp;

    public GameObject UI_PlayerLoderUp;
    public UI_PlayerLoderUpUI m_PlayerLoderUpInfo;
    public Transform m_effectpostitle;
    public GameAllEx m_GameAllEx; 
    /// <summary>
    /// Seconds since the panel was built; reset to zero in Creat and Close, and advanced by Update.
    /// </summary>
    private float m_durTime;    
    public bool bIsShow=false;
    GameObject EffectObj;
    /// <summary>
    /// Lazily creates the single shared instance with new, since the class is not a component.
    /// </summary>
    public static LorderUp Instance()
    {
        if (m_LorderUp == null)
        {
            m_LorderUp = new LorderUp();
        }

        return m_LorderUp;
    }
	  
	public void Creat()
    {       
        // Unity's bool conversion treats a destroyed object as missing, so after Close the panel
        // is rebuilt; while it exists, a repeat call skips Show and only replays the effect.
        if (!UI_PlayerLoderUp)
        {
            m_GameAllEx = GameAllEx.Instance;
            UI_PlayerLoderUp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerLoderUp, Mgr.UI.Root.gameObject);
            UI_PlayerLoderUp.SetActive(true);
            m_PlayerLoderUpInfo = UI_PlayerLoderUp.GetComponent<UI_PlayerLoderUpUI>();
			Show();
            m_durTime = 00f;
        }
        bIsShow = true;
        PlayEffect();
	  
    }
	
	
	private void ShowEffect() 
	{
		m_effect.Clear();
	}
     void PlayEffect()
    {
        // Removes any earlier effect instance before requesting a new one, so repeated Creat calls
        // do not stack effects.
        UnityEngine.Object.Destroy(EffectObj);
        EffectObj = null;

        if (EffectObj == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(strEffect, PlayEffStart1);
        }
    
    }
    /// <summary>
    /// Load callback: instantiates the effect at the title sprite, moves it in front of that sprite
    /// in render order and parents it there, so it follows the sprite and is destroyed with the
    /// panel.
    /// </summary>
    void PlayEffStart1(UnityEngine.Object effectRes)
    {
        if (null == effectRes)
        {
            ILog.Debug("Load Model " + strEffect + " failed!");
            return;
        }
        EffectObj = UnityEngine.Object.Instantiate(effectRes, m_PlayerLoderUpInfo.m_Sprite_TitlePicNext.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(EffectObj, m_PlayerLoderUpInfo.m_Sprite_TitlePicNext);
        EffectObj.transform.parent = m_PlayerLoderUpInfo.m_Sprite_TitlePicNext.transform;
    }
    public void Show()
    {
        CData_Lords_Element lordData = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
        m_PlayerLoderUpInfo.m_Label_titleNext.text = lordData.m_LordName;
        m_PlayerLoderUpInfo.m_Sprite_TitlePicNext.spriteName = lordData.m_LordNamePic;
        
        ShowAttlist();

        // Assigning onClick replaces any earlier handler rather than adding another one.
        UIEventListener.Get(m_PlayerLoderUpInfo.m_Button_Confirm).onClick = Close;        
    }

    public void Close(GameObject go)
    {               
        m_durTime = 00f;
        bIsShow = false;
        UnityEngine.Object.Destroy(UI_PlayerLoderUp);
    }
  

    /// <summary>
    /// Walks every attribute slot of the current lord level; each nonzero one fills the next of
    /// four label rows in order. Example: values 0, 5, 0, 12 put slot 1 with "+5" in row 0 and slot
    /// 3 with "+12" in row 1, and hide rows 2 and 3. A fifth nonzero slot is counted but gets no
    /// row.
    /// </summary>
    public void ShowAttlist()
    {
        ShowEffect();

        CData_Lords_Element lordData = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
        if (lordData == null)
        {
            return ; 
        }
		int attrCount= lordData.m_EnumAttr.Length;
		
		int shownAttrCount = 0;//，记录显示几条属性加成	   
        for (int i = 0; i < attrCount; i++)
        {
            if (lordData.GetEnumAttr(i)!=0)
            {
                shownAttrCount++;

                // The slot index is cast to emAttr, so the enum order must match the attribute
                // array; the enum name minus its first three characters is the key for the display
                // text.
                string strAttName = ((CData_Lords_Element.emAttr)i).ToString().Substring(3);//找出属性枚举名称            
                string strAttText = DataHelper.GetValue_ByIndex_AttributeName(strAttName).m_Name;//通过枚举名称找出属性文本内容

                string strValue = "+"+lordData.GetEnumAttr(i).ToString();

                switch (shownAttrCount)
                {
                    case 1:
                         m_PlayerLoderUpInfo.m_Label_AttText0.text =strAttText;
                         m_PlayerLoderUpInfo.m_Label_NextValue0.text = strValue;
                        break;
                    case 2:
                        m_PlayerLoderUpInfo.m_Label_AttText1.text = strAttText;
                        m_PlayerLoderUpInfo.m_Label_NextValue1.text = strValue;
                        break;
                    case 3:
                        m_PlayerLoderUpInfo.m_Label_AttText2.text = strAttText;
                        m_PlayerLoderUpInfo.m_Label_NextValue2.text = strValue;
                        break;
                    case 4:
                        m_PlayerLoderUpInfo.m_Label_AttText3.text = strAttText;
                        m_PlayerLoderUpInfo.m_Label_NextValue3.text = strValue;
                        break;

                }
            }
           
        }
        // Rows beyond the count are hidden, so text from an earlier lord level does not stay
        // visible.
        m_PlayerLoderUpInfo.m_Label_AttText0.gameObject.SetActive(shownAttrCount >= 1);
        m_PlayerLoderUpInfo.m_Label_AttText1.gameObject.SetActive(shownAttrCount >= 2);
        m_PlayerLoderUpInfo.m_Label_AttText2.gameObject.SetActive(shownAttrCount >= 3);
        m_PlayerLoderUpInfo.m_Label_AttText3.gameObject.SetActive(shownAttrCount >= 4);

        m_PlayerLoderUpInfo.m_Label_NextValue0.gameObject.SetActive(shownAttrCount >= 1);
        m_PlayerLoderUpInfo.m_Label_NextValue1.gameObject.SetActive(shownAttrCount >= 2);
        m_PlayerLoderUpInfo.m_Label_NextValue2.gameObject.SetActive(shownAttrCount >= 3);
        m_PlayerLoderUpInfo.m_Label_NextValue3.gameObject.SetActive(shownAttrCount >= 4);
    }
    public void Update()
    {        
        if (null != UI_PlayerLoderUp)
        {
            m_durTime += Time.deltaTime;
            // The collider turns on only once the summed frame time exceeds 2 seconds; at 60 fps
            // that is after 121 frames.
            m_PlayerLoderUpInfo.m_Button_Confirm.collider.enabled = m_durTime > 2f;
        }
    }

}
