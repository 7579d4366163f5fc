/*
 * Drives a two-mode summon-pet screen. In list mode it shows one card per pet entry, with a small
 * model, level, experience bar and red point. In detail mode it shows the selected pet's required
 * heroes, its buff levels and attribute rows, or, for a pet the player lacks, the required
 * materials and a call button. InitView builds the list cards and wires every click handler once.
 * RefreshShow then fills the detail view and, depending on ownership, hands off to ShowSummonInfo
 * or ShowCallInfo. Models and effects arrive through ResourceManager callbacks and are kept in
 * dictionaries keyed by pet ID, which DeActive and the mode switches clear.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Game;

/// <summary>
/// InitView runs once to build the widgets, ActiveComplete runs on each open, and DeActive frees
/// the models, effects and atlas; beSummonInfoView decides which mode an open starts in.
/// </summary>
class UISummon : UIBasePanel
{
    /// <summary>
    /// Taken from the frame object in InitView; every other method reads widgets through it and so
    /// expects InitView to have run.
    /// </summary>
    public UI_SummonUI m_UIInfo;

    /// <summary>
    /// Lets the guide system find a list card by pet ID: the first card whose m_ID equals the
    /// parsed id gives up its UI_SummonUI component, and otherwise the base lookup is used.
    /// </summary>
    public override Component GetGuideComponent(string id, string name)
    {
        for (int i = 0; i < m_summonList.Count; i++ )
        {
            SummonListInfo item = m_summonList[i];

            // int.Parse throws FormatException when id is not numeric, so the guide ids passed
            // here must be plain integers.
            if(item.m_ID == int.Parse(id))
            {
                UI_SummonUI tempItem = item.gameObject.GetComponent<UI_SummonUI>();
                return tempItem;
            }
        }
        // No card matched, for example because the list is empty or no card has that pet ID.
        return base.GetGuideComponent(id, name);
    }

    /// <summary>
    /// Pet buttons toggled when a model load starts or ends: the button of the shown pet is
    /// disabled and selected, and the others are enabled and unselected.
    /// </summary>
    List<SummonButton> m_SummonButton = new List<SummonButton>();
    /// <summary>
    /// One card per pet entry, in the order InitView created them, which is also their
    /// left-to-right order on screen.
    /// </summary>
    List<SummonListInfo> m_summonList = new List<SummonListInfo>();
    /// <summary>
    /// Required-hero slots built on demand in RefreshShow; slot i shows m_NeedHero[i] and is reused
    /// when another pet is shown.
    /// </summary>
    List<HeroHead> m_heroHead = new List<HeroHead>();
    /// <summary>
    /// Material rows built on demand in ShowCallInfo; row k shows the k-th (item, count) pair of
    /// m_Material.
    /// </summary>
    List<MaterialInfo> m_material = new List<MaterialInfo>();


    /// <summary>
    /// How many of the current pet's required heroes the player owns; RefreshShow recounts it and
    /// ShowCallInfo reads it afterwards.
    /// </summary>
    private int m_curHeroCount;
    /// <summary>
    /// List-card models and detail models share this map under the same pet-ID keys, so only one
    /// model per pet exists here at a time.
    /// </summary>
    Dictionary<int, SummonModel> m_SummonModel = new Dictionary<int, SummonModel>();
    /// <summary>
    /// Detail-view effect instance per pet ID, added by CreateSummonEffect.
    /// </summary>
    Dictionary<int, GameObject> m_SummonEffect = new Dictionary<int, GameObject>();
    /// <summary>
    /// Attribute rows in the buff panel, created on demand by ShowSummonInfo.
    /// </summary>
    List<AddPro> m_addPro = new List<AddPro>();
    /// <summary>
    /// Pet row currently in the detail view; RefreshShow replaces it first, even when the lookup
    /// then fails.
    /// </summary>
    public CData_Pet_Element m_CurSummonInfo;

    /// <summary>
    /// Asset names passed to ResourceManager.AddTaskLoad; _callSummon is a music name passed to
    /// MusicPlayer instead.
    /// </summary>
    string m_callEffect = "pet_getsuccess";
    string m_callEffect2 = "pet_getsuccess_star";
    string _callSummon = "herojinjie";
    string _canCallEffect = "SummonCanActive";
    /// <summary>
    /// Background effect under m_Sprite_BGEffPos; while it exists, RefreshShow does not load it
    /// again.
    /// </summary>
    GameObject effectBg;
    /// <summary>
    /// Lets the first ActiveComplete of this panel send the scroll nudge, and no later one.
    /// </summary>
    private bool m_bFirstEnter = true;

    /// <summary>
    /// Six parent transforms for the hero heads; index i matches m_NeedHero[i].
    /// </summary>
    private Transform[] _heroHeadPos;
    /// <summary>
    /// The connecting line for each of the six head positions, same indexing as _heroHeadPos.
    /// </summary>
    private GameObject[] m_aryHeroHeadLine;

    public UISummon(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Loads the atlas before the base completion, then restores the mode the panel was in when it
    /// was last closed.
    /// </summary>
    protected override void ActiveComplete()
    {
        LoadAtlas();
        base.ActiveComplete();
        // beSummonInfoView starts false and CloseView resets it, so a normal open shows the list.
        if (!beSummonInfoView)
        {
            ShowSummonList();
        }
        else
        {
            // RefreshSummon(null) matches no card button, so it re-shows the pet kept in targetId
            // from the earlier selection.
            RefreshSummon(null);
        }

        // Hides the "obtained" cue so it does not linger from a previous call.
        showPetGetCue(false);
        
        //设置引导
        if (m_bFirstEnter)
        {
            m_bFirstEnter = false;
            // SendMessage calls OnScroll(0.01f) on the drag box's components; with the default
            // options, Unity reports an error if nothing on that object receives it.
            m_UIInfo.m_Sprite_DrogBox.SendMessage("OnScroll", 0.01f);
        }

    }

    /// <summary>
    /// Releases the summon atlas only if the panel was active, destroys every model and effect it
    /// holds, then lets the base close the frame.
    /// </summary>
    public override void DeActive()
    {
        if (actived)
        {
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Summon);
        }

        // Models go first so the dictionaries are empty before the base teardown and the memory
        // collection that follows.
        DestorySummonModel();
        DestorySummonEffect();

        base.DeActive();
        Mgr.UI.GCMemory();
    }

    /// <summary>
    /// Finds the UI component, adapts to the screen, wires handlers and creates the list cards; it
    /// does not fill any dynamic content.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_SummonUI>();
        // Must come after m_UIInfo is set, because SetScreenAdapt returns at once while it is
        // null.
        SetScreenAdapt();
         
        Mgr.UI.AddFrameChild(FrameID.FRAME_ROlEFRAME, frameObj);
        UIEventListener.Get(m_UIInfo.m_Button_Close2).onClick = BacktoListView;

        UIEventListener.Get(m_UIInfo.m_Button_Summon).onClick = CallSummon;
        UIEventListener.Get(m_UIInfo.m_Label_ObserveModel.gameObject).onDrag = RotateModel;
        UIEventListener.Get(m_UIInfo.m_Label_ObserveModel.gameObject).onClick = ClickModel;
        UIEventListener.Get(m_UIInfo.m_Button_SummonLevelup).onClick = OpenSummonSkillUpView;
        UIEventListener.Get(m_UIInfo.m_Sprite_SummonSkillIcon.gameObject).onPress = ShowSkillTip;
        // Both panels are pushed 800 units along negative z in local space; this runs once, since
        // InitView is the setup pass.
        m_UIInfo.m_BuffAtt.transform.localPosition += new Vector3(0, 0, -800);
        m_UIInfo.m_GameObject_Help.transform.localPosition += new Vector3(0, 0, -800);
        UIEventListener.Get(m_UIInfo.m_Button_Help).onClick = ShowHelp;
        UIEventListener.Get(m_UIInfo.m_Button_CloseHelp).onClick = CloseHelp;

        // Only the first element of each inner dictionary is taken (note the break below), so the
        // list gets one card per outer key.
        Dictionary<int, Dictionary<int, CData_Pet_Element>> allSummon = CData_Pet.GetInstance().GetAll();      

        _heroHeadPos = new[]
                           {
                m_UIInfo.m_Sprite_HeroHeadBG1.transform,
                m_UIInfo.m_Sprite_HeroHeadBG2.transform,
                m_UIInfo.m_Sprite_HeroHeadBG3.transform,
                m_UIInfo.m_Sprite_HeroHeadBG4.transform,
                m_UIInfo.m_Sprite_HeroHeadBG5.transform,
                m_UIInfo.m_Sprite_HeroHeadBG6.transform,// 对应英雄位置 连线 武将背景框 pos
                           };

        m_aryHeroHeadLine = new[]
                           {
                m_UIInfo.m_Sprite_HeroHeadBGline1.gameObject,
                m_UIInfo.m_Sprite_HeroHeadBGline2.gameObject,
                m_UIInfo.m_Sprite_HeroHeadBGline3.gameObject,
                m_UIInfo.m_Sprite_HeroHeadBGline4.gameObject,
                m_UIInfo.m_Sprite_HeroHeadBGline5.gameObject,
                m_UIInfo.m_Sprite_HeroHeadBGline6.gameObject// 对应 武将背景框 上的实线条
                           };
        int count = 0;
        foreach (var value in allSummon.Values)
        {
            foreach (var petInfo in value.Values)
            {
                GameObject summonItem;
                SummonListInfo listInfo;
                // The first card is the template object itself; its component is added and wired
                // here, so later clones already carry a wired SummonListInfo.
                if (count == 0)
                {
                    summonItem = m_UIInfo.m_Summon1;
                    listInfo = summonItem.AddComponent<SummonListInfo>();
                    listInfo.m_button = m_UIInfo.m_Button_Summon1;
                    listInfo.m_name = m_UIInfo.m_Label_Summon1;
                    listInfo.m_headIcon = m_UIInfo.m_Background_Summon1;
                    listInfo.m_select = m_UIInfo.m_Background_Summonselect;
                    listInfo.m_LockView = m_UIInfo.m_GameObject_LockSummon;
                    listInfo.m_ExpObj = m_UIInfo.m_GameObject_SummonExp;
                    listInfo.m_EXPbar = m_UIInfo.m_SummonExp;
                    listInfo.m_summonLv = m_UIInfo.m_Label_SummonLv;
                    listInfo.m_curExp = m_UIInfo.m_Label_SummonExp;
                    listInfo.m_buffObj = m_UIInfo.m_GameObject_SummonLBuff;
                    listInfo.m_needExp = m_UIInfo.m_Label_SummonNextExp;
                    listInfo.m_skillLv = m_UIInfo.m_Label_LBuffLv;
                    listInfo.m_modelPos = m_UIInfo.m_GameObject_ModelPos;
                    listInfo.m_RedPoint = m_UIInfo.m_Sprite_RedPoint;
                }
                else
                {
                    // NGUITools.AddChild clones the template, with its SummonListInfo, under the
                    // list panel.
                    summonItem = NGUITools.AddChild(m_UIInfo.m_SummonListPanel, m_UIInfo.m_Summon1);
                }

                // Read back in both branches, so the code below handles the template and the
                // clones the same way.
                listInfo = summonItem.GetComponent<SummonListInfo>();

                listInfo.m_ID = petInfo.m_PetID;
                listInfo.m_name.text = petInfo.m_Name;
                listInfo.m_headIcon.spriteName = petInfo.m_PetHeadPic;
                // Cards sit 325 units apart, starting at x = -340: card 0 at -340, card 1 at -15,
                // card 2 at 310.
                summonItem.transform.localPosition = new Vector3(-340 + 325*count, 0, 0);
                m_summonList.Add(listInfo);
                count++;
                // Leaves the inner loop after one pet, which gives one card per outer entry.
                break;
            }
        }


        { // 召唤帮助信息中换行符替换
            string str = m_UIInfo.m_Label_HelpDec.text;
            str = str.Replace("/n", "\n");
            m_UIInfo.m_Label_HelpDec.text = str;
        }
    }

    /// <summary>
    /// Set on the first adapting call; the positions below are captured then so that later calls
    /// start from the layout's original places and do not add the deltas again.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;
    private Vector3 m_Anchor_LeftVec3;
    private Vector3 m_Anchor_RightVec3;
    private Vector3 m_Anchor_BottomLeftVec3;
    private Vector3 m_GameObject_SummonTopVec3;
    private Vector3 m_GameObject_SummonButtonVec3;
    /// <summary>
    /// Shifts the edge groups by the screen-adapt deltas: top items up by DeltaY, left items right
    /// by DeltaX, the right anchor left by DeltaX, and the bottom items down by DeltaY.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // With no full screen and camera-FOV adaptation on, the layout stays as it is.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_TopTitleVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
            m_Anchor_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_Anchor_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
            m_Anchor_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_GameObject_SummonTopVec3 = m_UIInfo.m_GameObject_SummonTop.transform.localPosition;
            m_GameObject_SummonButtonVec3 = m_UIInfo.m_GameObject_SummonButton.transform.localPosition;
        }

        float x, y, z;
        x = m_TopTitleVec3.x;
        // With a cached title y of 300 and m_fAdaptDeltaY = 20, the title goes to y = 320 on every
        // call, never 340.
        y = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        z = m_TopTitleVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);


        x = m_Anchor_LeftVec3.x + screenAdapt.m_fAdaptDeltaX;
        y = m_Anchor_LeftVec3.y;
        z = m_Anchor_LeftVec3.z;
        m_UIInfo.m_Anchor_Left.transform.localPosition = new Vector3(x, y, z);

        // The right anchor moves the opposite way to the left ones, so the two spread apart by 2 ×
        // DeltaX.
        x = m_Anchor_RightVec3.x - screenAdapt.m_fAdaptDeltaX;
        y = m_Anchor_RightVec3.y;
        z = m_Anchor_RightVec3.z;
        m_UIInfo.m_Anchor_Right.transform.localPosition = new Vector3(x, y, z);

        x = m_Anchor_BottomLeftVec3.x + screenAdapt.m_fAdaptDeltaX;
        y = m_Anchor_BottomLeftVec3.y - screenAdapt.m_fAdaptDeltaY;
        z = m_Anchor_BottomLeftVec3.z;
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = new Vector3(x, y, z);

        x = m_GameObject_SummonTopVec3.x;
        y = m_GameObject_SummonTopVec3.y + screenAdapt.m_fAdaptDeltaY;
        z = m_GameObject_SummonTopVec3.z;
        m_UIInfo.m_GameObject_SummonTop.transform.localPosition = new Vector3(x, y, z);
        
        x = m_GameObject_SummonButtonVec3.x;
        y = m_GameObject_SummonButtonVec3.y - screenAdapt.m_fAdaptDeltaY;
        z = m_GameObject_SummonButtonVec3.z;
        m_UIInfo.m_GameObject_SummonButton.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>
    /// Shows the pet from StaticMethod.GetCurPetID, or pet 1 when that returns 0.
    /// </summary>
    private void ShowSummonView()
    {
        int summonId = 0;
        if (StaticMethod.GetCurPetID() == 0)
        {
            summonId = 1;
        }
        else
        {
            summonId = StaticMethod.GetCurPetID();
        }

        RefreshShow(summonId);
    }

    /// <summary>
    /// Points each listed summon sprite at the summon atlas; DeActive releases that atlas again.
    /// </summary>
    private void LoadAtlas()
    {
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line0, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line1, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line2, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line3, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line4, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line5, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line6, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Line7, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Front, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Middle, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Behind, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_DrogBox, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_StarPic, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_bg1, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_bg4, Enum_PrefabName.UI_Atlas_Summon);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_Lineb, Enum_PrefabName.UI_Atlas_Summon);
    }

    /// <summary>
    /// Opens the level-up frame for the detail pet, so m_CurSummonInfo must already be set by
    /// RefreshShow.
    /// </summary>
    private void OpenSummonSkillUpView(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SUMMONLEVELUP, m_CurSummonInfo.m_PetID);
    }

    
    /// <summary>
    /// True while the detail view is shown; it decides whether list models are created and which
    /// mode ActiveComplete restores.
    /// </summary>
    private bool beSummonInfoView = false;
    /// <summary>
    /// Switches to list mode, then for each card sets the lock, buff and experience widgets from
    /// ownership, queues its model and picks its click handler.
    /// </summary>
    private void ShowSummonList()
    {
        beSummonInfoView = false;
        m_UIInfo.m_Button_Close2.SetActive(beSummonInfoView);
        if (m_UIInfo.m_GameObject_Help.activeSelf)
        {
            m_UIInfo.m_GameObject_Help.SetActive(false);
        }

        if (m_UIInfo.m_Anchor_Left.activeSelf)
        {
            m_UIInfo.m_Anchor_Left.SetActive(false);
        }
        if (m_UIInfo.m_Anchor_Right.activeSelf)
        {
            m_UIInfo.m_Anchor_Right.SetActive(false);
        }
        if (m_UIInfo.m_Anchor_BottomLeft.activeSelf)
        {
            m_UIInfo.m_Anchor_BottomLeft.SetActive(false);
        }
        if (!m_UIInfo.m_GameObject_TopTitle1.activeSelf)
        {
            m_UIInfo.m_GameObject_TopTitle1.SetActive(true);
        }
        if (!m_UIInfo.m_Anchor_Center.activeSelf)
        {
            m_UIInfo.m_Anchor_Center.SetActive(true);
        }
        // Detail models share the map with list models, so everything is cleared and the list
        // models are loaded anew below.
        DestorySummonModel();

        bool beActive;

        foreach (SummonListInfo item in m_summonList)
        {
            // Owning a pet means its ID is a key in LeadSummon's pet info; the card and the
            // handler below both follow this.
            beActive = LeadSummon.Instance().m_SummonInfo.ContainsKey(item.m_ID);
            // SetActive is called only when the state really changes; the same pattern recurs
            // throughout this class.
            if (item.m_LockView.activeSelf == beActive)
            {
                item.m_LockView.SetActive(!beActive);
            }
            if (item.m_buffObj.activeSelf != beActive)
            {
                item.m_buffObj.SetActive(beActive);
            }
            if (item.m_ExpObj.activeSelf != beActive)
            {
                item.m_ExpObj.SetActive(beActive);
            }
            if (beActive)
            {
                // Also queues the card model, because beSummonInfoView was set false above.
                RefreshSummonList(item);
                UIEventListener.Get(item.m_button).onClick = ShowSummon;
            }
            else
            {
                // Unowned cards skip RefreshSummonList, which would index pet info they do not
                // have.
                CreateListSummonModel(item);
                UIEventListener.Get(item.m_button).onClick = ShowLockSummon;
            }

            // Every card's red point is refreshed, whether the pet is owned or not.
            RefresgRedList(item);
        }

    }
    /// <summary>
    /// Clears both list and detail models, since they share m_SummonModel.
    /// </summary>
    private void DestorySummonModel()
    {
        //目前没找到其他办法，先Destroy旧的
        foreach (KeyValuePair<int, SummonModel> keyValue in m_SummonModel)
        {
            UnityEngine.Object.Destroy(keyValue.Value.m_model);
        }
        m_SummonModel.Clear();
    }
    /// <summary>
    /// Destroys the per-pet effects, the call music and the can-call effect, and nulls the fields
    /// so later checks see them as gone; effectBg is not touched here.
    /// </summary>
    private void DestorySummonEffect()
    {
        foreach (KeyValuePair<int, GameObject> keyValue in m_SummonEffect)
        {
            UnityEngine.Object.Destroy(keyValue.Value);
        }
        m_SummonEffect.Clear();

        if (_callSummonMusic)
        {
            UnityEngine.Object.Destroy(_callSummonMusic);
            _callSummonMusic = null;
        }
        if (_canCallObj)
        {
            UnityEngine.Object.Destroy(_canCallObj);
            _canCallObj = null;
        }
    }

    /// <summary>
    /// Shows the card's red point when StaticMethod.BeRedSummonByID says so.
    /// </summary>
    private void RefresgRedList(SummonListInfo petInfo)
    {
        bool canActive = StaticMethod.BeRedSummonByID(petInfo.m_ID);
        if (petInfo.m_RedPoint.enabled != canActive)
        {
            petInfo.m_RedPoint.enabled = canActive;
        }
    }
    /// <summary>
    /// Refreshes the first card whose ID matches; an unknown ID does nothing.
    /// </summary>
    public void RefreshSummonList(int summonId)
    {
        foreach (SummonListInfo item in m_summonList)
        {
            if (item.m_ID == summonId)
            {
                RefreshSummonList(item);
                break;
            }
        }
    }
    /// <summary>
    /// Precondition: the pet is owned, because the pet info indexer throws KeyNotFoundException for
    /// a missing ID.
    /// </summary>
    private void RefreshSummonList(SummonListInfo item)
    {
        CCSMsgResponsePetInfo.PetInfo petInfo =
            LeadSummon.Instance().m_SummonInfo[item.m_ID];
        item.m_summonLv.text = petInfo.m_ucPetLevel.ToString();
        CData_PetExp_Element curMaxExpEle = CData_PetExp.GetInstance().GetValue_ByPetLv(petInfo.m_ucPetLevel);
        CData_PetExp_Element nextMaxExpEle = CData_PetExp.GetInstance().GetValue_ByPetLv(petInfo.m_ucPetLevel+1);
        // At the last level there is no next-level row, so the current row is reused. That makes
        // nextPetLvNeed zero, and the bar is then shown full.
        if(nextMaxExpEle.GetError())
        {
            nextMaxExpEle = CData_PetExp.GetInstance().GetValue_ByPetLv(petInfo.m_ucPetLevel);
        }
        // Experience within the level is total experience minus the threshold of the current
        // level; for thresholds of 1000 (level 5) and 1500 (level 6) and a total of 1200, it shows
        // 200 of 500 and the bar reads 0.4.
        float curPetExp = (long)petInfo.m_uiPetExp - curMaxExpEle.m_PetExp;
        int nextPetLvNeed = nextMaxExpEle.m_PetExp -  curMaxExpEle.m_PetExp;
        item.m_curExp.text = curPetExp.ToString();
        item.m_needExp.text = nextPetLvNeed.ToString();
        // A zero or negative span, as at the last level, gives a full bar and avoids dividing by
        // zero.
        item.m_EXPbar.value = nextPetLvNeed > 0 ? curPetExp / nextPetLvNeed : 1f;
        CData_Pet_Element petCurInfo = LeadSummon.Instance().Pet(item.m_ID);
        // Shows the buff level against StaticMethod.GetPetMaxLv, for example "(3/10)".
        item.m_skillLv.text = "(" + petCurInfo.m_AttLv + "/" + StaticMethod.GetPetMaxLv(item.m_ID) + ")";

        // In detail mode no card model is made, so the detail model is not joined by a card model
        // under the same key.
        if (!beSummonInfoView)
        {
            CreateListSummonModel(item);
        }

    }

    /// <summary>
    /// Maps each card to the unit name of its model; a card's name is worked out once and reused on
    /// later calls.
    /// </summary>
    private Dictionary<SummonListInfo, string> _petModelPool = new Dictionary<SummonListInfo, string>();

    /// <summary>
    /// Works out the card's model name from the pet's hero skill and level, then queues the load;
    /// the callback finds the card again by that name.
    /// </summary>
    private void CreateListSummonModel(SummonListInfo item)
    {
        if (!_petModelPool.ContainsKey(item))
        {
            // Unowned pets use level 1.
            int petLv = 1;
            CData_Pet_Element dataElement = LeadSummon.Instance().Pet(item.m_ID);
            CData_Skill_Element skillElement =
                    CData_Skill.GetInstance().GetValue_BySkillID(dataElement.m_AddHeroSkill);

            if (LeadSummon.Instance().m_SummonInfo.ContainsKey(item.m_ID))
            {
                CCSMsgResponsePetInfo.PetInfo petInfo =
                    LeadSummon.Instance().m_SummonInfo[item.m_ID];
                if (LeadSummon.Instance().m_SummonInfo.ContainsKey(item.m_ID))
                {
                    petLv = petInfo.m_ucPetLevel;
                }
            }
            // The monster row is the skill's m_SummonSkill offset by level: m_SummonSkill 3001 at
            // level 4 gives monster 3004, and at level 1 gives 3001.
            CData_Monster_Element monsterModelIdEle =
                    CData_Monster.GetInstance().GetValue_ByID(skillElement.m_SummonSkill - 1 + petLv);
            CData_MonsterModle_Element modelEle =
                    CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterModelIdEle.m_ModleID);

            _petModelPool.Add(item, modelEle.m_UnitName);
        }
        // Queued on every call, including when the name is already cached; each finished load
        // replaces that pet's model in m_SummonModel.
        ResourceManager.Instance.AddTaskLoad(_petModelPool[item], CreateListSummonModel);
    }

    /// <summary>
    /// Load callback for a card model: finds the card by prefab name, places the model at the
    /// card's model position, and records it under the pet ID.
    /// </summary>
    private void CreateListSummonModel(UnityEngine.Object modelPrefab)
    {
        if (!modelPrefab)
        {
            ILog.WarnFormat("CreateSummonModel call-back error");
            return;
        }


        SummonListInfo item = null;
        // Takes the first card in the pool whose stored name equals the prefab name.
        foreach (var valuePair in _petModelPool)
        {
            if (modelPrefab.name == valuePair.Value)
            {
                item = valuePair.Key;
                break;
            }
        }

        CData_Pet_Element dataElement = LeadSummon.Instance().Pet(item.m_ID);

        int petId = item.m_ID;


        GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(modelPrefab);
        tempObj.name = modelPrefab.name;
        foreach (Transform tempTransform in tempObj.GetComponentsInChildren<Transform>())
        {
            // Every child is moved to layer 11, the layer the other model and effect instances
            // here also use.
            tempTransform.gameObject.layer = 11;
        }
        // Card models get 0.82 of the configured scale: m_ModelScale 1.5 gives 1.23.
        tempObj.transform.localScale = Vector3.one * dataElement.m_ModelScale * 0.82f;

        tempObj.transform.parent = item.m_modelPos.transform;
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localRotation = Quaternion.Euler(new Vector3(0, dataElement.m_ModelAngle, 0));
        tempObj.transform.animation.Play("fight_idle");
        tempObj.transform.animation.wrapMode = WrapMode.Loop;

        // Puts the model's render order before the card's name label.
        ChangeRenderQueue.SetGoBeforeTarget(tempObj.gameObject, item.m_name);
        {
            SummonModel tempModel = new SummonModel();
            tempModel.m_model = tempObj.gameObject;
            tempModel.m_Material = tempObj.GetComponent<ObjectOption>().renderObject[0].renderer.material;
            // A model already stored for this pet is destroyed before the new one takes its place.
            if (m_SummonModel.ContainsKey(petId))
            {
                UnityEngine.Object.Destroy(m_SummonModel[petId].m_model);
            }
            m_SummonModel[petId] = tempModel;
            //根据玩家是否拥有本瑞兽，激活不同shader
            SetActiveShader(petId);

            // The load is done, so every button except this pet's becomes clickable again.
            foreach (SummonButton itemButton in m_SummonButton)
            {
                if (itemButton.m_ID != petId)
                {
                    itemButton.m_button.GetComponent<UIButton>().isEnabled = true;
                    itemButton.m_select.enabled = false;
                }
            }
        }
    }


    /// <summary>
    /// Click handler for owned cards: lays out the owned detail view, then shows the clicked pet.
    /// </summary>
    private void ShowSummon(GameObject go = null)
    {
        InitSummon(true);
        RefreshSummon(go);
    }

    /// <summary>
    /// Last selected pet ID; it outlives each call, so RefreshSummon(null) shows it again.
    /// </summary>
    private int targetId = 0;
    /// <summary>
    /// Looks up the pet of the clicked card button and shows it; if nothing matches, the earlier
    /// targetId is used, and 0 shows nothing.
    /// </summary>
    private void RefreshSummon(GameObject go)
    {
        foreach (SummonListInfo item in m_summonList)
        {
            if (item.m_button == go)
            {
                targetId = item.m_ID;
                break;
            }
        }

        if (targetId != 0)
        {
            RefreshShow(targetId);
        }
        m_UIInfo.m_Button_Close2.SetActive(beSummonInfoView);
    }
    /// <summary>
    /// Click handler for unowned cards: lays out the locked detail view, then shows the clicked
    /// pet.
    /// </summary>
    private void ShowLockSummon(GameObject go = null)
    {
        InitSummon(false);
        RefreshSummon(go);
    }
    /// <summary>
    /// Enters detail mode: hides the list widgets, shows the side panels, and sets the lock,
    /// description, level, level-up and attribute widgets from beActive.
    /// </summary>
    private void InitSummon(bool beActive)
    {
        beSummonInfoView = true;
        if (m_UIInfo.m_GameObject_TopTitle1.activeSelf)
        {
            m_UIInfo.m_GameObject_TopTitle1.SetActive(false);
        }
        if (m_UIInfo.m_Anchor_Center.activeSelf)
        {
            m_UIInfo.m_Anchor_Center.SetActive(false);
        }
        if (!m_UIInfo.m_Anchor_Left.activeSelf)
        {
            m_UIInfo.m_Anchor_Left.SetActive(true);
        }
        if (!m_UIInfo.m_Anchor_Right.activeSelf)
        {
            m_UIInfo.m_Anchor_Right.SetActive(true);
        }
        if (!m_UIInfo.m_Anchor_BottomLeft.activeSelf)
        {
            m_UIInfo.m_Anchor_BottomLeft.SetActive(true);
        }

        if (m_UIInfo.m_GameObject_SummonLock.activeSelf == beActive)
        {
            m_UIInfo.m_GameObject_SummonLock.SetActive(!beActive);
        }

        if (m_UIInfo.m_GameObject_SummonDec.activeSelf != beActive)
        {
            m_UIInfo.m_GameObject_SummonDec.SetActive(beActive);
        }
        if (m_UIInfo.m_Label_SummonLevel.gameObject.activeSelf != beActive)
        {
            m_UIInfo.m_Label_SummonLevel.gameObject.SetActive(beActive);
        }
        if (m_UIInfo.m_Label_SummonNoPet.gameObject.activeSelf == beActive)
        {
            m_UIInfo.m_Label_SummonNoPet.gameObject.SetActive(!beActive);
        }
        if (m_UIInfo.m_Button_SummonLevelup.activeSelf != beActive)
        {
            m_UIInfo.m_Button_SummonLevelup.SetActive(beActive);
        }
        if (m_UIInfo.m_GameObject_SummonAtt.activeSelf != beActive)
        {
            m_UIInfo.m_GameObject_SummonAtt.SetActive(beActive);
        }

        // Clears the card models so that CreateModel does not find this pet's card model under the
        // same key and reuse it in the detail view.
        DestorySummonModel();
    }

    /// <summary>
    /// Counts entries of 1 or more; {1, 0, 105, 0} gives 2, and null gives 0.
    /// </summary>
    private int calNeedHeroCount(int[] aryNeedHero)
    {
        if (aryNeedHero == null)
        {
            return 0;
        }
        int nCount = 0;
        foreach (int needHeroId in aryNeedHero)
        {
            if (needHeroId >= 1)
            {
                nCount++;
            }
        }
        return nCount;
    }

    /// <summary>
    /// Fills the detail view for summonID: hero slots, text, skill tip, model and effects; owned
    /// pets go on to ShowSummonInfo and others to ShowCallInfo.
    /// </summary>
    public void RefreshShow(int summonID)
    {
        // Reset before the hero loop, which recounts the owned required heroes.
        m_curHeroCount = 0;
        m_CurSummonInfo = LeadSummon.Instance().Pet(summonID);

        bool beActive = LeadSummon.Instance().GetPetActive(summonID);
        if (m_UIInfo.m_GameObject_summonskilltip.activeSelf)
        {
            m_UIInfo.m_GameObject_summonskilltip.SetActive(false);
        }
        // On a failed lookup m_CurSummonInfo already holds the error row and nothing else is
        // updated.
        if (m_CurSummonInfo.GetError())
        {
            ILog.WarnFormat("error---cannot find summonId{0}", summonID);
            return;
        }

        // Slot i uses _heroHeadPos[i] and m_aryHeroHeadLine[i], which hold six entries, so
        // m_NeedHero may have at most six entries.
        for (int i = 0; i < m_CurSummonInfo.m_NeedHero.Length; i++)
        {
            if (m_heroHead.Count <= i)
            {
                HeroHead headIconInfo = new HeroHead();
                // Slot 0 comes from the prefab pool and adopts the panel's quality widgets; the
                // other slots are copies of slot 0.
                if (i == 0)
                {
                    GameObject heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_UIInfo.m_GameObject_HeroSign);
                    if (heroHead == null)
                    {
                        ILog.WarnFormat("error,<UI_HeroHead2> asset lose");
                        return;
                    }
                    heroHead.AddComponent<UIherohead>();
                    headIconInfo.m_headIcon = heroHead;
                    headIconInfo.m_QuaLv = m_UIInfo.m_Label_HeroQualityValue;
                    headIconInfo.m_QuaLv2 = m_UIInfo.m_Label_HeroQualityValueNum;
                    headIconInfo.m_QuaObj = m_UIInfo.m_GameObject_HeroQualityValueMain;
                    // With the quality widgets as children of head 0, each copy carries its own
                    // set, found by name below.
                    headIconInfo.m_QuaObj.transform.parent = headIconInfo.m_headIcon.transform;
                    headIconInfo.m_QuaObj.transform.localPosition = Vector3.zero;

                    UI_HeroHead2UI headUI = heroHead.GetComponent<UI_HeroHead2UI>();

                    headUI.m_Label_lv.gameObject.SetActive(false);
                    headUI.m_Sprite_lvbg.gameObject.SetActive(false);
                    headUI.m_Sprite_HeroOc.enabled =false;
                    headUI.m_Sprite_StarLv.enabled = false;

                }
                else
                {
                    // The copy is made from head 0 as it is at this moment, including its current
                    // parent and scale.
                    headIconInfo.m_headIcon = (GameObject)UnityEngine.Object.Instantiate(m_heroHead[0].m_headIcon);
                    headIconInfo.m_headIcon.transform.parent = m_UIInfo.m_GameObject_HeroSign.transform;
                    headIconInfo.m_QuaObj = headIconInfo.m_headIcon.transform.FindChild("m_GameObject_HeroQualityValueMain").gameObject;
                    headIconInfo.m_QuaLv = headIconInfo.m_QuaObj.transform.FindChild("m_Label_HeroQualityValue").GetComponent<UILabel>();
                    headIconInfo.m_QuaLv2 = headIconInfo.m_QuaObj.transform.FindChild("m_Label_HeroQualityValueNum").GetComponent<UILabel>();
                }

                UIEventListener.Get(headIconInfo.m_headIcon).onClick = ClickHead;
                m_heroHead.Add(headIconInfo);
            }
            int heroid = m_CurSummonInfo.m_NeedHero[i];
            // IDs 1 and 2 both stand for the main hero.
            if (heroid == 1 || heroid == 2)
            {
                heroid = Data_HeroProperty.MainHeroID;
            }
            // Only heroes the player owns count toward m_curHeroCount.
            if (heroid > 0 && UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroid))
            {
                m_curHeroCount++;
            }

            GameObject tempGO = m_heroHead[i].m_headIcon;
            // Slots with no hero (ID 0 or less) hide their head, line and position.
            tempGO.SetActive(heroid > 0 );
            if (null != m_aryHeroHeadLine[i])
            {
                m_aryHeroHeadLine[i].SetActive(heroid > 0);
            }
            _heroHeadPos[i].gameObject.SetActive(heroid > 0);
            // A non-zero hero moves its head under slot i's position at 0.65 scale.
            if (heroid != 0)
            {
                tempGO.GetComponent<UIherohead>().SetHeroHead(heroid);
                tempGO.transform.parent = _heroHeadPos[i];
                tempGO.transform.localPosition = Vector3.zero;
                tempGO.transform.localScale = Vector3.one * 0.65f;

                CData_AttributeName_Element emtpyCsv = new CData_AttributeName_Element();
                CData_AttributeName_Element emtpyCsv2 = new CData_AttributeName_Element();
                string value = string.Empty;
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroid))
                {
                    // Quality is rounded down to a multiple of 10, so quality 47 gives 40 and
                    // reads the "HeroQualityScore40" name row.
                    int hero_Quality = UnitySystemConf.SystemData.m_heroInfos[heroid].m_heroQuality/10 * 10;
                    emtpyCsv = DataHelper.GetValue_ByIndex_AttributeName("HeroQualityScore" + hero_Quality);

                    emtpyCsv2 = DataHelper.GetValue_ByIndex_AttributeName("HeroQualityScoreNum" + hero_Quality);

                    CData_Hero_Element HeroCsv = CData_Hero.GetInstance().GetValue_ByID(heroid);
                    if (!HeroCsv.GetError())
                    {
                        // The "Num" row's text is used as a format string, filled with the hero's
                        // m_MaxQuality / 10.
                        value = string.Format(emtpyCsv2.m_Name, HeroCsv.m_MaxQuality/10);
                    }
                }

                m_heroHead[i].m_QuaLv.text = emtpyCsv.m_Name;
                m_heroHead[i].m_QuaLv2.text = value;
                // Quality labels are shown only when the pet is owned.
                if (m_heroHead[i].m_QuaObj.activeSelf != beActive)
                {
                    m_heroHead[i].m_QuaObj.SetActive(beActive);
                }
            }
        }

        // Slots beyond this pet's hero count are hidden, since slots are never removed.
        for (int i = m_CurSummonInfo.m_NeedHero.Length; i < m_heroHead.Count; i++)
        {
            if (m_heroHead[i].m_headIcon.activeSelf)
            {
                m_heroHead[i].m_headIcon.SetActive(false);
            }
        }

        m_UIInfo.m_Sprite_StarPic.spriteName = m_CurSummonInfo.m_BgPicture;
        string tempStr = string.Empty;
        if (beActive)
        {
            // Descriptions store line breaks as a literal "/n".
            tempStr = m_CurSummonInfo.m_Dis.Replace("/n","\n");
        }
        else
        {
            tempStr = m_CurSummonInfo.m_NoActiveDis.Replace("/n","\n");
        }
        m_UIInfo.m_Label_SummonInfo.text = tempStr;
        // These run after the hero loop, because ShowCallInfo reads m_curHeroCount.
        if (beActive)
        {
            ShowSummonInfo();
        }
        else
        {
            ShowCallInfo();
        }

        m_UIInfo.m_Label_SummonName.text = m_CurSummonInfo.m_Name;

        CData_Skill_Element tempSkillCSV =
            CData_Skill.GetInstance().GetValue_BySkillID(m_CurSummonInfo.m_AddPetSkill);
        m_UIInfo.m_Label_SummonSkillName.text = tempSkillCSV.m_SkillName;
        m_UIInfo.m_Label_SummonSkillIconName.text = tempSkillCSV.m_SkillName;
        m_UIInfo.m_Sprite_SummonSkillIcon.spriteName = tempSkillCSV.m_SkillIcon;
        // Unowned pets pass level 0 to the skill tip text.
        int petLv = 0;
        if (LeadSummon.Instance().m_SummonInfo.ContainsKey(m_CurSummonInfo.m_PetID))
        {
            CCSMsgResponsePetInfo.PetInfo info = LeadSummon.Instance().m_SummonInfo[m_CurSummonInfo.m_PetID];
            petLv = info.m_ucPetLevel;
        }
        m_UIInfo.m_Label_summonskilltipText.text = StaticMethod.ShowSkillAllTip(m_CurSummonInfo.m_AddPetSkill, petLv);
        // CreateSummonEffect keys the effect by the current pet at the moment the load finishes.
        ResourceManager.Instance.AddTaskLoad(m_CurSummonInfo.m_ModelEffect, CreateSummonEffect);
        CreateModel();
        // The background effect is loaded only while effectBg is still unset.
        if (!effectBg)
        {
            ResourceManager.Instance.AddTaskLoad(m_callEffect2, CreateCallEffect2);
        }
        CloseHelp(null);
    }
    /// <summary>
    /// Set when the skill icon is pressed and cleared on release or once the tip is shown.
    /// </summary>
    bool m_beShowTip = false;
    /// <summary>
    /// Hold time before the tip shows; at 0 it appears on the first Update after the press.
    /// </summary>
    float m_pressTime = 0f;
    float m_curPressTime = 0;
    /// <summary>
    /// Press starts the hold timer; release hides the tip and stops the timer.
    /// </summary>
    private void ShowSkillTip(GameObject go, bool bePress)
    {
        if (bePress)
        {
            m_curPressTime = 0;
            m_beShowTip = true; 
            return;
        }
        if (m_UIInfo.m_GameObject_summonskilltip.activeSelf)
        {
            m_UIInfo.m_GameObject_summonskilltip.SetActive(false);
        }
        m_beShowTip = false;
    }

    /// <summary>
    /// Runs from Update and adds frame time while the icon is held; once the hold reaches
    /// m_pressTime it shows the tip once and replays its scale tween from the start.
    /// </summary>
    private void RefreshShowTip()
    {
        if (m_beShowTip)
        {
            m_curPressTime += Time.deltaTime;
            if (m_curPressTime >= m_pressTime)
            {
                m_beShowTip = false;
                if (!m_UIInfo.m_GameObject_summonskilltip.activeSelf)
                {
                    m_UIInfo.m_GameObject_summonskilltip.SetActive(true);
                    TweenScale tween = m_UIInfo.m_GameObject_summonskilltip.GetComponent<TweenScale>();
                    tween.ResetToBeginning();
                    tween.PlayForward();
                }
            }
        }
    }

    /// <summary>
    /// Opens the clicked head's hero: owned heroes open the hero view, others open the item-source
    /// frame for the hero's first cost item.
    /// </summary>
    private void ClickHead(GameObject go)
    {
        int heroId = 0;
        for (int i = 0; i < m_heroHead.Count; i++)
        {
            if (m_heroHead[i].m_headIcon == go)
            {
                heroId = m_CurSummonInfo.m_NeedHero[i];
                if (heroId != 1 && heroId != 2)
                {
                    break;
                }
                // IDs 1 and 2 both open the main hero.
                heroId = Data_HeroProperty.MainHeroID;
                break;
            }
        }

        // With no head matched, heroId stays 0 and the lookup decides which branch runs.
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
        {
            OpenHeroInfo.Instance().OpenHeroView(heroId);
            UIHeroDetailInfo detailInfo = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
            detailInfo.OpenHeroEvolution(false);
        }
        else
        {
            //获取英雄途径
            CData_HeroAdd_Element heroAddEle = CData_HeroAdd.GetInstance().GetValue_ByID(heroId);
            if (heroAddEle.GetError())
            {
                return;
            }
            // A missing hero-acquisition row returns above without opening anything.
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, heroAddEle.m_CostItemID1);
        }
    }

    /// <summary>
    /// Shows the current pet's detail model: it queues a load if no model is stored for the pet, or
    /// otherwise reuses the stored one, and then moves every other pet's model and effect away.
    /// </summary>
    private void CreateModel()
    {
        int rotaModelId = m_CurSummonInfo.m_PetID;
        if (!m_SummonModel.ContainsKey(rotaModelId))
        {
            // The model comes from the pet's hero skill, as for the card models.
            CData_Skill_Element tempSkillCSV =
                CData_Skill.GetInstance().GetValue_BySkillID(m_CurSummonInfo.m_AddHeroSkill);
            if (tempSkillCSV.GetError())
            {
                ILog.Debug("error---cannot find skill id=" + m_CurSummonInfo.m_AddHeroSkill);
                return;
            }
            int petLv = 1;
            if (LeadSummon.Instance().m_SummonInfo.ContainsKey(rotaModelId))
            {
                CCSMsgResponsePetInfo.PetInfo petInfo =
                    LeadSummon.Instance().m_SummonInfo[m_CurSummonInfo.m_PetID];
                petLv = petInfo.m_ucPetLevel;
            }

            // Same level offset as the cards: m_SummonSkill 3001 at level 2 gives monster 3002,
            // and unowned pets use level 1.
            CData_Monster_Element tempMonderCSV =
                CData_Monster.GetInstance().GetValue_ByID(tempSkillCSV.m_SummonSkill - 1 + petLv);

            CData_MonsterModle_Element tempModel =
                    CData_MonsterModle.GetInstance().GetValue_ByModleID(tempMonderCSV.m_ModleID);
            if (tempMonderCSV.GetError() || tempModel.GetError())
            {
                ILog.WarnFormat("error---cannot find monster id={0}", tempSkillCSV.m_SummonSkill);
                return;
            }

            // The attack shown is the chosen monster row's m_Att.
            CData_AttributeName_Element tempCSV = DataHelper.GetValue_ByIndex_AttributeName("Att");
            m_UIInfo.m_Label_SAttName1.text = tempCSV.m_Name;
            m_UIInfo.m_Label_SAttNum1.text = tempMonderCSV.m_Att.ToString();

            // Buttons stay disabled until the loaded model lands in CreateSummonModel.
            foreach (SummonButton item in m_SummonButton)
            {
                item.m_button.GetComponent<UIButton>().isEnabled = false;
                item.m_select.enabled = true;
            }
            // rotaModelId is captured now, so the callback can tell whether the shown pet changed
            // while loading.
            ResourceManager.Instance.AddTaskLoad(tempModel.m_UnitName, (modelPrefab) =>
            {
                // A load for a pet that is no longer shown is dropped.
                if (rotaModelId == m_CurSummonInfo.m_PetID)
                    CreateSummonModel(modelPrefab);
            });
        }
        else
        {
            foreach (SummonButton item in m_SummonButton)
            {
                if (item.m_ID != rotaModelId)
                {
                    item.m_button.GetComponent<UIButton>().isEnabled = true;
                    item.m_select.enabled = false;
                }
                else
                {
                    item.m_button.GetComponent<UIButton>().isEnabled = false;
                    item.m_select.enabled = true;
                }
            }

            // Reusing a model expects an effect stored for the same pet, since the indexer throws
            // for a missing key.
            m_SummonEffect[rotaModelId].transform.localPosition = new Vector3(0, 0, 2000);
            GameObject go = m_SummonModel[rotaModelId].m_model;
            go.transform.localPosition = new Vector3(0, 0, 2000);
            go.transform.localRotation = Quaternion.Euler(new Vector3(0, m_CurSummonInfo.m_ModelAngle, 0));
            go.animation.Play("fight_idle");
            go.animation.wrapMode = WrapMode.Loop;
            

            SetActiveShader(rotaModelId);
        }
        // Other pets' models and effects are moved to world position 10000 on every axis instead
        // of being destroyed.
        foreach (KeyValuePair<int, SummonModel> keyValue in m_SummonModel)
        {
            if (keyValue.Key != rotaModelId)
            {
                keyValue.Value.m_model.transform.position = Vector3.one * 10000;
            }
        }
        foreach (KeyValuePair<int, GameObject> keyValue in m_SummonEffect)
        {
            if (keyValue.Key != rotaModelId)
            {
                keyValue.Value.transform.position = Vector3.one * 10000;
            }
        }
    }



    /// <summary>
    /// Load callback for the detail model: puts it at full configured scale under the detail anchor
    /// and records it under the current pet ID.
    /// </summary>
    private void CreateSummonModel(UnityEngine.Object modelPrefab)
    {
        if (!modelPrefab)
        {
            ILog.WarnFormat("CreateSummonModel call-back error");
            return;
        }
        GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(modelPrefab);

        tempObj.name = modelPrefab.name;
        foreach (Transform tempTransform in tempObj.GetComponentsInChildren<Transform>())
        {
            tempTransform.gameObject.layer = 11;
        }
        // No 0.82 factor here, unlike the card models.
        tempObj.transform.localScale = Vector3.one * m_CurSummonInfo.m_ModelScale;
        tempObj.transform.parent = m_UIInfo.m_GameObject_SummonModel.transform;
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localRotation = Quaternion.Euler(new Vector3(0, m_CurSummonInfo.m_ModelAngle, 0));
        tempObj.transform.animation.Play("fight_idle");
        tempObj.transform.animation.wrapMode = WrapMode.Loop;

        // Puts the model's render order before the pet name label.
        ChangeRenderQueue.SetGoBeforeTarget(tempObj.gameObject, m_UIInfo.m_Label_SummonName);
        {
            // CreateModel drops a load for a pet that is no longer shown, so this is the pet the
            // load was requested for.
            int tempint = m_CurSummonInfo.m_PetID;
            {
                SummonModel tempModel = new SummonModel();
                tempModel.m_model = tempObj.gameObject;
                tempModel.m_Material = tempObj.GetComponent<ObjectOption>().renderObject[0].renderer.material;
                // If the key already exists, the old model is destroyed and the new instance is
                // stored in its place.
                if (m_SummonModel.ContainsKey(tempint))
                {
                    UnityEngine.Object.Destroy(m_SummonModel[tempint].m_model);
                }
                m_SummonModel[tempint] = tempModel;

                SetActiveShader(tempint);

                foreach (SummonButton item in m_SummonButton)
                {
                    if (item.m_ID != tempint)
                    {
                        item.m_button.GetComponent<UIButton>().isEnabled = true;
                        item.m_select.enabled = false;
                    }
                }
            }
        }
    }

    //根据玩家是否拥有本瑞兽，激活不同shader
    private void SetActiveShader(int petId)
    {
        if (!m_SummonModel.ContainsKey(petId))
        {
            return;
        }
        bool hasPet = LeadSummon.Instance().GetPetActive(petId);
        SummonModel summonModel = m_SummonModel[petId];
        Material tempMaterial1;
        if (hasPet)
        {
            tempMaterial1 = summonModel.m_Material;
        }
        else
        {
            // A copy, so the material kept in m_Material stays unchanged for a later restore.
            tempMaterial1 = new Material(summonModel.m_Material);
            tempMaterial1.shader = Shader.Find("MatCap/Detail Outlined Alpha");
            // Alpha 195/255 is about 0.76, with the outline alpha set to 0.
            tempMaterial1.SetVector("_Color", new Color(0, 0, 0, 195.0f / 255.0f));
            Color tempColor1 = tempMaterial1.GetColor("_OutlineColor");
            tempColor1.a = 0.0f;
            tempMaterial1.SetVector("_OutlineColor", tempColor1);
        }
        summonModel.m_model.GetComponent<ObjectOption>().renderObject[0].renderer.material = tempMaterial1;
    }

    /// <summary>
    /// Load callback for the per-pet effect; an effect with the same name is kept, and one with
    /// another name is replaced.
    /// </summary>
    private void CreateSummonEffect(UnityEngine.Object effectPrefab)
    {
        if (!effectPrefab)
        {
            ILog.WarnFormat("CreateSummonModel call-back error");
            return;
        }

        // Keyed by the pet shown when the load finishes, not when it was requested.
        int tempint = m_CurSummonInfo.m_PetID;

        if (m_SummonEffect.ContainsKey(tempint))
        {
            if (m_SummonEffect[tempint].name == effectPrefab.name)
            {
                return;
            }

            UnityEngine.Object.Destroy(m_SummonEffect[tempint]);
            m_SummonEffect.Remove(tempint);
        }

        // Instantiated with a -15 degree tilt about X, then moved under the detail anchor at local
        // zero.
        GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(effectPrefab,
                                                     Vector3.zero, Quaternion.Euler(new Vector3(-15, 0, 0)));
        tempObj.name = effectPrefab.name;
        foreach (Transform tempTransform in tempObj.GetComponentsInChildren<Transform>())
        {
            tempTransform.gameObject.layer = 11;
        }
        tempObj.transform.parent = m_UIInfo.m_GameObject_SummonModel.transform;
        tempObj.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(tempObj, m_UIInfo.m_Label_SummonName);
        m_SummonEffect.Add(tempint, tempObj);
    }

    /// <summary>
    /// Fills the owned-pet panel: level, halo icon and name, the needed quality value for the next
    /// buff level, halo positions, buff level labels and attribute rows.
    /// </summary>
    private void ShowSummonInfo()
    {
        if (m_UIInfo.m_Label_SummonNoPet.gameObject.activeSelf)
        {
            m_UIInfo.m_Label_SummonNoPet.gameObject.SetActive(false);
        }
        m_UIInfo.m_GameObject_SummonLock.SetActive(false);
        m_UIInfo.m_GameObject_SummonDec.SetActive(true);

        // Owned only: the indexer throws for a pet not in LeadSummon's info.
        CCSMsgResponsePetInfo.PetInfo petInfo =
            LeadSummon.Instance().m_SummonInfo[m_CurSummonInfo.m_PetID];
        m_UIInfo.m_Label_SummonLevelNum.text = petInfo.m_ucPetLevel.ToString();

        m_UIInfo.m_Sprite_SummonBuffIcon.spriteName = m_CurSummonInfo.m_SkillIcon;

        m_UIInfo.m_Label_SummonBuffName.text = m_CurSummonInfo.m_HaloSkillName;

        // Reads the next buff-level row; at the last level it falls back to the current row, and
        // the "next" labels then repeat the current values.
        int curBuffLv = m_CurSummonInfo.m_AttLv + 1;
        int maxPetLv = StaticMethod.GetPetMaxLv(m_CurSummonInfo.m_PetID);
        CData_Pet_Element nextLvBuffInfo = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(m_CurSummonInfo.m_PetID, curBuffLv);
        if (nextLvBuffInfo.GetError())
        {
            curBuffLv--;
            nextLvBuffInfo = m_CurSummonInfo;
        }
        m_UIInfo.m_Label_BuffNextLvNeedValue.text = nextLvBuffInfo.m_HeroQualityValue.ToString();

        int curValue = 0;
        // Adds up quality / 10 for the owned heroes of the next-level row: owned heroes of quality
        // 45 and 32 give 4 + 3 = 7.
        for (int i = 0; i < nextLvBuffInfo.m_NeedHero.Length; i++)
        {
            int heroId = nextLvBuffInfo.m_NeedHero[i];
            if (heroId == 1 || heroId == 2)
            {
                heroId = Data_HeroProperty.MainHeroID;
            }
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                int quity = (int)UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality/10;
                curValue += quity;
            }
        }

        // Each halo sprite is dimmed to 40/255 first, then brought to full alpha when its position
        // 1, 2 or 3 is listed.
        const float MAX_ALPHA = 40.0f/255.0f;
        m_UIInfo.m_Sprite_Front.alpha = MAX_ALPHA; //小龙人体形状
        m_UIInfo.m_Sprite_Middle.alpha = MAX_ALPHA;//小龙人体形状
        m_UIInfo.m_Sprite_Behind.alpha = MAX_ALPHA;//小龙人体形状

        for (int i = 0; i < nextLvBuffInfo.m_HaloPosType.Length; i++)
        {
            switch (nextLvBuffInfo.m_HaloPosType[i])
            {
                case 1:
                m_UIInfo.m_Sprite_Front.alpha = 1;
                    break;
                case 2:
                m_UIInfo.m_Sprite_Middle.alpha = 1;
                    break;
                case 3:
                m_UIInfo.m_Sprite_Behind.alpha = 1;
                    break;

                default:break;
            }
        }

        string strAttLv;

        int MaxValue = maxPetLv;

        int tempNum = 0;

        // The total is shown no higher than the pet's max level: 12 with a max of 10 shows 10.
        if (curValue > MaxValue)
        {
            curValue = MaxValue;
        }

        m_UIInfo.m_Label_HeroTotalValue.text = "("+curValue+")";
        m_UIInfo.m_Label_SummonBuffLevelNum.text = curValue.ToString();
        m_UIInfo.m_Label_SummonBuffLevelNumMax.text ="/ " + maxPetLv;

        m_UIInfo.m_Label_UpBuffLevelNameNow.text = m_CurSummonInfo.m_HaloSkillName;
        m_UIInfo.m_Label_UpBuffLevelNameNext.text = m_CurSummonInfo.m_HaloSkillName;

        // Current and next buff levels are clamped to the max level the same way.
        tempNum = m_CurSummonInfo.m_AttLv;
        if (tempNum > MaxValue)
        {
            tempNum = MaxValue;
        }
        strAttLv = "(" + tempNum + "/" + maxPetLv + ")";
        m_UIInfo.m_Label_UpBuffLevelNumNow.text = strAttLv;

        tempNum = nextLvBuffInfo.m_AttLv;
        if (tempNum > MaxValue)
        {
            tempNum = MaxValue;
        }
        strAttLv = "(" + tempNum + "/" + maxPetLv + ")";
        m_UIInfo.m_Label_UpBuffLevelNumNext.text = strAttLv;

        // m_EnumAttr holds (attribute, value) pairs, so entry i is the attribute and i + 1 its
        // value; pairs with attribute 0 are skipped.
        for (int i = 0; i < nextLvBuffInfo.m_EnumAttr.Length; i += 2)
        {
            if (nextLvBuffInfo.m_EnumAttr[i] != 0)
            {
                int tempindex = i / 2;
                GameObject gameOBject;
                AddPro addPro;
                if (m_addPro.Count <= tempindex)
                {
                    if (tempindex == 0)
                    {
                        gameOBject = m_UIInfo.m_Att1;
                        addPro = gameOBject.AddComponent<AddPro>();
                        addPro.m_nextPro = m_UIInfo.m_Label_AttAddName1;
                        addPro.m_nextNum = m_UIInfo.m_Label_AttAddNum1;
                        addPro.m_pro = m_UIInfo.m_Label_AttName1;
                        addPro.m_proNum = m_UIInfo.m_Label_AttNum1;
                    }
                    else
                    {
                        gameOBject = NGUITools.AddChild(m_UIInfo.m_BuffAtt, m_UIInfo.m_Att1);
                    }

                    // Rows stack 28 units apart: row 2 sits at y = -56.
                    gameOBject.transform.localPosition = new Vector3(0, -28 * tempindex, 0);
                    addPro = gameOBject.GetComponent<AddPro>();
                    m_addPro.Add(addPro);
                }

                m_addPro[tempindex].gameObject.SetActive(true);
                // The enum name with its first three characters removed is the key into the
                // attribute-name table.
                string tempStr = ((CData_Hero_Element.emAttr)nextLvBuffInfo.m_EnumAttr[i]).ToString().Substring(3);

                CData_AttributeName_Element tempCSV = DataHelper.GetValue_ByIndex_AttributeName(tempStr);
                if (tempCSV.GetError())
                {
                    ILog.WarnFormat("CData_AttributeName csv cannot find {0}", tempStr);
                    // A missing name row stops the method here, leaving later rows and the
                    // level-up red point unchanged.
                    return;
                }
                m_addPro[tempindex].m_pro.text = tempCSV.m_Name;
                m_addPro[tempindex].m_nextPro.text = tempCSV.m_Name;

                // The current value is read at the same index in the current row, so both rows
                // have to list attributes in the same order.
                m_addPro[tempindex].m_proNum.text = "+" + m_CurSummonInfo.m_EnumAttr[i + 1];
                // Reference equality: true only when the fallback above reused the current row.
                if (nextLvBuffInfo == m_CurSummonInfo)
                {
                    m_addPro[tempindex].m_nextNum.text = "";
                }
                else
                {
                    m_addPro[tempindex].m_nextNum.text = "+" + nextLvBuffInfo.m_EnumAttr[i + 1];
                }
            }
        }

        RefreshRedSummonLvUp(m_CurSummonInfo.m_PetID);
    }

    /// <summary>
    /// Shows the level-up red point when StaticMethod.BeRedSummonByID says so.
    /// </summary>
    private void RefreshRedSummonLvUp(int petId)
    {
        bool canActive = StaticMethod.BeRedSummonByID(petId);
        if (m_UIInfo.m_Sprite_LevelUpPoint.enabled != canActive)
        {
            m_UIInfo.m_Sprite_LevelUpPoint.enabled = canActive;
        }
    }

    /// <summary>
    /// Fills the locked-pet panel: the owned hero count, the call button, the material rows and the
    /// can-call effect.
    /// </summary>
    private void ShowCallInfo()
    {
        if (!m_UIInfo.m_Label_SummonNoPet.gameObject.activeSelf)
        {
            m_UIInfo.m_Label_SummonNoPet.gameObject.SetActive(true);
        }
        m_UIInfo.m_GameObject_SummonLock.SetActive(true);
        m_UIInfo.m_GameObject_SummonDec.SetActive(false);

        m_UIInfo.m_Label_SummonBuffLevelNum.text = "0";
        // The count comes from RefreshShow's hero loop, which has to run first.
        m_UIInfo.m_Label_NeedHeroNum.text = m_curHeroCount.ToString();

        // The call button is enabled by hero count alone; materials affect only the row colours
        // and the can-call effect.
        bool enoughHero = (m_curHeroCount >= calNeedHeroCount(m_CurSummonInfo.m_NeedHero));
        m_UIInfo.m_Button_Summon.GetComponent<UIButton>().isEnabled = enoughHero;
        bool materialEnough = true;
        // m_Material holds (item ID, count) pairs; pair i/2 fills row i/2.
        for (int i = 0; i < m_CurSummonInfo.m_Material.Length; i += 2)
        {
            int tempindex = i / 2;
            if (m_material.Count <= tempindex)
            {
                GameObject needItem;
                MaterialInfo itemInfo;
                // The first row is the panel's template and gets its item icon and click handler
                // here; later rows are copies of it.
                if (i == 0)
                {
                    needItem = m_UIInfo.m_SummonNeedItem;
                    itemInfo = needItem.AddComponent<MaterialInfo>();
                    itemInfo.m_itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_Sprite_ItemIconPos.gameObject);
                    itemInfo.m_itemIcon.AddComponent<UIEquipPro>();
                    UIEventListener.Get(itemInfo.m_itemIcon).onClick = ClickItem;
                    itemInfo.m_ItemNum = m_UIInfo.m_Label_ItemNum;
                }
                else
                {
                    needItem = NGUITools.AddChild(m_UIInfo.m_GameObject_SummonNeedItem, m_UIInfo.m_SummonNeedItem);
                }
                itemInfo = needItem.GetComponent<MaterialInfo>();
                m_material.Add(itemInfo);
            }

            // Rows sit 75 units apart from x = 15: row 0 at 15, row 1 at 90.
            m_material[tempindex].transform.localPosition = new Vector3(15 + 75*tempindex, 0, 0);
            int itemID = m_CurSummonInfo.m_Material[i];
            // The icon is set again only when the item in this row changes.
            if (m_material[tempindex].m_Id != itemID)
            {
                m_material[tempindex].m_Id = itemID;
                m_material[tempindex].m_itemIcon.GetComponent<UIEquipPro>().SetItemPro(itemID);
            }
            int haveNum = StaticMethod.GetItemNumInBag(itemID);
            // Green when the bag holds enough, white otherwise; NGUI reads "[rrggbb]" as colour
            // and "[-]" as its end, for example "[85ff8b]5/3[-]".
            string color = "[ffffff]";
            if (haveNum >= m_CurSummonInfo.m_Material[i + 1])
            {
                color = "[85ff8b]";
            }
            else
            {
                materialEnough = false;
            }
            m_material[tempindex].m_ItemNum.text = color + haveNum + "/" + m_CurSummonInfo.m_Material[i + 1]+"[-]";
            if (!m_material[tempindex].gameObject.activeSelf)
            {
                m_material[tempindex].gameObject.SetActive(true);
            }
        }
        // Rows past this pet's pair count are hidden, since rows are never removed.
        for (int i = m_CurSummonInfo.m_Material.Length / 2; i < m_material.Count; i++)
        {
            if (m_material[i].gameObject.activeSelf)
            {
                m_material[i].gameObject.SetActive(false);
            }
        }

        if (enoughHero)
        {
            if (materialEnough)
            {
                // The effect is loaded on every refresh while the pet can be called. Each load
                // replaces the previous instance held in _canCallObj.
                ResourceManager.Instance.AddTaskLoad(_canCallEffect, CreateCanCallEffect);
            }
        }
        
    }

    /// <summary>
    /// Puts the can-call effect on the call button, destroying the previous one first, and orders
    /// it before the button label.
    /// </summary>
    private void CreateCanCallEffect(UnityEngine.Object effectPrefab)
    {
        if (!effectPrefab)
        {
            return;
        }

        if (_canCallObj)
        {
            UnityEngine.Object.Destroy(_canCallObj);
        }
        _canCallObj = (GameObject)UnityEngine.Object.Instantiate(effectPrefab);
        _canCallObj.transform.parent = m_UIInfo.m_Button_Summon.transform;
        _canCallObj.transform.localPosition = Vector3.zero;

        ChangeRenderQueue.SetGoBeforeTarget(_canCallObj, m_UIInfo.m_Label_Summon);
    }

    /// <summary>
    /// Opens the item-source frame for the clicked material row's item, or with 0 if no row
    /// matched.
    /// </summary>
    private void ClickItem(GameObject go)
    {
        int itemId = 0;
        foreach (var item in m_material)
        {
            if (item.m_itemIcon == go)
            {
                itemId = item.m_Id;
                break;
            }
        }
        Mgr.UI.Active(FrameID.FRAME_ITEMFROM, itemId);
    }

    /// <summary>
    /// Shows the pet of a clicked SummonButton; if none matched, nothing changes.
    /// </summary>
    private void ChangeSummonView(GameObject go)
    {
        int summonId = 0;
        foreach (SummonButton item in m_SummonButton)
        {
            if (item.m_button == go)
            {
                summonId = item.m_ID;
                break;
            }
        }
        if (summonId != 0)
        {
            RefreshShow(summonId);
        }
    }

    private GameObject _callSummonMusic;
    /// <summary>
    /// Asks the server to open the current pet, once the feature-open check passes.
    /// </summary>
    private void CallSummon(GameObject go)
    {
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_Summon, true))
        {
            return;
        }
        C2SMsgReqOpenPet cs = new C2SMsgReqOpenPet();
        // The pet ID is sent as a byte, so IDs must lie in 0–255.
        cs.m_ucPetID = (byte)m_CurSummonInfo.m_PetID;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_OPEN_PET, cs);
    }

    private GameObject _canCallObj;

    /// <summary>
    /// Plays the call effect, shows the obtained cue and the music, then reloads the detail view
    /// half a second later.
    /// </summary>
    public void CallSummonSucceed()
    {
        ResourceManager.Instance.AddTaskLoad(m_callEffect, CreateCallEffect);
        showPetGetCue(true);
        if (_callSummonMusic)
        {
            UnityEngine.Object.Destroy(_callSummonMusic);
        }
        _callSummonMusic = MusicPlayer.StartPlayMusic(_callSummon, false, 1.0f, true);
        // The coroutine runs on the current pet's model, which therefore has to be in
        // m_SummonModel.
        m_SummonModel[m_CurSummonInfo.m_PetID].m_model.GetComponent<ObjectOption>().StartCoroutine(EnumeratorRefreshView());
    }

    /// <summary>
    /// Shows or hides the obtained label; showing it replays each tweener under it from the start.
    /// </summary>
    private void showPetGetCue(bool show)
    {
        if (null == m_UIInfo || null == m_UIInfo.m_Label_SummonGetText)
        {
            return;
        }
        m_UIInfo.m_Label_SummonGetText.gameObject.SetActive(show);
        if (show)
        {
            GameObject getTextObj = m_UIInfo.m_Label_SummonGetText.gameObject;
            UITweener[] tweens = getTextObj.GetComponentsInChildren<UITweener>();
            foreach (UITweener tw in tweens)
            {
                tw.ResetToBeginning();
                tw.PlayForward();
            }
        }
    }


    /// <summary>
    /// Places one call effect under m_GameObject_SummonEffPos; the instance is not kept in any
    /// field.
    /// </summary>
    private void CreateCallEffect(UnityEngine.Object effectPrefab)
    {
        if (!effectPrefab)
        {
            return;
        }
        GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(effectPrefab);
        tempObj.transform.parent = m_UIInfo.m_GameObject_SummonEffPos.transform;
        tempObj.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(tempObj, m_UIInfo.m_Label_SummonName);
    }

    /// <summary>
    /// Creates the background effect and stores it in effectBg, which keeps RefreshShow from
    /// loading it again.
    /// </summary>
    private void CreateCallEffect2(UnityEngine.Object effectPrefab)
    {
        if (!effectPrefab)
        {
            return;
        }
        effectBg = (GameObject)UnityEngine.Object.Instantiate(effectPrefab);
        effectBg.transform.parent = m_UIInfo.m_Sprite_BGEffPos.transform;
        effectBg.transform.localPosition = Vector3.zero;
        effectBg.transform.localScale = Vector3.one;
        ChangeRenderQueue.SetGoBeforeTarget(effectBg, m_UIInfo.m_Sprite_BGEffPos);
    }

    /// <summary>
    /// After 0.5 s, lays out the owned view and refreshes the current pet; InitSummon destroys the
    /// model hosting this coroutine, but Unity destroys at the end of the frame, so RefreshShow
    /// still runs.
    /// </summary>
    IEnumerator EnumeratorRefreshView()
    {
        yield return new WaitForSeconds(0.5f);
        InitSummon(true);
        RefreshShow(m_CurSummonInfo.m_PetID);
    }
    /// <summary>
    /// Resetting the flag means the next open starts in list mode.
    /// </summary>
    public void CloseView(GameObject go)
    {
        beSummonInfoView = false;
        DeActive();
    }
    private void BacktoListView(GameObject go)
    {
        ShowSummonList();
    }

    /// <summary>
    /// Only horizontal drag counts; dragging d pixels right turns the model -d degrees about Y.
    /// </summary>
    private void RotateModel(GameObject go, Vector2 delta)
    {
        if (delta.x != 0 )
        {
            if (!m_SummonModel.ContainsKey(m_CurSummonInfo.m_PetID))
            {
                return;
            }

            GameObject petModel = m_SummonModel[m_CurSummonInfo.m_PetID].m_model;
            if (!petModel)
            {
                return;
            }
            petModel.transform.Rotate(0, -delta.x, 0);
        }
    }
    /// <summary>
    /// Plays one random clip from m_PlayAnim once, then queues the looping idle clip after it.
    /// </summary>
    private void ClickModel(GameObject go)
    {
        if (!m_SummonModel.ContainsKey(m_CurSummonInfo.m_PetID))
        {
            return;
        }
        GameObject petModel = m_SummonModel[m_CurSummonInfo.m_PetID].m_model;
        if (!petModel)
        {
            return;
        }
        // Random.Range with integer bounds leaves out the upper one, so index stays within the
        // array.
        int index = UnityEngine.Random.Range(0, m_CurSummonInfo.m_PlayAnim.Length);
        string screechName = m_CurSummonInfo.m_PlayAnim[index];
        var screechAnim = petModel.animation[screechName];
        if (screechAnim)
        {
            screechAnim.wrapMode = WrapMode.Once;
            petModel.animation.Play(screechName);
            string idleName = "fight_idle";
            AnimationState idleAnim = petModel.animation[idleName];
            if (idleAnim)
            {
                idleAnim.wrapMode = WrapMode.Loop;
                petModel.animation.PlayQueued(idleName);
            }
        }
    }
    /// <summary>
    /// Shows the buff attribute panel, only for an owned pet.
    /// </summary>
    private void ShowAtt(GameObject go)
    {
        if (!LeadSummon.Instance().GetPetActive(m_CurSummonInfo.m_PetID))
        {
            return;
        }
        if (!m_UIInfo.m_BuffAtt.activeSelf)
        {
            m_UIInfo.m_BuffAtt.SetActive(true);
        }
    }
    private void CloseAtt(GameObject go)
    {
        if (m_UIInfo.m_BuffAtt.activeSelf)
        {
            m_UIInfo.m_BuffAtt.SetActive(false);
        }
    }

    private void ShowHelp(GameObject go)
    {
        if (!m_UIInfo.m_GameObject_Help.activeSelf)
        {
            m_UIInfo.m_GameObject_Help.SetActive(true);
        }
    }

    private void CloseHelp(GameObject go)
    {
        if (m_UIInfo.m_GameObject_Help.activeSelf)
        {
            m_UIInfo.m_GameObject_Help.SetActive(false);
        }
    }

    /// <summary>
    /// Ticks the press timer of the skill tip each frame.
    /// </summary>
    public override void Update()
    {
        base.Update();
        RefreshShowTip();
    }

    /// <summary>
    /// Holds a model instance and the material it was loaded with, which SetActiveShader restores
    /// for owned pets.
    /// </summary>
    class SummonModel
    {
        public GameObject m_model;
        public Material m_Material;
    }
    /// <summary>
    /// One required-hero slot: its head object and the quality labels under it.
    /// </summary>
    class HeroHead
    {

        public GameObject m_headIcon;

        public UILabel m_QuaLv;
        public UILabel m_QuaLv2;
        public GameObject m_QuaObj;
    }

    public class SummonButton : MonoBehaviour
    {
        public int m_ID;
        public GameObject m_button;
        public UILabel m_name;
        public UISprite m_headIcon;
        public UISprite m_select;
    }
    
    /// <summary>
    /// m_Id remembers the item the icon shows, so the icon is only reset when the item changes.
    /// </summary>
    public class MaterialInfo : MonoBehaviour
    {
        public int m_Id;
        public GameObject m_itemIcon;
        public UILabel m_ItemNum;
    }

    /// <summary>
    /// One attribute row: the current name and value, and the next-level name and value.
    /// </summary>
    public class AddPro : MonoBehaviour
    {
        public UILabel m_pro;
        public UILabel m_proNum;

        public UILabel m_nextPro;
        public UILabel m_nextNum;
    }
    /// <summary>
    /// Card widgets; m_ID links the card to LeadSummon's pet info and to m_SummonModel keys.
    /// </summary>
    public class SummonListInfo : MonoBehaviour
    {
        public int m_ID;
        public GameObject m_button;
        public UILabel m_name;
        public UISprite m_headIcon;
        public UISprite m_select;
        public GameObject m_LockView;
        public GameObject m_ExpObj;
        public UISlider m_EXPbar;
        public UILabel m_curExp;
        public UILabel m_needExp;


        public GameObject m_buffObj;
        public UILabel m_summonLv;
        public UILabel m_skillLv;
        public GameObject m_modelPos;

        public UISprite m_RedPoint;
    }
}
