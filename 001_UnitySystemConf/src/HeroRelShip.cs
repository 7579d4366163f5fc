/*
 * Shows a hero's relationship bonds as a page inside the hero detail panel. Active stores the
 * relationship IDs, and ActiveComplete calls Creat. On the first call Creat places this frame in
 * the detail panel's current page slot and applies screen adaptation. It then calls Show, which
 * builds one row per relationship ID, with head icons for the member heroes and the master hero,
 * plus level, bonus and colour labels read from the data tables. The two dictionaries keyed by
 * head object let HeroHeadOnClick map a click back to a hero ID and ownership state. Close
 * destroys the rows and deactivates the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class HeroRelShip : UIBasePanel
{
    /// <summary>
    /// Latest constructed panel; both the constructor and Instance write it.
    /// </summary>
    public static HeroRelShip m_HeroRelShip;

    public GameObject mHeroRelShipUI;
    public UI_HeroRelShipUI m_HeroRelShipUIInfo;

    public GameObject mUI_HeroRelShipInfo;
    public UI_HeroRelShipInfoUI mUI_HeroRelShipInfoUI;

    /// <summary>
    /// Per head icon: whether the player owns that hero, read by HeroHeadOnClick to choose between
    /// opening the hero and showing an item source.
    /// </summary>
    public Dictionary<GameObject, bool> mIsHaveHerodic = new Dictionary<GameObject, bool>();
    /// <summary>
    /// Per head icon: the hero ID it shows, filled for member and master heads alike.
    /// </summary>
    public Dictionary<GameObject, int> mHeroIDdic = new Dictionary<GameObject, int>();

    /// <summary>
    /// Relationship IDs passed to Active; Creat only calls Show when element 0 is non-zero.
    /// </summary>
    int[] mIDArry;

    /// <summary>
    /// Holds the activation result of the last member processed in Show, so it reflects only the
    /// most recent row.
    /// </summary>
    public bool mboo_IsActivate;
    /// <summary>
    /// Row objects created by Show, destroyed by Close; head icons are parented under them and go
    /// with them.
    /// </summary>
    List<GameObject> mUI_HeroRelShipInfoList = new List<GameObject>();
    /// <summary>
    /// Relationship level at which only the max label is shown and no next-level bonus is looked
    /// up.
    /// </summary>
    private int nMaxLv = 6;

    public HeroRelShip(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        m_HeroRelShip = this;
    }
    public override void Active(object arg)
    {
        // The argument must be an int[], otherwise the cast throws; it is stored before
        // base.Active so the array is ready when Creat reads it.
        mIDArry = (int[])arg;
        base.Active(arg);
    }


    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
    }
    public override void DeInitView()
    {
        base.DeInitView();
    }

    /// <summary>
    /// Lazily creates the panel with its fixed frame ID and prefab; later calls return the stored
    /// instance.
    /// </summary>
    public static HeroRelShip Instance()
    {
        if (m_HeroRelShip == null)
        {
            m_HeroRelShip = new HeroRelShip(FrameID.FRAME_HERORELSHIP, Enum_PrefabName.UI_HeroRelShip);
        }

        return m_HeroRelShip;
    }

    private bool bInitScreenAdapt = false;
    private Vector3 m_UI_posVec3;
    private Vector3 m_Label_TitleVec3;
    /// <summary>
    /// Moves the content block and title to follow the screen adapt deltas, but only in full-screen
    /// layout or when camera-FOV adaptation is off.
    /// </summary>
    public override void SetScreenAdapt()
    {
        // Before Creat binds the UI component there is nothing to move.
        if (m_HeroRelShipUIInfo == null)
            return;

        ScreenAdapt rootAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!rootAdapt.m_bUseFullScreen && rootAdapt.m_bUseCameraFov) return;

        //初始化全屏适配布局坐标
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_UI_posVec3 = m_HeroRelShipUIInfo.m_UI_pos.transform.localPosition;//相对右下角的偏移坐标
            m_Label_TitleVec3 = m_HeroRelShipUIInfo.m_Label_Title.transform.localPosition;//相对上方的偏移坐标
        }

        // The content is kept at a fixed offset from the right edge by subtracting DeltaX; the
        // title is raised by DeltaY below.
        m_HeroRelShipUIInfo.m_UI_pos.transform.localPosition = new Vector3(m_UI_posVec3.x - rootAdapt.m_fAdaptDeltaX, m_UI_posVec3.y, m_UI_posVec3.z);
        m_HeroRelShipUIInfo.m_Label_Title.transform.localPosition = new Vector3(m_Label_TitleVec3.x, m_Label_TitleVec3.y + rootAdapt.m_fAdaptDeltaY, m_Label_TitleVec3.z);
    }

    /// <summary>
    /// The first call adopts FrameObj as this panel's root. Later calls skip straight to Show with
    /// the stored IDs.
    /// </summary>
    public void Creat()
    {
        if (!mHeroRelShipUI)
        {
            mHeroRelShipUI = this.FrameObj;
            var pai = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
            // Registers this page in the detail panel's page array at its current index, so the
            // detail panel treats it as the visible info page.
            pai.m_infoPage[pai.m_curShowIndex] = mHeroRelShipUI;
            m_HeroRelShipUIInfo = mHeroRelShipUI.GetComponent<UI_HeroRelShipUI>();
            if ((bool)pai.m_curModel)
                pai.m_curModel.SetActive(true);
            // Parents the frame under the detail panel before layout is adapted.
            Mgr.UI.AddFrameChild(FrameID.FRAME_HERODETAILINFO, this.frameObj);
            SetScreenAdapt();
        }

        // A zero first ID means there is nothing to show, and no rows are built.
        if (mIDArry[0] != 0)
        {
            Show(mIDArry);
        }
    }

    /// <summary>
    /// id传进来是数组
    /// </summary>
    /// <param name="id"></param>
    public void Show(int[] id)
    {
        // Repeats the page registration, so calling Show directly still links this page to the
        // detail panel.
        var _frame = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        _frame.m_infoPage[_frame.m_curShowIndex] = mHeroRelShipUI;
        m_HeroRelShipUIInfo = mHeroRelShipUI.GetComponent<UI_HeroRelShipUI>();
        if ((bool)_frame.m_curModel)
            _frame.m_curModel.SetActive(true);
        else
        {
            // With no hero model present, the hero card panel is asked to create one rather than
            // leaving the model area empty.
            Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).CreateHeroModel();
        }
        mHeroRelShipUI.SetActive(true);

        int[] mIdArry;

        // Each relationship ID becomes one row; t positions the row vertically.
        for (int t = 0; t < id.Length; t++)
        {
            // 999 is above any quality colour, so the first minimum taken in the loop below
            // replaces it.
            int _quality = 999;
            List<int> _qualitylist = new List<int>();

            // Level 0 is read only to get the master and member list. An m_RelationID of 0 means
            // the table has no such relationship, and the row is skipped.
            CData_RelationShip_Element NewCData_RelationShip = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[t], 0);
            if (NewCData_RelationShip.m_RelationID != 0)
            {
                int MasterID = NewCData_RelationShip.m_RelationMaster;

                // Rows are built only when the player owns the master hero; otherwise this ID
                // produces nothing.
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(MasterID))
                {
                    // The master's quality colour seeds the list used to derive the relationship
                    // level.
                    _qualitylist.Add(StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[MasterID].m_heroQuality));
                    mIdArry = NewCData_RelationShip.m_RelationHero;

                    mUI_HeroRelShipInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroRelShipInfo, null);
                    mUI_HeroRelShipInfo.SetActive(true);
                    mUI_HeroRelShipInfoUI = mUI_HeroRelShipInfo.GetComponent<UI_HeroRelShipInfoUI>();
                    mUI_HeroRelShipInfo.transform.parent = m_HeroRelShipUIInfo.m_GameObject_ListPos.transform;
                    mUI_HeroRelShipInfo.transform.localScale = new Vector3(1f, 1f, 1f);
                    // Rows stack downward 240 units apart: t=0 at y=126, t=1 at -114, t=2 at -354.
                    mUI_HeroRelShipInfo.transform.localPosition = new Vector3(0, (float)(-240 * t + 126), 0);
                    mUI_HeroRelShipInfoList.Add(mUI_HeroRelShipInfo);


                    // Lowest frame colour among the shown heroes; it picks the row background in
                    // the switch below, and -1 means none yet.
                    int _qualityColor = -1;
                    // Counts how many members were processed while the relationship was active; 0
                    // shows the not-activated marker.
                    int _relShipLvl = 0;
                    for (int i = 0; i < mIdArry.Length; i++)
                    {
                        GameObject mHeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
                        mHeroHead.SetActive(true);

                        mHeroIDdic.Add(mHeroHead, mIdArry[i]);

                        // With two or more members they fill slots 1, 2, …; a lone member goes to
                        // slot 2. The master always takes slot 3.
                        if (mIdArry.Length > 1)
                        {
                            mHeroHead.transform.parent = mUI_HeroRelShipInfo.transform.FindChild("m_uipos").FindChild("GameObject_HeroHeadPos" + (i + 1)).transform;
                        }
                        else
                        {
                            mHeroHead.transform.parent = mUI_HeroRelShipInfo.transform.FindChild("m_uipos").FindChild("GameObject_HeroHeadPos" + (i + 2)).transform;
                        }

                        mHeroHead.transform.localPosition = Vector3.zero;
                        mHeroHead.transform.localScale = new Vector3(1f, 1f, 1f);
                        mHeroHead.transform.FindChild("Label_lvtext").gameObject.SetActive(false);
                        mHeroHead.transform.FindChild("m_Sprite_lvbg").gameObject.SetActive(false);
                        UI_HeroHead2UI mUI_HeroIcon = mHeroHead.GetComponent<UI_HeroHead2UI>();
                        mUI_HeroIcon.m_heroskilltype.gameObject.SetActive(false);
                        mUI_HeroIcon.m_Label_lv.gameObject.SetActive(false);
                        mUI_HeroIcon.m_Sprite_StarLv.gameObject.SetActive(false);
                        mUI_HeroIcon.m_HP.gameObject.SetActive(false);
                        // The main-hero marker and the other level sprite are mutually exclusive,
                        // decided by comparing with Data_HeroProperty.MainHeroID.
                        mUI_HeroIcon.m_Sprite_LvMain.gameObject.SetActive(mIdArry[i] == Data_HeroProperty.MainHeroID);
                        mUI_HeroIcon.m_Sprite_LBuff.gameObject.SetActive(false);
                        mUI_HeroIcon.m_Sprite_LvS.gameObject.SetActive(!(mIdArry[i] == Data_HeroProperty.MainHeroID));

                        CData_HeroAdd_Element heroAddInfo = CData_HeroAdd.GetInstance().GetValue_ByID(mIdArry[i]);
                        // This label is shown only when the hero has no CData_HeroAdd entry, that
                        // is, when GetError is true.
                        mUI_HeroIcon.m_Label_Jingqingqidai.gameObject.SetActive(heroAddInfo.GetError());

                        // Ownership is membership in the player's hero table. It decides frame
                        // colour, dimming and click behaviour.
                        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(mIdArry[i]))
                        {
                            mIsHaveHerodic.Add(mHeroHead, true);

                            _qualitylist.Add(StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[mIdArry[i]].m_heroQuality));

                            int _hqualityColor = StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[mIdArry[i]].m_heroQuality);
                            mUI_HeroIcon.m_Sprite_quality.spriteName = "role_kuang_" + _hqualityColor;
                            // Keeps the smallest colour seen; the first owned hero replaces the -1
                            // start.
                            if (_qualityColor < 0 || _qualityColor > _hqualityColor)
                            {
                                _qualityColor = _hqualityColor;
                            }
                        }
                        else
                        {
                            mUI_HeroIcon.m_Sprite_quality.spriteName = "role_kuang_0";
                            // An unowned member forces the row colour to 0, and only a colour
                            // below 0 can replace it afterwards.
                            _qualityColor = 0;
                            // Alpha 100/255 (about 0.39) dims the head, frame and overlay of a
                            // hero the player lacks.
                            mUI_HeroIcon.m_Hero_HeadIcon.color = new Color(1, 1, 1, 100 / 255f);
                            mUI_HeroIcon.m_Sprite_quality.color = new Color(1, 1, 1, 100 / 255f);
                            mUI_HeroIcon.m_Sprite_HeroOc.color = new Color(1, 1, 1, 100 / 255f);
                            mIsHaveHerodic.Add(mHeroHead, false);
                        }

                        mUI_HeroIcon.m_Hero_HeadIcon.spriteName = CData_Hero.GetInstance().GetValue_ByID(mIdArry[i]).m_HeadPic;

                        //羁绊等级
                        if (DecideActivate(mIdArry))
                        {
                            _relShipLvl++;
                            mboo_IsActivate = true;

                            // The level shown is the lowest quality colour collected so far. With
                            // master colour 3 and an owned member at 2, _quality becomes 2.
                            for (int j = 0; j < _qualitylist.Count; j++)
                            {//是否有品阶更差的武将，如果有当做等级的显示品阶
                                if (_qualitylist[j] < _quality)
                                {
                                    _quality = _qualitylist[j];
                                }
                            }

                            string alerttips = string.Empty;
                            // Level-up prefix text; it stays empty if the table lacks the key.
                            CData_AttributeName_Element levelupAttr = DataHelper.GetValue_ByIndex_AttributeName("HeroRelshipLvlUpTip");
                            if (!levelupAttr.GetError())
                            {
                                alerttips = levelupAttr.m_Name;
                            }

                            string alertMaxLvTips = string.Empty;
                            CData_AttributeName_Element MaxLvAttr = DataHelper.GetValue_ByIndex_AttributeName("HeroRelshipLvlMax");
                            if (!MaxLvAttr.GetError())
                            {
                                alertMaxLvTips = MaxLvAttr.m_Name;
                            }

                            // Next quality key derived from the level: _quality 2 gives
                            // "HeroQuality30". If no such entry exists, the max-level tip is shown
                            // instead.
                            string strHeroQuality = "HeroQuality"+((_quality + 1) * 10);

                            CData_AttributeName_Element heroQualityAttr = DataHelper.GetValue_ByIndex_AttributeName(strHeroQuality);
                            if (!heroQualityAttr.GetError())
                            {
                                mUI_HeroRelShipInfoUI.m_Label_RelShipLvlUpTip.text = alerttips + heroQualityAttr.m_Name;
                            }
                            else
                            {
                                mUI_HeroRelShipInfoUI.m_Label_RelShipLvlUpTip.text = alertMaxLvTips;
                            }

                            // Both bonus labels are cleared first, so a missing table row leaves
                            // them blank instead of showing stale text.
                            mUI_HeroRelShipInfoUI.m_Label_RelShipCurPro.text = "";
                            mUI_HeroRelShipInfoUI.m_Label_RelShipNextPro.text = "";

                            string cuprovalue = string.Empty;
                            // The bonus row is looked up at level _quality. The attribute enum's
                            // name without its "EA_" prefix keys the display name, followed by "+"
                            // and the value.
                            CData_RelationShip_Element curRelationship = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[t], _quality);
                            if (!curRelationship.GetError())
                            { 
                                string curattr = string.Empty;
                                string curtxt = ((CData_Hero_Element.emAttr)(curRelationship.m_attrtype1)).ToString().Replace("EA_", "");
                                CData_AttributeName_Element curAttr = DataHelper.GetValue_ByIndex_AttributeName(curtxt);
                                if (!curAttr.GetError())
                                {
                                    curattr = curAttr.m_Name;
                                }
                                cuprovalue = curattr + "+" + curRelationship.m_val1;
                            }

                            // At level 6 only the max label is shown, holding the current bonus.
                            // Below that, the arrow is shown with current and next bonuses.
                            mUI_HeroRelShipInfoUI.m_Label_RelShipMaxPro.gameObject.SetActive(nMaxLv == _quality);
                            mUI_HeroRelShipInfoUI.m_Sprite_RelShipArraw.gameObject.SetActive(!(nMaxLv == _quality));
                            if (nMaxLv == _quality)
                            {
                                mUI_HeroRelShipInfoUI.m_Label_RelShipMaxPro.text = cuprovalue;
                            }
                            else
                            { 
                                mUI_HeroRelShipInfoUI.m_Label_RelShipCurPro.text = cuprovalue;
                                // The next level is simply one above the current, for example 2
                                // gives 3.
                                int _nextRelID = _quality + 1;
                                CData_RelationShip_Element nexRelationship = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[t], _nextRelID);
                                if (!nexRelationship.GetError())
                                {
                                    string nextattr = string.Empty;
                                    string nexttxt = ((CData_Hero_Element.emAttr)(nexRelationship.m_attrtype1)).ToString().Replace("EA_", "");
                                    CData_AttributeName_Element NexAttr = DataHelper.GetValue_ByIndex_AttributeName(nexttxt);
                                    if (!NexAttr.GetError())
                                    {
                                        nextattr = NexAttr.m_Name;
                                    }
                                    mUI_HeroRelShipInfoUI.m_Label_RelShipNextPro.text = nextattr + "+" + nexRelationship.m_val1;
                                }
                            }
                        }
                        else
                        {
                            // An inactive relationship is level 0, and the level-1 bonus is shown
                            // as the reward for activating it.
                            _quality = 0;
                            mboo_IsActivate = false;
                            CData_RelationShip_Element relationship = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[t], 1);
                            if (!relationship.GetError())
                            { 
                                string attr = string.Empty;
                                string txt = ((CData_Hero_Element.emAttr)(relationship.m_attrtype1)).ToString().Replace("EA_", "");
                                CData_AttributeName_Element Attr = DataHelper.GetValue_ByIndex_AttributeName(txt);
                                if (!Attr.GetError())
                                {
                                    attr = Attr.m_Name;
                                }
                                mUI_HeroRelShipInfoUI.m_Label_ProUpValue.text = attr + "+" + relationship.m_val1;
                            }
                        }

                        // Every member head is clickable, owned or not; HeroHeadOnClick uses the
                        // dictionaries to decide what happens.
                        UIEventListener.Get(mHeroHead).onClick = HeroHeadOnClick; //点击武将头像更换武将

                        // Locked and unlocked markers are set as a complementary pair from the
                        // same ownership test.
                        mUI_HeroRelShipInfoUI.m_RelShipLocked.SetActive(!(DecideActivate(mIdArry)));
                        mUI_HeroRelShipInfoUI.m_RelShipUnlocked.SetActive(DecideActivate(mIdArry));

                    }

                    // The master head is built after the members, always in slot 3. It is recorded
                    // as owned because the row exists only when the master is owned.
                    GameObject mMasterHeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
                    mMasterHeroHead.SetActive(true);

                    mHeroIDdic.Add(mMasterHeroHead, MasterID);

                    mMasterHeroHead.transform.parent = mUI_HeroRelShipInfo.transform.FindChild("m_uipos").FindChild("GameObject_HeroHeadPos3").transform;

                    mMasterHeroHead.transform.localPosition = Vector3.zero;
                    mMasterHeroHead.transform.localScale = new Vector3(1f, 1f, 1f);
                    mMasterHeroHead.transform.FindChild("Label_lvtext").gameObject.SetActive(false);
                    mMasterHeroHead.transform.FindChild("m_Sprite_lvbg").gameObject.SetActive(false);
                    UI_HeroHead2UI MasterheroIcon = mMasterHeroHead.GetComponent<UI_HeroHead2UI>();
                    MasterheroIcon.m_heroskilltype.gameObject.SetActive(false);
                    MasterheroIcon.m_Label_lv.gameObject.SetActive(false);
                    MasterheroIcon.m_Sprite_StarLv.gameObject.SetActive(false);
                    MasterheroIcon.m_HP.gameObject.SetActive(false);
                    MasterheroIcon.m_Label_Jingqingqidai.gameObject.SetActive(false);
                    MasterheroIcon.m_Sprite_LvMain.gameObject.SetActive(MasterID == Data_HeroProperty.MainHeroID);
                    MasterheroIcon.m_Sprite_LBuff.gameObject.SetActive(false);
                    MasterheroIcon.m_Sprite_LvS.gameObject.SetActive(!(MasterID == Data_HeroProperty.MainHeroID));

                    // Indexing m_heroInfos directly is valid here, since the ContainsKey check
                    // above guarded entry to this block.
                    int _hqualityColorM = StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[MasterID].m_heroQuality);
                    MasterheroIcon.m_Sprite_quality.spriteName = "role_kuang_" + _hqualityColorM;
                    if (_qualityColor < 0 || _qualityColor > _hqualityColorM)
                    {
                        _qualityColor = _hqualityColorM;
                    }

                    MasterheroIcon.m_Hero_HeadIcon.spriteName = CData_Hero.GetInstance().GetValue_ByID(MasterID).m_HeadPic;

                    mIsHaveHerodic.Add(mMasterHeroHead, true);
                    UIEventListener.Get(mMasterHeroHead).onClick = HeroHeadOnClick;     //点击武将头像更换武将

                    // Colours 0–6 each select the matching background sprite and a title tint,
                    // with 5 and 6 sharing the same red. Any other value leaves a grey level-0
                    // background.
                    switch (_qualityColor)
                    {
                        case 0:
                            mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 0;
                            mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(1F, 1F, 1F, 255F / 255F);

                            break;
                        case 1:
                            mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 1;
                            mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(148F / 255F, 115F / 255F, 92F / 255F, 255F / 255F);
                            break;
                        case 2:
                            mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 2;
                            mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(80F / 255F, 155F / 255F, 245F / 255F, 255F / 255F);
                            break;
                        case 3:
                            mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 3;
                            mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(240F / 255F, 85F / 255F, 245F / 255F, 255F / 255F);
                            break;
                        case 4:
                            mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 4;
                            mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(255F / 255F, 178F / 255F, 70F / 255F, 255F / 255F);
                            break;
                        case 5:
                            mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 5;
                            mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(250F / 255F, 84F / 255F, 94F / 255F, 255F / 255F);
                            break;
                        case 6:
                            mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 6;
                            mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.color = new Color(250F / 255F, 84F / 255F, 94F / 255F, 255F / 255F);
                            break;
                        default:
                            mUI_HeroRelShipInfoUI.m_Sprite_Bgm.color = Color.gray;
                            mUI_HeroRelShipInfoUI.m_Sprite_Bgm.spriteName = "role_kuang_" + 0;
                            break;
                    }

                    // No member was processed as active, so the not-activated marker is shown.
                    if (_relShipLvl < 1)
                    {
                        mUI_HeroRelShipInfoUI.m_Sprite_RelShipNotAct.gameObject.SetActive(true);
                    }
                    //  激活羁绊
                    Dictionary<string, int> dic = new Dictionary<string, int>();
                    int count = 0;
                    // Title and description come from the relationship row at the displayed level;
                    // a missing row leaves the labels unchanged.
                    CData_RelationShip_Element Relationship = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[t], _quality);
                    if (!Relationship.GetError())
                    {
                        mUI_HeroRelShipInfoUI.m_Label_RelShipTitle.text = Relationship.m_RelationName;
                    }
                    CData_AttributeName_Element mlabel = CData_AttributeName.GetInstance().GetValue_ByIndex("RelationshipLvText");
                    if (!mlabel.GetError())
                    {
                        // The format text comes from a table, and a template that doesn't fit the
                        // single argument throws. The exception is logged as a warning instead of
                        // stopping the row.
                        try
                        {
                            mUI_HeroRelShipInfoUI.m_Label_RelShipLvl.text = string.Format(mlabel.m_Name, _quality);
                        }
                        catch (Exception ex)
                        {
                            ILog.Warn(ex.Message);
                        }
                    }
                    else
                    {
                        // Without the template, the bare level number is shown.
                        mUI_HeroRelShipInfoUI.m_Label_RelShipLvl.text = _quality.ToString();
                    }
                    for (int l = 0; l < Relationship.m_EnumAttr.Length; l += 2)
                    {
                        if (Relationship.m_EnumAttr[l] != 0)
                        {
                            string txt = ((CData_Hero_Element.emAttr)(Relationship.m_EnumAttr[l])).ToString().Remove(0, 3);
                            dic.Add(DataHelper.GetValue_ByIndex_AttributeName(txt).m_Name, Relationship.m_EnumAttr[l + 1]);
                        }
                    }

                    foreach (int i in dic.Values)
                    {
                        if (i != 0)
                        {
                            count++;
                        }
                    }

                    string[] mAddArry = new string[dic.Count + count];
                    int ii = 0;
                    foreach (var i in dic.Keys)
                    {
                        mAddArry[ii] = i.ToString();
                        if (dic[i] != 0)
                        {
                            mAddArry[ii + 1] = dic[i].ToString();
                        }
                        else
                        {
                            ii--;
                        }
                        ii += 2;
                    }

                    CData_RelationShip_Element cInfo = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(id[t], _quality);

                    if (!cInfo.GetError())
                    {
                        mUI_HeroRelShipInfoUI.m_Label_Describe.text = cInfo.m_RelationInfo;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true only if every ID is in the player's hero table; an empty array returns true.
    /// </summary>
    public bool DecideActivate(int[] idarr)
    {
        List<bool> haveList = new List<bool>();
        // The loop collects all results first, then the second loop returns false at the first
        // missing hero.
        for (int i = 0; i < idarr.Length; i++)
        {
            haveList.Add(UnitySystemConf.SystemData.m_heroInfos.ContainsKey(idarr[i]));
        }
        for (int i = 0; i < haveList.Count; i++)
        {
            if (!haveList[i])
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// go must be a head registered by Show, because both dictionaries are indexed without a
    /// presence check.
    /// </summary>
    public void HeroHeadOnClick(GameObject go)
    {
        if (mIsHaveHerodic[go])
        {
            // An owned hero opens that hero's view, and the detail panel's evolution view is
            // switched off.
            OpenHeroInfo.Instance().OpenHeroView(mHeroIDdic[go]);
            UIHeroDetailInfo.GetInstance().OpenHeroEvolution(false);
            Debug.Log("已激活！！！");
        }
        else
        {
            // For an unowned hero, the source of its CData_HeroAdd cost item is shown; nothing
            // happens if the hero has no entry.
            CData_HeroAdd_Element mTabHeroAdd = CData_HeroAdd.GetInstance().GetValue_ByID(mHeroIDdic[go]);
            if (!mTabHeroAdd.GetError())
            {
                Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO).ShowItemSourceByID(mTabHeroAdd.m_CostItemID1);
            }
        }
    }

    /// <summary>
    /// Destroying each row also removes the head icons parented under it. The list is cleared
    /// before the panel is deactivated.
    /// </summary>
    public void Close()
    {
        for (int i = 0; i < mUI_HeroRelShipInfoList.Count; i++)
        {
            UnityEngine.Object.Destroy(mUI_HeroRelShipInfoList[i]);
        }
        mUI_HeroRelShipInfoList.Clear();
        base.DeActive();
    }
}
