/*
 * Shows where an item can be obtained: the item's name and icon at the top, then a scrollable list
 * of rows built from the item's config. Stage rows come from m_From, activity or shop rows come
 * from m_From2, and a single text row is used when both hold only the single-0 marker. Active
 * stores the item id, and ActiveComplete then calls Creat, which fills the header (InitUIBg) and
 * builds the rows (CreatFromInfo). Row objects are pooled in m_fromList and reused on each build.
 * Each row's go button is mapped in m_passId to its stage or activity id, which OpenEctype and
 * GotoActiveOrShop read on click to navigate before closing this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class UIItemFrom: UIBasePanel
{
    public GameObject m_uiView;
    /// <summary>
    /// Widget holder taken from the frame object in InitView. Every build step reads its labels,
    /// buttons and the row parent from it.
    /// </summary>
    public UI_ItemFromInfoUI m_BgUIInfo;

    /// <summary>
    /// Item icon, created on the first InitUIBg and reused afterwards. Only SetItemPro is rerun on
    /// later calls.
    /// </summary>
    public GameObject m_itemFromIcon;

    /// <summary>
    /// Stage or activity id read from m_passId for the button last clicked.
    /// </summary>
    public int m_PassID;
    /// <summary>
    /// Item shown by the panel. Active sets it when the argument is non-null, and CreatFromInfo
    /// sets it too. IconPress uses it for the tooltip, and shop case 109 uses it to search goods.
    /// </summary>
    private int _itemId;

    private TweenScale m_tweenScale;

    /// <summary>
    /// Pooled row objects, where the list index is the row's position in the scroll list. The list
    /// only grows; unused rows are hidden, not removed.
    /// </summary>
    private List<GameObject> m_fromList = new List<GameObject>();
    /// <summary>
    /// Maps each row's go button to the id it leads to. It is cleared at the start of every build
    /// because reused rows keep the same button objects, and Dictionary.Add throws on a key it
    /// already holds.
    /// </summary>
    private Dictionary<GameObject, int> m_passId = new Dictionary<GameObject, int>();

    public UIItemFrom(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// The argument is unboxed with (int), so a non-int argument throws InvalidCastException. A
    /// null argument keeps the previous _itemId.
    /// </summary>
    public override void Active(object arg)
    {
        if (arg != null)
        {
            _itemId = (int)arg;
        }
        base.Active(arg);
    }

    protected override void InitView()
    {
        m_uiView = FrameObj;
        m_BgUIInfo = m_uiView.GetComponent<UI_ItemFromInfoUI>();
        m_tweenScale = frameObj.GetComponent<TweenScale>();
    }

    /// <summary>
    /// The content is built only after the base activation completes, using the _itemId stored by
    /// Active.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Creat(_itemId);
    }

    /// <summary>
    /// Fills the header first, then the rows. Both steps look up the same item, and each one
    /// returns quietly if the item is unknown.
    /// </summary>
    public void Creat(int itemId)
    {
        InitUIBg(itemId);
        CreatFromInfo(itemId, m_BgUIInfo.m_panel_ItemFrom);
    }

    /// <summary>
    /// Rewinds the tween and then plays it in the requested direction. It does nothing if the
    /// widget holder or the tween is missing.
    /// </summary>
    public void PlayAnim(bool forward)
    {
        if (!m_BgUIInfo)
        {
            return;
        }
        if (m_tweenScale == null)
        {
            return;
        }

        m_tweenScale.ResetToBeginning();
        if (forward)
        {
            m_tweenScale.PlayForward();
        }
        else
        {
            m_tweenScale.PlayReverse();
        }
    }

    private void tweenScaleFinished()
    {
    }

    /// <summary>
    /// If the item id is unknown, it logs a warning and returns, leaving the previous name and icon
    /// on screen.
    /// </summary>
    public void InitUIBg(int itemId)
    {
        // Assigning with = replaces any earlier handler, so repeated builds don't stack Back
        // calls.
        UIEventListener.Get(m_BgUIInfo.m_Button_FromBack).onClick = Back;
        CData_Item_Element itemEle = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        if (itemEle.GetError())
        {
            ILog.WarnFormat("donot have item,id={0}", itemId);
            return;
        }
        m_BgUIInfo.m_Label_ItemName.text = itemEle.m_ItemName;

        if (!m_itemFromIcon)
        {
            m_itemFromIcon =
                UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_BgUIInfo.m_View_ItemPicPos.gameObject);
            m_itemFromIcon.AddComponent<UIEquipPro>();
            m_itemFromIcon.SetActive(true);
            UIEventListener.Get(m_itemFromIcon).onPress = IconPress;
        }
        // Reruns on every build, so the reused icon shows the current item.
        m_itemFromIcon.GetComponent<UIEquipPro>().SetItemPro(itemId);
    }

    /// <summary>
    /// Pressing shows the tooltip for _itemId, anchored at the pressed object. Releasing closes it.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(_itemId, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// The argument is ignored. The navigation handlers call Back(null) to close the panel.
    /// </summary>
    public void Back(GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// A single 0 in m_From or m_From2 means that list is empty. If both hold only the marker, row
    /// 0 shows the m_FromDis text. If only m_From holds the marker, the stage branch is skipped and
    /// the rows start with the activity entries at index 0.
    /// </summary>
    public void CreatFromInfo(int itemId, GameObject parent)
    {
        CData_Item_Element itemEle = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        if (itemEle.GetError())
        {
            return;
        }
        _itemId = itemId;
        int stageRowCount = 0;
        int[] from = itemEle.m_From;
        int[] activeIds = itemEle.m_From2;
        m_passId.Clear();
        if (from.Length == 1 && from[0] == 0)
        {
            if (activeIds.Length == 1 && activeIds[0] == 0)
            {
                GameObject textRow;
                if (m_fromList.Count == 0)
                {
                    textRow = UIPrefabPool
                        .Instance().DisplayResObj(Enum_PrefabName.UI_ItemFromList, parent);
                    textRow.SetActive(true);
                    m_fromList.Add(textRow);
                }
                m_fromList[0].SetActive(true);
                // The pooled row is reparented and moved to the top, because it may have been
                // placed elsewhere by an earlier build.
                m_fromList[0].transform.parent = parent.transform;
                m_fromList[0].transform.localPosition = Vector3.zero;
                UI_ItemFromListUI textRowUI = m_fromList[0].GetComponent<UI_ItemFromListUI>();
                textRowUI.m_Label_ItemFromString.gameObject.SetActive(true);
                // The literal two-character sequence "/n" in the config text becomes a real
                // newline.
                textRowUI.m_Label_ItemFromString.text = itemEle.m_FromDis.Replace("/n", "\n");
                textRowUI.m_uipos.SetActive(false);
                // Hides every other pooled row, so only the text row remains.
                for (int i = 1; i < m_fromList.Count; i++)
                {
                    m_fromList[i].SetActive(false);
                }
            }
        }
        else
        {
            // Row index places each row 90 units below the previous one, so index 2 sits at y =
            // -180.
            for (int index = 0; index < from.Length; index++)
            {
                GameObject stageRow;
                // The index rises by one on each pass, so at most one new row is added per
                // iteration to keep list index and position equal.
                if (m_fromList.Count <= index)
                {
                    stageRow = UIPrefabPool
                        .Instance().DisplayResObj(Enum_PrefabName.UI_ItemFromList, parent);
                    stageRow.SetActive(true);
                    m_fromList.Add(stageRow);
                }
                m_fromList[index].transform.parent = parent.transform;
                UI_ItemFromListUI rowUI = m_fromList[index].GetComponent<UI_ItemFromListUI>();
                m_fromList[index].transform.localPosition = new Vector3(0f, index * -90, 0f);
                rowUI.m_Label_ItemFromString.gameObject.SetActive(false);
                CData_EctypeCfg_Element ele = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(from[index]);
                if (ele.GetError())
                {
                    ILog.WarnFormat("EctypeID {0}, error", from[index]);
                    // An unknown stage id ends the whole build here. No activity rows are made, no
                    // extra rows are hidden and the scroll view is not reset.
                    return;
                }
                // stageRowCount counts the stage rows built so far. The event rows start at this index,
                // directly below them.
                stageRowCount++;
                // Throws if the same button were added twice. The clear above, together with one
                // button per row, keeps the keys unique.
                m_passId.Add(rowUI.m_Button_GoingBT, from[index]);
                // The last monster config of the stage picks the group whose attributes choose the
                // head icon. An empty m_MonsterCfg would throw.
                int lastMonsterCfg = ele.m_MonsterCfg[ele.m_MonsterCfg.Length - 1];
                CData_EctypeMonster_Element monsterGroup =
                    CData_EctypeMonster.GetInstance().GetValue_ByIndex(lastMonsterCfg);
                int iconMonsterId = 0;
                // The last nonzero attribute wins. If all are 0, iconMonsterId stays 0.
                foreach (int enumAttr in monsterGroup.m_EnumAttr)
                {
                    if (enumAttr != 0)
                    {
                        iconMonsterId = enumAttr;
                    }
                }
                // The head is found by the child name "MonsterIcon". It is created once per row
                // and named so that later builds of the same pooled row reuse it.
                Transform monsterIcon = rowUI.m_View_MonsterPicPos.transform.FindChild("MonsterIcon");
                if (!monsterIcon)
                {
                    GameObject monsterIconObj =
                        UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, rowUI.m_View_MonsterPicPos);
                    monsterIconObj.AddComponent<UIMonsterhead>();
                    monsterIconObj.SetActive(true);
                    monsterIconObj.name = "MonsterIcon";
                    monsterIcon = monsterIconObj.transform;
                }
                monsterIcon.gameObject.SetActive(true);
                monsterIcon.GetComponent<UIMonsterhead>().SetIcon(iconMonsterId, false);
                rowUI.m_Sprite_ActivityPos1.gameObject.SetActive(false);
                rowUI.m_Sprite_ActivityPos2.gameObject.SetActive(false);
                rowUI.m_Sprite_ActivityPos3.gameObject.SetActive(false);
                CData_EctypeStoryCfg_Element element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ele.m_EctypeID);
                int ectypeAbility = element.m_EctypeAbility;
                UIButton goingButton = rowUI.m_Button_GoingBT.GetComponent<UIButton>();
                // An ability of 1 means a story stage, and progress is checked against the story
                // map. Any other value is treated as elite: ectypeAbility is forced to 2 and progress is
                // checked against the elite map.
                if (ectypeAbility == 1)
                {
                    // The row is locked when the player level is below the stage limit or the
                    // stage is past story progress. Positions are chapter*1000 + index, so chapter
                    // 3 index 5 gives 3005 - 1 = 3004. A player at map 3 index 4 (3004) can go,
                    // while index 3 (3003) is locked.
                    if (ele.m_EctypeLvLimit > UnitySystemConf.SystemData.m_ucLevel || (((
                        element.m_ChapterID * 0x3e8) + ele.m_index)
                        - 1) > (((UnitySystemConf
                        .SystemData
                        .m_ucNowOrdinaryMapID * 0x3e8) + UnitySystemConf
                        .SystemData
                        .m_ucNowOrdinaryEctypeIndex)))
                    {
                        rowUI.m_Label_Untapped.enabled = true;
                        rowUI.m_Label_Going.enabled = false;
                        goingButton.isEnabled = false;
                    }
                    else
                    {
                        rowUI.m_Label_Untapped.enabled = false;
                        rowUI.m_Label_Going.enabled = true;
                        goingButton.isEnabled = true;
                    }
                }
                else
                {
                    ectypeAbility = 2;
                    // Same lock test, but with elite progress in place of story progress.
                    if (ele.m_EctypeLvLimit > UnitySystemConf.SystemData.m_ucLevel || (((
                        element.m_ChapterID * 0x3e8) + ele.m_index)
                        - 1) > (((UnitySystemConf
                        .SystemData
                        .m_ucNowEliteMapID * 0x3e8) + UnitySystemConf
                        .SystemData
                        .m_ucNowEliteEctypeIndex)))
                    {
                        rowUI.m_Label_Untapped.enabled = true;
                        rowUI.m_Label_Going.enabled = false;
                        goingButton.isEnabled = false;
                    }
                    else
                    {
                        rowUI.m_Label_Untapped.enabled = false;
                        rowUI.m_Label_Going.enabled = true;
                        goingButton.isEnabled = true;
                    }
                }
                // The level label text comes from the key "fubenlevel1" or "fubenlevel2", chosen
                // by ectypeAbility.
                rowUI.m_Label_FubenLevel.text =
                    DataHelper.GetValue_ByIndex_AttributeName("fubenlevel" + ectypeAbility).m_Name;
                CData_EctypeWorldCfg_Element worldCfg =
                    CData_EctypeWorldCfg.GetInstance().GetValue_ByID(element.m_EctypeGID);
                // The title joins the world group name and the stage name with a hyphen.
                rowUI.m_Label_FubenTitle.text = worldCfg.m_EctypeGName + "-" + ele.m_EctypName;
                rowUI.m_uipos.SetActive(true);
                m_fromList[index].SetActive(true);
                UIEventListener.Get(rowUI.m_Button_GoingBT).onClick = OpenEctype;
            }
        }
        // An empty m_From2 would throw when activeIds[0] is read.
        if ((activeIds.Length > 1) || (activeIds[0] != 0))
        {
            for (int i = 0; i < activeIds.Length; i++)
            {
                GameObject eventRow;
                // Activity rows follow the stage rows. With 2 stage rows, activity i = 0 uses row
                // 2 at y = -180.
                if (m_fromList.Count <= (i + stageRowCount))
                {
                    eventRow = UIPrefabPool
                        .Instance().DisplayResObj(Enum_PrefabName.UI_ItemFromList, parent);
                    eventRow.SetActive(true);
                    m_fromList.Add(eventRow);
                }
                m_fromList[i + stageRowCount].transform.parent = parent.transform;
                // The same row object may have been a stage row in an earlier build, so the parts
                // used only by stage rows are hidden below.
                UI_ItemFromListUI uriffu = m_fromList[i + stageRowCount].GetComponent<UI_ItemFromListUI>();
                m_fromList[i + stageRowCount].transform.localPosition =
                    new Vector3(0f, (i + stageRowCount) * -90, 0f);
                uriffu.m_Label_ItemFromString.gameObject.SetActive(false);
                List<UISprite> activitySprites = new List<UISprite>();
                activitySprites.Add(uriffu.m_Sprite_ActivityPos1);
                activitySprites.Add(uriffu.m_Sprite_ActivityPos2);
                activitySprites.Add(uriffu.m_Sprite_ActivityPos3);
                CData_ActiveID_Element activeCfg = CData_ActiveID.GetInstance().GetValue_ByActiveID(activeIds[i]);
                if (activeCfg.GetError())
                {
                    ILog.WarnFormat("ActiveID {0}, error", activeIds[i]);
                    return;
                }
                // Throws on a duplicate key if the same button is added again; each activity gets
                // its own row, so each button is added once.
                m_passId.Add(uriffu.m_Button_GoingBT, activeIds[i]);
                Transform monsterIcon = uriffu.m_View_MonsterPicPos.transform.FindChild("MonsterIcon");
                // Hides a monster head left over from when this pooled row showed a stage.
                if (monsterIcon != null)
                {
                    monsterIcon.gameObject.SetActive(false);
                }
                // An m_Atlas value of 1 to 3 shows the matching sprite slot. Any other value hides
                // all three. Every slot still gets the picture name.
                int spriteSlot = activeCfg.m_Atlas - 1;
                for (int j = 0; j < activitySprites.Count; j++)
                {
                    activitySprites[j].gameObject.SetActive(spriteSlot == j);
                    activitySprites[j].spriteName = activeCfg.m_picture;
                }
                uriffu.m_Label_FubenTitle.text = activeCfg.m_ActiveName;
                uriffu.m_Label_FubenLevel.gameObject.SetActive(false);
                UIButton button = uriffu.m_Button_GoingBT.GetComponent<UIButton>();
                // A level lock shows the "ActEnterOpenLevel" format filled with the required
                // level. If that entry is missing, the label keeps its previous text.
                if (activeCfg.m_Limitelevel > UnitySystemConf.SystemData.m_ucLevel)
                {
                    uriffu.m_Label_Untapped.enabled = true;
                    uriffu.m_Label_Going.enabled = false;
                    CData_AttributeName_Element openLevelFormat = CData_AttributeName.GetInstance().GetValue_ByIndex("ActEnterOpenLevel");
                    if (!openLevelFormat.GetError())
                    {
                        uriffu.m_Label_Untapped.text = string.Format(openLevelFormat.m_Name, activeCfg.m_Limitelevel);
                    }
                    button.isEnabled = false;
                }
                else if ((activeIds[i] == 0x6c) && (UnitySystemConf.SystemData.m_UnionInfo == null))
                {
                    uriffu.m_Label_Untapped.enabled = true;
                    uriffu.m_Label_Going.enabled = false;
                    CData_AttributeName_Element untappedText =
                        CData_AttributeName.GetInstance().GetValue_ByIndex("LabelUntapped");
                    if (!untappedText.GetError())
                    {
                        uriffu.m_Label_Untapped.text = untappedText.m_Name;
                    }
                    button.isEnabled = false;
                }
                else
                {
                    uriffu.m_Label_Untapped.enabled = false;
                    uriffu.m_Label_Going.enabled = true;
                    button.isEnabled = true;
                }
                uriffu.m_uipos.SetActive(true);
                m_fromList[i + stageRowCount].SetActive(true);
                UIEventListener.Get(uriffu.m_Button_GoingBT).onClick = GotoActiveOrShop;
            }
        }
        // Recomputes how many rows are in use, with the single-0 marker counting as 0. At least
        // one row is kept, for the text-only case. For example, from = {5, 7} and activeIds = {0} keep
        // 2 rows and hide the rest.
        int stageRows = ((from.Length == 1) && (from[0] == 0)) ? 0 : from.Length;
        int eventRows = ((activeIds.Length == 1) && (activeIds[0] == 0)) ? 0 : activeIds.Length;
        int usedRows = (stageRows + eventRows) == 0 ? 1 : (stageRows + eventRows);
        for (int j = usedRows; j < m_fromList.Count; j++)
        {
            m_fromList[j].SetActive(false);
        }
        // Resets the scroll to its start after the rows change. The parent must carry a
        // UIScrollView.
        parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Saves the compound frame link first. If the stage's chapter is not yet in the world map
    /// data, it stores the pass id, marks the source as item and requests that chapter over RPC.
    /// Otherwise it opens the stage view at once. In both cases it then closes the item info and
    /// hero list frames and this panel.
    /// </summary>
    public void OpenEctype(GameObject go)
    {
        RecordData();
        // A button not registered during the last build throws KeyNotFoundException here.
        m_PassID = m_passId[go];
        CData_EctypeStoryCfg_Element element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_PassID);
        if (!Mgr.Prop.WorldMap.m_worldMapData.ContainsKey(element.m_ChapterID))
        {
            Mgr.Prop.WorldMap.BeEnterMap = MapSource.item;
            Mgr.Prop.WorldMap.SetPassID(m_PassID);
            Mgr.RPC.Remote.worldMap(element.m_ChapterID);
        }
        else
        {
            StaticMethod.OpenEctypeView(m_PassID);
            Mgr.UI.DeActive(FrameID.FRAME_ITEMFROM);
        }
        Mgr.UI.DeActive(FrameID.FRAME_ITEMINFO);
        Mgr.UI.DeActive(FrameID.FRAME_HEROLISTINT);
        this.Back(null);
    }

    /// <summary>
    /// Only when the item compound frame is open does it store that frame id in
    /// UISpecialLink.frameId. Otherwise the existing value stays.
    /// </summary>
    private void RecordData()
    {
        bool isActive = Mgr.UI.Actived(FrameID.FRAME_ITEMCOMPOUND);
        if (!isActive)
        {
            return;
        }
        UISpecialLink.frameId = FrameID.FRAME_ITEMCOMPOUND;
    }

    /// <summary>
    /// Closes item info, then routes on the clicked id. Some routes open a frame only when a check
    /// passes. Unlisted ids go to the shop tied to the activity's config. Whatever the route, it
    /// then closes this frame and the gun skill frame, closes the hero list if it is active, and
    /// calls Back.
    /// </summary>
    public void GotoActiveOrShop(GameObject go)
    {
        Mgr.UI.DeActive(FrameID.FRAME_ITEMINFO);
        m_PassID = m_passId[go];
        switch (m_PassID)
        {
            case 1:
                Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null);
                break;
            case 2:
                // Spring hunting opens only if its function-open check passes.
                if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_SpringHunting, true))
                {
                    Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING, false);
                }
                break;
            case 3:
                // Hard challenge opens only if the war entry reports 1013 as finished.
                if (Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).CheckFinished(1013))
                {
                    Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN);
                }
                break;
            case 4:
                Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, 1);
                break;
            case 6:
                CPVPEnter.Instance().GoToPVPEnter(CPVPEnter.ActivitiesType.AT_MoreHero);
                break;
            case 7:
                CPVPEnter.Instance().GoToPVPEnter(CPVPEnter.ActivitiesType.AT_Start);
                break;
            case 5:
                Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).OpenTerritory(null);
                break;
            case 0x17:
                UI_CityMainLogic.Instance().ShowBar();
                break;
            case 20:
                bool isFirst = false;
                // First-recharge is chosen when the current well id is 1. If the entry has an
                // error, isFirst stays false and the purchase message is shown instead.
                CData_BusActWell_Element curProVitalityData = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
                if (!curProVitalityData.GetError())
                {
                    isFirst = curProVitalityData.m_WellID == 1;
                }
                // With the iOS review flag set, nothing opens for this id.
                if (!InitServerConfig.bIosReview)
                {
                    if (isFirst)
                    {
                        Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST, null, true, eUIPrioType.Prio_Default);
                    }
                    else
                    {
                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10098, null);
                    }
                }
                break;
            case 0x15:
                if (!InitServerConfig.bIosReview)
                {
                    // Accounts older than 30 days get message 12018 instead of the seven-day
                    // frame.
                    if (UnitySystemConf.SystemData.m_iCreateDayNum > 30)
                    {
                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12018, null);
                    }
                    else
                    {
                        Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT, null, true, eUIPrioType.Prio_Default);
                    }
                }

                break;
            case 0x16:
                Mgr.UI.Active(FrameID.FRAME_GOLDHAND, null, true, eUIPrioType.Prio_Default);
                break;
            case 0x18:
                Mgr.UI.Active(FrameID.UI_RechargePack, null, true, eUIPrioType.Prio_Default);
                break;
            case 0x19:
                Mgr.UI.Active(FrameID.UI_RechargeHeroPack, null, true, eUIPrioType.Prio_Default);
                break;
            case 109:
                {
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_EquipShop);
                    // Searches shop type 0xc9 for goods of the current item and opens the equip
                    // shop at the first match. Without a match, only the resource bar has changed.
                    Dictionary<int, CData_ShopGoods_Element> equipShopGoods = CData_ShopGoods.GetInstance().GetValue_ByShopType(0xc9);
                    foreach (KeyValuePair<int, CData_ShopGoods_Element> pair in equipShopGoods)
                    {
                        if (pair.Value.m_ItemID == _itemId)
                        {
                            Mgr.UI.Active(FrameID.FRAME_EQUIOSHOP, pair.Value.m_GoodsID);
                            break;
                        }
                    }
                    break;
                }
            case 108:
                // Without union info, nothing opens for this id.
                if (UnitySystemConf.SystemData.m_UnionInfo != null)
                {
                    Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForOpenUnionShop();
                    Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(8, true);
                }
                break;
            default:
                {
                    // Unknown activity ids or shop types open nothing. Then only the closing steps
                    // below run.
                    CData_ActiveID_Element element = CData_ActiveID.GetInstance().GetValue_ByActiveID(m_PassID);
                    if (!element.GetError())
                    {
                        CData_ShopBrush_Element shopBrush = CData_ShopBrush.GetInstance().GetValue_ByShopType(element.m_ShopID);
                        if (!shopBrush.GetError())
                        {
                            Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = (UIShop.ShopSource)shopBrush.m_ShopEntrance;
                            // The shop entrance also picks the special coin on the resource bar.
                            // Values outside 0 to 5 leave the bar as it is.
                            switch (shopBrush.m_ShopEntrance)
                            {
                                // 没有特殊资源条。
                                case 0:
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
                                    break;

                                // 显示徽章。
                                case 3:
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Badge);
                                    break;

                                // 临时猎魔商人
                                case 4:
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_HunterShop);
                                    break;

                                // 竞技场
                                case 1:
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
                                    break;

                                // 王城战積分
                                case 5:
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_KingCoin);
                                    break;

                                //春猎
                                case 2:
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_SpringHunt);
                                    break;
                            }

                            Mgr.UI.Active(FrameID.FRAME_SHOP, element.m_ShopID);
                        }
                    }
                    break;
                }
        }

        // These closing steps run for every id, including the ones where no frame was opened.
        Mgr.UI.DeActive(FrameID.FRAME_ITEMFROM);
        Mgr.UI.DeActive(FrameID.FRAME_GUNSKILLUP);
        if (Mgr.UI.GetPanel<CHerolistInt>(FrameID.FRAME_HEROLISTINT).actived)
        {
            Mgr.UI.GetPanel<CHerolistInt>(FrameID.FRAME_HEROLISTINT).OnBtnClose(null);
        }
        this.Back(null);
    }
}
