/*
 * Shows where an item can be obtained: a header with the item's name and icon, and a scrollable
 * list of rows built from the item's config. Dungeon sources come from m_From and activity or shop
 * sources from m_From2, and a single text row is shown when neither lists any. Active stores the
 * item id and ActiveComplete passes it to Creat, which fills the header through InitUIBg and the
 * rows through CreatFromInfo. Row objects in m_fromList are reused across calls, and m_passId maps
 * each row's Going button to its source id. Clicking that button runs OpenEctype or
 * GotoActiveOrShop, which navigate elsewhere and close this panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class UIItemFrom : UIBasePanel
{
    public GameObject m_uiView;
    public UI_ItemFromInfoUI m_BgUIInfo;
    public GameObject m_itemFromIcon;
    /// <summary>
    /// Pool of row objects, grown only when a call needs more rows than it holds; extra rows are
    /// hidden rather than destroyed, so row i is the same object between calls.
    /// </summary>
    private List<GameObject> m_fromList = new List<GameObject>();
    /// <summary>
    /// Maps each visible row's Going button to the dungeon or activity id it stands for; rebuilt on
    /// every CreatFromInfo call and read by the click handlers.
    /// </summary>
    private Dictionary<GameObject, int> m_passId = new Dictionary<GameObject, int>();
    /// <summary>
    /// Id of the most recently clicked source, set from m_passId just before navigating.
    /// </summary>
    public int m_PassID = 0;
    /// <summary>
    /// Item being shown; also read by IconPress for the tip and by the equip shop case of
    /// GotoActiveOrShop to find matching goods.
    /// </summary>
    private int _itemId = 0;
    TweenScale m_tweenScale;

    public UIItemFrom(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) 
    {

    }

    /// <summary>
    /// A null argument keeps the previous _itemId, so reopening without an argument shows the last
    /// item again; a non-null argument must be a boxed int or the cast throws.
    /// </summary>
    public override void Active(object arg)
    {
        if (arg!=null)
        {
            _itemId = (int)arg;
        }

        base.Active(arg);
    }

    /// <summary>
    /// Caches the panel's info component and scale tween from the frame object; m_BgUIInfo must be
    /// set before InitUIBg or CreatFromInfo run.
    /// </summary>
    protected override void InitView()
    {
        m_uiView = base.FrameObj;
        m_BgUIInfo = m_uiView.GetComponent<UI_ItemFromInfoUI>();
        m_tweenScale = frameObj.GetComponent<TweenScale>();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Creat(_itemId);
    }

    /// <summary>
    /// The header is filled before the rows, but the item id that IconPress reads is stored later
    /// by CreatFromInfo; this is harmless because the tip reads it only when pressed.
    /// </summary>
    public void Creat(int itemId)
    {
        InitUIBg(itemId);
        CreatFromInfo(itemId,m_BgUIInfo.m_panel_ItemFrom);
    }

    /// <summary>
    /// Resetting first makes each play start from the tween's beginning even if a previous play was
    /// cut short; does nothing when either the info component or the tween is missing.
    /// </summary>
    public void PlayAnim(bool forward)
    {
        if (!m_BgUIInfo)
            return;
        if (m_tweenScale == null)
            return;
        m_tweenScale.ResetToBeginning();
        if (forward)
            m_tweenScale.PlayForward();
        else
            m_tweenScale.PlayReverse();
    }

    void tweenScaleFinished()
    {

    }

    /// <summary>
    /// Handlers are assigned with = rather than +=, so calling this again for another item replaces
    /// them instead of stacking duplicates.
    /// </summary>
    public void InitUIBg(int itemId)
    {
        UIEventListener.Get(m_BgUIInfo.m_Button_FromBack).onClick = Back;

        CData_Item_Element itemInfo = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        // On a missing item the method returns before touching the label or icon, so they keep
        // whatever the previous item showed.
        if (itemInfo.GetError())
        {
            ILog.WarnFormat("donot have item,id={0}", itemId);
            return;
        }
        
        m_BgUIInfo.m_Label_ItemName.text = itemInfo.m_ItemName;
        
        // The icon is created and wired only once; later calls just refresh it through SetItemPro.
        if (m_itemFromIcon == null)
        {
            m_itemFromIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_BgUIInfo.m_View_ItemPicPos.gameObject);
            m_itemFromIcon.AddComponent<UIEquipPro>();
            m_itemFromIcon.SetActive(true);
            UIEventListener.Get(m_itemFromIcon).onPress = IconPress;
        }
        m_itemFromIcon.GetComponent<UIEquipPro>().SetItemPro(itemId);
    }

    /// <summary>
    /// Shows the item tip anchored at the pressed object while held and closes it on release.
    /// </summary>
    public void IconPress(GameObject go,bool bIsPress)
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
    /// The clicked object is ignored, so callers pass null to close the panel from code.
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
    /// Lays out rows in three passes: dungeon rows, then activity rows placed after them, then
    /// hiding of leftover pooled rows. A source list holding a single 0 means that source is empty.
    /// Each row sits 90 units below the previous one, so row 2 is at y = -180.
    /// </summary>
    public void CreatFromInfo(int itemId,GameObject parent)
    {
        CData_Item_Element itemInfo = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        if (itemInfo.GetError())
            return;

        _itemId = itemId;

        int ectypeCount = 0;
        int[] ectypeIds = itemInfo.m_From;
        int[] idArray = itemInfo.m_From2;
        // Cleared first so ids from the previous item cannot be reached by reused buttons.
        m_passId.Clear();
        // Only when both lists are empty does the first row show the free text description; if
        // only the dungeon list is empty, nothing happens here and activity rows start at row 0
        // because ectypeCount stays 0.
        if (ectypeIds.Length == 1 && ectypeIds[0] == 0)
        {
            if (idArray.Length == 1 && idArray[0] == 0)
            {
                if (m_fromList.Count == 0)
                {
                    GameObject fromObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemFromList, parent);
                    fromObj.SetActive(true);
                    m_fromList.Add(fromObj);
                }
                m_fromList[0].SetActive(true);
                m_fromList[0].transform.parent = parent.transform;
                m_fromList[0].transform.localPosition = Vector3.zero;
                
                UI_ItemFromListUI tmpUI = m_fromList[0].GetComponent<UI_ItemFromListUI>();
                tmpUI.m_Label_ItemFromString.gameObject.SetActive(true);
                // The config text stores line breaks as the two characters slash and n, turned
                // into real newlines here.
                tmpUI.m_Label_ItemFromString.text = itemInfo.m_FromDis.Replace("/n", "\n");
                tmpUI.m_uipos.SetActive(false);
                for (int i = 1; i < m_fromList.Count; i++)
                {
                    m_fromList[i].SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < ectypeIds.Length; ++i)
            {
                if (m_fromList.Count <= i)
                {
                    GameObject fromObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemFromList, parent);
                    fromObj.SetActive(true);
                    m_fromList.Add(fromObj);
                }
                
                m_fromList[i].transform.parent = parent.transform;
                UI_ItemFromListUI tmpUI = m_fromList[i].GetComponent<UI_ItemFromListUI>();
                m_fromList[i].transform.localPosition = new Vector3(0, i * -90, 0);
                
                tmpUI.m_Label_ItemFromString.gameObject.SetActive(false);
                CData_EctypeCfg_Element ectypeInfo = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(ectypeIds[i]);
                // A failed lookup returns from the whole method, so later rows, the hiding pass
                // and the scroll reset are skipped for this call.
                if (ectypeInfo.GetError())
                {
                    ILog.WarnFormat("EctypeID {0}, error", ectypeIds[i]);
                    return;
                }

                // Counts filled dungeon rows; since any failure returns, it equals
                // ectypeIds.Length whenever the activity loop runs, and activity rows are indexed
                // after it.
                ectypeCount++;
                m_passId.Add(tmpUI.m_Button_GoingBT, ectypeIds[i]);
                
                // The monster shown is taken from the last entry of the dungeon's monster config
                // list.
                int monsterCfgIndex = ectypeInfo.m_MonsterCfg[ectypeInfo.m_MonsterCfg.Length - 1];
                CData_EctypeMonster_Element monsterInfo = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monsterCfgIndex);
                int picId = 0;
                // Keeps the last non-zero attribute as the picture id, so {0, 5, 0, 7} gives 7 and
                // all zeros give 0.
                foreach (int attri in monsterInfo.m_EnumAttr)
                {
                    if (attri == 0)
                        continue;
                    picId = attri;
                }
                // The head is created once per row and named "MonsterIcon" so this lookup finds it
                // when the row is reused.
                Transform monsterIcon = tmpUI.m_View_MonsterPicPos.transform.FindChild("MonsterIcon");
                if (!monsterIcon)
                {
                    GameObject headObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, tmpUI.m_View_MonsterPicPos);
                    headObj.AddComponent<UIMonsterhead>();
                    headObj.SetActive(true);
                    headObj.name = "MonsterIcon";
                    monsterIcon = headObj.transform;
                }
                monsterIcon.gameObject.SetActive(true);
                monsterIcon.GetComponent<UIMonsterhead>().SetIcon(picId, false);
                
                // Activity sprites are hidden because a reused row may have been an activity row
                // last time.
                tmpUI.m_Sprite_ActivityPos1.gameObject.SetActive(false);
                tmpUI.m_Sprite_ActivityPos2.gameObject.SetActive(false);
                tmpUI.m_Sprite_ActivityPos3.gameObject.SetActive(false);
                CData_EctypeStoryCfg_Element storyCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ectypeInfo.m_EctypeID);
                int dungeonType = storyCfg.m_EctypeAbility;
                UIButton but = tmpUI.m_Button_GoingBT.GetComponent<UIButton>();
                // A dungeon is locked when the player's level is too low or it lies beyond
                // progress, comparing chapter*1000 + index - 1 with map*1000 + index. Example:
                // chapter 3, index 5 gives 3004; a player at map 3, index 4 also gives 3004, so it
                // is open, while index 6 gives 3005 and is locked.
                if (dungeonType == 1)//1-普通  2-精英
	            {
                    if ((ectypeInfo.m_EctypeLvLimit > UnitySystemConf.SystemData.m_ucLevel) ||
                        (storyCfg.m_ChapterID*1000 + ectypeInfo.m_index - 1 >
                        UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex))
                    {
                        tmpUI.m_Label_Untapped.enabled = true;
                        tmpUI.m_Label_Going.enabled = false; 
                        but.isEnabled = false;
                    }
                    else
                    {
                        tmpUI.m_Label_Untapped.enabled = false;
                        tmpUI.m_Label_Going.enabled = true;
                        but.isEnabled = true;
                    }
	            }else{
                    // Any type other than 1 is treated as 2, checked against elite progress, and
                    // used to build the level label key.
                    dungeonType = 2;
                    if ((ectypeInfo.m_EctypeLvLimit > UnitySystemConf.SystemData.m_ucLevel) ||
                        (storyCfg.m_ChapterID*1000 + ectypeInfo.m_index - 1 >
                        UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex))
                    {
                        tmpUI.m_Label_Untapped.enabled = true;
                        tmpUI.m_Label_Going.enabled = false; 
                        but.isEnabled = false;
                    }
                    else
                    {
                        tmpUI.m_Label_Untapped.enabled = false;
                        tmpUI.m_Label_Going.enabled = true;
                        but.isEnabled = true;
                    }
                }
                // Looks up the label text by the key "fubenlevel1" or "fubenlevel2".
                tmpUI.m_Label_FubenLevel.text = DataHelper.GetValue_ByIndex_AttributeName("fubenlevel" + dungeonType).m_Name;
                CData_EctypeWorldCfg_Element worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(storyCfg.m_EctypeGID);
                tmpUI.m_Label_FubenTitle.text = worldCfg.m_EctypeGName + "-" + ectypeInfo.m_EctypName;
                tmpUI.m_uipos.SetActive(true);
                m_fromList[i].SetActive(true);
                // Going buttons on dungeon rows open the dungeon; activity rows below assign a
                // different handler to the same button field.
                UIEventListener.Get(tmpUI.m_Button_GoingBT).onClick = OpenEctype;
            }
        }
        
        // Runs when the activity list holds more than one entry or a single non-zero id.
        if (idArray.Length > 1 || idArray[0] != 0)
        {
            for (int i = 0; i < idArray.Length; ++i)
            {
                if (m_fromList.Count <= i + ectypeCount)
                {
                    GameObject fromObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemFromList,
                        parent);
                    fromObj.SetActive(true);
                    m_fromList.Add(fromObj);
                }
                m_fromList[i + ectypeCount].transform.parent = parent.transform;
                UI_ItemFromListUI tmpUI = m_fromList[i + ectypeCount].GetComponent<UI_ItemFromListUI>();
                m_fromList[i + ectypeCount].transform.localPosition = new Vector3(0, (i + ectypeCount)*-90, 0);
                tmpUI.m_Label_ItemFromString.gameObject.SetActive(false);
                
                // The three activity sprite slots, in order, so a 1-based atlas number from the
                // config picks one.
                List<UISprite> aList = new List<UISprite>();
                aList.Add(tmpUI.m_Sprite_ActivityPos1);
                aList.Add(tmpUI.m_Sprite_ActivityPos2);
                aList.Add(tmpUI.m_Sprite_ActivityPos3);

                CData_ActiveID_Element activeId = CData_ActiveID.GetInstance().GetValue_ByActiveID(idArray[i]);
                if (activeId.GetError())
                {
                    ILog.WarnFormat("ActiveID {0}, error", idArray[i]);
                    return;
                }

                m_passId.Add(tmpUI.m_Button_GoingBT, idArray[i]);
                
                // A reused row may still hold a monster head from a dungeon row, so it is hidden
                // if present.
                Transform monsterIcon = tmpUI.m_View_MonsterPicPos.transform.FindChild("MonsterIcon");
		        if (monsterIcon != null) 
					monsterIcon.gameObject.SetActive(false);
                
                // Example: m_Atlas 2 gives index 1, so only the second slot shows; 0 or anything
                // above 3 leaves all three hidden. Every slot gets the sprite name either way.
                int selectIndex = activeId.m_Atlas - 1;
                for (int k = 0; k < aList.Count; k++)
                {
                    aList[k].gameObject.SetActive(selectIndex == k);
                    aList[k].spriteName = activeId.m_picture;
                }
                tmpUI.m_Label_FubenTitle.text = activeId.m_ActiveName;
                tmpUI.m_Label_FubenLevel.gameObject.SetActive(false);
                UIButton but = tmpUI.m_Button_GoingBT.GetComponent<UIButton>();
                // Locks are checked in order: level first, then for id 108 whether the player has
                // union info, which is also what the 108 case of GotoActiveOrShop checks before
                // opening.
                if (activeId.m_Limitelevel > UnitySystemConf.SystemData.m_ucLevel)
                {
                    tmpUI.m_Label_Untapped.enabled = true;
                    tmpUI.m_Label_Going.enabled = false;
                    CData_AttributeName_Element attributeName = CData_AttributeName.GetInstance().GetValue_ByIndex("ActEnterOpenLevel");
                    if (!attributeName.GetError())
                    {
                        // The config text is a format string that receives the required level; if
                        // the key is missing, the label keeps its old text.
                        tmpUI.m_Label_Untapped.text = string.Format(attributeName.m_Name, activeId.m_Limitelevel);
                    }
                    but.isEnabled = false;
                }
                else if (idArray[i] == 108 && UnitySystemConf.SystemData.m_UnionInfo == null)
                {
                    tmpUI.m_Label_Untapped.enabled = true;
                    tmpUI.m_Label_Going.enabled = false;
                    CData_AttributeName_Element attributeName = CData_AttributeName.GetInstance().GetValue_ByIndex("LabelUntapped");
                    if (!attributeName.GetError())
                    {
                        tmpUI.m_Label_Untapped.text = attributeName.m_Name;
                    }
                    but.isEnabled = false;
                }
                else
                {
                    tmpUI.m_Label_Untapped.enabled = false;
                    tmpUI.m_Label_Going.enabled = true;
                    but.isEnabled = true;
                }
                
                tmpUI.m_uipos.SetActive(true);
                m_fromList[i + ectypeCount].SetActive(true);
                UIEventListener.Get(tmpUI.m_Button_GoingBT).onClick = GotoActiveOrShop;
            }
        }
        // Recounts each list with the same single-0 rule. Example: dungeons {0} and activities
        // {101, 102} give 0 + 2, so rows from index 2 on are hidden; with both empty the start is
        // 1, keeping the description row.
        int count1 = ectypeIds.Length == 1 && ectypeIds[0] == 0 ? 0 : ectypeIds.Length;
        int count2 = idArray.Length == 1 && idArray[0] == 0 ? 0 : idArray.Length;
        int unactiveIndex = count1 + count2 == 0 ? 1 : count1+count2;
        for (int i = unactiveIndex; i < m_fromList.Count; i++)
        {
            m_fromList[i].SetActive(false);
        }

        // The parent must carry a UIScrollView; resetting scrolls the rebuilt list back to its
        // start.
        parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// RecordData runs before any panel is closed, while the compound frame's active state can
    /// still be read.
    /// </summary>
    public void OpenEctype(GameObject go)
    {
        RecordData();
        m_PassID = m_passId[go];
        CData_EctypeStoryCfg_Element storyInfo = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_PassID);
        // If the chapter's world map data is not loaded yet, the source and pass id are stored on
        // the world map and the chapter is requested from the server; otherwise the dungeon view
        // opens at once.
        if(!Mgr.Prop.WorldMap.m_worldMapData.ContainsKey(storyInfo.m_ChapterID))
        {
            Mgr.Prop.WorldMap.BeEnterMap = MapSource.item;
            Mgr.Prop.WorldMap.SetPassID(m_PassID);
            Mgr.RPC.Remote.worldMap(storyInfo.m_ChapterID);
        }
        else
        {
            StaticMethod.OpenEctypeView(m_PassID);
            Mgr.UI.DeActive(FrameID.FRAME_ITEMFROM);
        }

        Mgr.UI.DeActive(FrameID.FRAME_ITEMINFO);
        Mgr.UI.DeActive(FrameID.FRAME_HEROLISTINT);//关闭英雄列表
        Back(null);
    }

    /// <summary>
    /// Notes the item compound frame in UISpecialLink.frameId only while that frame is open;
    /// otherwise the value is left unchanged.
    /// </summary>
    private void RecordData()
    {        
        bool actived = Mgr.UI.Actived(FrameID.FRAME_ITEMCOMPOUND);
        if (!actived)
            return;

        UISpecialLink.frameId = FrameID.FRAME_ITEMCOMPOUND;
    }

    /// <summary>
    /// Dispatches on the clicked source id; some cases open nothing when their own check fails, but
    /// this panel and the others below are closed in every case.
    /// </summary>
    public void GotoActiveOrShop(GameObject go)
    {
        Mgr.UI.DeActive(FrameID.FRAME_ITEMINFO);
        m_PassID = m_passId[go];

        switch(m_PassID)
            {
            case 1:
                Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null, true, eUIPrioType.Prio_Default);
                break;
            case 2:
                if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_SpringHunting, true))
                {
                    Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING, false, true, eUIPrioType.Prio_Default);
                }
                break;
            case 3:
                // Opens only once the war entry panel reports 1013 as finished.
                bool bOpen = Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).CheckFinished(1013);
                if (bOpen)
                {
                    Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN, null, true, eUIPrioType.Prio_Default);
                }
                break;
            case 4:
                Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, 1, true, eUIPrioType.Prio_Default);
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
            case 23:
                UI_CityMainLogic.Instance().ShowBar();
                break;
            case 20:
                    {
                        bool firstPayment = false;
                        // First payment means the current well id is 1; when the lookup fails it
                        // stays false, and during iOS review nothing opens in either branch.
                        CData_BusActWell_Element busActWell = (Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward)).GetCurBusActWell();
                        if (!busActWell.GetError())
                        {
                            firstPayment = busActWell.m_WellID == 1;
                        }
                        
                        if (!InitServerConfig.bIosReview)
                        {
                            if (firstPayment)
                            {
                                Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST, null, true, eUIPrioType.Prio_Default);
                            }
                            else 
                            {
                                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10098, null);
                            }
                        }
                    }
                break;
            case 21:
                {
                    if (!InitServerConfig.bIosReview)
                    {
                        // Accounts older than 30 days get a message instead of the seven-day
                        // panel, which is also skipped during iOS review.
                        if (UnitySystemConf.SystemData.m_iCreateDayNum > 30)
                        {
                            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12018, null);
                        }
                        else
                        {
                            Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT, null, true, eUIPrioType.Prio_Default);
                        }
                    }
                }
                
                break;
            case 22:
                Mgr.UI.Active(FrameID.FRAME_GOLDHAND, null, true, eUIPrioType.Prio_Default);
                break;

            case 24:

                //进入vip 专属包活动
                Mgr.UI.Active(FrameID.UI_RechargePack, null, true, eUIPrioType.Prio_Default);

                break;

            case 25:

                //进入 英雄专属包活动
                Mgr.UI.Active(FrameID.UI_RechargeHeroPack, null, true, eUIPrioType.Prio_Default);

                break;
            case 109:
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_EquipShop);
                // Opens the equip shop at the first goods entry in shop type 201 whose item
                // matches the shown item; with no match only the coin bar change happens.
                Dictionary<int, CData_ShopGoods_Element> shopInfo = CData_ShopGoods.GetInstance().GetValue_ByShopType(201);

                foreach (KeyValuePair<int, CData_ShopGoods_Element> kv in shopInfo)
                {
                    if(kv.Value.m_ItemID == _itemId)
                    {
                        Mgr.UI.Active(FrameID.FRAME_EQUIOSHOP, kv.Value.m_GoodsID, true, eUIPrioType.Prio_Default);
                        break;
                    }
                }
                break;//装备商店        
            case 108:
                {
                    if (UnitySystemConf.SystemData.m_UnionInfo != null)
                    {
                        //军团商店
                        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForOpenUnionShop();
                        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(8, true);
                    }
                }

                break;
            default:
                // Any other id is treated as an activity whose shop id leads to a shop brush
                // entry; its entrance sets the shop's source and the coin shown in the resource
                // bar, then the shop opens. A failed lookup opens nothing.
                CData_ActiveID_Element activeId = CData_ActiveID.GetInstance().GetValue_ByActiveID(m_PassID);
                if (!activeId.GetError())
                {
                    CData_ShopBrush_Element shopBrush = CData_ShopBrush.GetInstance().GetValue_ByShopType(activeId.m_ShopID);
                    if (!shopBrush.GetError())
                    {
                        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = (UIShop.ShopSource)(shopBrush.m_ShopEntrance);
                        switch (shopBrush.m_ShopEntrance)
                        {
                            case (int)UIShop.ShopSource.US_NORMAL:
                                {
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
                                }
                                break;
                            case (int)UIShop.ShopSource.US_BADGE:
                                {
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Badge);
                                }
                                break;
                            case (int)UIShop.ShopSource.US_HUNTER:
                                {
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_HunterShop);
                                }
                                break;
                            case (int)UIShop.ShopSource.US_JJC:
                                {
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
                                }
                                break;
                            case (int)UIShop.ShopSource.US_KING:
                                {
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_KingCoin);
                                }
                                break;
                            // Entrance value 2 shows the spring hunt coin.
                            case 2:
                                {
                                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_SpringHunt);
                                }
                                break;
                            default:
                                break;
                        }
                        Mgr.UI.Active(FrameID.FRAME_SHOP, activeId.m_ShopID, true, eUIPrioType.Prio_Default);
                    }
                }
                break;
        }
        // Closes this panel, the gun skill panel and, if open, the hero list; Back then
        // deactivates this panel again.
        Mgr.UI.DeActive(FrameID.FRAME_ITEMFROM);
        Mgr.UI.DeActive(FrameID.FRAME_GUNSKILLUP);

        if (Mgr.UI.GetPanel<CHerolistInt>(FrameID.FRAME_HEROLISTINT).actived)
            Mgr.UI.GetPanel<CHerolistInt>(FrameID.FRAME_HEROLISTINT).OnBtnClose(null);
        Back(null);
    }
}
