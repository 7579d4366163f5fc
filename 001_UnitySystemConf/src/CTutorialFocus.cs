/*
 * Drives a tutorial focus overlay that highlights one control of another UI frame. A lookup finds
 * the control, either through reflection on a field of that frame's script component or through
 * the frame's guide lookup. It stores the result in the static m_target and activates the focus
 * frame. On activation, ActiveComplete builds the view once, then ShowUI darkens the screen and
 * places a clone of the target above the mask. The clone's click and press handlers are rewired so
 * one click both reports to CTutorial and runs the original's own handlers. ShowTalkArrow and
 * ShowGirlTalk place the finger and talk bubble, size the bubble to its text and start voice
 * playback. A lookup must set m_target before the frame is activated, and DeActive clears the
 * shared static state through ResetView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
class CTutorialFocus : UIBasePanel
{
    /// <summary>
    /// Static target shared by the lookups and the display code; Focus and findCtrlInFrame3 set it,
    /// and ShowUI, ShowTalkArrow and CalcWorldMapGuidPoint read it.
    /// </summary>
    static public GameObject m_target = null;
    /// <summary>
    /// Object whose name is compared with the clicked object in ONClickCloneBtn; it is m_target, or
    /// the child collider that carries the real onClick handler.
    /// </summary>
    static GameObject m_objColliderTarget = null;
    public GameObject TalkPosParent;
    /// <summary>
    /// Shared instance, set by the constructor, so each construction replaces the previous one.
    /// </summary>
    public static CTutorialFocus _Script;
    public GameObject m_UIView;
    public UI_TutorialUI m_UIinfo;
    private BetterMain m_bm;
    /// <summary>
    /// Copy of the target shown above the mask; ShowUI destroys the previous copy before making a
    /// new one, and ResetView destroys it too.
    /// </summary>
    private GameObject m_clone;
    public int talkId;
    /// <summary>
    /// When true, ShowUI shows SpecialCollider1 instead of the mask and clone, and finger positions
    /// come from CalcWorldMapGuidPoint instead of the target's own position.
    /// </summary>
    public bool specialState;
    /// <summary>
    /// Static cache of the last looked-up frame; findCtrlInFrame looks a frame up only while this
    /// is null, so later calls reuse it whatever frame name they pass, until ResetView clears it.
    /// </summary>
    static UIBasePanel frame = null;
    /// <summary>
    /// When true, the next click on the clone writes a PlayerPrefs flag and resets this to false.
    /// </summary>
    public bool s_Tip;

    /// <summary>
    /// Default bubble width, used as the base of the text-length sizing in ShowTalkArrow.
    /// </summary>
    private int talkbgWidth = 260;

    public CTutorialFocus(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
    : base(id, resName, impower)
    {
        _Script = this;
        bHistory = false;
    }


    /// <summary>
    /// Creates the panel on first use with the focus frame ID and tutorial prefab, then returns the
    /// same instance.
    /// </summary>
    public static CTutorialFocus GetInstance()
    {
        if (_Script == null)
        {
            _Script = new CTutorialFocus(FrameID.FRAME_FOCUSUI, Enum_PrefabName.UI_Tutorial, eUIPrioType.Prio_Default);
        }
        return _Script;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Creat must run before ShowUI, because ShowUI reads m_UIinfo, which Initialization fills in.
    /// </summary>
    protected override void ActiveComplete()
    {
        //根据获得集装对象设置对象
        Creat();
        base.ActiveComplete();
        ShowUI();
    }

    /// <summary>
    /// Binds the view and wires buttons only while BeCreate is false, so repeated activations do
    /// not wire them again.
    /// </summary>
    public void Creat()
    {
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
        }
    }

    /// <summary>
    /// Returns null when the frame has no script component, its object is inactive, or the named
    /// field gives no usable object. The return value of findBaseFrame is ignored; only whether
    /// frame ended up set matters.
    /// </summary>
    public GameObject findCtrlInFrame(string framename, string ctrname)
    {
        GameObject target = null;
        if (frame == null)
        {
            findBaseFrame(framename);
        }
        if (frame != null)
        {
            Component cc = frame.m_UIScriptComponent;
            if (cc == null)
                return null;
            if (!frame.frameObj.activeSelf)
            {
                return null;
            }
            target = CheckHaveGuideObj(cc, ctrname);
            if (target == null)
            {
                return null;
            }
            return target;
        }
        return null;
    }

    /// <summary>
    /// Assigns the static frame as a side effect even when it returns false; it returns true only
    /// for a frame that has an object and is actived.
    /// </summary>
    public static bool findBaseFrame(string franmename)
    {
        frame = Mgr.UI.GetFrame(franmename) as UIBasePanel;
        if (frame == null || frame.frameObj == null)
        {
            return false;
        }
        if (frame.actived)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads the field named ctrname from the component by reflection. A GameObject value is
    /// returned as is, and a UIWidget or UISlider value gives its gameObject. A missing field, a
    /// null value or any other type gives null.
    /// </summary>
    private GameObject CheckHaveGuideObj(Component cc, string ctrname)
    {
        System.Reflection.FieldInfo fi = cc.GetType().GetField(ctrname);
        if (fi == null)
        {

            return null;
        }

        object guidTarget = fi.GetValue(cc);
        if (guidTarget == null)
        {
            return null;
        }

        GameObject okTarget = guidTarget as GameObject;
        if (okTarget == null)
        {
            if ((guidTarget as UIWidget))
            {
                okTarget = (guidTarget as UIWidget).gameObject;
            }
            if ((guidTarget as UISlider))
            {
                okTarget = (guidTarget as UISlider).gameObject;
            }
        }
        return okTarget;
    }


    //根据框架名.变量名获取对象
    public GameObject findCtrlInFrame3(string ctrname, string id, string frameofobj)
    {
        GameObject target = null;
        GameObject target1 = null;
        if (!string.IsNullOrEmpty(id))
        {
            if (frame != null)
            {
                Component component = frame.GetGuideComponent(id, ctrname);
                if (component != null)
                {
                    target1 = component.gameObject;
                }
                else
                {
                    target1 = frame.GetGuideObj(id, ctrname);
                }

                if (!string.IsNullOrEmpty(frameofobj))
                {
                    if (component != null)
                    {
                        target = CheckHaveGuideObj(component, frameofobj);

                        if (target == null)
                        {
                            return null;
                        }

                        m_target = target;
                    }
                    else
                    {
                        m_target = target1;
                    }
                }
                else
                {
                    m_target = target1;
                }

                Mgr.UI.Active(FrameID.FRAME_FOCUSUI);
                return m_target;
            }
            return null;
        }

        return null;
    }

    /// <summary>
    /// Re-activates an already open frame by name; it returns false without activating when no open
    /// frame has that name.
    /// </summary>
    public static bool TutorOpenFrame(string framename)
    {
        BaseFrame frame = Mgr.UI.GetOpenFrame(framename) as BaseFrame;
        if (frame == null)
        {
            return false;
        }
        else
        {
            Mgr.UI.Active(frame.frameID);
        }
        return true;
    }

    /// <summary>
    /// Sets m_target and activates the focus frame only when the lookup succeeds, so a failed
    /// lookup leaves the previous target in place.
    /// </summary>
    public bool Focus(string framen, string ctrname)
    {
        GameObject target = findCtrlInFrame(framen, ctrname);
        if (target == null)
        {
            return false;
        }
        m_target = target;
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI);
        return true;
    }

    /// <summary>
    /// Needs m_target set; it puts the finger on the target and places the bubble 480 units to the
    /// left of the finger in local space at the same height.
    /// </summary>
    public void ShowGirlTalk2()
    {
        CData_AttributeName_Element at = DataHelper.GetValue_ByIndex_AttributeName("FirstRecruitHero");
        if (at.GetError() == false)
        {
            m_UIinfo.m_NPCTalk.SetActive(true);
            m_UIinfo.m_Finger.SetActive(true);
            m_UIinfo.m_Finger.transform.position = m_target.transform.position;
            m_UIinfo.m_Label_TalkInfo.text = at.m_Name;
            m_UIinfo.m_NPCTalk.transform.localPosition = new Vector3(m_UIinfo.m_Finger.transform.localPosition.x - 480, m_UIinfo.m_Finger.transform.localPosition.y, m_UIinfo.m_Finger.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Stores talkId for onClickTalk, which passes it to CTutorial.OnTalkFinish when the bubble
    /// background is clicked. The label gets the text of the entry whose key equals talkId, and
    /// showgirl is used as a 1-based index into the talk positions.
    /// </summary>
    public void ShowGirlTalk(int showgirl, int talkId, string voice)
    {
        this.talkId = talkId;
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI);
        UIEventListener.Get(m_UIinfo.m_Sprite_TalkBG.gameObject).onClick = onClickTalk;
        m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(true);
        m_UIinfo.m_NPCTalk.SetActive(true);
        if (showgirl > 0)
        {
            m_UIinfo.m_Sprite_NPC.gameObject.SetActive(showgirl > 0);
        }
        foreach (KeyValuePair<int,CData_Talk_Element> kv in CData_Talk.GetInstance().GetValue_ByTalkID(talkId))
        {
            if (kv.Key == talkId)
                m_UIinfo.m_Label_TalkInfo.text = kv.Value.m_TalkString;
        }
        if (showgirl > 0 && GetTalkPos(showgirl) != null)
            m_UIinfo.m_NPCTalk.transform.position = GetTalkPos(showgirl).transform.position;
    }

    /// <summary>
    /// Projects the target through the camera tagged UICameraDuplicate to screen space, then back
    /// through the 2D UI camera, with z zeroed. It returns Vector3.zero when no object has that
    /// tag.
    /// </summary>
    Vector3 CalcWorldMapGuidPoint()
    {
        Vector3 guidpos = Vector3.zero;
        GameObject go = GameObject.FindGameObjectWithTag("UICameraDuplicate");
        if (go)
        {
            Camera uicam = go.GetComponent<Camera>();
            Vector3 tscreenPos = uicam.WorldToScreenPoint(m_target.gameObject.transform.position);
            tscreenPos.z = 0;

            guidpos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(tscreenPos);

            guidpos = new Vector3(guidpos.x, guidpos.y, 0.0f);
        }
        return guidpos;
    }

    /// <summary>
    /// Only acts in specialState with a target, moving the finger and SpecialCollider1 to the
    /// recomputed point.
    /// </summary>
    public void ResetWorldMapGuidPos()
    {
        if (null == m_target || !specialState)
        {
            return;
        }

        Vector3 guidpos = CalcWorldMapGuidPoint();

        m_UIinfo.m_Finger.transform.position = guidpos;
        m_UIinfo.m_SpecialCollider1.transform.position = guidpos;
    }

    /// <summary>
    /// The background handler is removed before it is added, so repeated calls keep a single
    /// subscription. Bubble width grows 24 per character beyond 7, capped at 325. For example, 9
    /// characters give 2*24+260=308, 10 characters give 332, which is capped to 325, and 7 or fewer
    /// stay at 260. Voice starts only while talkmusic is null.
    /// </summary>
    public void ShowTalkArrow(bool isShowArrow, string buttonTip, int isShowTalk, string voice)
    {
        voice = StaticMethod.AdjustSoundResName(voice);

        if (isShowArrow)
        {
            m_UIinfo.m_Finger.SetActive(isShowArrow);
            if (m_UIinfo != null && m_UIinfo.m_Sprite_BlackBG != null)
            {
                UIEventListener.Get(m_UIinfo.m_Sprite_BlackBG.gameObject).onClick -= OnClkBg;
                UIEventListener.Get(m_UIinfo.m_Sprite_BlackBG.gameObject).onClick += OnClkBg;
            }
            if (m_target)
            {
                Vector3 pos = new Vector3();

                if (specialState)
                {
                    pos = CalcWorldMapGuidPoint();
                }
                else
                {
                    pos = m_target.gameObject.transform.position;
                }

                m_UIinfo.m_Finger.transform.position = pos;
                m_UIinfo.m_SpecialCollider1.transform.position = pos;
            }
        }
        // isShowTalk doubles as a visibility flag and a 1-based talk position index, so 0 hides
        // the bubble and 2 shows it at the second child.
        m_UIinfo.m_NPCTalk.gameObject.SetActive(isShowTalk > 0);
        if (isShowTalk > 0)
        {
            if (!string.IsNullOrEmpty(buttonTip))
            {
                m_UIinfo.m_Label_TalkInfo.text = buttonTip;
                m_UIinfo.m_Sprite_TalkBG.width = talkbgWidth;
                // 设置背景图片大小
                int maxWidth = 325;//图片的最大宽度
                int charNum = m_UIinfo.m_Label_TalkInfo.text.Length;
                int singlewidth = 24;//单个字符的大小
                int singlepic = 260;//图片默认宽度
                if (charNum > 7)
                {
                    if ((charNum - 7) * singlewidth + singlepic > maxWidth)
                    {
                        m_UIinfo.m_Sprite_TalkBG.width = maxWidth;
                    }
                    else
                    {
                        m_UIinfo.m_Sprite_TalkBG.width = (charNum - 7) * singlewidth + talkbgWidth;
                    }
                }
            }
            if (GetTalkPos(isShowTalk) != null)
                m_UIinfo.m_NPCTalk.transform.position = GetTalkPos(isShowTalk).transform.position;
        }

        //播放语音
        if (!string.IsNullOrEmpty(voice)&&talkmusic==null)
        talkmusic = MusicPlayer.StartPlayMusic(voice, false, 1.0f, true);
    }

    //播放语音
    public void PlayTalkSound(string voice)
    {
        if (!string.IsNullOrEmpty(voice) && talkmusic == null)
            talkmusic = MusicPlayer.StartPlayMusic(voice, false, 1.0f, true);
    }

    private GameObject talkmusic;

    private GameObject musicobj;

    /// <summary>
    /// Converts a 1-based id to a child index, so talkid 1 gives child 0; the index is not
    /// range-checked.
    /// </summary>
    public GameObject GetTalkPos(int talkid)
    {
        if (TalkPosParent != null)
            return TalkPosParent.transform.GetChild(talkid - 1).gameObject;
        return null;
    }

    void onClickTalk(GameObject go)
    {
        CTutorial.OnTalkFinish(talkId);
    }

    /// <summary>
    /// Falls back to the group from the prefab only when TalkPosParent was not assigned beforehand.
    /// </summary>
    void Initialization()
    {
        m_UIinfo = m_UIView.GetComponent<UI_TutorialUI>();
        if (m_UIinfo != null && m_UIinfo.m_Button_Skip != null)
        {
            UIEventListener.Get(m_UIinfo.m_Button_Skip).onClick = OnClkButton_Skip;
        }
        if (TalkPosParent == null)
            TalkPosParent = m_UIinfo.m_TalkPosGroup;

    }

    /// <summary>
    /// Looks up the current tutorial step. If its condition has at least three entries, the first
    /// is 9, the second equals the world map pass ID and the third is 2, the click is forwarded as
    /// a battle guide click. Otherwise a sound plays, but only while musicobj is null.
    /// </summary>
    void OnClkBg(GameObject go)
    {
        CData_Tutorial_Element element = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(CTutorial.GetGuideId(), CTutorial.GetStepId());
        if (!element.GetError()
            && element.m_condition.Length > 2
            && int.Parse(element.m_condition[0]) == 9
            && int.Parse(element.m_condition[1]) == Mgr.Prop.WorldMap.m_passID
            && int.Parse(element.m_condition[2]) == 2) //进度点按钮方式
        {
            CTutorial.OnBattleGuideClick();
        }
        else if (musicobj == null)
        {
            musicobj = MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_NODESTINATION);
        }
    }

    void OnClkButton_Skip(GameObject btn)
    {
        CTutorial.SkipCurStep();
    }

    /// <summary>
    /// Resets the overlay, then either shows SpecialCollider1 in specialState or shows the mask and
    /// clones m_target above it. Without a target, only the mask is shown.
    /// </summary>
    void ShowUI()
    {
        if (m_bm == null && GameObject.FindGameObjectWithTag("GameController") != null)
        {
            m_bm = GameObject.FindGameObjectWithTag("GameController").GetComponent<BetterMain>();
        }
        if (m_clone)
        {
            GameObject.Destroy(m_clone);
        }

        m_UIinfo.m_SpecialCollider1.SetActive(false);

        m_UIinfo.m_Button_Skip.SetActive(false);
        m_UIinfo.m_NPCTalk.SetActive(false);
        m_UIinfo.m_Finger.SetActive(false);
        if (m_UIinfo != null)
        {
            if (!specialState)
            {
                m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(true);
                m_UIinfo.m_Sprite_BlackBG.collider.enabled = true;
                if (m_target == null)
                {
                    return;
                }
                GameObject cloneObj = GameObject.Instantiate(m_target) as GameObject;
                // Position tweens on the clone are disabled so the copy stays where it is placed
                // instead of animating away from the target.
                TweenPosition[] tweens = cloneObj.GetComponentsInChildren<TweenPosition>();
                if (tweens != null)
                {
                    foreach (TweenPosition tp in tweens)
                    {
                        tp.enabled = false;
                    }
                }
                Transform parent = m_target.transform.parent;
                // Parents the clone under the skip button's parent so it sits in the overlay above
                // the mask.
                cloneObj.transform.parent = m_UIinfo.m_Button_Skip.transform.parent;
                cloneObj.transform.position = m_target.transform.position;
                cloneObj.transform.localScale = m_target.transform.localScale;
                if (null != parent)
                {
                    // Multiplies by the parent's x scale so the clone, now under another parent,
                    // keeps the target's apparent size when the original parent is scaled.
                    cloneObj.transform.localScale = cloneObj.transform.localScale * parent.transform.localScale.x;
                }
                // Renaming drops the name Unity gives clones, so ONClickCloneBtn's name comparison
                // with m_objColliderTarget can match.
                cloneObj.name = m_target.name;
                cloneObj.name = m_target.name;
                if (cloneObj.collider)
                {
                    cloneObj.collider.enabled = true;
                }
                cloneObj.SetActive(true);
                m_clone = cloneObj;

                m_objColliderTarget = m_target;
                UIEventListener.VoidDelegate t1 = UIEventListener.Get(m_target).onClick;
                // When the target root has no click handler, this searches its child colliders for
                // the first one that has one, then finds the clone's child with the same name to
                // wire. If either search fails, the clone gets no handlers.
                if (null == t1)
                {
                    GameObject targetCollider = null;
                    Collider[] colliders = m_target.GetComponentsInChildren<Collider>();
                    if (colliders != null)
                    {
                        foreach (Collider c in colliders)
                        {
                            t1 = UIEventListener.Get(c.gameObject).onClick;
                            if (null != t1)
                            {
                                targetCollider = c.gameObject;
                                break;
                            }
                        }
                    }

                    if (null != targetCollider)
                    {
                        m_objColliderTarget = targetCollider;
                        GameObject cloneCollider = null;
                        colliders = cloneObj.GetComponentsInChildren<Collider>();
                        if (colliders != null)
                        {
                            foreach (Collider c in colliders)
                            {
                                if (c.gameObject.name.CompareTo(targetCollider.name) == 0)
                                {
                                    cloneCollider = c.gameObject;
                                    break;
                                }
                            }
                        }

                        if (null != cloneCollider)
                        {
                            // ONClickCloneBtn is assigned first and the original handler is
                            // appended, so CTutorial is notified before the original handler runs.
                            UIEventListener el = UIEventListener.Get(cloneCollider);
                            el.onClick = ONClickCloneBtn;
                            el.onPress = ONPressCloneBtn;
                            UIEventListener.VoidDelegate ec = UIEventListener.Get(targetCollider).onClick;
                            if (null != ec)
                            {
                                el.onClick += ec;
                            }
                            UIEventListener.BoolDelegate post = UIEventListener.Get(targetCollider).onPress;
                            if (null != post)
                            {
                                el.onPress += post;
                            }
                            el.m_EvnetOgrObj = cloneCollider;
                            return;
                        }
                    }
                }
                else
                {
                    // The root target has its own click handler, so the clone root gets the
                    // tutorial handlers followed by the target's own click and press handlers.
                    UIEventListener evel = UIEventListener.Get(cloneObj);
                    evel.onClick = ONClickCloneBtn;
                    evel.onPress = ONPressCloneBtn;
                    UIEventListener.VoidDelegate ect = UIEventListener.Get(m_target).onClick;
                    if (null != ect)
                    {
                        evel.onClick += ect;

                    }
                    UIEventListener.BoolDelegate posts = UIEventListener.Get(m_target).onPress;
                    if (null != posts)
                    {
                        evel.onPress += posts;
                    }
                    evel.m_EvnetOgrObj = m_target;
                }
            }
            else
            {
                m_UIinfo.m_SpecialCollider1.SetActive(true);
                m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// A value of 1 hides the skip button; any other value replays its slide tween from the start
    /// and shows it.
    /// </summary>
    public void ShowSkipBtn(int skip)
    {
        if(m_UIinfo)
        {
            if(skip == 1)
            {
                m_UIinfo.m_Button_Skip.SetActive(false);
                return;
            }
            TweenPosition twp = m_UIinfo.m_Button_Skip.GetComponent<TweenPosition>();
            if(twp)
            {
                twp.ResetToBeginning();
                twp.PlayForward();
            }
            m_UIinfo.m_Button_Skip.SetActive(true);
        }
    }
    /// <summary>
    /// Hides the overlay parts and clears specialState, m_target, frame and the clone, so the next
    /// lookup starts from an empty state.
    /// </summary>
    public override void ResetView()
    {
        if (m_UIinfo != null)
        {
            m_UIinfo.m_NPCTalk.SetActive(false);
            m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(false);
            m_UIinfo.m_Finger.SetActive(false);
            m_UIinfo.m_Button_Skip.SetActive(false);


            if (m_UIinfo != null && m_UIinfo.m_Sprite_BlackBG != null)
                UIEventListener.Get(m_UIinfo.m_Sprite_BlackBG.gameObject).onClick -= OnClkBg;
        }
        specialState = false;
        m_target = null;
        frame = null;
        if (m_clone)
        {
            GameObject.Destroy(m_clone);
        }
    }

    /// <summary>
    /// When the clicked object's name matches m_objColliderTarget, the original m_target is
    /// reported instead of the clone. Because clone names match the originals, clicks on the wired
    /// clone normally report the real target.
    /// </summary>
    void ONClickCloneBtn(GameObject btn)
    {

        if (m_objColliderTarget != null)
        {
            UIEventListener.Get(m_objColliderTarget).onClick -= new UIEventListener.VoidDelegate(ONClickCloneBtn);
        }
        if (null != m_objColliderTarget && m_objColliderTarget.name.CompareTo(btn.name) == 0)
        {
            CTutorial.OnButtonClickEvent(m_target);
        }
        else
        {
            CTutorial.OnButtonClickEvent(btn);
        }
        if(GetInstance().s_Tip == true)
        {
            // The key joins the user ID with BarTip, so the flag is stored per user.
            PlayerPrefs.SetString(UnitySystemConf.SystemData.uID + JsonHashIDs.BarTip,"1");
            GetInstance().s_Tip = false;
        }
    }

    /// <summary>
    /// Only removes this handler from the original collider object; it does not report anything to
    /// CTutorial.
    /// </summary>
    public void ONPressCloneBtn(GameObject go, bool IsPressed)
    {
        if (m_objColliderTarget != null)
        {
            UIEventListener.Get(m_objColliderTarget).onPress -= new UIEventListener.BoolDelegate(ONPressCloneBtn);
        }
    }
    /// <summary>
    /// Base deactivation runs first, then ResetView clears the shared static state for the next
    /// tutorial step.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        ResetView();
    }
}
