/*
 * Shows one hero's attribute page inside the hero detail panel: ability bars, experience progress,
 * level cap state and a scrolling list of attribute rows. Active stores the hero id, and
 * ActiveComplete feeds it to Init, which shows the view and runs RefreshShow. InitView runs before
 * that and does the one-time setup: it moves the view under the detail panel, wires the buttons
 * and prepares a hidden row template. RefreshShow rebuilds everything from the hero property
 * tables and the player's hero data, cloning the template once per attribute row through AddAttr.
 * The dictionary of cloned rows and the row counter are shared between RefreshShow and AddAttr,
 * and must be reset before every rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class UIHeroAttribute : UIBasePanel
{
    public UI_HeroAttributeUI m_UIInfo;
    /// <summary>
    /// Lazily created singleton. The constructor also overwrites it, so the most recently
    /// constructed panel is the one Instance returns.
    /// </summary>
    static UIHeroAttribute _Script = null;
    public GameObject m_UIView = null;
    /// <summary>
    /// Four sliders and four labels, paired by index. They are filled from the hero's ability map
    /// in RefreshShow.
    /// </summary>
    private UISlider[] AttSlider;
    private UILabel[] AttLabel;
    private int m_heroId = 0;
    private int m_nHeroMaxUpLevel = 0;
    private int m_nAttrInfoNum = 0;
    /// <summary>
    /// Maps each cloned attribute row to its 1-based position in the list. RefreshShow uses the
    /// keys to destroy the old rows before it builds new ones.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAttrInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Guards the one-time capture of the title's original local position. Repeated adapt calls
    /// then offset from that position instead of stacking offsets.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;

    public UIHeroAttribute(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int hero id; any other type throws here before the base
        // activation runs.
        m_heroId = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Init(m_heroId);
    }

    public static UIHeroAttribute Instance()
    {
        if (_Script == null)
        {
            _Script = new UIHeroAttribute(FrameID.FRAME_HEROATTRIBUTE, Enum_PrefabName.UI_HeroAttribute, eUIPrioType.Prio_Default);
        }
        return _Script;
    }

    public void Init(int heroId)
    {
        Create();
        m_heroId = heroId;
        RefreshShow();
    }


    protected override void InitView()
    {
        // Parents this panel's view to the hero detail panel and places it over that panel's
        // background. The detail panel must already exist when this view is built.
        m_UIView = FrameObj;

        var heroDetailPanel = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        m_UIView.transform.parent = heroDetailPanel.m_UIInfo.transform;
        m_UIView.transform.position = heroDetailPanel.m_UIInfo.m_FrameBG.transform.position;

        m_UIInfo = m_UIView.GetComponent<UI_HeroAttributeUI>();

        UIEventListener.Get(m_UIInfo.m_Button_DetailInfo).onClick = OpenDetailInfo;
        UIEventListener.Get(m_UIInfo.m_Button_addexp).onClick = AddEXP;
        UIEventListener.Get(m_UIInfo.m_Button_GoQuality).onClick = OnButton_GoQuality;

        AttSlider = new UISlider[] { m_UIInfo.m_Progress_KindBar0, m_UIInfo.m_Progress_KindBar1, m_UIInfo.m_Progress_KindBar2, m_UIInfo.m_Progress_KindBar3 };
        AttLabel = new UILabel[] { m_UIInfo.m_Label_KindNum0, m_UIInfo.m_Label_KindNum1, m_UIInfo.m_Label_KindNum2, m_UIInfo.m_Label_KindNum3 };

        SetScreenAdapt();

        // The row template stays hidden and only serves as the source for clones. The component is
        // added to the template so every Instantiate copy carries it, with its child references
        // pointing into the copy.
        m_UIInfo.m_GameObject_SecAtr.SetActive(false);
        var scriptComponent = m_UIInfo.m_GameObject_SecAtr.AddComponent<UIHeroAttribute_GameObject_SecAtr>();
        scriptComponent.Init();
    }

    public override void SetScreenAdapt()
    {
        // Can be called before InitView has assigned the UI component, in which case it does
        // nothing.
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        // No shift is applied when the screen is not in full-screen mode and camera-FOV adaptation
        // is in use.
        if (!sa.m_bUseFullScreen && sa.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIInfo.m_uipos.transform.localPosition;
        }

        float newPosX, newPosY, newPosZ;
        // Only the x axis moves. For example, an original x of 100 with an adapt delta of 20 gives
        // 80 on every call, because the base value is cached rather than read back.
        newPosX = m_TopTitleVec3.x - sa.m_fAdaptDeltaX;
        newPosY = m_TopTitleVec3.y;
        newPosZ = m_TopTitleVec3.z;
        m_UIInfo.m_uipos.transform.localPosition = new Vector3(newPosX, newPosY, newPosZ);
    }

    private void Create()
    {
        NGUITools.SetActive(m_UIView, true);
    }

    /// <summary>
    /// Attribute indices always shown first as whole numbers. None of them appear in RefreshShow's
    /// switch, so they are never added twice.
    /// </summary>
    static int[] s_nAryMainAttr = { (int)CData_Hero_Element.emAttr.EA_Hp, (int)CData_Hero_Element.emAttr.EA_Att, 
                             (int)CData_Hero_Element.emAttr.EA_LightDef, (int)CData_Hero_Element.emAttr.EA_DarkDef};

    public void RefreshShow()
    {
        // Indexes the property table directly by hero id.
        Class_HeroProperty data = Data_HeroProperty.GetData().m_Data[m_heroId];
        RefreshExpBar();
        m_UIInfo.m_Label_HeroInt.text = data.m_heroInfo.m_HeroStory;
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        if (!element.GetError())
        {
            // Ability values are scaled by a tenth for the slider, so a value of 7 gives 0.7.
            // Entries past the four sliders are ignored.
            for (int i = 0; i < element.m_AbilityMap.Length; i++)
            {
                if (i >= AttSlider.Length)
                {
                    break;
                }
                AttSlider[i].value = element.m_AbilityMap[i] / 10.0f;
                AttLabel[i].text = element.m_AbilityMap[i].ToString();
            }
        }

        float[] ary = data.m_heroFinalProperty;
        int n = ary.Length;

        //先清掉
        foreach (GameObject obj in m_GetAttrInfos.Keys)
        {
            GameObject.Destroy(obj);
        }
        m_GetAttrInfos.Clear();
        m_nAttrInfoNum = 0;

        //主要属性
        foreach (int nIndex in s_nAryMainAttr)
        {
            AddAttr(nIndex, ((int)ary[nIndex]).ToString());
        }

        //添加二级属性
        for (int i = 0; i < n; i++)
        {
            switch ((CData_Hero_Element.emAttr)i)
            {
                //等于0的不需要显示
                case CData_Hero_Element.emAttr.EA_HpGrowth:
                case CData_Hero_Element.emAttr.EA_AttGrowth:
                case CData_Hero_Element.emAttr.EA_LightDefGrowth:
                case CData_Hero_Element.emAttr.EA_DarkDefGrowth:
                case CData_Hero_Element.emAttr.EA_LightThrough:
                case CData_Hero_Element.emAttr.EA_DarkThrough:
                case CData_Hero_Element.emAttr.EA_HitOdds:
                case CData_Hero_Element.emAttr.EA_CritMultSub:
                case CData_Hero_Element.emAttr.EA_RealDamage:
                    // These values are shown raw and only when non-zero.
                    if (ary[i] != 0)
                    {
                        AddAttr(i, ary[i].ToString());
                    }
                    break;
                //除以10,显示为百分比
                case CData_Hero_Element.emAttr.EA_Dodge:
                case CData_Hero_Element.emAttr.EA_Sorb:
                case CData_Hero_Element.emAttr.EA_Crit:
                case CData_Hero_Element.emAttr.EA_CritSub:
                case CData_Hero_Element.emAttr.EA_CritMultAdd:
                case CData_Hero_Element.emAttr.EA_TreatAdd:
                case CData_Hero_Element.emAttr.EA_BeTreatAdd:
                case CData_Hero_Element.emAttr.EA_HpPer:
                case CData_Hero_Element.emAttr.EA_FloatRes:
                case CData_Hero_Element.emAttr.EA_SilenceRes:
                case CData_Hero_Element.emAttr.EA_DizzyRes:
                case CData_Hero_Element.emAttr.EA_PushRes:
                case CData_Hero_Element.emAttr.EA_HumanHurtSub:
                case CData_Hero_Element.emAttr.EA_BloodHurtSub:
                case CData_Hero_Element.emAttr.EA_WolfHurtSub:
                case CData_Hero_Element.emAttr.EA_DevilHurtSub:
                    // Stored in tenths of a percent, so 155 displays as "15.5%".
                    if (ary[i] != 0)
                    {
                        AddAttr(i, (ary[i] / 10.0f).ToString() + "%");
                    }
                    break;
            }
        }

        var pannel = m_UIInfo.m_Panel.GetComponent<UIScrollView>();
        if(pannel != null)
        {
            // Scrolls the list back to its start after the rows change.
            pannel.ResetPosition();
        }
    }

    void AddAttr(int nAttrIndex, string strfAttr)
    {
        GameObject nNew = (GameObject)GameObject.Instantiate(m_UIInfo.m_GameObject_SecAtr);
        nNew.transform.parent = m_UIInfo.m_Panel.transform;
        nNew.transform.localScale = Vector3.one;
        // Rows stack downward 45 units apart, starting at -5: the first row sits at y -5, the
        // second at -50, the third at -95.
        nNew.transform.localPosition = new Vector3(0, -5 - m_nAttrInfoNum * 45f, 0);
        nNew.SetActive(true);
        m_nAttrInfoNum++;

        UIHeroAttribute_GameObject_SecAtr scGameObject_SecAtr = nNew.GetComponent<UIHeroAttribute_GameObject_SecAtr>();

        // The counter has already been incremented, so stored positions start at 1.
        m_GetAttrInfos.Add(nNew, m_nAttrInfoNum);

        UILabel Label_AtrName = nNew.transform.FindChild("Label_AtrName").GetComponent<UILabel>();
        UILabel Label_AtrNum = nNew.transform.FindChild("Label_AtrNum").GetComponent<UILabel>();
        
        //设置属性名，数值
        if (Label_AtrName != null && Label_AtrNum != null)
        {
            string strName = string.Empty;

            // Looks up the display name by the enum name without its prefix, so EA_Crit becomes
            // "Crit". If the lookup fails, the name label is left empty.
            string strAttrname = ((CData_Hero_Element.emAttr)nAttrIndex).ToString().Replace("EA_", "");
            CData_AttributeName_Element AttributeName_Element = DataHelper.GetValue_ByIndex_AttributeName(strAttrname);

            if (!AttributeName_Element.GetError())
            {
                strName = AttributeName_Element.m_Name;
            }

            Label_AtrName.text = strName;
            Label_AtrNum.text = strfAttr;
        }

        bool isMainAttr = StaticMethod.ArrayHas<int>(s_nAryMainAttr, nAttrIndex);
        bool isVipAdd = isMainAttr && UnitySystemConf.SystemData.m_ucVipLv > 0;
        isVipAdd = false;
        scGameObject_SecAtr.m_GameObject_VipAdd.SetActive(isVipAdd);
        scGameObject_SecAtr.m_Sprite_BannerMain.gameObject.SetActive(isMainAttr);
        scGameObject_SecAtr.m_Label_MainAtrNum.gameObject.SetActive(isMainAttr && isVipAdd);
        scGameObject_SecAtr.Label_AtrNum.gameObject.SetActive(!isVipAdd);

        // Main attribute rows always receive the VIP level and that level's bonus percentage.
        // Whether the VIP group is visible is decided separately above.
        if (isMainAttr)
        {
            scGameObject_SecAtr.m_Label_VIPLv.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();
            CData_Vip_Element VipElement = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
            scGameObject_SecAtr.m_Label_AtrAddNum.text = VipElement.m_AttributeAdd.ToString() + "%";
        }

        if (isVipAdd)
        {
            scGameObject_SecAtr.m_Label_MainAtrNum.text = strfAttr;
        }
    }

    private void RefreshExpBar()
    {
        int heroCurLevel = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroLevel;
        int ExpMin = 0;
        int ExpMax = 0;
        int nType = 0;

        // Experience table type 1 is used for the main hero, which also never offers the
        // add-experience button. All other heroes use type 2.
        if(m_heroId == Data_HeroProperty.MainHeroID)
        {
            nType = 1;
            m_UIInfo.m_Button_addexp.SetActive(false);
        }
        else
        {
            nType = 2;
            m_UIInfo.m_Button_addexp.SetActive(true);
        }
        CData_Exp_Element expCurLv = CData_Exp.GetInstance().GetValue_BytypeAndLevel(nType, heroCurLevel);
        CData_Exp_Element expNextLv = CData_Exp.GetInstance().GetValue_BytypeAndLevel(nType, heroCurLevel + 1);
        // The current level's requirement is the bar's floor, and the gap to the next level's
        // requirement is its length. When there is no next-level entry, ExpMax stays 0 and the bar
        // is shown full.
        ExpMin = expCurLv.m_NeedExp;
        if (!expNextLv.GetError())
        {
            ExpMax = expNextLv.m_NeedExp - ExpMin;
        }
        if (ExpMax == 0)
        {
            m_UIInfo.m_ProgressBar_exp.value = 1;
        }
        else
        {
            // Example: the current level needs 100, the next needs 250 and the hero has 160
            // experience. The bar reads 60/150 = 0.4, and the labels show "60" and "150".
            m_UIInfo.m_ProgressBar_exp.value = (UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroExp - ExpMin) / (float)ExpMax;
            m_UIInfo.m_Label_HeroExp.text = (UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroExp - ExpMin).ToString();
            m_UIInfo.m_Label_HeroNextExp.text = ExpMax.ToString();
        }

        // Runs last so its button and label visibility overrides the add-experience state set
        // above.
        freshHeroLevel(heroCurLevel);
    }

    //吃经验
    void AddEXP(GameObject go)
    {
        // Declared without new and filled field by field, which compiles only because
        // HeroExpListData is a struct.
        HeroExpListData args;
        args.mID = m_heroId;
        args.EatExpType = Enum_EatExpType.Hero;
        Mgr.UI.Active(FrameID.FRFRAME_HEROEATEXP, args, true, eUIPrioType.Prio_Default);
    }

    void OpenDetailInfo(GameObject go)
    {
       
        Mgr.UI.Active(FrameID.FRAME_HERODETAILINFOPRO, m_heroId, true, eUIPrioType.Prio_Default);
    }

    void OnButton_GoQuality(GameObject go)
    {
        var heroDetailPanel = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);

        // Switches the detail panel over to its evolution view.
        heroDetailPanel.OpenHeroEvolution(true);
    }

    public void ClosedView()
    {
        // Uses Unity's object truthiness, so a view that was never built or has been destroyed
        // skips DeActive.
        if (m_UIView)
        {
            DeActive();
        }
    }

    private void freshHeroLevel(int nCurLevel)
    {
        // Heroes 1 and 2 hide all level, cap and upgrade controls, and the method returns early.
        bool bScientistHero = m_heroId == 1 || m_heroId == 2; //是1号和2号
        if (bScientistHero)
        {
            //科学家:设置为不显示
            m_UIInfo.m_Label_lvMax.gameObject.SetActive(false);
            m_UIInfo.m_Label_LvMaxInfo.gameObject.SetActive(false);
            m_UIInfo.m_Label_NextlvMax.gameObject.SetActive(false);
            m_UIInfo.m_Button_GoQuality.SetActive(false);
            m_UIInfo.m_Button_addexp.SetActive(false);
            m_UIInfo.m_Label_HeroLv.gameObject.SetActive(false);

            return;
        }

        bool bMaxLevel = false;
        // Returns the current level cap. The ref flag reports whether that cap is the absolute
        // maximum or can still be raised by upgrading quality.
        int nMaxHeroLevel = StaticMethod.GetHeroMaxUpLevel(m_heroId, ref bMaxLevel);

        m_UIInfo.m_Label_HeroLv.gameObject.SetActive(true);
        m_UIInfo.m_Label_lvMax.text = string.Format("/{0}", nMaxHeroLevel);
        m_UIInfo.m_Label_HeroLv.text = string.Format("Lv.{0}", nCurLevel);

        

        // At or above the cap there are two cases: at the final cap, only the cap label stays;
        // otherwise the quality button and the next-cap hint are shown. Below the cap, only
        // experience can be added.
        if (nCurLevel >= nMaxHeroLevel)
        {
            if (bMaxLevel)
            {
                m_UIInfo.m_Label_lvMax.gameObject.SetActive(true); 
                m_UIInfo.m_Label_LvMaxInfo.gameObject.SetActive(false);
                m_UIInfo.m_Label_NextlvMax.gameObject.SetActive(false);
                m_UIInfo.m_Button_GoQuality.SetActive(false);
                m_UIInfo.m_Button_addexp.SetActive(false);
            }
            else
            {
                m_UIInfo.m_Button_GoQuality.SetActive(true);
                m_UIInfo.m_Button_addexp.SetActive(false);
                m_UIInfo.m_Label_lvMax.gameObject.SetActive(true);
                m_UIInfo.m_Label_LvMaxInfo.gameObject.SetActive(true);
                m_UIInfo.m_Label_NextlvMax.gameObject.SetActive(true);
                int nQuality;   //品阶数,仅用作比较等级用,不用于在界面显示
                // Gets the cap that applies once the hero passes the current level. The quality
                // number it returns is used only to pick a text key.
                int nNextMaxLevel = StaticMethod.GetMaxUpLevelByLevel(nCurLevel + 1, out nQuality);
                m_UIInfo.m_Label_NextlvMax.text = nNextMaxLevel.ToString();

                try
                {
                    CData_AttributeName_Element ElementInfo = DataHelper.GetValue_ByIndex_AttributeName("HeroAttributeLvMaxInfo");
                    // Rounds the quality down to a multiple of ten, so 37 becomes 30 and reads the
                    // "HeroQuality30" entry.
                    nQuality = (nQuality/10) * 10;
                    CData_AttributeName_Element qualityInfo = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + nQuality);
                    // The stored name text is used as a format pattern, with {0} for the quality
                    // name and {1} for the next cap.
                    m_UIInfo.m_Label_LvMaxInfo.text = string.Format(ElementInfo.m_Name, qualityInfo.m_Name, nNextMaxLevel);
                }
                catch (Exception e)
                {
                    // A failed lookup or a malformed pattern only logs a warning, leaving the hint
                    // label with its previous text.
                    ILog.Warn(e.Message);
                }
            }
        }
        else
        {
            m_UIInfo.m_Label_lvMax.gameObject.SetActive(true);
            m_UIInfo.m_Label_NextlvMax.gameObject.SetActive(false);
            m_UIInfo.m_Label_LvMaxInfo.gameObject.SetActive(false); 
            m_UIInfo.m_Button_GoQuality.SetActive(false);
            m_UIInfo.m_Button_addexp.SetActive(true);
        }

    }

    /// <summary>
    /// Holds references to one attribute row's child widgets, so AddAttr can toggle banner, VIP and
    /// value parts without searching for them.
    /// </summary>
    class UIHeroAttribute_GameObject_SecAtr : MonoBehaviour
    {
        public UILabel Label_AtrName;
        public UILabel Label_AtrNum;
        public UISprite m_Sprite_BannerMain;
        public UILabel m_Label_MainAtrNum;
        public GameObject m_GameObject_VipAdd;
        public UILabel m_Label_VIPLv;
        public UILabel m_Label_AtrAddNum;

        public void Init()
        {
            // Finds children by fixed names. The VIP labels are nested under the VIP group object,
            // so their paths include that group.
            Label_AtrName = transform.FindChild("Label_AtrName").GetComponent<UILabel>();
            Label_AtrNum = transform.FindChild("Label_AtrNum").GetComponent<UILabel>();
            m_Sprite_BannerMain = transform.FindChild("m_Sprite_BannerMain").GetComponent<UISprite>();
            m_Label_MainAtrNum = transform.FindChild("m_Label_MainAtrNum").GetComponent<UILabel>();
            m_GameObject_VipAdd = transform.FindChild("m_GameObject_VipAdd").gameObject;
            m_Label_VIPLv = transform.FindChild("m_GameObject_VipAdd/m_Label_VIPLv").GetComponent<UILabel>();
            m_Label_AtrAddNum = transform.FindChild("m_GameObject_VipAdd/m_Label_AtrAddNum").GetComponent<UILabel>();
        }
    }
}
