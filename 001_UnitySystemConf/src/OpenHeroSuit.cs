/*
 * Runs the hero outfit panel: it lists the outfits configured for the main hero, marks which are
 * owned and which is worn, previews the selected one on a 3D model, and sends craft and wear
 * requests to the server. ActiveComplete calls Creat to bind the frame once. RefreshShow then
 * reads the fashion state in UnitySystemConf.SystemData and drives Show, which builds or reuses
 * one row per outfit and fills the ID-to-row maps that later methods index into. Row clicks change
 * m_NowSuit, the viewed outfit. The reply handlers ChangeSuitBack, SuitUpBack and CharmUpBacK
 * write the shared fashion state back and redraw the parts they affect. Models and effects arrive
 * through asynchronous resource loads whose callbacks attach them under the hero position anchor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class OpenHeroSuit : UIBasePanel
{
    /// <summary>
    /// Maps each of the four charm upgrade buttons to its 1-based slot number. ShowCharm fills it
    /// and adds a button only the first time it sees it.
    /// </summary>
    public Dictionary<GameObject, int> m_CharmUpButtenDic = new Dictionary<GameObject, int>();

    /// <summary>
    /// Reverse lookup from an outfit row object to its suit ID. ChoseSuit reads it to learn which
    /// row was clicked, ClearUIData destroys its keys, and its count decides whether the list
    /// scrolls.
    /// </summary>
    public Dictionary<GameObject, int> m_SuitInfoDic = new Dictionary<GameObject, int>();

    /// <summary>
    /// Suit ID to row object for each outfit of the main hero. Show reuses rows from here instead
    /// of taking new ones from the prefab pool. An ID missing here makes the indexers in ChoseSuit,
    /// SuitUpBack and ShowSuitDeiailInfo throw.
    /// </summary>
    public Dictionary<int, GameObject> m_SuitIDdic = new Dictionary<int, GameObject>();

    /// <summary>
    /// Subset of rows whose outfit is owned. SortSuitInfo and GetSuitIndex place these first, and
    /// its keys decide whether the craft or the wear button is offered.
    /// </summary>
    public Dictionary<int, GameObject> m_HaveSuitIDdic = new Dictionary<int, GameObject>();

    public Dictionary<GameObject, int> m_HaveSuitObjdic = new Dictionary<GameObject, int>();

    public UI_SuitUI m_SuitInfo;

    public GameObject mUI_Suit;

    /// <summary>
    /// Highest charm level the player's current level allows, read from the experience table in
    /// Show. ShowCharm locks a slot once its level reaches this value.
    /// </summary>
    public int m_CharmMaxLv;

    public GameObject m_HeroModel;

    /// <summary>
    /// Unit name of the model most recently requested. CreatModel drops any finished load whose
    /// name differs, so a slow load for an earlier choice cannot replace a newer one.
    /// </summary>
    public string m_HeroModelName;

    public GameObject mUI_SuitInfoUI;

    public UI_SuitInfoUI mUI_SuitInfo;

    public bool m_booBtnCtrl = true;

    /// <summary>
    /// Toggle state for the charm property board: true means the next ShowAndCloseCharmPro call
    /// opens it, false means that call closes it.
    /// </summary>
    public bool m_booBtnCharmCtrl = true;

    public GameObject m_effect_quality;

    /// <summary>
    /// Effect instances spawned by the three CreatEffectCallBack methods. RefreshShow destroys and
    /// clears them on each activation.
    /// </summary>
    public List<GameObject> m_EffectList = new List<GameObject>();

    /// <summary>
    /// Suit ID currently selected in the list and previewed. Craft and wear requests use this
    /// value, not the worn ID.
    /// </summary>
    public int m_NowSuit;

    /// <summary>
    /// Suit ID worn, as last set by Show or ChangeSuitBack.
    /// </summary>
    public int m_NowSuitOnID;

    /// <summary>
    /// Holds the guide voice clip object started in Show, so that clip is not started again while
    /// this object is still alive.
    /// </summary>
    private GameObject m_music;

    private UIMainCity maincity;

    /// <summary>
    /// Set on the first adapting call to SetScreenAdapt. From then on, the positions below are the
    /// fixed baseline that each later call offsets from.
    /// </summary>
    private bool bInitScreenAdapt = false;

    /// <summary>
    /// Original local positions of the adapted widgets, captured once.
    /// </summary>
    private Vector3 m_Anchor_LeftVec3;

    private Vector3 m_Label_SuitTitleVec3;

    private Vector3 m_Anchor_Suit_LeftVec3;

    private Vector3 m_Anchor_Suit_RightVec3;

    private Vector3 m_Label_CharmTitleVec3;

    private Vector3 m_Anchor_Charm_LeftVec3;

    private Vector3 m_Anchor_Charm_RightVec3;

    private Vector3 m_Sprite_LightVec3;

    public OpenHeroSuit(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        this.bHistory = false;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat must run before RefreshShow, because RefreshShow reads mUI_Suit and m_SuitInfo,
        // which Creat assigns on the first activation.
        this.Creat();
        base.ActiveComplete();
        this.RefreshShow();
    }

    /// <summary>
    /// Rebuilds the panel from the stored fashion state. Earlier effects are destroyed, the list
    /// and details are redrawn, the suit tab is selected and the model for the worn outfit is
    /// requested.
    /// </summary>
    private void RefreshShow()
    {
        // Entries may already be destroyed Unity objects, which compare equal to null, so those
        // are skipped before the list is emptied.
        for (int i = 0; i < this.m_EffectList.Count; i++)
        {
            if (this.m_EffectList[i] != null)
            {
                UnityEngine.Object.Destroy(this.m_EffectList[i]);
            }
        }
        this.m_EffectList.Clear();
        // Worn outfit ID, ownership bit flags and aura levels as currently stored.
        byte ucFashionId = UnitySystemConf.SystemData.m_stFashion.m_ucFashionID;
        uint uiHaveFashion = UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion;
        byte[] m_vecAura = UnitySystemConf.SystemData.m_stFashion.m_vecAura;
        this.Show(ucFashionId, m_vecAura, uiHaveFashion);
        // Money info is moved into this frame while the panel is open; Close calls ResetMoneyInfo
        // to undo it.
        UI_CityMainLogic.Instance().MoveMoneyInfo(this.mUI_Suit.transform);
        // Switching to the suit tab resets m_NowSuit to the worn outfit when that outfit has a
        // row, and closes the charm board, so a reopened panel starts on the worn outfit.
        this.SuitInterFace(null);
        this.RefashSuit(UnitySystemConf.SystemData.m_stFashion.m_ucFashionID);
    }

    /// <summary>
    /// Binds the panel to its frame object the first time only. The mUI_Suit check keeps later
    /// activations from adding the frame to the role frame again.
    /// </summary>
    public void Creat()
    {
        if (!this.mUI_Suit)
        {
            this.mUI_Suit = this.FrameObj;
            this.m_SuitInfo = this.mUI_Suit.GetComponent<UI_SuitUI>();
            if (this.maincity == null)
            {
                // Found by tag once and kept; ChangeSuitBack calls into it after a wear reply.
                this.maincity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();
            }
			// Registered as a child of the role frame, whose background sprites the model and
			// effects are ordered against.
			Mgr.UI.AddFrameChild(FrameID.FRAME_ROlEFRAME, this.frameObj);
            this.SetScreenAdapt();
        }
    }

    /// <summary>
    /// Offsets the side anchors horizontally, and the titles and light sprite vertically, by the
    /// screen adapter's deltas. Each position is computed from the captured baseline, so repeated
    /// calls do not stack offsets.
    /// </summary>
    public override void SetScreenAdapt()
    {
        // If Creat has not yet bound the frame, there is nothing to move.
        if (this.m_SuitInfo == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // In camera-FOV adaptation without full screen, the layout is left untouched.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }
        if (!this.bInitScreenAdapt)
        {
            this.bInitScreenAdapt = true;
            this.m_Anchor_LeftVec3 = this.m_SuitInfo.m_Anchor_Left.transform.localPosition;
            this.m_Label_SuitTitleVec3 = this.m_SuitInfo.m_Label_SuitTitle.transform.localPosition;
            this.m_Anchor_Suit_LeftVec3 = this.m_SuitInfo.m_Anchor_Suit_Left.transform.localPosition;
            this.m_Anchor_Suit_RightVec3 = this.m_SuitInfo.m_Anchor_Suit_Right.transform.localPosition;
            this.m_Label_CharmTitleVec3 = this.m_SuitInfo.m_Label_CharmTitle.transform.localPosition;
            this.m_Anchor_Charm_LeftVec3 = this.m_SuitInfo.m_Anchor_Charm_Left.transform.localPosition;
            this.m_Anchor_Charm_RightVec3 = this.m_SuitInfo.m_Anchor_Charm_Right.transform.localPosition;
            this.m_Sprite_LightVec3 = this.m_SuitInfo.m_Sprite_Light.transform.localPosition;
        }
        // Left-side anchors move by +DeltaX and right-side anchors by -DeltaX, so for a positive
        // delta both sides move toward the centre. With a baseline x of -400 and DeltaX 20, the
        // left anchor sits at -380 after every call, never -360.
        float x = this.m_Anchor_LeftVec3.x + screenAdapt.m_fAdaptDeltaX;
        float y = this.m_Anchor_LeftVec3.y;
        float z = this.m_Anchor_LeftVec3.z;
        this.m_SuitInfo.m_Anchor_Left.transform.localPosition = new Vector3(x, y, z);
        x = this.m_Label_SuitTitleVec3.x;
        // Titles and the light sprite move only vertically, by DeltaY.
        y = this.m_Label_SuitTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        z = this.m_Label_SuitTitleVec3.z;
        this.m_SuitInfo.m_Label_SuitTitle.transform.localPosition = new Vector3(x, y, z);
        x = this.m_Anchor_Suit_LeftVec3.x + screenAdapt.m_fAdaptDeltaX;
        y = this.m_Anchor_Suit_LeftVec3.y;
        z = this.m_Anchor_Suit_LeftVec3.z;
        this.m_SuitInfo.m_Anchor_Suit_Left.transform.localPosition = new Vector3(x, y, z);
        x = this.m_Anchor_Suit_RightVec3.x - screenAdapt.m_fAdaptDeltaX;
        y = this.m_Anchor_Suit_RightVec3.y;
        z = this.m_Anchor_Suit_RightVec3.z;
        this.m_SuitInfo.m_Anchor_Suit_Right.transform.localPosition = new Vector3(x, y, z);
        x = this.m_Label_CharmTitleVec3.x;
        y = this.m_Label_CharmTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        z = this.m_Label_CharmTitleVec3.z;
        this.m_SuitInfo.m_Label_CharmTitle.transform.localPosition = new Vector3(x, y, z);
        x = this.m_Anchor_Charm_LeftVec3.x + screenAdapt.m_fAdaptDeltaX;
        y = this.m_Anchor_Charm_LeftVec3.y;
        z = this.m_Anchor_Charm_LeftVec3.z;
        this.m_SuitInfo.m_Anchor_Charm_Left.transform.localPosition = new Vector3(x, y, z);
        x = this.m_Anchor_Charm_RightVec3.x - screenAdapt.m_fAdaptDeltaX;
        y = this.m_Anchor_Charm_RightVec3.y;
        z = this.m_Anchor_Charm_RightVec3.z;
        this.m_SuitInfo.m_Anchor_Charm_Right.transform.localPosition = new Vector3(x, y, z);
        x = this.m_Sprite_LightVec3.x;
        y = this.m_Sprite_LightVec3.y + screenAdapt.m_fAdaptDeltaY;
        z = this.m_Sprite_LightVec3.z;
        this.m_SuitInfo.m_Sprite_Light.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>
    /// Callback for the asynchronous model load started by createModelShow. It accepts the loaded
    /// prefab only when the prefab matches both the pending name and the unit name configured for
    /// m_NowSuit.
    /// </summary>
    private void CreatModel(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + this.m_HeroModelName + " failed!");
            return;
        }
        // A load that finished after the player picked another outfit is dropped here.
        if (this.m_HeroModelName != obj.name)
        {
            return;
        }
        // The loaded name must also equal the unit name configured for m_NowSuit; suitCfg is
        // reused below for the rotation.
        CData_Suit_Element suitCfg = CData_Suit.GetInstance().GetValue_BySuitID(this.m_NowSuit);
        if (obj.name != suitCfg.m_UnitName)
        {
            return;
        }
        // The old model is destroyed only once the load is known to be the wanted one, so a
        // stale or failed load leaves the current model on screen.
        if (null != this.m_HeroModel)
        {
            UnityEngine.Object.Destroy(this.m_HeroModel);
        }
        // Spawned at the anchor's world position and then parented to it, so it keeps that
        // placement.
        this.m_HeroModel = (UnityEngine.Object.Instantiate(obj, this.m_SuitInfo.m_heropos.transform.position, Quaternion.identity) as GameObject);
        // The configured rotation needs at least three entries, read as Euler X, Y and Z.
        this.m_HeroModel.transform.eulerAngles = new Vector3((float)suitCfg.m_UnitRotation[0], (float)suitCfg.m_UnitRotation[1], (float)suitCfg.m_UnitRotation[2]);
        StaticMethod.ModelAction(this.m_HeroModel, "city_idle");
        this.m_HeroModel.transform.parent = this.m_SuitInfo.m_heropos.transform;
        // Shared with UIHeroDetailInfo as its current model.
        UIHeroDetailInfo.GetInstance().m_curModel = this.m_HeroModel;
        if (this.m_HeroModel == null)
        {
            return;
        }
        OpenRoleFrame panel = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);
        // Draw order is adjusted only when the role frame info and its background sprite exist.
        if (panel.m_RoleFrameInfo && panel.m_RoleFrameInfo.m_Sprite_bg)
        {
            ChangeRenderQueue.SetGoBeforeTarget(this.m_HeroModel, panel.m_RoleFrameInfo.m_Sprite_bg);
        }
        // Passing true includes inactive children, so every transform in the hierarchy gets layer
        // 11.
        Transform[] componentsInChildren = this.m_HeroModel.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            Transform transform = componentsInChildren[i];
            transform.gameObject.layer = 11;
        }
    }

    /// <summary>
    /// Closes without the button sound, because Close plays it only for a non-null sender, then
    /// opens the main hero's info view.
    /// </summary>
    public void BackHeroInfo(GameObject go)
    {
        this.Close(null);
        OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
    }

    /// <summary>
    /// Builds the outfit list for the main hero and fills the detail area for outfit ID. Each
    /// configured suit of the main hero gets a row, reused from m_SuitIDdic when one exists and
    /// otherwise taken from the prefab pool. Ownership is the bit at position m_SuitID of
    /// HaveSuitflag.
    /// </summary>
    public void Show(int ID, byte[] lvs, uint HaveSuitflag)
    {
        CData_Suit_Element suitCfg = CData_Suit.GetInstance().GetValue_BySuitID(ID);
        if (suitCfg.GetError())
        {
            // A missing or invalid configuration for ID stops here, before any handler is bound or
            // row is built, and leaves the panel as it was.
            return;
        }
        int m_SuitUnlockItem = suitCfg.m_SuitUnlockItem;
        int itemCount = StaticMethod.GetItemNumInBag(m_SuitUnlockItem);
        // Charm cap looked up by the player's level.
        this.m_CharmMaxLv = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, (int)UnitySystemConf.SystemData.m_ucLevel).m_SuitCharmLv;
        // Assigning onClick replaces any earlier delegate, so calling Show again does not stack
        // handlers.
        UIEventListener.Get(this.m_SuitInfo.m_Button_SuitUp).onClick = new UIEventListener.VoidDelegate(this.SuitUp);
        UIEventListener.Get(this.m_SuitInfo.m_Button_SuitGetOn).onClick = new UIEventListener.VoidDelegate(this.ChangeSuit);
        UIEventListener.Get(this.m_SuitInfo.m_Button_Suit).onClick = new UIEventListener.VoidDelegate(this.SuitInterFace);
        UIEventListener.Get(this.m_SuitInfo.m_Button_Charm).onClick = new UIEventListener.VoidDelegate(this.CharmInterFace);
        UIEventListener.Get(this.m_SuitInfo.m_Button_CharmProShow).onClick = new UIEventListener.VoidDelegate(this.ShowAndCloseCharmPro);
        UIEventListener.Get(this.m_SuitInfo.m_Sprite_ProClose.gameObject).onClick = new UIEventListener.VoidDelegate(this.ClosePro);
        UIEventListener.Get(this.m_SuitInfo.m_Sprite_CharmProClose.gameObject).onClick = new UIEventListener.VoidDelegate(this.ClosePro);
        // Drags on the slide area rotate the model through the hero card panel's handler.
        UIEventListener.Get(this.m_SuitInfo.m_SlideArea.gameObject).onDrag = new UIEventListener.VectorDelegate(Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).RotateHero);
        this.m_SuitInfo.m_GameObject_CharmUp.SetActive(false);
        this.m_HeroModelName = suitCfg.m_UnitName;
        this.m_NowSuitOnID = ID;
        Dictionary<int, CData_Suit_Element> all = CData_Suit.GetInstance().GetAll();
        Dictionary<int, CData_Suit_Element>.ValueCollection values = all.Values;
        using (Dictionary<int, CData_Suit_Element>.ValueCollection.Enumerator enumerator = values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                CData_Suit_Element current = enumerator.Current;
                // Only outfits belonging to the main hero get rows; entries for other heroes are
                // skipped.
                if (current.m_HeroID != Data_HeroProperty.MainHeroID)
                {
                    continue;
                }
                itemCount = StaticMethod.GetItemNumInBag(current.m_SuitUnlockItem);
                // A fresh copy of the flags for each suit, because the bit test below divides it
                // down.
                uint haveFlag = HaveSuitflag;
                if (!this.m_SuitIDdic.ContainsKey(current.m_SuitID))
                {
                    // A pooled row is taken only for suit IDs not seen before. A reused row keeps
                    // its earlier position until SortSuitInfo runs.
                    this.mUI_SuitInfoUI = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SuitInfo, null);
                }
                else
                {
                    this.mUI_SuitInfoUI = this.m_SuitIDdic[current.m_SuitID];
                }
                this.mUI_SuitInfoUI.SetActive(true);
                this.mUI_SuitInfo = this.mUI_SuitInfoUI.GetComponent<UI_SuitInfoUI>();
                // Fresh and reused rows alike are parented under the scroll panel at unit scale.
                this.mUI_SuitInfoUI.transform.parent = this.m_SuitInfo.m_Panel.transform;
                this.mUI_SuitInfoUI.transform.localScale = new Vector3(1f, 1f, 1f);
                this.mUI_SuitInfo.m_Sprite_CurSuitIcon.spriteName = current.m_SuitIcon;
                // Frame sprite named from the unlock item's quality; for example, quality 4 gives
                // iconquality_4.
                this.mUI_SuitInfo.m_Sprite_CurSuitQuality.spriteName = "iconquality_" + CData_Item.GetInstance().GetValue_ByItemID(current.m_SuitUnlockItem).m_Quality.ToString();
                this.mUI_SuitInfo.m_Label_CurSuitName.text = current.m_SuitName;
                // The row for the requested ID is highlighted and becomes m_NowSuit. The grey
                // colour for the other rows is repeated in ChoseSuit and SuitInterFace and must
                // stay the same there.
                if (current.m_SuitID == ID)
                {
                    this.mUI_SuitInfo.m_SuitBeSel.SetActive(true);
                    this.mUI_SuitInfo.m_Label_CurSuitName.color = Color.white;
                    this.m_NowSuit = current.m_SuitID;
                }
                else
                {
                    this.mUI_SuitInfo.m_Label_CurSuitName.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
                    this.mUI_SuitInfo.m_SuitBeSel.SetActive(false);
                }
                // Halving m_SuitID times leaves the wanted bit lowest. With flags 10 (binary
                // 1010), suit 1 gives 5, which is odd, so owned; suit 2 gives 2, which is even, so
                // not owned. IDs of 32 or more reduce the flags to 0 and read as not owned.
                for (int i = 0; i < current.m_SuitID; i++)
                {
                    haveFlag /= 2u;
                }
                // Not owned: the row shows the bag count against the required count, plus the
                // unlock item's icon and quality.
                if (haveFlag % 2u == 0u)
                {
                    this.mUI_SuitInfo.m_Sprite_CurSuitHad.gameObject.SetActive(false);
                    this.mUI_SuitInfo.m_Label_SuitUpItemNum.gameObject.SetActive(true);
                    this.mUI_SuitInfo.m_Label_SuitUpItemNum.text = ParsedString.TwoValue("SuitUpNeedItemNum", new string[]
                    {
                        "%d"
                    }, itemCount.ToString(), current.m_ItemNum.ToString());
                    // The full mark shows only when the bag holds enough: 10 of 10 shows it, 8 of
                    // 10 hides it.
                    this.mUI_SuitInfo.m_Sprite_SuitFullMark.enabled = (itemCount >= current.m_ItemNum);
                    // The guide voice starts only when no earlier clip object is held, or the held
                    // one has since been destroyed.
                    if (itemCount >= current.m_ItemNum && !this.m_music)
                    {
                        this.m_music = MusicPlayer.StartPlayMusic("yindao_newshizhuang", false, 1f, true);
                    }
                    this.mUI_SuitInfo.m_Sprite_SuitUpItemIcon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(current.m_SuitUnlockItem).m_Icon;
                    this.mUI_SuitInfo.m_Sprite_SuitUpItemQuality.spriteName = "iconquality_" + CData_Item.GetInstance().GetValue_ByItemID(current.m_SuitUnlockItem).m_Quality.ToString();
                }
                else
                {
                    this.mUI_SuitInfo.m_Sprite_CurSuitHad.gameObject.SetActive(false);
                    this.mUI_SuitInfo.m_Label_SuitUpItemNum.gameObject.SetActive(false);
                    if (!this.m_HaveSuitIDdic.ContainsKey(current.m_SuitID))
                    {
                        this.m_HaveSuitIDdic.Add(current.m_SuitID, this.mUI_SuitInfoUI);
                    }
                }
                // Each row routes clicks to ChoseSuit, which finds the suit through m_SuitInfoDic.
                UIEventListener.Get(this.mUI_SuitInfoUI).onClick = new UIEventListener.VoidDelegate(this.ChoseSuit);
                // Both maps get entries only for new keys, so a reused row is not added twice.
                if (!this.m_SuitInfoDic.ContainsKey(this.mUI_SuitInfoUI))
                {
                    this.m_SuitInfoDic.Add(this.mUI_SuitInfoUI, current.m_SuitID);
                }
                if (!this.m_SuitIDdic.ContainsKey(current.m_SuitID))
                {
                    this.m_SuitIDdic.Add(current.m_SuitID, this.mUI_SuitInfoUI);
                }
            }
        }
        // Positions depend on the owned map filled above, so sorting must follow the loop.
        // ShowArrow comes after sorting because GetSuitIndex uses the same order.
        this.SortSuitInfo();
        this.ShowSuitDeiailInfo(ID);
        this.ShowAllSuitPro();
        UIEventListener.Get(this.m_SuitInfo.m_Sprite_CharmUp1BG.gameObject).onClick = new UIEventListener.VoidDelegate(this.ChoseCharm1);
        UIEventListener.Get(this.m_SuitInfo.m_Sprite_CharmUp2BG.gameObject).onClick = new UIEventListener.VoidDelegate(this.ChoseCharm2);
        UIEventListener.Get(this.m_SuitInfo.m_Sprite_CharmUp3BG.gameObject).onClick = new UIEventListener.VoidDelegate(this.ChoseCharm3);
        UIEventListener.Get(this.m_SuitInfo.m_Sprite_CharmUp4BG.gameObject).onClick = new UIEventListener.VoidDelegate(this.ChoseCharm4);
        this.ShowArrow();
    }

    /// <summary>
    /// Destroys each row object and empties the four row maps, so the next Show takes fresh rows
    /// from the pool. The charm button map is left as it is.
    /// </summary>
    public void ClearUIData()
    {
        foreach (KeyValuePair<GameObject, int> current in this.m_SuitInfoDic)
        {
            UnityEngine.Object.Destroy(current.Key);
        }
        this.m_SuitInfoDic.Clear();
        this.m_SuitIDdic.Clear();
        this.m_HaveSuitIDdic.Clear();
        this.m_HaveSuitObjdic.Clear();
    }

    /// <summary>
    /// Stacks rows 120 units apart starting at y 70, owned outfits first and then the rest, each
    /// group in its map's enumeration order. Index 0 sits at 70, index 1 at -50 and index 2 at
    /// -170.
    /// </summary>
    public void SortSuitInfo()
    {
        int index = 0;
        foreach (int current in this.m_HaveSuitIDdic.Keys)
        {
            this.m_HaveSuitIDdic[current].transform.localPosition = new Vector3(0f, (float)(70 - index * 120), 0f);
            index++;
        }
        foreach (int suitId in this.m_SuitIDdic.Keys)
        {
            if (!this.m_HaveSuitIDdic.ContainsKey(suitId))
            {
                this.m_SuitIDdic[suitId].transform.localPosition = new Vector3(0f, (float)(70 - index * 120), 0f);
                index++;
            }
        }
    }

    /// <summary>
    /// Fills the detail area for one outfit: its name, its description and attribute bonuses on its
    /// row, and either the craft or the wear button depending on ownership and on what is worn.
    /// Throws if SuitID has no row in m_SuitIDdic.
    /// </summary>
    public void ShowSuitDeiailInfo(int SuitID)
    {
        CData_Suit_Element suitCfg = CData_Suit.GetInstance().GetValue_BySuitID(SuitID);
        Dictionary<string, int> dictionary = new Dictionary<string, int>();
        this.m_SuitInfo.m_Label_CurSuitDetailName.text = suitCfg.m_SuitName;
        UI_SuitInfoUI component = this.m_SuitIDdic[SuitID].GetComponent<UI_SuitInfoUI>();
        component.m_Label_CurSuitDetailText.text = suitCfg.m_SuitInfo;
        CData_Suit_Element suitAttrCfg = CData_Suit.GetInstance().GetValue_BySuitID(SuitID);
        // Each of the three attribute slots counts only when its type is non-zero. The enum member
        // name minus its first three characters is the key for the display name. The three slots
        // must give distinct names, because Add throws on a repeated key.
        if (suitAttrCfg.m_AttrType1 != 0)
        {
            string attrKey = ((CData_Hero_Element.emAttr)suitAttrCfg.m_AttrType1).ToString().Remove(0, 3);
            string name = DataHelper.GetValue_ByIndex_AttributeName(attrKey).m_Name;
            dictionary.Add(name, suitAttrCfg.m_Val1);
        }
        if (suitAttrCfg.m_AttrType2 != 0)
        {
            string attrKey2 = ((CData_Hero_Element.emAttr)suitAttrCfg.m_AttrType2).ToString().Remove(0, 3);
            string name2 = DataHelper.GetValue_ByIndex_AttributeName(attrKey2).m_Name;
            dictionary.Add(name2, suitAttrCfg.m_Val2);
        }
        if (suitAttrCfg.m_AttrType3 != 0)
        {
            string attrKey3 = ((CData_Hero_Element.emAttr)suitAttrCfg.m_AttrType3).ToString().Remove(0, 3);
            string name3 = DataHelper.GetValue_ByIndex_AttributeName(attrKey3).m_Name;
            dictionary.Add(name3, suitAttrCfg.m_Val3);
        }
        // Cleared before appending, so the text is rebuilt rather than extended.
        component.m_Label_CurSuitDetailPro.text = null;
        int lineIndex = 1;
        // With no bonuses, the second separator line is hidden.
        if (dictionary.Count == 0)
        {
            this.m_SuitInfo.m_Sprite_SuitLine2.gameObject.SetActive(false);
        }
        using (Dictionary<string, int>.KeyCollection.Enumerator enumerator = dictionary.Keys.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                string current = enumerator.Current;
                // Each entry but the last ends with a newline: two bonuses of 5 and 3 give "A +
                // 5\nB + 3".
                if (lineIndex < dictionary.Count)
                {
                    UILabel label_CurSuitDetailPro = component.m_Label_CurSuitDetailPro;
                    label_CurSuitDetailPro.text = string.Concat(new object[]
                    {
                        label_CurSuitDetailPro.text,
                        current,
                        " + ",
                        dictionary[current],
                        "\n"
                    });
                    lineIndex++;
                }
                else
                {
                    UILabel label_CurSuitDetailPro2 = component.m_Label_CurSuitDetailPro;
                    label_CurSuitDetailPro2.text = string.Concat(new object[]
                    {
                        label_CurSuitDetailPro2.text,
                        current,
                        " + ",
                        dictionary[current]
                    });
                }
            }
        }
        // Not owned: the wear button is hidden and the craft button is offered. When the bag is
        // short, the detail icon is set to the unlock item.
        if (!this.m_HaveSuitIDdic.ContainsKey(SuitID))
        {
            this.m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(false);
            if (StaticMethod.GetItemNumInBag(suitCfg.m_SuitUnlockItem) >= suitCfg.m_ItemNum)
            {
                this.m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(true);
            }
            else
            {
                this.m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(true);
                this.m_SuitInfo.m_Sprite_CurSuitDetailUpItemIcon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(suitCfg.m_SuitUnlockItem).m_Icon;
            }
        }
        else
        {
            // Owned: the craft button is hidden. The worn outfit gets the marker on its row and no
            // wear button, while any other owned outfit gets the wear button.
            this.m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(false);
            // SuitID is cast to byte here, matching how the worn ID is stored.
            if (UnitySystemConf.SystemData.m_stFashion.m_ucFashionID == (byte)SuitID)
            {
                component.m_Sprite_CurSuitHad.gameObject.SetActive(true);
                this.m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(false);
            }
            else
            {
                component.m_Sprite_CurSuitHad.gameObject.SetActive(false);
                this.m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each of the four ChoseCharm handlers shows one charm info page and its selection frame, and
    /// hides the other three.
    /// </summary>
    public void ChoseCharm1(GameObject go)
    {
        this.m_SuitInfo.m_CharmInfo1.gameObject.SetActive(true);
        this.m_SuitInfo.m_CharmInfo2.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmInfo3.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmInfo4.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel1.gameObject.SetActive(true);
        this.m_SuitInfo.m_CharmBeSel2.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel3.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel4.gameObject.SetActive(false);
    }

    public void ChoseCharm2(GameObject go)
    {
        this.m_SuitInfo.m_CharmInfo1.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmInfo2.gameObject.SetActive(true);
        this.m_SuitInfo.m_CharmInfo3.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmInfo4.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel1.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel2.gameObject.SetActive(true);
        this.m_SuitInfo.m_CharmBeSel3.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel4.gameObject.SetActive(false);
    }

    public void ChoseCharm3(GameObject go)
    {
        this.m_SuitInfo.m_CharmInfo1.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmInfo2.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmInfo3.gameObject.SetActive(true);
        this.m_SuitInfo.m_CharmInfo4.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel1.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel2.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel3.gameObject.SetActive(true);
        this.m_SuitInfo.m_CharmBeSel4.gameObject.SetActive(false);
    }

    public void ChoseCharm4(GameObject go)
    {
        this.m_SuitInfo.m_CharmInfo1.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmInfo2.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmInfo3.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmInfo4.gameObject.SetActive(true);
        this.m_SuitInfo.m_CharmBeSel1.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel2.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel3.gameObject.SetActive(false);
        this.m_SuitInfo.m_CharmBeSel4.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills the four charm slots from Lvs, which needs at least four entries. Each slot gets its
    /// current level in two labels and the upgrade handler on its button. A slot whose level has
    /// reached m_CharmMaxLv has its next-level texts hidden, its button disabled and its max texts
    /// shown.
    /// </summary>
    public void ShowCharm(byte[] Lvs)
    {
        UILabel[] curLvLabels = new UILabel[]
        {
            this.m_SuitInfo.m_Label_CharmUp1CurLvl,
            this.m_SuitInfo.m_Label_CharmUp2CurLvl,
            this.m_SuitInfo.m_Label_CharmUp3CurLvl,
            this.m_SuitInfo.m_Label_CharmUp4CurLvl
        };
        UILabel[] nextLvLabels = new UILabel[]
        {
            this.m_SuitInfo.m_Label_CharmUp1NextLvl,
            this.m_SuitInfo.m_Label_CharmUp2NextLvl,
            this.m_SuitInfo.m_Label_CharmUp3NextLvl,
            this.m_SuitInfo.m_Label_CharmUp4NextLvl
        };
        UILabel[] lvNowLabels = new UILabel[]
        {
            this.m_SuitInfo.m_Label_CharmUp1LvNow,
            this.m_SuitInfo.m_Label_CharmUp2LvNow,
            this.m_SuitInfo.m_Label_CharmUp3LvNow,
            this.m_SuitInfo.m_Label_CharmUp4LvNow
        };
        GameObject[] charmUpButtons = new GameObject[]
        {
            this.m_SuitInfo.m_Button_CharmUp1,
            this.m_SuitInfo.m_Button_CharmUp2,
            this.m_SuitInfo.m_Button_CharmUp3,
            this.m_SuitInfo.m_Button_CharmUp4
        };
        UILabel[] nextTextLabels = new UILabel[]
        {
            this.m_SuitInfo.m_Label_CharmUp1NextText,
            this.m_SuitInfo.m_Label_CharmUp2NextText,
            this.m_SuitInfo.m_Label_CharmUp3NextText,
            this.m_SuitInfo.m_Label_CharmUp4NextText
        };
        UILabel[] needItemLabels = new UILabel[]
        {
            this.m_SuitInfo.m_Label_CharmUp1NeedItemNum,
            this.m_SuitInfo.m_Label_CharmUp2NeedItemNum,
            this.m_SuitInfo.m_Label_CharmUp3NeedItemNum,
            this.m_SuitInfo.m_Label_CharmUp4NeedItemNum
        };
        UILabel[] maxTextLabels = new UILabel[]
        {
            this.m_SuitInfo.m_Label_CharmUpMaxText1,
            this.m_SuitInfo.m_Label_CharmUpMaxText2,
            this.m_SuitInfo.m_Label_CharmUpMaxText3,
            this.m_SuitInfo.m_Label_CharmUpMaxText4
        };
        UILabel[] maxLabels = new UILabel[]
        {
            this.m_SuitInfo.m_Label_CharmUp1Max,
            this.m_SuitInfo.m_Label_CharmUp2Max,
            this.m_SuitInfo.m_Label_CharmUp3Max,
            this.m_SuitInfo.m_Label_CharmUp4Max
        };
        // Index i pairs Lvs[i] with the i-th entry of each array, and the button maps to slot i +
        // 1.
        for (int i = 0; i < 4; i++)
        {
            int level = (int)Lvs[i];
            lvNowLabels[i].text = level.ToString();
            curLvLabels[i].text = "Lv." + level.ToString();
            UIEventListener.Get(charmUpButtons[i]).onClick = new UIEventListener.VoidDelegate(this.CharmUp);
            if (!this.m_CharmUpButtenDic.ContainsKey(charmUpButtons[i]))
            {
                this.m_CharmUpButtenDic.Add(charmUpButtons[i], i + 1);
            }
            if (level >= this.m_CharmMaxLv)
            {
                nextTextLabels[i].gameObject.SetActive(false);
                needItemLabels[i].gameObject.SetActive(false);
                charmUpButtons[i].GetComponent<UIButton>().isEnabled = false;
                nextLvLabels[i].gameObject.SetActive(false);
                maxTextLabels[i].gameObject.SetActive(true);
                maxLabels[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sums the attribute bonuses of each owned main-hero outfit into one label, merging bonuses
    /// that share a display name. Two owned outfits giving 10 and 20 to the same attribute print
    /// that name with +30.
    /// </summary>
    public void ShowAllSuitPro()
    {
        Dictionary<int, CData_Suit_Element> all = CData_Suit.GetInstance().GetAll();
        Dictionary<string, int> dictionary = new Dictionary<string, int>();
        this.m_SuitInfo.m_Label_ProSuitValue.text = null;
        foreach (CData_Suit_Element current in all.Values)
        {
            if (current.m_HeroID == Data_HeroProperty.MainHeroID)
            {
                uint fashionFlags = UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion;
                // Same bit test as in Show, but read from the stored ownership flags rather than
                // from a parameter.
                for (int i = 0; i < current.m_SuitID; i++)
                {
                    fashionFlags /= 2u;
                }
                if (fashionFlags % 2u != 0u)
                {
                    if (current.m_AttrType1 != 0)
                    {
                        string attrKey = ((CData_Hero_Element.emAttr)current.m_AttrType1).ToString().Remove(0, 3);
                        string name = DataHelper.GetValue_ByIndex_AttributeName(attrKey).m_Name;
                        if (!dictionary.ContainsKey(name))
                        {
                            dictionary.Add(name, current.m_Val1);
                        }
                        else
                        {
                            dictionary[name] = dictionary[name] + current.m_Val1;
                        }
                    }
                    if (current.m_AttrType2 != 0)
                    {
                        string attrKey2 = ((CData_Hero_Element.emAttr)current.m_AttrType2).ToString().Remove(0, 3);
                        string name2 = DataHelper.GetValue_ByIndex_AttributeName(attrKey2).m_Name;
                        if (!dictionary.ContainsKey(name2))
                        {
                            dictionary.Add(name2, current.m_Val2);
                        }
                        else
                        {
                            dictionary[name2] = dictionary[name2] + current.m_Val2;
                        }
                    }
                    if (current.m_AttrType3 != 0)
                    {
                        string attrKey3 = ((CData_Hero_Element.emAttr)current.m_AttrType3).ToString().Remove(0, 3);
                        string name3 = DataHelper.GetValue_ByIndex_AttributeName(attrKey3).m_Name;
                        if (!dictionary.ContainsKey(name3))
                        {
                            dictionary.Add(name3, current.m_Val3);
                        }
                        else
                        {
                            dictionary[name3] = dictionary[name3] + current.m_Val3;
                        }
                    }
                }
            }
        }
        // Unlike the detail label, each line here ends with a newline, including the last.
        using (Dictionary<string, int>.KeyCollection.Enumerator attrEnumerator = dictionary.Keys.GetEnumerator())
        {
            while (attrEnumerator.MoveNext())
            {
                string attrName = attrEnumerator.Current;
                UILabel label_ProSuitValue = this.m_SuitInfo.m_Label_ProSuitValue;
                label_ProSuitValue.text = string.Concat(new object[]
                {
                    label_ProSuitValue.text,
                    attrName,
                    "+",
                    dictionary[attrName],
                    "\n"
                });
            }
        }
    }

    public void ShowAllCharm(byte[] Lvs)
    {
    }

    public void CharmUp(GameObject go)
    {
    }

    /// <summary>
    /// Requests crafting of the selected outfit when the bag holds enough unlock items; otherwise
    /// opens the item source frame for that item. Nothing local changes here; ownership is updated
    /// when SuitUpBack runs.
    /// </summary>
    public void SuitUp(GameObject go)
    {
        int suitId = this.m_NowSuit;
        int m_ItemNum = CData_Suit.GetInstance().GetValue_BySuitID(suitId).m_ItemNum;
        int m_SuitUnlockItem = CData_Suit.GetInstance().GetValue_BySuitID(suitId).m_SuitUnlockItem;
        int itemNumInBag = StaticMethod.GetItemNumInBag(m_SuitUnlockItem);
        if (itemNumInBag >= m_ItemNum)
        {
            C2SMsgCallFashion_Req request = new C2SMsgCallFashion_Req();
            // The ID is sent as a byte, so suit IDs must stay below 256: (byte)300 would send 44.
            request.m_ucFashionID = (byte)suitId;
            object[] args = new object[]
            {
                request
            };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_CALL_FASHION_REQ, args);
            return;
        }
        Mgr.UI.Active(FrameID.FRAME_ITEMFROM, m_SuitUnlockItem, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Applies a wear reply. It stores the worn ID, updates the craft and wear buttons and the worn
    /// marker, plays the effect and sounds, and refreshes the main hero and the city's battle
    /// heroes. Creat must have run first, because this method uses maincity.
    /// </summary>
    public void ChangeSuitBack(S2CMsgChangeFashion_Ret temp)
    {
        UnitySystemConf.SystemData.m_stFashion.m_ucFashionID = temp.m_ucFashionID;
        int fashionId = (int)UnitySystemConf.SystemData.m_stFashion.m_ucFashionID;
        this.m_NowSuitOnID = fashionId;
        if (!this.m_HaveSuitIDdic.ContainsKey(fashionId))
        {
            this.m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(false);
            if (StaticMethod.GetItemNumInBag(CData_Suit.GetInstance().GetValue_BySuitID(fashionId).m_SuitUnlockItem) >= CData_Suit.GetInstance().GetValue_BySuitID(fashionId).m_ItemNum)
            {
                this.m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(true);
            }
            else
            {
                this.m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(false);
                this.m_SuitInfo.m_Sprite_CurSuitDetailUpItemIcon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(CData_Suit.GetInstance().GetValue_BySuitID(fashionId).m_SuitUnlockItem).m_Icon;
            }
        }
        else
        {
            this.m_SuitInfo.m_Button_SuitUp.gameObject.SetActive(false);
            if ((int)UnitySystemConf.SystemData.m_stFashion.m_ucFashionID == fashionId)
            {
                // Clears the worn marker on every row, then sets it on the newly worn one, so only
                // one row carries it.
                foreach (int current in this.m_SuitIDdic.Keys)
                {
                    this.m_SuitIDdic[current].GetComponent<UI_SuitInfoUI>().m_Sprite_CurSuitHad.gameObject.SetActive(false);
                }
                this.m_SuitIDdic[this.m_NowSuitOnID].GetComponent<UI_SuitInfoUI>().m_Sprite_CurSuitHad.gameObject.SetActive(true);
                this.m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(false);
            }
            else
            {
                this.m_SuitIDdic[this.m_NowSuitOnID].GetComponent<UI_SuitInfoUI>().m_Sprite_CurSuitHad.gameObject.SetActive(false);
                this.m_SuitInfo.m_Button_SuitGetOn.gameObject.SetActive(true);
            }
        }
        // The effect instance goes into m_EffectList through its callback.
        Game.ResourceManager.Instance.AddTaskLoad("common_ui_suitdress", new Action<UnityEngine.Object>(this.CreatEffectCallBack2));
        MusicPlayer.StartPlayMusic("suit", false, 1f, true);
        // The extra voice line is skipped for IDs 1 and 3.
        if (fashionId != 1 && fashionId != 3)
        {
            MusicPlayer.StartPlayMusic("yindao_chuanshizhuang", false, 1f, true);
        }
        Game.ResourceManager.Instance.UpdateMainHero();
        this.maincity.ShowBattleHeros();
    }

    /// <summary>
    /// Replaces the preview model with the one for ID, then loads the ring effect for the main
    /// hero's quality tier, which is quality divided by ten. Quality 25 gives tier 2 and bundle
    /// common_guangquan2; anything below 10 gives tier 0 and no effect.
    /// </summary>
    public void RefashSuit(int ID)
    {
        this.createModelShow(ID);
        int qualityLevel = (int)(UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality / 10);
        if (qualityLevel > 0)
        {
            string bundleName = "common_guangquan" + qualityLevel;
            Game.ResourceManager.Instance.AddTaskLoad(bundleName, new Action<UnityEngine.Object>(this.ShowQualityEffect));
        }
    }

    /// <summary>
    /// Destroys the current model at once and records the expected name before the load starts, so
    /// CreatModel can tell whether a finished load is still wanted. No model is shown until that
    /// load arrives.
    /// </summary>
    private void createModelShow(int id)
    {
        if (null != this.m_HeroModel)
        {
            UnityEngine.Object.Destroy(this.m_HeroModel);
        }
        this.m_HeroModel = null;
        this.m_HeroModelName = CData_Suit.GetInstance().GetValue_BySuitID(id).m_UnitName;
        Game.ResourceManager.Instance.AddArtPrefab(this.m_HeroModelName, ResMgr.Resource.UFResUseType.USE_RUNTIME, new Action<UnityEngine.Object>(this.CreatModel), null, true, true);
    }

    /// <summary>
    /// Asks the server to wear the selected outfit. Nothing local changes here; ChangeSuitBack
    /// applies a wear reply.
    /// </summary>
    public void ChangeSuit(GameObject go)
    {
        C2SMsgChangeFashion_Req request = new C2SMsgChangeFashion_Req();
        request.m_ucFashionID = (byte)this.m_NowSuit;
        object[] args = new object[]
        {
            request
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_CHANGE_FASHION_REQ, args);
    }

    /// <summary>
    /// Handles a click on an outfit row. It looks up the row's suit ID, moves the highlight from
    /// the previous selection to this row, and refreshes the details and the preview. A row not
    /// registered in m_SuitInfoDic makes the lookup throw.
    /// </summary>
    public void ChoseSuit(GameObject go)
    {
        int suitId = this.m_SuitInfoDic[go];
        // For IDs above 1 with a valid configuration, a unit name that fails the package check
        // shows the patch tip and leaves the selection unchanged.
        if (suitId > 1)
        {
            CData_Suit_Element suitCfg = CData_Suit.GetInstance().GetValue_BySuitID(suitId);
            if (!suitCfg.GetError() && !MisaVia.LittlePackage.isArtHeroUnitNameValidate(suitCfg.m_UnitName))
            {
                MisaVia.LittlePackage.CheckTipLitPatch(true);
                return;
            }
        }
        // The previous m_NowSuit must have a row; m_NowSuit is updated only after the old row is
        // cleared.
        this.m_SuitIDdic[this.m_NowSuit].GetComponent<UI_SuitInfoUI>().m_SuitBeSel.SetActive(false);
        this.m_SuitIDdic[this.m_NowSuit].GetComponent<UI_SuitInfoUI>().m_Label_CurSuitName.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        go.GetComponent<UI_SuitInfoUI>().m_SuitBeSel.SetActive(true);
        go.GetComponent<UI_SuitInfoUI>().m_Label_CurSuitName.color = Color.white;
        this.m_NowSuit = suitId;
        this.ShowSuitDeiailInfo(suitId);
        this.RefashSuit(this.m_NowSuit);
    }

    /// <summary>
    /// Hooked to scroll bar changes and to drag end. With three rows or fewer, both arrows stay
    /// hidden. Otherwise the up arrow hides at the top (value exactly 0) and the down arrow at the
    /// bottom (exactly 1).
    /// </summary>
    private void RefreshArrow()
    {
        UIScrollBar scrollBar = this.m_SuitInfo.m_Sprite_SuitBG.GetComponentInChildren<UIScrollBar>();
        this.m_SuitInfo.m_Sprite_Up.enabled = true;
        this.m_SuitInfo.m_Sprite_Down.enabled = true;
        if (this.m_SuitInfoDic.Count <= 3)
        {
            this.m_SuitInfo.m_Sprite_Up.enabled = false;
            this.m_SuitInfo.m_Sprite_Down.enabled = false;
            return;
        }
        if (scrollBar.value == 0f)
        {
            this.m_SuitInfo.m_Sprite_Up.enabled = false;
            return;
        }
        if (scrollBar.value == 1f)
        {
            this.m_SuitInfo.m_Sprite_Down.enabled = false;
            return;
        }
    }

    /// <summary>
    /// Sets up scrolling and arrows for the current selection. If the scroll bar is missing, the
    /// first call creates it and wires RefreshArrow to it; later calls reuse it.
    /// </summary>
    private void ShowArrow()
    {
        UIScrollView scrollView = this.m_SuitInfo.m_Panel.GetComponent<UIScrollView>();
        UIScrollBar scrollBar = this.m_SuitInfo.m_Sprite_SuitBG.GetComponentInChildren<UIScrollBar>();
        if (!scrollBar)
        {
            scrollBar = this.m_SuitInfo.m_Sprite_SuitBG.gameObject.AddComponent<UIScrollBar>();
            scrollBar.foregroundWidget = NGUITools.AddSprite(scrollBar.gameObject, null, string.Empty);
            scrollView.verticalScrollBar = scrollBar;
            scrollBar.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.RefreshArrow)));
            scrollView.onDragFinished = new UIScrollView.OnDragNotification(this.RefreshArrow);
        }
        int suitIndex = this.GetSuitIndex();
        this.m_SuitInfo.m_Sprite_Up.enabled = true;
        this.m_SuitInfo.m_Sprite_Down.enabled = true;
        // Three rows fit without scrolling.
        if (this.m_SuitInfoDic.Count <= 3)
        {
            scrollView.enabled = false;
            this.m_SuitInfo.m_Sprite_Up.enabled = false;
            this.m_SuitInfo.m_Sprite_Down.enabled = false;
        }
        else
        {
            scrollView.enabled = true;
            // Jumps to the top when the selection is among the first rows, and to the bottom when
            // it is the last row. With 6 rows, index 2 gives value 0, index 5 gives value 1, and
            // index 4 leaves the position and both arrows as they are.
            if (suitIndex <= 3)
            {
                this.m_SuitInfo.m_Sprite_Up.enabled = false;
                scrollBar.value = 0f;
            }
            else if (suitIndex == this.m_SuitIDdic.Count - 1)
            {
                this.m_SuitInfo.m_Sprite_Down.enabled = false;
                scrollBar.value = 1f;
            }
        }
        scrollView.UpdatePosition();
    }

    /// <summary>
    /// Returns the list position of m_NowSuit in the same order SortSuitInfo uses, owned first and
    /// then the rest; returns 0 when the ID has no row.
    /// </summary>
    private int GetSuitIndex()
    {
        int index = 0;
        using (Dictionary<int, GameObject>.KeyCollection.Enumerator enumerator = this.m_HaveSuitIDdic.Keys.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                int current = enumerator.Current;
                if (this.m_NowSuit == current)
                {
                    return index;
                }
                index++;
            }
        }
        using (Dictionary<int, GameObject>.KeyCollection.Enumerator suitIdEnumerator = this.m_SuitIDdic.Keys.GetEnumerator())
        {
            while (suitIdEnumerator.MoveNext())
            {
                int suitId = suitIdEnumerator.Current;
                if (!this.m_HaveSuitIDdic.ContainsKey(suitId))
                {
                    if (this.m_NowSuit == suitId)
                    {
                        return index;
                    }
                    index++;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Switches to the suit tab. It closes the charm panel, shows details for the worn outfit, and
    /// moves the highlight and m_NowSuit to that outfit. It returns early if Creat has not yet
    /// bound the frame.
    /// </summary>
    public void SuitInterFace(GameObject go)
    {
		if (!this.mUI_Suit)
        {
            return;
        }
        this.mUI_Suit.SetActive(true);
        this.m_SuitInfo.m_GameObject_Suit.SetActive(true);
        Mgr.UI.GetPanel<CSuitCharm>(FrameID.FRAME_SUITCHARM).OnClose();
        this.ShowSuitDeiailInfo((int)UnitySystemConf.SystemData.m_stFashion.m_ucFashionID);
        foreach (int current in this.m_SuitIDdic.Keys)
        {
            // mUI_Suit Info is reused here as a scratch reference and ends pointing at the last
            // row visited.
            this.mUI_SuitInfo = this.m_SuitIDdic[current].GetComponent<UI_SuitInfoUI>();
            if (current == (int)UnitySystemConf.SystemData.m_stFashion.m_ucFashionID)
            {
                this.mUI_SuitInfo.m_SuitBeSel.SetActive(true);
                this.mUI_SuitInfo.m_Label_CurSuitName.color = Color.white;
                this.m_NowSuit = current;
            }
            else
            {
                this.mUI_SuitInfo.m_Label_CurSuitName.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
                this.mUI_SuitInfo.m_SuitBeSel.SetActive(false);
            }
        }
        // Leaves the charm board closed, with its toggle ready to open.
        this.ClosePro(null);
    }

    /// <summary>
    /// Switches to the charm tab by opening the charm frame and hiding the suit content.
    /// </summary>
    public void CharmInterFace(GameObject go)
    {
        this.mUI_Suit.SetActive(true);
        Mgr.UI.Active(FrameID.FRAME_SUITCHARM, null, true, eUIPrioType.Prio_Default);
        this.m_SuitInfo.m_GameObject_Suit.SetActive(false);
        this.ClosePro(null);
    }

    /// <summary>
    /// Applies a charm level-up reply. The aura type is 1-based, so its new level is stored in slot
    /// type minus one. A floating label is shown, plus a crit label when the level rose by more
    /// than one. Then the charm slots are redrawn, the effect plays, and task and red-dot state are
    /// refreshed.
    /// </summary>
    public void CharmUpBacK(S2CMsgUpAureLevel_Ret temp)
    {
        MusicPlayer.StartPlayMusic("meiliup", false, 1f, true);
        byte ucAureType = temp.m_ucAureType;
        // Read before the overwrite on the following lines, so the size of the jump can be
        // measured.
        byte oldLevel = UnitySystemConf.SystemData.m_stFashion.m_vecAura[(int)(ucAureType - 1)];
        float oldValue = 0f;
        float newValue = 0f;
        UnitySystemConf.SystemData.m_stFashion.m_vecAura[(int)(ucAureType - 1)] = temp.m_ucAureLevel;
        byte[] m_vecAura = UnitySystemConf.SystemData.m_stFashion.m_vecAura;
        Transform t = null;
        string attrName = null;
        string suffix = null;
        string prefix = null;
        string tail = null;
        // Byte operands are promoted to int, so the difference cannot wrap. A jump from 3 to 5 is
        // 2 and shows the crit label; a jump from 3 to 4 does not.
        if (temp.m_ucAureLevel - oldLevel > 1)
        {
            Color rhs_BG_color = new Color(0f, 0.77254903f, 0f);
            Color rhs_Num_color = new Color(0.6745098f, 1f, 0.8392157f);
            UINumber.CreatUINumberCrit(this.m_SuitInfo.m_CritAddPos.transform, "暴击", rhs_BG_color, rhs_Num_color);
        }
        t = this.m_SuitInfo.m_NormalAddPos.transform;
        byte aureType = ucAureType;
        // Picks the attribute label text for aura types 1 to 4; any other type leaves it null.
        switch (aureType)
        {
        case 1:
            attrName = "攻击力";
            break;
        case 2:
            attrName = "生命值";
            break;
        case 3:
            attrName = "黎明防御";
            break;
        case 4:
            attrName = "黑暗防御";
            break;
        }
        UINumber.CreatUINumber(t, string.Concat(new object[]
        {
            prefix,
            attrName,
            "+",
            newValue - oldValue,
            suffix,
            tail
        }), 0f);
        this.ShowCharm(m_vecAura);
        this.ShowAllCharm(m_vecAura);
        Game.ResourceManager.Instance.AddTaskLoad("common_ui_charmup", new Action<UnityEngine.Object>(this.CreatEffectCallBack3));
        // The task refresh runs only when the task frame exists.
        TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (taskFrame != null)
        {
            taskFrame.RefreshTask(new int[]
            {
                7
            }, new int[]
            {
                1
            }, true);
        }
        Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRedCharm();
    }

    /// <summary>
    /// Applies a craft reply. It stores the ownership flags from the server, and the first time
    /// this outfit is owned it registers the row as owned and refreshes hero stats. It then redraws
    /// details and totals and plays the effect. The crafted ID must already have a row in
    /// m_SuitIDdic.
    /// </summary>
    public void SuitUpBack(S2CMsgCallFashion_Ret temp)
    {
        byte ucFashionID = temp.m_ucFashionID;
        UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion = temp.m_uiFashionFlag;
        if (!this.m_HaveSuitIDdic.ContainsKey((int)ucFashionID))
        {
            this.m_HaveSuitIDdic.Add((int)ucFashionID, this.m_SuitIDdic[(int)ucFashionID]);
            Data_HeroProperty.GetData().RefreshHeroBySuitChange();
        }
        this.ShowSuitDeiailInfo((int)ucFashionID);
        // The row's count label is hidden because the outfit is now owned.
        this.m_SuitIDdic[(int)ucFashionID].GetComponent<UI_SuitInfoUI>().m_Label_SuitUpItemNum.gameObject.SetActive(false);
        this.ShowAllSuitPro();
        Game.ResourceManager.Instance.AddTaskLoad("common_ui_suitmake", new Action<UnityEngine.Object>(this.CreatEffectCallBack1));
        MusicPlayer.StartPlayMusic("hechengsuit", false, 1f, true);
        Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRedSuit();
    }

    /// <summary>
    /// Closes the panel; only a call with a sender plays the back-button sound. The model and
    /// quality effect are destroyed and nulled here, while effects in m_EffectList stay until the
    /// next RefreshShow.
    /// </summary>
    public void Close(GameObject go)
    {
		if (go != null)
		{
			MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
		}
		DeActive();

        if (this.m_HeroModel)
        {
            UnityEngine.Object.Destroy(this.m_HeroModel);
            this.m_HeroModel = null;
        }
        if (this.m_effect_quality)
        {
            UnityEngine.Object.Destroy(this.m_effect_quality);
            this.m_effect_quality = null;
        }
        UI_CityMainLogic.Instance().ResetMoneyInfo();
        Mgr.UI.GetPanel<CSuitCharm>(FrameID.FRAME_SUITCHARM).OnClose();
    }

    /// <summary>
    /// Forces the charm toggle into its close state and runs it. That hides the board, puts the
    /// model back in front of the role frame background, and leaves the toggle ready to open.
    /// </summary>
    private void ClosePro(GameObject go)
    {
        this.m_booBtnCtrl = false;
        this.m_booBtnCharmCtrl = false;
        this.ShowAndCloseCharmPro(null);
    }

    /// <summary>
    /// Each effect callback spawns the loaded prefab at the hero anchor's local origin at unit
    /// scale and records it in m_EffectList so RefreshShow can destroy it. A failed load is logged
    /// and nothing is spawned.
    /// </summary>
    private void CreatEffectCallBack1(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model common_ui_suitmake failed!");
            return;
        }
        GameObject gameObject = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        gameObject.transform.parent = this.m_SuitInfo.m_heropos.transform;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        this.m_EffectList.Add(gameObject);
        OpenRoleFrame panel = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);
        // This effect and the dress effect are ordered before the role frame's B2HI background;
        // the charm effect is ordered before its bg sprite.
        if (panel.m_RoleFrameInfo && panel.m_RoleFrameInfo.m_Background_B2HI)
        {
            ChangeRenderQueue.SetGoBeforeTarget(gameObject, panel.m_RoleFrameInfo.m_Background_B2HI);
        }
    }

    private void CreatEffectCallBack2(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.WarnFormat("Load Model {0} failed!", new object[]
            {
                "common_ui_suitdress"
            });
            return;
        }
        GameObject gameObject = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        gameObject.transform.parent = this.m_SuitInfo.m_heropos.transform;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        this.m_EffectList.Add(gameObject);
        OpenRoleFrame panel = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);
        if (panel.m_RoleFrameInfo && panel.m_RoleFrameInfo.m_Background_B2HI)
        {
            ChangeRenderQueue.SetGoBeforeTarget(gameObject, panel.m_RoleFrameInfo.m_Background_B2HI);
        }
    }

    private void CreatEffectCallBack3(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model common_ui_charmup failed!");
            return;
        }
        GameObject gameObject = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        gameObject.transform.parent = this.m_SuitInfo.m_heropos.transform;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        this.m_EffectList.Add(gameObject);
        OpenRoleFrame panel = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);
        if (panel.m_RoleFrameInfo && panel.m_RoleFrameInfo.m_Sprite_bg)
        {
            ChangeRenderQueue.SetGoBeforeTarget(gameObject, panel.m_RoleFrameInfo.m_Sprite_bg);
        }
    }

    /// <summary>
    /// Keeps the current ring effect when its name contains the current quality tier; otherwise
    /// replaces it with the loaded one. The tier check runs before the null check, so a failed load
    /// still removes a ring of the wrong tier.
    /// </summary>
    private void ShowQualityEffect(UnityEngine.Object obj)
    {
        int qualityLevel = (int)(UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality / 10);
        if (this.m_effect_quality)
        {
            if (!this.m_effect_quality.name.Contains(qualityLevel.ToString()))
            {
                UnityEngine.Object.Destroy(this.m_effect_quality);
                this.m_effect_quality = null;
            }
            else
            {
                return;
            }
        }
        if (obj == null)
        {
            return;
        }
        // Tilted -15 degrees on X and placed 6 units below the anchor.
        this.m_effect_quality = (UnityEngine.Object.Instantiate(obj, this.m_SuitInfo.m_heropos.transform.position, Quaternion.Euler(new Vector3(-15f, 0f, 0f))) as GameObject);
        this.m_effect_quality.transform.parent = this.m_SuitInfo.m_heropos.transform;
        this.m_effect_quality.transform.localPosition = new Vector3(0f, -6f, 0f);
        OpenRoleFrame panel = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME);
        if (panel.m_RoleFrameInfo && panel.m_RoleFrameInfo.m_Sprite_bg)
        {
            ChangeRenderQueue.SetGoBeforeTarget(this.m_effect_quality, panel.m_RoleFrameInfo.m_Sprite_bg);
        }
    }

    /// <summary>
    /// Toggles the charm property board on m_booBtnCharmCtrl, and the flag flips each time. Opening
    /// shows the board, draws the model behind the board background and pushes the board to z
    /// -1000. Closing hides the board and draws the model in front of the role frame background.
    /// </summary>
    private void ShowAndCloseCharmPro(GameObject go)
    {
        if (this.m_booBtnCharmCtrl)
        {
            this.m_SuitInfo.m_GameObject_CharmProBoard.SetActive(true);
            if (this.m_HeroModel && this.m_SuitInfo && this.m_SuitInfo.m_Sprite_CharmProBoardBG)
            {
                ChangeRenderQueue.SetGoBehindTarget(this.m_HeroModel, this.m_SuitInfo.m_Sprite_CharmProBoardBG);
            }
            this.m_SuitInfo.m_GameObject_CharmProBoard.transform.localPosition = new Vector3(this.m_SuitInfo.m_GameObject_CharmProBoard.transform.localPosition.x, this.m_SuitInfo.m_GameObject_CharmProBoard.transform.localPosition.y, -1000f);
            this.m_booBtnCharmCtrl = false;
            return;
        }
        this.m_SuitInfo.m_GameObject_CharmProBoard.SetActive(false);
        if (this.m_HeroModel && OpenRoleFrame.Instance().m_RoleFrameInfo && OpenRoleFrame.Instance().m_RoleFrameInfo.m_Sprite_bg)
        {
            ChangeRenderQueue.SetGoBeforeTarget(this.m_HeroModel, OpenRoleFrame.Instance().m_RoleFrameInfo.m_Sprite_bg);
        }
        this.m_booBtnCharmCtrl = true;
    }
}
