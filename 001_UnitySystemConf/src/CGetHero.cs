/*
 * Runs the full-screen reveal shown when a hero is obtained. Active records the hero id and
 * new-hero flag, and InitView wires the buttons. ActiveComplete then calls Paly, which loads light
 * effects, fills the titles and starts the PlayShowModel coroutine; that coroutine brings in the
 * voice, model, quality ring and hero text on a timed schedule. Loaded prefabs arrive through
 * callbacks that store the instances in fields, and Close destroys the model and the first two
 * light effects. Closing goes through DeActive, which replays the reveal for the next entry in
 * m_HeroGetInfoList before really deactivating, so queued heroes are shown one after another.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Game;

class CGetHero : UIBasePanel
{
    public delegate void OnShowOver();
    /// <summary>
    /// Backing delegate for onShowOver. OnBtnClose invokes it directly, and it stays subscribed
    /// across queued heroes because Close does not clear it.
    /// </summary>
    private OnShowOver m_onShowOver;
    /// <summary>
    /// Set by the constructor, so it refers to the most recently built panel.
    /// </summary>
    public static CGetHero _Script = null;
    public GameObject m_UIView;
    /// <summary>
    /// Static, so InitView of any instance replaces the view that every instance reads.
    /// </summary>
    public static UI_HeroGetUI m_UIinfo;

    /// <summary>
    /// Prefab loaded by CreatEffect; its instance is kept in effObj.
    /// </summary>
    string strEffect = "chuangjue_feixing_sjh_02";

    /// <summary>
    /// Set by ShowUI from the hero's quality tier. It is empty when quality is below 10, and in
    /// that case PlayShowModel loads no effObj2.
    /// </summary>
    string strEffect4;

    /// <summary>
    /// Taken from HeroGetInfo. When it is false, ShowSoulTxt shows the conversion tip. Close resets
    /// it to false.
    /// </summary>
    public bool NewHero;

    /// <summary>
    /// Thread-safe accessors: each add or remove builds a new delegate list and publishes it with
    /// CompareExchange, retrying if another thread changed m_onShowOver in between, so a concurrent
    /// subscription is never lost.
    /// </summary>
    public event OnShowOver onShowOver
    {
        add
        {
            OnShowOver tempShowOver;
            OnShowOver oldShowOver;
            OnShowOver currentShowOver = m_onShowOver;
            do
            {
                oldShowOver = currentShowOver;
                tempShowOver = (OnShowOver)Delegate.Combine(oldShowOver, value);
                currentShowOver = System.Threading.Interlocked.CompareExchange(ref m_onShowOver,
                                                                tempShowOver,
                                                                oldShowOver);
            } while (currentShowOver != oldShowOver);
        }
        remove
        {
            OnShowOver oldShowOver;
            OnShowOver removedShowOver;
            OnShowOver currentShowOver = m_onShowOver;
            do
            {
                oldShowOver = currentShowOver;
                removedShowOver = (OnShowOver)Delegate.Remove(oldShowOver, value);
                currentShowOver = System.Threading.Interlocked.CompareExchange(ref m_onShowOver,
                                                                removedShowOver,
                                                                oldShowOver);
            } while (currentShowOver != oldShowOver);
        }
    }



    public CGetHero(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
        bFullScreenUI = true;
    }

    /// <summary>
    /// Prefab for the third light effect, held in effObj3. Close does not destroy effObj3, so an
    /// instance made for one hero stays for the following ones.
    /// </summary>
    string strEffect3 = "common_ui_gethero02";


    int nCurHeroID = 0;
    int nCurQuality = 0;

    /// <summary>
    /// Heroes waiting to be shown after the current one. DeActive takes them from the front, one
    /// per close.
    /// </summary>
    public List<HeroGetInfo> m_HeroGetInfoList = new List<HeroGetInfo>();

    /// <summary>
    /// A null arg keeps the previous hero id and new-hero flag. A non-null arg of any other type
    /// throws InvalidCastException at the cast.
    /// </summary>
    public override void Active(object arg)
    {
        if (arg != null)
        {
            HeroGetInfo heroInfo = (HeroGetInfo)arg;
            nCurHeroID = heroInfo.m_nHeroID;
            NewHero = heroInfo.m_bIsNewHero;
        }
        base.Active(arg);

    }

    protected override void InitView()
    {

        m_UIView = FrameObj;
        m_UIinfo = m_UIView.GetComponent<UI_HeroGetUI>();

        UIEventListener.Get(m_UIinfo.m_Button_Share).onClick = OnShare;

        UIEventListener.Get(m_UIinfo.m_Button_Close).onClick = OnBtnClose;

        m_UIinfo.m_Sprite_HeroRate.gameObject.SetActive(false);
        UIEventListener.Get(m_UIinfo.m_Sprite_HeroRate.gameObject).onPress = OnShowTip;

        // Turns the two characters slash and n typed in the label text into a real line break.
        m_UIinfo.m_HeroRateText.text = m_UIinfo.m_HeroRateText.text.Replace(@"/n", "\n");
    }

    void ShowShareBtn(bool bShow)
    {
        // The share button is shown only when the ShareSettingOpen value is non-zero, the caller
        // passes true and the client is not in iOS review. If the config row reports an error, the
        // button keeps its current state. Int32.Parse throws FormatException if the stored value
        // is not an integer.
        CData_ParameterConfig_Element ele = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        if (!ele.GetError())
        {
            m_UIinfo.m_Button_Share.SetActive(Int32.Parse(ele.m_Value) != 0 && bShow != false && !InitServerConfig.bIosReview);
        }
    }
    void OnShowTip(GameObject go, bool bIsPress)
    {
        // onPress fires with true on press and false on release, so the rate background is visible
        // only while the sprite is held down.
        m_UIinfo.m_Sprite_HeroRateBG.gameObject.SetActive(bIsPress);
    }
    void OnShare(GameObject go)
    {
        GameAllEx.Instance.GetShareText(30005, nCurHeroID, 0); 
    }
    //就绪
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        Paly();
      
    }

    /// <summary>
    /// Sets up the start of the reveal. ShowUI only starts a coroutine, so the lines after it run
    /// before the model appears. The rate sprite and share button hidden here are turned back on by
    /// PlayShowModel about 2.2 seconds later (0.5 + 1.2 + 0.5).
    /// </summary>
    public void Paly()
    {
        CreatEffect();

        ShowUI();





        EffUtil.FilterLowPerfomanceObj(m_UIinfo.m_GameObject_Effect);//过滤
        EffUtil.FilterLowPerfomanceObj(m_UIinfo.m_GameObject_Bg);//过滤
        m_UIinfo.m_Sprite_HeroRate.gameObject.SetActive(false);

        ShowShareBtn(false);
    }
    /// <summary>
    /// These wrap the event accessors. Adding the same handler twice makes it run twice, and each
    /// removal takes off only one copy.
    /// </summary>
    public void AddShowOver(OnShowOver e)
    {
        onShowOver += e;
    }

    public void DecShowOver(OnShowOver e)
    {
        onShowOver -= e;
    }


    public override void DeActive()
    {
        Mgr.UI.GCMemory();

        // While heroes are waiting, the panel stays open. The head entry replaces the current
        // hero, Paly replays the reveal, and the entry is then removed. With two queued heroes,
        // for example, the user closes three times before the panel really deactivates.
        if (m_HeroGetInfoList.Count > 0)
        {
            if (m_HeroGetInfoList.Count > 0)
            {
                nCurHeroID = m_HeroGetInfoList[0].m_nHeroID;
                NewHero = m_HeroGetInfoList[0].m_bIsNewHero;
                Paly();
            }
            else
            {
                base.DeActive();
            }
            m_HeroGetInfoList.RemoveAt(0);
        }
        else
        {
            base.DeActive();
            // ShowUI closes the resource bar, so it is brought back here except inside a battle
            // scene.
            if (UISceneLoading.Instance.m_SceneType != SceneType.battle)
            {
                Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);

            }

        }

    }

    /// <summary>
    /// The model and the first two effects are destroyed before DeActive runs. A queued hero then
    /// gets fresh ones, because CreatModel and CreatEffect only build when their field is null.
    /// </summary>
    public void Close()
    {
        if (m_model != null)
        {
            GameObject.Destroy(m_model);
            m_model = null;
        }
        if (effObj != null)
        {
            GameObject.Destroy(effObj);
            effObj = null;
        }

        if (effObj2 != null)
        {
            GameObject.Destroy(effObj2);
            effObj2 = null;
        }
        NewHero = false;
        DeActive();

    }

    public void OnBtnClose(GameObject go)
    {
        // The adjust event is sent at most once, on Android or iOS for hero id 8. After the first
        // send, the stored state changes from "0" to "1", so the condition no longer holds.
        if (SdkConector.g_useAndroidAndIos && SdkConector.GetAdustState(ADJUST_SIGNAL.HIT_CARD5).Equals("0") && 8 == nCurHeroID)
        {
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken5);
            SdkConector.SetAdustState(ADJUST_SIGNAL.HIT_CARD5, "1");
        }

        // Listeners are notified only when the luck-draw panel is active, and m_onShowOver is invoked before
        // Close runs.
        if (Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).actived)
        {
            if (m_onShowOver != null)
                m_onShowOver();

            m_UIinfo.m_Button_Close.SetActive(false);
        }
        Close();


    }

    #region 播放特效
    /// <summary>
    /// Load callback from CreatEffect; a null prefab means nothing is shown. The instance is
    /// reordered against m_Sprite_light1 and then parented to it with zero local position, so it
    /// ends at the sprite's origin whatever spawn point was used.
    /// </summary>
    private void PlayEffStart1(UnityEngine.Object effectPrefab)
    {

        if (effectPrefab == null)
        {
            return;
        }
        effObj = GameObject.Instantiate(effectPrefab, m_UIinfo.m_GameObject_Effect.transform.position, Quaternion.identity) as GameObject;

        ChangeRenderQueue.SetGoBeforeTarget(effObj, m_UIinfo.m_Sprite_light1);

        effObj.transform.parent = m_UIinfo.m_Sprite_light1.transform;
        effObj.transform.localPosition = Vector3.zero;
        effObj.transform.localScale = Vector3.one;
    }

    private void PlayEffStart2(UnityEngine.Object effectPrefab)
    {

        if (effectPrefab == null)
        {
            return;
        }
        effObj2 = GameObject.Instantiate(effectPrefab, m_UIinfo.m_GameObject_Effect.transform.position, Quaternion.identity) as GameObject;

        ChangeRenderQueue.SetGoBeforeTarget(effObj2, m_UIinfo.m_Sprite_light2);

        effObj2.transform.parent = m_UIinfo.m_Sprite_light2.transform;
        effObj2.transform.localPosition = Vector3.zero;
        effObj2.transform.localScale = Vector3.one;

    }

    private void PlayEffStart3(UnityEngine.Object effectPrefab)
    {

        if (effectPrefab == null)
        {
            return;
        }
        effObj3 = GameObject.Instantiate(effectPrefab, m_UIinfo.m_GameObject_Effect.transform.position, Quaternion.identity) as GameObject;

        ChangeRenderQueue.SetGoBeforeTarget(effObj3, m_UIinfo.m_Sprite_light3);

        // Unlike the other two effects, this one has no localPosition reset. Assigning
        // transform.parent keeps world position, so the effect stays where m_GameObject_Effect was
        // when it spawned.
        effObj3.transform.parent = m_UIinfo.m_Sprite_light3.transform;
        effObj3.transform.localScale = Vector3.one;

    }
    private void CreatEffect()
    {
         if (effObj == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(strEffect, PlayEffStart1);
        }

    }



    /// <summary>
    /// With isblack true, the overlay is shown and fades from its current alpha to 0 over one
    /// second, and OnAlphaOver hides it when the tween finishes. With false, it is hidden and its
    /// alpha is set back to 1.
    /// </summary>
    public void BlackScreen(bool isblack)//黑屏
    {
        m_UIinfo.m_BlackAlpha.gameObject.SetActive(isblack);
        if (isblack)
        {
            TweenAlpha.Begin(m_UIinfo.m_BlackAlpha.gameObject, 1, 0).PlayForward();

        }
        else
        {
            m_UIinfo.m_BlackAlpha.alpha = 1;
        }
        EventDelegate.Add(m_UIinfo.m_BlackAlpha.gameObject.GetComponent<TweenAlpha>().onFinished, OnAlphaOver);

    }
    void OnAlphaOver()
    {
        m_UIinfo.m_BlackAlpha.gameObject.SetActive(false);
    }
    #endregion

    public void ShowUI()
    {

        m_UIinfo.m_Button_Close.SetActive(false);

        m_UIinfo.m_GameObject_BgRing.SetActive(false);

        // Quality starts from the player's hero data and is replaced by the HeroAdd level when
        // that row exists. The tier comes from integer division: quality 25 gives
        // "common_guangquan2", and 9 gives no ring.
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nCurHeroID))
        {
            nCurQuality = UnitySystemConf.SystemData.m_heroInfos[nCurHeroID].m_heroQuality;

            CData_HeroAdd_Element addHero = CData_HeroAdd.GetInstance().GetValue_ByID(nCurHeroID);
            if (!addHero.GetError())
            {
                nCurQuality = addHero.m_QualityLv;
            }

            if (nCurQuality >= 10)
            {
                strEffect4 = "common_guangquan" + (nCurQuality / 10);
            }
            else
            {
                strEffect4 = string.Empty;
            }

        }



        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        m_UIinfo.m_Sprite_Bg.spriteName = element.m_GetHeroBG;

        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();

        Mgr.Instance.StartCoroutine(PlayShowModel());


        if (effObj3 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(strEffect3, PlayEffStart3);
        }



        m_UIinfo.m_GameObject_Title.SetActive(true);
        m_UIinfo.m_GameObject_heroinfo.SetActive(false);
        CData_AttributeName_Element ele = DataHelper.GetValue_ByIndex_AttributeName("UIHeroGetTitle");
        if (!ele.GetError())
        {
            // Both title labels get the same text: the AttributeName prefix followed by the hero's
            // name. If that row reports an error, they keep their old text.
            m_UIinfo.m_Label_Title1.text = ele.m_Name + CData_Hero.GetInstance().GetValue_ByID(nCurHeroID).m_Name;
            m_UIinfo.m_Label_Title2.text = ele.m_Name + CData_Hero.GetInstance().GetValue_ByID(nCurHeroID).m_Name;
        }

        m_UIinfo.m_Label_changesoultip.gameObject.SetActive(false);

        m_UIinfo.m_BlackAlpha.gameObject.SetActive(false);
        PlayHeroTitle();
    }

    /// <summary>
    /// Fills the template by plain replacement: "%d" becomes the hero's m_Remedy and "%s" the name
    /// of cost item 1. A template "Got %d %s" with Remedy 30 becomes "Got 30 " plus the item name.
    /// If any of the three lookups fails, the old text is kept, but visibility still follows
    /// NewHero.
    /// </summary>
    public void ShowSoulTxt()
    {
        CData_AttributeName_Element eleTip = DataHelper.GetValue_ByIndex_AttributeName("UIHeroGetChangeSoulTip");


        CData_HeroAdd_Element Heroele = CData_HeroAdd.GetInstance().GetValue_ByID(nCurHeroID);
        CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(Heroele.m_CostItemID1);

        if (!eleTip.GetError() && !Heroele.GetError() && !item.GetError())
        {
            m_UIinfo.m_Label_changesoultip.text = eleTip.m_Name.Replace("%d", Heroele.m_Remedy.ToString()).Replace("%s", item.m_ItemName);
        }
        m_UIinfo.m_Label_changesoultip.gameObject.SetActive(!NewHero);
        // The scale tween restarts only when the tip is visible, that is, for a hero that is not
        // new.
        if (m_UIinfo.m_Label_changesoultip.gameObject.activeSelf)
        {
            TweenScale t = m_UIinfo.m_Label_changesoultip.GetComponent<TweenScale>();
            t.ResetToBeginning();
            t.PlayForward();

        }
    }
    public void ShowHeroText()
    {
        m_UIinfo.m_GameObject_heroinfo.SetActive(true);

        // Each tween is reset before it plays, so every hero in the queue replays it from the
        // start.
        TweenPosition tra = m_UIinfo.m_GameObject_heroinfo.GetComponent<TweenPosition>();
        if (tra != null)
        {

            tra.ResetToBeginning();
            tra.PlayForward();
        }


        m_UIinfo.m_Label_heroinfo.text = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID).m_HeroStory;
        m_UIinfo.m_Label_heroNameinfo.text = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID).m_Name;

        // The badge sprite name is the prefix plus the hero's star logo value; for example, 3
        // gives "HeroLogoStar3".
        m_UIinfo.m_Sprite_HeroRate.spriteName = "HeroLogoStar" + CData_Hero.GetInstance().GetValue_ByID(nCurHeroID).m_StarHeroLogo;
        m_UIinfo.m_Sprite_HeroRate.gameObject.SetActive(true);
        TweenRotation tra1 = m_UIinfo.m_Sprite_HeroRate.GetComponent<TweenRotation>();
        if (tra1 != null)
        {

            tra1.ResetToBeginning();
            tra1.PlayForward();
        }
        TweenScale tra2 = m_UIinfo.m_Sprite_HeroRate.GetComponent<TweenScale>();
        if (tra2 != null)
        {

            tra2.ResetToBeginning();
            tra2.PlayForward();
        }

    }
    public void PlayHeroTitle()
    {
        TweenScale ts = m_UIinfo.m_GameObject_Title.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
        }


    }
    /// <summary>
    /// The timeline from the start is as follows. At 0 s the quality ring is hidden. At 0.5 s the
    /// hero voice plays. At 1.7 s the model load is requested and the background ring appears. At
    /// 2.2 s the soul tip, the close and share buttons, the hero text and the ring effect follow.
    /// The model and effects appear only when their asynchronous loads complete.
    /// </summary>
    public IEnumerator PlayShowModel()
    {
        //暂时隐藏
        if (m_effect_quality)
        {
            // A ring left from the previous hero is hidden until CreateQualityEffect shows or
            // replaces it.
            m_effect_quality.SetActive(false);
        }
        
        yield return new WaitForSeconds(0.5f);

        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (!element.GetError())
        {
            //播放获得英雄语音
            MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(element.m_HeroGetSound), false, 1f, true);

        }
        yield return new WaitForSeconds(1.2f);
        ShowModel();

        m_UIinfo.m_GameObject_BgRing.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        ShowSoulTxt();



        m_UIinfo.m_Button_Close.SetActive(true);//打开右下角按钮

        ShowShareBtn(true);

        ShowHeroText();

        // The effect loads only when effObj2 does not exist yet, so it is not created twice.
        if (effObj2 == null && !string.IsNullOrEmpty(strEffect4))
        {
            Game.ResourceManager.Instance.AddTaskLoad(strEffect4, PlayEffStart2);
        }
    }

    /// <summary>
    /// Vertical drags are ignored. A horizontal delta of 30 applies Rotate(0, -30, 0), turning the
    /// model about its local vertical axis. Nothing happens when the hero is missing from
    /// m_heroInfos or no model exists yet.
    /// </summary>
    void RotateModel(GameObject go, Vector2 delta)
    {
        if (delta.x != 0)
        {
            if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nCurHeroID))
            {
                return;
            }

            GameObject model = m_model;
            if (!model)
            {
                return;
            }

            model.transform.Rotate(0, -delta.x, 0);
        }
    }

    public void ShowModel()//创建模型
    {
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (element.GetError())
        {
            return;
        }
        // The load is asynchronous, so CreatModel or OnModelLoadFailed runs later. The quality
        // ring is requested separately, using the same tier formula as ShowUI.
        Game.ResourceManager.Instance.AddArtPrefab(element.m_UnitName, ResMgr.Resource.UFResUseType.UFRUT_UI, CreatModel, OnModelLoadFailed, true, true);
        if (nCurQuality >= 10)
        {
            string str = "common_guangquan" + (nCurQuality / 10);
            Game.ResourceManager.Instance.AddTaskLoad(str, CreateQualityEffect);

        }
    }

    void OnModelLoadFailed(System.Object obj)
    {
        MisaVia.LittlePackage.CheckTipLitPatch(true);
    }

    void CreateQualityEffect(UnityEngine.Object effectPrefab)
    {
        if (effectPrefab == null)
        {
            return;
        }

        // A load that finishes after the quality has changed, such as the ring of a previous hero,
        // has a different prefab name and is dropped here.
        string tempEffectName = "common_guangquan" + (nCurQuality / 10);
        if (tempEffectName != effectPrefab.name)
        {
            return;
        }

        if (m_effect_quality)
        {
            m_effect_quality.SetActive(true);
            if (m_effect_quality.name != tempEffectName)
            {
                UnityEngine.Object.Destroy(m_effect_quality);
                m_effect_quality = null;
            }
            else
            {
                return;
            }
        }
        
        if (effectPrefab == null)
        {
            return;
        }

        // The ring is tilted 15 degrees on x and parented under the hero position. It is placed 6
        // units below that position and then reordered against the background sprite.
        m_effect_quality = GameObject.Instantiate(effectPrefab, m_UIinfo.m_GameObject_HeroPos.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
        
        m_effect_quality.transform.parent = m_UIinfo.m_GameObject_HeroPos.transform;
        m_effect_quality.transform.localPosition = new Vector3(0f, -6f, 0f);
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIinfo.m_Sprite_Bg);
    }

    private GameObject m_model;
    private GameObject effObj;
    private GameObject effObj2;
    private GameObject effObj3;
    private GameObject m_effect_quality;

    private void CreatModel(UnityEngine.Object modelPrefab)
    {
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (element.GetError())
        { return; }
        // Only one model exists at a time, and a prefab that arrives while m_model is set is
        // ignored. This is why Close must destroy the model before the next hero is shown.
        if (m_model == null)
        {

            float modelScale = element.m_GetHeroModelcicun;
            if (modelPrefab == null)
            {
                return;
            }
            UIEventListener.Get(m_UIinfo.m_Label_RotateModel.gameObject).onDrag = RotateModel;

            Vector3 vec = new Vector3(0, element.m_GetHeroModel360, 0);



            // The far spawn point is overwritten once localPosition is zeroed after parenting. The
            // y rotation comes from the hero table.
            m_model = GameObject.Instantiate(modelPrefab, new Vector3(10000, 10000, 0), Quaternion.Euler(vec)) as GameObject;

            m_model.transform.localScale = Vector3.one * modelScale;

            // Assigning the parent keeps world scale, so the model's world size stays modelScale
            // whatever the scale of the hero position.
            m_model.transform.parent = m_UIinfo.m_GameObject_HeroPos.transform;
            m_model.transform.localPosition = Vector3.zero;
            //循环播放
            //动画状态
            AnimationState state = m_model.animation["specialidle"];
            // Only models that have a specialidle clip get these animation changes. That clip
            // loops, and then city_idle is queued with ClampForever, or fight_idle when the model
            // has no city_idle clip.
            if (state)
            {
                m_model.animation.Stop();
                state.wrapMode = WrapMode.Loop;
                m_model.animation.Play("specialidle");
                string ABC = String.Empty;
                ABC = "city_idle";
                bool bFound = false;
                foreach (AnimationState pState in m_model.animation)
                {
                    if (pState.name == ABC)
                    {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {

                    ABC = "fight_idle";
                }

                AnimationState state2 = m_model.animation[ABC];
                if (state2)
                {
                    state2.wrapMode = WrapMode.ClampForever;
                    m_model.animation.PlayQueued(ABC);
                }
            }

            m_model.name = element.m_Name + element.m_UnitName;

            {
                // GetComponentsInChildren includes the root but by default skips inactive
                // children, so inactive parts keep their layer.
                Transform[] transf = m_model.GetComponentsInChildren<Transform>();

                foreach (var trans in transf)
                {
                    trans.gameObject.layer = 11;
                }
            }
        }


    }

}
