/*
 * Runs a four-card flip reward panel. It lays out the reward items from
 * UnitySystemConf.SystemData.TurnCardItemInfos face up, counts down, then clears them behind card
 * backs so the player can pay to reveal cards one at a time or all at once. ActiveComplete resets
 * the flags and counters, builds the widgets through Creat, then calls ShowUI, which starts the
 * PlayRandomReward1 intro coroutine. Confirming, or the first countdown running out, starts
 * PlayRandomReward2, which clears the icons, plays the card tweens and shows the pay buttons. Card
 * clicks send a turn-card request, and ShowOneReward and ShowAllReward display the returned items
 * while ShowMoney updates the prices. Update drives the countdowns and the delayed close, and
 * OnBtnClose loads the main city and reopens a stage-specific panel in OnSwitchComplete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State lives in instance fields shared by the button callbacks, the coroutines started on
/// Mgr.Instance and Update, so a flag set on one path (bTurnCardOver, bWaitTurnCardOver,
/// bCloseView, bGoHome) changes what the others do.
/// </summary>
internal class CRandomReward : UIBasePanel
{
    /// <summary>
    /// Root object of the panel, taken from FrameObj on first build; m_UIInfo is the widget holder
    /// component fetched from it.
    /// </summary>
    public UnityEngine.GameObject m_UIView;
    public UI_RandomRewardUI m_UIInfo;

    //固定的奖池物品位置信息
    private UnityEngine.GameObject[] RewardPos;
    /// <summary>
    /// Price line per slot, index-aligned with RewardPos (slots 0 to 3); ShowOneReward hides the
    /// line of a revealed slot.
    /// </summary>
    private UnityEngine.GameObject[] RewardPrice;
    /// <summary>
    /// True for each slot already revealed; ShowUI resets all four to false, and ShowAllReward
    /// fills the still-false slots in ascending order.
    /// </summary>
    private bool[] RewardHasGet;
    /// <summary>
    /// Number of cards revealed since ShowUI reset it to 0; it picks the next request number in
    /// OnCloose and the price row in ShowMoney, and any value above 0 lets OnBtnClose and OnGoHome
    /// leave at once.
    /// </summary>
    public int CurOpenNum;

    // 离开计时器
    private float fTimeTemp;
    /// <summary>
    /// Time of the last tick of the close countdown; set on activation and then once per second
    /// while a close is pending.
    /// </summary>
    private float fTimeTemp_Close;
    /// <summary>
    /// Read in PlayRandomReward1 only, where the value stored under key 53 is shown on the war
    /// money labels.
    /// </summary>
    public Dictionary<int, int> m_ItemIDAndItemNumInfos = new Dictionary<int, int>();
    /// <summary>
    /// Slot of the card the player last chose, or 0 for an automatic pick; -1 after ShowUI, and
    /// ShowOneReward uses it when called without an index.
    /// </summary>
    public int nIndex = -1;
    /// <summary>
    /// Seconds of the pre-flip countdown; nSec is the countdown while cards can be bought.
    /// ActiveComplete sets them back to 33 and 30 each time.
    /// </summary>
    public int nFst = 33;
    public int nSec = 30;
    /// <summary>
    /// Seconds to wait once a close is pending; ActiveComplete sets it to 3, overriding this
    /// initial 5.
    /// </summary>
    public int nCloseTime = 5;
    /// <summary>
    /// Item icon objects currently shown, mapped to their item id; the objects are destroyed and
    /// the map cleared in ShowUI, PlayRandomReward2 and ShowAllReward.
    /// </summary>
    public Dictionary<GameObject, int> m_ItemUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each of the four pay buttons to its slot index so OnCloose and ShowOneReward can go
    /// between a button and a card.
    /// </summary>
    public Dictionary<GameObject, int> m_ItemBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Set by ShowSoulEffect when any listed item has type 5; PlayRandomReward2 uses it to decide
    /// whether the cover effects are shown.
    /// </summary>
    private bool bHasSoul;
    /// <summary>
    /// Server time at activation; Update marks the flip over once more than 60 seconds have passed
    /// since then.
    /// </summary>
    private uint uiTimeSever;
    /// <summary>
    /// True once no more cards may be flipped; it stops the countdown block of Update and starts
    /// its close countdown.
    /// </summary>
    public bool bTurnCardOver = true;
    /// <summary>
    /// False during the pre-flip phase, when Update counts nFst; true after the flip starts, when
    /// Update counts nSec.
    /// </summary>
    public bool bWaitTurnCardOver = true;
    /// <summary>
    /// These two flags make OnCloose ignore further clicks and make Update close the panel after
    /// nCloseTime.
    /// </summary>
    public bool bCloseView = false;
    public bool bGoHome = false;

    /// <summary>
    /// Cover, back and soul-card anchors per slot, filled in Initialization; the effect arrays
    /// below are index-aligned with them.
    /// </summary>
    private UISprite[] ClosePic;
    private UISprite[] OpenPic;
    private UISprite[] SoulCardPic;
    #region 特效

    private string _ClosecardEffectName = "common_ui_card_01";
    private string _OpencardEffectName = "common_ui_card_02";
    private string _SoulCardEffect = "common_ui_card_01";
    /// <summary>
    /// Cover effect instance per slot, created lazily by PlayEff; a null entry means no effect
    /// exists for that slot yet.
    /// </summary>
    public GameObject[] m_effect_ClosePic = new GameObject[4] { null, null, null, null };
    public GameObject[] m_effect_SoulCardPic = new GameObject[4] { null, null, null, null };//存放的是对应index位置的灵魂卡特效

    /// <summary>
    /// Back sprite of the slot being revealed, set in ShowOneReward and read in PlayEffStart once
    /// the effect resource has loaded.
    /// </summary>
    private UnityEngine.GameObject CurSprite;
    private string _lightEffect = "common_ui_light_new_02";
    /// <summary>
    /// Set after PlaySoulCardEff has created the soul effects, so a later ShowUI can toggle them at
    /// once.
    /// </summary>
    private bool effectOK = false;
    #endregion

    #region 音效
    private UnityEngine.GameObject goMusic;
    #endregion


    public CRandomReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        :
        base(id, resName, impower)
    {

    }

    public override void  Active(object arg)
    {
    	base.Active (arg);
    }
    protected override void ActiveComplete()
    {
        // Each activation starts in the pre-flip phase with fresh timers; the reset must come
        // before the timeout check, because OnBtnClose reads bTurnCardOver.
        bTurnCardOver = false;
        bWaitTurnCardOver = false;
        fTimeTemp = UnityEngine.Time.time;
        fTimeTemp_Close = UnityEngine.Time.time;
        nSec = 30;
        nFst = 33;
        nCloseTime = 3;
        bCloseView = false;//首次打开界面时，初始化是否是关闭界面
        bGoHome = false;
        bHasSoul = false;
        //根据上次领取时间判断（诸神挑宝时间过长开启这里仍然保留提前结束的机制,如果判断成功，直接进入游戏）
        if (CTools.Instance().GetSeverTime() - UnitySystemConf.SystemData.m_uiTurnCardCDServerTime > 9*60)
        {
            // More than 540 seconds (9*60) after m_uiTurnCardCDServerTime the panel only shows a
            // tip and leaves: OnBtnClose sees bTurnCardOver and loads the main city, and Creat and
            // ShowUI never run.
            bTurnCardOver = true;
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10078, null);//结算超时
            OnBtnClose(null);
            return;
        }

        uiTimeSever = CTools.Instance().GetSeverTime();

        // Creat must run before ShowUI, which reads m_UIInfo and the slot arrays built in
        // Initialization.
        Creat();
        base.ActiveComplete();
        ShowUI();
    }
    public void Creat()
    {
        // Widget lookup and listener wiring run only while BeCreate is false; the atlas binding
        // below runs on every activation because DeActive releases the PVP atlas.
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
        }
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardCover0, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardBg0, Enum_PrefabName.UI_Atlas_PVP);

        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardCover1, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardBg1, Enum_PrefabName.UI_Atlas_PVP);

        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardCover2, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardBg2, Enum_PrefabName.UI_Atlas_PVP);

        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardCover3, Enum_PrefabName.UI_Atlas_PVP);
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Sprite_RewardBg3, Enum_PrefabName.UI_Atlas_PVP);
    }
    private void Initialization()
    {
        // Builds the per-slot arrays in slot order 0 to 3 and wires the buttons; every method that
        // takes a slot index relies on this order.
        m_UIInfo = m_UIView.GetComponent<UI_RandomRewardUI>();
        RewardPos = new GameObject[] { m_UIInfo.m_GameObject_RewardIcon0, m_UIInfo.m_GameObject_RewardIcon1, m_UIInfo.m_GameObject_RewardIcon2, m_UIInfo.m_GameObject_RewardIcon3 };
        RewardPrice = new GameObject[] { m_UIInfo.m_GameObject_LineBg0, m_UIInfo.m_GameObject_LineBg1, m_UIInfo.m_GameObject_LineBg2, m_UIInfo.m_GameObject_LineBg3 };

        UIEventListener.Get(m_UIInfo.m_Button_pay0).onClick = OnCloose;
        UIEventListener.Get(m_UIInfo.m_Button_pay1).onClick = OnCloose;
        UIEventListener.Get(m_UIInfo.m_Button_pay2).onClick = OnCloose;
        UIEventListener.Get(m_UIInfo.m_Button_pay3).onClick = OnCloose;
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClose;
        UIEventListener.Get(m_UIInfo.m_Button_GetAll).onClick = OnGetAll;
        UIEventListener.Get(m_UIInfo.m_Button_confirm).onClick = OnStartReward;
        UIEventListener.Get(m_UIInfo.m_Button_GoHome).onClick = OnGoHome;
        // Dictionary.Add throws on a key that is already present, so this block must run once per
        // panel instance.
        m_ItemBtnInfos.Add(m_UIInfo.m_Button_pay0, 0);
        m_ItemBtnInfos.Add(m_UIInfo.m_Button_pay1, 1);
        m_ItemBtnInfos.Add(m_UIInfo.m_Button_pay2, 2);
        m_ItemBtnInfos.Add(m_UIInfo.m_Button_pay3, 3);
        ClosePic = new UISprite[] { m_UIInfo.m_Sprite_RewardCoverEffect0, m_UIInfo.m_Sprite_RewardCoverEffect1, m_UIInfo.m_Sprite_RewardCoverEffect2, m_UIInfo.m_Sprite_RewardCoverEffect3 };
        OpenPic = new UISprite[] { m_UIInfo.m_Sprite_RewardBgEffect0, m_UIInfo.m_Sprite_RewardBgEffect1, m_UIInfo.m_Sprite_RewardBgEffect2, m_UIInfo.m_Sprite_RewardBgEffect3 };
        SoulCardPic = new UISprite[] { m_UIInfo.m_Sprite_RewardEffect0, m_UIInfo.m_Sprite_RewardEffect1, m_UIInfo.m_Sprite_RewardEffect2, m_UIInfo.m_Sprite_RewardEffect3 };

    }

    private void PlaySoulCardEff(UnityEngine.Object obj)
    {
        // Creates one hidden soul effect under each SoulCardPic slot that does not have one yet,
        // then refreshes which slots show it.
        if (null == obj) { return; }

        for (int i = 0; i < m_effect_SoulCardPic.Length; i++)
        {
            if (m_effect_SoulCardPic[i] == null)
            {
                m_effect_SoulCardPic[i] = GameObject.Instantiate(obj,
                    SoulCardPic[i].transform.position,
                    Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
                m_effect_SoulCardPic[i].transform.parent = SoulCardPic[i].transform;
                m_effect_SoulCardPic[i].transform.localPosition = new Vector3(0, 0, 0);
                m_effect_SoulCardPic[i].transform.localScale = Vector3.one;
                // Placed behind its sprite in render order, while the cover effects in PlayEff are
                // placed in front of theirs.
                ChangeRenderQueue.SetGoBehindTarget(m_effect_SoulCardPic[i], SoulCardPic[i]);
                m_effect_SoulCardPic[i].SetActive(false);
            }
        }
        // Records that the effects exist, then applies the type-5 check of ShowSoulEffect to the
        // new objects.
        effectOK = true;
        if (effectOK)
        {
            ShowSoulEffect();
        }
    }
    private void PlayEff(UnityEngine.Object obj)
    {
        // Creates one hidden cover effect per empty ClosePic slot; ShowCloseEffect and
        // ShowOneReward later toggle them.
        if (null == obj) { return; }

        for (int i = 0; i < m_effect_ClosePic.Length; i++)
        {
            if (m_effect_ClosePic[i] == null)
            {
                m_effect_ClosePic[i] = GameObject.Instantiate(obj,
                    ClosePic[i].transform.position,
                    Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
                m_effect_ClosePic[i].transform.parent = ClosePic[i].transform;
                m_effect_ClosePic[i].transform.localPosition = new Vector3(0, 0, 0);
                m_effect_ClosePic[i].transform.localScale = Vector3.one;
                ChangeRenderQueue.SetGoBeforeTarget(m_effect_ClosePic[i], ClosePic[i]);
                m_effect_ClosePic[i].gameObject.SetActive(false);
            }
        }
    }
    //显示特效
    private void ShowCloseEffect(bool bShow)
    {
        // Slots with no cover effect created are skipped.
        for (int i = 0; i < m_effect_ClosePic.Length; i++)
        {
            if (m_effect_ClosePic[i] != null)
                m_effect_ClosePic[i].gameObject.SetActive(bShow);
        }
       
    }
    private void ShowSoulStartEffect(int nIndex, bool bShow)
    {
        // Toggles the cover effect of one slot; an index at or past the array length, or a missing
        // effect, is ignored.
        if (nIndex < m_effect_ClosePic.Length && m_effect_ClosePic[nIndex] != null)
            m_effect_ClosePic[nIndex].gameObject.SetActive(bShow);
    }

    private void RefMoneyNum(string strText)
    {
        // All four cards show the same price text and icon, because only one card price applies at
        // a time (see ShowMoney).
        m_UIInfo.m_Label_NeedMoney0.text = strText;
        m_UIInfo.m_Label_NeedMoney1.text = strText;
        m_UIInfo.m_Label_NeedMoney2.text = strText;
        m_UIInfo.m_Label_NeedMoney3.text = strText;
    }
    private void RefMoneyIconPic(string strIconPic)
    {
        m_UIInfo.m_Sprite_NeedMoney0.spriteName = strIconPic;
        m_UIInfo.m_Sprite_NeedMoney1.spriteName = strIconPic;
        m_UIInfo.m_Sprite_NeedMoney2.spriteName = strIconPic;
        m_UIInfo.m_Sprite_NeedMoney3.spriteName = strIconPic;
        
    }


    #region 协议
    /// <summary>
    /// 点击翻出一张卡
    /// </summary>
    /// <param name="go"></param>
    private void OnCloose(GameObject go)
    {
        // Once a close or go-home has been requested, further card clicks are dropped.
        if (bCloseView || bGoHome) return;
        if (go != null)
        {
            // The indexer throws for an object that is not one of the four registered pay buttons;
            // a null caller (timeout, close, go home) picks slot 0.
            nIndex = m_ItemBtnInfos[go];
        }
        else
        {
            nIndex = 0;
        }
        C2SMsgReqTurnCard req = new C2SMsgReqTurnCard();
        // The request number is the card count after this flip: with one card already open,
        // m_ucNum is 2.
        req.m_ucNum = (byte)(CurOpenNum + 1);
        object[] objs = {
							req
						};
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_TURN_CARD, objs);

    }
    /// <summary>
    /// 确定开始翻牌
    /// </summary>
    /// <param name="go"></param>
    private void OnStartReward(GameObject go)
    {
        // Switches Update to the nSec countdown; the same four steps run in Update when nFst
        // reaches 0.
        bWaitTurnCardOver = true;
        // Runs on Mgr.Instance rather than on this panel object, so the coroutine continues while
        // the panel is in use.
        Mgr.Instance.StartCoroutine(PlayRandomReward2());
        m_UIInfo.m_Button_confirm.SetActive(false);
        m_UIInfo.m_GameObject_GetAll.SetActive(false);
    }
    /// <summary>
    /// 回家
    /// </summary>
    /// <param name="go"></param>
    private void OnGoHome(GameObject go)
    {
        // With the flip over or at least one card taken, the panel closes and the main city is
        // loaded; OnBtnClose already starts that load with OnSwitchComplete.
        if (bTurnCardOver || CurOpenNum > 0)
        {
            OnBtnClose(null);
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null);
            return;
        }
        else
        {
            if (!bWaitTurnCardOver)//未开始翻牌
            {
                // Before the flip has started, this click only starts it; leaving needs a further
                // click.
                OnStartReward(null);
            }
            else if (CurOpenNum <= 0)
            {
                // OnCloose must run before bGoHome is set, since it returns at once when bGoHome
                // is true; Update then closes after nCloseTime and loads the main city.
                OnCloose(null);
                bGoHome = true;
            }
        }

    }
    /// <summary>
    /// 全部翻牌领取物品
    /// </summary>
    /// <param name="go"></param>
    private void OnGetAll(GameObject go)
    {
        C2SMsgReqTurnCard req = new C2SMsgReqTurnCard();
        // A count of 0 asks for all remaining cards; ShowAllReward displays the result.
        req.m_ucNum = 0;
        object[] objs = {
							req
						};
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_TURN_CARD, objs);
    }
    #endregion 协议

    public override void DeActive()
    {
        // Releases the PVP atlas bound in Creat only if the panel is active.
        if (actived)
        {
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_PVP);
        }

        base.DeActive();

    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnClose(GameObject go)
    {
        // Leaves only when the flip is over or at least one card is taken; otherwise it requests a
        // card at slot 0 and sets bCloseView so Update closes later.
        if (bTurnCardOver || CurOpenNum > 0)
        {
            if (go != null)
            {
                // The back sound plays only for a real button click, not for the calls from timers
                // or other methods, which pass null.
                MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);
            }
            DeActive();
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null,OnSwitchComplete);
            return;
        }
        // The request comes before bCloseView is set, because OnCloose ignores calls once
        // bCloseView is true.
        OnCloose(null);
        bCloseView = true;
    }


    public void OnSwitchComplete(SceneType type)
    {
        // Reopens the panel that fits the stage type of the current pass ID once the main city has
        // loaded; stage types not listed open nothing.
        CData_EctypeCfg_Element stageCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        switch (stageCfg.m_EctypeDifficulty)
        {
            case (int)EctypeType.PVPMoreHero:
                // Clears nGetDiamond on the rank-up panel before opening the multi-hero PVP frame.
                Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).nGetDiamond = 0;
                Mgr.UI.Active(FrameID.FRAME_PVPMOREHERO);
                break;
            case (int)EctypeType.Activity14:
            case (int)EctypeType.Activity15:
            case (int)EctypeType.Activity16:
            case (int)EctypeType.Activity17:
                Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING);
                break;
            case (int)EctypeType.Castle:
                BattleLoseFrame battleLoseFrame = Mgr.UI.GetPanel<BattleLoseFrame>(FrameID.BATTLELOSE_FRAME);
                // For castle stages, the info frame opens only if the lose frame flagged
                // m_bBloodFail, and that flag is cleared so it fires once.
                if (battleLoseFrame.m_bBloodFail)
                {
                    battleLoseFrame.m_bBloodFail = false;
                    Mgr.UI.Active(FrameID.ECTYPEINFOGENERAL_FRAME);
                }
                break;
            case (int)EctypeType.UnionPVPMoreHero:
                Mgr.UI.Active(FrameID.FRAME_UNITIONPVP);
                break;
        }


    }


    //显示UI
    private void ShowUI()
    {
        // Resets the display for a new round: covers hidden, countdown showing nFst, cards turned
        // back, counters and slot flags cleared, and old icons destroyed.
        ShowCloseEffect(false);
        m_UIInfo.m_Label_Countdown.gameObject.SetActive(true);
        m_UIInfo.m_GameObject_GetAll.SetActive(true);
        m_UIInfo.m_Label_Countdown.text = nFst.ToString();
        InitCard();
        CurOpenNum = 0;
        nIndex = -1;
        RewardHasGet = new[] { false, false, false, false };
        // Icons left from the previous round are destroyed before the map is cleared, so none stay
        // parented under the slots.
        foreach (var key in m_ItemUIInfos.Keys)
        {
            UISystem.Destroy(key);
        }
        m_ItemUIInfos.Clear();
        // Entries past the fourth are ignored, and an itemId of 0 leaves that slot empty.
        for (int i = 0; i < UnitySystemConf.SystemData.TurnCardItemInfos.Length; i++)
        {
            if (i < RewardPos.Length)
            {
                if (UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId != 0)
                {
                    float fScalePic = 1;
                    var go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                    go.transform.parent = RewardPos[i].transform;

                    go.transform.localPosition = UnityEngine.Vector3.zero;
                    go.transform.localRotation = Quaternion.Euler(new UnityEngine.Vector3(0f, 0f, 0f));//初始旋转特殊处理
                    go.transform.localScale = UnityEngine.Vector3.one * fScalePic;
                    // The icons are registered here and made active in PlayRandomReward1 after its
                    // intro wait.
                    m_ItemUIInfos.Add(go, UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId);
                    CData_Item_Element itemValue = CData_Item.GetInstance().GetValue_ByItemID(UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId);
                    if (!itemValue.GetError())
                    {
                        go.transform.FindChild("m_name").GetComponent<UILabel>().text = itemValue.m_ItemName;
                    }

                    go.AddComponent<UIEquipPro>().SetItemPro(UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId);
                    go.GetComponent<UIEquipPro>().ShowNum(UnitySystemConf.SystemData.TurnCardItemInfos[i].itemNum);
                    // Sets the name again without the error check above, so it depends on the
                    // lookup returning a usable element.
                    go.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId).m_ItemName;
                    UIEventListener.Get(go).onPress = IconPress;
                    go.transform.FindChild("m_name").gameObject.SetActive(true);
                }
            }
        }
        // ShowMoney(0) shows the free first card and the full get-all cost.
        Mgr.Instance.StartCoroutine(PlayRandomReward1());
        ShowMoney(CurOpenNum);
        // Soul effects exist only after PlaySoulCardEff has run; until then this refresh is
        // skipped.
        if (effectOK)
        {
            ShowSoulEffect();
        }
    }
    private void ShowSoulEffect()
    {
        // All soul effects are hidden first; each listed slot then shows its effect only if its
        // item has type 5.
        for (int i = 0; i < m_effect_SoulCardPic.Length; i++)
        {
            if (m_effect_SoulCardPic[i])
            {
                m_effect_SoulCardPic[i].SetActive(false);
            }
        }
        for (int i = 0; i < UnitySystemConf.SystemData.TurnCardItemInfos.Length; i++)
        {
            if (i < RewardPos.Length)
            {
                if (UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId != 0)
                {
                    CData_Item_Element itemValue = CData_Item.GetInstance().GetValue_ByItemID(UnitySystemConf.SystemData.TurnCardItemInfos[i].itemId);
                    if (!itemValue.GetError())
                    {
                        if (m_effect_SoulCardPic[i])
                        {
                            m_effect_SoulCardPic[i].SetActive(itemValue.m_Type == 5);
                        }
                        if (itemValue.m_Type == 5)
                        {
                            bHasSoul = true;
                        }
                    }

                }
            }
        }
    }

    private void InitCard()
    {
        // Covers face front (0 degrees) and backs start at -90 degrees about Y, so they begin
        // edge-on until the card tweens turn them.
        m_UIInfo.m_Sprite_RewardCover0.transform.localRotation = Quaternion.Euler(new UnityEngine.Vector3(0f, 0f, 0f));
        m_UIInfo.m_Sprite_RewardCover1.transform.localRotation = Quaternion.Euler(new UnityEngine.Vector3(0f, 0f, 0f));
        m_UIInfo.m_Sprite_RewardCover2.transform.localRotation = Quaternion.Euler(new UnityEngine.Vector3(0f, 0f, 0f));
        m_UIInfo.m_Sprite_RewardCover3.transform.localRotation = Quaternion.Euler(new UnityEngine.Vector3(0f, 0f, 0f));
        m_UIInfo.m_Sprite_RewardBg0.transform.localRotation = Quaternion.Euler(new UnityEngine.Vector3(0f, -90f, 0f));
        m_UIInfo.m_Sprite_RewardBg1.transform.localRotation = Quaternion.Euler(new UnityEngine.Vector3(0f, -90f, 0f));
        m_UIInfo.m_Sprite_RewardBg2.transform.localRotation = Quaternion.Euler(new UnityEngine.Vector3(0f, -90f, 0f));
        m_UIInfo.m_Sprite_RewardBg3.transform.localRotation = Quaternion.Euler(new UnityEngine.Vector3(0f, -90f, 0f));

    }
    public IEnumerator PlayRandomReward1()
    {
        // Pass IDs 0 and 10 first play a win or lose intro lasting 3 seconds (1 + 2); other IDs go
        // straight to the cards, and confirm shows 0.2 seconds later.
        if (Mgr.Prop.WorldMap.PassID == 0 || Mgr.Prop.WorldMap.PassID == 10)
        {
            UISceneLoading.Instance.StopbattleBGMusic();
            m_UIInfo.m_uiWinPos.SetActive(UnitySystemConf.SystemData.m_PVPWin);
            m_UIInfo.m_uiLosePos.SetActive(!UnitySystemConf.SystemData.m_PVPWin);
            if (UnitySystemConf.SystemData.m_PVPWin)
            {
                MusicPlayer.StartPlayMusic("battlesucess", false, 1f, true);
            }
            else
            {
                MusicPlayer.StartPlayMusic("battleover", false, 1f, true);
            }
            m_UIInfo.m_uipos.SetActive(false);
            TweenScale tweenscaleCheckoutView = m_UIInfo.m_WinHeadBG.GetComponent<TweenScale>();
            if (tweenscaleCheckoutView != null)
            {
                tweenscaleCheckoutView.ResetToBeginning();
                tweenscaleCheckoutView.PlayForward();
            }
            // The count under key 53, or 0 if that key is absent, is shown on both the win and
            // lose labels.
            int nCoinCount = 0;
            foreach (var v in m_ItemIDAndItemNumInfos)
            {
                if (v.Key == 53)
                {
                    nCoinCount = v.Value;
                    break;
                }
            }
            // The war money widgets are shown only for pass ID 0; pass ID 10 keeps them hidden.
            m_UIInfo.m_WarMoneyLose.SetActive(0 == Mgr.Prop.WorldMap.PassID);
            m_UIInfo.m_WarMoneyWin.SetActive(0 == Mgr.Prop.WorldMap.PassID);
            m_UIInfo.m_Label_WarMoneyWin.text = nCoinCount.ToString();
            m_UIInfo.m_Label_WarMoneyLose.text = nCoinCount.ToString();
            tweenscaleCheckoutView = m_UIInfo.m_WarMoneyWin.GetComponent<TweenScale>();
            if (tweenscaleCheckoutView != null)
            {
                tweenscaleCheckoutView.ResetToBeginning();
                tweenscaleCheckoutView.PlayForward();
            }
            tweenscaleCheckoutView = m_UIInfo.m_WarMoneyLose.GetComponent<TweenScale>();
            if (tweenscaleCheckoutView != null)
            {
                tweenscaleCheckoutView.ResetToBeginning();
                tweenscaleCheckoutView.PlayForward();
            }
            // The light effect loads asynchronously; PlayEffStart_Light places it under both the
            // win and lose anchors.
            yield return new WaitForSeconds(1.0f);
            Game.ResourceManager.Instance.AddTaskLoad(_lightEffect, PlayEffStart_Light);
            yield return new WaitForSeconds(2.0f);
        }

        // The cards are shown with their backs and without pay buttons; buying starts only after
        // PlayRandomReward2.
        m_UIInfo.m_uiWinPos.SetActive(false);
        m_UIInfo.m_uiLosePos.SetActive(false);
        m_UIInfo.m_uipos.SetActive(true);

        ShowPicUI(true);
        ShowBtnUI(false);
        //执行不旋转切换到下一面的效果
        yield return new WaitForSeconds(0.2f);
        UIPlayTween uitp = m_UIInfo.m_Button_Animation0.GetComponent<UIPlayTween>();
        // Icons created in ShowUI become visible here, after the tween wait.
        foreach (var v in m_ItemUIInfos)
        {
            v.Key.SetActive(true);
        }
        if (uitp != null)
        {
            uitp.Play(true);
        }
        // Confirm calls OnStartReward; if the player waits, Update starts the same flip when nFst
        // reaches 0.
        m_UIInfo.m_Button_confirm.SetActive(true);
    }
    public IEnumerator CloseMusic()
    {
        // Waits as many seconds as goMusic's current playback position, then destroys it; with no
        // music object the wait is 0.
        float fTime = 0.0f;
        if (goMusic != null)
        {
            fTime = goMusic.audio.time;
        }
        yield return new WaitForSeconds(fTime);
        if (goMusic != null)
        {
            MusicPlayer.DestoryMusic(goMusic);
            goMusic = null;
        }
    }

    public IEnumerator PlayRandomReward2()
    {
        // The flip sequence takes 0.9 seconds (0.4 + 0.25 + 0.25); the pay buttons appear only at
        // its end.
        for (int i = 0; i < m_effect_SoulCardPic.Length; i++)
        {
            if (m_effect_SoulCardPic[i])
            {
                m_effect_SoulCardPic[i].SetActive(false);
            }
        }
        UIPlayTween animation1Tween = m_UIInfo.m_Button_Animation1.GetComponent<UIPlayTween>();
        if (animation1Tween != null)
        {
            animation1Tween.Play(true);
        }
        yield return new WaitForSeconds(0.4f);
        // Cover effects appear only when at least one listed item was a soul card.
        ShowCloseEffect(bHasSoul);
        // The preview icons are destroyed, so the cards show no items until ShowOneReward or
        // ShowAllReward places new icons.
        foreach (var key in m_ItemUIInfos.Keys)
        {
            UISystem.Destroy(key);
        }
        m_ItemUIInfos.Clear();
        UIPlayTween uitp = m_UIInfo.m_Button_Animation2.GetComponent<UIPlayTween>();
        if (uitp != null)
        {
            uitp.Play(true);
        }

        yield return new WaitForSeconds(0.25f);
        // Animation2 is played a second time after 0.25 seconds.
        UIPlayTween animation2Tween = m_UIInfo.m_Button_Animation2.GetComponent<UIPlayTween>();
        if (animation2Tween != null)
        {
            animation2Tween.Play(true);
        }
        yield return new WaitForSeconds(0.25f);
        ShowBtnUI(true);
    }

    /// <summary>
    /// 显示大图
    /// </summary>
    ///  <param name="bShow">是否显示.</param>	
    public void ShowPicUI(bool bShow)
    {
        m_UIInfo.m_Sprite_RewardBg0.gameObject.SetActive(bShow);
        m_UIInfo.m_Sprite_RewardBg1.gameObject.SetActive(bShow);
        m_UIInfo.m_Sprite_RewardBg2.gameObject.SetActive(bShow);
        m_UIInfo.m_Sprite_RewardBg3.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// 显示按钮
    /// </summary>
    ///  <param name="bShow">是否显示.</param>	
    public void ShowBtnUI(bool bShow)
    {
        // Also covers the close button; callers that need it visible turn it back on after a false
        // call.
        m_UIInfo.m_Label_NeedMoney0.gameObject.SetActive(bShow);
        m_UIInfo.m_Label_NeedMoney1.gameObject.SetActive(bShow);
        m_UIInfo.m_Label_NeedMoney2.gameObject.SetActive(bShow);
        m_UIInfo.m_Label_NeedMoney3.gameObject.SetActive(bShow);

        m_UIInfo.m_GameObject_LineBg0.SetActive(bShow);
        m_UIInfo.m_GameObject_LineBg1.SetActive(bShow);
        m_UIInfo.m_GameObject_LineBg2.SetActive(bShow);
        m_UIInfo.m_GameObject_LineBg3.SetActive(bShow);

        m_UIInfo.m_Button_pay0.SetActive(bShow);
        m_UIInfo.m_Button_pay1.SetActive(bShow);
        m_UIInfo.m_Button_pay2.SetActive(bShow);
        m_UIInfo.m_Button_pay3.SetActive(bShow);
        m_UIInfo.m_Button_Close.SetActive(bShow);
    }

    public void IconPress(GameObject go,bool bIsPress)
    {
        // Shows the item tip while the icon is held and closes it on release; the icon must carry
        // UIEquipPro, which ShowUI and ShowOneReward add.
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    #region 核心显示函数
    /// <summary>
    /// 显示最后剩余翻牌
    /// </summary>
    public void ShowAllReward(ChangeBagWrap.BagMsg[] BagChange)
    {
        // With no card opened yet, the preview icons are destroyed before all slots are filled.
        if (CurOpenNum == 0)
        {
            foreach (var key in m_ItemUIInfos.Keys)
            {
                UISystem.Destroy(key);
            }
            m_ItemUIInfos.Clear();
        }


        ShowBtnUI(false);
        m_UIInfo.m_Button_Close.SetActive(true);
        m_UIInfo.m_Button_confirm.SetActive(false);
        Dictionary<int, int> dicItemShowInfo = new Dictionary<int, int>();
        for (int i = 0; i < BagChange.Length; i++)
        {
            // Each entry goes to the first slot not yet revealed, and ShowOneReward marks it, so
            // the next entry takes the next slot: with slot 2 already open, three entries fill 0,
            // 1 and 3. Entries beyond the free slots are counted below but not shown.
            for (int j = 0; j < 4; j++)
            {
                if (!RewardHasGet[j])
                {
                    ShowOneReward(BagChange[i].usItemID, BagChange[i].iItemNum, j);
                    break;
                }
            }
            // Totals the quantities per item id: two entries of the same item with 3 and 2 give 5
            // in the effect.
            if (!dicItemShowInfo.ContainsKey(BagChange[i].usItemID))
                dicItemShowInfo.Add(BagChange[i].usItemID, BagChange[i].iItemNum);
            else
                dicItemShowInfo[BagChange[i].usItemID] += BagChange[i].iItemNum;

        }
        // Set after the loop, so ShowOneReward starts CloseView here only if the flip was already
        // marked over.
        bTurnCardOver = true;
        GameAllEx.Instance.playItemNumEffect(dicItemShowInfo, true);
    }

    /// <summary>
    /// 显示一个翻出的牌
    /// </summary>
    /// <param name="nItemID">物品id</param>
    /// <param name="nItemNum">物品的数量.</param>
    public void ShowOneReward(int nItemID, int nItemNum,int Index = -1)
    {
        // An index of -1 uses nIndex, the slot from the last OnCloose.
        if (-1 == Index)
        {
            Index = nIndex;
        }
        // Marks the slot so ShowAllReward will not place another item there.
        RewardHasGet[Index] = true;
        float fScalePic = 1;
        var go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        go.transform.parent = RewardPos[Index].transform;

        go.transform.localPosition = UnityEngine.Vector3.zero;
        go.transform.localScale = UnityEngine.Vector3.one * fScalePic;
        go.transform.localRotation = Quaternion.Euler(new UnityEngine.Vector3(0f, 0f, 0f));//初始旋转特殊处理
        go.SetActive(true);
        m_ItemUIInfos.Add(go, nItemID);
        CData_Item_Element itemValue = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
        if (!itemValue.GetError())
        {
            go.transform.FindChild("m_name").GetComponent<UILabel>().text = itemValue.m_ItemName;
            //是否有灵魂卡
            if (m_effect_SoulCardPic[Index])
            {
                // A soul effect shows only for type-5 items and only if PlaySoulCardEff created
                // one for this slot.
                m_effect_SoulCardPic[Index].SetActive(itemValue.m_Type == 5);
            }
        }

        go.AddComponent<UIEquipPro>().SetItemPro(nItemID);
        go.GetComponent<UIEquipPro>().ShowNum(nItemNum);
        UIEventListener.Get(go).onPress = IconPress;
        go.transform.FindChild("m_name").gameObject.SetActive(true);
        // PlayEffStart reads CurSprite when the load finishes, so the effect appears on the card
        // set here.
        CurSprite = OpenPic[Index].gameObject;
        Game.ResourceManager.Instance.AddTaskLoad(_OpencardEffectName, PlayEffStart);

        if (m_effect_ClosePic[Index])
        {
            m_effect_ClosePic[Index].gameObject.SetActive(false);
        }
        //按钮消失
        GameObject cardBtn;
        UIPlayTween uitp;
        // Hides the pay button mapped to this slot and plays its tween.
        foreach (var v in m_ItemBtnInfos)
        {
            if (Index == v.Value)
            {
                cardBtn = v.Key;
                cardBtn.SetActive(false);
                uitp = cardBtn.GetComponent<UIPlayTween>();
                if (uitp != null)
                {
                    uitp.Play(true);
                }
                break;
            }
        }
        RewardPrice[Index].SetActive(false);

        // Counting and price refresh come last; at a count of 4, ShowMoney hides every button
        // except close.
        CurOpenNum += 1;
        ShowMoney(CurOpenNum);
        // When the flip is already over, the panel closes 1 second after this reveal through
        // CloseView.
        if (bTurnCardOver)
        {
            Mgr.Instance.StartCoroutine(CloseView());
        }





    }
    private void PlayEffStart(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            return;
        }
        // Places the reveal effect at the back sprite in CurSprite, rendered behind it and
        // parented to it so it follows the card.
        UISprite _sprite = CurSprite.GetComponent<UISprite>();

        if (_sprite != null)
        {
            GameObject eff = GameObject.Instantiate(obj,
                    _sprite.transform.position,
                    Quaternion.identity) as GameObject;

            ChangeRenderQueue.SetGoBehindTarget(eff, _sprite);

            eff.transform.parent = _sprite.transform;
            eff.transform.localScale = Vector3.one;
        }
    }

    private void PlayEffStart_Light(UnityEngine.Object obj)
    {

        if (null == obj)
        {
            return;
        }


        {
            // The same loaded effect is cloned twice, once for the win anchor and once for the
            // lose anchor, each in front of its anchor.
            GameObject eff = GameObject.Instantiate(obj,
                    m_UIInfo.m_Effects_Win.transform.position,
                    Quaternion.identity) as GameObject;

            ChangeRenderQueue.SetGoBeforeTarget(eff, m_UIInfo.m_Effects_Win);

            eff.transform.parent = m_UIInfo.m_Effects_Win.transform;

        }


        {
            GameObject eff = GameObject.Instantiate(obj,
                    m_UIInfo.m_Effects_Lose.transform.position,
                    Quaternion.identity) as GameObject;

            ChangeRenderQueue.SetGoBeforeTarget(eff, m_UIInfo.m_Effects_Lose);

            eff.transform.parent = m_UIInfo.m_Effects_Lose.transform;

        }
    }

    public IEnumerator CloseView()
    {
        // One second lets the last revealed card be seen before OnBtnClose, which leaves because
        // bTurnCardOver or CurOpenNum is set.
        yield return new WaitForSeconds(1.0f);
        OnBtnClose(null);
    }

    /// <summary>
    /// 显示金钱数量
    /// </summary>
    /// <param name="nCurOpenNum">当前开启的个数</param>
    public void ShowMoney(int nCurOpenNum)
    {
        // Prices come from the table row for reward type 1 at the level in m_ucLevel; if the row
        // has an error, the labels stay as they were, though the check for 4 below still runs.
        CData_DrawTheFlop_Element dataValue = CData_DrawTheFlop.GetInstance().GetValue_ByRewordTypeAndLv(1, UnitySystemConf.SystemData.m_ucLevel);
        if (!dataValue.GetError())
        {
            int nIDMoney = 0;
            int nMaxOkCount = 0;//配置表原有的可开启个数
            int nDiamondCount = 0;
            RefMoneyIconPic("item_zero");
            // The case is the number already open, and the price is for the next card: 0 open
            // shows the free text, 1 shows m_CoinNeed2 coins, 2 shows m_DiamondNeed3 and 3 shows
            // m_DiamondNeed4 diamonds. Get-all costs Need3 + Need4 except when 3 are open, when
            // only Need4 is left: with 20 and 50 that is 70, then 50.
            switch (nCurOpenNum)
            {
                case 1:
                    nIDMoney = dataValue.m_CoinNeed2;
                    nMaxOkCount = 1;
                    nDiamondCount = dataValue.m_DiamondNeed3 + dataValue.m_DiamondNeed4;
                    RefMoneyIconPic("item_gold");
                    break;
                case 2:
                    nIDMoney = dataValue.m_DiamondNeed3;
                    nMaxOkCount = 2;
                    nDiamondCount = dataValue.m_DiamondNeed3 + dataValue.m_DiamondNeed4;
                    RefMoneyIconPic("item_diamond");
                    break;
                case 3:
                    nIDMoney = dataValue.m_DiamondNeed4;
                    nMaxOkCount = 2;
                    nDiamondCount = dataValue.m_DiamondNeed4;
                    RefMoneyIconPic("item_diamond");
                    break;
                default:
                    nDiamondCount = dataValue.m_DiamondNeed3 + dataValue.m_DiamondNeed4;
                    break;
            }
            // The text key is RandomReward0, 1 or 2; case 3 reuses RandomReward2. With a count
            // above 0 its %d is replaced by the price.
            string strAttributeName = "RandomReward" + nMaxOkCount;

            CData_AttributeName_Element dataAttributeName = DataHelper.GetValue_ByIndex_AttributeName(strAttributeName);
            if (!dataAttributeName.GetError())
            {
                if (nMaxOkCount > 0)
                {
                    RefMoneyNum(SystemTextManager.ModifyString(dataAttributeName.m_Name, "%d", nIDMoney));
                }
                else
                {
                    RefMoneyNum(dataAttributeName.m_Name);
                }

            }

            m_UIInfo.m_Label_GetAllCostPrice.text = nDiamondCount.ToString(); ;//数量，消耗的砖石
            m_UIInfo.m_Label_GetAllPrice.text = dataValue.m_SpecDiamondNeed.ToString(); ;//在vip基础上再加该项就够全部领取
        }
        // With all four cards open, only the close button stays.
        if (nCurOpenNum == 4)
        {
            ShowBtnUI(false);
            m_UIInfo.m_Button_Close.SetActive(true);
            m_UIInfo.m_GameObject_GetAll.SetActive(false);
        }
    }
    public override void Update()
    {

        // Runs at most once per second, while nSec is above 0 and the flip is not over.
        if ((UnityEngine.Time.time - fTimeTemp > 1f) && (nSec > 0) && !bTurnCardOver)
        {
            // More than 60 server seconds since activation marks the flip over, which starts the
            // close countdown below.
            if (CTools.Instance().GetSeverTime() - uiTimeSever > 60)
            {
                bTurnCardOver = true;
            }
            // After the flip starts, nSec counts down; at 0 the flip is over, and the player gets
            // one card at slot 0 if none was bought, otherwise the panel closes.
            if (bWaitTurnCardOver)
            {
                nSec = nSec - 1;
                m_UIInfo.m_Label_Countdown.text = nSec.ToString();
                if (0 >= nSec)
                {
                    m_UIInfo.m_Label_Countdown.gameObject.SetActive(false);
                    bTurnCardOver = true;
                    if (CurOpenNum == 0)
                    {
                        OnCloose(null);
                    }
                    else
                    {
                        OnBtnClose(null);
                    }
                }
            }
            else
            {
                // Before the flip, nFst counts down from 33; at 0 the flip starts as if confirm
                // had been clicked.
                nFst = nFst - 1;
                m_UIInfo.m_Label_Countdown.text = nFst.ToString();
                if ((0 >= nFst) && !bTurnCardOver)
                {
                    bWaitTurnCardOver = true;
                    Mgr.Instance.StartCoroutine(PlayRandomReward2());
                    m_UIInfo.m_Button_confirm.SetActive(false);
                    m_UIInfo.m_GameObject_GetAll.SetActive(false);
                }
            }
            fTimeTemp = UnityEngine.Time.time;
        }
        // Once a close, go-home or end of flip is pending, nCloseTime drops by 1 each second (3,
        // 2, 1) and OnBtnClose is called once it reaches 0.
        if (bCloseView || bGoHome || bTurnCardOver)
        {
            // fTimeTemp_Close was last set on activation, so the first tick can come at once when
            // the close is requested more than a second after opening.
            if ((UnityEngine.Time.time - fTimeTemp_Close > 1f))
            {
                nCloseTime = nCloseTime - 1;
                m_UIInfo.m_Label_Countdown.text = nSec.ToString();
                // nCloseTime keeps falling below 0 and the check still holds, so OnBtnClose, and
                // for go-home the scene load, run again on each later tick while this panel
                // updates.
                if (0 >= nCloseTime)
                {
                    OnBtnClose(null);
                    if (bGoHome)
                    {
                        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null);
                    }
                }

                fTimeTemp_Close = UnityEngine.Time.time;
            }
        }
    }
    #endregion
}
