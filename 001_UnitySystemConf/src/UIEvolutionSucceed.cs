/*
 * Shows the result screen after a hero's quality rank rises. Active stores the hero id, and
 * ActiveComplete builds the panel once. RefreshShow then hides the resource bar and fills the
 * view: stat gains between the previous and current quality rows, bonds, the hero model borrowed
 * from the hero card panel, and effects. It also starts a two-second timer before the close and
 * share buttons appear. Update counts down a separate delay that opens the summon halo panel when
 * an active pet's requirement is met. DeActive returns the borrowed model, destroys spawned bond
 * items and clears both bond collections so the next activation starts empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

internal class UIEvolutionSucceed : UIBasePanel
{

    public UI_EvolutionSucceedUI m_UIInfo;

    /// <summary>
    /// Eight labels set in Initialization; ShowView writes one stat-gain line per slot in order and
    /// blanks the slots it did not use.
    /// </summary>
    public UILabel[] m_add_Grow;
    /// <summary>
    /// Two anchors set in Initialization; ShowEffect uses the same index into m_effect, so both
    /// arrays must stay the same length.
    /// </summary>
    public UISprite[] m_effectPos;

    /// <summary>
    /// Key into m_heroInfos, the hero card's model dictionary and the config tables; set from
    /// Active's argument.
    /// </summary>
    private int m_heroId;

    public GameAllEx m_GameAllEx = null;
    public UIMainCity m_UIMainCity = null;

    public GameObject m_heroModel;

    /// <summary>
    /// One fireworks instance per effect anchor; ShowEffect only fills empty slots, so instances
    /// survive and are reused across activations.
    /// </summary>
    public GameObject[] m_effect = new GameObject[2];
    /// <summary>
    /// Quality ring parented under the hero position; replaced in ShowQualityEffect when its tier
    /// changes and destroyed in DeActive.
    /// </summary>
    public GameObject m_effect_quality;

    private string _effectName = "common_ui_yanhua";
    /// <summary>
    /// ShowBGColor appends the quality tier, e.g. quality 35 gives tier 3 and sprite "gacha__bg_3".
    /// </summary>
    private string _effectBgName = "gacha__bg_";
    /// <summary>
    /// ShowView opens the skill section only when the current quality is exactly one above this
    /// (40), and SetSkillInfo reads the power skill from the quality row with this level.
    /// </summary>
    private readonly int nQualityMaxLv = 39;
    public bool bLorderUp = false;
    
    public UIEvolutionSucceed( FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default ):base( id, resName, impower )
    {
    }

    public override void Active (object arg)
    {
        // The argument must be a boxed int, or the cast throws before the base panel activates.
        m_heroId = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Create must run before RefreshShow because every view step reads m_UIInfo, which Create
        // assigns on the first activation.
        Create();
        base.ActiveComplete();

        RefreshShow();
    }

    void Create()
    {
        // On later activations the panel already exists, so reparenting and handler registration
        // are not repeated.
        if (BeCreate == false)
        {
            m_UIInfo = FrameObj.GetComponent<UI_EvolutionSucceedUI>();
            // Nests this UI under the evolution panel's UI, so that panel must already be created
            // with its m_UIInfo set.
            m_UIInfo.transform.parent = Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW).m_UIInfo.transform;
            
            Initialization();
            UIEventListener.Get(m_UIInfo.m_Button_Share).onClick = OnShare;
        }
    }

    private void ShowShareBtn(bool bShow)
    {
        // The button shows only when the "ShareSettingOpen" value parses to non-zero, bShow is
        // true and the iOS review flag is off; if the config row is missing, the button keeps its
        // current state. A non-numeric value makes int.Parse throw.
        CData_ParameterConfig_Element shareO = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        if (!shareO.GetError())
        {
            m_UIInfo.m_Button_Share.SetActive(int.Parse(shareO.m_Value) != 0 && bShow != false && !InitServerConfig.bIosReview);
        }
    }

    void OnShare(GameObject go)
    {
        GameAllEx.Instance.GetShareText(30003, UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality, 0);
    }

    void RefreshShow()
    {
        //隐藏资源条
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();

        ShowView();

        // The coroutine runs on Mgr.Instance rather than on this panel; after two seconds it
        // re-enables the close and share buttons hidden just below.
        Mgr.Instance.StartCoroutine( CalTime() );
        m_UIInfo.m_Button_closed.SetActive( false );

        ShowShareBtn( false );

        //播放卡片声音
        CData_Hero_Element CData = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        // The hero's get sound plays only when its config row is found.
        if(!CData.GetError())
        {
            MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(CData.m_HeroGetSound), false, 1f, true);
        }

	    // Runs last and only sets flags; Update shows the halo panel later through
	    // DelayShowSummonHaloUp.
	    RefreshSummonHaloUp();
    }

    //召唤光环刷新
    private float _curDelayTime = 0f;
    /// <summary>
    /// Seconds that Update accumulates from Time.deltaTime before the summon halo panel opens.
    /// </summary>
    private float _delayTime = 2f;
    private bool _beSummonHaloUp = false;
    /// <summary>
    /// Pets whose halo requirement is met; passed to FRAME_SUMMONHALOUP and cleared at each
    /// refresh.
    /// </summary>
    private List<int> _haloUpPet = new List<int>();
    /// <summary>
    /// Works in two passes. The first collects pets whose level-1 row requires this hero. The
    /// second keeps only active pets and sums quality/10 over the owned required heroes. It then
    /// walks the pet's levels until one's m_HeroQualityValue reaches that sum, and records the pet
    /// only if that value equals the sum. Example: required heroes at quality 35 and 42 give 3+4=7.
    /// Levels valued 5, 7, 9 stop at 7 and the pet is recorded; levels valued 6, 8 stop at 8 and it
    /// is not.
    /// </summary>
    void RefreshSummonHaloUp()
    {
        _curDelayTime = 0f;
        _beSummonHaloUp = false;
        List<int> relSummonHaloUpPet = new List<int>();
        _haloUpPet.Clear();

        Dictionary<int, CCSMsgResponsePetInfo.PetInfo> summonData =  LeadSummon.Instance().m_SummonInfo;
        int[] pets = new int[summonData.Count];
        // Copies the keys into an array so the scan walks a snapshot of the summon dictionary's
        // ids.
        summonData.Keys.CopyTo(pets, 0);
        //检查所有召唤兽需要有自己的情况
        for (int i = 0; i < pets.Length; i++)
        {
            CData_Pet_Element pet = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(pets[i], 1);
            foreach (var hero in pet.m_NeedHero)
            {
			    var heroId = hero;
                // Required ids 1 and 2 both mean the main hero, so evolving the main hero matches
                // pets that list either id.
                if (heroId == 1 || heroId == 2)
                {
                    heroId = Data_HeroProperty.MainHeroID;
                }

                // Ids below 1 never match. The break adds each pet at most once even if it lists
                // the hero twice.
                if (heroId >= 1 && heroId == m_heroId)
                {
                    relSummonHaloUpPet.Add(pets[i]);
                    break;
                }
            }
        }
        for (int i = 0; i < relSummonHaloUpPet.Count; i++)
        {
            //是否召唤兽已上阵
            bool petsActive = LeadSummon.Instance().GetPetActive(relSummonHaloUpPet[i]);
            if (petsActive)
            {
                //符合条件的召唤兽
                Dictionary<int, CData_Pet_Element> pet = CData_Pet.GetInstance().GetValue_ByPetID(relSummonHaloUpPet[i]);
                CData_Pet_Element maxColorPet = new CData_Pet_Element();
                // Assumes every pet has a level keyed 1; a missing key throws
                // KeyNotFoundException.
                CData_Pet_Element petLv1 = pet[1];
                int maxColorValue = 0;
                int Lv1HeroId;
                foreach (var item in  petLv1.m_NeedHero)
                {
					Lv1HeroId = item;
                    if (Lv1HeroId == 1 || Lv1HeroId == 2)
                    {
                        Lv1HeroId = Data_HeroProperty.MainHeroID;
                    }
                    // Required heroes the player does not own add nothing to the sum.
                    if (Lv1HeroId >= 1 && UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Lv1HeroId))
                    {
                        //最大颜色
                        maxColorValue += UnitySystemConf.SystemData.m_heroInfos[Lv1HeroId].m_heroQuality/10;
                    }
                }
				
                //实际卡牌颜色最大值
                foreach (CData_Pet_Element item in pet.Values)
                {
                    maxColorPet = item;
                    if (item.m_HeroQualityValue >= maxColorValue)
                    {
                        break;
                    }
                }

                //光环属性处理
                if (maxColorPet.m_HeroQualityValue == maxColorValue)
                {
                    _haloUpPet.Add(relSummonHaloUpPet[i]);
                    _beSummonHaloUp = true;
                }
            }
        }
    }

    void DelayShowSummonHaloUp()
    {
        // The flag is cleared when the panel opens, so it fires once per activation.
        if (_beSummonHaloUp)
        {
            _curDelayTime += Time.deltaTime;
            if (_curDelayTime >= _delayTime)
            {
                _beSummonHaloUp = false;
                Mgr.UI.Active(FrameID.FRAME_SUMMONHALOUP, _haloUpPet);
            }
        }
    }

    public override void Update ()
    {
        base.Update ();

        DelayShowSummonHaloUp();
    }

    public IEnumerator CalTime()
    {
        yield return new WaitForSeconds( 2 );
        m_UIInfo.m_Button_closed.SetActive( true );
        
        ShowShareBtn( true );
    }

    void ShowBGColor( int nQuaLv)
    {
        // Looks the sprite up on the title object itself; if none is attached, the background
        // stays unchanged.
        UISprite showEffectBg = m_UIInfo.m_Sprite_TitleText.gameObject.GetComponent<UISprite>();
        if( showEffectBg != null )
        {
            showEffectBg.spriteName = _effectBgName + nQuaLv;
        }
    }

    public void ShowView()
    {
        //hero品阶
        int nHeroQuality = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality;
        
        // Integer division gives the tier, e.g. 35 becomes 3.
        ShowBGColor( nHeroQuality / 10 );
        int nQualityColor = StaticMethod.GetQualityColor(nHeroQuality);
        // Appends the color minus one to the prefix, e.g. color 3 gives
        // "heromain_yy_tupoicon10002".
        m_UIInfo.m_Sprite_RoleTitle.spriteName = "heromain_yy_tupoicon1000"+(nQualityColor-1);
        
        //品阶进阶
        string evoStr = string.Empty;
        // Rounds down to tens for the key, e.g. quality 35 looks up "HeroQuality30".
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + ((int)(nHeroQuality / 10) * 10));
        if(!element.GetError())
        {
            evoStr = element.m_Name;
        }

        m_UIInfo.m_Label_Evolution1.text = evoStr;
        m_UIInfo.m_Label_Evolution2.text = evoStr;
        m_UIInfo.m_Label_QualityLVText.text = evoStr;
        //获取进阶显示数据
        Dictionary<int, CData_HeroQuality_Element> allHeroQualityDatas = CData_HeroQuality.GetInstance().GetValue_ByID(m_heroId);
        CData_HeroQuality_Element heroQuality = new CData_HeroQuality_Element();
        CData_HeroQuality_Element preHeroQuality = new CData_HeroQuality_Element();
        // Relies on the dictionary's iteration order. heroQuality is the row matching the
        // current quality, and preHeroQuality is the row just before it. If the match is the first
        // row, preHeroQuality stays default and the method bails out.
        foreach (var item in allHeroQualityDatas.Values)
        {
            if (nHeroQuality == item.m_QualityLv)
            {
                heroQuality = item; break;
            }
            preHeroQuality = item;
        }
        // Returning here skips everything after it: the gain labels, skill section, model, bonds,
        // fireworks and unlock text.
        if (preHeroQuality.GetError() || heroQuality.GetError())
        {
            ILog.WarnFormat("heroquality.csv error,cannot find lv.{0}", nHeroQuality);
            return;
        }
        //进阶提升
        int n = 0;
        string totalStr = string.Empty;
        Dictionary<int, float> deals = new Dictionary<int,float>();
        // Compares the first 40 attribute slots, so both rows need at least 40 entries in
        // m_EnumAttr.
        for (int i = 0; i < 40; i++)
        {
            float preValue = preHeroQuality.m_EnumAttr[i];//战力_攻防血均算
            float curValue = heroQuality.m_EnumAttr[i];
            // The difference is truncated to a whole number, so gains below 1 count as zero and
            // show no line.
            float addValue = (int)(curValue - preValue);
            //属性减少0，并且单双防做特殊处理
            if (0 != addValue)
            {
                string s_First = string.Empty;
                string s_Last = string.Empty;
                string colorS = string.Empty;
                // deals records attributes already shown. Light and dark defense, and their
                // percentage forms, are paired: once one of a pair is recorded, the other is
                // skipped. Each pair then shows a single combined line.
                if (!deals.ContainsKey(i))
                {
                    //单双防暴
                    if (i == (int)CData_HeroQuality_Element.emAttr.EA_DarkDef && deals.ContainsKey((int)CData_HeroQuality_Element.emAttr.EA_LightDef))//SingleDef
                    {
                        continue;
                    }
                    if (i == (int)CData_HeroQuality_Element.emAttr.EA_LightDef && deals.ContainsKey((int)CData_HeroQuality_Element.emAttr.EA_DarkDef))//SingleDef
                    {
                        continue;
                    }
                    if (i == (int)CData_HeroQuality_Element.emAttr.EA_LightDefPer && deals.ContainsKey((int)CData_HeroQuality_Element.emAttr.EA_DarkDefPer))//SingleDef
                    {
                        continue;
                    }
                    if (i == (int)CData_HeroQuality_Element.emAttr.EA_DarkDefPer && deals.ContainsKey((int)CData_HeroQuality_Element.emAttr.EA_LightDefPer))//SingleDef
                    {
                        continue;
                    }
                    deals.Add(i, addValue);
                }
                //单防单暴
                switch (i)
                {
                    case (int)CData_HeroQuality_Element.emAttr.EA_LightDef: s_First = "BothDef"; break;
                    case (int)CData_HeroQuality_Element.emAttr.EA_DarkDef: s_First = "BothDef"; break;
                    case (int)CData_HeroQuality_Element.emAttr.EA_LightDefPer: s_First = "BothDefPer"; break;
                    case (int)CData_HeroQuality_Element.emAttr.EA_DarkDefPer: s_First = "BothDefPer"; break;
                }
                switch (i)
                {
                    case (int)CData_HeroQuality_Element.emAttr.EA_LightDefPer:
                    case (int)CData_HeroQuality_Element.emAttr.EA_DarkDefPer:
                    case (int)CData_HeroQuality_Element.emAttr.EA_HpPer:
                    // Percentage attributes and slot 16 are shown in yellow, divided by 10, with a
                    // "%" suffix; e.g. a raw gain of 25 shows "+2.5%".
                    case 16: colorS = "[f9dc3e]"; addValue /= 10; s_Last = "%"; break;//战力颜色，黄色
                    default: colorS = "[3eff00]"; break;//除了战力，其他讲究都是绿色
                }
                if (s_First == string.Empty)//除了特列另外做了
                {
                    // Strips the three-character "EA_" prefix from the enum name, e.g. EA_HpPer
                    // gives "HpPer", which is then used as the attribute-name key.
                    s_First = ((CData_HeroQuality_Element.emAttr)i).ToString().Substring(3);
                }
                s_First = DataHelper.GetValue_ByIndex_AttributeName(s_First).m_Name;
                // Builds NGUI color markup, e.g. "[f9dc3e]<name>+2.5%[-]", where "[-]" ends the
                // color.
                string getStr = (colorS + s_First + "+" + addValue + s_Last + "[-]");
                m_add_Grow[n].text = getStr; n++;

                totalStr += (getStr + "\n");
            }
        }

        // Passes all lines at once; the trailing newline makes the split produce an empty last
        // entry.
        PlayNumberEffect(m_UIInfo.m_HeroAddPos.transform, totalStr);

        for (int i = n; i < m_add_Grow.Length; i++)
        {
            m_add_Grow[i].text = string.Empty;
        }

        // The skill section is only for non-main heroes whose new quality is one above
        // nQualityMaxLv.
        if (m_heroId != Data_HeroProperty.MainHeroID)
        {
            if (nQualityMaxLv == nHeroQuality -1)
            {
                m_UIInfo.m_GameObject_SkillPos.SetActive(true);
                SetSkillInfo();
            }
        }
        
        // The order matters: ShowHeroModel places the model at x = -300, and SetRelListData resets
        // x to 0 when any bond item is shown.
        ShowHeroModel();
        SetRelListData();
        // Loads the fireworks asynchronously; ShowEffect is the callback.
        Game.ResourceManager.Instance.TryGetResObj(_effectName, ShowEffect, null, true, true, ResMgr.Resource.UFResUseType.UI);

        //卡牌等级上限解锁文字
	    bool bShouldConverted = false;
	    // Hero ids 1 and 2 hide the max-level text and end the method here.
	    if(m_heroId == 1 || m_heroId == 2)
	    {
		    m_UIInfo.m_Label_MaxLvUnlock.gameObject.SetActive(false);
		    return;
	    }
        int nMaxLvLimit = StaticMethod.GetHeroMaxUpLevel( m_heroId, ref bShouldConverted );
        m_UIInfo.m_Label_MaxLvUnlock.gameObject.SetActive(true);
        CData_AttributeName_Element maxLvNameElement = DataHelper.GetValue_ByIndex_AttributeName("HeroAttributeUnlockMaxLv");
        // The configured name is used as a format string, so a malformed one throws
        // FormatException; it is caught and logged, and the rest of the panel still shows.
        try
        {
            m_UIInfo.m_Label_MaxLvUnlock.text = string.Format(maxLvNameElement.m_Name, nMaxLvLimit);
        }
        catch(System.Exception e)
        {
            ILog.Warn(e.Message);
        }
    }

    void SetSkillInfo()
    {
        // Clears all three labels first, so failed lookups leave them blank instead of showing the
        // previous hero's text.
        m_UIInfo.m_Label_DecS.text = "";
        m_UIInfo.m_Label_SkillName2.text = "";
        m_UIInfo.m_Label_SkillName1.text = "";
        //得大招图标
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        CData_Skill_Element skill;
        if (!element.GetError())
        {
            skill= CData_Skill.GetInstance().GetValue_BySkillID(element.m_UseSkill);
            if (!skill.GetError())
            {
                m_UIInfo.m_Sprite_SkillIcon.spriteName = skill.m_SkillIcon;
                m_UIInfo.m_Label_SkillName1.text = skill.m_SkillName;
            }
        }

        // Only the row at nQualityMaxLv supplies the second skill name and description.
        foreach (var item in CData_HeroQuality.GetInstance().GetValue_ByID(m_heroId))
        {
            if (item.Value.m_QualityLv == nQualityMaxLv)
            {
                CData_Skill_Element skillData = CData_Skill.GetInstance().GetValue_BySkillID(item.Value.m_PowerSkillId);
                if (!skillData.GetError())
                {
                    m_UIInfo.m_Label_SkillName2.text = skillData.m_SkillName;
                    m_UIInfo.m_Label_DecS.text = skillData.m_SkillLingYuTip;
                }
            }
        }
    }

    /// <summary>
    /// Two passes. The first gathers relations that list this hero, keyed by relation id. The
    /// second shows a relation only when every listed member is owned at a color at least that of
    /// the evolved hero. Example: evolved color 3 with members at colors 3 and 4 gives a count of 2
    /// for 2 members, so the bond shows.
    /// </summary>
    void SetRelListData()
    {
        int heroQuality = StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality);

        Dictionary<int, Dictionary<int, CData_RelationShip_Element>> relationData = CData_RelationShip.GetInstance().GetAll();
        // m_roleRelIdList keeps its entries until DeActive clears them; the ContainsKey check
        // keeps each relation id once.
        foreach (var reli in relationData)
        {
            foreach (var item2 in reli.Value)
            {
                int[] Rel = item2.Value.m_RelationHero;
                for (int i = 0; i < Rel.Length; i++)
                {
                    if (Rel[i] == m_heroId)
                    {
                        if (!m_roleRelIdList.ContainsKey(item2.Value.m_RelationID))
                        {
                            m_roleRelIdList.Add(item2.Value.m_RelationID, Rel);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }

        foreach (var item in m_roleRelIdList)
        {
            // For each relation, colorNum ends as the color of the last owned hero whose
            // m_RelationShip lists the relation; if no owned hero lists it, colorNum stays 0 and
            // the relation is skipped.
            int qualifiedCount = 0;
            int colorNum = 0;
            int heroID = 0;
            int relId = item.Key;

            List<int> HerosId = new List<int>();

            Dictionary<int, CData_Hero_Element> data = CData_Hero.GetInstance().GetAll();
            foreach (var item2 in data)
            {
                for (int i = 0; i < item2.Value.m_RelationShip.Length; i++)
                {
                    if (item2.Value.m_RelationShip[i] == relId)
                    {
                        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(item2.Value.m_ID)) continue;
                        
                        heroID = item2.Value.m_ID;
                        colorNum = StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[item2.Value.m_ID].m_heroQuality);
                        HerosId.Add(heroID);
                    }
                }
            }
            if (colorNum == 0)
            {
                HerosId.Clear();
                continue;
            }

            for (int i = 0; i < item.Value.Length; i++)
            {
                UnitySystemConf.SystemData.HeroKeyInfo heroInfo;

                if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(item.Value[i]))
                    continue;
                
                heroInfo = UnitySystemConf.SystemData.m_heroInfos[item.Value[i]];
                int quality = StaticMethod.GetQualityColor(heroInfo.m_heroQuality);

                // A member counts only if it is owned, its color is at least heroQuality, and
                // colorNum also reaches heroQuality.
                if (quality >= heroQuality && colorNum >= heroQuality)
                {
                    qualifiedCount++;
                    if (!HerosId.Contains(item.Value[i]))
                        HerosId.Add(item.Value[i]);
                }
            }

            // The bond is shown only when every listed member qualifies. HerosId holds each hero
            // once, even when both scans above find it.
            if (qualifiedCount == item.Value.Length)
            {
                qualifiedCount = 0;
                // One cloned item is created per hero in HerosId; each clone is added to
                // m_RelPrefabList so DeActive can destroy it.
                for (int i = 0; i < HerosId.Count; i++)
                {
                    heroID = HerosId[i];
                    m_UIInfo.m_GameObject_RelShipPos.SetActive(true);
                    GameObject relShipItem = Object.Instantiate(m_UIInfo.m_GameObject_RelShip) as GameObject;
                    relShipItem.SetActive(true);
                    relShipItem.transform.parent = m_UIInfo.m_GameObject_RelShipPos.transform;
                    relShipItem.transform.localScale = Vector3.one;
                    m_RelPrefabList.Add(relShipItem);

                    //名字获取和设置
                    Dictionary<int, CData_RelationShip_Element> relAll = CData_RelationShip.GetInstance().GetValue_ByRelationID(relId);
                    // The relationship row is picked at the evolved hero's color.
                    CData_RelationShip_Element rel = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(relId, heroQuality);
                    if (!rel.GetError())
                    {
                        UILabel nameLabel = relShipItem.transform.FindChild("Label_RelShipName").GetComponent<UILabel>();
                        nameLabel.text = rel.m_RelationName;

                        UILabel nameLabelUp = relShipItem.transform.FindChild("Label_RelShipUp").GetComponent<UILabel>();
                        // Shows "current/max". The max is taken from key Count-1, which assumes
                        // the relation's levels are keyed from 0.
                        nameLabelUp.text = rel.m_RelationLv + "/" +relAll[relAll.Count - 1].m_RelationLv;
                    }

                    //头像设置
                    GameObject pos = relShipItem.transform.FindChild("IconPos").gameObject;
                    GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, pos);
                    var heroHead = go.AddComponent<UIherohead>();
                    if (heroHead != null)
                    {
                        heroHead.SetHeroHead(heroID, 0, false, false, false);
                    }

                    m_UIInfo.m_HeroPos.transform.localPosition = new Vector3(0.0f, m_UIInfo.m_HeroPos.transform.localPosition.y, m_UIInfo.m_HeroPos.transform.localPosition.z);
                }

                HerosId.Clear();
            }
        }

        // Stacks the items downward 105 units apart: item 0 at y 235, item 1 at 130, item 2 at 25.
        for (int i = 0; i < m_RelPrefabList.Count; i++)
        {
            m_RelPrefabList[i].transform.localPosition = new Vector3(0.0f, 235.0f - i * 105.0f, 0.0f);
        }
    }

    public void PlayNumberEffect(Transform pos, string showString)
    {
        // Runs on Mgr.Instance, so the numbers keep appearing one by one after ShowView returns.
        Mgr.Instance.StartCoroutine(NumberEffect(pos, showString));
    }
    IEnumerator NumberEffect(Transform pos, string showString)
    {
        string[] showNum = showString.Split('\n');
        for (int i = 0; i < showNum.Length; i++)
        {
            if (showNum[i] != null)
            {
                // Creates one floating number per line, 0.2 seconds apart.
                UINumber.CreatUINumber(pos, showNum[i]);
                yield return new WaitForSeconds(0.2f);
            }
        }
        yield return new WaitForSeconds(1f);
    }

    void ShowEffect(Object effectRes)
    {
        // A failed load leaves no fireworks.
        if (effectRes == null)
        {
            return;
        }
        for (int i = 0; i < m_effectPos.Length; i++)
        {
            // Only empty slots are instantiated; the render-queue adjustment below still runs for
            // every slot on each call.
            if (!m_effect[i])
            {
                m_effect[i] = Object.Instantiate(effectRes,
                                             m_effectPos[i].transform.position,
                                             Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
                m_effect[i].transform.parent = m_effectPos[i].transform;
                m_effect[i].transform.localPosition = new Vector3(0, -6f, 0);
            }
            ChangeRenderQueue.SetGoBeforeTarget(m_effect[i], m_effectPos[i]);
        }
    }

    void ShowHeroModel()
    {
        // Initial hero position; SetRelListData moves x to 0 when bonds are shown.
        m_UIInfo.m_HeroPos.transform.localPosition = new Vector3(-300.0f, -200.0f, -100.0f);
        UIHeroCard hero = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
        // Borrows the model from the hero card panel's dictionary; if m_heroId is missing, this
        // throws KeyNotFoundException.
        m_heroModel = hero.m_model[m_heroId];
        // Set rotate action.
        UIEventListener.Get(m_UIInfo.m_Label_RotateModel.gameObject).onDrag = RotateModel;
        m_heroModel.transform.parent = m_UIInfo.m_HeroPos.transform;
        m_heroModel.transform.localPosition = Vector3.zero;
        // Scaled up by 1.2 here; ShowHeromodelToCard divides by 1.2 when returning it, so the two
        // calls must pair exactly once each or the model's scale drifts.
        m_heroModel.transform.localScale *= 1.2f;
        m_heroModel.SetActive(true);
        if (m_UIInfo.m_Sprite_lightBG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(m_heroModel, m_UIInfo.m_Sprite_lightBG);
        }
        m_heroModel.animation.Play("specialidle", PlayMode.StopAll);
        PlayIdleAnimation();

        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId))
            return;
        int nHeroQuality = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality / 10;
        if (nHeroQuality > 0)
        {
            // Appends the tier, e.g. tier 3 loads "common_guangquan3".
            string effectQualityName = "common_guangquan" + nHeroQuality;
            Game.ResourceManager.Instance.AddTaskLoad(effectQualityName, ShowQualityEffect);
        }
    }

    void ShowQualityEffect(Object effectRes)
    {
        int nHeroQuality = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality / 10;

        if (m_effect_quality)
        {
            // An existing ring is kept when its object name contains the tier number computed
            // here; otherwise it is destroyed and replaced.
            if (!m_effect_quality.name.Contains(nHeroQuality.ToString()))
            {
                Object.Destroy(m_effect_quality);
                m_effect_quality = null;
            }
            else
            {
                return;
            }
        }

        if (effectRes == null)
        {
            return;
        }
       m_effect_quality = Object.Instantiate(effectRes,
                                     m_UIInfo.m_HeroPos.transform.position,
                                     Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
       m_effect_quality.transform.parent = m_UIInfo.m_HeroPos.transform;
       // 此时调整层级
       if( m_UIInfo.m_Sprite_lightBG )
       {
           ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIInfo.m_Sprite_lightBG);
       }
    }

    void PlayIdleAnimation()
    {
        // Plays "specialidle" once, then queues "city_idle" to loop after it; if the model lacks
        // "specialidle", nothing here changes its animation.
        AnimationState idleState = m_heroModel.animation["specialidle"];
        if (idleState)
        {
            m_heroModel.animation.Stop();
            idleState.wrapMode = WrapMode.Once;
            m_heroModel.animation.Play("specialidle");

            string animationName = string.Empty;
            if (Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroId == Data_HeroProperty.MainHeroID)
            {
                animationName = "city_idle";
            }
            else
            {
                animationName = "city_idle";
            }
            AnimationState mainIdleState = m_heroModel.animation[animationName];
            if (mainIdleState)
            {
                mainIdleState.wrapMode = WrapMode.Loop;
                m_heroModel.animation.PlayQueued(animationName);
            }
        }
    }

    private void RotateModel(GameObject go, Vector2 delta)
    {
        // Horizontal drag only: the model turns about its y axis by -delta.x degrees, and nothing
        // happens when the hero is not owned.
        if (delta.x != 0)
        {
            if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId))
                return;
            GameObject playerModel = m_heroModel;
            if (playerModel != null)
            {
                playerModel.transform.Rotate(0, -delta.x, 0);
            }
        }
    }

    void ShowHeromodelToCard()
    {
        if (!m_heroModel)
        {
            return;
        }
        // 把模型归还给卡牌界面
        m_heroModel.transform.parent = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroPos;
        m_heroModel.transform.localPosition = Vector3.zero;
        m_heroModel.transform.localScale /= 1.2f;

        UIHeroDetailInfo heroDetailInfo = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        if (heroDetailInfo.m_UIInfo && heroDetailInfo.m_UIInfo.m_Sprite_bg)
        {
            ChangeRenderQueue.SetGoBeforeTarget(m_heroModel, heroDetailInfo.m_UIInfo.m_Sprite_bg);
        }

        string animationName = string.Empty;
        if (Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroId == Data_HeroProperty.MainHeroID)
        {
            animationName = "city_idle";
        }
        else
        {
            animationName = "city_idle";
        }
        // StopAll followed by a looping wrap mode leaves the card panel showing a continuous idle
        // animation.
        m_heroModel.animation.Play(animationName, PlayMode.StopAll);
        m_heroModel.animation.wrapMode = WrapMode.Loop;
    }

    public override void DeActive()
    {
        // 清除举起的英雄模型
        GameObject heroModel = null;
        // Hides the borrowed model before the base deactivation and before it is handed back
        // below.
        if ( Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_model.ContainsKey( m_heroId ) )
        {
            heroModel = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_model[m_heroId];
        }
        
        if (heroModel)
        {
            heroModel.SetActive(false);
        }

        base.DeActive();
        // 归还英雄模型 需在父类deactive之后
        ShowHeromodelToCard();
        UI_CityMainLogic.Instance().ShowMoney();
        m_UIInfo.gameObject.SetActive( false );

        //刷新进化界面位置，修复层级错误问题
        if (UIHeroEvolutionNew.Instance().m_UIView.activeSelf)
        {
            UIHeroEvolutionNew.Instance().RefreshEffect();
        }

        // The quality ring is destroyed on each deactivation, so ShowQualityEffect creates a new
        // one next time.
        GameObject.Destroy(m_effect_quality);

        m_UIInfo.m_GameObject_SkillPos.SetActive(false);
        m_UIInfo.m_GameObject_RelShipPos.SetActive(false);
        foreach (GameObject go in m_RelPrefabList)
        {
            GameObject.DestroyObject(go);
        }
        // Both collections are cleared so the next SetRelListData starts empty; otherwise old
        // relation ids would stay and old items would be repositioned.
        m_RelPrefabList.Clear();
        m_roleRelIdList.Clear();
    }

    /// <summary>
    /// Relation id mapped to that relation's member hero ids; filled by SetRelListData.
    /// </summary>
    private Dictionary<int, int[]> m_roleRelIdList = new Dictionary<int, int[]>();
    /// <summary>
    /// Bond items cloned by SetRelListData and destroyed in DeActive.
    /// </summary>
    private List<GameObject> m_RelPrefabList = new List<GameObject>();
    public class EvoCoroutine : MonoBehaviour
    {
    }

    public void ClosedView( GameObject go )
    {
        //显示资源条
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR,null,true);

        DeActive();
    }

    void Initialization()
    {
        // The label order is the order in which ShowView writes the gain lines.
        m_add_Grow = new UILabel[]{                                        
                                        m_UIInfo.m_Label_add0,
                                        m_UIInfo.m_Label_add1,
                                        m_UIInfo.m_Label_add2,
                                        m_UIInfo.m_Label_add3,
                                        m_UIInfo.m_Label_add4,
                                        m_UIInfo.m_Label_add5,
                                        m_UIInfo.m_Label_add6,
                                        m_UIInfo.m_Label_add7,
                                      };
        UIEventListener.Get(m_UIInfo.m_Button_closed).onClick = ClosedView;
        m_effectPos = new UISprite[]
        {
            m_UIInfo.m_effectpos1,
            m_UIInfo.m_effectpos2,
        };

        // Objects tagged "GameAll" and "MainCityLogic" must exist in the scene, or GetComponent is
        // called on null and throws.
        m_GameAllEx = GameObject.FindGameObjectWithTag("GameAll").GetComponent<GameAllEx>();
        m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();

        // The bond template stays hidden; SetRelListData activates each clone itself.
        m_UIInfo.m_GameObject_RelShip.SetActive(false);
        m_UIInfo.m_GameObject_SkillPos.SetActive(false);
    }
}
