/*
 * Drives the equipment-intensify panel for one hero's five equipment slots. Active stores the hero
 * ID, and ActiveComplete builds the view once (Creat, Initialization, SetScreenAdapt) and then
 * selects the first slot with Show(0). Show sets the 1-based m_CurIndex, and ShowCurIntensify
 * reads the hero's per-slot levels from UnitySystemConf.SystemData and the intensify table to fill
 * the stat rows, the costs and the bNo* flags. Pressing the upgrade button calls SendUpGridLevel,
 * which checks those flags before sending a request. Intensify_ReceiveEvent writes the new level
 * back, plays effects, refreshes this and related panels, and sends again while the button is
 * still held.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The panel keeps one shared instance in _Script. Its effect objects are created later, in
/// ResourceManager load callbacks.
/// </summary>
internal class UIHeroEquipIntensifyInfo : UIBasePanel
{
    /// <summary>
    /// Set by every constructor call and returned by Instance, so it refers to the most recently
    /// constructed panel.
    /// </summary>
    private static UIHeroEquipIntensifyInfo _Script;
    public GameObject m_UIView;
    public UI_HeroEquipIntensifyInfoUI m_UIInfo;
    /// <summary>
    /// m_AttList, m_attText, m_attValue, m_attUpText and m_upValue are parallel three-entry arrays
    /// built in Initialization; index k across all five is one displayed stat row.
    /// </summary>
    public GameObject[] m_AttList;
    public UILabel[] m_attText;
    public UILabel[] m_attValue;
    public UILabel[] m_attUpText;
    public UILabel[] m_upValue;
    /// <summary>
    /// Five entries each, indexed by the 0-based slot number that Show receives.
    /// </summary>
    public UISprite[] m_effectpos;
    public GameObject[] m_btnEffect;
    public UIButton m_intensify;
    /// <summary>
    /// Live effect instances. Each is destroyed before its replacement is created, so only one of
    /// each kind stays on screen.
    /// </summary>
    private GameObject eff1;
    private GameObject eff2;
    private GameObject eff3;
    private GameObject eff4;
    public UIWidget effectPosobj;
    /// <summary>
    /// Set by ShowCurIntensify for the selected slot and read by SendUpGridLevel to decide whether
    /// a request may be sent.
    /// </summary>
    public bool bNoLv;
    public bool bNoStage;
    public bool bNoMoney;
    public bool bNoItem;
    /// <summary>
    /// True while the upgrade button is held down. Intensify_ReceiveEvent reads it to chain the
    /// next request.
    /// </summary>
    private bool m_bOnPress;
    public GameAllEx m_GameAllEx;
    public int m_heroID;
    /// <summary>
    /// 1-based slot number (1 to 5), one more than the index used by the button map and the
    /// per-hero level list.
    /// </summary>
    public int m_CurIndex;
    private string ShowNumString;
    /// <summary>
    /// Template captured from the label's original text in Initialization. "%d" is replaced by the
    /// number of levels gained.
    /// </summary>
    private string str_EquipIntensifyAddLv;
    private string str_percent;
    /// <summary>
    /// Guards a one-time capture of the layout positions below, so screen offsets are always
    /// applied to the original positions.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_Label_Title1Vec3;
    private Vector3 m_Label_needtStarVec3;
    private Vector3 m_LeftCenterVec3;
    private Vector3 m_RightCenterVec3;
    /// <summary>
    /// Maps each slot button to its 0-based slot index. It is filled only once, in Initialization.
    /// </summary>
    public Dictionary<GameObject, int> m_GetEquipBtns;
    public string _keepEffectName1;
    public string _keepEffectName2;
    public string _keepEffectName3;
    public string _keepEffectName4;
    public string _keepEffectName5;
    private string _smallEffectName;
    private string _bigEffectName;
    /// <summary>
    /// Level-up effects created by CreatSmallEffect and CreatBigEffect. DeActive destroys them
    /// through DestroyEffect.
    /// </summary>
    public List<GameObject> m_Effects;

    public UIHeroEquipIntensifyInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Effect resource names are loaded by name through ResourceManager.AddTaskLoad when
        // needed.
        this.m_GetEquipBtns = new Dictionary<GameObject, int>();
        this._keepEffectName1 = "common_ui_equipup01";
        this._keepEffectName2 = "common_ui_intensify_crit";
        this._keepEffectName3 = "common_ui_intensify_critDouble";
        this._keepEffectName4 = "common_ui_intensify_into";
        this._keepEffectName5 = "Gunskill_nuqi_light";
        this._smallEffectName = "common_jm_jintongsmall";
        this._bigEffectName = "common_jm_jintongbig";
        this.m_Effects = new List<GameObject>();
        // Registers this object as the shared instance that Instance returns.
        _Script = this;
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int hero ID; any other type makes this cast throw. The ID
        // is stored before the base call, so it is already set when ActiveComplete reaches
        // Show(0), which reads it.
        this.m_heroID = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat must come first because Show(0) indexes the arrays and UI references that
        // Initialization fills.
        this.Creat();
        base.ActiveComplete();
        this.Show(0);
    }

    public static UIHeroEquipIntensifyInfo Instance()
    {
        // Created lazily on first use if no constructor has run yet.
        if (_Script == null)
        {
            _Script = new UIHeroEquipIntensifyInfo(FrameID.FRAME_HEROEQUIPINTENSIFYINFO, Enum_PrefabName.UI_HeroEquipIntensifyInfo, eUIPrioType.Prio_Default);
        }
        return _Script;
    }

    /// <summary>
    /// The button argument is ignored. Nothing happens if the view was never created.
    /// </summary>
    public void ClosedView(GameObject go)
    {
        if (!this.m_UIView)
        {
            return;
        }
        this.DeActive();
        return;
    }

    public override void DeActive()
    {
        base.DeActive();
        this.DestroyEffect();
        // Passes the 0-based slot (m_CurIndex - 1) so the equipment panel refreshes the slot last
        // shown here.
        Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS).RefreshIntensify(this.m_CurIndex - 1);
    }

    public override void SetScreenAdapt()
    {
        // Adaptation is skipped when the view is not built yet, or when the adapter uses camera
        // FOV without full-screen mode.
        if (this.m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }
        // The original local positions are stored once, and every later call offsets from them, so
        // repeated calls do not accumulate. For example, a base x of 100 with m_fAdaptDeltaX 20
        // gives 120 on every call.
        if (!this.bInitScreenAdapt)
        {
            this.bInitScreenAdapt = true;
            this.m_Label_Title1Vec3 = this.m_UIInfo.m_Label_Title1.transform.localPosition;
            this.m_Label_needtStarVec3 = this.m_UIInfo.m_Label_needtStar.transform.localPosition;
            this.m_LeftCenterVec3 = this.m_UIInfo.m_LeftCenter.transform.localPosition;
            this.m_RightCenterVec3 = this.m_UIInfo.m_RightCenter.transform.localPosition;
        }
        // Only the title also moves by the vertical delta. The other elements move horizontally
        // only.
        float x = this.m_Label_Title1Vec3.x + screenAdapt.m_fAdaptDeltaX;
        float y = this.m_Label_Title1Vec3.y + screenAdapt.m_fAdaptDeltaY;
        float z = this.m_Label_Title1Vec3.z;
        this.m_UIInfo.m_Label_Title1.transform.localPosition = new Vector3(x, y, z);
        x = this.m_Label_needtStarVec3.x + screenAdapt.m_fAdaptDeltaX;
        y = this.m_Label_needtStarVec3.y;
        z = this.m_Label_needtStarVec3.z;
        this.m_UIInfo.m_Label_needtStar.transform.localPosition = new Vector3(x, y, z);
        x = this.m_LeftCenterVec3.x + screenAdapt.m_fAdaptDeltaX;
        y = this.m_LeftCenterVec3.y;
        z = this.m_LeftCenterVec3.z;
        this.m_UIInfo.m_LeftCenter.transform.localPosition = new Vector3(x, y, z);
        // The right-hand block moves the opposite way (minus delta), so the two side blocks spread
        // apart or close in together.
        x = this.m_RightCenterVec3.x - screenAdapt.m_fAdaptDeltaX;
        y = this.m_RightCenterVec3.y;
        z = this.m_RightCenterVec3.z;
        this.m_UIInfo.m_RightCenter.transform.localPosition = new Vector3(x, y, z);
    }

    private void Creat()
    {
        // BeCreate keeps the view from being rebuilt when the panel is activated again.
        if (!this.BeCreate)
        {
            this.m_bOnPress = false;
            this.m_UIView = base.FrameObj;
            // The view is reparented under the hero detail panel's UI, so that panel must already
            // exist.
            this.m_UIView.transform.parent = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).m_UIInfo.transform;
            this.Initialization();
            this.SetScreenAdapt();
        }
    }

    private void Show(int curIndex)
    {
        // Turns on the highlight only for the chosen 0-based slot and turns off the other four.
        for (int i = 0; i < this.m_btnEffect.Length; i++)
        {
            this.m_btnEffect[i].SetActive(i == curIndex);
        }
        // Converts to the 1-based slot number; for example, index 0 gives m_CurIndex 1 and the
        // name key "WeaponSlot1".
        this.m_CurIndex = curIndex + 1;
        this.ShowCurIntensify();
        CData_AttributeName_Element slotNameCfg = DataHelper.GetValue_ByIndex_AttributeName("WeaponSlot" + this.m_CurIndex);
        // The slot name label keeps its previous text if the name lookup reports an error.
        if (!slotNameCfg.GetError())
        {
            this.m_UIInfo.m_Label_EquipName.text = slotNameCfg.m_Name;
        }
        // Searches the button map for a button mapped to this slot. When one is found, that slot's
        // sprite becomes the anchor for effect 1, which loads asynchronously and is placed in
        // PlayEffStart1.
        using (Dictionary<GameObject, int>.Enumerator enumerator = this.m_GetEquipBtns.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<GameObject, int> current = enumerator.Current;
                if (current.Value == curIndex)
                {
                    this.effectPosobj = this.m_effectpos[curIndex];
                    ResourceManager.Instance.AddTaskLoad(this._keepEffectName1, new Action<UnityEngine.Object>(this.PlayEffStart1));
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Restarts the rotation and position tweens on every slot button that has both components.
    /// Buttons missing either tween are skipped.
    /// </summary>
    private void PlayBtnAct()
    {
        foreach (GameObject current in this.m_GetEquipBtns.Keys)
        {
            TweenRotation btnRotation = current.GetComponent<TweenRotation>();
            TweenPosition btnPosition = current.GetComponent<TweenPosition>();
            if (btnRotation != null && btnPosition != null)
            {
                btnRotation.ResetToBeginning();
                btnRotation.PlayForward();
                btnPosition.ResetToBeginning();
                btnPosition.PlayForward();
            }
        }
    }

    /// <summary>
    /// Shows the success popup and restarts its scale, position and alpha tweens from the
    /// beginning. The tweens run only when all three components are present.
    /// </summary>
    private void PlayShowTextInfo()
    {
        this.m_UIInfo.m_GameObject_ShowTextInfo.gameObject.SetActive(true);
        TweenScale textScale = this.m_UIInfo.m_GameObject_ShowTextInfo.GetComponent<TweenScale>();
        TweenPosition textPosition = this.m_UIInfo.m_GameObject_ShowTextInfo.GetComponent<TweenPosition>();
        TweenAlpha textAlpha = this.m_UIInfo.m_GameObject_ShowTextInfo.GetComponent<TweenAlpha>();
        if (textScale != null && textPosition != null && textAlpha != null)
        {
            textScale.ResetToBeginning();
            textScale.PlayForward();
            textPosition.ResetToBeginning();
            textPosition.PlayForward();
            textAlpha.ResetToBeginning();
            textAlpha.PlayForward();
        }
    }

    /// <summary>
    /// Each of the five stored slot levels, divided by 10, picks the tier sprites. For example,
    /// level 37 gives tier 3, "rome_10003" and "EquipAddValueLvPic_3". The hero's level list must
    /// hold at least five entries.
    /// </summary>
    public void RefIntensifyLv(int nLv)
    {
        int tier = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify.Count;
        tier = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[0] / 10;
        this.m_UIInfo.m_Sprite_Lv1.spriteName = "rome_1000" + tier;
        this.m_UIInfo.m_Sprite_L1_1.spriteName = "EquipAddValueLvPic_" + tier;
        this.m_UIInfo.m_Sprite_L1_2.spriteName = "EquipAddValueLvPic_" + tier;
        this.m_UIInfo.m_Label_LvNum1.text = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[0].ToString();
        tier = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[1] / 10;
        this.m_UIInfo.m_Sprite_Lv2.spriteName = "rome_1000" + tier;
        this.m_UIInfo.m_Sprite_L2_1.spriteName = "EquipAddValueLvPic_" + tier;
        this.m_UIInfo.m_Sprite_L2_2.spriteName = "EquipAddValueLvPic_" + tier;
        this.m_UIInfo.m_Label_LvNum2.text = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[1].ToString();
        tier = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[2] / 10;
        this.m_UIInfo.m_Sprite_Lv3.spriteName = "rome_1000" + tier;
        this.m_UIInfo.m_Sprite_L3_1.spriteName = "EquipAddValueLvPic_" + tier;
        this.m_UIInfo.m_Sprite_L3_2.spriteName = "EquipAddValueLvPic_" + tier;
        this.m_UIInfo.m_Label_LvNum3.text = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[2].ToString();
        tier = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[3] / 10;
        this.m_UIInfo.m_Sprite_Lv4.spriteName = "rome_1000" + tier;
        this.m_UIInfo.m_Sprite_L4_1.spriteName = "EquipAddValueLvPic_" + tier;
        this.m_UIInfo.m_Sprite_L4_2.spriteName = "EquipAddValueLvPic_" + tier;
        this.m_UIInfo.m_Label_LvNum4.text = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[3].ToString();
        tier = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[4] / 10;
        this.m_UIInfo.m_Sprite_Lv5.spriteName = "rome_1000" + tier;
        this.m_UIInfo.m_Sprite_L5_1.spriteName = "EquipAddValueLvPic_" + tier;
        this.m_UIInfo.m_Sprite_L5_2.spriteName = "EquipAddValueLvPic_" + tier;
        this.m_UIInfo.m_Label_LvNum5.text = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[4].ToString();
        // nLv is the current slot's tier. The name key adds one, so tier 2 looks up
        // "EquipInLv003".
        this.m_UIInfo.m_Sprite_EquipIntensifyLv.spriteName = "rome_1000" + nLv;
        CData_AttributeName_Element intensifyLvName = CData_AttributeName.GetInstance().GetValue_ByIndex("EquipInLv00" + (nLv + 1));
        this.m_UIInfo.m_Label_EquipIntensifyLv.text = intensifyLvName.m_Name;
    }

    /// <summary>
    /// Refreshes everything for slot m_CurIndex: level, progress, current and next stat rows, costs
    /// and the gating flags that SendUpGridLevel reads. It must run again whenever the level, gold,
    /// items, stage or hero level change.
    /// </summary>
    public void ShowCurIntensify()
    {
        int intensifyLv = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[this.m_CurIndex - 1];
        this.RefIntensifyLv(intensifyLv / 10);
        CData_EquipIntensify_Element curIntensify = new CData_EquipIntensify_Element();
        CData_EquipIntensify_Element nextIntensify = new CData_EquipIntensify_Element();
        Dictionary<int, CData_EquipIntensify_Element> slotRows = CData_EquipIntensify.GetInstance().GetValue_ByType(this.m_CurIndex);
        // Treats the table's rows as levels 0 to maxLv. For example, 21 rows give maxLv 20, and
        // level 12 fills the bar to 0.6.
        int maxLv = slotRows.Count - 1;
        this.m_UIInfo.m_ProgressBar_AddValueExp.value = (float)intensifyLv / (float)maxLv;
        int count = slotRows.Count;
        // Indexes the dictionary by position, so its keys must run from 0 to count - 1. The row
        // whose level matches becomes current. The following row becomes next, and at the top
        // level next is the same row, so the shown values do not change.
        for (int i = 0; i < count; i++)
        {
            if (this.m_CurIndex == slotRows[i].m_Type)
            {
                if (intensifyLv == slotRows[i].m_IntenLv)
                {
                    curIntensify = slotRows[i];
                    if (i < count - 1)
                    {
                        nextIntensify = slotRows[i + 1];
                    }
                    else
                    {
                        nextIntensify = slotRows[i];
                    }
                }
            }
        }
        this.ShowNumString = string.Empty;
        int rowIndex = 0;
        int attrSlotCount = 40;
        // Walks all 40 attribute slots. An attribute appears only when its next-level value is
        // nonzero, filling rows 0, 1, 2 in order. Its lookup key is the enum member name without
        // its first three characters.
        for (int j = 0; j < attrSlotCount; j++)
        {
            int curValue = curIntensify.m_EnumAttr[j];
            int nextValue = nextIntensify.m_EnumAttr[j];
            if (nextValue != 0)
            {
                string attrKey = ((CData_EquipIntensify_Element.emAttr)j).ToString().Substring(3);
                string name = DataHelper.GetValue_ByIndex_AttributeName(attrKey).m_Name;
                this.ShowNumString = string.Concat(new object[]
                {
                    this.ShowNumString,
                    name,
                    "+",
                    nextValue,
                    "\n"
                });
                this.m_AttList[rowIndex].gameObject.SetActive(true);
                this.m_attText[rowIndex].text = name;
                this.m_attValue[rowIndex].text = "+" + curValue;
                this.m_attUpText[rowIndex].text = name;
                this.m_upValue[rowIndex].text = "+" + nextValue;
                rowIndex++;
            }
        }
        // Hides the rows that no attribute filled.
        for (int k = rowIndex; k < 3; k++)
        {
            this.m_AttList[k].gameObject.SetActive(false);
        }
        int percent = curIntensify.m_Percent;
        int nextPercent = nextIntensify.m_Percent;
        // The percentage bonus takes the row after the attribute rows, and only when the next
        // level has one.
        if (nextPercent != 0)
        {
            string percentText = this.str_percent;
            this.m_AttList[rowIndex].gameObject.SetActive(true);
            this.m_attText[rowIndex].text = percentText;
            this.m_attValue[rowIndex].text = string.Concat(new object[]
            {
                "+",
                percent,
                "%"
            });
            this.m_attUpText[rowIndex].text = percentText;
            this.m_upValue[rowIndex].text = string.Concat(new object[]
            {
                "+",
                nextPercent,
                "%"
            });
            this.ShowNumString = string.Concat(new object[]
            {
                this.ShowNumString,
                percentText,
                "+",
                nextPercent,
                "%\n"
            });
        }
        this.m_UIInfo.m_Sprite_AddValueLvPic.spriteName = StaticMethod.GetIntensifyPicName(intensifyLv);
        this.m_UIInfo.m_Label_intensifyLv.text = intensifyLv + "/" + maxLv;
        this.m_UIInfo.m_Sprite_equipType.spriteName = UIHeroEquips.Instance().m_equipType[this.m_CurIndex - 1].spriteName;
        // An NGUI color tag. Shortfalls are shown in red, and "[-]" ends the color.
        string costColor = "[ff0404]";
        // A zero gold cost never counts as a shortfall.
        this.bNoMoney = (curIntensify.m_Money != 0 && curIntensify.m_Money > UnitySystemConf.SystemData.m_uiGold);
        if (this.bNoMoney)
        {
            this.m_UIInfo.m_Label_OneTimeneedGoldNum.text = costColor + curIntensify.m_Money + "[-]";
        }
        else
        {
            this.m_UIInfo.m_Label_OneTimeneedGoldNum.text = curIntensify.m_Money.ToString();
        }
        int itemNumInBag = StaticMethod.GetItemNumInBag(curIntensify.m_CostItemID1);
        this.bNoItem = (itemNumInBag < curIntensify.m_CostItemNum1);
        if (this.bNoItem)
        {
            this.m_UIInfo.m_Label_OneTimeneedItemNum.text = costColor + curIntensify.m_CostItemNum1 + "[-]";
        }
        else
        {
            this.m_UIInfo.m_Label_OneTimeneedItemNum.text = curIntensify.m_CostItemNum1.ToString();
        }
        this.m_UIInfo.m_Label_HaveItemNum.text = itemNumInBag.ToString();
        int needlv = curIntensify.m_Needlv;
        int needstage = curIntensify.m_Needstage;
        // The star-stage check runs first. When it fails, the button is disabled, bNoLv is also
        // set true, and the method returns without checking the hero level.
        this.bNoStage = (UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroStage < needstage);
        if (this.bNoStage)
        {
            this.m_UIInfo.m_Button_OneTimeup.GetComponent<UIButton>().isEnabled = false;
            this.m_UIInfo.m_Label_needtStar.enabled = true;
            // A required stage of 9 shows the max-level text instead of the "%d" stage template.
            if (needstage != 9)
            {
                CData_AttributeName_Element needStarFormat = DataHelper.GetValue_ByIndex_AttributeName("HeroEquipIntensify");
                this.m_UIInfo.m_Label_needtStar.text = needStarFormat.m_Name.Replace("%d", needstage.ToString());
            }
            else
            {
                CData_AttributeName_Element maxTipCfg = DataHelper.GetValue_ByIndex_AttributeName("HeroEquipIntensifyMax");
                this.m_UIInfo.m_Label_needtStar.text = maxTipCfg.m_Name;
            }
            this.bNoLv = true;
            return;
        }
        this.m_UIInfo.m_Label_needtStar.enabled = false;
        // Only when both checks pass is the button enabled and its background reset to white.
        this.bNoLv = (needlv > UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroLevel);
        if (!this.bNoLv)
        {
            this.m_UIInfo.m_Button_OneTimeup.GetComponent<UIButton>().isEnabled = true;
            this.m_UIInfo.m_Background_OneTimeup.color = Color.white;
            return;
        }
        this.m_UIInfo.m_Button_OneTimeup.GetComponent<UIButton>().isEnabled = false;
    }

    private void IntensifySucceedShow(Receive_UpGridLevel msg)
    {
        // m_usBaseNum packs the slot and level as slot * 100 + level. For example, 305 means slot
        // 3, level 5.
        int newLv = msg.m_usBaseNum % 100;
        int slot = msg.m_usBaseNum / 100;
        // Levels gained by this upgrade: 1 normally, 2 when the server reports a double. prevLv is
        // the level before the upgrade, e.g. 5 - 2 = 3 on a double.
        int addedLv = 1 + msg.m_ucIsDouble;
        int prevLv = newLv - addedLv;
        this.m_UIInfo.m_Sprite_ShowTextDoublePic.gameObject.SetActive(msg.m_ucIsDouble == 1);
        if (msg.m_ucIsDouble == 1)
        {
            // The old instance of each effect is destroyed before the new one is requested,
            // because the load finishes later in a callback.
            UnityEngine.Object.Destroy(this.eff3);
            ResourceManager.Instance.AddTaskLoad(this._keepEffectName3, new Action<UnityEngine.Object>(this.PlayEffStart3));
            ResourceManager.Instance.AddTaskLoad(this._keepEffectName4, new Action<UnityEngine.Object>(this.PlayEffStart4));
            ResourceManager.Instance.AddTaskLoad(this._keepEffectName5, new Action<UnityEngine.Object>(this.PlayEffStart5));
            MusicPlayer.StartPlayMusic("lvupview", false, 1f, true);
        }
        else
        {
            UnityEngine.Object.Destroy(this.eff2);
            ResourceManager.Instance.AddTaskLoad(this._keepEffectName2, new Action<UnityEngine.Object>(this.PlayEffStart2));
            ResourceManager.Instance.AddTaskLoad(this._keepEffectName4, new Action<UnityEngine.Object>(this.PlayEffStart4));
        }
        // The "%d" template gives, for example, 2 on a double upgrade.
        this.m_UIInfo.m_Label_EquipIntensifyAddLv.enabled = true;
        this.m_UIInfo.m_Label_EquipIntensifyAddLv.text = this.str_EquipIntensifyAddLv.Replace("%d", addedLv.ToString());
        CData_EquipIntensify_Element newLvRow = new CData_EquipIntensify_Element();
        CData_EquipIntensify_Element prevLvRow = new CData_EquipIntensify_Element();
        // Picks the table rows for the new and previous levels in this slot. If a level has no
        // row, its default element is used.
        foreach (CData_EquipIntensify_Element current in CData_EquipIntensify.GetInstance().GetValue_ByType(slot).Values)
        {
            if (current.m_IntenLv == newLv)
            {
                newLvRow = current;
            }
            else if (current.m_IntenLv == prevLv)
            {
                prevLvRow = current;
            }
        }
        int attrSlotCount = 40;
        string gainText = string.Empty;
        // The percentage line is always added first, even when the gain is 0.
        int percentGain = newLvRow.m_Percent - prevLvRow.m_Percent;
        gainText = string.Concat(new object[]
        {
            gainText,
            this.str_percent,
            "+",
            percentGain,
            "%\n"
        });
        // Adds a line for each of the 40 attributes whose value changed between the two levels.
        for (int i = 0; i < attrSlotCount; i++)
        {
            int attrGain = newLvRow.m_EnumAttr[i] - prevLvRow.m_EnumAttr[i];
            if (attrGain != 0)
            {
                string attrKey = ((CData_EquipIntensify_Element.emAttr)i).ToString().Substring(3);
                gainText = gainText + DataHelper.GetValue_ByIndex_AttributeName(attrKey).m_Name + "+" + attrGain + "\n";
            }
        }
        this.m_UIInfo.m_Label_ShowTextAttUPText.text = gainText;
        this.PlayShowTextInfo();
    }

    private void PlayEffStart1(UnityEngine.Object effectPrefab)
    {
        // Any previous instance is destroyed even when no new one can be created.
        UnityEngine.Object.Destroy(this.eff1);
        if (!this.effectPosobj)
        {
            return;
        }
        if (effectPrefab == null)
        {
            return;
        }
        // Placed at the selected slot's highlight sprite, parented to it and scaled by 150.
        this.eff1 = (UnityEngine.Object.Instantiate(effectPrefab, this.effectPosobj.transform.position, UnityEngine.Quaternion.identity) as GameObject);
        ChangeRenderQueue.SetGoBeforeTarget(this.eff1, this.effectPosobj);
        this.eff1.transform.parent = this.effectPosobj.transform;
        this.eff1.transform.localScale = Vector3.one * 150f;
    }

    private void PlayEffStart2(UnityEngine.Object effectPrefab)
    {
        // Destroys any existing eff2 as well, so only one copy remains even if two loads finish
        // out of order.
        UnityEngine.Object.Destroy(this.eff2);
        if (effectPrefab == null)
        {
            return;
        }
        this.eff2 = (UnityEngine.Object.Instantiate(effectPrefab, this.m_UIInfo.m_Sprite_DoubleLight.transform.position, UnityEngine.Quaternion.identity) as GameObject);
        ChangeRenderQueue.SetGoBeforeTarget(this.eff2, this.m_UIInfo.m_Sprite_DoubleLight);
        this.eff2.transform.parent = this.m_UIInfo.m_Sprite_DoubleLight.transform;
        this.eff2.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Unlike PlayEffStart2, this does not destroy a previous eff3; IntensifySucceedShow does that
    /// before requesting the load.
    /// </summary>
    private void PlayEffStart3(UnityEngine.Object effectPrefab)
    {
        if (effectPrefab == null)
        {
            return;
        }
        this.eff3 = (UnityEngine.Object.Instantiate(effectPrefab, this.m_UIInfo.m_Sprite_InfoLight.transform.position, UnityEngine.Quaternion.identity) as GameObject);
        ChangeRenderQueue.SetGoBeforeTarget(this.eff3, this.m_UIInfo.m_Sprite_InfoLight);
        this.eff3.transform.parent = this.m_UIInfo.m_Sprite_InfoLight.transform;
        this.eff3.transform.localScale = Vector3.one;
    }

    private void PlayEffStart4(UnityEngine.Object effectPrefab)
    {
        if (effectPrefab == null)
        {
            return;
        }
        // Replaces the eff4 reference each time without destroying the earlier instance here.
        this.eff4 = (UnityEngine.Object.Instantiate(effectPrefab, this.m_UIInfo.m_Sprite_InfoLight.transform.position, UnityEngine.Quaternion.identity) as GameObject);
        ChangeRenderQueue.SetGoBeforeTarget(this.eff4, this.m_UIInfo.m_Sprite_InfoLight);
        this.eff4.transform.parent = this.m_UIInfo.m_Sprite_InfoLight.transform;
        this.eff4.transform.localScale = new Vector3(2f, 2f, 2f);
    }

    private void PlayEffStart5(UnityEngine.Object effectPrefab)
    {
        if (effectPrefab == null)
        {
            return;
        }
        // The instance is not kept in any field. Its render order is set relative to the level
        // label, while its parent is the info light sprite.
        GameObject gameObject = UnityEngine.Object.Instantiate(effectPrefab, this.m_UIInfo.m_Sprite_InfoLight.transform.position, UnityEngine.Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(gameObject, this.m_UIInfo.m_Label_intensifyLv);
        gameObject.transform.parent = this.m_UIInfo.m_Sprite_InfoLight.transform;
        gameObject.transform.localScale = new Vector3(2f, 2f, 2f);
    }

    /// <summary>
    /// Hides the success popup that PlayShowTextInfo shows.
    /// </summary>
    private void ClosedIntensifySucceedView()
    {
        this.m_UIInfo.m_GameObject_ShowTextInfo.gameObject.SetActive(false);
    }

    /// <summary>
    /// NGUI onPress handler: state is true on press and false on release. A press sends one request
    /// at once, and m_bOnPress lets each server reply send the next request until release.
    /// </summary>
    private void Intensify(GameObject go, bool state)
    {
        if (!state)
        {
            this.m_bOnPress = false;
            return;
        }
        if (state)
        {
            this.m_bOnPress = true;
        }
        this.SendUpGridLevel();
    }

    private void SendUpGridLevel()
    {
        // The checks run in order: gold, items, stage, hero level. The first one that fails shows
        // its prompt or opens the item-source panel, and no request is sent.
        if (this.bNoMoney)
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51, true, eUIPrioType.Prio_Default);
            return;
        }
        if (this.bNoItem)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10007, null);
            return;
        }
        if (this.bNoStage)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 18, null);
            return;
        }
        if (this.bNoLv)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 15, null);
            return;
        }
        Send_UpGridLevel request = new Send_UpGridLevel();
        // Both IDs are narrowed to byte. The grid ID is the 1-based slot number.
        request.m_ucHeroID = (byte)this.m_heroID;
        request.m_ucGridID = (byte)this.m_CurIndex;
        object[] args = new object[]
        {
            request
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_UPGRID_LEVEL, args);
    }

    public void Intensify_ReceiveEvent(Receive_UpGridLevel msg)
    {
        // The lowest slot level is read before and after the update, so the achievement tracker
        // gets both values.
        int minEquipIntensifyLv = UnitySystemConf.SystemData.GetEquipIntensifyMinLv(this.m_heroID);
        MusicPlayer.StartPlayMusic("yuanliup", false, 1f, true);
        int baseNum = msg.m_usBaseNum;
        // Decodes slot and level as in IntensifySucceedShow, converted to a 0-based index. For
        // example, 305 gives index 2 and level 5. The chained assignment stores the level in
        // SystemData and in newLv.
        int slotIndex = baseNum / 100 - 1;
        int newLv = UnitySystemConf.SystemData.m_heroInfos[this.m_heroID].m_heroEquipIntensify[slotIndex] = baseNum % 100;
        int newMinEquipIntensifyLv = UnitySystemConf.SystemData.GetEquipIntensifyMinLv(this.m_heroID);
        if (this.m_heroID == Data_HeroProperty.m_MainHeroID)
        {
            CAchievementCompleteTipMgr.onAchievementValueChanged(AchievementExptType.PerfectEquip, minEquipIntensifyLv, newMinEquipIntensifyLv);
        }
        // The popup and effects use the message, while ShowCurIntensify runs after the stored
        // level changes, so the flags are current before the possible resend below.
        this.IntensifySucceedShow(msg);
        this.ShowEffect(newLv);
        Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).Refresh_Intensify(this.m_heroID, slotIndex);
        this.ShowCurIntensify();
        Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).RefreshRedIntensify();
        // While held, another request goes out. If a check now fails, SendUpGridLevel only shows
        // its prompt, and with no reply the chain stops.
        if (this.m_bOnPress)
        {
            this.SendUpGridLevel();
        }
    }

    /// <summary>
    /// Level 0 plays nothing. Multiples of 5 load the big effect and other levels the small one;
    /// for example, 10 is big and 7 is small.
    /// </summary>
    private void ShowEffect(int m_curLv)
    {
        if (m_curLv == 0)
        {
            return;
        }
        if (m_curLv % 5 != 0)
        {
            ResourceManager.Instance.AddTaskLoad(this._smallEffectName, new Action<UnityEngine.Object>(this.CreatSmallEffect));
            return;
        }
        ResourceManager.Instance.AddTaskLoad(this._bigEffectName, new Action<UnityEngine.Object>(this.CreatBigEffect));
    }

    private void CreatSmallEffect(UnityEngine.Object effectPrefab)
    {
        // Unity's overloaded null checks also catch destroyed objects, so nothing is created once
        // the view is gone.
        if (!effectPrefab)
        {
            return;
        }
        if (!this.m_UIInfo || !this.m_UIInfo.m_Sprite_equipType)
        {
            return;
        }
        GameObject gameObject = UnityEngine.Object.Instantiate(effectPrefab, this.m_UIInfo.m_Sprite_equipType.transform.position, UnityEngine.Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(gameObject, this.m_UIInfo.m_Sprite_equipType);
        // Tracked so DestroyEffect can remove it when the panel closes.
        this.m_Effects.Add(gameObject);
    }

    private void CreatBigEffect(UnityEngine.Object effectPrefab)
    {
        if (!effectPrefab)
        {
            return;
        }
        if (!this.m_UIInfo || !this.m_UIInfo.m_Sprite_equipType)
        {
            return;
        }
        GameObject gameObject = UnityEngine.Object.Instantiate(effectPrefab, this.m_UIInfo.m_Sprite_equipType.transform.position, UnityEngine.Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(gameObject, this.m_UIInfo.m_Sprite_equipType);
        this.m_Effects.Add(gameObject);
    }

    /// <summary>
    /// Collects the per-row and per-slot UI references into arrays and wires the input handlers. It
    /// runs only when the view is first created.
    /// </summary>
    private void Initialization()
    {
        this.m_UIInfo = this.m_UIView.GetComponent<UI_HeroEquipIntensifyInfoUI>();
        this.m_AttList = new GameObject[]
        {
            this.m_UIInfo.m_Attlist_0,
            this.m_UIInfo.m_Attlist_1,
            this.m_UIInfo.m_Attlist_2
        };
        this.m_attText = new UILabel[]
        {
            this.m_UIInfo.m_Label_AttText0,
            this.m_UIInfo.m_Label_AttText1,
            this.m_UIInfo.m_Label_AttText2
        };
        this.m_attValue = new UILabel[]
        {
            this.m_UIInfo.m_Label_AttValue0,
            this.m_UIInfo.m_Label_AttValue1,
            this.m_UIInfo.m_Label_AttValue2
        };
        this.m_attUpText = new UILabel[]
        {
            this.m_UIInfo.m_Label_AttUPText0,
            this.m_UIInfo.m_Label_AttUPText1,
            this.m_UIInfo.m_Label_AttUPText2
        };
        this.m_upValue = new UILabel[]
        {
            this.m_UIInfo.m_Label_AttUpValue0,
            this.m_UIInfo.m_Label_AttUpValue1,
            this.m_UIInfo.m_Label_AttUpValue2
        };
        // Filled only when empty, so running this again does not throw a duplicate-key error. The
        // values are 0-based slot indices that Show expects.
        if (this.m_GetEquipBtns.Count == 0)
        {
            this.m_GetEquipBtns.Add(this.m_UIInfo.m_Button_Weapon, 0);
            this.m_GetEquipBtns.Add(this.m_UIInfo.m_Button_WeaponSec, 1);
            this.m_GetEquipBtns.Add(this.m_UIInfo.m_Button_Armour, 2);
            this.m_GetEquipBtns.Add(this.m_UIInfo.m_Button_Belt, 3);
            this.m_GetEquipBtns.Add(this.m_UIInfo.m_Button_Parts, 4);
        }
        this.m_btnEffect = new GameObject[]
        {
            this.m_UIInfo.m_GameObject_LightOn1,
            this.m_UIInfo.m_GameObject_LightOn2,
            this.m_UIInfo.m_GameObject_LightOn3,
            this.m_UIInfo.m_GameObject_LightOn4,
            this.m_UIInfo.m_GameObject_LightOn5
        };
        this.m_effectpos = new UISprite[]
        {
            this.m_UIInfo.m_Sprite_EquipLight1,
            this.m_UIInfo.m_Sprite_EquipLight2,
            this.m_UIInfo.m_Sprite_EquipLight3,
            this.m_UIInfo.m_Sprite_EquipLight4,
            this.m_UIInfo.m_Sprite_EquipLight5
        };
        this.m_intensify = this.m_UIInfo.m_Button_OneTimeup.GetComponent<UIButton>();
        // onPress rather than onClick is used, so the button can report both press and release for
        // the hold-to-repeat chain.
        this.m_intensify.isEnabled = true;
        UIEventListener.Get(this.m_intensify.gameObject).onPress = new UIEventListener.BoolDelegate(this.Intensify);
        this.m_UIInfo.m_GameObject_ShowTextInfo.gameObject.SetActive(false);
        // The label's original text is captured here as the template, before IntensifySucceedShow
        // overwrites it.
        this.str_EquipIntensifyAddLv = this.m_UIInfo.m_Label_EquipIntensifyAddLv.text;
        this.str_percent = DataHelper.GetValue_ByIndex_AttributeName("Percent").m_Name;
        UIEventListener.Get(this.m_UIInfo.m_Button_Weapon).onClick = new UIEventListener.VoidDelegate(this.ChangeEquip);
        UIEventListener.Get(this.m_UIInfo.m_Button_WeaponSec).onClick = new UIEventListener.VoidDelegate(this.ChangeEquip);
        UIEventListener.Get(this.m_UIInfo.m_Button_Armour).onClick = new UIEventListener.VoidDelegate(this.ChangeEquip);
        UIEventListener.Get(this.m_UIInfo.m_Button_Belt).onClick = new UIEventListener.VoidDelegate(this.ChangeEquip);
        UIEventListener.Get(this.m_UIInfo.m_Button_Parts).onClick = new UIEventListener.VoidDelegate(this.ChangeEquip);
        // Requires an object tagged "GameAll" with a GameAllEx component in the scene.
        this.m_GameAllEx = GameObject.FindGameObjectWithTag("GameAll").GetComponent<GameAllEx>();
    }

    private void ChangeEquip(GameObject go)
    {
        // A button missing from the map falls back to slot 0.
        int curIndex = 0;
        if (this.m_GetEquipBtns.ContainsKey(go))
        {
            curIndex = this.m_GetEquipBtns[go];
        }
        this.Show(curIndex);
    }

    /// <summary>
    /// Destroys every tracked level-up effect.
    /// </summary>
    private void DestroyEffect()
    {
        using (List<GameObject>.Enumerator enumerator = this.m_Effects.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                GameObject current = enumerator.Current;
                UnityEngine.Object.Destroy(current);
            }
        }
    }
}
