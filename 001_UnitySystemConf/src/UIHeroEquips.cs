/*
 * Drives the five-slot equipment page of the hero detail screen, showing for one hero which items
 * are worn, which can be worn, composed or fetched, and each slot's intensify level. Activation
 * stores the hero index, then Init builds the view once with Creat and Initialization and fills it
 * with Show. Show reads the hero record from UnitySystemConf.SystemData and the item, compose and
 * parameter tables, and leaves per-slot state in equipHaveType, canWear, curEquipNum and
 * _comMoney. The click handlers, the one-key panel and the stage-up button read that state. Wear
 * events patch one slot and then call RefreshShow to rebuild it all from data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

class UIHeroEquips : UIBasePanel
{
    /// <summary>
    /// Last instance built by the constructor; Instance() creates one only while this is null.
    /// </summary>
    static UIHeroEquips _Script;
    public UI_HeroEquipsUI m_UIInfo;
    public GameObject m_UIView;
    public UIHeroEquipsEffect m_UIHeroEquipsEffect;
    public GameObject[] m_Buttons;
    public UILabel[] m_intensifyLvs;
    public UISprite[] m_equipNotHaveIcons; 
    public UISprite[] m_equipIntensifyLV;
    public UISprite[] m_equipIntensifyLVBG;
    public UISlider[] m_UISliderEquipIntensify; 
    public UISprite[] m_equipState;
    public UILabel[] m_equipStateText;
    public UISprite[] m_equipType;
    public UILabel[] m_needLv;
    public UISprite[] m_equipIcons;
    public UISprite[] m_equipFrames;
    public GameObject[] m_ButtonsIntensify; 

    public GameAllEx m_GameAllEx;
    public UIMainCity m_UIMainCity;

    /// <summary>
    /// Index into SystemData.m_heroInfos for the shown hero, not the table hero ID, which Show
    /// reads from that record's m_heroID.
    /// </summary>
    public int m_HeroId = 0;
    CData_Skill_Element temp_info;
    public GameObject m_Effect_WearEquip;
    public GameObject m_effect_canUp;
    /// <summary>
    /// Working copy of the hero's worn-slot mask; Show consumes it while walking the slots, so it
    /// does not hold the mask after Show returns.
    /// </summary>
    int m_equips;
    public CData_Item_Element[] m_heroEquips = new CData_Item_Element[5];
    public CData_HeroEquip_Element m_HeroEquipCSV;
    /// <summary>
    /// Per-slot state set by Show: ONE in bag and wearable, TWO in bag but hero level too low,
    /// THREE composable, FOUR worn, FIVE not owned but listed in the compose table, SIX anything
    /// else.
    /// </summary>
    public int[] equipHaveType = new int[5];
    public int m_heroStage;
    /// <summary>
    /// Count of worn slots; ShowCanUpEffect offers stage-up only when it equals FIVE.
    /// </summary>
    int curEquipNum = 0;
    public bool[] canWear;
    /// <summary>
    /// int.MaxValue means no cost found yet, int.MinValue means the one-key action needs no extra
    /// money, and any other value is the compose cost that the player cannot yet afford.
    /// </summary>
    int _comMoney;

    /// <summary>
    /// Guards the one-time capture of base positions so later adapt calls offset from the originals
    /// instead of piling up.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_Label_TitleVec3 = new Vector3();
    Vector3 m_UI_posVec3 = new Vector3();

    /// <summary>
    /// Slot whose icon the wear effect attaches to once its prefab finishes loading; the callback
    /// reads it at that time.
    /// </summary>
    private int _WearEquipEffectIndex = 0;
    private string _WearEquipEffectName = "common_jm_zb";
    private string _CanUpEffectName = "common_ui_button_starup";

    /// <summary>
    /// Divisor for the intensify slider, so a stored level of 30 fills the bar to 0.5.
    /// </summary>
    int m_IntensifyMaxValue = 60;

    public UIHeroEquips(FrameID  id,Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):base(id, resName, impower)
    {
        // Every construction replaces the static instance, so Instance() returns the newest panel.
        _Script = this;
        bHistory = false;
    }
	
    public override  void Active(object arg)
    {
        // The argument must be a boxed int hero index, or the cast throws; it is stored before
        // base activation so ActiveComplete can use it.
        m_HeroId = (int)arg;
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Clears any item the sweep panel was tracking before Show runs, since ShowEquip sets a
        // new one on slot clicks.
        Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO).ClearNeedItemInfo();
        Init(m_HeroId);
    }
    public static UIHeroEquips Instance()
    {
        if (_Script == null)
            _Script = new UIHeroEquips(FrameID.FRAME_HEROEQUIPS, Enum_PrefabName.UI_CityMain);     

        return _Script;
    }
    //调用入口
    public void Init(int heroId)
    {
        // Creat must run first because Show indexes the UI arrays that Initialization builds.
        Creat();

        Show(heroId);
    }

    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
            return;

        ScreenAdapt _ScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // With camera-FOV adaptation and no full-screen mode, positions stay as authored.
        if (!_ScreenAdapt.m_bUseFullScreen && _ScreenAdapt.m_bUseCameraFov)
            return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_Label_TitleVec3 = m_UIInfo.m_Label_Title.transform.localPosition;
            m_UI_posVec3 = m_UIInfo.m_UI_pos.transform.localPosition;
        }

        float newX = m_Label_TitleVec3.x;
        // Title moves only vertically and the content root only horizontally, each by the
        // adapter's delta from the cached base.
        float newY = m_Label_TitleVec3.y + _ScreenAdapt.m_fAdaptDeltaY;
        float newZ = m_Label_TitleVec3.z;

        m_UIInfo.m_Label_Title.transform.localPosition = new Vector3(newX, newY, newZ);


        newX = m_UI_posVec3.x + _ScreenAdapt.m_fAdaptDeltaX;
        newY = m_UI_posVec3.y;
        newZ = m_UI_posVec3.z;

        m_UIInfo.m_UI_pos.transform.localPosition = new Vector3(newX, newY, newZ);
    }
    //初始化
    public void Creat()
    {
        // Runs only while no view is attached, so later Init calls just refresh the contents.
        if (!m_UIView)
        {            
            m_UIView = FrameObj;

            var _uiHeroDetailInfo = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);

            // The page lives inside the hero detail panel and is registered as its first info page
            // so that panel can switch to it.
            m_UIView.transform.parent = _uiHeroDetailInfo.m_UIView.transform;

            Initialization();
            _uiHeroDetailInfo.m_infoPage[0] = m_UIView;

            SetScreenAdapt();
        }
    }

    public void ClosedView()
    {
        if (m_UIView)
        {
            DeActive();
        }
    }
    public void RefreshShow()
    {
        Show(m_HeroId);
    }
    //显示
    void Show(int heroId)
	{
        m_HeroId = heroId;
        // Start from "no cost found"; the slot loop may set a cost or int.MinValue.
        _comMoney = int.MaxValue;

        m_equips = UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroEquips;
        m_heroStage = UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroStage;

        // Equipment requirements depend on both the hero's table ID and its current stage, so a
        // stage-up yields a different set of five item IDs.
        m_HeroEquipCSV = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroID, m_heroStage);

        int[] temEquipIds = new int[5] { m_HeroEquipCSV.m_EquipID1, m_HeroEquipCSV.m_EquipID2, m_HeroEquipCSV.m_EquipID3, m_HeroEquipCSV.m_EquipID4, m_HeroEquipCSV.m_EquipID5 };

        curEquipNum = 0;

        // Each pass handles one slot: intensify display, item lookup, wear state, then
        // RefreshIntensify.
        for (int i = 0; i < m_intensifyLvs.Length; i++)
        {
            // Only the value modulo ONE_HUNDRED counts as the level here.
            int intensifyLv = UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroEquipIntensify[i] % NumberConstants.ONE_HUNDRED;
            m_intensifyLvs[i].text = intensifyLv.ToString() + "/60";

            // Other levels pick a sprite by fifths, e.g. level 12 gives 12/5+1 = 3 and
            // "heromain0013"; RefreshIntensify later overwrites this name.
            if (intensifyLv == NumberConstants.THIRTY)
            {
                m_equipIntensifyLV[i].spriteName = "heromain0016";
            }
            else
            {
                m_equipIntensifyLV[i].spriteName = "heromain001" + ((intensifyLv / 5) + 1);
            }

            // A non-zero level always enables intensify; at zero, the table row for slot type i+1
            // and level 0 decides from its stage and hero-level minimums.
            if (0 != intensifyLv)
            {
                m_equipIntensifyLV[i].enabled = true;
                m_ButtonsIntensify[i].GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                CData_EquipIntensify_Element _nextcsv = CData_EquipIntensify.GetInstance().GetValue_ByTypeAndIntenLv(i + 1, 0);

                if (m_heroStage >= _nextcsv.m_Needstage && UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroLevel >= _nextcsv.m_Needlv)
                {
                    m_equipIntensifyLV[i].enabled = true;
                    m_ButtonsIntensify[i].GetComponent<UIButton>().isEnabled = true;
                }
                else
                {
                    m_equipIntensifyLV[i].enabled = false;
                    m_ButtonsIntensify[i].GetComponent<UIButton>().isEnabled = false;
                }
            }

            m_heroEquips[i] = CData_Item.GetInstance().GetValue_ByItemID(temEquipIds[i]);

            // The required-level label is hidden by default and shown again only in the
            // level-too-low branches.
            if (m_needLv[i].gameObject.activeSelf)
                m_needLv[i].gameObject.SetActive(false);

            string atlastitle = m_heroEquips[i].m_Icon;
            // If the item's atlas is not loaded, only the sprite name changes and the icons keep
            // their current atlas.
            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(m_heroEquips[i].m_atlas))
            {
                UIAtlas iconAtlas = Mgr.UI.CommAtlas.m_IconAtlas[m_heroEquips[i].m_atlas];
                m_equipIcons[i].atlas = iconAtlas;
                m_equipNotHaveIcons[i].atlas = iconAtlas;
            }

            m_equipIcons[i].spriteName = atlastitle;
            m_equipNotHaveIcons[i].spriteName = atlastitle;
            m_equipNotHaveIcons[i].color = Color.black;
            m_equipFrames[i].color = Color.black;

            m_equipFrames[i].spriteName = "iconquality_" + m_heroEquips[i].m_Quality;

            string atkindex = string.Empty;

            // The current lowest part of the mask, read through NumberConstants, tells whether
            // slot i is worn; this branch handles unworn slots.
            if (m_equips % NumberConstants.TWO != NumberConstants.ONE)
            {
                m_equipState[i].enabled = true;
                TweenScale tweenScale = m_equipState[i].GetComponent<TweenScale>();

                // Owning the item itself takes priority over being able to compose it.
                if (UnitySystemConf.SystemData.m_BagData.ContainsKey(m_heroEquips[i].m_ItemID))//有装备
                {
                    if (UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroLevel >= m_heroEquips[i].m_ItemLevel)//可装备
                    {
                        equipHaveType[i] = NumberConstants.ONE;
                        m_equipState[i].spriteName = "heromain0021";
                        atkindex = "InterTextCanEquip";
                        tweenScale.enabled = true;
                        canWear[i] = true;

                        // Any slot wearable straight from the bag means the one-key action needs
                        // no money check.
                        _comMoney = int.MinValue;
                    }
                    else
                    {
                        equipHaveType[i] = NumberConstants.TWO;
                        m_equipState[i].spriteName = "heromain0023";
                        m_needLv[i].text = m_heroEquips[i].m_ItemLevel.ToString();
                        if (!m_needLv[i].gameObject.activeSelf)
                            m_needLv[i].gameObject.SetActive(true);
                        tweenScale.enabled = false;
                        canWear[i] = false;
                    }
                }
                else if (UIItemCompound.ShowCanCompose(m_heroEquips[i].m_ItemID, UnitySystemConf.SystemData.m_BagData))//可以合成
                {
                    if (UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroLevel >= m_heroEquips[i].m_ItemLevel)//可装备
                    {
                        m_equipState[i].spriteName = "heromain0022";
                        atkindex = "InterTextCanCompose";
                        tweenScale.enabled = true;

                        canWear[i] = true;
                    }
                    else
                    {
                        m_equipState[i].spriteName = "heromain0023";
                        m_needLv[i].text = m_heroEquips[i].m_ItemLevel.ToString();
                        if (!m_needLv[i].gameObject.activeSelf)
                            m_needLv[i].gameObject.SetActive(true);
                        tweenScale.enabled = false;
                        canWear[i] = false;
                    }

                    equipHaveType[i] = NumberConstants.THREE;

                    // Only the first composable slot met while no cost is set computes a cost
                    // against money type 51; later slots keep that result.
                    if(_comMoney == int.MaxValue)
                    {
                        int iCount = StaticMethod.GoldByCompound(m_heroEquips[i].m_ItemID);

                        if (StaticMethod.GetMoneyNumById(51) >= iCount)
                        {
                            _comMoney = int.MinValue;
                        }
                        else
                        {
                            _comMoney = iCount;
                        }
                    }
                }
                else//没装备且不能合成
                {
                    // State sprite and label key stay empty unless the hero level is high enough.
                    string atstate = string.Empty;

                    if (UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroLevel >= m_heroEquips[i].m_ItemLevel)//可装备
                    {
                        atstate = "heromain0020";
                        atkindex = "InterTextCanGet";
                    }

                    m_equipState[i].spriteName = atstate;
                    m_equipNotHaveIcons[i].color = Color.black;
                    m_equipFrames[i].spriteName = "iconquality_" + m_heroEquips[i].m_Quality;
                    m_equipFrames[i].color = Color.black;
                    tweenScale.enabled = false;

                    CData_Compose_Element _comtemp = CData_Compose.GetInstance().GetValue_ByID(m_heroEquips[i].m_ItemID);

                    // A compose table hit without enough materials is FIVE; no compose entry at
                    // all is SIX.
                    if (_comtemp.GetError() == false)
                    {
                        equipHaveType[i] = NumberConstants.FIVE;
                    }
                    else
                    {
                        equipHaveType[i] = NumberConstants.SIX;
                    }

                    canWear[i] = false;
                }
                // Unworn slots show the blackened silhouette instead of the real icon.
                m_equipNotHaveIcons[i].enabled = true;
                m_equipIcons[i].enabled = false;
            }
            else
            {
                // Worn slot: undo tint, scale and offset possibly left by an earlier wear
                // animation.
                canWear[i] = false;
                equipHaveType[i] = NumberConstants.FOUR;
                m_equipState[i].enabled = false;
                m_needLv[i].text = "";
                m_equipNotHaveIcons[i].enabled = false;
                m_equipFrames[i].color = Color.white;
                m_equipIcons[i].enabled = true;
                m_equipIcons[i].transform.localScale = new Vector3(1, 1, 1); 
                m_equipIcons[i].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                m_equipIcons[i].transform.localPosition = new Vector3(0, 0, 0);

                curEquipNum++;
            }

            // The state label text comes from the attribute-name table by the key picked above.
            CData_AttributeName_Element _tempData = CData_AttributeName.GetInstance().GetValue_ByIndex(atkindex);
            m_equipStateText[i].text = _tempData.m_Name;

            // Shift the mask so the next pass tests the next slot's bit.
            m_equips = m_equips / NumberConstants.TWO;

            // Runs last in each pass, so its text and sprite are what the slot finally shows.
            RefreshIntensify(i);
        }

        // Runs after the loop because it needs the final worn count.
        ShowCanUpEffect();

        UIHeroEquipIntensifyInfo.Instance().ClosedView(null);

        // Keeps the attribute panel in step with the hero shown here.
        Mgr.UI.Active(FrameID.FRAME_HEROATTRIBUTE, m_HeroId, true, eUIPrioType.Prio_Panel);

        bool bShowOneKey = false;
        bool bShowByVip = false;
        bool bShowByLv = false;

        CData_ParameterConfig_Element _csvVipOneKeyEquip = CData_ParameterConfig.GetInstance().GetValue_ByIndex("OneKeyEquipNeedVIP");
        CData_ParameterConfig_Element _csvLvOneKeyEquip = CData_ParameterConfig.GetInstance().GetValue_ByIndex("OneKeyEquipNeedLv");

        // A missing config row leaves its condition false; either VIP or player level meeting its
        // row shows the one-key button.
        if (_csvVipOneKeyEquip.GetError() == false)
        {
            bShowByVip = UnitySystemConf.SystemData.m_ucVipLv >= int.Parse(_csvVipOneKeyEquip.m_Value);
        }

        if (_csvLvOneKeyEquip.GetError() == false)
        {
            bShowByLv = UnitySystemConf.SystemData.m_ucLevel >= int.Parse(_csvLvOneKeyEquip.m_Value);
        }

        bShowOneKey = bShowByVip ? true : bShowByLv;

        if (m_UIInfo.m_ButtonOnebuttonEquip.activeSelf != bShowOneKey)
            m_UIInfo.m_ButtonOnebuttonEquip.SetActive(bShowOneKey);
	}


    /// <summary>
    /// 显示是否可升阶
    /// </summary>
    private void ShowCanUpEffect()
    {
        int iMaxStage = 0;
        // If the value fails to parse, iMaxStage stays 0 and the stage-up button stays hidden.
        CData_ParameterConfig_Element _csvSetting = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxStageLevel");
        int.TryParse(_csvSetting.m_Value, out iMaxStage);

        if (curEquipNum == NumberConstants.FIVE && m_heroStage < iMaxStage)
        {
            if(!m_UIInfo.m_Button7up.activeSelf)
                m_UIInfo.m_Button7up.SetActive(true);

            // The prefab loads asynchronously; CreateCanUpEffect receives it.
            Game.ResourceManager.Instance.AddTaskLoad(_CanUpEffectName, CreateCanUpEffect);
        }
        else
        {
            if (m_UIInfo.m_Button7up.activeSelf)
                m_UIInfo.m_Button7up.SetActive(false);

            if (m_effect_canUp != null)
            {
                m_effect_canUp.SetActive(false);
            }
        }
    }

    private void CreateCanUpEffect(UnityEngine.Object effectPrefab)
    {
        if (effectPrefab == null)
            return;

        // The effect is instantiated once and reactivated on later loads.
        if (m_effect_canUp == null)
        {
            m_effect_canUp = GameObject.Instantiate(effectPrefab, m_UIInfo.m_Sprite_lightEffect1.transform.position, Quaternion.identity) as GameObject;
            m_effect_canUp.transform.parent = m_UIInfo.m_Sprite_lightEffect1.transform;

            ChangeRenderQueue.SetGoBeforeTarget(m_effect_canUp, m_UIInfo.m_Sprite_lightEffect1);
        }
        else
            m_effect_canUp.SetActive(true);
    }

    //刷新
    public void RefreshIntensify(int m_index)
    {
        // Uses the raw stored value, unlike Show's modulo, for bar, text and sprite.
        int[] heroEquipIntensify = UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroEquipIntensify.ToArray();

        m_UISliderEquipIntensify[m_index].value = (float)heroEquipIntensify[m_index] / (float)m_IntensifyMaxValue;
        m_intensifyLvs[m_index].text = heroEquipIntensify[m_index].ToString() + "/60";

        m_equipIntensifyLV[m_index].spriteName = StaticMethod.GetIntensifyPicName(heroEquipIntensify[m_index]);
    }

    //显示装备
    void ShowEquip(GameObject go)
    {
        int m_id = -1;
        // Maps the clicked object back to its slot; an unknown object does nothing.
        for (int i = 0; i < m_Buttons.Length; i++)
        {
            if (m_Buttons[i] == go)
            {
                m_id = i;
            }
        }
        if (m_id == -1)
            return;

        UIItemInfo.ItemShowInfo _showInfo = new UIItemInfo.ItemShowInfo();
        _showInfo._openFrom = UIItemInfo.OpenFrom.equip;
        _showInfo.itemId = m_heroEquips[m_id].m_ItemID;
        _showInfo.index = m_id;

        // Registers one of this item as the sweep panel's needed item before the info panel opens.
        Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO).SetNeedItem(m_heroEquips[m_id].m_ItemID, 1);
        
        RefreshShow();

        Mgr.UI.Active(FrameID.FRAME_ITEMINFO, _showInfo, true, eUIPrioType.Prio_Panel);
    }
    void ShowAll(GameObject go)
    {
    }
    //点击7阶按钮
    void OpenEquipUpInfoView(GameObject go)
    {
        // Cost comes from the equipment row for the current stage that Show loaded.
        int _moneyNeed = Instance().m_HeroEquipCSV.m_Money;//消耗金钱
        if (UnitySystemConf.SystemData.m_uiGold >= _moneyNeed)//金钱够用
        {
            Send_UpdateQuality _msg = new Send_UpdateQuality();
            _msg.m_ucType = 1;//猛将升阶
            // The hero table ID is truncated to a byte for the message.
            _msg.m_ucHeroID = (byte)UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroID;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_UPDATEQUALITY, _msg);
        }
        else
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Enough_Money);
        }

        // The effect is hidden whether or not the request was sent.
        if (m_effect_canUp != null)
        {
            m_effect_canUp.SetActive(false);
        }
    }
    //点击一键装备按钮
    void OpenKeyEquipInfo(GameObject go)
    {
        // Only a real cost triggers the check; if money type 51 is still short, the source panel
        // opens instead of the one-key panel.
        if (_comMoney != int.MaxValue && _comMoney != int.MinValue)
        {
            if (StaticMethod.GetMoneyNumById(51) < _comMoney)
            {
                Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51);
                return;
            }
        }


        Mgr.UI.Active(FrameID.FRAME_HEROEQUIPONEKEY, m_HeroId, true, eUIPrioType.Prio_Panel);
    }

    //穿装备特效
    public void WearEquipEffects(int m_index)
    {
        // Animates the slot first, then rebuilds from data and updates the detail panel's equip
        // markers.
        WearEquipEffect(m_index);
        RefreshShow();
        UIHeroDetailInfo.GetInstance().RefreshRedEquip();
    }

    //穿戴成功特效
    public void WearEquipEffect(int m_index)
    {
        // Marks the slot worn at once so state reads correctly before any rebuild.
        equipHaveType[m_index] = NumberConstants.FOUR;
        curEquipNum++;

        _WearEquipEffectIndex = m_index;
        Game.ResourceManager.Instance.AddTaskLoad(_WearEquipEffectName, CreateWearEquipEffect);
        
        m_equipState[m_index].enabled = false;
        m_needLv[m_index].text = "";

        m_equipIcons[m_index].enabled = true;
        m_equipIcons[m_index].alpha = 1.0f;

        m_equipIcons[m_index].spriteName = m_heroEquips[m_index].m_Icon;
        // Starts at the effect's scale and tweens back to 1 over scaleDuration.
        m_equipIcons[m_index].transform.localScale = m_UIHeroEquipsEffect.picscale;

        m_equipFrames[m_index].spriteName = "iconquality_" + m_heroEquips[m_index].m_Quality;

        TweenScale.Begin(m_equipIcons[m_index].gameObject, m_UIHeroEquipsEffect.scaleDuration, new Vector3(1.0f, 1.0f, 1.0f));
        
        m_UIHeroEquipsEffect.PlayNumberEffect(m_equipIcons[m_index].transform, m_index);


        UIHeroCard _uiCard = Mgr.UI.GetPanel< UIHeroCard>(FrameID.FRAME_HEROCARD);
        // Tells the hero card which slot changed so it can update too.
        _uiCard.Refresh_WearEquip(m_HeroId, m_index);

        MusicPlayer.StartPlayMusic("zhuangbei");
    }

    private void CreateWearEquipEffect(UnityEngine.Object effectPrefab)
    {
        // Skips when loading failed or the slot icon is gone.
        if (!effectPrefab)
            return;

        if (m_equipIcons[_WearEquipEffectIndex] == null)
            return;

        m_Effect_WearEquip = GameObject.Instantiate(effectPrefab, m_equipIcons[_WearEquipEffectIndex].transform.position, Quaternion.identity) as GameObject;
        m_Effect_WearEquip.transform.parent = m_UIView.transform;

        ChangeRenderQueue.SetGoBeforeTarget(m_Effect_WearEquip, m_equipIcons[_WearEquipEffectIndex]);

        // Each effect copy removes itself after 10 seconds.
        GameObject.Destroy(m_Effect_WearEquip, 10.0f);
    }

    public void UnlockSkill(int heroId)
    {
        // heroId here is the index into m_heroInfos, and the same value is passed to CData_Hero as
        // its ID.
        List<int> heroSkills = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroSkills;
        int[] skillIds = CData_Hero.GetInstance().GetValue_ByID(heroId).m_BornSkill;
        for (int i = 0; i < heroSkills.Count; i++)
        {
            // Born skill i+1 pairs with skill slot i, so m_BornSkill needs at least Count+1
            // entries.
            int skillId = skillIds[i + 1];
            if (heroSkills[i] == 0)
            {
                temp_info = CData_Skill.GetInstance().GetValue_BySkillID(skillId);
                // Unlocks only on an exact stage match, so a locked skill whose stage was passed
                // stays locked.
                if (temp_info.m_NeedEquipLv == UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroStage)
                {
                    UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroSkills[i] = 1;
                }
            }
        }
    }

    /// <summary>
    /// 解答一键装备
    /// </summary>
    public void OneKeyEquip_ReceiveEvent(S2CMsgOneKeyEquip_Ret msg)
    {
        // The one-key panel is closed first, but its wear flags are still read afterward.
        UIHeroEquipOneKey.Instance().ClosedView(null);
        UIHeroEquipOneKey _uiOneKey = Mgr.UI.GetPanel<UIHeroEquipOneKey>(FrameID.FRAME_HEROEQUIPONEKEY);

        bool[] _bWear = _uiOneKey.bWear;

        // A zero hero ID in the reply means nothing changes.
        if (msg.m_HeroID != NumberConstants.ZERO)
        {
            for (int i = 0; i < _bWear.Length; i++)
            {
                if (_bWear[i])
                {
                    // Adding 1 << i sets slot i's bit when it is clear, e.g. mask 5 with flag 1
                    // becomes 7.
                    UnitySystemConf.SystemData.m_heroInfos[(int)msg.m_HeroID].m_heroEquips += (1 << i);
                }
            }

            m_UIHeroEquipsEffect.PlayWearEquipEffect();

            UIHeroDetailInfo.GetInstance().RefreshRedEquip();
        }
    }

    public void ShowIntensifyInfo(GameObject go)
    {

    }

    void Initialization()
    {
        // Expects the frame object to carry UI_HeroEquipsUI; every array below reads its fields.
        m_UIInfo = m_UIView.GetComponent<UI_HeroEquipsUI>();
        
        //==动画==
        m_UIHeroEquipsEffect = m_UIView.AddComponent<UIHeroEquipsEffect>();
        //==动画==

        m_Buttons = new GameObject[] { m_UIInfo.m_Button1, m_UIInfo.m_Button2, m_UIInfo.m_Button3, m_UIInfo.m_Button4, m_UIInfo.m_Button5 };

        for (int i = 0; i < m_Buttons.Length; i++)
        {
            // All five slot buttons share one handler that finds its slot by comparing objects.
            UIEventListener.Get(m_Buttons[i]).onClick = ShowEquip;
        }

        m_intensifyLvs = new UILabel[] { m_UIInfo.m_Label_intensifyLv1, m_UIInfo.m_Label_intensifyLv2, m_UIInfo.m_Label_intensifyLv3, m_UIInfo.m_Label_intensifyLv4, m_UIInfo.m_Label_intensifyLv5 };
        m_equipNotHaveIcons = new UISprite[] { m_UIInfo.m_IconNotHave1, m_UIInfo.m_IconNotHave2, m_UIInfo.m_IconNotHave3, m_UIInfo.m_IconNotHave4, m_UIInfo.m_IconNotHave5 };
        m_equipIntensifyLV = new UISprite[] { m_UIInfo.m_Sprite_AddValueLvPic1, m_UIInfo.m_Sprite_AddValueLvPic2, m_UIInfo.m_Sprite_AddValueLvPic3, m_UIInfo.m_Sprite_AddValueLvPic4, m_UIInfo.m_Sprite_AddValueLvPic5 };
        m_equipIntensifyLVBG = new UISprite[] { m_UIInfo.m_Sprite_AddValueBG1, m_UIInfo.m_Sprite_AddValueBG2, m_UIInfo.m_Sprite_AddValueBG3, m_UIInfo.m_Sprite_AddValueBG4, m_UIInfo.m_Sprite_AddValueBG5 };
        m_equipState = new UISprite[] { m_UIInfo.m_Sprite_EquipState1, m_UIInfo.m_Sprite_EquipState2, m_UIInfo.m_Sprite_EquipState3, m_UIInfo.m_Sprite_EquipState4, m_UIInfo.m_Sprite_EquipState5 };
        m_equipStateText = new UILabel[] { m_UIInfo.m_Label_EquipState1, m_UIInfo.m_Label_EquipState2, m_UIInfo.m_Label_EquipState3, m_UIInfo.m_Label_EquipState4, m_UIInfo.m_Label_EquipState5 };
        m_equipType = new UISprite[] { m_UIInfo.m_Sprite_equipType1, m_UIInfo.m_Sprite_equipType2, m_UIInfo.m_Sprite_equipType3, m_UIInfo.m_Sprite_equipType4, m_UIInfo.m_Sprite_equipType5 };
        m_needLv = new UILabel[] { m_UIInfo.m_Label_needLV1, m_UIInfo.m_Label_needLV2, m_UIInfo.m_Label_needLV3, m_UIInfo.m_Label_needLV4, m_UIInfo.m_Label_needLV5 };
        m_equipIcons = new UISprite[] { m_UIInfo.m_IconEquip1, m_UIInfo.m_IconEquip2, m_UIInfo.m_IconEquip3, m_UIInfo.m_IconEquip4, m_UIInfo.m_IconEquip5 };
        m_equipFrames = new UISprite[] { m_UIInfo.m_IconFrame1, m_UIInfo.m_IconFrame2, m_UIInfo.m_IconFrame3, m_UIInfo.m_IconFrame4, m_UIInfo.m_IconFrame5 };

        m_UISliderEquipIntensify = new UISlider[] { m_UIInfo.m_ProgressBar_AddValueExp1, m_UIInfo.m_ProgressBar_AddValueExp2, m_UIInfo.m_ProgressBar_AddValueExp3, m_UIInfo.m_ProgressBar_AddValueExp4, m_UIInfo.m_ProgressBar_AddValueExp5 };

        m_ButtonsIntensify = new GameObject[] { m_UIInfo.m_Button_AddValue1, m_UIInfo.m_Button_AddValue2, m_UIInfo.m_Button_AddValue3, m_UIInfo.m_Button_AddValue4, m_UIInfo.m_Button_AddValue5 };
        for (int i = 0; i < m_ButtonsIntensify.Length; i++)
        {
            UIEventListener.Get(m_ButtonsIntensify[i]).onClick = ShowIntensifyInfo;
        }

        UIEventListener.Get(m_UIInfo.m_ButtonOnebuttonEquip).onClick = OpenKeyEquipInfo;
        UIEventListener.Get(m_UIInfo.m_Button7up).onClick = OpenEquipUpInfoView;

        //防止由上一个界面遗留下来的遮罩显示
        m_UIInfo.m_Sprite_TopStop.collider.enabled = false;

        // Show writes canWear for each slot, so it must exist before the first Show.
        canWear = new bool[] { false, false, false, false, false };

        // Both lookups require objects with these tags in the scene, or GetComponent is called on
        // null.
        m_GameAllEx = GameObject.FindGameObjectWithTag("GameAll").GetComponent<GameAllEx>();

        m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();
    }
}
