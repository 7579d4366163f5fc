/*
 * Runs the character creation screen. The player picks a sex, which shows the matching 3D model,
 * then types or randomly draws a name and confirms to send a register request. Active reads the
 * sex-switch cooldown from configuration, and ActiveComplete builds the view and fills in a random
 * name. Update advances the cooldown timer, counts down the input lock and keeps the models
 * aligned with the 3D camera. The models and the confirm-button effect load asynchronously and are
 * created in load callbacks; ResetView destroys the models when the screen is left or deactivated.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game;

class CreatePlayer : UIBasePanel
{
	/// <summary>
	/// Set by the constructor, so GetInstance returns the panel that was built last.
	/// </summary>
	private static CreatePlayer      m_Instance = null;
    public UI_CreatePlayerUI         m_uiCreatePlayer = null;
    public System.Random             ro = new System.Random();
    /// <summary>
    /// 0 means no sex has been chosen yet; SendMsg refuses to register while it stays 0.
    /// </summary>
    public byte                      m_HeroSexID = 0;

    public string _keepEffectCreatePlayer = "common_ui_buttonflash";
    private GameObject effectobjCreatePlayer = null;

    public string showmusic = "create_role2";
    public GameObject rotStone;
    public bool bMsgCD = false;
    private GameObject m_goFemale;
    private GameObject m_goMale;
    private GameObject m_goCam3d;

    /// <summary>
    /// Seconds required between accepted sex choices: 1.5 unless Active finds a ChoosePlayerTime
    /// setting.
    /// </summary>
    private float m_gapTm = 1.5f;
    /// <summary>
    /// Seconds since the last accepted sex choice. It starts at -1 and Update advances it each
    /// frame.
    /// </summary>
    private float m_gapTmStart = -1f;

    private string femaleEffect = "common_ui_chuangjue_nvzhu";
    private string maleEffect = "common_ui_chuangjue_nanzhu";

    public CreatePlayer(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id,resName,impower)
	{
		m_Instance = this;
	}

    public override void Active(object arg)
    {
        base.Active(arg);

        // A missing setting keeps the current cooldown. The value is parsed with the invariant
        // culture, so a decimal point reads the same on every locale.
        var param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChoosePlayerTime");
        if (param.GetError()) 
        {
            return;
        }
        m_gapTm = float.Parse(param.m_Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        InitView();
        GetRandName(null);

        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken129);
      
        LanraTra.SAY("CreatePlayerUI Actived");

        // Zeroing the countdown stops UpdateLock from acting on a lock left over from a previous
        // showing.
        m_fLockCtrlTm = 0;

        
    }

    public static CreatePlayer GetInstance()
	{
		if(null == m_Instance)
		{	
			// Builds the panel with fixed frame and prefab values when none exists yet.
			m_Instance = new CreatePlayer(FrameID.FRAME_CREATEPLAYER,Enum_PrefabName.UI_CreatePlayer,eUIPrioType.Prio_Default);
		}
		return m_Instance;
	}

    public void InitView()
    {
        bMsgCD = false;

        // The UI component is looked up once and reused on later activations.
        if (m_uiCreatePlayer == null)
        {
            m_uiCreatePlayer = frameObj.GetComponent<UI_CreatePlayerUI>();
        }
        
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

        var changeName = DataHelper.GetValue_ByIndex_AttributeName("LabelChangeNameMainBG2");
        // The configured text carries the two characters "/n", which are turned into real line
        // breaks.
        m_uiCreatePlayer.m_Label_InputNameBG2.text = changeName.m_Name.Replace("/n", "\n");

        // Removes the previous showing's button effect before a new one is loaded, so the effect
        // is not duplicated.
        GameObject.Destroy(effectobjCreatePlayer);
        Game.ResourceManager.Instance.AddTaskLoad(_keepEffectCreatePlayer, PlayEffCreatePlayer);
        SetScreenAdapt();

        // The last camera with this name wins, and the sex models are parented to it. If no camera
        // matches, m_goCam3d keeps its earlier value.
        for (int i = 0; i < Camera.allCamerasCount; i++)
        {
            if (Camera.allCameras[i].name == "3dcamera_BossBorn")
            {
                m_goCam3d = Camera.allCameras[i].gameObject;
            }
        }

        // The random-name button is hidden whenever the PlayNameOpen setting exists, whatever its
        // value.
        var nameOpen = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PlayNameOpen");
        if (!nameOpen.GetError()) 
        {
            m_uiCreatePlayer.m_Button_Random.SetActive(false);
        }
    }

    void PlayFemaleEff(UnityEngine.Object effectRes)
    {
        if (effectRes == null) return;

        // The female model is shown only while female is the current choice.
        m_goFemale = GameObject.Instantiate(effectRes, Vector3.zero, Quaternion.identity) as GameObject;
        // Relies on m_goCam3d having been found by InitView.
        m_goFemale.transform.parent = m_goCam3d.transform;
        m_goFemale.transform.localScale = Vector3.one;
        m_goFemale.SetActive(m_HeroSexID == (byte)Data_Hero.E_SextType.Female);
    }

    void PlayMaleEff(UnityEngine.Object effectRes)
    {
        if (effectRes == null) return;

        m_goMale = GameObject.Instantiate(effectRes, Vector3.zero, Quaternion.identity) as GameObject;
        m_goMale.transform.parent = m_goCam3d.transform;
        m_goMale.transform.localScale = Vector3.one;
        // The model is visible unless female is the current choice. This is checked when the load
        // completes, so a choice made during loading is respected.
        m_goMale.SetActive(m_HeroSexID != (byte)Data_Hero.E_SextType.Female);
    }

    bool bInitScreenAdapt = false;
    Vector3 m_Button_CloseVec3;
    public override void SetScreenAdapt()
    {
        if (m_uiCreatePlayer == null) return;

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();

        // Nothing moves when the screen is not full-screen and camera FOV adaptation is in use.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
            return;

        // The close button's original position is cached once, so repeated calls add the offset to
        // it instead of stacking. For example, an original y of 300 with a delta of 20 gives 320
        // on every call.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_Button_CloseVec3 = m_uiCreatePlayer.m_Button_Close.transform.localPosition;
        }

        float x = m_Button_CloseVec3.x;
        float y = m_Button_CloseVec3.y + screenAdapt.m_fAdaptDeltaY;
        float z = m_Button_CloseVec3.z;
        m_uiCreatePlayer.m_Button_Close.transform.localPosition = new Vector3(x, y, z);
    }

    public void SendLogin(GameObject go)
    {
        LanraTra.SAY("Click Create Player");

        string strName = m_uiCreatePlayer.m_Label_PlayerName.text;
        
        // SendMsg may refuse the name; the music and tracking below still run.
        SendMsg(strName);

        MusicPlayer.StartPlayMusic("enterbattle", false, 1f, true);

        // The tracking event is sent only while the stored state reads "0", then the state is set
        // to "1", so it fires once.
        if (SdkConector.g_useAndroidAndIos && SdkConector.GetAdustState((int)EADJUSTSTATE.ADJUST_STATE_CHOOSEROLE) == "0") {
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken1);
            SdkConector.SetAdustState((int)EADJUSTSTATE.ADJUST_STATE_CHOOSEROLE, "1");
        }
    }

    public void SendMsg(string strName)
    {
        // Checks run in order and stop at the first failure, each with its own tip: forbidden
        // words, no sex chosen, measured length over 14, then a UTF-8 byte count outside 4 to the
        // maximum.
        if(GameUtility.GetInstance().HaveUndueWord(strName))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid);
            return;
        }

        if(0 == m_HeroSexID)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.CreatePlayerWrong, 0);
            return;
        }

        byte[] nameBuf = System.Text.Encoding.UTF8.GetBytes(strName);
        if (GameUtility.GetInstance().CulcGBLen(strName) > 14)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong);
            return;
        }

        if(nameBuf.Length < 4 || nameBuf.Length > ClientComm.m_MAXNAMELENGTH)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong, 0);
            return;
        }

        LanraTra.SAY("SendLogin Create Player");

        // Shows the wait screen for three seconds, blocking repeat submits until the countdown
        // ends or Unlock is called.
        Lock(3);

        CSMsgRequestRegister LoginMsg = new CSMsgRequestRegister();
        LoginMsg.m_ucHeroID = m_HeroSexID;

        // Fixed-size buffer. The earlier length check keeps the encoded name within it, and the
        // remaining bytes stay zero.
        LoginMsg.m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
        nameBuf.CopyTo(LoginMsg.m_szName, 0);

        object[] param = { LoginMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTREGISTER, param);
    }

    //取随机名字.
    public void GetRandName(GameObject go)
    {
        string nameStr = RandomName();
        m_uiCreatePlayer.m_Label_PlayerName.text = nameStr;
        // Both the label and the input value are set, so the shown text and the edited text match.
        m_uiCreatePlayer.m_Input_PlayerName.GetComponent<UIInput>().value = nameStr;
    }

    private void ReturnSelectServer(GameObject go)
    {        
        GameAllEx.Instance.GotoLoginScene();
        ResetView();
    }

    public override void ResetView()
    {
        Animation ani;

        // Animations are stopped before the models are destroyed; the fields keep their
        // references.
        if (m_goFemale)
        {
            ani = m_goFemale.GetComponent<Animation>();
            if (ani)
            {
                ani.Stop();
            }

            GameObject.Destroy(m_goFemale);
        }

        if (m_goMale)
        {
            ani = m_goMale.GetComponent<Animation>();
            if (ani)
            {
                ani.Stop();
            }

            GameObject.Destroy(m_goMale);
        }
    }

    public void ChoseMale(GameObject go)
    {
        // A choice is accepted when none has been made yet (-1) or when at least m_gapTm seconds
        // have passed since the last one. Update moves the timer off -1 on its first frame, so
        // that exemption holds only before then.
        if (-1f != m_gapTmStart && m_gapTmStart < m_gapTm)
        {
            return;
        }

        // Restarts the cooldown.
        m_gapTmStart = 0f;

        m_uiCreatePlayer.m_Button_Male.GetComponent<UIButton>().isEnabled = false;
        m_uiCreatePlayer.m_Button_Female.GetComponent<UIButton>().isEnabled = true;
        m_HeroSexID = (byte)Data_Hero.E_SextType.Male;
        m_uiCreatePlayer.m_Sprite_SelectMale.gameObject.SetActive(true);
        m_uiCreatePlayer.m_Sprite_SelectFemale.gameObject.SetActive(false);

        // A null sender means the call came from code rather than a click, and that triggers the
        // first-entry story step.
        if (null == go)
        {
            CLuaFightStoryLine.GetInstance().FirstInCreatePlayer();
        }
        else
        {
            CLuaFightStoryLine.GetInstance().OnMaleClicked();
        }

        // Models are created lazily. A missing model is loaded and shown or hidden by its load
        // callback; an existing one is toggled directly.
        if (m_goMale)
        {
            m_goMale.SetActive(true);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(maleEffect, PlayMaleEff);
        }

        if (m_goFemale)
        {
            m_goFemale.SetActive(false);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(femaleEffect, PlayFemaleEff);
        }
    }

    public void ChoseFemale(GameObject go)
    {
        
        // There is no -1 exemption here. With m_gapTm at 1.5 and the timer starting at -1, a first
        // female choice is accepted only after about 2.5 seconds of Update.
        if (m_gapTmStart < m_gapTm)
        {
            return;
        }

        m_gapTmStart = 0f;

        m_uiCreatePlayer.m_Button_Male.GetComponent<UIButton>().isEnabled = true;
        m_uiCreatePlayer.m_Button_Female.GetComponent<UIButton>().isEnabled = false;
        m_HeroSexID = (byte)Data_Hero.E_SextType.Female;
        m_uiCreatePlayer.m_Sprite_SelectMale.gameObject.SetActive(false);
        m_uiCreatePlayer.m_Sprite_SelectFemale.gameObject.SetActive(true);
        CLuaFightStoryLine.GetInstance().OnFemaleClicked();

        if (m_goMale)
        {
            m_goMale.SetActive(false);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(maleEffect, PlayMaleEff);
        }

        if (m_goFemale)
        {
            m_goFemale.SetActive(true);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(femaleEffect, PlayFemaleEff);
        }
    }

    public string RandomName()
    {
        string nameString = string.Empty;
        // A PlayNameOpen value of 0 turns random names off and returns an empty string; the value
        // must parse as an integer.
        var param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PlayNameOpen");
        if (!param.GetError())
        {
            int playNameOpen = int.Parse(param.m_Value);
            if (0 == playNameOpen) 
            {
                return nameString;
            }
        }

        int nFirst_ListCount = CData_PlayerName.GetInstance().GetValue_ByType(1).Count;
        int nMiddle_ListCount = CData_PlayerName.GetInstance().GetValue_ByType(2).Count;
        int nLast_ListCount = CData_PlayerName.GetInstance().GetValue_ByType(3).Count;

        if (null == ro)
        {
            return "";
        }
        // If any name-part list is empty, the result is an empty name.
        if (nFirst_ListCount <= 0 || nMiddle_ListCount <= 0 || nLast_ListCount <= 0)
        {
            return "";
        }
        int rand_FirstNameID = 0;
        // The index is drawn once, on the 500th pass. Random.Next(1, n) returns 1 to n-1, or 1
        // when n is 1; for example, a list of 5 gives 1 to 4.
        for (int i = 0; i < 1000; ++i)
        {
            if (500 == i)
            {
                rand_FirstNameID = ro.Next(1, nFirst_ListCount);
            }
        }
        string FirstName = null;
        string MiddleName = null;
        string LastName = null;
        // An index outside the range leaves the part null, and a null part adds nothing when
        // concatenated.
        if (rand_FirstNameID >= 1 && rand_FirstNameID <= nFirst_ListCount)
        {
            FirstName = CData_PlayerName.GetInstance().GetValue_ByTypeAndIndex(1, rand_FirstNameID).m_Name;
        }
        int rand_MiddleNameID = 0;
        for (int i = 0; i < 1000; ++i)
        {
            if (500 == i)
            {
                rand_MiddleNameID = ro.Next(1, nMiddle_ListCount);
            }
        }
        if (rand_MiddleNameID >= 1 && rand_MiddleNameID <= nMiddle_ListCount)
        {
            MiddleName = CData_PlayerName.GetInstance().GetValue_ByTypeAndIndex(2, rand_MiddleNameID).m_Name;
        }
        int rand_LastNameID = 0;
        for (int i = 0; i < 1000; ++i)
        {
            if (500 == i)
            {
                rand_LastNameID = ro.Next(1, nLast_ListCount);
            }
        }
        if (rand_LastNameID >= 1 && rand_LastNameID <= nLast_ListCount)
        {
            LastName = CData_PlayerName.GetInstance().GetValue_ByTypeAndIndex(3, rand_LastNameID).m_Name;
        }
        // A stored name of "0" is replaced by ".".
        if (LastName == "0")
        {
            LastName = ".";
        }
        if (FirstName == "0")
        {
            FirstName = ".";
        }
        if (MiddleName == "0")
        {
            MiddleName = ".";
        }
        nameString = FirstName + MiddleName + LastName;
        return nameString;
    }

    public override void DeActive()
    {
        base.DeActive();

        // The models are destroyed after the base deactivation.
        ResetView();
    }

    void PlayEffCreatePlayer(UnityEngine.Object effectRes)
    {
        if (effectRes == null) return;

	        // The effect is placed at the confirm button, drawn ahead of the confirm label and
	        // parented to the button so it moves with it.
	        effectobjCreatePlayer = GameObject.Instantiate(effectRes, m_uiCreatePlayer.m_Button_Confirm.transform.position, Quaternion.identity) as GameObject;
	        ChangeRenderQueue.SetGoBeforeTarget(effectobjCreatePlayer,m_uiCreatePlayer.m_Label_Confirm);
	        effectobjCreatePlayer.transform.parent = m_uiCreatePlayer.m_Button_Confirm.transform;
	        effectobjCreatePlayer.transform.localScale = new Vector3(0.95f, 1.1f, 1f);
    }

    public override void Update()
    {
        base.Update();

        // Drives the sex-choice cooldown; the value keeps growing while the screen updates.
        m_gapTmStart += Time.deltaTime;

        UpdateLock(Time.deltaTime);

        // The models are children of the 3D camera and are given the camera's own local position
        // and rotation every frame.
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

    private float m_fLockCtrlTm = 0f;
    void Lock(float tm)
    {
        // Only a longer lock replaces the current one. With 2 seconds left, Lock(3) restarts the
        // countdown at 3 and shows the wait screen, while Lock(1) is ignored, as is anything under
        // 0.01.
        if (tm < m_fLockCtrlTm || tm < 0.01f)
        {
            return;
        }
        m_fLockCtrlTm = tm;
        Mgr.UI.Active(FrameID.UI_OprateWait);
    }

    void UpdateLock(float dt)
    {
        // Counts down only while locked; reaching zero or below hides the wait screen once.
        if (m_fLockCtrlTm > 0f)
        {
            m_fLockCtrlTm -= dt;
            if (m_fLockCtrlTm <= 0f)
            {
                Unlock();
            }
        }
    }

    public void Unlock()
    {
        Mgr.UI.DeActive(FrameID.UI_OprateWait);
        m_fLockCtrlTm = 0f;
    }
}
