/*
 * Shows a hero's profile panel: four ability bars, camp and type labels, up to four skills, the
 * soul-stone count toward the hero's cost item, and a 3D model with a quality ring effect. Active
 * takes the hero id and opening source from a ShowArg; ActiveComplete then runs ShowUI, which
 * picks the quality from owned hero data or the CData_HeroAdd table and fills the widgets through
 * ShowHeroInfo, and then starts the opening tween. The model and ring are requested only when that
 * tween finishes, and their load callbacks recheck panel state. DeActive destroys the model, ring
 * and music objects, then brings back the resource bar frame unless one of four other panels is
 * active.
 */
using UnityEngine;
using static UnityEngine.Object;
using System.Collections.Generic;
using Game;
using MisaVia;

/// <summary>
/// 英雄简介界面
///已经拥有的英雄通过 HeroListFrame进入，其他通过SelHero进入。
///界面打开和关闭时需要用当前英雄的品质，通过英雄进入时会把品质（m_CurQuality）保存到英雄的信息中；SelHero进入的未拥有的英雄DC表中品质为100，不保存data中。
///控制显示。
internal class CHerolistInt : UIBasePanel
{
    /// <summary>
    /// 从那个界面打开
    /// </summary>
    public enum OpenFrom
    {
        None = 0,        //无
        HeroList,        //从HeroListFrame 打开
        HeroIcon,        //从英雄头像关联到此界面
        SevenDay,        //从七天活动英雄界面打开
        /// <summary>
        /// The explicit 4 matches the implicit numbering: None 0, HeroList 1, HeroIcon 2, SevenDay
        /// 3, LuckDarw 4.
        /// </summary>
        LuckDarw = 4,       //从幸运转盘中的英雄奖励打开
    }
    /// <summary>
    /// Decides whether closing brings back the resource bar, and whether SevenDay or LuckDarw
    /// openings hide the soul-stone and source widgets as if the hero were owned.
    /// </summary>
    public OpenFrom m_openFrom = OpenFrom.None;

    private GameObject musicObj = null;
    public GameObject m_UIView = null;

    /// <summary>
    /// Static, so every instance shares the last view bound in InitView.
    /// </summary>
    public static UI_HerolistIntUI m_UIinfo = null;
    //英雄模型对象
    private GameObject m_model = null;
    //光效
    private GameObject m_effect_quality = null;
    //界面的英雄ID
    private int nCurHeroID = 0;
    //界面的英雄品质
    private int nCurQuality = 0;
    //界面的英雄属性信息
    private UISlider[] AttSlider;
    /// <summary>
    /// AttSlider/AttLabel and the six HeroSkill arrays are parallel: index i of each is the same
    /// on-screen slot, and ShowHeroInfo indexes them all with the same slot number.
    /// </summary>
    private UILabel[] AttLabel;
    private UISprite[] HeroSkillSprite;
    private UILabel[] HeroSkillLabel;
    private UILabel[] HeroSkillLv;
    private UILabel[] HeroSkillLock;
    private UILabel[] HeroSkillTip;
    private GameObject[] HeroSkillBtn;
    //技能按钮
    private Dictionary<GameObject, int> dic_Skill = new Dictionary<GameObject, int>();

    /// <summary>
    /// The only argument type Active accepts; because arg is unboxed, passing null or any other
    /// type throws at the cast.
    /// </summary>
    public struct ShowArg
    {
        public int m_heroId;
        public OpenFrom m_openFrom;
    }

    public CHerolistInt(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    
    }

    public override void Active(object arg)
    {
        // Id and source are stored before base.Active so they are already set for later steps.
        ShowArg arg1 = (ShowArg)arg;
        nCurHeroID = arg1.m_heroId;
        m_openFrom = arg1.m_openFrom;
        base.Active(arg);
	    // The resource bar is closed here and again in ActiveComplete.
	    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close(); 
    }

    protected override void InitView()
    {
        m_UIView = FrameObj;
        m_UIinfo = m_UIView.GetComponent<UI_HerolistIntUI>();

        UIEventListener.Get(m_UIinfo.m_Button_Close).onClick = OnBtnClose;
        UIEventListener.Get(m_UIinfo.m_Button_From).onClick = ShowItemSource;

        AttSlider = new UISlider[]
        {
            m_UIinfo.m_Progress_KindBar0,
            m_UIinfo.m_Progress_KindBar1,
            m_UIinfo.m_Progress_KindBar2,
            m_UIinfo.m_Progress_KindBar3,
        };
        AttLabel = new UILabel[]
        {
            m_UIinfo.m_Label_KindNum0,
            m_UIinfo.m_Label_KindNum1,
            m_UIinfo.m_Label_KindNum2,
            m_UIinfo.m_Label_KindNum3,
        };
        HeroSkillSprite = new UISprite[]
        {
            m_UIinfo.m_Background_Up0,
            m_UIinfo.m_Background_Up1,
            m_UIinfo.m_Background_Up2,
            m_UIinfo.m_Background_Up3,
        };
        HeroSkillLabel = new UILabel[]
        {
            m_UIinfo.m_Label_skillName0,
            m_UIinfo.m_Label_skillName1,
            m_UIinfo.m_Label_skillName2,
            m_UIinfo.m_Label_skillName3,
        };
        HeroSkillLv = new UILabel[]
        {
            m_UIinfo.m_Label_skillSimpleLv0,
            m_UIinfo.m_Label_skillSimpleLv1,
            m_UIinfo.m_Label_skillSimpleLv2,
            m_UIinfo.m_Label_skillSimpleLv3,
        };
        HeroSkillLock = new UILabel[]
        {
            m_UIinfo.m_Label_skillLock0,
            m_UIinfo.m_Label_skillLock1,
            m_UIinfo.m_Label_skillLock2,
            m_UIinfo.m_Label_skillLock3,
        };
        HeroSkillTip = new UILabel[]
        {
            m_UIinfo.m_Label_skillSimpleTip0,
            m_UIinfo.m_Label_skillSimpleTip1,
            m_UIinfo.m_Label_skillSimpleTip2,
            m_UIinfo.m_Label_skillSimpleTip3,
        };
        HeroSkillBtn = new GameObject[]
        {
            m_UIinfo.m_Button_Up0,
            m_UIinfo.m_Button_Up1,
            m_UIinfo.m_Button_Up2,
            m_UIinfo.m_Button_Up3,
        };
        // onPress fires on both press and release, so OnPressSkill shows the description while
        // held and hides it on release.
        for (int i = 0; i < HeroSkillBtn.Length; i++)
        {
            UIEventListener.Get(HeroSkillBtn[i]).onPress = OnPressSkill;
        }

        // The rating background starts hidden and is only visible while the rating sprite is held,
        // via OnShowTip.
        m_UIinfo.m_Sprite_HeroRateBG.gameObject.SetActive(false);
        UIEventListener.Get(m_UIinfo.m_Sprite_HeroRate.gameObject).onPress = OnShowTip;

	// Text uses the two characters "/n" as a line break marker; this turns them into real
	// newlines.
	m_UIinfo.m_HeroRateText.text = m_UIinfo.m_HeroRateText.text.Replace("/n","\n");
    }

    void OnShowTip(GameObject go, bool bIsPress)
    {
        m_UIinfo.m_Sprite_HeroRateBG.gameObject.SetActive(bIsPress);
    }

    public void ShowItemSource(GameObject go)
    {
        // Uses the hero's first cost item; if the table has no row for this hero, the button does
        // nothing.
        CData_HeroAdd_Element mElement = CData_HeroAdd.GetInstance().GetValue_ByID(nCurHeroID);
        if (!mElement.GetError())
        {
            Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO).ShowItemSourceByID(mElement.m_CostItemID1);
        }
    }

    private void OnPressSkill(GameObject go, bool IsPress)
    {
        // Only buttons filled during ShowHeroInfo are in dic_Skill; a button whose slot had no
        // skill is ignored.
        int skillid;
        if (!dic_Skill.TryGetValue(go, out skillid))
        {
            return;
        }
        // Visibility follows the press state, and the text is refreshed on both press and release.
        m_UIinfo.m_GameObject_SkillDec.SetActive(IsPress);
        CData_Skill_Element mElement = CData_Skill.GetInstance().GetValue_BySkillID(skillid);
        if (!mElement.GetError())
        {
            m_UIinfo.m_Label_skillDes.text = mElement.m_SkillTipText.Replace("/n", "\n");
        }
    }

    //关闭
    public void OnBtnClose(GameObject go)
    {
        // DeActive already decides about the resource bar from other open panels; HeroList and
        // SevenDay openings activate it here regardless.
        DeActive();

        if (m_openFrom == OpenFrom.HeroList || m_openFrom == OpenFrom.SevenDay )   //英雄列表进入
        {
            Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // ShowUI must run before PlayAnima, because ShowModel, fired when the tween ends, reads
        // the nCurQuality that ShowUI sets.
        ShowUI();
        PlayAnima();

  	    // Closes the resource bar once more after base activation completes.
  	    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close(); 
    }

    public override void DeActive()
    {
        if (m_model != null)
        {
            Destroy(m_model);
            m_model = null;
        }

        if (m_effect_quality)
        {
            Destroy(m_effect_quality);
            m_effect_quality = null;
        }
        if (musicObj)
        {
            Destroy(musicObj);
            musicObj = null;
        }
        base.DeActive();

        // If any of these four panels is still active, the resource bar is left closed.
        bool bFirstVisible = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME).actived          //角色选择界面
            || Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP).actived              //阵容界面
            || Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).actived                //充值界面
            || Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).actived;       //充值界面（英雄界面弹出）

        if (!bFirstVisible)
        {
            Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
        }
    }

    private void PlayAnima()
    {
        // The tween sits on the same object as UI_HerolistIntUI; it is rewound each time so that
        // ShowModel runs after a full forward play, and it follows Time.timeScale because
        // ignoreTimeScale is false.
        UITweener twn = m_UIinfo.GetComponent<UITweener>();
        twn.ignoreTimeScale = false;
        twn.ResetToBeginning();
        twn.PlayForward();
        twn.SetOnFinished(ShowModel);
    }

    //显示数据
    public void ShowUI()
    {
        if (m_openFrom == OpenFrom.HeroList || m_openFrom == OpenFrom.SevenDay)   //英雄列表进入
        {
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        }

        // Defaults to 10 when the hero is neither owned nor in CData_HeroAdd. Owned heroes use
        // their saved quality, so quality 35 later gives ring "common_guangquan3" (35 / 10 = 3).
        nCurQuality = 10;
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nCurHeroID))    //已经拥有的英雄
        {
            nCurQuality = UnitySystemConf.SystemData.m_heroInfos[nCurHeroID].m_heroQuality;
        }
        else//未拥有英雄
        {
            CData_HeroAdd_Element data = CData_HeroAdd.GetInstance().GetValue_ByID(nCurHeroID);
            if (!data.GetError())
            {
                nCurQuality = data.m_QualityLv;
            }
        }

        //英雄的数据
        CData_Hero_Element mElement = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);

        //英雄名
        m_UIinfo.m_Label_HeroName.text = "" + mElement.m_Name;
        // The star badge only shows when m_StarHeroLogo is above zero.
        m_UIinfo.m_Sprite_HeroRate.gameObject.SetActive(mElement.m_StarHeroLogo > 0);
        // Any earlier music object is destroyed first, so reopening the panel does not stack
        // sounds.
        if (musicObj)
        {
            Destroy(musicObj);
            musicObj = null;
        }
        musicObj = MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(mElement.m_HeroUISound), false, 1.0f, true);

        ShowHeroInfo();
    }

    //显示英雄信息
    private void ShowHeroInfo()
    {
        bool bIshave = (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nCurHeroID));
        // SevenDay and LuckDarw openings hide the soul-stone and source widgets just as ownership
        // does, but skill levels and locks still depend on real ownership (bIshave).
        bool bShowHaveInfo = (bIshave || m_openFrom == OpenFrom.SevenDay || m_openFrom == OpenFrom.LuckDarw);
        m_UIinfo.m_SoulStone.SetActive(!bShowHaveInfo);
        m_UIinfo.m_Button_From.SetActive(!bShowHaveInfo);

        //当前技能
        dic_Skill.Clear();
        // Clears all four slots so slots with no skill stay blank and no text from the previous
        // hero is left behind.
        for (int i = 0; i < HeroSkillBtn.Length; i++)
        {
            HeroSkillSprite[i].spriteName = string.Empty;
            HeroSkillLabel[i].text = string.Empty;
            HeroSkillTip[i].text = string.Empty;
            HeroSkillLv[i].gameObject.SetActive(false);
            HeroSkillLock[i].gameObject.SetActive(false);
        }

        //英雄的数据
        CData_Hero_Element mElement = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (!mElement.GetError())
        {
            // Only the first four abilities are shown. Each bar is value / 10, so an ability of 7
            // gives a 0.7 slider.
            for (int i = 0; i < mElement.m_AbilityMap.Length; i++)
            {
                if (i >= AttSlider.Length)
                {
                    break;
                }
                //职业阵营
                AttSlider[i].value = (float)mElement.m_AbilityMap[i] / 10.0f;
                AttLabel[i].text = "" + mElement.m_AbilityMap[i];

                // Lookup keys are built from table numbers: camp 1 gives "HeroAttType1"; HeroSing
                // 2 with Pose 3 gives "HerolistIntHeroType23".
                string countAttType = "HeroAttType" + mElement.m_CampType;
                string attType = "HerolistIntHeroType" + mElement.m_HeroSing + mElement.m_Pose;
                CData_AttributeName_Element mielemA = DataHelper.GetValue_ByIndex_AttributeName(countAttType);
                if (!mielemA.GetError())
                {
                    m_UIinfo.m_Label_HeroKindDc.text = mielemA.m_Name;
                }
                mielemA = DataHelper.GetValue_ByIndex_AttributeName(attType);
                if(!mielemA.GetError())
                {
                    m_UIinfo.m_Label_HeroSingDc.text = mielemA.m_Name;
                }
            }
            // Camp 1 uses the dark logo set and any other camp the light one.
            string spriteName = 1 == mElement.m_CampType ? "herologodark_" + mElement.m_HeroSing : "herologolight_" + mElement.m_HeroSing;
            m_UIinfo.m_Sprite_HeroRate.spriteName = "HeroLogoStar" + mElement.m_StarHeroLogo;
            m_UIinfo.m_Sprite_HeroSing.spriteName = spriteName;
            m_UIinfo.m_Label_HeroIntDec.text = mElement.m_HeroStory;
            m_UIinfo.m_Label_HeroIntInfo.text = mElement.m_PowerSkillTypeText;            

            if (1 == mElement.m_CampType)//正义
                m_UIinfo.m_Label_HeroKindDc.color = new Color(0.8f, 0.6f, 0.3f, 1f);
            else//邪恶
                m_UIinfo.m_Label_HeroKindDc.color = new Color(0.7f, 0.5f, 0.8f, 1f);

            //英雄技能
            for (int i = 0; i < mElement.m_BornSkill.Length; i++)
            {
                // m_BornSkill[0] never gets a slot; entries 1 to 4 go to slots 0 to 3. With six
                // entries, i = 5 gives slot 4, which fails the bound and is skipped.
                if (i != 0 && (i - 1) < HeroSkillSprite.Length)
                {
                    CData_Skill_Element skillElement = CData_Skill.GetInstance().GetValue_BySkillID(mElement.m_BornSkill[i]);
                    if (!skillElement.GetError())
                    {
                        HeroSkillSprite[i - 1].spriteName = skillElement.m_SkillIcon;
                        HeroSkillLabel[i - 1].text = skillElement.m_SkillName;
                        // Only the text before the first "/n" is the short tip; OnPressSkill shows
                        // the full text.
                        string[] tipText = skillElement.m_SkillTipText.Split(new string[] { "/n" }, System.StringSplitOptions.RemoveEmptyEntries);
                        HeroSkillTip[i - 1].text = tipText[0];

                        // Clearing dic_Skill first and giving each slot its own button keeps Add
                        // from meeting a duplicate key.
                        dic_Skill.Add(HeroSkillBtn[i - 1], skillElement.m_SkillID);

                        //显示等级
                        if (HeroSkillLv[i - 1].gameObject.activeSelf != bIshave)
                        {
                            HeroSkillLv[i - 1].gameObject.SetActive(bIshave);
                        }
                        //显示解锁条件
                        if (HeroSkillLock[i - 1].gameObject.activeSelf != bIshave)
                        {
                            HeroSkillLock[i - 1].gameObject.SetActive(bIshave);
                        }  

                        if (bIshave)
                        {
                            // m_heroSkills is indexed by slot. Level 0 means locked, which shows
                            // the lock label and hides the level; level 3 hides the lock and shows
                            // "Lv.3".
                            int curSkillLev = UnitySystemConf.SystemData.m_heroInfos[nCurHeroID].m_heroSkills[i - 1];
                            bool isEquipOk = (curSkillLev == 0);
                            if (HeroSkillLv[i - 1].gameObject.activeSelf == isEquipOk)
                            {
                                HeroSkillLv[i - 1].gameObject.SetActive(!isEquipOk);
                            }
                            //显示解锁条件
                            if (HeroSkillLock[i - 1].gameObject.activeSelf != isEquipOk)
                            {
                                HeroSkillLock[i - 1].gameObject.SetActive( isEquipOk);
                            }
                            HeroSkillLv[i - 1].text = "Lv." + curSkillLev;
                        }
                    }
                }
            }
        }

        //墨魂
        CData_HeroAdd_Element HeroAddelement = CData_HeroAdd.GetInstance().GetValue_ByID(nCurHeroID);
        if (!HeroAddelement.GetError())
        {
            // Counts the first cost item in the bag: 12 held of 30 needed shows "12/30" and a 0.4
            // bar.
            int curNum = StaticMethod.GetItemNumInBag(HeroAddelement.m_CostItemID1);//需求个数1
            m_UIinfo.m_Label_SoulStoneNum.text = curNum + "/" + HeroAddelement.m_CostItemNum1;
            m_UIinfo.m_Progress_Bar.value = ((float)curNum) / HeroAddelement.m_CostItemNum1;
            CData_Item_Element mItem = CData_Item.GetInstance().GetValue_ByItemID(HeroAddelement.m_CostItemID1);
            if (!mItem.GetError())
            {
                m_UIinfo.m_Sprite_HeroSton.spriteName = mItem.m_Icon;
            }
        }
    }

    //显示3D模型
    public void ShowModel()
    {
        // The model loads asynchronously and CreatModel receives it; the ring is only requested
        // for quality 10 or higher.
        CData_Hero_Element mElement = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (mElement.GetError())
        {
            return;
        }

        //模型
        ResourceManager.Instance.AddArtPrefab(mElement.m_UnitName, ResMgr.Resource.UFResUseType.NetOrExternalResource, CreatModel, OnModelLoadFailed, true, true);
        if (nCurQuality >= 10)
        {
            string qualityResName = "common_guangquan" + nCurQuality / 10;
            ResourceManager.Instance.AddTaskLoad(qualityResName, CreateQualityEffect);
        }
    }

    private void CreateQualityEffect(UnityEngine.Object obj)
    {
        // The name is rebuilt from the current quality, so a loaded object whose name no longer
        // matches, for example after the panel moved on to another hero, is dropped.
        string qualityResName = "common_guangquan" + nCurQuality / 10;
        if (obj == null || qualityResName != obj.name)
            return;
        // A ring that is already the right one is kept; a ring of another quality is destroyed and
        // replaced.
        if (m_effect_quality)
        {
            if (m_effect_quality.name != qualityResName)
            {
                Destroy(m_effect_quality);
                m_effect_quality = null;
            }
            else
                return;
        }
        if (obj == null)
        {
            return;
        }
        // The ring is tilted -15 degrees on X and parented under m_heroeffpos so it moves with the
        // panel.
        m_effect_quality = Instantiate(obj, m_UIinfo.m_heroeffpos.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
        m_effect_quality.transform.parent = m_UIinfo.m_heroeffpos.transform;

        ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIinfo.m_Sprite_BgTop3);
    }

    /// <summary>
    /// A horizontal drag turns the model about Y, opposite to the sign of delta.x; vertical drags
    /// are ignored.
    /// </summary>
    void RotateModel(GameObject go, Vector2 delta)
    {
        if (delta.x != 0)
        {
            GameObject tempobj = m_model;
            if (!tempobj)
                return;
            tempobj.transform.Rotate(0f, -delta.x, 0f);
        }
    }

    void OnModelLoadFailed(object obj)
    {
        // Called instead of CreatModel when the model asset fails to load.
        MisaVia.LittlePackage.CheckTipLitPatch(true);
    }

    //创建3d
    private void CreatModel(UnityEngine.Object obj)
    {
        // The load can finish after the panel has closed; the result is then discarded.
        if (!actived)
        {
            return;
        }
        CData_Hero_Element mElement = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (mElement.GetError())
        {
            return;
        }
        // Only the first loaded model is used; later results are ignored until DeActive clears
        // m_model.
        if (m_model == null)
        {
            if (obj == null)
            {
                return;
            }
            float modelsacle = mElement.m_Modelcicun;

            UIEventListener.Get(m_UIinfo.m_SlideArea.gameObject).onDrag = RotateModel;

            Vector3 v = new Vector3(0, mElement.m_GetHeroModel360, 0);//现在跳到拥有英雄界面都用模型当前的朝向
            // Spawned far off at (10000, 10000) with the table's Y facing, then reparented and
            // moved to the anchor's local origin.
            m_model = Instantiate(obj, new Vector3(10000, 10000, 0), Quaternion.Euler(v)) as GameObject;

            // Scale combines the panel's scale, the table size and the anchor's world X scale: 1 ×
            // 1.2 × 0.5 gives 0.6.
            m_model.transform.localScale = m_UIinfo.transform.localScale * modelsacle * m_UIinfo.m_heropos.transform.lossyScale.x;
            m_model.transform.parent = m_UIinfo.m_heropos.transform;
            m_model.transform.localPosition = Vector3.zero;

            // specialidle plays once, then a looping idle is queued: city_idle if the model has
            // it, otherwise fight_idle. A model with no specialidle gets neither step.
            AnimationState mas = m_model.animation["specialidle"];
            if (mas)
            {
                m_model.animation.Stop();
                mas.wrapMode = WrapMode.Once;
                m_model.animation.Play("specialidle");

                string newSet = string.Empty;
                newSet = "city_idle";
                bool hasAnimation = false;
                foreach (UnityEngine.AnimationState state in m_model.animation)
                {
                    if (state.name == newSet)
                    {
                        hasAnimation = true;
                        break;
                    }
                }
                if (!hasAnimation)
                    newSet = "fight_idle";

                AnimationState mel = m_model.animation[newSet];
                if (mel)
                {
                    mel.wrapMode = WrapMode.Loop;
                    m_model.animation.PlayQueued(newSet);
                }
            }

            m_model.name = mElement.m_Name + mElement.m_UnitName;

            SkinnedMeshRenderer[] ren_array = m_model.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (SkinnedMeshRenderer ren in ren_array)
            {
                // Every object holding a skinned mesh is moved to layer 11.
                ren.gameObject.layer = 11;
            }
        }
    }
}
