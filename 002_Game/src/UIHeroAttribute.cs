/*
 * Shows one hero's attribute page inside the hero detail panel: the experience bar, level and
 * level cap, story text, four ability sliders and a scrolling list of attribute rows. Active
 * stores the hero id before the base activation, and ActiveComplete then runs Init, which shows
 * the view and calls RefreshShow. InitView attaches the view under UIHeroDetailInfo, wires the
 * buttons and hides a row template. RefreshShow destroys the previous rows and rebuilds them
 * through AddAttr, which stacks each new row by the running m_nAttrInfoNum count. RefreshExpBar
 * runs before freshHeroLevel, so freshHeroLevel has the final say on which level buttons and
 * labels are visible.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//--------------------------------->UI属性界面
class UIHeroAttribute : UIBasePanel 
{
    #region 实例初始化


    /// <summary>
    /// Set by every constructor call, so Instance returns the most recently built panel and builds
    /// one only when none exists yet.
    /// </summary>
    private static UIHeroAttribute _Script;
    // FRAME_HEROATTRIBUTE：英雄属性
    public UIHeroAttribute(FrameID id,Enum_PrefabName resName ,eUIPrioType impower = eUIPrioType.Prio_Default):base(id,resName,impower)
      {
          _Script = this;
      }

    #endregion
    public UI_HeroAttributeUI m_UIInfo;
    public GameObject m_UIView;
    UISlider[] AttSlider;
    UILabel[] AttLabel;
    int m_heroId;
    /// <summary>
    /// Indices into the hero's final property array. RefreshShow lists these first, as whole
    /// numbers, and AddAttr uses membership in this array to show the main-attribute banner on a
    /// row.
    /// </summary>
    static int[] s_nAryMainAttr = new int[]
    {
        9,
        10,
        11,
        12,
    };
    int m_nHeroMaxUpLevel;

    /// <summary>
    /// The argument must be a boxed int hero id, or the cast throws. It is stored before
    /// base.Active so that ActiveComplete can pass it to Init.
    /// </summary>
    public override void Active(object arg)
    {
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
            // 避免场景中没有创建界面，却直接调用的情况。
            _Script = new UIHeroAttribute(FrameID.FRAME_HEROATTRIBUTE, Enum_PrefabName.UI_HeroAttribute);
        }
        return _Script;
    }
    //-------------------------------------------------------
    public void Init(int heroId)
    {
        Create();
        m_heroId = heroId;
        RefreshShow();
    }

    /// <summary>
    /// Requires the UIHeroDetailInfo panel to be already loaded, because this view is re-parented
    /// under its info object and moved to the position of that panel's frame background.
    /// </summary>
    protected override void InitView()
    {
        // 初始化界面
        m_UIView = FrameObj;

        UIHeroDetailInfo hda = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);

        m_UIView.transform.parent = hda.m_UIInfo.transform;
        m_UIView.transform.position = hda.m_UIInfo.m_FrameBG.transform.position;

        // 查找界面组件
        m_UIInfo = FrameObj.GetComponent<UI_HeroAttributeUI>();

        // 增加按钮响应事件
        UIEventListener.Get(m_UIInfo.m_Button_addexp).onClick = AddEXP;
        UIEventListener.Get(m_UIInfo.m_Button_GoQuality).onClick = OnButton_GoQuality;
        // Slot i of these two arrays displays entry i of the hero's ability map, so at most four
        // abilities are shown.
        AttSlider = new UISlider[4]{m_UIInfo.m_Progress_KindBar0,m_UIInfo.m_Progress_KindBar1,
		m_UIInfo.m_Progress_KindBar2,m_UIInfo.m_Progress_KindBar3};
        AttLabel = new UILabel[4] { m_UIInfo.m_Label_KindNum0, m_UIInfo.m_Label_KindNum1,
		m_UIInfo.m_Label_KindNum2,m_UIInfo.m_Label_KindNum3 };

        SetScreenAdapt();

        // 二级属性Cell不显示
        m_UIInfo.m_GameObject_SecAtr.SetActive(false);
        // The component is added to the hidden template once, so every row cloned in AddAttr
        // carries it with its child references already found.
        UIHeroAttribute_GameObject_SecAtr ss=m_UIInfo.m_GameObject_SecAtr.AddComponent<UIHeroAttribute_GameObject_SecAtr>();
        ss.Init();
    }

    bool IsScreenAdapt = false;
    /// <summary>
    /// Shifts the top element left by the screen's adapt delta. The first call records its original
    /// local position, so later calls work from that saved position instead of adding the shift
    /// again.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        // No shift is applied when the layout uses the camera field of view rather than full
        // screen.
        if (sa.m_bUseFullScreen == false && sa.m_bUseCameraFov == true)
        {
            return;
        }

        if (IsScreenAdapt == false)
        {
            IsScreenAdapt = true;
            m_TopTitleVec3 = m_UIInfo.m_uipos.transform.localPosition;
        }
        float iPosX = m_TopTitleVec3.x - sa.m_fAdaptDeltaX;
        float iPosY = m_TopTitleVec3.y;
        float iPosZ = m_TopTitleVec3.z;

        m_UIInfo.m_uipos.transform.localPosition = new Vector3(iPosX, iPosY, iPosZ);
    }

    Vector3 m_TopTitleVec3;

    void Create()
    {
        NGUITools.SetActive(m_UIView, true);
    }
    //------------------------------------------------
    public void RefreshShow()
    {

        // 获取英雄属性信息
        Class_HeroProperty HeroData = Data_HeroProperty.GetData().m_Data[m_heroId];

        // 刷新当前经验
        RefreshExpBar();

        // 刷新显示名主角描述
        m_UIInfo.m_Label_HeroInt.text = HeroData.m_heroInfo.m_HeroStory;

        CData_Hero_Element Hero = CData_Hero.GetInstance().GetValue_ByID(m_heroId);

        // 刷新英雄属性
        if (false == Hero.GetError())
        {
            for (int emAbility = 0; emAbility < Hero.m_AbilityMap.Length; ++emAbility)
            {
                if (emAbility >= AttSlider.Length)
                {
                    break;
                }

                // Ability values map to slider fill at one tenth each; for example, an ability of
                // 7 gives a fill of 0.7 and the label "7".
                AttSlider[emAbility].value = Hero.m_AbilityMap[emAbility] / 10f;
                AttLabel[emAbility].text = Hero.m_AbilityMap[emAbility].ToString();
            }
        }

        float[] HeroProperty = HeroData.m_heroFinalProperty;
        int nCount = HeroProperty.Length;

        // 移除 二级属性
        foreach (GameObject oGo in m_GetAttrInfos.Keys)
        {
            GameObject.Destroy(oGo);
        }
        m_GetAttrInfos.Clear();
        m_nAttrInfoNum = 0;

        foreach (int iShow in s_nAryMainAttr)
        {
            // Main attributes are cast to int, so a value of 1234.8 shows as "1234".
            AddAttr(iShow, ((int)HeroProperty[iShow]).ToString());
        }

        for (int emAttr = 0; emAttr < nCount; ++emAttr)
        {
            switch ((CData_Hero_Element.emAttr)emAttr)
            {
                case CData_Hero_Element.emAttr.EA_HpGrowth:
                case CData_Hero_Element.emAttr.EA_AttGrowth:
                case CData_Hero_Element.emAttr.EA_LightDefGrowth:
                case CData_Hero_Element.emAttr.EA_DarkDefGrowth:

                case CData_Hero_Element.emAttr.EA_LightThrough:
                case CData_Hero_Element.emAttr.EA_DarkThrough:
                case CData_Hero_Element.emAttr.EA_HitOdds:
                case CData_Hero_Element.emAttr.EA_CritMultSub:
                case CData_Hero_Element.emAttr.EA_RealDamage:
                    // Attributes in this group show their raw float value and are left out
                    // entirely when zero.
                    if (HeroProperty[emAttr] != 0)
                    {
                        AddAttr(emAttr, HeroProperty[emAttr].ToString());
                    }
                    break;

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
                    if (HeroProperty[emAttr] != 0)
                    {
                        // Attributes in this group are stored in tenths of a percent; for example,
                        // a value of 155 is shown as "15.5%". Zero values are skipped.
                        AddAttr(emAttr, (HeroProperty[emAttr] / 10).ToString() + "%");
                    }
                    break;

                default:
                    break;
            }
        }
        // Called after all rows exist, so the scroll view fits the new content.
        UIScrollView sv = m_UIInfo.m_Panel.GetComponent<UIScrollView>();
        if(sv!=null)
            sv.ResetPosition();
    }
    /// <summary>
    /// Count of rows added since the last RefreshShow. It sets each new row's vertical offset.
    /// </summary>
    int m_nAttrInfoNum;
    /// <summary>
    /// 增加属性显示Cell
    /// </summary>
    /// <param name="nAttrIndex"></param>
    /// <param name="strfAttr"></param>
    void AddAttr(int nAttrIndex, string strfAttr)
    {
        GameObject itemGO = GameObject.Instantiate(m_UIInfo.m_GameObject_SecAtr) as GameObject;
        itemGO.transform.parent = m_UIInfo.m_Panel.transform;
        itemGO.transform.localScale = Vector3.one;
        // Rows stack 45 units apart from y = -5: the first row sits at -5, the second at -50 and
        // the third at -95.
        itemGO.transform.localPosition = new Vector3(0, (-5) - m_nAttrInfoNum * 45, 0);
        itemGO.SetActive(true);
        m_nAttrInfoNum++;

        UIHeroAttribute_GameObject_SecAtr s = itemGO.GetComponent<UIHeroAttribute_GameObject_SecAtr>();
        // The value stored is the row's 1-based position. The keys are what RefreshShow destroys
        // on the next refresh.
        m_GetAttrInfos.Add(itemGO, m_nAttrInfoNum);

        UILabel lb_name = itemGO.transform.FindChild("Label_AtrName").GetComponent<UILabel>();
        UILabel lb_value = itemGO.transform.FindChild("Label_AtrNum").GetComponent<UILabel>();

        if (lb_name != null && lb_value != null)
        {
            string strAttrName = String.Empty;

            // The display name is looked up by the enum member name without its prefix; for
            // example, EA_Dodge becomes the key "Dodge". If the lookup fails, the name label is
            // left empty.
            string IndexStr = ((CData_Hero_Element.emAttr)(nAttrIndex)).ToString().Replace("EA_", String.Empty);
            CData_AttributeName_Element AttributeName = DataHelper.GetValue_ByIndex_AttributeName(IndexStr);
            if (false == AttributeName.GetError())
            {
                strAttrName = AttributeName.m_Name;
            }

            lb_name.text = strAttrName;
            lb_value.text = strfAttr;
        }

        bool bIsMainAttr = StaticMethod.ArrayHas<int>(s_nAryMainAttr, nAttrIndex);
        bool bIsDisplayVipInfo = bIsMainAttr && (UnitySystemConf.SystemData.m_ucVipLv > 0);
        bIsDisplayVipInfo = false;

        s.m_GameObject_VipAdd.SetActive(bIsDisplayVipInfo);

        s.m_Sprite_BannerMain.gameObject.SetActive(bIsMainAttr);
        s.m_Label_MainAtrNum.gameObject.SetActive(bIsMainAttr && bIsDisplayVipInfo);
        s.Label_AtrNum.gameObject.SetActive(!bIsDisplayVipInfo);
        if (bIsMainAttr)
        {
            s.m_Label_VIPLv.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();

            CData_Vip_Element vipElement = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
            s.m_Label_AtrAddNum.text = vipElement.m_AttributeAdd.ToString() + "%";
        }
        if (bIsDisplayVipInfo)
        {
            s.m_Label_MainAtrNum.text = strfAttr;
        }
    }

    /// <summary>
    /// Holds references to one row's child widgets. Init finds them by child path, so the
    /// template's child names must match these strings.
    /// </summary>
    private class UIHeroAttribute_GameObject_SecAtr : MonoBehaviour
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
            Label_AtrName = transform.FindChild("Label_AtrName").GetComponent<UILabel>();
            Label_AtrNum = transform.FindChild("Label_AtrNum").GetComponent<UILabel>();

            m_Sprite_BannerMain = transform.FindChild("m_Sprite_BannerMain").GetComponent<UISprite>();
            m_Label_MainAtrNum = transform.FindChild("m_Label_MainAtrNum").GetComponent<UILabel>();
            m_GameObject_VipAdd = transform.FindChild("m_GameObject_VipAdd").gameObject;
            m_Label_VIPLv = transform.FindChild("m_GameObject_VipAdd/m_Label_VIPLv").GetComponent<UILabel>();
            m_Label_AtrAddNum = transform.FindChild("m_GameObject_VipAdd/m_Label_AtrAddNum").GetComponent<UILabel>();
        }
    }
    /// <summary>
    /// Maps each row object created by AddAttr to its order. RefreshShow uses the keys to destroy
    /// old rows.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAttrInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// 刷新经验条显示
    /// </summary>
    void RefreshExpBar()
    {
        // Experience rows are looked up by type: 1 for the main hero and 2 for every other hero.
        // Non-main heroes also get the add-experience button, although freshHeroLevel may change
        // that afterwards.
        int CurLevel = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroLevel;
        int iCurLevelExp = 0;
        int iNextLevelLeftExp = 0;

        int nType = 0;
        if (m_heroId != Data_HeroProperty.MainHeroID)
		{
			nType = 2;
			m_UIInfo.m_Button_addexp.SetActive(true);
		}
		else
		{
			nType = 1;
			m_UIInfo.m_Button_addexp.SetActive(false);
		}

        CData_Exp_Element expThis = CData_Exp.GetInstance().GetValue_BytypeAndLevel(nType, CurLevel);
        CData_Exp_Element expNext = CData_Exp.GetInstance().GetValue_BytypeAndLevel(nType, CurLevel + 1);

        iCurLevelExp = expThis.m_NeedExp;

        if (false == expNext.GetError())
        {
            // The span from the current level's threshold to the next level's threshold. It stays
            // 0 when there is no next-level row.
            iNextLevelLeftExp = expNext.m_NeedExp - iCurLevelExp;
        }

        if (iNextLevelLeftExp == 0)
        {
            m_UIInfo.m_ProgressBar_exp.value = 1;
        }
        else
        {
            // Progress is the experience gained within the level divided by that span; for
            // example, thresholds of 100 and 250 with 175 experience give (175-100)/150 = 0.5.
            // With a zero span the bar is full and the number labels are not updated.
            m_UIInfo.m_ProgressBar_exp.value = (float)(UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroExp - iCurLevelExp) / iNextLevelLeftExp;
            m_UIInfo.m_Label_HeroExp.text = (UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroExp - iCurLevelExp).ToString();
            m_UIInfo.m_Label_HeroNextExp.text = iNextLevelLeftExp.ToString();
        }
        //英雄等级.
        freshHeroLevel(CurLevel);

    }
    //-------------------------按钮响应相关函数-------------
    void AddEXP(GameObject go)
    {
        // Filled field by field and passed to the eat-experience panel, typed as a hero so that
        // panel feeds this hero.
        HeroExpListData HeroExpList;
        HeroExpList.mID = m_heroId;
        HeroExpList.EatExpType = Enum_EatExpType.Hero;

        Mgr.UI.Active(FrameID.FRFRAME_HEROEATEXP, HeroExpList, true);
    }

    void OpenDetailInfo(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_HERODETAILINFOPRO, m_heroId);
    }
    void OnButton_GoQuality(GameObject go)
    {
        Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).OpenHeroEvolution(true);
    }

    public void ClosedView()
    {
        // Deactivates only when the view object still exists.
        if (m_UIView)
        {
            DeActive();
        }
    }

    private void freshHeroLevel(int nCurLevel)
    {
        // Heroes 1 and 2 have their level labels and both level buttons hidden, and the method
        // returns before any cap is read.
        bool bIsFixedLevel = (m_heroId == 1 || m_heroId == 2);
        if (bIsFixedLevel)
        {
            m_UIInfo.m_Label_lvMax.gameObject.SetActive(false);
            m_UIInfo.m_Label_LvMaxInfo.gameObject.SetActive(false);
            m_UIInfo.m_Label_NextlvMax.gameObject.SetActive(false);
            m_UIInfo.m_Button_GoQuality.SetActive(false);
            m_UIInfo.m_Button_addexp.SetActive(false);
            m_UIInfo.m_Label_HeroLv.gameObject.SetActive(false);
            return;
        }

        bool bIsChangeRank = false;
       // Gets the current level cap. It also sets bIsChangeRank, which decides below whether
       // reaching the cap offers the quality button or only shows the cap.
       int nMaxUpLevel= StaticMethod.GetHeroMaxUpLevel(m_heroId, ref bIsChangeRank );

        //英雄最大等级.
        m_UIInfo.m_Label_HeroLv.gameObject.SetActive(true);
        m_UIInfo.m_Label_lvMax.text = string.Format("/{0}", nMaxUpLevel);
        //英雄当前等级.
        m_UIInfo.m_Label_HeroLv.text = string.Format("Lv.{0}", nCurLevel);
        //判断是否能开新界面进化.
        if (nCurLevel >= nMaxUpLevel)
        {
            if (bIsChangeRank)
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
                int iLevelQuality = 0;
                // Reads the cap reached at the next level, along with its quality, from the level
                // that follows the current one.
                int nLvMax = StaticMethod.GetMaxUpLevelByLevel(nCurLevel+1, out iLevelQuality);
                m_UIInfo.m_Label_NextlvMax.text = nLvMax.ToString();
                try
                { 
                    CData_AttributeName_Element attributeElement = DataHelper.GetValue_ByIndex_AttributeName("HeroAttributeLvMaxInfo");
                    // Rounds the quality down to a multiple of ten; for example, 37 becomes 30,
                    // which gives the name key "HeroQuality30".
                    iLevelQuality = (iLevelQuality / 10) * 10;
                    CData_AttributeName_Element qualityElement = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + iLevelQuality);
                    // The format text takes the quality name as {0} and the next cap as {1}. Any
                    // lookup or format exception is logged as a warning, and the label keeps its
                    // previous text.
                    m_UIInfo.m_Label_LvMaxInfo.text = string.Format(attributeElement.m_Name, qualityElement.m_Name, nLvMax);
                }
                catch(Exception e)
                {
                    ILog.Warn(e.Message);
                }
            }
        }
        else
        {
            // Below the cap only the cap label and the add-experience button are shown.
            m_UIInfo.m_Label_lvMax.gameObject.SetActive(true);
            m_UIInfo.m_Label_NextlvMax.gameObject.SetActive(false);
            m_UIInfo.m_Label_LvMaxInfo.gameObject.SetActive(false);
            m_UIInfo.m_Button_GoQuality.SetActive(false);
            m_UIInfo.m_Button_addexp.SetActive(true);
        }
    }

}
