/*
 * Shows one hero's card inside the hero detail panel. Active stores the hero id, and
 * ActiveComplete then builds the card once. Building it parents the frame under the detail panel's
 * view, caches the UI references and star arrays, and wires the drag and press handlers. FirstShow
 * then copies the hero's property values, fills in the labels and starts async loads of the
 * quality ring, the star effect and the 3D model. The loader callbacks read the current m_heroId
 * field rather than the id they were started with. m_model keeps one entry per hero id, so the
 * same model is not loaded twice. The Refresh_ methods recompute the property copies, redraw the
 * card and update the info sub-panel when it is visible.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using MisaVia;

//显示一个武将卡牌
class UIHeroCard : UIBasePanel
{
    /// <summary>
    /// Makes the original positions be captured only once, so each SetScreenAdapt call adds the
    /// delta to the original values instead of piling up on earlier shifts.
    /// </summary>
    private bool bInitScreenAdapt = false;

    /// <summary>
    /// Untouched local positions, recorded the first time adaptation runs.
    /// </summary>
    private Vector3 m_UI_posVec3;
    private Vector3 m_Sprite_HeroInfoBGVec3;

    public UI_HeroCardUI m_UIInfo = null;
    public int m_heroId = -1;
    public Transform m_heroPos;
    public Transform[] m_starPos;
    public UISprite[] m_star;
    public GameObject m_allStar;
    /// <summary>
    /// Keyed by hero id. A null value means a load was requested but no instance exists yet, and it
    /// also stops CreateHeroModel from asking again.
    /// </summary>
    public Dictionary<int, GameObject> m_model = new Dictionary<int, GameObject>();
    public GameObject[] m_effect_star;
    public GameObject[] m_effect_card1;
    public GameObject[] m_effect_card2;
    public GameObject m_effect_quality;
    /// <summary>
    /// Star effect resource, loaded by Show and playStarNew and handed to ShowStar.
    /// </summary>
    private string _effectName = "common_shengxing06";
    public HeroProperty m_basePro;
    public HeroProperty m_addPro;
    public UIHeroInfo m_UIHeroInfo;
    /// <summary>
    /// Four percentage totals in order: HP, attack, light defence, dark defence. Each is the sum of
    /// base and add, cut down to an int.
    /// </summary>
    public int[] m_stairPro;

    public int nHeroID;
    /// <summary>
    /// Filled by playStarNew and read by ShowStarEx in place of the live stage.
    /// </summary>
    public int nHeroOldStage;

    public UIHeroCard(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {

    }

    public override void Active(System.Object arg)
    {
        // arg must be a boxed int, or the cast throws. It is stored before base.Active so that
        // ActiveComplete can show this hero.
        m_heroId = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Must run before FirstShow, because Show reads m_UIInfo, m_basePro and m_starPos, which
        // are set during creation.
        Create();
        base.ActiveComplete();
        FirstShow(m_heroId);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    override public void SetScreenAdapt() 
    {
        // Called again by the base class before Create has run, m_UIInfo is still null, so nothing
        // is moved.
        if (null == m_UIInfo)
            return;

        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        // When the camera FOV handles a non-full-screen layout, no offset is applied.
        if (false == sa.m_bUseFullScreen && sa.m_bUseCameraFov)
            return;

        if (false == bInitScreenAdapt) {
            bInitScreenAdapt = true;

            m_UI_posVec3 = m_UIInfo.m_UI_pos.transform.localPosition;
            m_Sprite_HeroInfoBGVec3 = m_UIInfo.m_Sprite_HeroInfoBG.transform.localPosition;

        }

        // Only x is shifted. For example, an original x of 0 with a delta of 40 gives 40 on every
        // call, never 80.
        float fX = m_UI_posVec3.x + sa.m_fAdaptDeltaX;
        float fY = m_UI_posVec3.y;
        float fZ = m_UI_posVec3.z;
        m_UIInfo.m_UI_pos.transform.localPosition = new Vector3(fX, fY, fZ);

        fX = m_Sprite_HeroInfoBGVec3.x;
        // The background sprite is shifted vertically only.
        fY = m_Sprite_HeroInfoBGVec3.y + sa.m_fAdaptDeltaY;
        fZ = m_Sprite_HeroInfoBGVec3.z;
        m_UIInfo.m_Sprite_HeroInfoBG.transform.localPosition = new Vector3(fX, fY, fZ);
    }

    private void Create()
    {
        // Parenting and initialization happen only while BeCreate is false, so HeroProperty
        // components are not added a second time.
        if (!BeCreate)
        {
            // The detail panel must already exist, because the card is placed under its view.
            FrameObj.transform.parent = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).m_UIView.transform;
            m_UIInfo = FrameObj.GetComponent<UI_HeroCardUI>();
            Initialization();
            SetScreenAdapt();
        }
    }

    public void FirstShow(int id)
    {
        // For an id not in the hero table, the frame is not activated and no model or effects are
        // requested.
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(id))
            return;
        FrameObj.SetActive(true);
        // GetData has to come before Show, since Show reads the hero name and the percentages from
        // m_basePro and m_addPro.
        GetData(id);
        Show(id);
        CreateHeroModel();
    }

    private void Show(int id)
    {
        // If the hero table lookup fails, the rate icon keeps whatever it showed before.
        m_UIInfo.m_Label_lv.text = "Lv." + UnitySystemConf.SystemData.m_heroInfos[id].m_heroLevel;
        CData_Hero_Element heroE = CData_Hero.GetInstance().GetValue_ByID(id);
        if (!heroE.GetError())
        {
            m_UIInfo.m_Sprite_HeroRate.spriteName = "HeroLogoStar" + heroE.m_StarHeroLogo;
            m_UIInfo.m_Sprite_HeroRate.gameObject.SetActive(id != Data_HeroProperty.MainHeroID); // 主角隐藏
        }

        int quality = UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality;
        // QualityColor returns a colour prefix, and the NGUI "[-]" at the end closes that colour
        // tag.
        string color = StaticMethod.QualityColor(quality);
        m_UIInfo.m_Label_name.text = color + m_basePro.heroName + "[-]";
        string nameCode = "HeroQuality" + StaticMethod.GetQualityColor(quality);
        m_UIInfo.m_Label_Title.text = color + DataHelper.GetValue_ByIndex_AttributeName(nameCode).m_Name + "[-]";

        //国家
        string nationCode = "Nation" + heroE.m_Nation;
        m_UIInfo.m_Label_Nation.text = DataHelper.GetValue_ByIndex_AttributeName(nationCode).m_Name;

        // Cleared first so that if the second lookup below fails, the sign icon is blank and does
        // not show a previous hero's sign.
        m_UIInfo.m_Sprite_HeroSing.spriteName = string.Empty;

        RefreshExpBar();

        // For example, a base of 12.7 plus an add of 3.5 gives 16.2, stored as 16.
        m_stairPro[0] = (int)(m_basePro.m_HpPer + m_addPro.m_HpPer);
        m_stairPro[1] = (int)(m_basePro.m_AttPer + m_addPro.m_AttPer);
        m_stairPro[2] = (int)(m_basePro.m_LightDefPer + m_addPro.m_LightDefPer);
        m_stairPro[3] = (int)(m_basePro.m_DarkDefPer + m_addPro.m_DarkDefPer);
        m_UIInfo.m_Label_Ability.text = (Data_HeroProperty.GetData().m_Data[id].GetFinalAbility()).ToString();

        // Integer division picks the ring tier. Quality 35 gives 3 and loads "common_guangquan3".
        // Anything below 10 gives 0, and no ring load is requested.
        int tempNum = (int)(UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality / 10);
        string guangquanName;
        if (tempNum > 0)
        {
            guangquanName = "common_guangquan" + tempNum;
            Game.ResourceManager.Instance.AddTaskLoad(guangquanName, ShowQualityEffect); //光圈
        }
        // Requested on every Show. ShowStar reuses star instances that already exist and only
        // toggles them.
        Game.ResourceManager.Instance.AddTaskLoad(_effectName, ShowStar); //星星
        CData_Hero_Element heroE2 = CData_Hero.GetInstance().GetValue_ByID(id);
        // Sign, nation icon and camp fields are filled only when this lookup succeeds.
        if (heroE2.GetError())
            return;

        string spriteName;
        // Camp type 1 picks the dark logo set. Any other value picks the light set.
        if (1 == heroE2.m_CampType)
            spriteName = "herologodark_" + heroE2.m_HeroSing;
        else
            spriteName = "herologolight_" + heroE2.m_HeroSing;
        m_UIInfo.m_Sprite_HeroSing.spriteName = spriteName;
        m_UIInfo.m_Sprite_Nation.spriteName = "Nation00" + heroE2.m_Nation;
        CData_AttributeName_Element attrE;
        attrE = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroSing00" + heroE2.m_HeroSing);
        m_UIInfo.m_Label_HeroSing.text = attrE.m_Name;
        attrE = CData_AttributeName.GetInstance().GetValue_ByIndex("CampType" + heroE2.m_CampType);
        m_UIInfo.m_Label_CampType.text = attrE.m_Name;
        m_UIInfo.m_Sprite_CampType.spriteName = "CampType" + heroE2.m_CampType;
    }

    //播放升星星特效
    private void playStarNew()
    {
        // The current stage is recorded as the old stage only when this card is showing nHeroID.
        if (m_heroId == this.nHeroID)
        {
            nHeroOldStage = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroStage;
        }
        Game.ResourceManager.Instance.AddTaskLoad(_effectName, ShowStar);
    }

    public void CreateHeroModel()
    {
        // Any entry, even a pending null, blocks a new load. Showing the same hero again therefore
        // reuses its model.
        if (m_model.ContainsKey(m_heroId))
            return;
        // Reserves the id before the async load, so that repeated calls while loading do nothing.
        m_model.Add(m_heroId, null);
        CData_Hero_Element heroE = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        string resName = heroE.m_UnitName;

        if (m_heroId == Data_HeroProperty.MainHeroID)
        {
            // The main hero's model name comes from the equipped fashion, not from the hero table.
            resName = LittlePackage.getMainHeroModelResName(
                (byte)m_heroId, UnitySystemConf.SystemData.m_stFashion.m_ucFashionID, true);

            if (m_model[m_heroId] && false == m_model[m_heroId].name.Contains(resName)) {
                UnityEngine.Object.Destroy(m_model[m_heroId]);
                m_model.Remove(m_heroId);
            }
        }
        // Captured so that the callback can notice the card has moved on to another hero. In that
        // case it drops a still-null placeholder, so a later show can load again.
        int loadHeroId = m_heroId;
        Game.ResourceManager.Instance.AddTaskLoad(resName, (obj) =>
        {
            if (loadHeroId != m_heroId)
            {
                if (m_model.ContainsKey(loadHeroId) && m_model[loadHeroId] == null)
                    m_model.Remove(loadHeroId);
                return;
            }
            CreatModel(obj);
        });
    }

    private void CreatModel(UnityEngine.Object modelRes)
    {
        if (!modelRes)
            return;
        // Nothing is built if DeleteModel removed the entry while loading, or if a model is
        // already stored.
        if (!m_model.ContainsKey(m_heroId) || m_model[m_heroId] != null)
            return;
        CData_Hero_Element heroE = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        float size = heroE.m_Modelcicun;
        Vector3 rotation = new Vector3(0, heroE.m_Model360, 0);
        string animName = "";
        if (m_heroId == Data_HeroProperty.MainHeroID)
            animName = "city_idle";
        else
            animName = "city_idle";
        // Spawned at a distant point with the table's Y rotation. It is moved onto the card only
        // when it is parented below.
        GameObject model = UnityEngine.Object.Instantiate(modelRes, new Vector3(10000, 10000, 0), Quaternion.Euler(rotation)) as GameObject;
        bool exit = false;
        //判断是否有动作
        foreach (AnimationState clip in model.animation)
        {
            if (clip.name == animName)
            {
                exit = true;
                break;
            }
        }
        if (!exit)
            animName = "city_idle";
        StaticMethod.ModelAction(model, animName);
        model.name = heroE.m_Name + modelRes.name;
        // m_Modelcicun from the hero table scales the model uniformly. A value of 1.5 makes it 1.5
        // times its prefab size.
        model.transform.localScale = Vector3.one * size;
        // Every child, including inactive ones, is moved to layer 11 so the whole model renders
        // together.
        Transform[] allChild = model.GetComponentsInChildren<Transform>(true);
        foreach (Transform goChild in allChild)
        {
            if (goChild.gameObject.layer != 11)
                goChild.gameObject.layer = 11;
        }
        model.transform.rotation = Quaternion.Euler(rotation);

        //更换新模型
        UIHeroDetailInfo panel = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        // The detail panel's previous model is turned off and this one becomes m_curModel, which
        // is the model RotateHero turns.
        panel.DisableModel();
        panel.m_curModel = model;
        model.transform.parent = m_heroPos;
        model.transform.localPosition = Vector3.zero;
        // Render order is adjusted only when the panel's background sprite is present.
        if (panel.m_UIInfo && panel.m_UIInfo.m_Sprite_bg) {
            ChangeRenderQueue.SetGoBeforeTarget(model, panel.m_UIInfo.m_Sprite_bg);
        }
        m_model[m_heroId] = model;

        // If the card was hidden before the load finished, the new model starts hidden too.
        if (!this.m_UIInfo.gameObject.activeSelf) {
            model.SetActive(false);
        }
    }

    public void DeleteModel()
    {
        foreach (KeyValuePair<int, GameObject> go in m_model)
        {
            // Destroys every stored model. Clearing the map afterwards lets CreateHeroModel load
            // again for any id.
            UnityEngine.Object.Destroy(go.Value);
        }
        m_model.Clear();
    }

    private void ShowQualityEffect(UnityEngine.Object effectRes)
    {
        // Uses the same tier as Show. The existing ring is kept when its name contains the tier
        // digits, for example tier 3 with an instance named "common_guangquan3(Clone)". Otherwise
        // it is destroyed and replaced.
        int quality = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality / 10;
        if (m_effect_quality)
        {
            if (!m_effect_quality.name.Contains(quality.ToString()))
            {
                UnityEngine.Object.Destroy(m_effect_quality);
                m_effect_quality = null;
            }
            else
            {
                return;
            }
        }

        if (effectRes == null)
            return;

        // Tilted -15 degrees about X, then placed 6 units below the hero anchor.
        m_effect_quality = UnityEngine.Object.Instantiate(effectRes, m_UIInfo.m_heropos.transform.position, Quaternion.Euler(new Vector3(-15, 0f, 0f))) as GameObject;
        m_effect_quality.transform.parent = m_UIInfo.m_heropos.transform;
        m_effect_quality.transform.localPosition = new Vector3(0f, -6f, 0f);
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIInfo.m_Sprite_HeroInfoBG1);
    }

    //设置光圈的显示与隐藏
    public void SetGuangquanEffectShow(bool bShow)
    {
        if (m_effect_quality) {
            m_effect_quality.SetActive(bShow);
        }
    }

    private void ShowStar(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;
        // Stars 0 to stage-1 are shown and the rest are hidden. For example, stage 4 with 10 slots
        // turns on 0 to 3 and turns off 4 to 9. The loop stops at the slot count.
        int stage = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroStage;
        for (int i = 0; i < stage; i++)
        {
            if (i >= m_starPos.Length)
                break;
            if (m_effect_star[i] == null)
            {
                m_effect_star[i] = UnityEngine.Object.Instantiate(effectRes, m_starPos[i].position, UnityEngine.Quaternion.identity) as GameObject;
                m_effect_star[i].transform.parent = m_allStar.transform;
                // After parenting, the effect is pushed 350 units along local z.
                m_effect_star[i].transform.localPosition += new Vector3(0, 0, 350);
            }
            m_effect_star[i].SetActive(true);
            m_starPos[i].gameObject.SetActive(true);
            // Puts the effect in render order ahead of its star widget.
            ChangeRenderQueue.SetGoBeforeTarget(m_effect_star[i], m_starPos[i].GetComponent<UIWidget>());
        }
        for (int i = stage; i < m_starPos.Length; i++)
        {
            if (m_effect_star[i] != null)
                m_effect_star[i].SetActive(false);
            m_starPos[i].gameObject.SetActive(false);
        }
    }
    private void ShowStarEx(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;
        // Same as ShowStar but driven by the stored old stage. It has no check against the slot
        // count.
        int stage = nHeroOldStage;
        for (int i = 0; i < stage; i++)
        {
            if (m_effect_star[i] == null)
            {
                m_effect_star[i] = UnityEngine.Object.Instantiate(effectRes, m_starPos[i].position, UnityEngine.Quaternion.identity) as GameObject;
                m_effect_star[i].transform.parent = m_allStar.transform;
                m_effect_star[i].transform.localPosition += new Vector3(0, 0, 350);
            }
            m_effect_star[i].SetActive(true);
            m_starPos[i].gameObject.SetActive(true);
            ChangeRenderQueue.SetGoBeforeTarget(m_effect_star[i], m_starPos[i].GetComponent<UIWidget>());
        }
        for (int i = stage; i < m_starPos.Length; i++)
        {
            if (m_effect_star[i] != null)
                m_effect_star[i].SetActive(false);
            m_starPos[i].gameObject.SetActive(false);
        }
    }
    public void RefreshExpBar()
    {
        // Experience table type 2 is for ordinary heroes and type 1 for the main hero.
        int type = 2; //武将
        if (m_heroId == Data_HeroProperty.MainHeroID) //等于主角
            type = 1;

        CData_Exp_Element value = CData_Exp.GetInstance().GetValue_BytypeAndLevel(type, UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroLevel);
        CData_Exp_Element value2 = CData_Exp.GetInstance().GetValue_BytypeAndLevel(type, UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroLevel + 1);
        int levelExpSpan = 0;
        // A next-level row whose m_Level is 0 is treated as missing. The span stays 0 and the bar
        // is shown full.
        if (value2.m_Level != 0)
        {
            levelExpSpan = value2.m_NeedExp - value.m_NeedExp;
        }
        if (levelExpSpan == 0)
            m_UIInfo.m_ProgressBar_exp.value = 1;
        else
            m_UIInfo.m_ProgressBar_exp.value = (UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroExp - value.m_NeedExp) / (float)levelExpSpan;
    }

    private void GetData(int id)
    {
        // The hero's property entry is copied into the base and add components, and Count is run
        // on each before Show reads them.
        Class_HeroProperty value = Data_HeroProperty.GetData().m_Data[id];
        value.CopyToBase(m_basePro);
        m_basePro.Count();
        value.CopyToAdd(m_addPro);
        m_addPro.Count();
    }

    //装备进阶
    public void Refresh_EquipUp(int m_heroId, int index)
    {

        // The parameter hides the field. Show uses this id, but the ring and star callbacks it
        // queues still read the field m_heroId.
        Class_HeroProperty value = Data_HeroProperty.GetData().m_Data[m_heroId];
        // Equipment advance refreshes with index 0 regardless of the index argument.
        value.RefreshData(Class_HeroProperty.Enum_RefreshType.EquipUp, 0);
        value.CopyToBase(m_basePro);
        m_basePro.Count();
        value.CopyToAdd(m_addPro);
        m_addPro.Count();
        Show(m_heroId);
        if (m_UIHeroInfo != null && m_UIHeroInfo.gameObject.activeSelf)
        {
            m_UIHeroInfo.RefreshAdd();
        }
    }

    //穿装备
    public void Refresh_WearEquip(int m_heroId, int index)
    {

        Class_HeroProperty value = Data_HeroProperty.GetData().m_Data[m_heroId];
        value.RefreshData(Class_HeroProperty.Enum_RefreshType.WearEquip, index);
        value.CopyToBase(m_basePro);
        m_basePro.Count();
        value.CopyToAdd(m_addPro);
        m_addPro.Count();
        Show(m_heroId);
        if (m_UIHeroInfo != null && m_UIHeroInfo.gameObject.activeSelf)
        {
            m_UIHeroInfo.RefreshAdd();
        }
    }

    //武将进化
    public void Refresh_Evolution(int m_heroId)
    {
        Class_HeroProperty value = Data_HeroProperty.GetData().m_Data[m_heroId];
        value.RefreshData(Class_HeroProperty.Enum_RefreshType.Evolution, 0);
        value.CopyToBase(m_basePro);
        m_basePro.Count();
        value.CopyToAdd(m_addPro);
        m_addPro.Count();
        Show(m_heroId);
        if (m_UIHeroInfo != null && m_UIHeroInfo.gameObject.activeSelf)
        {
            // Evolution changes quality and base stats, so the info panel refreshes those instead
            // of the add values.
            m_UIHeroInfo.RefreshHeroQuality();
            m_UIHeroInfo.RefreshBase();
        }
    }

    //装备强化
    public void Refresh_Intensify(int m_heroId, int index)
    {
        Class_HeroProperty value = Data_HeroProperty.GetData().m_Data[m_heroId];
        value.RefreshData(Class_HeroProperty.Enum_RefreshType.Intensify, index);
        value.CopyToBase(m_basePro);
        m_basePro.Count();
        value.CopyToAdd(m_addPro);
        m_addPro.Count();
        Show(m_heroId);
        if (m_UIHeroInfo != null && m_UIHeroInfo.gameObject.activeSelf)
        {
            m_UIHeroInfo.RefreshAdd();
        }
    }

    //技能升级
    public void Refresh_SkillLvUp(int m_heroId, int index)
    {
        Class_HeroProperty value = Data_HeroProperty.GetData().m_Data[m_heroId];
        value.RefreshData(Class_HeroProperty.Enum_RefreshType.SkillLVUp, index);
        value.CopyToBase(m_basePro);
        m_basePro.Count();
        value.CopyToAdd(m_addPro);
        m_addPro.Count();
        Show(m_heroId);
        if (m_UIHeroInfo != null && m_UIHeroInfo.gameObject.activeSelf)
        {
            m_UIHeroInfo.RefreshAdd();
        }
    }
    public void ReFreshAllPro(int heroId)
    {
        // No recomputation happens here. The card is redrawn from the current m_basePro and
        // m_addPro.
        Show(heroId);
        if (m_UIHeroInfo != null && m_UIHeroInfo.gameObject.activeSelf)
        {
            m_UIHeroInfo.RefreshBase();
            m_UIHeroInfo.RefreshAdd();
        }
    }
    #region event

    public void AddExp(GameObject go)
    {
        HeroExpListData data;
        data.mID = m_heroId;
        data.EatExpType = Enum_EatExpType.Hero;
        // Opens the experience-feeding panel for the hero this card currently shows.
        Mgr.UI.Active(FrameID.FRFRAME_HEROEATEXP, data, true, eUIPrioType.Prio_Default);
    }

    public void RefreshRender()
    {

    }
    public void RotateHero(GameObject go, Vector2 delta)
    {
        // Horizontal drag is inverted into degrees around the model's local Y axis. A drag of +5
        // turns it by -5.
        float v = delta.x * -1;
        if (0 != v)
        {
            GameObject model = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).m_curModel;
            if (model)
            {
                model.transform.Rotate(Vector3.up * v);
            }
        }
    }
    #endregion

    private void Initialization()
    {
        // Adds the property components to the UI holder objects. This runs once, through Create.
        m_basePro = m_UIInfo.m_basePro.AddComponent<HeroProperty>();
        m_addPro = m_UIInfo.m_addPro.AddComponent<HeroProperty>();

        m_heroPos = m_UIInfo.m_heropos.transform;

        int _number = 0;
        // The star arrays are sized from the MaxStageLevel config value, and a failed parse leaves
        // 0. The slots below write indices 0 to 9, so the value must be at least 10.
        CData_ParameterConfig_Element e = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxStageLevel");
        int.TryParse(e.m_Value, out _number);
        m_starPos = new Transform[_number];
        m_starPos[0] = m_UIInfo.m_Sprite_starpos0.transform;
        m_starPos[1] = m_UIInfo.m_Sprite_starpos1.transform;
        m_starPos[2] = m_UIInfo.m_Sprite_starpos2.transform;
        m_starPos[3] = m_UIInfo.m_Sprite_starpos3.transform;
        m_starPos[4] = m_UIInfo.m_Sprite_starpos4.transform;
        m_starPos[5] = m_UIInfo.m_Sprite_starpos5.transform;
        m_starPos[6] = m_UIInfo.m_Sprite_starpos6.transform;
        m_starPos[7] = m_UIInfo.m_Sprite_starpos7.transform;
        m_starPos[8] = m_UIInfo.m_Sprite_starpos8.transform;
        m_starPos[9] = m_UIInfo.m_Sprite_starpos9.transform;
        // Always ten sprites, whatever the configured stage count.
        m_star = new UISprite[10];
        m_star[0] = m_UIInfo.m_Sprite_starpos0;
        m_star[1] = m_UIInfo.m_Sprite_starpos1;
        m_star[2] = m_UIInfo.m_Sprite_starpos2;
        m_star[3] = m_UIInfo.m_Sprite_starpos3;
        m_star[4] = m_UIInfo.m_Sprite_starpos4;
        m_star[5] = m_UIInfo.m_Sprite_starpos5;
        m_star[6] = m_UIInfo.m_Sprite_starpos6;
        m_star[7] = m_UIInfo.m_Sprite_starpos7;
        m_star[8] = m_UIInfo.m_Sprite_starpos8;
        m_star[9] = m_UIInfo.m_Sprite_starpos9;
        m_stairPro = new int[4];
        // Sized the same as m_starPos, so ShowStar can index both arrays with the same i.
        m_effect_star = new GameObject[_number];
        m_allStar = m_UIInfo.m_AllStarPos;
        m_effect_card1 = new GameObject[5];
        m_effect_card2 = new GameObject[5];

        // 拖动事件
        UIEventListener.Get(m_UIInfo.m_SlideArea.gameObject).onDrag = RotateHero;

        //默认隐藏图标Tip相关UI
        m_UIInfo.m_Sprite_HeroRateBG.gameObject.SetActive(false);
        // The tip shows while the rate icon is pressed and hides on release.
        UIEventListener.Get(m_UIInfo.m_Sprite_HeroRate.gameObject).onPress = OnShowTip;

        // Tip文本中的"/n"替换为换行
        m_UIInfo.m_HeroRateText.text = m_UIInfo.m_HeroRateText.text.Replace("/n", "\n");
    }
    private void OnShowTip(GameObject go, bool bIsPress)
    {
        // 显示图标Tip UI
        m_UIInfo.m_Sprite_HeroRateBG.gameObject.SetActive(bIsPress);
    }
}
