/*
 * Drives a hero skill panel with four skill slots, each showing an icon, name, level, upgrade cost
 * and a description built from skill and effect config, plus per-slot upgrade buttons and a
 * max-level button. Activation stores the hero ID, then Init attaches the view under the hero
 * detail panel on first use, maps the hero's skill IDs to slots in SetData, draws every slot in
 * ShowSkill and selects slot 0 through ChangeSkillPage. Upgrade clicks check gold locally and send
 * an upgrade request to the server. The reply arrives in SkillLevelUp_ReceiveEvent, which writes
 * the new level into SystemData and redraws that slot with effects. Slot index is the shared key
 * across all the parallel arrays and both skill-ID dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game;
using UnitySystemConf;

/// <summary>
/// One hero is shown at a time, identified by heroID, which every lookup into
/// SystemData.m_heroInfos uses.
/// </summary>
class UIHeroSkills : UIBasePanel
{


    #region 参数
    /// <summary>
    /// Set by the constructor, so the most recently constructed panel is the one GetInstance
    /// returns.
    /// </summary>
    private static UIHeroSkills m_Instance = null;
    public UI_HeroSkillsUI m_UIInfo;

    public GameObject m_UIView;
    public GameObject[] skillsUI = null;
    public GameObject[] skillShowDes = null;
    public UISprite[] skillIcon = null;
    public UILabel[] skillName = null;
    public UILabel[] skillLV = null;
    public UILabel[] skillNeed = null;
    public GameObject[] skillUP = null;
    public bool[] bskillCanUP = null;

    public GameObject[] skillPage = null;
    public GameObject[] m_NeedStar = null;
    public UILabel[] m_LabelNeedStar = null;
    private UISprite[] skillSel = null;
    private UISprite[] skillLock = null;
    private UILabel[] skillInfo = null;
    public UIMainCity m_UIMainCity = null;

    public GameObject m_skillDesTip = null;

    /// <summary>
    /// Config entry per slot, filled by SetData; slot i holds the skill at position i + 1 of the
    /// hero's born-skill list, with position 1 replaced by the hero's own skill ID.
    /// </summary>
    private CData_Skill_Element[] m_SkillInfo = new CData_Skill_Element[4];
    /// <summary>
    /// Per-slot text parts: 1 is the static tip with '/n' turned into line breaks, 2 is the
    /// level-dependent description with a leading line break, and 3 is the must-hit text whose
    /// presence switches on the extra hit line.
    /// </summary>
    public string[] m_skillDesText1 = new string[4];
    public string[] m_skillDesText2 = new string[4];
    public string[] m_skillDesText3 = new string[4];
    public string[] skillDesText =  new string[4];
    /// <summary>
    /// Per-level growth text from CreatSkillDes, one value per line, which NumberEffect floats over
    /// the icon after an upgrade.
    /// </summary>
    public string[] skillDesTextEx = new string[4];


	/// <summary>
	/// Lock message template from config; its %d is replaced by the required stage.
	/// </summary>
	private string sz_SkillLock = string.Empty;

	public int heroID;
	/// <summary>
	/// Skill ID and level of the slot last handled by RefreshButtonShowEffect; the max-level
	/// request sends CurSkillID, and RefreshTask measures the gain against CurSkillLv.
	/// </summary>
	public int CurSkillID;
	public int CurSkillLv;
    /// <summary>
    /// Skill ID to slot index, used to place a server reply in the right slot; m_HeroIndexSkill
    /// below is the reverse, used to build single-level requests.
    /// </summary>
    public Dictionary<int, int> m_HeroSkillIndex = new Dictionary<int, int>();
    public Dictionary<int, int> m_HeroIndexSkill = new Dictionary<int, int>();

    /// <summary>
    /// Slot last refreshed; its gold cost gates the max-level button.
    /// </summary>
    int m_curSkillIndex;

    //技能升级响应表现
    public GameObject m_effect_lvUp;
    string _lvUpEffectName = "common_jm_jn";
    /// <summary>
    /// Target of the pending effect load; CreateLvUpEffect reads it when the resource arrives, so
    /// it uses whichever position was set most recently.
    /// </summary>
    Transform _lvUpEffectPos;
    bool _beHaveGold;

    //自适应屏幕
    bool bInitScreenAdapt = false;
    Vector3 m_Label_TitleVec3;
    Vector3 m_UI_PosVec3;
    #endregion


    /// <summary>
    /// Level-up effect instances spawned by CreateLvUpEffect; ClosedView destroys them.
    /// </summary>
    public List<GameObject> m_DestroyEffect = new List<GameObject>();

    #region API

    public UIHeroSkills(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_Instance = this;
    }

    public static UIHeroSkills GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new UIHeroSkills(FrameID.FRAME_HEROSKILLS, Enum_PrefabName.UI_HeroSkills, eUIPrioType.Prio_Default);
        }
        return m_Instance;
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int hero ID, or the cast throws; it is stored so
        // ActiveComplete can pass it to Init.
        heroID = (int)arg;
		base.Active (arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Init(heroID);
    }

    public void Init(int heroId)
    {


        // Creat must run first, because it builds the slot arrays that ShowView and everything
        // after it index into.
        Creat();

        // Level of each skill slot for this hero, in slot order; its count decides how many slots
        // SetData maps.
        List<int> skillLvss = SystemData.m_heroInfos[heroId].m_heroSkills;

        ShowView(heroId, skillLvss);
    }
    #endregion

    #region 自适应
    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt screen = GUIRoot.Instance.GetScreenAdapt();
        // With camera FOV correction and no full-screen mode, the layout is left as authored.
        if (screen.m_bUseFullScreen == false && screen.m_bUseCameraFov == true)
        {//摄像机FOV矫正
            return;
        }

        // Original local positions are captured on the first call, so each later call offsets from
        // them instead of stacking shifts.
        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;

            m_Label_TitleVec3 = m_UIInfo.m_Label_Title.transform.localPosition;
            m_UI_PosVec3 = m_UIInfo.m_UI_Pos.transform.localPosition;
        }

        {//Label_Title.transform
            // The title shifts only vertically by the Y delta, and UI_Pos only moves left by the X
            // delta. For example, a delta X of 40 moves a UI_Pos at x = 100 to x = 60.
            float x = m_Label_TitleVec3.x;   //水平方向保留
            float y = m_Label_TitleVec3.y + screen.m_fAdaptDeltaY;
            float z = m_Label_TitleVec3.z;
            m_UIInfo.m_Label_Title.transform.localPosition = new Vector3(x, y, z);
        }

        {//UI_Pos
            float x = m_UI_PosVec3.x - screen.m_fAdaptDeltaX;
            float y = m_UI_PosVec3.y; //垂直方向保留
            float z = m_UI_PosVec3.z;
            m_UIInfo.m_UI_Pos.transform.localPosition = new Vector3(x, y, z);
        }
    }
    #endregion

    #region 初始化
    void Creat()
    {
        // First call only: the frame object is attached under the hero detail panel and wired up;
        // later activations reuse it.
        if (!m_UIView)
        {
            m_UIView = FrameObj;
            m_UIView.transform.parent = UIHeroDetailInfo.GetInstance().m_UIView.transform;
            m_UIView.transform.localPosition = Vector3.zero;
            m_UIInfo = m_UIView.GetComponent<UI_HeroSkillsUI>();
            Initialization();
            // Registers this view as page 1 of the hero detail panel.
            UIHeroDetailInfo.GetInstance().m_infoPage[1] = m_UIView;
            SetScreenAdapt();
        }
        // Every call places each level-up button on one of two reference sprites, chosen by
        // SystemData.m_ucLevel: 10 or more uses m_Sprite_skillbutton, otherwise
        // m_Sprite_skillbuttonF.
        for (int i = 0; i < skillUP.Length; i++)
        {
            Vector3 skillUpBg = new Vector3();
            if (SystemData.m_ucLevel >= 10)
            {
                skillUpBg = m_UIInfo.m_Sprite_skillbutton.gameObject.transform.localPosition;
            }
            else
            {
                skillUpBg = m_UIInfo.m_Sprite_skillbuttonF.gameObject.transform.localPosition;
            }
            skillUP[i].transform.localPosition = skillUpBg;
        }


    }
    #endregion

    #region 关闭

    public void ClosedView(GameObject go)
    {
        // Destroys each spawned level-up effect before hiding the panel.
        foreach (GameObject ef in m_DestroyEffect)
        {
            GameObject.Destroy(ef); 
        }
        if (m_UIView)
        {
            DeActive();
        }
    }

    #endregion

    #region 一键升级

    public void SkillLevelUpOneKey(GameObject go)
    {
        // Gold is checked for m_curSkillIndex, the slot RefreshSkill last drew, which is also the
        // slot whose ID RefreshButtonShowEffect stored in CurSkillID. If gold is short, the
        // item-source frame opens instead of sending a request.
        if (!BeHaveGold(m_curSkillIndex))
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51, true);
            return;
        }
        Send_UpSkillLevel Send_Lv = new Send_UpSkillLevel();

        Send_Lv.m_ucHeroID = (byte)heroID;
        Send_Lv.m_uiSkillID = (uint)CurSkillID;
        // 1 asks the server to raise the skill as far as it can go; SkillLevelUp sends 0 for a
        // single level.
        Send_Lv.m_ucIsLevelToMax = 1;

        object[] args = new object[] { Send_Lv };

        AppInvoker.CallServer((int)MessageKind.ID_C2S_UP_SKILL_LEVEL, args);
    }


    #endregion

    #region 请求升级

    public void SkillLevelUp(GameObject go)
    {
        int m_SkillInde = -1;
        // Maps the clicked button back to its slot by comparing it against each upgrade button; an
        // unknown object leaves -1, and nothing is sent.
        for (int i = 0; i < skillUP.Length; i++)
        {
            if (go == skillUP[i])
            {
                m_SkillInde = i;
            }
        }

        if (m_SkillInde == -1)
        {
            return;
        }

        if (!BeHaveGold(m_SkillInde))
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51, true);
            return;
        }
        Send_UpSkillLevel Send_Lv = new Send_UpSkillLevel();

        Send_Lv.m_ucHeroID = (byte)heroID;
        // The slot's skill ID comes from m_HeroIndexSkill, filled by SetData.
        Send_Lv.m_uiSkillID = (uint)m_HeroIndexSkill[m_SkillInde];
        Send_Lv.m_ucIsLevelToMax = 0;

        object[] args = new object[] { Send_Lv };

        AppInvoker.CallServer((int)MessageKind.ID_C2S_UP_SKILL_LEVEL, args);
    }
    #endregion

    #region 金钱计算
    /// <summary>
    /// 检测金钱是否足够
    /// </summary>
    /// <param name="m_skillIndex"></param>
    /// <returns></returns>
    private bool BeHaveGold(int m_skillIndex)
    {
        // Cost comes from the slot's base gold and per-level gold, passed with the current skill
        // level to StaticMethod.GetSkillNeedGold.
        CData_Skill_Element m_SkillE = m_SkillInfo[m_skillIndex];

        int m_NeedGold = m_SkillE.m_NeedGold;
        int m_NeedGoldLv = m_SkillE.m_NeedGoldLv;

        int level = SystemData.m_heroInfos[heroID].m_heroSkills[m_skillIndex];

        int needGold = StaticMethod.GetSkillNeedGold(m_NeedGold, m_NeedGoldLv, level);

        // A cost of zero counts as affordable regardless of gold.
        return ((needGold == 0.0) || (SystemData.m_uiGold >= needGold)) ? true : false;
    }

    #endregion

    #region 升级回调
    public void SkillLevelUp_ReceiveEvent(Receive_UpSkillLevel msg)
    {
        // Only Ret_Success falls through to the update; every failure code and unknown value
        // returns without touching data or UI.
        switch ((Receive_UpSkillLevel.RetType)msg.m_ucRet)
        {

            case Receive_UpSkillLevel.RetType.Ret_Success:
                break;
            case Receive_UpSkillLevel.RetType.Ret_Enough_HeroLv:
                return;
            case Receive_UpSkillLevel.RetType.Ret_Enough_Money:
                return;
            case Receive_UpSkillLevel.RetType.Ret_Enough_Item:
                return;
            case Receive_UpSkillLevel.RetType.Ret_Enough_Stage:
                return;
            case Receive_UpSkillLevel.RetType.Ret_No_Skill_ID:
                return;
            case Receive_UpSkillLevel.RetType.Ret_Enough_SKill_Points:
                return;
            case Receive_UpSkillLevel.RetType.Ret_Error:
                return;
            default:
                return;

        }

        

        {
            // Replies for another hero, or for a skill not mapped to a slot, are ignored.
            if (msg.m_ucHeroID == heroID)
            {
                if (m_HeroSkillIndex.ContainsKey((int)msg.m_uiSkillID))
                {
                    int i = m_HeroSkillIndex[(int)msg.m_uiSkillID];
                    // The server's level is written to SystemData first, since RefreshSkill, the
                    // hero card and the red-dot refresh all read it from there.
                    SystemData.m_heroInfos[msg.m_ucHeroID].m_heroSkills[i] = msg.m_ucSkillLv;
                    Class_HeroProperty m_DataHero = Data_HeroProperty.GetData().m_Data[msg.m_ucHeroID];
                    // RefreshTask must run before RefreshSkill, because RefreshSkill resets
                    // CurSkillLv to the new level through RefreshButtonShowEffect, which would
                    // make the gain zero.
                    RefreshTask(msg.m_ucSkillLv);
                    UIHeroCard uiHCard = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
                    uiHCard.Refresh_SkillLvUp(msg.m_ucHeroID, i);
                    ShowEffect_lvUp(skillIcon[i].transform);

                    RefreshSkill(i);

                    // Reads skillDesTextEx, which RefreshSkill rebuilt on the line above for the
                    // new level.
                    MonoMethodUtil.Instance.StartCoroutine(NumberEffect(skillIcon[i].transform, i));
                    

                    // The ability total on the hero card is recomputed from hero property data
                    // after the level change.
                    uiHCard.m_UIInfo.m_Label_Ability.text = m_DataHero.GetFinalAbility().ToString(); 
                    UIHeroDetailInfo.GetInstance().RefreshRedSkill();
                }
            }
        }
    }

    public void RefreshTask(byte ucSkillLv)
    {
        TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if(taskFrame != null)
        {
            // Only level gains are reported, and the task frame gets the difference. For example,
            // CurSkillLv 5 and a reply of 9 report 4. A missing task frame skips this.
            if(ucSkillLv > CurSkillLv)
            {
                taskFrame.RefreshTask(new int[] { 2 }, new int[] { ucSkillLv - CurSkillLv });
            }
        }
    }

    IEnumerator NumberEffect(Transform pos, int index)
    {
        // Each line of the growth text spawns one floating number at the icon, 0.1 seconds apart;
        // empty text spawns nothing.
        if (!string.IsNullOrEmpty(skillDesTextEx[index]))
        {
            string[] des = skillDesTextEx[index].Split('\n');

            for (int i = 0; i < des.Length; i++)
            {
                UINumber.CreatUINumber(pos, des[i]);
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    void CreateLvUpEffect(UnityEngine.Object effectPrefab)
    {
        // Called by the resource loader; a null prefab creates no effect.
        if (effectPrefab == null)
        {
            return;
        }

        // Spawned at the target's position, then parented to it with unit scale, with its render
        // order adjusted against the target's UISprite.
        m_effect_lvUp = UnityEngine.Object.Instantiate(effectPrefab, _lvUpEffectPos.position, Quaternion.identity) as GameObject;
        UISprite targetSprite = _lvUpEffectPos.gameObject.GetComponent<UISprite>();
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_lvUp, targetSprite);
        m_effect_lvUp.transform.parent = _lvUpEffectPos;
        m_effect_lvUp.transform.localScale = Vector3.one;
        m_DestroyEffect.Add(m_effect_lvUp);
    }

    public void ShowEffect_lvUp(Transform pos)
    {
        _lvUpEffectPos = pos;
        // Loading is queued through ResourceManager, while the sound plays immediately.
        Game.ResourceManager.Instance.AddTaskLoad(_lvUpEffectName, new Action<UnityEngine.Object>(CreateLvUpEffect));
        MusicPlayer.StartPlayMusic("skillupLevelup");
    }

    #endregion

    #region 数据
    public void SetData(int id, List<int> lv)
    {
        heroID = id;

        // Clone keeps the change to index 1 off the config table's array; index 1 is replaced by
        // the hero's current skill ID from SystemData.
        int[] bornId = (int[])CData_Hero.GetInstance().GetValue_ByID(heroID).m_BornSkill.Clone();
        bornId[1] = (int)SystemData.m_heroInfos[heroID].m_uiSkillID;

        // Both maps are rebuilt from scratch for each hero.
        m_HeroSkillIndex.Clear();
        m_HeroIndexSkill.Clear();

        // Slot i takes bornId[i + 1], so index 0 of the born list is not shown; for example, four
        // levels map slots 0 to 3 to bornId[1] to bornId[4]. Dictionary.Add throws if two slots
        // share a skill ID.
        for (int i = 0; i < lv.Count; ++i)
        {
            int skilId = bornId[i + 1];
            m_HeroSkillIndex.Add(skilId, i);
            m_HeroIndexSkill.Add(i, skilId);
            m_SkillInfo[i] = CData_Skill.GetInstance().GetValue_BySkillID(skilId);
        }
    }

    public void ShowView(int m_id, List<int> m_lv)
    {
        SetData(m_id, m_lv);

        //显示界面
        Show();

        // Selects slot 0 after all slots are drawn.
        ChangeSkillPage(skillShowDes[0]);
    }

    /// <summary>
    /// 设置技能界面
    /// </summary>
    /// <param name="m_index">技能序号</param>
    public void ShowSkill(int m_index)
    {
        //刷新数据
        CData_Skill_Element m_SkilleData = m_SkillInfo[m_index];

        int m_skillIndex = 0;

        //刷新显示
        bool m_MustHit = false;

        skillName[m_index].text = m_SkilleData.m_SkillName;
        skillIcon[m_index].spriteName = m_SkilleData.m_SkillIcon;
        // Config uses the literal '/n' for line breaks.
        m_skillDesText1[m_index] = m_SkilleData.m_SkillTipText.Replace("/n", "\n");

        m_skillDesText3[m_index] = m_SkilleData.m_SkillHitRateTip;
        // A non-empty hit-rate tip turns on the must-hit line appended below the description.
        if (!string.IsNullOrEmpty(m_skillDesText3[m_index]))
        {
            m_MustHit = true;
        }


        int m_NeedGold = m_SkilleData.m_NeedGold;
        int m_NeedGoldLv = m_SkilleData.m_NeedGoldLv;

        int level = SystemData.m_heroInfos[heroID].m_heroSkills[m_index];

        int needGold = StaticMethod.GetSkillNeedGold(m_NeedGold, m_NeedGoldLv, level);

        // A skill is locked when it needs a higher stage than the hero has. For example, a
        // requirement of 3 locks it at stage 2 and unlocks it at stage 3. Locked slots hide the
        // upgrade button and level, black out the icon and drop the must-hit line.
        if (m_SkilleData.m_NeedEquipLv > SystemData.m_heroInfos[heroID].m_heroStage)
        {
            m_LabelNeedStar[m_index].text = sz_SkillLock.Replace("%d", m_SkilleData.m_NeedEquipLv.ToString());
            m_skillDesText2[m_index] = string.Empty;
            skillUP[m_index].SetActive(false);
            m_NeedStar[m_index].SetActive(true);
            skillsUI[m_index].SetActive(false);
            skillLock[m_index].enabled = true;
            skillIcon[m_index].color = Color.black;
            skillLV[m_index].text = string.Empty;
            m_MustHit = false;
        }
        else
        {
			if (m_skillIndex == 0)
            {
                skillDesText[m_index] = CreatSkillDes(m_index, SystemData.m_heroInfos[heroID].m_heroSkills[m_index], false);
                m_skillDesText2[m_index] = "\n" + skillDesText[m_index];
            }
            else
            {
                skillDesText[m_index] = CreatSkillDes(m_skillIndex, SystemData.m_heroInfos[heroID].m_heroSkills[m_index], true);
                m_skillDesText2[m_index] = "\n" + skillDesText[m_index];
            }

            skillLV[m_index].text = "Lv." + SystemData.m_heroInfos[heroID].m_heroSkills[m_index].ToString();
            skillUP[m_index].SetActive(true);
            // CanLvUp combines the level-gap cap and the gold check; its result drives the
            // level-up hint label in RefreshButtonShowEffect.
            bool m_UP = CanLvUp(m_index, SystemData.m_heroInfos[heroID].m_heroSkills[m_index], needGold);

			bskillCanUP[m_index] = m_UP;

            m_NeedStar[m_index].SetActive(false);
            skillsUI[m_index].SetActive(true);
            skillLock[m_index].enabled = false;
            skillIcon[m_index].color = Color.white;
        }

        if (m_MustHit)
        {
            CData_AttributeName_Element attribute = DataHelper.GetValue_ByIndex_AttributeName("SkillTipMustHitText");
            string HitString = "";
            // If the must-hit template is missing, the description label is left unchanged for
            // this slot.
            if (attribute.GetError() == false)
            {
                // The template's %s gets the hit-rate tip and its %d the current skill level.
                HitString = attribute.m_Name.Replace("%s", m_skillDesText3[m_index]).Replace("%d", SystemData.m_heroInfos[heroID].m_heroSkills[m_index].ToString());

                // The level-dependent part is wrapped in an NGUI color tag.
                skillInfo[m_index].text = m_skillDesText1[m_index] + "[F36336]" + m_skillDesText2[m_index] + "[-]" + "\n" + HitString;
            }
        }
        else
        {
            skillInfo[m_index].text = m_skillDesText1[m_index] + "[F36336]" + m_skillDesText2[m_index] + "[-]";
        }

        
        // The cost label is wrapped in a color tag when gold is below the cost; a zero cost is
        // never tagged.
        if ((needGold == 0.0) || (SystemData.m_uiGold >= needGold))
        {
            _beHaveGold = true;
        }
        else
        {
            _beHaveGold = false;
        }
        if (_beHaveGold == false)
        {
            skillNeed[m_index].text = "[f00500]" + needGold.ToString() + "[-]";
        }
        else
        {
            skillNeed[m_index].text = needGold.ToString();
        }
        // The selection marker is cleared here; ChangeSkillPage re-enables it on the chosen slot.
        skillSel[m_index].enabled = false;
    }
    /// <summary>
    /// 升级某个技能
    /// </summary>
    /// <param name="m_index"></param>
    public void RefreshSkill(int m_index)
    {
        //刷新数据
        m_curSkillIndex = m_index;
        // m_curSkillIndex, set just above, points the max-level button's gold check at this slot.
        // The description is rebuilt from the slot's own config with bId false, which also
        // refreshes skillDesTextEx.
        skillDesText[m_index] = CreatSkillDes(m_index, SystemData.m_heroInfos[heroID].m_heroSkills[m_index], false);
        m_skillDesText2[m_index] = "\n" + skillDesText[m_index];

        //刷新显示
        skillLV[m_index].text = "Lv." + SystemData.m_heroInfos[heroID].m_heroSkills[m_index];


        int m_NeedGold = m_SkillInfo[m_index].m_NeedGold;
        int m_NeedGoldLv = m_SkillInfo[m_index].m_NeedGoldLv;


        int level = SystemData.m_heroInfos[heroID].m_heroSkills[m_index];

        // Applies the same cost and color rule as ShowSkill, recomputed for the new level.
        int needGold = StaticMethod.GetSkillNeedGold(m_NeedGold, m_NeedGoldLv, SystemData.m_heroInfos[heroID].m_heroSkills[m_index]);
        if ((needGold == 0.0) || (SystemData.m_uiGold >= needGold))
        {
            _beHaveGold = true;
        }
        else
        {
            _beHaveGold = false;
        }
        if (_beHaveGold == false)
        {
            skillNeed[m_index].text = "[f00500]" + needGold.ToString() + "[-]";
        }
        else
        {
            skillNeed[m_index].text = needGold.ToString();
        }

        bskillCanUP[m_index]= CanLvUp(m_index, SystemData.m_heroInfos[heroID].m_heroSkills[m_index], needGold);

        string HitString = "";
        if (!string.IsNullOrEmpty(m_skillDesText3[m_index]))
        {
            CData_AttributeName_Element attribute = DataHelper.GetValue_ByIndex_AttributeName("SkillTipMustHitText");
            if (attribute.GetError() == false)
            {
                HitString = attribute.m_Name.Replace("%s", m_skillDesText3[m_index]).Replace("%d", SystemData.m_heroInfos[heroID].m_heroSkills[m_index].ToString());
            }
        }

        // Unlike ShowSkill, a line break and the hit text are always appended; the hit text is
        // empty when the slot has no must-hit tip.
        skillInfo[m_index].text = m_skillDesText1[m_index] + "[F36336]" + m_skillDesText2[m_index] + "[-]" + "\n" + HitString;
        // Updates the shared button row for this slot, using the CanLvUp result stored just above.
        RefreshButtonShowEffect(m_index);
    }

    /// <summary>
    /// 计算技能描述文本
    /// </summary>
    /// <param name="skillIndex"></param>
    /// <returns></returns>
    public string CreatSkillDes(int skillIndex, int skillLv, bool bId = true)
    {
        string m_skillInfo = string.Empty;
        string m_skillTriggerInfo = string.Empty;

		// With bId true, skillIndex is treated as a skill ID looked up in config, and a lookup
		// error returns null. With false, it is a slot into m_SkillInfo.
		if (bId)
		{
            CData_Skill_Element skillElementInfo = CData_Skill.GetInstance().GetValue_BySkillID(skillIndex);
            if (skillElementInfo.GetError() != false)
            {
                return null;
            }
            m_skillInfo = skillElementInfo.m_SkillTipValue;
            m_skillTriggerInfo = skillElementInfo.m_SkillTriggerTipText;
        }
        else
        {
            m_skillInfo = m_SkillInfo[skillIndex].m_SkillTipValue;
            m_skillTriggerInfo = m_SkillInfo[skillIndex].m_SkillTriggerTipText;
        }
        
        // Splitting on '<' and '>' alternates plain text and bracketed parts; empty entries are
        // dropped, so every part has a first character to test.
        string[] skills = m_skillInfo.Split(new string[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries);

        string result = string.Empty;
        string extendResult = string.Empty;
        float extend = 0;

        string extendEffectNum = string.Empty;
        for (int i = 0; i < skills.Length; ++i)
        {
            // A part starting with '=' is a formula made of '+'-separated terms, each an effect ID
            // with an optional '%' divisor that defaults to 1. int.Parse throws on non-numeric
            // terms.
            if (skills[i][0].ToString() == "=")
            {
                string tempInt = skills[i].Substring(1);
                string[] effectIndex = tempInt.Split('+');

                float formulaValue = 0;
                for (int j = 0; j < effectIndex.Length; ++j)
                {
                    string index = effectIndex[j];
                    string[] paramArray = index.Split('%');

                    int effectId = 0;
                    int denominator = 1;

                    if (paramArray.Length >= 1)
                    {
                        effectId = int.Parse(paramArray[0]);
                    }

                    if (paramArray.Length >= 2)
                    {
                        denominator = int.Parse(paramArray[1]);
                    }

                    CData_effect_Element skillE = CData_effect.GetInstance().GetValue_ByEffectID(effectId);

                    if (!skillE.GetError())
                    {
                        // Each term adds (base + level × per-level) / divisor to the value and its
                        // per-level growth to extend. For example, '<=101%10>' with base 50 and
                        // per-level 20 at level 3 gives (50 + 60) / 10 = 11, with growth 2.
                        // Effects not found add nothing.
                        formulaValue += (skillE.m_BaseNum + skillLv * skillE.m_LvupNum) * 1.0f / denominator;
                        extend += skillE.m_LvupNum * 1.0f / denominator;
                        extendEffectNum = extend.ToString();
                    }
                    
                }

                skills[i] = formulaValue.ToString();
            }

            // Growth text takes the accumulated growth for a formula part that has growth,
            // otherwise the part itself; extend is reset so the next part starts at zero.
            if (extend > 0)
            {
                extendResult += extendEffectNum;
                extend = 0.0f;
            }
            else
            {
                extendResult += skills[i].Replace("/n", "\n");
            }
            // Display text always uses the part, with formula parts replaced by their computed
            // value.
            result += skills[i].Replace("/n", "\n");
        }


        // Trigger text is appended on its own line unless it is empty or "0".
        if (!string.IsNullOrEmpty(m_skillTriggerInfo) && m_skillTriggerInfo != "0")
        {
            //技能触发描述
            result = result + '\n' + m_skillTriggerInfo;
        }

        // Growth text is only stored for slot-based calls, where the index is a valid slot.
        if (!bId)
        {
            skillDesTextEx[skillIndex] = extendResult;
        }
        
        return result;
    }
    #endregion

    #region 技能信息切换相关

    void ChangeSkillPage(GameObject go)
    {
        // Shows the clicked slot's page and selection marker and hides the others; an object that
        // matches no button hides all pages and refreshes nothing.
        int HaveIndex = -1;
        for (int i = 0; i < skillShowDes.Length; i++)
        {
            if (go == skillShowDes[i])
            {
                HaveIndex = i;
                skillSel[i].enabled = true;
                skillPage[i].SetActive(true);
            }
            else
            {
                skillSel[i].enabled = false;
                skillPage[i].SetActive(false);
            }
        }

        if(HaveIndex != -1)
        {
            RefreshSkill(HaveIndex);
        }


    }



    public bool CanLvUp(int m_index, int m_curLv, int m_gold)
    {

        int m_SkillIndex = m_SkillInfo[m_index].m_MaxLvLimit;
        // Upgrading is blocked while the hero's level exceeds the skill level by no more than
        // m_MaxLvLimit. For example, with limit 5 and hero level 30, skill 25 gives a gap of 5 and
        // is blocked; skill 24 gives 6 and is allowed if gold covers m_gold.
        if ((SystemData.m_heroInfos[heroID].m_heroLevel - m_curLv) <= m_SkillIndex)
		{
			return false;
		}
        if (SystemData.m_uiGold < m_gold)
		{
            return false;
		}


        return true;
    }
    #endregion

    //获得技能的id列表
    private int[] GetSkill(int heroId)
    {
        return CData_Hero.GetInstance().GetValue_ByID(heroID).m_BornSkill;
    }

    void Show()
    {
        // Draws each of the four slots and hides its page; ChangeSkillPage opens one afterwards.
        for (int i = 0; i < skillsUI.Length; i++)
        {
            ShowSkill(i);
            skillPage[i].SetActive(false);
        }
    }

	private void RefreshButtonShowEffect(int index)
    {
		// Both reference sprites are hidden here; Creat uses them only for their positions.
		m_UIInfo.m_Sprite_skillbutton.gameObject.SetActive(false);
		m_UIInfo.m_Sprite_skillbuttonF.gameObject.SetActive(false);
        // An active upgrade button means the slot is unlocked. Only then is the slot recorded as
        // current and the max-level button shown, when SystemData.m_ucLevel is 10 or more.
        if (skillUP[index].activeSelf)
        {
            CData_Skill_Element skillE = m_SkillInfo[index];
            CurSkillID = skillE.m_SkillID;
            CurSkillLv = SystemData.m_heroInfos[heroID].m_heroSkills[index];

            m_UIInfo.m_Button_OneSkillUp.SetActive(SystemData.m_ucLevel >= 10);
            m_UIInfo.m_GameObject_HeroSkillBG.SetActive(true);
            if (bskillCanUP[index])
            {
                m_UIInfo.m_Label_skillNeedLevelup.enabled = false;
            }
            else
            {
                m_UIInfo.m_Label_skillNeedLevelup.enabled = true;
            }
        }
        else
        {

            m_UIInfo.m_Label_skillNeedLevelup.enabled = false;
            m_UIInfo.m_GameObject_HeroSkillBG.SetActive(false);
            m_UIInfo.m_Button_OneSkillUp.SetActive(false);
        }
    }

    private void OpenSkillDesTip(GameObject go, bool isHover)
    {
        if (isHover)
        {
            // The slot index is the sixth character of the parent object's name, parsed as a
            // digit; a shorter name, or one without a digit there, throws.
            int index = int.Parse(go.transform.parent.name[5].ToString());
            // The tip object is created once and reused, then moved under the hovered item's
            // parent on each hover.
            if (m_skillDesTip == null)
            {
                m_skillDesTip = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroSkillDesTip, go);
                skillTip = m_skillDesTip.AddComponent<UISkillDesTip>();
            }

            
            m_skillDesTip.transform.parent = go.transform.parent;
            if(m_skillDesTip.gameObject.activeSelf == false)
            { 
                m_skillDesTip.gameObject.SetActive(true);
            }
            skillTip.ShowDes(m_skillDesText1[index], m_skillDesText2[index]);
        }
        else
        {
            m_skillDesTip.gameObject.SetActive(false);
        }

    }

    private UISkillDesTip skillTip;

    private void Initialization()
    {
        // Every array here lists slots 0 to 3 in the same order, so one index addresses the same
        // slot in all of them.
        skillsUI = new GameObject[]{
            m_UIInfo.m_skillUp0,
            m_UIInfo.m_skillUp1,
            m_UIInfo.m_skillUp2,
            m_UIInfo.m_skillUp3,
        };

        skillShowDes = new GameObject[]
        { 
            m_UIInfo.m_Button_skillShowDes0,
            m_UIInfo.m_Button_skillShowDes1,
            m_UIInfo.m_Button_skillShowDes2,
            m_UIInfo.m_Button_skillShowDes3
        };

        skillIcon = new UISprite[]
        { 
            m_UIInfo.m_Sprite_skillIcon0,
            m_UIInfo.m_Sprite_skillIcon1,
            m_UIInfo.m_Sprite_skillIcon2,
            m_UIInfo.m_Sprite_skillIcon3,
        };

        skillName = new UILabel[]
        { 
            m_UIInfo.m_Label_skillName0,
            m_UIInfo.m_Label_skillName1,
            m_UIInfo.m_Label_skillName2,
            m_UIInfo.m_Label_skillName3,
        };

        skillLV = new UILabel[]
        { 
            m_UIInfo.m_Label_skillLV0,
            m_UIInfo.m_Label_skillLV1,
            m_UIInfo.m_Label_skillLV2,
            m_UIInfo.m_Label_skillLV3,
        };

        skillNeed = new UILabel[]
        {
            m_UIInfo.m_Label_skillNeed0,
            m_UIInfo.m_Label_skillNeed1,
            m_UIInfo.m_Label_skillNeed2,
            m_UIInfo.m_Label_skillNeed3   
        };

        skillUP = new GameObject[]
        {
            m_UIInfo.m_Button_Up0,
            m_UIInfo.m_Button_Up1,
            m_UIInfo.m_Button_Up2,
            m_UIInfo.m_Button_Up3
        };
		bskillCanUP = new bool[4];
        // skillUP must be built before this loop, which hooks each slot's page button and upgrade
        // button.
        for (int i = 0; i < skillShowDes.Length; i++)
        {
            UIEventListener.Get(skillShowDes[i]).onClick = ChangeSkillPage;

            UIEventListener.Get(skillUP[i]).onClick = SkillLevelUp;
        }

        m_NeedStar = new GameObject[]
        {
            m_UIInfo.m_NeedStar0,
            m_UIInfo.m_NeedStar1,
            m_UIInfo.m_NeedStar2,
            m_UIInfo.m_NeedStar3
        };

        m_LabelNeedStar = new UILabel[]
        {
            m_UIInfo.m_Label_skillNeedStar0,
            m_UIInfo.m_Label_skillNeedStar1,
            m_UIInfo.m_Label_skillNeedStar2,
            m_UIInfo.m_Label_skillNeedStar3
        };

        skillPage = new GameObject[]
        {
            m_UIInfo.m_skill0,
            m_UIInfo.m_skill1,
            m_UIInfo.m_skill2,
            m_UIInfo.m_skill3
        };

        skillSel = new UISprite[]
        {
            m_UIInfo.m_Sprite_skillon0,
            m_UIInfo.m_Sprite_skillon1,
            m_UIInfo.m_Sprite_skillon2,
            m_UIInfo.m_Sprite_skillon3
        };

        skillLock = new UISprite[]
        {
            m_UIInfo.m_Sprite_skilllock0,
            m_UIInfo.m_Sprite_skilllock1,
            m_UIInfo.m_Sprite_skilllock2,
            m_UIInfo.m_Sprite_skilllock3
        };

        skillInfo = new UILabel[]
        {
            m_UIInfo.m_Label_skillDes0,
            m_UIInfo.m_Label_skillDes1,
            m_UIInfo.m_Label_skillDes2,
            m_UIInfo.m_Label_skillDes3
        };


        m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();

        UIEventListener.Get(m_UIInfo.m_Button_OneSkillUp).onClick = SkillLevelUpOneKey;

        // Loads the lock template used by ShowSkill.
        GetString_CH();

        

    }

    private void GetString_CH()
    {
        // The template is loaded only while the field is still empty; on a lookup error it stays
        // empty.
        if (sz_SkillLock == string.Empty)
        {
            CData_AttributeName_Element attribute = DataHelper.GetValue_ByIndex_AttributeName("SkillLock");
            if (attribute.GetError() == false)
            {
                sz_SkillLock = attribute.m_Name;
            }
        }
    }
 
}
