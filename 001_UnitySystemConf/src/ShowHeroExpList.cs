/*
 * Lets the player feed experience items to heroes. It shows a two-column grid of hero heads for
 * every hero except the main hero, and a column of items with ids 1 to 5. A click on a head uses
 * one item at once and sends one use request. A held press keeps calling EatExp from Update and
 * sends the whole count on release. EatExp predicts the hero's new experience locally, capped by
 * the player-level limit and the hero's max-up level, and starts a HeroEatExpBar per hero, which
 * RefreshBar drives each frame. The static ID and Global_eatexpTypy are set in Active and decide
 * the first selection and where closing returns to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

internal class ShowHeroExpList : UIBasePanel
{
    /// <summary>
    /// Static, so it keeps the mode of the last Active call. Hero mode preselects the hero ID and
    /// the first item; Item mode preselects the item ID. On close, Item mode returns to the city
    /// money view and the other modes reopen the hero view.
    /// </summary>
    public static Enum_EatExpType Global_eatexpTypy;

    public UI_heroAddExpUI m_UIInfo;

    /// <summary>
    /// Static id given to Active: a hero id in Hero mode, an item id in Item mode.
    /// </summary>
    public static int ID;

    /// <summary>
    /// Currently selected item; 0 means none. Presses on a head are ignored while it is 0, and
    /// EatExp refuses any value of 0 or less.
    /// </summary>
    public int ItemID;

    public Dictionary<int, UI_heroAddExpHeadUI> dic_HeroID = new Dictionary<int, UI_heroAddExpHeadUI>();

    public Dictionary<int, GameObject> dic_ItemID = new Dictionary<int, GameObject>();

    /// <summary>
    /// One running bar animation per hero id. While a hero has an entry, RefreshHeroInfo leaves
    /// that head alone, and a new press keeps the predicted _heroExp instead of reloading it from
    /// SystemData.
    /// </summary>
    private Dictionary<int, HeroEatExpBar> barDic = new Dictionary<int, HeroEatExpBar>();

    public bool IsClick = true;

    private string _eatEXPEffectName = "common_ui_useEXP";

    public float fBarSpeed = 0.08f;

    /// <summary>
    /// With the defaults a hold first eats after 0.2 s (delay plus gap), then every 0.1 s, because
    /// OnPressEat resets pressTime to _delayTime after each eat.
    /// </summary>
    private float _gapTime = 0.1f;

    private float _delayTime = 0.1f;

    private float pressTime;

    private bool bPressed;

    /// <summary>
    /// Stays true until a hold has eaten or a drag happens. EatExpOnClick acts only while it is
    /// true, and a release sends a batch only when it is false.
    /// </summary>
    private bool beClick = true;

    /// <summary>
    /// Set by a drag to cancel the hold; the release then sends nothing.
    /// </summary>
    private bool beDrag;

    /// <summary>
    /// Set once a hold has started eating; from then on drags are ignored, so scrolling cannot
    /// cancel the batch.
    /// </summary>
    private bool beEating;

    /// <summary>
    /// Hero ids whose bars have finished. RefreshBar removes them from barDic after its update
    /// loop, not during it.
    /// </summary>
    private List<int> _endBar = new List<int>();

    private GameObject curHero;

    public int _heroId;

    /// <summary>
    /// Items used in the current press, counted locally. EatExp refuses once the bag count is no
    /// longer above this number.
    /// </summary>
    private int _itemNum;

    /// <summary>
    /// Predicted total experience of _heroId, including items eaten locally in this and earlier
    /// presses.
    /// </summary>
    private int _heroExp;

    /// <summary>
    /// Effect instances made by EatExp; Close destroys them.
    /// </summary>
    private List<GameObject> _effectObj = new List<GameObject>();

    /// <summary>
    /// Cache of max-up level and top-most flag per hero. InitHero and freshMaxUpLevel fill it, and
    /// EatExp reads it.
    /// </summary>
    private Dictionary<int, stTopLevelInfo> m_dicHeroMaxUpLevel = new Dictionary<int, stTopLevelInfo>();

    /// <summary>
    /// Count still to report to the server. SendEatExp sends at most 255 of it per call and
    /// subtracts what it sent.
    /// </summary>
    public int m_usedItemNum;

    public ShowHeroExpList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        HeroExpListData heroExpListData = (HeroExpListData)arg;
        // Both statics are set before base.Active, because ActiveComplete then calls
        // InitShowEatExplist, which reads them.
        ShowHeroExpList.ID = heroExpListData.mID;
        ShowHeroExpList.Global_eatexpTypy = heroExpListData.EatExpType;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // The lists are built only after base activation; InitView must already have set m_UIInfo,
        // since every builder uses it.
        this.InitShowEatExplist();
    }

    public override void DeInitView()
    {
        base.DeInitView();
    }

    public override Component GetGuideComponent(string id, string name)
    {
        // The guide id is read as a hero id; a non-numeric id makes int.Parse throw.
        int key = int.Parse(id);
        if (this.dic_HeroID.ContainsKey(key))
        {
            UI_heroAddExpHeadUI ui_heroAddExpHeadUI = this.dic_HeroID[key];
            return ui_heroAddExpHeadUI;
        }
        return base.GetGuideComponent(id, name);
    }

    protected override void InitView()
    {
        base.InitView();
        this.m_UIInfo = base.FrameObj.GetComponent<UI_heroAddExpUI>();
        UIEventListener uieventListener = UIEventListener.Get(this.m_UIInfo.m_CloseButton);
        uieventListener.onClick = new UIEventListener.VoidDelegate(this.ClosedView);
    }

    private void ClosedView(GameObject go)
    {
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
        this.CloseEatExpList();
    }

    public void CloseEatExpList()
    {
        if (ShowHeroExpList.Global_eatexpTypy == Enum_EatExpType.Item)
        {
            UI_CityMainLogic.Instance().ShowMoney();
        }
        else
        {
            OpenHeroInfo.Instance().OpenHeroView(ShowHeroExpList.ID);
        }
        this.Close();
    }

    public void Close()
    {
        // Running bars are dropped, and hero heads and effects are destroyed. Item icons in
        // dic_ItemID are kept, and the next InitItem reuses them.
        this.barDic.Clear();
        foreach (KeyValuePair<int, UI_heroAddExpHeadUI> keyValuePair in this.dic_HeroID)
        {
            UnityEngine.Object.Destroy(keyValuePair.Value.gameObject);
        }
        this.dic_HeroID.Clear();
        foreach (GameObject gameObject in this._effectObj)
        {
            UnityEngine.Object.Destroy(gameObject.gameObject);
        }
        this._effectObj.Clear();
        this.m_dicHeroMaxUpLevel.Clear();
        base.DeActive();
    }

    public void InitShowEatExplist()
    {
        // Both lists must exist first: SetPos and SetSelItem return early for ids that are not in
        // the dictionaries.
        this.InitHero();
        this.InitItem();
        if (ShowHeroExpList.Global_eatexpTypy == Enum_EatExpType.Hero)
        {
            this._heroId = ShowHeroExpList.ID;
            this.SetPos(ShowHeroExpList.ID);
            this.AutoSetSelItem();
        }
        else if (ShowHeroExpList.Global_eatexpTypy == Enum_EatExpType.Item)
        {
            this.SetSelItem(ShowHeroExpList.ID);
        }
    }

    public override void Update()
    {
        // Bars advance before OnPressEat, so a bar started by this frame's eat first updates on
        // the next frame.
        this.RefreshBar();
        this.OnPressEat();
        base.Update();
    }

    public void EndRefreshBar(int heroId)
    {
        // The id is only queued here; RefreshBar removes it from barDic after its update loop.
        this._endBar.Add(heroId);
    }

    public void InitHero()
    {
        ShowHeroExpList.stTopLevelInfo stTopLevelInfo = default(ShowHeroExpList.stTopLevelInfo);
        foreach (SystemData.HeroKeyInfo heroKeyInfo in SystemData.m_heroInfos.Values)
        {
            int heroID = heroKeyInfo.m_heroID;
            if (heroID != Data_HeroProperty.MainHeroID)
            {
                if (this.dic_HeroID.ContainsKey(heroID))
                {
                    UnityEngine.Object.Destroy(this.dic_HeroID[heroID]);
                    this.dic_HeroID.Remove(heroID);
                }
                // The same struct is reused on each pass, and bTopMost is filled by ref. Being a
                // value type, it is copied into the dictionary each time, so entries do not share
                // state.
                stTopLevelInfo.nLevel = StaticMethod.GetHeroMaxUpLevel(heroID, ref stTopLevelInfo.bTopMost);
                if (this.m_dicHeroMaxUpLevel.ContainsKey(heroID))
                {
                    this.m_dicHeroMaxUpLevel[heroID] = stTopLevelInfo;
                }
                else
                {
                    this.m_dicHeroMaxUpLevel.Add(heroID, stTopLevelInfo);
                }
                GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_heroAddExpHead, this.m_UIInfo.m_heroList);
                gameObject.name = heroID.ToString();
                UI_heroAddExpHeadUI component = gameObject.GetComponent<UI_heroAddExpHeadUI>();
                UIEventListener.Get(gameObject).onClick = null;
                UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.EatExpOnClick);
                UIEventListener.Get(gameObject).onPress = new UIEventListener.BoolDelegate(this.EatExpOnpress);
                UIEventListener.Get(gameObject).onDrag = new UIEventListener.VectorDelegate(this.EatExpOnDrag);
                this.dic_HeroID.Add(heroID, component);
                // Called after the Add, because RefreshHeroInfo returns early for heroes not yet
                // in dic_HeroID.
                this.RefreshHeroInfo(heroID);
            }
        }
        // Heads get their positions only here, in m_HeroListSort order, not in the order
        // SystemData gives them.
        this.ArrangeHero();
    }

    public void ArrangeHero()
    {
        // Counts only non-main heroes, so skipping the main hero leaves no gap in the grid.
        int slotIndex = -1;
        List<int> heroListSort = Data_HeroProperty.GetData().m_HeroListSort;
        for (int i = 0; i < heroListSort.Count; i++)
        {
            int sortedHeroId = heroListSort[i];
            if (sortedHeroId != Data_HeroProperty.MainHeroID)
            {
                slotIndex++;
                // Every id in m_HeroListSort other than the main hero must already have a head, or
                // the indexer throws.
                UI_heroAddExpHeadUI ui_heroAddExpHeadUI = this.dic_HeroID[sortedHeroId];
                // Two columns 310 apart from x = -115, and rows 135 apart. (slotIndex+2)/2 is
                // slotIndex/2+1, so the first row sits at y = 120. Example: slotIndex 3 gives x =
                // -115 + 310 = 195 and y = 255 - 2*135 = -15.
                ui_heroAddExpHeadUI.transform.localPosition = new Vector3((float)(-115 + (slotIndex + 2) % 2 * 310), (float)(255 - (slotIndex + 2) / 2 * 135), 0f);
            }
        }
    }

    public void InitItem()
    {
        for (int i = 1; i < 6; i++)
        {
            int itemId = i;
            int itemNumInBag = StaticMethod.GetItemNumInBag(itemId);
            GameObject gameObject = null;
            // Icons are created on the first opening only; later calls reuse the stored object and
            // refresh its data.
            if (!this.dic_ItemID.ContainsKey(itemId))
            {
                gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, this.m_UIInfo.m_ItemList);
                this.dic_ItemID.Add(itemId, gameObject);
                UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.ChoseItem);
                UIEventListener.Get(gameObject).onPress = new UIEventListener.BoolDelegate(this.IconPress);
            }
            else
            {
                gameObject = this.dic_ItemID[itemId];
            }
            gameObject.SetActive(true);
            UIEquipPro uiequipPro = gameObject.AddComponent<UIEquipPro>();
            uiequipPro.SetItemPro(itemId);
            uiequipPro.ShowNum(itemNumInBag, true);
            // A black tint marks items with none in the bag; RefreshItemInfo and RefteshItemNum
            // apply the same rule.
            uiequipPro.setItemIconColor((itemNumInBag >= 1) ? Color.white : Color.black);
            // Clears the button's tween target, so its color tween does not act on the tinted
            // icon.
            gameObject.GetComponent<UIButton>().tweenTarget = null;
        }
        this.RealignItem();
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        int itemID = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
        if (StaticMethod.GetItemNumInBag(this.ItemID) < 1)
        {
            return;
        }
        // The tooltip shows while the icon is held and closes on release.
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void ChoseItem(GameObject go)
    {
        // Finds the item id for the clicked icon; it stays 0 if the icon is not in the dictionary.
        int itemid = 0;
        foreach (KeyValuePair<int, GameObject> keyValuePair in this.dic_ItemID)
        {
            if (go == keyValuePair.Value)
            {
                itemid = keyValuePair.Key;
                break;
            }
        }
        int itemNumInBag = StaticMethod.GetItemNumInBag(itemid);
        // With none in the bag, this shows where the item can be obtained instead of selecting it.
        if (itemNumInBag < 1)
        {
            Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO).ShowItemSourceByID(itemid);
        }
        else
        {
            if (!this.m_UIInfo.m_Sprite_Select.gameObject.activeSelf)
            {
                this.m_UIInfo.m_Sprite_Select.gameObject.SetActive(true);
            }
            // The marker is placed by world position here, while SetSelItem uses local position.
            this.m_UIInfo.m_Sprite_Select.transform.position = go.transform.position;
            this.ItemID = itemid;
        }
    }

    public void RefreshHeroInfo(int heroId)
    {
        // Heads with a running bar are skipped, so their animated values are not overwritten.
        if (!this.dic_HeroID.ContainsKey(heroId) || this.barDic.ContainsKey(heroId))
        {
            return;
        }
        UI_heroAddExpHeadUI ui_heroAddExpHeadUI = this.dic_HeroID[heroId];
        SystemData.HeroKeyInfo heroKeyInfo = SystemData.m_heroInfos[heroId];
        // Table type 1, keyed by player level, gives m_MaxHeroLv. Type 2, keyed by hero level,
        // gives the total experience needed to reach that level.
        CData_Exp_Element playerLevelExp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, (int)SystemData.m_ucLevel);
        CData_Exp_Element curLevelExp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, heroKeyInfo.m_heroLevel);
        CData_Exp_Element nextLevelExp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, heroKeyInfo.m_heroLevel + 1);
        // Progress shows while a next level exists and the hero is below the player cap, or at the
        // cap with experience below the next threshold minus one. Otherwise the bar is full and
        // the max sprite shows.
        if (!nextLevelExp.GetError() && (heroKeyInfo.m_heroLevel < playerLevelExp.m_MaxHeroLv || (heroKeyInfo.m_heroLevel == playerLevelExp.m_MaxHeroLv && heroKeyInfo.m_heroExp < nextLevelExp.m_NeedExp - 1)))
        {
            ui_heroAddExpHeadUI.m_Sprite_maxlv.gameObject.SetActive(false);
            // Fraction of the current level done. Example: current need 1000, next need 1500, exp
            // 1200 gives 200/500 = 0.4.
            ui_heroAddExpHeadUI.m_EXP.value = (float)(heroKeyInfo.m_heroExp - curLevelExp.m_NeedExp) * 1f / ((float)(nextLevelExp.m_NeedExp - curLevelExp.m_NeedExp) * 1f);
        }
        else
        {
            ui_heroAddExpHeadUI.m_EXP.value = 1f;
            ui_heroAddExpHeadUI.m_Sprite_maxlv.gameObject.SetActive(true);
        }
        CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(heroKeyInfo.m_heroID);
        // Camp type 1 uses the dark logo prefix; any other value uses the light one.
        string spriteName = (1 != heroCfg.m_CampType) ? ("herologolight_" + heroCfg.m_HeroSing) : ("herologodark_" + heroCfg.m_HeroSing);
        ui_heroAddExpHeadUI.m_Sprite_HeroKind.spriteName = spriteName;
        ui_heroAddExpHeadUI.m_Sprite_HeroRate.spriteName = "HeroLogoStar" + heroCfg.m_StarHeroLogo;
        ui_heroAddExpHeadUI.m_Label_lv.text = heroKeyInfo.m_heroLevel.ToString();
        ui_heroAddExpHeadUI.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(heroKeyInfo.m_heroQuality);
        ui_heroAddExpHeadUI.m_Hero_HeadIcon.spriteName = heroCfg.m_HeadPic;
        ui_heroAddExpHeadUI.m_Label_HeroName.text = heroCfg.m_Name;
        // The star sprite index is the stage minus one.
        ui_heroAddExpHeadUI.m_Sprite_StarLv.spriteName = "battleUI_star_" + (heroKeyInfo.m_heroStage - 1);
        if (ui_heroAddExpHeadUI.m_Sprite_Select.gameObject.activeSelf)
        {
            ui_heroAddExpHeadUI.m_Sprite_Select.gameObject.SetActive(false);
        }
        // Runs last, so it can override the max sprite and bar visibility set above.
        this.freshMaxUpLevel(ui_heroAddExpHeadUI, heroKeyInfo.m_heroID, heroKeyInfo.m_heroLevel);
    }

    private void freshMaxUpLevel(UI_heroAddExpHeadUI uiInfo, int heroid, int nCurLevel)
    {
        ShowHeroExpList.stTopLevelInfo stTopLevelInfo = default(ShowHeroExpList.stTopLevelInfo);
        int maxUpLevel = 0;
        bool bTopMost = false;
        if (!this.m_dicHeroMaxUpLevel.ContainsKey(heroid))
        {
            stTopLevelInfo.nLevel = StaticMethod.GetHeroMaxUpLevel(heroid, ref stTopLevelInfo.bTopMost);
            this.m_dicHeroMaxUpLevel.Add(heroid, stTopLevelInfo);
            maxUpLevel = stTopLevelInfo.nLevel;
            bTopMost = stTopLevelInfo.bTopMost;
        }
        else
        {
            stTopLevelInfo = this.m_dicHeroMaxUpLevel[heroid];
            maxUpLevel = stTopLevelInfo.nLevel;
            bTopMost = stTopLevelInfo.bTopMost;
        }
        uiInfo.m_Label_lvMax.text = string.Format("/{0}", maxUpLevel);
        // At or above the max-up level the bar is hidden, whatever RefreshHeroInfo decided.
        if (nCurLevel >= maxUpLevel)
        {
            uiInfo.m_Sprite_maxlv.gameObject.SetActive(true);
            uiInfo.m_EXP.gameObject.SetActive(false);
            if (bTopMost)
            {
                uiInfo.m_Label_NextlvMax.gameObject.SetActive(false);
                uiInfo.m_Label_maxlvNeedQualityInfo.gameObject.SetActive(false);
                uiInfo.m_Label_maxlvFinal.gameObject.SetActive(true);
            }
            else
            {
                uiInfo.m_Label_NextlvMax.gameObject.SetActive(true);
                uiInfo.m_Label_maxlvNeedQualityInfo.gameObject.SetActive(true);
                uiInfo.m_Label_maxlvFinal.gameObject.SetActive(false);
                int needQuality = 0;
                // Gets the level cap reachable from the next level, and the quality that cap
                // requires, through needQuality.
                int maxUpLevelByLevel = StaticMethod.GetMaxUpLevelByLevel(nCurLevel + 1, out needQuality);
                uiInfo.m_Label_NextlvMax.text = maxUpLevelByLevel.ToString();
                // If a config row is missing or the format fails, only a warning is logged and the
                // labels keep their old text.
                try
                {
                    CData_AttributeName_Element nextLvNeedFormat = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroAddExpNextLvNeed");
                    // The quality is rounded down to tens to build the name key; for example 37
                    // becomes 30, giving "HeroQuality30".
                    needQuality = needQuality / 10 * 10;
                    CData_AttributeName_Element qualityName = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroQuality" + needQuality);
                    uiInfo.m_Label_maxlvNeedQualityInfo.text = string.Format(nextLvNeedFormat.m_Name, qualityName.m_Name);
                }
                catch (Exception ex)
                {
                    ILog.Warn(ex.Message);
                }
            }
        }
        else
        {
            uiInfo.m_Sprite_maxlv.gameObject.SetActive(false);
            uiInfo.m_EXP.gameObject.SetActive(true);
        }
    }

    public void RefreshItemInfo(int itemId)
    {
        if (!this.dic_ItemID.ContainsKey(itemId))
        {
            return;
        }
        int itemNumInBag = StaticMethod.GetItemNumInBag(itemId);
        UIEquipPro component = this.dic_ItemID[itemId].GetComponent<UIEquipPro>();
        component.ShowNum(itemNumInBag, true);
        component.setItemIconColor((itemNumInBag >= 1) ? Color.white : Color.black);
        // When an item runs out, the selection moves to the first item.
        if (itemNumInBag < 1)
        {
            this.AutoSetSelItem();
        }
    }

    private void AutoSetSelItem()
    {
        this.RealignItem();
        int itemid = 0;
        // Takes the first key in the dictionary's enumeration order, whatever its bag count. With
        // no icons it stays 0, and SetSelItem then hides the marker.
        foreach (KeyValuePair<int, GameObject> keyValuePair in this.dic_ItemID)
        {
            itemid = keyValuePair.Key;
            break;
        }
        this.SetSelItem(itemid);
    }

    public void RealignItem()
    {
        int rowIndex = 0;
        foreach (KeyValuePair<int, GameObject> keyValuePair in this.dic_ItemID)
        {
            int itemNumInBag = StaticMethod.GetItemNumInBag(keyValuePair.Key);
            // One column at x = -95, with rows 105 apart from y = 280; for example the third icon
            // sits at y = 70.
            keyValuePair.Value.transform.localPosition = new Vector3(-95f, (float)(280 - rowIndex * 105), 0f);
            rowIndex++;
        }
    }

    public void SetSelItem(int itemId)
    {
        // An unknown id, including 0, hides the marker and leaves ItemID unchanged.
        if (!this.dic_ItemID.ContainsKey(itemId))
        {
            if (this.m_UIInfo.m_Sprite_Select.gameObject.activeSelf)
            {
                this.m_UIInfo.m_Sprite_Select.gameObject.SetActive(false);
            }
            return;
        }
        this.ItemID = itemId;
        this.m_UIInfo.m_Sprite_Select.transform.localPosition = this.dic_ItemID[itemId].transform.localPosition;
        if (!this.m_UIInfo.m_Sprite_Select.gameObject.activeSelf)
        {
            this.m_UIInfo.m_Sprite_Select.gameObject.SetActive(true);
        }
    }

    public void SetPos(int targetHeroId)
    {
        if (!this.dic_HeroID.ContainsKey(targetHeroId))
        {
            return;
        }
        UI_heroAddExpHeadUI ui_heroAddExpHeadUI = this.dic_HeroID[targetHeroId];
        if (!ui_heroAddExpHeadUI.m_Sprite_Select.gameObject.activeSelf)
        {
            ui_heroAddExpHeadUI.m_Sprite_Select.gameObject.SetActive(true);
        }
        UIScrollView component = this.m_UIInfo.m_heroList.GetComponent<UIScrollView>();
        if (component != null)
        {
            component.ResetPosition();
            component.UpdateScrollbars();
        }
        int heroRow = 0;
        foreach (KeyValuePair<int, UI_heroAddExpHeadUI> keyValuePair in this.dic_HeroID)
        {
            if (keyValuePair.Key == targetHeroId)
            {
                // Gets the row back from the y that ArrangeHero set. The first row gives 1; for
                // example y = -15 gives (255+15)/135 = 2.
                heroRow = (int)(255f - keyValuePair.Value.transform.localPosition.y) / 135;
                break;
            }
        }
        // Number of grid rows, rounded up; for example 9 heroes give 5 rows.
        int b = Mathf.CeilToInt((float)this.dic_HeroID.Count / 2f);
        float scrolledRows = (float)Mathf.Clamp(heroRow - 3, 0, b);
        // The scrollbar stays at 0 when there are 3 rows or fewer. Example: 10 heroes give 5 rows;
        // a hero at y = -420 is row 5, scrolled = 2, and the value is 2/2 = 1.
        this.m_UIInfo.m_Scroll_Bar_hero.GetComponent<UIScrollBar>().value = (b <= 3) ? 0f : (scrolledRows / (float)(b - 3));
    }

    public bool EatExp(GameObject go)
    {
        // Refuses when no item is selected, or when the bag holds no more than this press has
        // already used.
        if (this.ItemID <= 0 || !SystemData.m_BagData.ContainsKey(this.ItemID) || SystemData.m_BagData[this.ItemID] <= this._itemNum)
        {
            return false;
        }
        CData_Item_Element expItemCfg = CData_Item.GetInstance().GetValue_ByItemID(this.ItemID);
        CData_Exp_Element playerLevelExp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, (int)SystemData.m_ucLevel);
        // The level comes from the predicted _heroExp, so repeated eats in one hold see each level
        // gained.
        int nowLevelByExp = StaticMethod.GetNowLevelByExp(this._heroExp, 2);
        CData_Exp_Element nextLevelExp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, nowLevelByExp + 1);
        // No next-level row means the hero is at the top of the table.
        if (nextLevelExp.GetError())
        {
            return false;
        }
        // One less than the experience needed for the level above the player cap; it stays
        // int.MaxValue when that row is missing.
        int expLimit = int.MaxValue;
        CData_Exp_Element capNextLevelExp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, playerLevelExp.m_MaxHeroLv + 1);
        if (!capNextLevelExp.GetError())
        {
            expLimit = capNextLevelExp.m_NeedExp - 1;
        }
        if (this._heroExp >= expLimit)
        {
            return false;
        }
        int heroMaxLevel = 0;
        if (this.m_dicHeroMaxUpLevel.ContainsKey(this._heroId))
        {
            heroMaxLevel = this.m_dicHeroMaxUpLevel[this._heroId].nLevel;
        }
        else
        {
            ShowHeroExpList.stTopLevelInfo stTopLevelInfo = default(ShowHeroExpList.stTopLevelInfo);
            stTopLevelInfo.nLevel = StaticMethod.GetHeroMaxUpLevel(this._heroId, ref stTopLevelInfo.bTopMost);
            heroMaxLevel = stTopLevelInfo.nLevel;
        }
        // When that row exists, the limit from the hero's max-up level overwrites expLimit, and
        // the same check runs again.
        capNextLevelExp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, heroMaxLevel + 1);
        if (!capNextLevelExp.GetError())
        {
            expLimit = capNextLevelExp.m_NeedExp - 1;
        }
        if (this._heroExp >= expLimit)
        {
            return false;
        }
        this._itemNum++;
        ILog.Debug("_itemNum " + this._itemNum);
        int itemExp = expItemCfg.m_Value;
        // The last item is clipped to the limit. Example: limit 4999, exp 4800, item value 500
        // adds only 199.
        if (this._heroExp + itemExp >= expLimit)
        {
            itemExp = expLimit - this._heroExp;
            // The bar is built before _heroExp is raised below, so it animates from the old value
            // by the added amount.
            this.RefteshHeroExp(this._heroId, itemExp);
        }
        else
        {
            this.RefteshHeroExp(this._heroId, expItemCfg.m_Value);
        }
        this._heroExp += itemExp;
        // The shown count is the bag count minus _itemNum, because the bag still holds the items
        // used locally.
        this.RefteshItemNum(this.ItemID);
        if (!this.dic_HeroID[this._heroId].m_Sprite_Select)
        {
            this.dic_HeroID[this._heroId].m_Sprite_Select.enabled = true;
        }
        // The effect is parented to the quality frame and ordered in front of the head icon's
        // widget. It is stored for Close to destroy.
        GameObject gameObject = Game.ResourceManager.Instance.TryGetResObj(this._eatEXPEffectName, null, null, true, true, ResMgr.Resource.UFResUseType.UI) as GameObject;
        if (gameObject)
        {
            GameObject eatEffect = BaseGenerate.CreateObject(gameObject, this.dic_HeroID[this._heroId].transform.position, null);
            eatEffect.transform.parent = this.dic_HeroID[this._heroId].m_Sprite_quality.transform;
            eatEffect.transform.localPosition = new Vector3(0f, 0f, 0f);
            Transform transform = this.dic_HeroID[this._heroId].m_Hero_HeadIcon.transform;
            if (transform)
            {
                ChangeRenderQueue.SetGoBeforeTarget(eatEffect, transform.GetComponent<UIWidget>());
                this._effectObj.Add(eatEffect);
            }
        }
        return true;
    }

    private void SendEatExpMsg(int heroId, int itemID, int useCount)
    {
        C2SMsgUseItem request = new C2SMsgUseItem();
        // Hero id and count are narrowed to byte; SendEatExp keeps the count at 255 or less.
        request.m_ucHeroID = (byte)heroId;
        request.m_usUseCount = (byte)useCount;
        request.m_uiItemID = (uint)itemID;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, new object[]
        {
            request
        });
    }

    public void EatExpOnpress(GameObject go, bool IsPressed)
    {
        // Runs before any early return. On press only the pressed head keeps its collider; on
        // release every head's collider is enabled again.
        this.SetCollider(go, IsPressed);
        if (IsPressed)
        {
            if (ItemID == 0)
            {
                return;
            }
            // A second press while a hold is active is ignored.
            if (bPressed)
            {
                return;
            }

            Debug.Log("EatExpOnpress");
            bPressed = true;
            beClick = true;
            pressTime = 0.0f;
            _itemNum = 0;
            curHero = go;
            using (Dictionary<int, UI_heroAddExpHeadUI>.Enumerator enumerator = this.dic_HeroID.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<int, UI_heroAddExpHeadUI> keyValuePair = enumerator.Current;
                    if (keyValuePair.Value.gameObject == go)
                    {
                        this._heroId = keyValuePair.Key;
                        // A hero whose max sprite shows cannot eat: clearing both flags stops both
                        // the hold and the click.
                        if (keyValuePair.Value.m_Sprite_maxlv.gameObject.activeSelf)
                        {
                            this.bPressed = false;
                            this.beClick = false;
                            break;
                        }
                        break;
                    }
                }
            }
            // Experience is reloaded only when no bar is running; otherwise _heroExp keeps the
            // prediction from earlier eats.
            if (!this.barDic.ContainsKey(this._heroId))
            {
                this._heroExp = SystemData.m_heroInfos[this._heroId].m_heroExp;
                return;
            }
        }
        else
        {
            this.curHero = null;
            this.pressTime = 0f;
            this.bPressed = false;
            this.beEating = false;
            // A batch is sent only for a hold that actually ate (beClick is false) and did not
            // become a drag; the click path sends its own message.
            if (this._itemNum > 0 && !this.beDrag && !this.beClick)
            {
                this.m_usedItemNum = this._itemNum;
                this.SendEatExp();
            }
            this._itemNum = 0;
            this.beDrag = false;
        }
    }

    public void SendEatExp()
    {
        if (this.m_usedItemNum <= 0)
        {
            return;
        }
        int sendCount;
        // A message carries at most 255, because the count is a byte; the rest stays in
        // m_usedItemNum for a later call.
        if (this.m_usedItemNum > 255)
        {
            sendCount = 255;
        }
        else
        {
            sendCount = this.m_usedItemNum;
        }
        this.SendEatExpMsg(this._heroId, this.ItemID, sendCount);
        this.m_usedItemNum -= sendCount;
    }

    private void SetCollider(GameObject go, bool isPressed)
    {
        bool enableCollider = false;
        foreach (KeyValuePair<int, UI_heroAddExpHeadUI> keyValuePair in this.dic_HeroID)
        {
            if (go.collider)
            {
                if (isPressed)
                {
                    enableCollider = (go == keyValuePair.Value.gameObject);
                }
                else
                {
                    enableCollider = !isPressed;
                }
                if (keyValuePair.Value.collider.enabled != enableCollider)
                {
                    keyValuePair.Value.collider.enabled = enableCollider;
                }
            }
        }
    }

    public void EatExpOnDrag(GameObject go, Vector2 delta)
    {
        // Once a hold is eating, drags no longer cancel it.
        if (this.beEating)
        {
            return;
        }
        this.beDrag = true;
        this.beClick = false;
        this.bPressed = false;
        this.pressTime = 0f;
    }

    public void EatExpOnClick(GameObject go)
    {
        // Does nothing after a hold has eaten, after a drag, or for a hero at max level.
        if (!this.beClick)
        {
            return;
        }

        Debug.Log("EatExpOnClick");
        this.bPressed = false;
        using (Dictionary<int, UI_heroAddExpHeadUI>.Enumerator enumerator = this.dic_HeroID.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value.gameObject == go)
                {
                    this._heroId = enumerator.Current.Key;
                    break;
                }
            }
        }
        // A click uses one item and reports it at once instead of adding it to a batch.
        if (this.EatExp(this.curHero))
        {
            this.SendEatExpMsg(this._heroId, this.ItemID, 1);
        }
    }

    public void OnPressEat()
    {
        if (this.bPressed && !this.beDrag)
        {
            if (!this.curHero)
            {
                return;
            }
            this.pressTime += Time.deltaTime;
            // Example timing: the first eat comes at 0.2 s; pressTime then drops to 0.1, so the
            // next eat is at 0.3 s.
            if (this.pressTime >= this._delayTime + this._gapTime)
            {
                this.beClick = false;
                this.beEating = true;
                this.EatExp(this.curHero);
                this.pressTime = this._delayTime;
            }
        }
    }

    public void RefteshHeroExp(int HeroID, int addExp)
    {
        // Any bar already running for this hero is replaced by one that starts from the current
        // predicted experience.
        Receive_ChangeData receive_Data = new Receive_ChangeData(0, (byte)HeroID, (uint)this._heroExp, addExp);
        HeroEatExpBar heroEatExpBar = new HeroEatExpBar();
        heroEatExpBar.Init(receive_Data, this.dic_HeroID[HeroID]);
        if (this.barDic.ContainsKey(HeroID))
        {
            this.barDic[HeroID] = heroEatExpBar;
        }
        else
        {
            this.barDic.Add(HeroID, heroEatExpBar);
        }
    }

    public void RefteshItemNum(int itemid)
    {
        if (!this.dic_ItemID.ContainsKey(itemid))
        {
            return;
        }
        // Bag count minus items used locally, clamped at 0.
        int shownCount = StaticMethod.GetItemNumInBag(itemid) - this._itemNum;
        if (shownCount < 0)
        {
            shownCount = 0;
        }
        UIEquipPro component = this.dic_ItemID[itemid].GetComponent<UIEquipPro>();
        if (null == component)
        {
            return;
        }
        component.ShowNum(shownCount, true);
        component.setItemIconColor((shownCount >= 1) ? Color.white : Color.black);
    }

    public void ChangeItemArry(int Itemid)
    {
        // Moves the icons of higher item ids that are in the bag up by 90; item 5 has nothing
        // after it.
        if (Itemid != 5)
        {
            for (int i = Itemid + 1; i <= 5; i++)
            {
                if (SystemData.m_BagData.ContainsKey(i) && this.dic_ItemID.ContainsKey(i))
                {
                    this.dic_ItemID[i].transform.localPosition += new Vector3(0f, 90f, 0f);
                }
            }
        }
    }

    private void RefreshBar()
    {
        // Every bar is updated first, then the queued finished ones are removed, so barDic does
        // not change during the loop.
        foreach (HeroEatExpBar heroEatExpBar in this.barDic.Values)
        {
            heroEatExpBar.Update();
        }
        if (this._endBar.Count > 0)
        {
            for (int i = 0; i < this._endBar.Count; i++)
            {
                this.barDic.Remove(this._endBar[i]);
            }
            this._endBar.Clear();
        }
    }

    /// <summary>
    /// Cached max-up level for a hero, plus whether that level is the final cap (bTopMost).
    /// </summary>
    internal struct stTopLevelInfo
    {
        public bool bTopMost;

        public int nLevel;
    }
}
