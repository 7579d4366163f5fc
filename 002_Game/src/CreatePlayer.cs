/*
 * Runs the character-creation screen: the player picks a sex, gets or types a name, and confirms
 * to send a register request. Active reads the sex-switch cooldown from config. ActiveComplete
 * then sets up buttons, the confirm effect and the 3D camera in InitView, and fills in a random
 * name. The male and female models load asynchronously, are parented to a camera found by name and
 * copy its local transform each Update. Sending a request shows a wait frame that Update counts
 * down over three seconds, unless Unlock ends it first. DeActive and the close button destroy the
 * models through ResetView.
 */
using UnityEngine;
using System.Text;
using Games.LogicObj;
using System.Collections.Generic;
using System;
using Games.GlobeDefine;

class CreatePlayer : UIBasePanel
{  
    /// <summary>
    /// Set by the constructor, so GetInstance returns the last panel constructed.
    /// </summary>
    private static CreatePlayer m_Instance;//CreatePlayer对象
    public UI_CreatePlayerUI m_uiCreatePlayer;
    /// <summary>
    /// 0 means no sex chosen yet, 1 male, 2 female; SendMsg refuses to send while it is 0.
    /// </summary>
    public byte m_HeroSexID = 0;
    private GameObject effectobjCreatePlayer;
    public GameObject rotStone = null;
    /// <summary>
    /// Shared random source for RandomName, which returns an empty name if this is null.
    /// </summary>
    public System.Random ro = new System.Random();
    public string _keepEffectCreatePlayer = "common_ui_buttonflash";
    public string showmusic = "create_role2";


    public CreatePlayer(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_Instance = this;
    }

    public override void Active(object arg)
    {
        base.Active(arg);

        // If ChoosePlayerTime is missing, m_gapTm keeps its current value, 1.5 unless changed
        // earlier.
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChoosePlayerTime");
        if (element.GetError())
        {
            return;
        }

        m_gapTm = float.Parse(element.m_Value);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();


        InitView();
        // Fills the name field as soon as the screen opens, passing null because no button was
        // clicked.
        GetRandName(null);

        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken129);
        LanraTra.SAY("CreatePlayerUI Actived");
        // Resets the lock countdown so a lock from an earlier visit does not carry over; the wait
        // frame itself is not closed here.
        m_fLockCtrlTm = 0;


    }

    //单件
    public static CreatePlayer GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CreatePlayer(FrameID.FRAME_CREATEPLAYER, Enum_PrefabName.UI_CreatePlayer, eUIPrioType.Prio_Default);
        }

        return m_Instance;
    }
    public void InitView()
    {
        bMsgCD = false;
        if (m_uiCreatePlayer == null)
        {
            m_uiCreatePlayer = frameObj.GetComponent<UI_CreatePlayerUI>();
        }

        // Both sex buttons start enabled and unselected; choosing one disables only that button,
        // so the same choice cannot be clicked again.
        m_uiCreatePlayer.m_Button_Male.GetComponent<UIButton>().isEnabled = true;
        m_uiCreatePlayer.m_Button_Female.GetComponent<UIButton>().isEnabled = true;
        m_uiCreatePlayer.m_Sprite_SelectMale.gameObject.SetActive(false);
        m_uiCreatePlayer.m_Sprite_SelectFemale.gameObject.SetActive(false);

        UIEventListener.Get(m_uiCreatePlayer.m_Button_Confirm).bPlayBtnMusic = false;
        UIEventListener.Get(m_uiCreatePlayer.m_Button_Confirm).onClick = SendLogin;
        UIEventListener.Get(m_uiCreatePlayer.m_Button_Random).onClick = GetRandName;

        UIEventListener.Get(m_uiCreatePlayer.m_Button_Male).onClick = ChoseMale;
        UIEventListener.Get(m_uiCreatePlayer.m_Button_Female).onClick = ChoseFemale;
        UIEventListener.Get(m_uiCreatePlayer.m_Button_Close).onClick = ReturnSelectServer;

        m_uiCreatePlayer.m_Label_InputNameBG2.text = DataHelper.GetValue_ByIndex_AttributeName("LabelChangeNameMainBG2").m_Name.Replace("/n", "\n");

        // Destroys any confirm-button effect from an earlier activation before loading a new one,
        // so re-opening the screen does not stack effects.
        UnityEngine.Object.Destroy(effectobjCreatePlayer);
        Game.ResourceManager.Instance.AddTaskLoad(_keepEffectCreatePlayer, new System.Action<UnityEngine.Object>(PlayEffCreatePlayer));

        SetScreenAdapt();

        // The models are parented to the camera named 3dcamera_BossBorn; if several share the name
        // the last one found wins, and if none does, m_goCam3d keeps its old value.
        for (int i = 0; i < Camera.allCameras.Length; i++)
        {
            if (Camera.allCameras[i].name == "3dcamera_BossBorn")
            {
                m_goCam3d = Camera.allCameras[i].gameObject;
            }
        }

        // When a PlayNameOpen entry exists the random-name button is hidden, whatever its value.
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PlayNameOpen");
        if (!element.GetError())
        {
            m_uiCreatePlayer.m_Button_Random.SetActive(false);
        }
    }

    private void PlayFemaleEff(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // Visibility follows m_HeroSexID when the load finishes, so a model that arrives after the
        // player switched sex still shows or hides correctly.
        m_goFemale = UnityEngine.Object.Instantiate(obj, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        m_goFemale.transform.parent = m_goCam3d.transform;
        m_goFemale.transform.localScale = Vector3.one;
        m_goFemale.SetActive(m_HeroSexID == 2);
    }

    private void PlayMaleEff(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        m_goMale = UnityEngine.Object.Instantiate(obj, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        m_goMale.transform.parent = m_goCam3d.transform;
        m_goMale.transform.localScale = Vector3.one;
        m_goMale.SetActive(m_HeroSexID != 2);
    }

    private bool bInitScreenAdapt = false;
    private Vector3 m_Button_CloseVec3;
    public override void SetScreenAdapt()
    {
        if (m_uiCreatePlayer == null)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Nothing moves when the screen is not full screen and the camera FOV does the adapting.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        // The close button's original position is cached once, so each call offsets from it
        // instead of adding up: an original y of 300 with a delta of 20 gives 320 on every call.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_Button_CloseVec3 = m_uiCreatePlayer.m_Button_Close.transform.localPosition;
        }

        {
            float deltaX = m_Button_CloseVec3.x;
            float deltaY = m_Button_CloseVec3.y + screenAdapt.m_fAdaptDeltaY;
            float deltaZ = m_Button_CloseVec3.z;
            m_uiCreatePlayer.m_Button_Close.transform.localPosition = new Vector3(deltaX, deltaY, deltaZ);
        }
    }

    public void SendLogin(GameObject go)
    {
        LanraTra.SAY("Click Create Player");

        string strName = m_uiCreatePlayer.m_Label_PlayerName.text;
        
        SendMsg(strName);

        MusicPlayer.StartPlayMusic("enterbattle", false, 1.0f, true);


        // Adjust state 1 is set from "0" to "1" after the event is sent, so this event fires only
        // while the stored state is still "0".
        if(SdkConector.g_useAndroidAndIos && SdkConector.GetAdustState(1).Equals("0"))
        {
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken1);

            SdkConector.SetAdustState(1,"1");
        }

    }

    public void SendMsg(string strName)
    {
        // Checks run in order, and the first failure shows its tip and sends nothing: disallowed
        // words, no sex chosen, then the two length limits.
        if (GameUtility.GetInstance().HaveUndueWord(strName))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid);
            return;
        }

        if (m_HeroSexID == 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.CreatePlayerWrong);
            return;
        }

        Byte[] nameByte = Encoding.UTF8.GetBytes(strName);
        // Both length checks must pass: CulcGBLen at most 14, and a UTF-8 byte count from 4 to
        // m_MAXNAMELENGTH. An ASCII name "abc" has 3 bytes and is rejected, while two characters
        // of 3 bytes each give 6 bytes and pass the byte check.
        if (GameUtility.GetInstance().CulcGBLen(strName) > 14)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong);
            return;
        }

        if (nameByte.Length < 4 || nameByte.Length > ClientComm.m_MAXNAMELENGTH)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong);
            return;
        }

        LanraTra.SAY("SendLogin Create Player");

        // Shows the wait frame and starts a 3-second countdown that Update runs down; Unlock ends
        // it earlier.
        Lock(3.0f);
        CSMsgRequestRegister info = new CSMsgRequestRegister();

        info.m_ucHeroID = m_HeroSexID;
        // The name goes into a zero-filled buffer of m_MAXNAMELENGTH bytes; the byte-length check
        // above keeps CopyTo within it.
        info.m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
        nameByte.CopyTo(info.m_szName, 0);

        // Sends the register request with message code 1004.
        AppInvoker.CallServer(1004, info);
    }

    public void GetRandName(GameObject go)
    {
        string strRandName = RandomName();
        m_uiCreatePlayer.m_Label_PlayerName.text = strRandName;
        m_uiCreatePlayer.m_Input_PlayerName.GetComponent<UIInput>().value = strRandName;
    }

    /// <summary>
    /// Leaves for the login scene and destroys the character models.
    /// </summary>
    void ReturnSelectServer(GameObject go)
    {
        GameAllEx.Instance.GotoLoginScene();
        ResetView();
    }

    public override void ResetView()
    {
        Animation mAnimation;

        // Animations are stopped before destroying. The fields are not set to null, but Unity
        // treats destroyed objects as false, so the next sex choice loads the models again.
        if (m_goFemale)
        {
            mAnimation = m_goFemale.GetComponent<Animation>();
            if (mAnimation)
            {
                mAnimation.Stop();
            }

            UnityEngine.Object.Destroy(m_goFemale);
        }
        if (m_goMale)
        {
            mAnimation = m_goMale.GetComponent<Animation>();
            if (mAnimation)
            {
                mAnimation.Stop();
            }

            UnityEngine.Object.Destroy(m_goMale);
        }

    }

    public void ChoseMale(GameObject go)
    {

        // A value of -1 means no choice has been made yet. Otherwise m_gapTmStart, which Update
        // raises by frame time, must reach m_gapTm: with m_gapTm at 1.5, a click 0.8 s after the
        // last choice is ignored.
        if (m_gapTmStart != -1 && m_gapTmStart < m_gapTm)
        {
            return;
        }

        m_gapTmStart = 0;

        m_uiCreatePlayer.m_Button_Male.GetComponent<UIButton>().isEnabled = false;
        m_uiCreatePlayer.m_Button_Female.GetComponent<UIButton>().isEnabled = true;
        m_HeroSexID = 1;
        m_uiCreatePlayer.m_Sprite_SelectMale.gameObject.SetActive(true);
        m_uiCreatePlayer.m_Sprite_SelectFemale.gameObject.SetActive(false);


        // A null go means the call came from code rather than a button, which triggers the story
        // line's first-entry hook instead of the click hook.
        if (null == go)
        {
            CLuaFightStoryLine.GetInstance().FirstInCreatePlayer();
        }
        else
        {
            CLuaFightStoryLine.GetInstance().OnMaleClicked();
        }

        // A model already loaded is just shown or hidden; otherwise a load is requested, and the
        // callback sets its visibility from m_HeroSexID.
        if (m_goMale)
        {
            m_goMale.SetActive(true);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(maleEffect, new System.Action<UnityEngine.Object>(PlayMaleEff));
        }

        if (m_goFemale)
        {
            m_goFemale.SetActive(false);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(femaleEffect, new System.Action<UnityEngine.Object>(PlayFemaleEff));
        }
    }

    public void ChoseFemale(GameObject go)
    {

        // A click is ignored until m_gapTmStart has reached m_gapTm since the last choice.
        if (m_gapTmStart < m_gapTm)
        {
            return;
        }

        m_gapTmStart = 0;

        m_uiCreatePlayer.m_Button_Male.GetComponent<UIButton>().isEnabled = true;
        m_uiCreatePlayer.m_Button_Female.GetComponent<UIButton>().isEnabled = false;
        m_HeroSexID = 2;
        m_uiCreatePlayer.m_Sprite_SelectMale.gameObject.SetActive(false);
        m_uiCreatePlayer.m_Sprite_SelectFemale.gameObject.SetActive(true);

        CLuaFightStoryLine.GetInstance().OnFemaleClicked();

        if (m_goMale)
        {
            m_goMale.SetActive(false);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(maleEffect, new System.Action<UnityEngine.Object>(PlayMaleEff));
        }

        if (m_goFemale)
        {
            m_goFemale.SetActive(true);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(femaleEffect, new System.Action<UnityEngine.Object>(PlayFemaleEff));
        }

    }

    public string RandomName()
    {
        string strRandName = string.Empty;
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PlayNameOpen");
        // PlayNameOpen set to 0 turns random names off, and an empty string is returned.
        if (!element.GetError() && int.Parse(element.m_Value) == 0)
        {
            return strRandName;
        }



        // The name has three parts, one from each of name-table types 1, 2 and 3; if any type has
        // no entries, the result is empty.
        int Sindex = CData_PlayerName.GetInstance().GetValue_ByType(1).Count;
        int Gindex = CData_PlayerName.GetInstance().GetValue_ByType(2).Count;
        int gindex = CData_PlayerName.GetInstance().GetValue_ByType(3).Count;

        if (null == ro)
        {
            return string.Empty;
        }

        if (Sindex < 1 || Gindex < 1 || gindex < 1)
        {
            return string.Empty;
        }

        int i = 0;

        // Only the pass where k equals 500 draws a number, so each part takes one draw from ro.
        for (int k = 0; k < 1000; k++)
        {
            if (k == 500)
            {
                i = ro.Next(1, Sindex);
            }
        }

        string zi1 = null;
        string zi2 = null;
        string zi3 = null;
        // An index outside 1 to Sindex leaves the part null, which adds nothing to the joined
        // name.
        if (i >= 1 && i <= Sindex)
        {
            zi1 = CData_PlayerName.GetInstance().GetValue_ByTypeAndIndex(1, i).m_Name;
        }

        int j = 0;
        for (int k = 0; k < 1000; k++)
        {
            if (k == 500)
            {
                j = ro.Next(1, Gindex);
            }
        }

        if (j >= 1 && j <= Gindex)
        {
            zi2 = CData_PlayerName.GetInstance().GetValue_ByTypeAndIndex(2, j).m_Name;
        }

        j = 0;
        for (int k = 0; k < 1000; k++)
        {
            if (k == 500)
            {
                j = ro.Next(1, gindex);
            }
        }

        if (j >= 1 && j <= gindex)
        {
            zi3 = CData_PlayerName.GetInstance().GetValue_ByTypeAndIndex(3, j).m_Name;
        }

        // A part whose table entry is "0" becomes "." in the name.
        if (zi3 == "0")
        {
            zi3 = ".";
        }
        if (zi1 == "0")
        {
            zi1 = ".";
        }
        if (zi2 == "0")
        {
            zi2 = ".";
        }
        strRandName = zi1 + zi2 + zi3;
        return strRandName;
    }

    public override void DeActive()
    {
        base.DeActive();
        // Destroys the character models whenever the panel is deactivated.
        ResetView();
    }

    void PlayEffCreatePlayer(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }


        // The effect is placed at the confirm button, drawn before its label, then parented to the
        // button with a fixed scale.
        effectobjCreatePlayer = UnityEngine.Object.Instantiate(obj, m_uiCreatePlayer.m_Button_Confirm.transform.position, Quaternion.identity) as GameObject; 
        ChangeRenderQueue.SetGoBeforeTarget(effectobjCreatePlayer, m_uiCreatePlayer.m_Label_Confirm);
        effectobjCreatePlayer.transform.parent = m_uiCreatePlayer.m_Button_Confirm.transform;
        effectobjCreatePlayer.transform.localScale = new Vector3(0.95f, 1.1f, 1);
    }

    /// <summary>
    /// Seconds required between sex choices; Active replaces it from ChoosePlayerTime when that
    /// entry exists.
    /// </summary>
    float m_gapTm = 1.5f;
    /// <summary>
    /// Seconds since the last sex choice, or -1 before any; Update adds frame time and each
    /// accepted choice resets it to 0.
    /// </summary>
    float m_gapTmStart = -1;
    string femaleEffect = "common_ui_chuangjue_nvzhu";
    string maleEffect = "common_ui_chuangjue_nanzhu";

    public bool bMsgCD = false;
    private GameObject m_goFemale;
    private GameObject m_goMale;
    private GameObject m_goCam3d;
    #region 锁定函数
    private float m_fLockCtrlTm = 0;
    /// <summary>
    /// A request shorter than the time left, or under 0.01 s, is ignored: with 2.5 s left,
    /// Lock(1.0) does nothing and Lock(3.0) restarts the countdown at 3.0.
    /// </summary>
    private void Lock(float tm)
    {
        if (tm < m_fLockCtrlTm || tm < 0.01f) return;
        m_fLockCtrlTm = tm;
        Mgr.UI.Active(FrameID.UI_OprateWait);
    }

    /// <summary>
    /// Counts down only while positive; reaching zero or below closes the wait frame through
    /// Unlock.
    /// </summary>
    private void UpdateLock(float dt)
    {
        if (m_fLockCtrlTm > 0)
        {
            m_fLockCtrlTm -= dt;

            if (m_fLockCtrlTm <= 0)
            {
                Unlock();
            }
        }
    }

    public void Unlock()
    {
        Mgr.UI.DeActive(FrameID.UI_OprateWait);
        m_fLockCtrlTm = 0;
    }

    public override void Update()
    {
        base.Update();
        UpdateLock(Time.deltaTime);
        m_gapTmStart += Time.deltaTime;
        // Each loaded model copies the camera's local position and rotation every frame.
        if (m_goFemale && m_goCam3d)
        {
            m_goFemale.transform.localPosition = m_goCam3d.transform.localPosition;
            m_goFemale.transform.localRotation = m_goCam3d.transform.localRotation;
        }
        if (m_goMale && m_goCam3d)
        {
            m_goMale.transform.localPosition = m_goCam3d.transform.localPosition;
            m_goMale.transform.localRotation = m_goCam3d.transform.localRotation;
        }
    }
    #endregion
}
