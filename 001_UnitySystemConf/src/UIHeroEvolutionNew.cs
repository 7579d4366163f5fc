/*
 * Shows one hero's quality progression as a row of ten step icons for the current tier, with the
 * materials the next step costs, the attribute bonuses it brings and a side panel that compounds
 * this hero's soul item out of other heroes' souls. Active stores the hero id, and ActiveComplete
 * runs Creat (once), which binds widgets and listeners and queues effect loads. It then calls
 * FirstShow, whose RefreshEffect path runs GetData and then Show. GetData fills the shared fields
 * m_CurLv, m_HeroQuality_CSV, temp_item, m_CurOtherQuality and m_Addition, which Show, the cost
 * display and the soul panel all read, so it must run first. EvolutionUp checks bag and gold,
 * disables the up buttons and sends ID_C2S_UPDATEQUALITY; EvolutionUp_ReceiveEvent writes the
 * returned quality into SystemData and enables the buttons again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;

class UIHeroEvolutionNew : UIBasePanel
{
    /// <summary>
    /// Singleton reference; the constructor overwrites it, so Instance returns whichever panel
    /// object was constructed last, and it constructs one lazily with the fixed frame id and prefab
    /// only when none exists yet.
    /// </summary>
    private static UIHeroEvolutionNew _Script = null;
    public GameObject m_UIView = null;
    public UI_HeroEvolutionNewUI m_UIInfo = null;
    public UIHeroEvolutionNewEffect m_UIHeroEvolutionNewEffect = null;

    /// <summary>
    /// Filled by Initialization. The button, icon, text and light arrays hold ten entries, one per
    /// step of a tier, while m_spriteUp and m_spritelock hold only nine, which is why Show and
    /// ShowEff guard them with i &lt; Length for the tenth slot.
    /// </summary>
    public GameObject[] m_QualityIconButton;
    public UISprite[] m_qualityIcon;
    public UILabel[] m_qualityProText;
    public UISprite[] m_qualityLight;
    public UISprite[] m_spriteUp;
    public UISprite[] m_spritelock;
    /// <summary>
    /// Head widget owned by this panel; ShowHeroHead destroys the previous one and instantiates a
    /// fresh one on every refresh.
    /// </summary>
    private GameObject HeroHead = null;

    public GameAllEx m_GameAllEx = null;
    public UIMainCity m_UIMainCity = null;
    public GameObject m_QualityInfo = null;
    public GameObject m_bigInfoView = null;
    public GameObject m_effect_next = null;
    public GameObject m_effect_succeed = null;
    /// <summary>
    /// Config row for the hero at the clamped current level; supplies the costs, the flat and
    /// percent attributes and the quality sprite shown by the panel.
    /// </summary>
    public CData_HeroQuality_Element m_HeroQuality_CSV = null;
    /// <summary>
    /// Row of the step right after the current level, assigned by Show when it finds the next-step
    /// icon and read by RefreshNextEffect.
    /// </summary>
    public CData_HeroQuality_Element m_NextQualityInfo = null;
    /// <summary>
    /// Hero quality level read from SystemData, clamped by GetData so it never exceeds
    /// nQualityMaxLv.
    /// </summary>
    public int m_CurLv = 0;
    /// <summary>
    /// Starts as m_HeroQuality_CSV in GetData; Show may replace it with the tier row whose level
    /// equals m_CurLv, and CurAllAddText lists its bonuses.
    /// </summary>
    public CData_HeroQuality_Element m_CurQuality = null;
    /// <summary>
    /// Item config of the current row's m_CostItemID; it is the cost item in the cost display and
    /// the target soul of the compound panel.
    /// </summary>
    private CData_Item_Element temp_item;
    /// <summary>
    /// m_heroOldId remembers the last hero FirstShow loaded, so reopening the panel for the same
    /// hero skips reloading the max level and re-enabling the buttons.
    /// </summary>
    public int m_heroId = -1;
    public int m_heroOldId = -1;
    /// <summary>
    /// Per-hero maximum quality level, replaced from StaticMethod.GetHeroMaxQualityLevel in
    /// FirstShow and GetData; 60 only holds until then.
    /// </summary>
    private int nQualityMaxLv = 60;
    /// <summary>
    /// Steps per tier: integer division by 10 groups levels, so 20 to 29 all belong to tier 2, and
    /// the remainder is the step within the tier.
    /// </summary>
    private readonly int nQualityNumByOne = 10;
    /// <summary>
    /// One activation effect per icon index 0 to 8, created by PlayEffHasActivation over this
    /// array's length and toggled by ShowEff.
    /// </summary>
    public GameObject[] m_effect_hasActivation = new GameObject[9];
    /// <summary>
    /// Rows of the current tier in the dictionary's enumeration order, followed by the first row of
    /// the next tier; Show reads entry i + 1 as the level that icon i stands for.
    /// </summary>
    public List<CData_HeroQuality_Element> m_CurOtherQuality = new List<CData_HeroQuality_Element>();
    /// <summary>
    /// m_Addition[i] holds the attribute differences between entries i and i + 1 of
    /// m_CurOtherQuality, so it always has one element fewer than that list.
    /// </summary>
    public List<Dictionary<string, float>> m_Addition = new List<Dictionary<string, float>>();
    /// <summary>
    /// Soul item id to its bag icon; icons are created once by RefreshSoulCompound and then reused,
    /// hidden or repositioned rather than destroyed.
    /// </summary>
    private Dictionary<int, GameObject> _soulIcon = new Dictionary<int, GameObject>();

    public UIHeroEvolutionNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registers this object as the singleton whenever a panel is constructed, including
        // through the framework rather than Instance.
        _Script = this;
    }
    public override void Active(System.Object arg)
    {
        // The argument must be a boxed int hero id, or the unboxing throws; it is stored before
        // base.Active because ActiveComplete reads it.
        m_heroId = (int)arg;
        base.Active(arg);
    }
   
    protected override void ActiveComplete()
    {
        // Creat has to run first because it binds m_UIInfo and builds the widget arrays that
        // ShowSoulCompound and FirstShow use; the soul panel is then closed on every open.
        Creat();
        base.ActiveComplete();
        ShowSoulCompound(false);
        FirstShow(m_heroId);
    }

    public static UIHeroEvolutionNew Instance()
    {
        if (null == _Script)
        {
            _Script = new UIHeroEvolutionNew(FrameID.FRAME_HEROEVOLUTIONNEW, Enum_PrefabName.UI_HeroEvolutionNew);
        }
        return _Script;
    }

    bool bInitScreenAdapt = false;
    private Vector3 m_Anchor_LeftCenter_ReachTopVec3;
    private Vector3 m_Anchor_RightCenter_ReachTopVec3;

    private Vector3 m_Anchor_LeftCenter_QualityIconVec3;
    private Vector3 m_Sprite_ItemIconVec3;

    private Vector3 m_Anchor_LeftCenter_ShowCurInfoVec3;
    private Vector3 m_Anchor_RightCenter_ShowCurInfoVec3;

    private Vector3 m_Anchor_LeftCenter_ShowBigCurInfoVec3;
    private Vector3 m_Anchor_RightCenter_ShowBigCurInfoVec3;

    private Vector3 m_Anchor_RightCenter_TitleVec3;
    private Vector3 m_Anchor_RightCenter_bgtVec3;
    private Vector3 m_Label_TitleVec3;
    private Vector3 m_Label_nextVec3;

    /// <summary>
    /// Shifts anchored widgets by the adapter's deltas: left-side anchors move by +m_fAdaptDeltaX,
    /// right-side anchors by -m_fAdaptDeltaX, and a few widgets also or only by m_fAdaptDeltaY.
    /// </summary>
    public override void SetScreenAdapt()
    {
        // Returns before Initialization has bound the view, since every step below reads m_UIInfo.
        if (null == m_UIInfo)
        {
            return;
        }

        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();

        // In the mode that is not full screen but adapts through the camera field of view,
        // positions are left untouched.
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            return;
        }

        // Base positions are captured only on the first call, so later calls offset from the
        // authored layout instead of adding the delta again to an already shifted position.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_Anchor_LeftCenter_ReachTopVec3 = m_UIInfo.m_Anchor_LeftCenter_ReachTop.transform.localPosition;
            m_Anchor_RightCenter_ReachTopVec3 = m_UIInfo.m_Anchor_RightCenter_ReachTop.transform.localPosition;

            m_Anchor_LeftCenter_QualityIconVec3 = m_UIInfo.m_Anchor_LeftCenter_QualityIcon.transform.localPosition;
            m_Sprite_ItemIconVec3 = m_UIInfo.m_Sprite_ItemIcon.transform.localPosition;

            m_Anchor_LeftCenter_ShowCurInfoVec3 = m_UIInfo.m_Anchor_LeftCenter_ShowCurInfo.transform.localPosition;

            m_Anchor_LeftCenter_ShowBigCurInfoVec3 = m_UIInfo.m_Anchor_LeftCenter_ShowBigCurInfo.transform.localPosition;

            m_Anchor_RightCenter_TitleVec3 = m_UIInfo.m_Anchor_RightCenter_Title.transform.localPosition;
            m_Anchor_RightCenter_bgtVec3 = m_UIInfo.m_Anchor_RightCenter_bgt.transform.localPosition;
            m_Label_TitleVec3 = m_UIInfo.m_Label_Title.transform.localPosition;
            m_Label_nextVec3 = m_UIInfo.m_Label_next.transform.localPosition;
        }

        // Example: a left anchor authored at x = -300 with m_fAdaptDeltaX = 40 ends at -260; a
        // right anchor at 300 ends at 260.
        Vector3 vTemp = m_Anchor_LeftCenter_ReachTopVec3;
        float fDeltaX = vTemp.x + adapt.m_fAdaptDeltaX;
        float fDeltaY = vTemp.y;
        float fDeltaZ = vTemp.z;
        m_UIInfo.m_Anchor_LeftCenter_ReachTop.transform.localPosition = new Vector3(fDeltaX, fDeltaY, fDeltaZ);

        vTemp = m_Anchor_RightCenter_ReachTopVec3;
        fDeltaX = vTemp.x - adapt.m_fAdaptDeltaX;
        fDeltaY = vTemp.y; fDeltaZ = vTemp.z;
        m_UIInfo.m_Anchor_RightCenter_ReachTop.transform.localPosition = new Vector3(fDeltaX, fDeltaY, fDeltaZ);


        vTemp = m_Anchor_LeftCenter_QualityIconVec3;
        fDeltaX = vTemp.x + adapt.m_fAdaptDeltaX;
        fDeltaY = vTemp.y; fDeltaZ = vTemp.z;
        m_UIInfo.m_Anchor_LeftCenter_QualityIcon.transform.localPosition = new Vector3(fDeltaX, fDeltaY, fDeltaZ);

        vTemp = m_Sprite_ItemIconVec3;
        fDeltaX = vTemp.x + adapt.m_fAdaptDeltaX;
        // The item icon is the only widget here that takes both the horizontal and the vertical
        // delta.
        fDeltaY = vTemp.y + adapt.m_fAdaptDeltaY; fDeltaZ = vTemp.z;
        m_UIInfo.m_Sprite_ItemIcon.transform.localPosition = new Vector3(fDeltaX, fDeltaY, fDeltaZ);


        vTemp = m_Anchor_LeftCenter_ShowCurInfoVec3;
        fDeltaX = vTemp.x + adapt.m_fAdaptDeltaX;
        fDeltaY = vTemp.y; fDeltaZ = vTemp.z;
        m_UIInfo.m_Anchor_LeftCenter_ShowCurInfo.transform.localPosition = new Vector3(fDeltaX, fDeltaY, fDeltaZ);

        vTemp = m_Anchor_RightCenter_ShowCurInfoVec3;
        fDeltaX = vTemp.x - adapt.m_fAdaptDeltaX;
        fDeltaY = vTemp.y; fDeltaZ = vTemp.z;

        vTemp = m_Anchor_LeftCenter_ShowBigCurInfoVec3;
        fDeltaX = vTemp.x + adapt.m_fAdaptDeltaX;
        fDeltaY = vTemp.y; fDeltaZ = vTemp.z;
        m_UIInfo.m_Anchor_LeftCenter_ShowBigCurInfo.transform.localPosition = new Vector3(fDeltaX, fDeltaY, fDeltaZ);

        vTemp = m_Anchor_RightCenter_ShowBigCurInfoVec3;
        fDeltaX = vTemp.x - adapt.m_fAdaptDeltaX;
        fDeltaY = vTemp.y; fDeltaZ = vTemp.z;

        vTemp = m_Anchor_RightCenter_TitleVec3;
        fDeltaX = vTemp.x - adapt.m_fAdaptDeltaX;
        fDeltaY = vTemp.y; fDeltaZ = vTemp.z;
        m_UIInfo.m_Anchor_RightCenter_Title.transform.localPosition = new Vector3(fDeltaX, fDeltaY, fDeltaZ);

        vTemp = m_Anchor_RightCenter_bgtVec3;
        fDeltaX = vTemp.x - adapt.m_fAdaptDeltaX;
        fDeltaY = vTemp.y; fDeltaZ = vTemp.z;
        m_UIInfo.m_Anchor_RightCenter_bgt.transform.localPosition = new Vector3(fDeltaX, fDeltaY, fDeltaZ);

        // The title label moves only vertically.
        vTemp = m_Label_TitleVec3;
        fDeltaX = vTemp.x;
        fDeltaY = vTemp.y + adapt.m_fAdaptDeltaY; fDeltaZ = vTemp.z;
        m_UIInfo.m_Label_Title.transform.localPosition = new Vector3(fDeltaX, fDeltaY, fDeltaZ);

        vTemp = m_Label_nextVec3;
        fDeltaX = vTemp.x + adapt.m_fAdaptDeltaX;
        fDeltaY = vTemp.y; fDeltaZ = vTemp.z;
        m_UIInfo.m_Label_next.transform.localPosition = new Vector3(fDeltaX, fDeltaY, fDeltaZ);
    }


    /// <summary>
    /// Runs its body once per created frame, guarded by the base BeCreate flag; the view is
    /// parented under the hero detail view, so that panel must already exist.
    /// </summary>
    public void Creat()
    {
        if (BeCreate == false)
        {
            m_UIView = FrameObj;
            m_UIView.transform.parent = UIHeroDetailInfo.GetInstance().m_UIView.transform;
            
            Initialization();
            SetScreenAdapt();

            // The two material ids come from the row for id 1 at level 10 and are used for every
            // hero by FreshBagItem and ShowItemSource.
            CData_HeroQuality_Element element = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(1, 10);
            m_nMaterialItemID1 = element.m_MaterialItemID1;
            m_nMaterialItemID = element.m_MaterialItemID;

        }
    }
    public override void DeActive()
    {
        // Passing true also collects UINumber components on inactive children; their whole
        // GameObjects are destroyed before the base deactivation.
        UINumber[] uiNumberScripts = m_UIInfo.gameObject.GetComponentsInChildren<UINumber>(true);
        foreach (var script in uiNumberScripts)
        {
            GameObject.Destroy(script.gameObject);
        }
        base.DeActive();
    }
    public void ClosedView()
    {
        DeActive();
    }

    public void FirstShow(int heroId)
    {
        // Work that depends only on the hero id runs when the hero changes: the max level and data
        // are reloaded, and the up buttons are enabled again even if a request for the previous
        // hero had disabled them.
        if (this.m_heroOldId!=heroId)
        {
            this.m_heroOldId = heroId;
            this.nQualityMaxLv = StaticMethod.GetHeroMaxQualityLevel(heroId);
            GetData();
            this.SetUpBtnState(true);
        }
        // Runs on every open, so the view is redrawn from current SystemData even for the same
        // hero.
        this.RefreshEffect();

    }
    public void RefreshShow()
    {
        // GetData must come before Show, because Show only reads the fields that GetData fills.
        GetData();
        Show();
        ShowHeroHead();
    }

    public void GetData()
    {
        // The dictionary indexer throws when the hero is missing from m_heroInfos; the level is
        // then clamped, for example 63 with a max of 60 becomes 60.
        m_CurLv = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality;
		nQualityMaxLv = StaticMethod.GetHeroMaxQualityLevel(m_heroId);
        if (m_CurLv >= nQualityMaxLv) m_CurLv = nQualityMaxLv;
        m_HeroQuality_CSV = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(m_heroId, m_CurLv);
        m_CurQuality = m_HeroQuality_CSV;
        // Needs m_CurLv and nQualityMaxLv from the lines above, because the tier choice depends on
        // both.
        GetOtherQuaInfo(m_CurLv);
        temp_item = CData_Item.GetInstance().GetValue_ByItemID(m_HeroQuality_CSV.m_CostItemID);
        ShowQualityLvText();
    }

    /// <summary>
    /// Tier example with max 60: level 23 gives tier 2, so rows 20 to 29 are added and then row 30.
    /// At level 60 the tier drops from 6 to 5, so rows 50 to 59 and row 60 are listed and the panel
    /// shows the last finished tier instead of a tier beyond the max.
    /// </summary>
    private void GetOtherQuaInfo(int m_curQuaLv)
    {
        m_CurOtherQuality.Clear();
        Dictionary<int, CData_HeroQuality_Element> Dict = CData_HeroQuality.GetInstance().GetValue_ByID(m_heroId);
        int level = m_curQuaLv / nQualityNumByOne;
        if (m_curQuaLv == nQualityMaxLv)
            level--;
        foreach (CData_HeroQuality_Element heroQuality in Dict.Values)
        {
            if (heroQuality.m_QualityLv / nQualityNumByOne == level)
                m_CurOtherQuality.Add(heroQuality);
        }
        // Moves to the next tier's first level, for example tier 2 becomes 30; that row is
        // appended only if the hero's config has it.
        level++;
        level *= 10;
        if (Dict.ContainsKey(level))
            m_CurOtherQuality.Add(Dict[level]);

		// m_Addition is rebuilt here, right after the list, so both stay the same length apart
		// from the one-element offset.
		m_Addition.Clear();
		for (int i = 0; i < m_CurOtherQuality.Count - 1; i++)
			ShowQuaAdd(i);
    }
    public void ShowQuaAdd(int index)
	{
        // Requires index + 1 < m_CurOtherQuality.Count and at least 40 entries in each row's
        // m_EnumAttr, otherwise the indexing throws.
        CData_HeroQuality_Element left = m_CurOtherQuality[index];
        CData_HeroQuality_Element right = m_CurOtherQuality[index + 1];
		Dictionary<string, float> value = new Dictionary<string, float>();
		//EA_EnumAttr  right-left
		for (int i = 0; i < 40; i++)
		{
			// Only nonzero differences are kept, keyed by the emAttr member name; for example 100
			// on the left and 150 on the right stores 50 under that attribute's name.
			float attrDiff = right.m_EnumAttr[i] - left.m_EnumAttr[i];
			if (attrDiff != 0)
			{
				string key = ((CData_HeroQuality_Element.emAttr)i).ToString();
				value.Add(key, attrDiff);
			}
		}
		m_Addition.Add(value);
	}

    private void ShowHeroHead()
    {
        // Discards the previous head before pooling a new one, so repeated refreshes keep a single
        // head under m_HeroIconPos.
        GameObject.Destroy(HeroHead);
        HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2);
        HeroHead.transform.parent = m_UIInfo.m_HeroIconPos.transform;
        HeroHead.transform.localScale = Vector3.one;
        HeroHead.transform.localPosition = Vector3.zero;
        HeroHead.SetActive(true);
        // The pooled object gets a fresh UIherohead component each time, which then draws the
        // current hero.
        UIherohead headScript = HeroHead.AddComponent<UIherohead>();
        headScript.SetHeroHead(m_heroId);
    }
    public void ClearsucceedEffect()
    {
        // Destroys only the effect instance currently referenced and clears the field, so
        // EffectEnable and EffectDisable skip it afterwards.
        if (m_effect_succeed != null)
        {
            UnityEngine.Object.Destroy(m_effect_succeed);
            m_effect_succeed = null;
        }
    }


    public void FreshBagItem()
    {
        // Shows bag counts of the current cost item and of the two material ids read in Creat; the
        // null checks let the view omit the two optional labels.
        m_UIInfo.m_Label_num.text = StaticMethod.GetItemNumInBag(temp_item.m_ItemID).ToString();
        if (null != m_UIInfo.m_Label_HaveNewItemNum)
        {
            m_UIInfo.m_Label_HaveNewItemNum.text = StaticMethod.GetItemNumInBag(m_nMaterialItemID).ToString();
        }
        if (null != m_UIInfo.m_Label_HaveItem2Num)
        {
            m_UIInfo.m_Label_HaveItem2Num.text = StaticMethod.GetItemNumInBag(m_nMaterialItemID1).ToString();
        }
    }

    public void Show()
    {
        // Closes the hero card frame and hides the detail model while this panel is drawn.
        Mgr.UI.DeActive(FrameID.FRAME_HEROCARD);
        if (UIHeroDetailInfo.GetInstance().m_curModel)
        {
            UIHeroDetailInfo.GetInstance().m_curModel.SetActive(false);
        }
        int m_End = 0;
        // m_IsNeed is true only at the max level; m_IsMax is then 0, otherwise 1, and it offsets
        // into m_CurOtherQuality when Show picks the row for an icon.
        bool m_IsNeed = m_CurLv == nQualityMaxLv ? true : false;
        int Quality = StaticMethod.GetQualityColor(m_CurLv);
        int m_IsMax = m_IsNeed ? 0 : 1;
        // Reset so that ShowCurCanUpGradeEffect hides its effect when no icon matches the next
        // level below.
        m_sCurCanUpGrade = -1;
        for (int i = 0; i < m_QualityIconButton.Length; i++)
        {
            // Icon i stands for the level of entry i + 1. Example with level 23 and entries 20 to
            // 30 in ascending order: icon 2 is 23 (current), icon 3 is 24 (next step), icon 9 is
            // 30. A missing entry leaves 0, which counts as reached.
            int tempLevel = 0;
            if (i + 1 < m_CurOtherQuality.Count)
                tempLevel = m_CurOtherQuality[i + 1].m_QualityLv;
            // Every icon starts non-clickable and locked; only the next-step icon gets its
            // collider enabled later in this loop.
            m_QualityIconButton[i].collider.enabled = false;
            if (i<m_spriteUp.Length)
            {
                m_spriteUp[i].gameObject.SetActive(false);
                m_spriteUp[i].enabled = false;
                m_spritelock[i].gameObject.SetActive(true);
            }
            m_qualityProText[i].enabled = false;
            if (tempLevel <= m_CurLv)
            {
                // A reached icon uses a fixed sprite once the colour index equals the max tier
                // count, and otherwise a sprite whose suffix is that index minus one.
                if (Quality == nQualityMaxLv / 10)
                {
                    m_qualityIcon[i].spriteName = "heromain_yy_tupoiconfx1004";
                }
                else
                {
                    m_qualityIcon[i].spriteName = "heromain_yy_tupoiconfx100" + (Quality - 1);
                }
                m_qualityIcon[i].color = Color.white;
                m_qualityProText[i].enabled = true;
                m_qualityLight[i].enabled = true;
                // With m_IsMax = 1, entry i + 1 is the row whose level equals m_CurLv, so
                // CurAllAddText then lists that row's bonuses.
                if (tempLevel == m_CurLv)
                {
                    m_CurQuality = m_CurOtherQuality[i + m_IsMax];
                }
                if (i<m_spritelock.Length)
                {
                    m_spritelock[i].gameObject.SetActive(false);
                    TweenColor tp = m_qualityIcon[i].GetComponent<TweenColor>();
                    if (tp != null) tp.enabled = false;
                    
                }
                m_qualityProText[i].color = Color.white;
            }
            else
            {
                // The icon one level above the current one becomes the clickable upgrade step; its
                // row goes to m_NextQualityInfo and its index to m_sCurCanUpGrade.
                if (tempLevel == m_CurLv + 1)
                {
                    m_sCurCanUpGrade = (short)i;
                    m_NextQualityInfo = m_CurOtherQuality[i + m_IsMax];
                    m_End = i;
                    m_QualityIconButton[i].collider.enabled = true;
                    if (i < m_spriteUp.Length)
                    {
                        m_spriteUp[i].gameObject.SetActive(true);
                        m_spriteUp[i].enabled = true;
                        m_spritelock[i].gameObject.SetActive(false);
                        TweenColor tp = m_qualityIcon[i].GetComponent<TweenColor>();
                        // Plays the colour tween that the reached branch above disables.
                        if (tp != null) tp.PlayForward();
                    }
                    m_qualityProText[i].enabled = true;

                    m_qualityProText[i].color = new Color(69f / 255f, 1f, 247f / 255f);


                    // The "not enough" marker compares the bag count of the cost item with the
                    // current row's m_CostItemNum, not with the next row.
                    m_UIInfo.m_GameObject_ItemNotEnough.SetActive(StaticMethod.GetItemNumInBag(temp_item.m_ItemID) < m_HeroQuality_CSV.m_CostItemNum);
                }
                // This runs for the next-step icon as well, so it ends grey with the light off,
                // like every other unreached icon.
                m_qualityIcon[i].spriteName = "heromain_yy_tupoiconfx100" + (Quality - 1);
                m_qualityIcon[i].color = Color.gray;
                m_qualityLight[i].enabled = false;
            }
            // The tenth icon always takes the other sprite prefix and hides its text and light,
            // overriding the branches above; at max the index is one lower.
            if (i == m_QualityIconButton.Length - 1)
            {
                m_qualityIcon[i].spriteName = "heromain_yy_tupoicon1000" + (m_IsNeed ? Quality - 1 : Quality);
                m_qualityProText[i].enabled = false;
                m_qualityLight[i].enabled = false;
            }
            // If m_Addition has no entry i or that entry is empty, the exception is logged with
            // ILog.Warn and the loop goes on to the next icon, whose label keeps its previous
            // text.
            try
            {
                string[] keys = new string[m_Addition[i].Keys.Count];
                m_Addition[i].Keys.CopyTo(keys, 0);
                string content = keys[0].Replace("EA_", "");
                if (keys.Length == 2)
                {
                    // && binds tighter than ||, so the pair DarkDef and LightDef in either order
                    // is labelled with the combined BothDef name; the number shown is always the
                    // first key's difference.
                    if (keys[0] == "EA_DarkDef" && keys[1] == "EA_LightDef" || keys[1] == "EA_DarkDef" && keys[0] == "EA_LightDef")
                    {
                        content = "BothDef";
                    }
                }
                m_qualityProText[i].text = DataHelper.GetValue_ByIndex_AttributeName(content).m_Name + "+" + m_Addition[i][keys[0]];

            }
            catch (Exception e)
            {
                ILog.Warn(e.Message);
            }
        }
        // m_End stays 0 when no next step was found; unless the next step is the tenth icon, that
        // icon's collider is forced off.
        if (m_End != nQualityNumByOne - 1)
        {
            m_QualityIconButton[nQualityNumByOne - 1].collider.enabled = false;
        }
        m_UIInfo.m_Sprite_ItemIcon.spriteName = temp_item.m_Icon;
        FreshBagItem();
        ShowEvolutionPropertyEx();
        ShowHeroAtt();


        // Activation effects are shown only after PlayEffHasActivation has created them and set
        // effectOK; before that, the load callback calls ShowEff itself.
        if (effectOK)
        {
            ShowEff();
        }
        ShowCurCanUpGradeEffect();
    }

    /// <summary>
    /// 开启保持开启效果
    /// </summary>
    public void ShowEff()
    {
        // Uses the same level threshold as Show; each effect is hidden first and shown only for
        // reached icons, and the index guards stop at nine, matching the nine effect slots, so the
        // tenth icon never gets one.
        for (int i=0;i< this.m_QualityIconButton.Length;i++)
        { 
            int tempLevel = 0;
            if (i + 1 < m_CurOtherQuality.Count)
                tempLevel = m_CurOtherQuality[i + 1].m_QualityLv;
            if (i < this.m_spriteUp.Length)
                this.m_effect_hasActivation[i].SetActive(false);
            if (tempLevel <= m_CurLv)
            {
                if (i < m_spritelock.Length)
                {
                    this.m_effect_hasActivation[i].SetActive(true);
                }
            }
        }
    }


    private void ShowHeroAtt()
    {
        // A Unity object converts to false when it is null or destroyed, so nothing is written
        // before the view is bound.
        if (m_UIInfo)
        {
            CData_Hero_Element heroElement = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
            string color;
            if (!heroElement.GetError())
            {
                // The name is wrapped in the colour returned for the hero's quality and closed
                // with NGUI's "[-]" tag; heroes 1 and 2 show the player's name from SystemData
                // instead of the config name.
                color = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality);
                if (heroElement.m_ID == 1 || heroElement.m_ID == 2)
                {
                    m_UIInfo.m_Label_HeroName.text = color + UnitySystemConf.SystemData.m_strName + "[-]";
                }
                else
                {
                    m_UIInfo.m_Label_HeroName.text = color + heroElement.m_Name + "[-]";
                }

            }
            // The level and ability labels are filled only when their data holds the hero, and
            // otherwise keep their previous text.
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId))
            {
                m_UIInfo.m_Label_levelNum.text = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroLevel.ToString();
            }

            if (Data_HeroProperty.GetData().m_Data.ContainsKey(m_heroId))
            {
                m_UIInfo.m_Label_AbilityNum.text = Data_HeroProperty.GetData().m_Data[m_heroId].GetFinalAbility().ToString();
            }


            CData_AttributeName_Element tempElement = DataHelper.GetValue_ByIndex_AttributeName("Hp");
            if (!tempElement.GetError())
            {
                m_UIInfo.m_Label_hp.text = tempElement.m_Name;
            }
            tempElement = DataHelper.GetValue_ByIndex_AttributeName("Att");
            if (!tempElement.GetError())
            {
                m_UIInfo.m_Label_at.text = tempElement.m_Name;
            }

            // Flat bonuses come straight from the current row; the defence label uses the BothDef
            // name with the m_LightDef value.
            m_UIInfo.m_Label_hpnum.text = "+" + m_HeroQuality_CSV.m_Hp;
            m_UIInfo.m_Label_atnum.text = "+" + m_HeroQuality_CSV.m_Att;

            tempElement = DataHelper.GetValue_ByIndex_AttributeName("BothDef");
            if (!tempElement.GetError())
            {
                m_UIInfo.m_Label_df.text = tempElement.m_Name;
            }
            m_UIInfo.m_Label_dfnum.text = "+" + m_HeroQuality_CSV.m_LightDef;


            // Collects only the nonzero percent stats, in this fixed order of checks, keyed by
            // their display names for the six label pairs below.
            Dictionary<string, int> m_perof = new Dictionary<string, int>();
            if (m_HeroQuality_CSV.m_HitOdds != 0)
            {
                tempElement = DataHelper.GetValue_ByIndex_AttributeName("HitOdds");
                if (!tempElement.GetError())
                {
                    m_perof.Add(tempElement.m_Name, m_HeroQuality_CSV.m_HitOdds);
                }
            }
            if (m_HeroQuality_CSV.m_Dodge != 0)
            {
                tempElement = DataHelper.GetValue_ByIndex_AttributeName("Dodge");
                if (!tempElement.GetError())
                {
                    m_perof.Add(tempElement.m_Name, m_HeroQuality_CSV.m_Dodge);
                }
            }
            if (m_HeroQuality_CSV.m_Crit != 0)
            {
                tempElement = DataHelper.GetValue_ByIndex_AttributeName("Crit");
                if (!tempElement.GetError())
                {
                    m_perof.Add(tempElement.m_Name, m_HeroQuality_CSV.m_Crit);
                }
            }
            if (m_HeroQuality_CSV.m_CritSub != 0)
            {
                tempElement = DataHelper.GetValue_ByIndex_AttributeName("CritSub");
                if (!tempElement.GetError())
                {
                    m_perof.Add(tempElement.m_Name, m_HeroQuality_CSV.m_CritSub);
                }
            }
            if (m_HeroQuality_CSV.m_AttPer != 0)
            {
                tempElement = DataHelper.GetValue_ByIndex_AttributeName("AttPer");
                if (!tempElement.GetError())
                {
                    m_perof.Add(tempElement.m_Name, m_HeroQuality_CSV.m_AttPer);
                }
            }
            if (m_HeroQuality_CSV.m_LightDefPer != 0)
            {
                tempElement = DataHelper.GetValue_ByIndex_AttributeName("BothDefPer");
                if (!tempElement.GetError())
                {
                    m_perof.Add(tempElement.m_Name, m_HeroQuality_CSV.m_LightDefPer);
                }
            }
            if (m_HeroQuality_CSV.m_HpPer != 0)
            {
                tempElement = DataHelper.GetValue_ByIndex_AttributeName("HpPer");
                if (!tempElement.GetError())
                {
                    m_perof.Add(tempElement.m_Name, m_HeroQuality_CSV.m_HpPer);
                }
            }

            UILabel[] m_AllNumLab = { m_UIInfo.m_Label_at1num, m_UIInfo.m_Label_atnum2, m_UIInfo.m_Label_atnum3, m_UIInfo.m_Label_atnum4, m_UIInfo.m_Label_atnum5, m_UIInfo.m_Label_atnum6 };
            UILabel[] m_AllTextLab = { m_UIInfo.m_Label_at1, m_UIInfo.m_Label_at2, m_UIInfo.m_Label_at3, m_UIInfo.m_Label_at4, m_UIInfo.m_Label_at5, m_UIInfo.m_Label_at6 };
            int ii = 0;

            foreach (KeyValuePair<string, int> item in m_perof)
            {
                // Values are divided by 10 with integer division before the percent sign, for
                // example 125 is shown as "+12%".
                m_AllNumLab[ii].text = "+" + item.Value / 10 + "%";
                m_AllTextLab[ii].text = item.Key;
                ii++;
            }

            // Label pairs beyond the number of collected stats are hidden, so stats that drop to
            // zero leave no stale text visible.
            for (int i = 0; i < m_AllNumLab.Length && i < m_AllTextLab.Length; ++i)
            {
                m_AllNumLab[i].gameObject.SetActive(ii > i);
                m_AllTextLab[i].gameObject.SetActive(ii > i);
            }

            m_UIInfo.m_Sprite_Lord.spriteName = m_HeroQuality_CSV.m_QualityPicture;
            // Rounds the level down to the start of its tier to pick the name text, for example 23
            // looks up "HeroQuality20".
            CData_AttributeName_Element qualityName = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + (m_HeroQuality_CSV.m_QualityLv / 10 * 10));
            m_UIInfo.m_Label_QualityLVTextLord.text = qualityName.m_Name;
        }


    }
    private void ShowEvolutionPropertyEx() 
    {
        // Step 9 of a tier, the last before the next tier, shows the big info panel and steps 0 to
        // 8 the normal one; neither shows at the max level. For example 29 shows the big panel, 23
        // the normal one.
        int lv =   m_CurLv % this.nQualityNumByOne;

        bool showCurInfo = lv != 9 && m_CurLv != nQualityMaxLv ;
        bool showBigCurInfo = lv == 9 && m_CurLv != nQualityMaxLv;

        // SetActive is called only when the state changes.
        if (m_UIInfo.m_ShowCurInfo.activeSelf != showCurInfo)
        { 
            m_UIInfo.m_ShowCurInfo.SetActive(showCurInfo);
        }
        if (m_UIInfo.m_ShowBigCurInfo.activeSelf != showBigCurInfo)
        { 
            m_UIInfo.m_ShowBigCurInfo.SetActive(showBigCurInfo);
        }
      
       // This local equals nQualityMaxLv, so both reach-top anchors follow the same m_CurLv >= max
       // test.
       int QualityNumByOne = nQualityMaxLv;

       m_UIInfo.m_GameObject_ReachTop.SetActive(true);
       {
           m_UIInfo.m_Anchor_LeftCenter_ReachTop.SetActive(m_CurLv >= QualityNumByOne);
           m_UIInfo.m_Anchor_RightCenter_ReachTop.SetActive(m_CurLv >= nQualityMaxLv);
       }

       // At the max level both top labels show the max tier name, for example "HeroQuality60" when
       // the max is 60.
       if (m_CurLv >= nQualityMaxLv)
       {
           CData_AttributeName_Element qualityName = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + (nQualityMaxLv / 10 * 10));
          
           m_UIInfo.m_Label_Top2.text = qualityName.m_Name;
           m_UIInfo.m_Label_Top3.text = qualityName.m_Name;

       }

       m_UIInfo.m_Label_next.gameObject.SetActive(m_CurLv < nQualityMaxLv);
        
        // Everything after this reads the current row.
        if (null == m_HeroQuality_CSV) return;

        m_UIInfo.m_Sprite_item.spriteName = temp_item.m_Icon;

        int j = 0;
        // Four parallel arrays in the same order as the widget arrays built in Initialization:
        // cost item, material 1, material and money; the last index is compared against SystemData
        // gold.
        int m_MaxLen = m_aryEvolutionMaterCostNumPos.Length;
        int[] m_MaterialItemID = { m_HeroQuality_CSV.m_CostItemID, m_HeroQuality_CSV.m_MaterialItemID1, m_HeroQuality_CSV.m_MaterialItemID, m_HeroQuality_CSV.m_MoneyID };
        int[] m_MaterialItemNum = { m_HeroQuality_CSV.m_CostItemNum, m_HeroQuality_CSV.m_MaterialItemNum1, m_HeroQuality_CSV.m_MaterialItemNum, m_HeroQuality_CSV.m_Money };
        for (int i = 0; i < m_MaxLen; i++)
        {
            // A slot is hidden when its required count is zero; an insufficient count is wrapped
            // in an NGUI colour tag.
            if (null == m_aryEvolutionMaterCost[i]) continue;
       
            m_aryEvolutionMaterCost[i].SetActive(m_MaterialItemNum[i] > 0  );
            if (m_MaterialItemNum[i] < 1 || null == m_aryEvolutionMaterCostNum[i]) continue;

            if (i == m_MaxLen - 1)//金币
            {
                if (UnitySystemConf.SystemData.m_uiGold < m_MaterialItemNum[i])
                    m_aryEvolutionMaterCostNum[i].text = "[f00500]" + m_MaterialItemNum[i].ToString() + "[-]";
                else
                    m_aryEvolutionMaterCostNum[i].text = m_MaterialItemNum[i].ToString();
            }
            else
            {
                if (StaticMethod.GetItemNumInBag(m_MaterialItemID[i]) < m_MaterialItemNum[i])
                    m_aryEvolutionMaterCostNum[i].text = "[f00500]" + m_MaterialItemNum[i].ToString() + "[-]";
                else
                    m_aryEvolutionMaterCostNum[i].text = m_MaterialItemNum[i].ToString();
            }

            // j advances only for shown slots, so the visible costs are packed into the first
            // positions; if material 1 costs nothing, the material and gold move up one position
            // each.
            m_aryEvolutionMaterCost[i].transform.parent = m_aryEvolutionMaterCostNumPos[j++].transform;
            m_aryEvolutionMaterCost[i].transform.localPosition = Vector3.zero;
        }
        // The unlock hint is hidden at the max level and for heroes 1 and 2.
        if (m_CurLv >= nQualityMaxLv || this.m_heroId==1 || this.m_heroId==2)
        {
            m_UIInfo.m_GameObject_UnlockLvInfo.SetActive(false);
        }
        else
        {
            m_UIInfo.m_GameObject_UnlockLvInfo.SetActive(true);
            // Start of the next tier: 23 gives 30, 29 gives 30 and 30 gives 40; the hint formats
            // that tier's name and the highest hero level it allows into the template text, and
            // lookup or format failures are logged.
            int unlockQuality = m_CurLv / this.nQualityNumByOne;
            unlockQuality++;
            unlockQuality *= this.nQualityNumByOne;
            try
            {
                CData_AttributeName_Element lvMaxInfo = DataHelper.GetValue_ByIndex_AttributeName("HeroAttributeLvMaxInfo");
                CData_AttributeName_Element qualityName = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + unlockQuality);
                m_UIInfo.m_Label_UnlockLvInfo.text = string.Format(lvMaxInfo.m_Name, qualityName.m_Name, StaticMethod.GetMaxUpLevelByQuality(unlockQuality));
            }
            catch (System.Exception e)
            {
                ILog.Warn(e.Message);
            }
        }//endif
    }




    void ShowQualityLvText()//里面显示的和 evolution可能不同(10为分基)
    {
        // The sprite suffix and names come from the colour index minus one, and minus one more at
        // the max level; for example an index of 3 gives suffix 2 and the names "HeroQuality30"
        // and "HeroQuality40".
        int quality = StaticMethod.GetQualityColor(m_CurLv);
        quality--;
        if (m_CurLv == nQualityMaxLv)
            quality--;
        m_UIInfo.m_Sprite_QualityLVPoint.spriteName = "heromain_yy_tupoicon1000" + quality;
        CData_AttributeName_Element qualityName = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + ((quality + 1) * 10));
        m_UIInfo.m_Label_QualityLVText.text = qualityName.m_Name;
        qualityName = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + ((quality + 2) * 10));
        m_UIInfo.m_Label_QualityLVTextIcon10.text = qualityName.m_Name;
    }



    #region 音频部分

    private string _succeedEffectName = "common_jm_jh2";
    public void ShowEffect_succeed()
    {
        // The load is asynchronous; CreateSucceedEffect runs when the resource arrives, and a null
        // resource creates nothing.
        Game.ResourceManager.Instance.AddTaskLoad(_succeedEffectName, CreateSucceedEffect);
        
    }

    private void CreateSucceedEffect(UnityEngine.Object effectRes)
    {
        // Maps the new level to its icon: step 4 of a tier gives icon 3, and step 0 (the start of
        // a new tier) maps to icon 9, the last one.
        int iconIndex = m_CurLv % nQualityNumByOne - 1;
        if (iconIndex < 0)
            iconIndex = 9;
        if (null == effectRes)
            return; 
        // Each callback instantiates a new effect and points m_effect_succeed at it, parented to
        // the icon and drawn in front of it through ChangeRenderQueue.
        m_effect_succeed = GameObject.Instantiate(
            effectRes, m_qualityIcon[iconIndex].transform.position, Quaternion.identity) as GameObject;
        m_effect_succeed.transform.parent = m_qualityIcon[iconIndex].transform;
        
        ChangeRenderQueue.SetGoBeforeTarget(this.m_effect_succeed, this.m_qualityIcon[iconIndex]);
    }

    private string _nextEffectName = "common_jm_jh1";
    public void ShowEffect_next(Transform par)
    {
        // Uses only an already cached resource; if the prefab is not loaded, the method returns
        // without an effect. Later calls reuse the instance and only reparent it under par.
        if (m_effect_next == null)
        {
            GameObject effectPrefab = Game.ResourceManager.Instance.TryGetResObj(_nextEffectName) as GameObject;

            if (null == effectPrefab)
            {
                return;
            }

            m_effect_next = GameObject.Instantiate(
                effectPrefab, par.position , Quaternion.identity) as GameObject;
        }
        m_effect_next.transform.parent = par.transform;
        m_effect_next.transform.localPosition = Vector3.zero;       
      
        ChangeRenderQueue.SetGoBeforeTarget(this.m_effect_next, par.GetComponent<UIWidget>());

        // The effect is kept but hidden at the max level, where no next step exists.
        if (m_CurLv == nQualityMaxLv)
        {
            m_effect_next.SetActive(false);
            return;
        }else
            m_effect_next.SetActive(true);
    }
    public void ShowItemSource(GameObject go)
    {
        // Defaults to the current cost item; the two "have" sprites map to the material ids read
        // in Creat, and a null go (as passed by EvolutionUp) keeps the default.
        int itemID = temp_item.m_ItemID;

        if (go == m_UIInfo.m_Sprite_HaveNewItem.gameObject)
        {
            itemID = m_nMaterialItemID;
        }
        else if (go == m_UIInfo.m_Sprite_Haveitem2.gameObject)
        {
            itemID = this.m_nMaterialItemID1;
        }

        UIItemInfo script= Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);

        script.ShowItemSourceByID(itemID);
    }

    public void ShowNewItemSource(GameObject go)
    {
        // Ignores go and opens the item source panel for the current row's m_MaterialItemID, if a
        // row is loaded.
        if (null != m_HeroQuality_CSV)
        {
            UIItemInfo script = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);

            script.ShowItemSourceByID(m_HeroQuality_CSV.m_MaterialItemID);
        }
    }
    private void ShowNewItemSourceByItemID(int nItemID)
    {
        UIItemInfo script = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);

        script.ShowItemSourceByID(nItemID);
    }
    /// <summary>
    /// onPress handler: isOver is true while pressed and false on release. The tooltip is created
    /// lazily under the button's parent at x = 330 and then reused; at level 10 nothing happens.
    /// </summary>
    public void ShowCurAllAdd(GameObject go, bool isOver)
    {
        if (m_CurLv == 10)
            return;
        if (isOver)
        {

            if (m_QualityInfo == null)
            {
                m_QualityInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UIHeroEvolutionCurAllInfo, go.transform.parent.gameObject);
                m_QualityInfo.transform.localPosition = new Vector3(330f, 0, 0);
            }
            m_QualityInfo.GetComponent<UILabel>().text = CurAllAddText();
            m_QualityInfo.SetActive(true);
        }
        else
        {
            m_QualityInfo.SetActive(false);
        }
    }

    private string CurAllAddText()
    {
        string addText = string.Empty;
        float _temp;
        // Percent bonuses are listed only from tier 2 up (level 20 and above); for example level
        // 15 gives 15 / 10 = 1 and skips them.
        if (m_CurLv / nQualityNumByOne > 1)
        {
            _temp = m_CurQuality.m_HpPer;
            if (_temp != 0)
            {
                addText += DataHelper.GetValue_ByIndex_AttributeName("HpPer").m_Name + "+" + _temp + "\n";
            }
            _temp = m_CurQuality.m_AttPer;
            if (_temp != 0)
            {
                addText += DataHelper.GetValue_ByIndex_AttributeName("AttPer").m_Name + "+" + _temp + "\n";
            }
            _temp = m_CurQuality.m_LightDefPer;
            if (_temp != 0)
            {
                addText += DataHelper.GetValue_ByIndex_AttributeName("LightDefPer").m_Name + "+" + _temp + "\n";
            }
            _temp = m_CurQuality.m_DarkDefPer;
            if (_temp != 0)
            {
                addText += DataHelper.GetValue_ByIndex_AttributeName("DarkDefPer").m_Name + "+" + _temp + "\n";
            }
        }//endif
        // Then every nonzero enum attribute of m_CurQuality is added as "name+value" on its own
        // line, with the "EA_" prefix stripped before the name lookup.
        for (int j = 0; j < m_CurQuality.m_EnumAttr.Length; j++)
        {
            int attrValue = m_CurQuality.m_EnumAttr[j];
            if (attrValue != 0)
            {
                string content = ((CData_HeroQuality_Element.emAttr)j).ToString().Replace("EA_", "");
                addText += DataHelper.GetValue_ByIndex_AttributeName(content).m_Name + "+" + attrValue + "\n";
            }
        }
        return addText;
    }

    private void ClosedBigProView(GameObject go)
    {
        // The implicit Unity bool test skips the view when it was never created or has been
        // destroyed.
        if (m_bigInfoView)
            m_bigInfoView.SetActive(false);
    }
    private void EvolutionUp(GameObject go)
    {
        // Checks run in order: material 1, cost item, material, then money; the first shortfall
        // opens the matching source panel (id 51 for money) and stops without sending.
        if (!m_HeroQuality_CSV.GetError())
        {
            if (StaticMethod.GetItemNumInBag(m_HeroQuality_CSV.m_MaterialItemID1) < m_HeroQuality_CSV.m_MaterialItemNum1)
            {
                ShowNewItemSourceByItemID(m_HeroQuality_CSV.m_MaterialItemID1);
                return;
            }
            if (StaticMethod.GetItemNumInBag(temp_item.m_ItemID) < m_HeroQuality_CSV.m_CostItemNum)
            {
                ShowItemSource(null);
                return;
            }
            if (StaticMethod.GetItemNumInBag(m_HeroQuality_CSV.m_MaterialItemID) < m_HeroQuality_CSV.m_MaterialItemNum)
            {
                ShowNewItemSource(null);
                return;
            }
            
            if (m_HeroQuality_CSV.m_Money != 0 && UnitySystemConf.SystemData.m_uiGold < m_HeroQuality_CSV.m_Money)
            {
                Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51, true, eUIPrioType.Prio_Default);
                return;
            }
        }

        // The buttons stay disabled until the reply arrives, which prevents duplicate requests.
        // Every reply re-enables them.
        this.SetUpBtnState(false);
        // Type 0 with the hero id narrowed to a byte; the server's reply comes back through
        // EvolutionUp_ReceiveEvent.
        Send_UpdateQuality SendMsg = new Send_UpdateQuality();
        SendMsg.m_ucType = 0;
        SendMsg.m_ucHeroID = (byte)m_heroId;
        object[] parameter = { SendMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_UPDATEQUALITY, parameter);

    }

    public void SetUpBtnState(bool bCan)
    {
        // Both up buttons are set together, and only when both carry a UIButton.
        UIButton originBtn = m_UIInfo.m_Button_up.GetComponent<UIButton>();
        UIButton BigOriginBtn = m_UIInfo.m_Button_Bigup.GetComponent<UIButton>();
        if (originBtn != null && BigOriginBtn != null)
        {
            originBtn.isEnabled = bCan;
            BigOriginBtn.isEnabled = bCan;
        }
    }

    public void EvolutionUp_ReceiveEvent(Receive_UpdateQuality qualityMsg)
    {
        switch ((Receive_UpdateQuality.RetType)qualityMsg.m_ucRet)
        {
            case Receive_UpdateQuality.RetType.Ret_Success:
                {
                    // The reply names the hero; an unknown id is logged and only enables the
                    // buttons again.
                    int id = (int)qualityMsg.m_ucHeroID;
                    if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(id))
                    {
                        ILog.Warn("EvolutionUp_ReceiveEvent hero does not contain " + id);
                        this.SetUpBtnState(true);
                        break;
                    }
                    int oldQuality = UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality;
                    UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality = qualityMsg.m_ucQuality;
                    // The achievement hook gets the old and new quality only when quality rose and
                    // the hero is the main hero.
                    if (qualityMsg.m_ucQuality > oldQuality && id == Data_HeroProperty.m_MainHeroID)
                    {
                        CAchievementCompleteTipMgr.onAchievementValueChanged(9, oldQuality, qualityMsg.m_ucQuality);
                    }
                    // Reads back the quality of the panel's own hero, which is the one the request
                    // was sent for.
                    m_CurLv = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality;
                    ClosedBigProView(null);
                    this.ShowEffect_succeed();
                    Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).Refresh_Evolution(m_heroId);

                    int iconIndex = m_CurLv % nQualityNumByOne - 1;
                    if (iconIndex < 0)
                        iconIndex = nQualityNumByOne-1;
                  
                    // A level that is a multiple of 10 starts a new tier, for example 29 to 30,
                    // and opens the success view; any other step refreshes the effects after 0.3
                    // seconds instead.
                    if (m_CurLv % nQualityNumByOne == 0)
                    {
                        this.ShowEvolutionSucceedView();
                        MusicPlayer.StartPlayMusic("herotupo2", false, 1f, true);
                    }
                    else
                    {
                        this.m_UIHeroEvolutionNewEffect.RefreshEffect_Delay(0.3f);
                        MusicPlayer.StartPlayMusic("herotupo1", false, 1f, true);
                    }
                    UIHeroDetailInfo.GetInstance().RefreshRedEvolution();
                    UIHeroDetailInfo.GetInstance().RefreshRedSkill();
                    this.SetUpBtnState(true);
                }
                break;
            case Receive_UpdateQuality.RetType.Ret_Enough_Equip:
            case Receive_UpdateQuality.RetType.Ret_NoHero:
            case Receive_UpdateQuality.RetType.Ret_LvFull:
            case Receive_UpdateQuality.RetType.Ret_Error:
            case Receive_UpdateQuality.RetType.Ret_Enough_Money:
            default:
                // Every failure code, and any unknown code, only enables the up buttons again.
                this.SetUpBtnState(true);
                break;
        }
    }


    public void UnlockNewSkill(S2CMsgUnlockNewSkill msg)
    {
        // Opens the learn-skill frame with the config row of the skill id from the message.
        Mgr.UI.Active(FrameID.FEAME_LEARNSKILL, CData_Skill.GetInstance().GetValue_BySkillID((int)msg.m_uiSkillID));
    }


    public void RefreshEffect()
    {
        // Redraws this panel, then refreshes the city main user info if that frame's object
        // exists.
        this.RefreshShow();
        UI_CityMainLogic cityMain = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (cityMain.FrameObj)
        {
            cityMain.ShowUserInfo();
        }
    }

    private void RefreshNextEffect(UnityEngine.Object effectRes)
    {

        // The is test is false for null, so nothing happens before Show has found a next step.
        if (this.m_NextQualityInfo is CData_HeroQuality_Element)
        {
            // Maps the next level to its icon: 24 gives step 4 and icon 3, and 30 gives step 0,
            // treated as 10, and icon 9.
            int stepInTier= this.m_NextQualityInfo.m_QualityLv % this.nQualityNumByOne;


            if (stepInTier == 0)
                stepInTier = 10;

            int index = stepInTier - 1;
            if (index >= 0)
            {
                // The effect is instantiated once from effectRes and afterwards only moved under
                // the target icon; a null resource with no existing instance returns.
                if (this.m_effect_next == null)
                {
                    if (null == effectRes)
                        return;

                    this.m_effect_next = GameObject.Instantiate(
                        effectRes, this.m_qualityIcon[index].transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
                }
                this.m_effect_next.transform.parent = this.m_qualityIcon[index].transform;
                this.m_effect_next.transform.localPosition = new Vector3(0, 0, 0);
                this.m_effect_next.transform.localScale = Vector3.one;
                ChangeRenderQueue.SetGoBeforeTarget(this.m_effect_next, this.m_qualityIcon[index]);

                if (m_CurLv == nQualityMaxLv)
                {
                    this.m_effect_next.SetActive(false);
                    return;
                }
                else
                    this.m_effect_next.SetActive(true);
            }
        }
    }


    public void ShowEvolutionSucceedView()
    {
        // Opens the success frame for the current hero at panel priority.
        Mgr.UI.Active(FrameID.FRAME_HEROEVOLUTIONSUCCEED, m_heroId, true, eUIPrioType.Prio_Panel);
    }

    public void EffectEnable()
    {
        // Each toggle skips an effect that was never created or has been cleared.
        if (this.m_effect_next != null)
        {
            this.m_effect_next.SetActive(true);
        }

        if (m_effect_succeed != null)
        {
            m_effect_succeed.SetActive(true);
        }
    }
    public void EffectDisable()
    {
        if (this.m_effect_next != null)
        {
            this.m_effect_next.SetActive(false);
        }
        if (m_effect_succeed != null)
        {
            m_effect_succeed.SetActive(false);
        }
    }

    private void Initialization()
    {
        // m_UIInfo must be found on the view here, since every other method reads it; the effect
        // helper component is added to the same view.
        m_UIInfo = m_UIView.GetComponent<UI_HeroEvolutionNewUI>();
        this.m_UIHeroEvolutionNewEffect = m_UIView.AddComponent<UIHeroEvolutionNewEffect>();
        UIEventListener.Get(m_UIInfo.m_ButtonAll).onPress = this.ShowCurAllAdd;
        UIEventListener.Get(m_UIInfo.m_Button_ItemIcon).onClick = this.ShowItemSource;
        if (null != m_UIInfo.m_Sprite_HaveNewItem)
        {
            UIEventListener.Get(m_UIInfo.m_Sprite_HaveNewItem.gameObject).onClick = this.ShowItemSource;
        }
        if (null != m_UIInfo.m_Sprite_Haveitem2)
        {
            UIEventListener.Get(m_UIInfo.m_Sprite_Haveitem2.gameObject).onClick = this.ShowItemSource;
        }
        
        UIEventListener.Get(m_UIInfo.m_Sprite_NewItem.gameObject).onClick = this.ShowNewItemSource;

        m_QualityIconButton = new GameObject[] { m_UIInfo.m_Button1, m_UIInfo.m_Button2, m_UIInfo.m_Button3, m_UIInfo.m_Button4, m_UIInfo.m_Button5, m_UIInfo.m_Button6, m_UIInfo.m_Button7, m_UIInfo.m_Button8, m_UIInfo.m_Button9, m_UIInfo.m_Button10 };
        m_qualityProText = new UILabel[] { m_UIInfo.m_Label_textpro1, m_UIInfo.m_Label_textpro2, m_UIInfo.m_Label_textpro3, m_UIInfo.m_Label_textpro4, m_UIInfo.m_Label_textpro5, m_UIInfo.m_Label_textpro6, m_UIInfo.m_Label_textpro7, m_UIInfo.m_Label_textpro8, m_UIInfo.m_Label_textpro9, m_UIInfo.m_Label_textpro10 };
        m_qualityLight = new UISprite[] { m_UIInfo.m_Sprite_Light1, m_UIInfo.m_Sprite_Light2, m_UIInfo.m_Sprite_Light3, m_UIInfo.m_Sprite_Light4, m_UIInfo.m_Sprite_Light5, m_UIInfo.m_Sprite_Light6, m_UIInfo.m_Sprite_Light7, m_UIInfo.m_Sprite_Light8, m_UIInfo.m_Sprite_Light9, m_UIInfo.m_Sprite_Light10 };
        // Text and light of all ten steps start disabled until Show decides which ones are
        // reached.
        for (int i = 0; i < m_QualityIconButton.Length; i++)
        {
            m_qualityProText[i].enabled = false;
            m_qualityLight[i].enabled = false;
            int index = i;
            int index2 = nQualityNumByOne - 1;
        }

        m_qualityIcon = new UISprite[] { m_UIInfo.m_Background_icon1, m_UIInfo.m_Background_icon2, m_UIInfo.m_Background_icon3, m_UIInfo.m_Background_icon4, m_UIInfo.m_Background_icon5, m_UIInfo.m_Background_icon6, m_UIInfo.m_Background_icon7, m_UIInfo.m_Background_icon8, m_UIInfo.m_Background_icon9, m_UIInfo.m_Background_icon10 };
        m_spriteUp = new UISprite[] { m_UIInfo.m_Sprite_up1, m_UIInfo.m_Sprite_up2, m_UIInfo.m_Sprite_up3, m_UIInfo.m_Sprite_up4, m_UIInfo.m_Sprite_up5, m_UIInfo.m_Sprite_up6, m_UIInfo.m_Sprite_up7, m_UIInfo.m_Sprite_up8, m_UIInfo.m_Sprite_up9 };
        this.m_spritelock=new UISprite[]{
                m_UIInfo.m_Sprite_lock1,
                m_UIInfo.m_Sprite_lock2,
                m_UIInfo.m_Sprite_lock3,
                m_UIInfo.m_Sprite_lock4,
                m_UIInfo.m_Sprite_lock5,
                m_UIInfo.m_Sprite_lock6,
                m_UIInfo.m_Sprite_lock7,
                m_UIInfo.m_Sprite_lock8,
                m_UIInfo.m_Sprite_lock9};

        // Both up buttons send the same request.
        UIEventListener.Get(m_UIInfo.m_Button_up).onClick = this.EvolutionUp;
        UIEventListener.Get(m_UIInfo.m_Button_Bigup).onClick = this.EvolutionUp;

        UIEventListener.Get(m_UIInfo.m_Button_HCom).onClick = this.OnBtnClickOpenSoulCompound;
        UIEventListener.Get(m_UIInfo.m_Button_HconBtn1).onClick = this.OnBtnClickCompoundSoulOne;
        UIEventListener.Get(m_UIInfo.m_Button_HconBtn5).onClick = this.OnBtnClickCompoundSoulMax;


        //资源显示
        m_aryEvolutionMaterCost = new GameObject[]{
                                                      m_UIInfo.m_Sprite_item.gameObject,
                                                      m_UIInfo.m_Sprite_item2.gameObject,
			                                          m_UIInfo.m_GameObject_NewItem,
                                                      m_UIInfo.m_Sprite_gold.gameObject
		                                          };
        // These three arrays share one order (cost item, material 1, material, gold), which
        // ShowEvolutionPropertyEx relies on for its four parallel cost arrays.
        m_aryEvolutionMaterCostNum = new UILabel[]{
                                                      m_UIInfo.m_Label_needItem,
                                                      m_UIInfo.m_Label_needItem2,
                                                      m_UIInfo.m_Label_needNewItemNum,
                                                      m_UIInfo.m_Label_needGold
		                                          };

        m_aryEvolutionMaterCostNumPos = new GameObject[]{
                                        m_UIInfo.m_GameObject_ItemPos1,
                                        m_UIInfo.m_GameObject_ItemPos2,
                                        m_UIInfo.m_GameObject_ItemPos3,
                                        m_UIInfo.m_GameObject_ItemPos4
		                                };

        #region 
        // Needs scene objects tagged GameAll and MainCityLogic; FindGameObjectWithTag returns null
        // without one, and GetComponent then throws.
        m_GameAllEx = GameObject.FindGameObjectWithTag("GameAll").GetComponent<GameAllEx>();


        LoadEffect();



        m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();
        // The keep effect is queued only while eff1 is missing; the activation effects reuse the
        // next-step effect resource.
        if (eff1 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName, PlayEffStart);
        }
        Game.ResourceManager.Instance.AddTaskLoad(_nextEffectName, PlayEffHasActivation);
        #endregion
    }

    private void PlayEffHasActivation(UnityEngine.Object effectRes)
    {

        // Fills only empty slots, so a repeated callback does not duplicate effects; each one is
        // parented to icon i, drawn in front of it and scaled to one.
        if (null == effectRes )
            return;
        for (int i = 0; i < this.m_effect_hasActivation.Length; i++)
        {
            if (this.m_effect_hasActivation[i] == null)
            {
                this.m_effect_hasActivation[i] = GameObject.Instantiate(
                effectRes, this.m_qualityIcon[i].transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
                this.m_effect_hasActivation[i].transform.parent = this.m_qualityIcon[i].transform;
                this.m_effect_hasActivation[i].transform.localPosition = new Vector3(0, 0, 0);
                this.m_effect_hasActivation[i].transform.localScale = Vector3.one;
                ChangeRenderQueue.SetGoBeforeTarget(this.m_effect_hasActivation[i], this.m_qualityIcon[i]);
            }
        }

        // Marks the effects as ready so Show can call ShowEff, and applies the current reached
        // state right away.
        this.effectOK = true;
        if(this.effectOK)
        {
            ShowEff();
        }
    }
    private readonly string c_strCurCanUpGradeEffectName = "common_ui_LevelupUnlockIcon";
    private bool effectOK = false;
    private GameObject eff1 = null;
    /// <summary>
    /// Index of the next-step icon, set by Show; -1 means none, for example at the max level.
    /// </summary>
    short m_sCurCanUpGrade = -1;
    private void ShowCurCanUpGradeEffect()
    {
        // An out-of-range index hides the effect; a missing effect queues its load and returns,
        // and the load callback calls this method again to place it.
        if (this.m_sCurCanUpGrade < 0 
            || this.m_sCurCanUpGrade >= this.m_qualityIcon.Length)
        {
            if (null != m_effCommon_ui_LevelupUnlockIcon)
                m_effCommon_ui_LevelupUnlockIcon.SetActive(false);
            return;
        }
        if (null == m_effCommon_ui_LevelupUnlockIcon)
        {
            Game.ResourceManager.Instance.AddTaskLoad(
                this.c_strCurCanUpGradeEffectName, OnEffectCommon_ui_LevelupUnlockIconLoaded);
            return;
        }

        // Moves the single effect under the next-step icon and draws it in front of that icon.
        m_effCommon_ui_LevelupUnlockIcon.transform.parent = this.m_qualityIcon[(int)this.m_sCurCanUpGrade].transform;
        m_effCommon_ui_LevelupUnlockIcon.transform.localPosition = new Vector3(0, 0, 0);
        m_effCommon_ui_LevelupUnlockIcon.transform.localScale = Vector3.one;
        m_effCommon_ui_LevelupUnlockIcon.SetActive(true);
        ChangeRenderQueue.SetGoBeforeTarget(m_effCommon_ui_LevelupUnlockIcon, this.m_qualityIcon[(int)this.m_sCurCanUpGrade]);
    }
    private void OnEffectCommon_ui_LevelupUnlockIconLoaded(UnityEngine.Object effectRes)
    {
        if (null == effectRes)
            return;
        // Loads queued before the first one completes may all call back; later ones are ignored
        // once an instance exists.
        if (null != m_effCommon_ui_LevelupUnlockIcon)
        {
            return;
        }

        m_effCommon_ui_LevelupUnlockIcon = GameObject.Instantiate(
                                        effectRes,
                                        Vector3.zero,
                                        Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
        // Parented to the frame root until ShowCurCanUpGradeEffect moves it under an icon.
        m_effCommon_ui_LevelupUnlockIcon.transform.parent = this.frameObj.transform;
        m_effCommon_ui_LevelupUnlockIcon.transform.localPosition = new Vector3(0, 0, 0);
        m_effCommon_ui_LevelupUnlockIcon.transform.localScale = Vector3.one;
        if (null != m_effCommon_ui_LevelupUnlockIcon)
        {
            ShowCurCanUpGradeEffect();
        }
    }

    private GameObject m_effCommon_ui_LevelupUnlockIcon;

    void PlayEffStart(UnityEngine.Object effectRes)
    {

        if (null == effectRes)
            return;
        // The keep effect is placed at the line light sprite, drawn in front of it and then
        // parented to it.
        this.eff1 = GameObject.Instantiate(
                 effectRes,
                 this.m_UIInfo.m_Sprite_linelight.transform.position,
                 Quaternion.identity) as GameObject;

        ChangeRenderQueue.SetGoBeforeTarget(this.eff1, this.m_UIInfo.m_Sprite_linelight);
        this.eff1.transform.parent = this.m_UIInfo.m_Sprite_linelight.transform;
        this.eff1.transform.localScale = Vector3.one;
    }
    GameObject[] m_aryEvolutionMaterCost;
    UILabel[] m_aryEvolutionMaterCostNum;
    GameObject[] m_aryEvolutionMaterCostNumPos;
    /// <summary>
    /// Material ids read in Creat from the row for id 1 at level 10 and shared by every hero.
    /// </summary>
    private int m_nMaterialItemID1 = 0;
    private int m_nMaterialItemID = 0;
    private void LoadEffect()
    {

    }
    public string _keepEffectName = "common_jm_evolutionroad";
    private void ClosedCurInfo(GameObject go)
    {
        m_UIInfo.m_ShowCurInfo.SetActive(false);
    }
    #endregion

    #region 技能合成
    void OnBtnClickOpenSoulCompound(GameObject go)
    {
        // Toggles the compound panel from its current active state.
        bool beShow = !m_UIInfo.m_GameObject_Hcom.activeSelf;
        ShowSoulCompound(beShow);

        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken114);
    }

    void OnBtnClickClosedSoulCompound(GameObject go)
    {
        ShowSoulCompound(false);
    }

    private void ShowSoulCompound(bool beShow)
    {
        // Showing the panel hides the compound label and title and shows the see-info label;
        // hiding does the reverse, and each SetActive runs only on a change.
        if (m_UIInfo.m_GameObject_Hcom.activeSelf != beShow)
            m_UIInfo.m_GameObject_Hcom.SetActive(beShow);
        if (m_UIInfo.m_Label_HCom.gameObject.activeSelf == beShow)
            m_UIInfo.m_Label_HCom.gameObject.SetActive(!beShow);
        if (m_UIInfo.m_Label_SeeInfo.gameObject.activeSelf != beShow)
            m_UIInfo.m_Label_SeeInfo.gameObject.SetActive(beShow);

        if (m_UIInfo.m_GameObject_Title.activeSelf == beShow)
            m_UIInfo.m_GameObject_Title.SetActive(!beShow);

        int curLvHead = m_CurLv % nQualityNumByOne;

        if (beShow)
        {
            // The panel and its scroll box are given depths one and two above the hero detail
            // panel so they draw on top of it.
            UIHeroDetailInfo script = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
            int depth = script.m_UIInfo.GetComponent<UIPanel>().depth;
            m_UIInfo.m_GameObject_Hcom.GetComponent<UIPanel>().depth = depth + 1;
            m_UIInfo.m_GameObject_Box.GetComponent<UIPanel>().depth = depth + 2;
            RefreshSoulCompound();
        }
    }

    /// <summary>
    /// 加载或者刷新技能界面
    /// </summary>
    public void RefreshSoulCompound()
    {
        // The target soul is the current cost item; the panel refreshes only when the compose
        // table has it with m_IsComp nonzero.
        int soulId = this.temp_item.m_ItemID;

        m_UIInfo.m_Label_num.text = StaticMethod.GetItemNumInBag(soulId).ToString();
        CData_ComposeSoul_Element soul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(soulId);
        if (soul.GetError())
            return;
        if (soul.m_IsComp == 0)
            return;
        Dictionary<int, CData_ComposeSoul_Element> composeSouls = CData_ComposeSoul.GetInstance().GetAll();
        List<int> hasSoulSort = new List<int>();//已有技能魂
        foreach (KeyValuePair<int, CData_ComposeSoul_Element> pair in composeSouls)
        {
            int soulItemId = pair.Key;
            // Each soul item key minus 100 is read as a hero id, whose star value orders the list.
            int heroId = soulItemId - 100;
            CData_Hero_Element _heroInfo = CData_Hero.GetInstance().GetValue_ByID(heroId);
            if (soulItemId != soulId)
            {
                int soulCount = StaticMethod.GetItemNumInBag(soulItemId);
                if (soulCount > 0)
                {
                    // Sorts other souls the player holds by a key in descending order: fewer stars
                    // come first, then larger counts. For example 5 stars with 3 held gives
                    // 500003, and 4 stars with 1 held gives 600001, which goes first; equal keys
                    // keep the order they were found in.
                    uint logo = (uint)(10 - _heroInfo.m_StarHeroLogo) * 100000 + (uint)soulCount;
                    int index = 0;
                    for (int j = 0; j < hasSoulSort.Count; j++)
                    {
                        _heroInfo = CData_Hero.GetInstance().GetValue_ByID(hasSoulSort[j] - 100);
                        int _num = StaticMethod.GetItemNumInBag(hasSoulSort[j]);
                        uint getLogo = (uint)(10 - _heroInfo.m_StarHeroLogo) * 100000 + (uint)_num;
                        if (logo > getLogo)
                            break;
                        else
                            index++;
                    }
                    hasSoulSort.Insert(index, soulItemId);
                }
            }
        }

        foreach (int _compound in hasSoulSort)
        {
            var heroSoulId = _compound;
            if (heroSoulId == soulId)
                continue;

            // Icons are created once per soul id under the bag position and get a selection
            // listener; existing ones just have their item and count updated.
            if (!_soulIcon.ContainsKey(_compound))
            {
                GameObject itemIcon = null;
                itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_GameObject_BagPos);
                
                itemIcon.AddComponent<UIEquipPro>();

                UIEventListener.Get(itemIcon).onClick = OnBtnClickSelectSoul;
                _soulIcon.Add(_compound, itemIcon);
            }

            UIEquipPro proScript = _soulIcon[_compound].GetComponent<UIEquipPro>();
            proScript.SetItemPro(_compound);
            // The count shown comes from the SystemData bag dictionary indexer.
            proScript.ShowNum(UnitySystemConf.SystemData.m_BagData[_compound], true);
        }

        RefreshSoulIconPos();
        // When nothing usable is selected, the first visible icon with a count in _soulIcon's
        // enumeration order becomes the material and the scroll view is reset; if none qualifies,
        // the old selection stays.
        if (_soulMaterialId==0 || StaticMethod.GetItemNumInBag(_soulMaterialId)<=0)
        {
            //默认选择第一个技能材料
            foreach (var item in _soulIcon)
            {
                if (item.Value.activeSelf && StaticMethod.GetItemNumInBag(item.Key)>0)
                {
                    _soulMaterialId = item.Key;
                    break;
                }
            }//end foreach

            m_UIInfo.m_GameObject_Box.GetComponent<UIScrollView>().ResetPosition();
        }

        RefreshSelectSoulView(_soulMaterialId);
    }

    /// <summary>
    /// 重置背包中技能魂图标的位置
    /// </summary>
    private void RefreshSoulIconPos()
    {
        // Lays out visible icons in rows of four, 100 units apart; for example index 5 goes to
        // (100, -100). Hidden icons take no slot.
        int soulId = this.temp_item.m_ItemID;
        int index = 0;

        int ancPer = 4;

        foreach (var item in _soulIcon)
        {
            int key = item.Key;
            bool shouldShow = key != soulId && StaticMethod.GetItemNumInBag(key) > 0;
            if (_soulIcon[key].activeSelf != shouldShow)
            {
                _soulIcon[key].SetActive(shouldShow);
            }
            if (shouldShow)
            {
                _soulIcon[key].transform.localPosition = new Vector3(index % ancPer * 100, index / ancPer * -100, 0);
                index++;
            }
        }
    }
        
    /// <summary>
    /// 选择技能魂
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickSelectSoul(GameObject go)
    {
        // Finds the clicked icon by object reference; a click that matches no icon changes
        // nothing.
        int clickSoulId = 0;

        foreach (var item in _soulIcon)
        {
            if (item.Value == go)
            {
                clickSoulId = item.Key;
                break;
            }
        }

        if (clickSoulId == 0)
            return;

        // Clears the old highlight before switching, so only one icon stays selected.
        ShowSoulSelect(_soulMaterialId, false);
        _soulMaterialId = clickSoulId;
        RefreshSelectSoulView(_soulMaterialId);
    }

    /// <summary>
    /// 是否选择技能魂
    /// </summary>
    /// <param name="soulId"></param>
    /// <param name="beShow"></param>
    private void ShowSoulSelect(int soulId, bool beShow)
    {
        // Unknown ids, including 0, are ignored.
        if (!_soulIcon.ContainsKey(soulId))
            return;

        var script = _soulIcon[soulId].GetComponent<UIEquipPro>();
        script.SelectOn(beShow);
    }

    /// <summary>
    /// 选择技能魂之后的信息显示
    /// </summary>
    private int _soulMaterialId = 0;//目标技能魂
    /// <summary>
    /// Stores and highlights the chosen material soul. The required count is the target's
    /// m_CompNeedValue divided by the material's m_SoulValue, rounded up: 100 over 30 gives 4.
    /// Without a compose row for the material, the panel shows item 100 plus the hero id (1 for the
    /// main hero), a requirement of 0 and a maximum of 5.
    /// </summary>
    private void RefreshSelectSoulView(int targetSoul)
    {
        _soulMaterialId = targetSoul;
        ShowSoulSelect(_soulMaterialId, true);

        int soulId = this.temp_item.m_ItemID;
        var soul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(soulId);
        var needSoul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(_soulMaterialId);
        int SoulNum = 0;
        int maxCompNum = 5;
        int curSoulNum = 0;
        int materId = _soulMaterialId;
        if (!needSoul.GetError())
        {
            SoulNum = Mathf.CeilToInt((float)soul.m_CompNeedValue / (float)needSoul.m_SoulValue);
            maxCompNum = GetCompoundMaxNum(m_heroId, _soulMaterialId);
            curSoulNum = StaticMethod.GetItemNumInBag(_soulMaterialId);
        }
        else
        {
            materId = 100 + (m_heroId == Data_HeroProperty.MainHeroID ? 1 : m_heroId);
        }

        CData_Item_Element itemCfg = CData_Item.GetInstance().GetValue_ByItemID(materId);
        m_UIInfo.m_Sprite_itemHS.spriteName = itemCfg.m_Icon;
        m_UIInfo.m_Label_nextHS.text = SoulNum.ToString();

        itemCfg = CData_Item.GetInstance().GetValue_ByItemID(soulId);
        m_UIInfo.m_Sprite_itemCombineHS.spriteName = itemCfg.m_Icon;
        m_UIInfo.m_Label_CombineHS.text = "1";

        // Counts and costs turn red when short and white when covered; a requirement of 0 always
        // shows white.
        var itemColor = Color.red;
        if (curSoulNum >= SoulNum)
            itemColor = Color.white;
        m_UIInfo.m_Label_nextHS.color = itemColor;
        m_UIInfo.m_Label_nextHS1.text = soul.m_CompNeedMoney.ToString();

        itemColor = Color.red;
        if (StaticMethod.GetMoneyNumById(51) >= soul.m_CompNeedMoney)
            itemColor = Color.white;

        m_UIInfo.m_Label_nextHS1.color = itemColor;
        var TextTable = DataHelper.GetValue_ByIndex_AttributeName("ItemInfoHcomC");
        if (!TextTable.GetError())
        {
            // The template is formatted with 1 and with the smaller of 5 and the computed maximum;
            // the single button is always enabled, the multiple button only when at least one
            // compound is affordable.
            m_UIInfo.m_Label_HconBtn1.text = string.Format(TextTable.m_Name, 1);
            m_UIInfo.m_Label_HconBtn5.text = string.Format(TextTable.m_Name, Mathf.Min(5, maxCompNum));
        }
        m_UIInfo.m_Button_HconBtn1.GetComponent<UIButton>().isEnabled = true;
        m_UIInfo.m_Button_HconBtn5.GetComponent<UIButton>().isEnabled = maxCompNum > 0;

        // The five-compound price is always shown as five times the single price, even when fewer
        // are affordable.
        m_UIInfo.m_Label_nextHS5.text=(soul.m_CompNeedMoney*5).ToString();
    }

    /// <summary>
    /// 得到技能魂最大合成数量
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="materId"></param>
    /// <returns></returns>
    private int GetCompoundMaxNum(int heroId,int materId)
    {
        // Caps the count by held souls (at most 5) and by currency id 51; for example a need of 4
        // with 18 held allows 4, and a price of 1000 with 2500 held allows 2, so 2 is returned.
        int soulId = this.temp_item.m_ItemID;
        var soul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(soulId);

        var needSoul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(materId);
        int SoulNum = Mathf.CeilToInt((float)soul.m_CompNeedValue / needSoul.m_SoulValue);
        int currSoulNum = StaticMethod.GetItemNumInBag(materId);
        int soulMax = currSoulNum / SoulNum;
        if (soulMax > 5)
            soulMax = 5;

        int currCoin=StaticMethod.GetMoneyNumById(51);
        int coinMax = currCoin / soul.m_CompNeedMoney;

        return Mathf.Min(soulMax, coinMax);
    }

    private int GetSoulNeedNum(int heroId, int materId)
    {
        // Same rounded-up requirement per compound as in RefreshSelectSoulView.
        int soulId = this.temp_item.m_ItemID;
        var soul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(soulId);
        var needSoul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(materId);
        int SoulNum = Mathf.CeilToInt((float)soul.m_CompNeedValue / needSoul.m_SoulValue);

        return SoulNum;
    }
    /// <summary>
    /// 合成技能魂
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickCompoundSoulOne(GameObject go)
    {
        // Does nothing until a material soul has been selected.
        if (_soulMaterialId == 0)
            return;

        SendCompoundSoul(1);
    }

    private void OnBtnClickCompoundSoulMax(GameObject go)
    {
        if (_soulMaterialId == 0)
            return;

        SendCompoundSoul(5);
    }

    private void SendCompoundSoul(int compoundNum)
    {
        //检查技能魂数量
        int maxCompNum = GetCompoundMaxNum(m_heroId, _soulMaterialId);
        int soulNeed = GetSoulNeedNum(m_heroId, _soulMaterialId);

        if (maxCompNum <= 0)
        {
            // With nothing affordable, the source panel opens for the material soul if its count
            // is short, otherwise for id 51.
            int gotoId = 51;
            int nummm = StaticMethod.GetItemNumInBag(_soulMaterialId);
            if (nummm < soulNeed)
                gotoId = _soulMaterialId;
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, gotoId, true, eUIPrioType.Prio_Default);
            return;
        }

        // Only the pressed button is disabled; RefreshSelectSoulView enables them again when it
        // runs.
        if (compoundNum == 1)
            m_UIInfo.m_Button_HconBtn1.GetComponent<UIButton>().isEnabled = false;
        else
            m_UIInfo.m_Button_HconBtn5.GetComponent<UIButton>().isEnabled = false;

        // The request is capped by the affordable maximum, and the amount sent is souls per
        // compound times that count; for example a need of 4, a request of 5 and a maximum of 2
        // send 8.
        int realComp=Mathf.Min(compoundNum,maxCompNum);

        SendMsgCompoundSoul(m_heroId, _soulMaterialId, soulNeed * realComp);
    }

    private void SendMsgCompoundSoul(int heroId,int soulMatId,int soulNum)
    {
        C2SMsgUseItem msg = new C2SMsgUseItem();
        // The main hero is sent as id 1; the hero id, item id and count are each narrowed to a
        // byte before the ID_C2S_USE_ITEM call.
        msg.m_ucHeroID = (byte)(heroId == Data_HeroProperty.MainHeroID ? 1 : heroId);
        msg.m_uiItemID = (byte)soulMatId;
        msg.m_usUseCount = (byte)soulNum;

        object[] parameter = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, parameter);
    }
    #endregion
}
