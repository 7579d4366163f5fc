/*
 * Drives the lord rank panel. It shows the player's command level within stages of six levels, the
 * experience bar and its nodes, and the attributes of the current and next level. It also sends
 * requests that spend bag item 40 for experience. Create wires the buttons once, then redraws
 * through ShowLordRank and ShowAttValues. Requests go out through SendUpGradeLordRank from a
 * click, from a held press polled in Update, or from a one-tap chain that AddLordExp continues on
 * each server reply until its budget runs out. A second view builds one row per stage plus the
 * five strongest heroes, and keeps them in static collections so the next build can clear them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Singleton-style panel: GetInstance builds it on first use, and the constructor also stores
/// itself as the instance.
/// </summary>
class LordRank : UIBasePanel	   
{
	/// <summary>
	/// Root object of the panel, taken from FrameObj in Create. It stays null until Create runs,
	/// and Create keys its one-time setup on it.
	/// </summary>
	GameObject m_LordRank; 

	/// <summary>
	/// Component holding every widget reference. The rest of the class assumes Create has filled it
	/// before use.
	/// </summary>
	UI_LordRankUI m_uiLordRank;
	
	/// <summary>
	/// Effect resource names passed to Game.ResourceManager.Instance.AddTaskLoad. Each is paired
	/// with one of the PlayEffStart callbacks below.
	/// </summary>
	public string _keepEffectName = "common_ui_lordprogress";
    public string _keepEffectName2 = "common_ui_lordfire";
    public string _keepEffectlordup = "common_ui_lordup";
    public string _keepEffectlordcrit = "common_ui_lordupcrit";

    /// <summary>
    /// Anchor for the progress effect. Create and ShowLordRank point it at node 1, and AddLordExp
    /// moves it to the node for the current slot.
    /// </summary>
    public UIWidget effectPosobj;
	/// <summary>
	/// Instances made by the load callbacks. AddLordExp destroys effectobj before a level-up
	/// reload, and a non-null effectobj2 stops Create from loading its effect again.
	/// </summary>
	public GameObject effectobj;
    public GameObject effectobj2;
    public GameObject effectobj3;
    /// <summary>
    /// Set when AddLordExp sees the stage index change, and cleared once the stage-up window is
    /// opened.
    /// </summary>
    bool m_bIsNeedShowLordUp;
    /// <summary>
    /// Last seen stage index, command level divided by six, compared in AddLordExp to detect a
    /// stage change.
    /// </summary>
    int m_iCurLordUpLv;
	Vector3 m_dstBloodPos;

    /// <summary>
    /// Original clip offset and local position of the scroll panel. Create records them so
    /// LoadAllLordUI always scrolls from the same origin.
    /// </summary>
    Vector2 m_panelViewPos = new Vector2( );
    Vector3 m_panelViewLocalPos = new Vector3( );
    /// <summary>
    /// Vertical spacing in units between rows of the stage list.
    /// </summary>
    float m_fGap = 77f;

    /// <summary>
    /// Bag item id whose count gates and pays for each experience request.
    /// </summary>
    int m_UPDATAITEMID = 40;
    /// <summary>
    /// Levels per stage: level / 6 gives the stage and level % 6 the slot within it. For example,
    /// level 14 is stage 2, slot 2.
    /// </summary>
    int m_PERLARGELORD = 6;

    /// <summary>
    /// Hold timer for the upgrade button, advanced in Update while m_bOnPress is set.
    /// </summary>
    float m_pressTime;
    bool m_bOnPress;
    
    List<GameObject> m_lHeroMainText = new List<GameObject>();
    /// <summary>
    /// True while a one-tap run is active. Each reply in AddLordExp then sends another request
    /// while m_OneKeySendMsgNum stays above zero.
    /// </summary>
    bool bOneKeySendMsg;
    /// <summary>
    /// Remaining requests in a one-tap run, reset to 50 or the configured value on each tap.
    /// </summary>
    int m_OneKeySendMsgNum = 50;
		
	/// <summary>
	/// Instance returned by GetInstance. The constructor overwrites it, so the most recently built
	/// panel is the one returned.
	/// </summary>
	static LordRank m_Instance = null;

	public LordRank( FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default )
		: base( id, resName, impower )
    {
        // Press state starts cleared, so Update sends nothing until the button is pressed.
        m_bOnPress = false;
        m_pressTime = 1.0f;
        m_Instance = this;
        bHistory = false;
    }	
	
	public override void Active( object arg )
	{
		base.Active (arg);
    }
    /// <summary>
    /// Builds and fills the panel before passing completion on to the base class.
    /// </summary>
    protected override void ActiveComplete()
    {		
		Create( );
        base.ActiveComplete();		
	}
	
	public override void DeActive()
	{
		base.DeActive();
        // Also hides the stage list subview, so the panel reopens on the progress view. The null
        // checks cover a panel on which Create never ran.
        if (null != m_uiLordRank && null != m_uiLordRank.m_uipos_LordRankView)
        {
            m_uiLordRank.m_uipos_LordRankView.SetActive(false);
        }
	}
	
	public static LordRank GetInstance()
	{
		// Built with its fixed frame id and prefab on the first request only.
		if ( m_Instance == null)
			m_Instance = new LordRank( FrameID.FRAME_LORDRANK, Enum_PrefabName.UI_LordRank, eUIPrioType.Prio_Default);
		return m_Instance;
	}
	
	/// <summary>
	/// Sets up the panel on its first call and redraws it on every call. AddLordExp calls it after
	/// each reply to refresh the view.
	/// </summary>
	public void Create( )
	{
        if (null == m_LordRank)
        {
            m_LordRank = FrameObj;
            // Reparents under the role frame's UI so the panel shows inside it. The role frame
            // panel must exist at this point.
            m_LordRank.transform.parent = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).mUI_RoleFrame.transform;

            m_uiLordRank = m_LordRank.GetComponent<UI_LordRankUI>();

            UIEventListener.Get(m_uiLordRank.m_Button_ProInfoHelp.gameObject).onClick = ShowReadme;
            UIEventListener.Get(m_uiLordRank.m_Button_AbilityHelp.gameObject).onClick = ShowAbilityReadme;
            // The upgrade button uses onPress rather than onClick, so UpgradeLord sees both press
            // and release and can do hold-to-repeat.
            UIEventListener.Get(m_uiLordRank.m_Button_InjBlood.gameObject).onPress = UpgradeLord;
            UIEventListener.Get(m_uiLordRank.m_Button_InjBloodOneTap).onClick = UpgradeLordMore;
            UIEventListener.Get(m_uiLordRank.m_Button_View).onClick = ViewAllLord;
            UIEventListener.Get(m_uiLordRank.m_Button_Promote).onClick = ViewUpgradeLord;
            
            // Seeds the stage tracker, so the first reply flags a stage-up only if the stage
            // really changed.
            m_iCurLordUpLv = UnitySystemConf.SystemData.m_ucCommandLv / m_PERLARGELORD;

            effectPosobj = m_uiLordRank.m_Sprite_Node1;
            // Stored once. LoadAllLordUI offsets these values rather than the current ones, so
            // repeated opens do not drift.
            m_panelViewPos = m_uiLordRank.m_Panel_View.GetComponent<UIPanel>( ).clipOffset;
            m_panelViewLocalPos = m_uiLordRank.m_Panel_View.transform.localPosition;

            m_uiLordRank.m_uipos_LordRankView.SetActive(false);

            SetScreenAdapt();

            // The one-tap label is built from a text entry with %d replaced by the configured
            // count. If either lookup fails, the label keeps its prefab text.
            CData_AttributeName_Element oneKeyText = DataHelper.GetValue_ByIndex_AttributeName("kingleadlvbg6");
            if (!oneKeyText.GetError())
            {
                CData_ParameterConfig_Element kingleadText = CData_ParameterConfig.GetInstance().GetValue_ByIndex("LordOneTapLvlup");
                if (!kingleadText.GetError())
                {
                    m_uiLordRank.m_Label_InjBloodOneTap.text = SystemTextManager.ModifyString(oneKeyText.m_Name,"%d", kingleadText.m_Value);
                }
            }
        }

        // FrameObj may still be null, in which case there is nothing to draw.
        if (null == m_LordRank)
        {
            return;
        }

        m_LordRank.SetActive(true);
        m_uiLordRank.m_uipos_LordRankPromote.SetActive(true);

        ShowLordRank( );
        // Loaded only while no instance exists, so repeated Create calls do not stack copies.
        if (effectobj2 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName2,PlayEffStart2);
        }
      
	}

    /// <summary>
    /// Original title position, captured on the first adapted call. Each later call offsets from it
    /// instead of adding the delta again.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_Label_LordTitleVec3;
    public override void SetScreenAdapt()
    {
        if (m_uiLordRank == null)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Skipped when the screen is not full-screen and the camera field of view handles the fit.
        if ((screenAdapt.m_bUseFullScreen == false) && (screenAdapt.m_bUseCameraFov == true))
        {
            return;
        }

        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_Label_LordTitleVec3 = m_uiLordRank.m_Label_LordTitle.transform.localPosition;
        }

        float x = m_Label_LordTitleVec3.x;
        // For example, an original y of 300 with a delta of 20 gives 320 on every call, not 340 on
        // the second call.
        float y = m_Label_LordTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float z = m_Label_LordTitleVec3.z;
        m_uiLordRank.m_Label_LordTitle.transform.localPosition = new Vector3(x,y,z);
    }

	/// <summary>
	/// Redraws the progress view from the current command level and experience. It sets the rank
	/// sprites, the locks, the five nodes and the bar for the current stage, the item counts, and
	/// both attribute columns.
	/// </summary>
	public void ShowLordRank( )
	{
		CData_Lords_Element m_CurData = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv );
		// A null row means the level has no data, so nothing is drawn.
		if( m_CurData == null )
			return;
        m_uiLordRank.m_uipos_LordRankPromote.SetActive(true);
        m_uiLordRank.m_GameObject_TopGroup.SetActive(false);
		m_uiLordRank.m_Sprite_CurRank.GetComponent<UISprite>( ).spriteName = m_CurData.m_LordNamePic;
		
		// The row at index Count - 1 is taken as the highest level.
		CData_Lords_Element BigestLordData = CData_Lords.GetInstance( ).GetValue_ByLordLv( CData_Lords.GetInstance( ).GetAll( ).Count - 1 );

		// At the top stage, the promote view is swapped for the top group, which shows only the
		// current attributes.
		if( BigestLordData.m_LordStage <= m_CurData.m_LordStage )
		{
            m_uiLordRank.m_uipos_LordRankPromote.SetActive(false);
            m_uiLordRank.m_GameObject_TopGroup.SetActive(true);
            m_uiLordRank.m_Label_TopRankName.text = m_CurData.m_LordName;
            ShowAttValues(UnitySystemConf.SystemData.m_ucCommandLv,true);
            return;
		}

		CData_Lords_Element m_NextData = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv + 1 );
		
		// Picture for the next stage, six levels up. Past the last row, it falls back to the top
		// level's picture.
		CData_Lords_Element m_NextBigData = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv + m_PERLARGELORD );

		string name = m_NextBigData.m_LordNamePic;
		
		if( m_NextBigData.GetError( ) )
			name = BigestLordData.m_LordNamePic;
		
		m_uiLordRank.m_Sprite_NextRank.GetComponent<UISprite>( ).spriteName = name;
		
		// Total ability is compared with the next level's requirement. If it is short, the node
		// locks, the lock on the next rank, and a message with the required value are all shown.
		int nActive = GameUtility.GetInstance().GetAllAbility();
		
		m_uiLordRank.m_Sprite_NodeLock1.gameObject.SetActive( m_NextData.m_NeedAllAbility > nActive );
		m_uiLordRank.m_Sprite_NodeLock2.gameObject.SetActive( m_NextData.m_NeedAllAbility > nActive );
		m_uiLordRank.m_Sprite_NodeLock3.gameObject.SetActive( m_NextData.m_NeedAllAbility > nActive );
		m_uiLordRank.m_Sprite_NodeLock4.gameObject.SetActive( m_NextData.m_NeedAllAbility > nActive );
		m_uiLordRank.m_Sprite_NodeLock5.gameObject.SetActive( m_NextData.m_NeedAllAbility > nActive );
	
		if( m_NextData.m_NeedAllAbility > nActive)
		{
			CData_AttributeName_Element tData = DataHelper.GetValue_ByIndex_AttributeName("LordRankTotalAbilityNotenough");
			if( !tData.GetError( ) )
			{
				string showString = tData.m_Name;
				int NextDataNeedData = m_NextData.m_NeedAllAbility;
				
				// Fills the %d placeholder with the required total ability.
				string AfterStirng = showString.Replace("%d",NextDataNeedData.ToString());
				m_uiLordRank.m_Label_LordRankTotalAbilityNotenough.text = AfterStirng;
			}
		}
	
		m_uiLordRank.m_Label_LordRankTotalAbilityNotenough.gameObject.SetActive( m_NextData.m_NeedAllAbility > nActive );
		
		// Slot of the current level within its stage, 0 to 5, so level - cur is the stage's first
		// level.
		int cur = UnitySystemConf.SystemData.m_ucCommandLv % m_PERLARGELORD;

        effectPosobj = m_uiLordRank.m_Sprite_Node1;
		// Node k lights up once experience reaches the threshold of level base + k. For example,
		// at level 14 the base is 12, so node 1 tests level 13's threshold.
		m_uiLordRank.m_Sprite_Node1.gameObject.SetActive( CulcLordExp( UnitySystemConf.SystemData.m_ucCommandLv - cur + 1)	<= UnitySystemConf.SystemData.m_uiCommandExp  );
		m_uiLordRank.m_Sprite_Node2.gameObject.SetActive( CulcLordExp( UnitySystemConf.SystemData.m_ucCommandLv - cur + 2)	<= UnitySystemConf.SystemData.m_uiCommandExp  );
		m_uiLordRank.m_Sprite_Node3.gameObject.SetActive( CulcLordExp( UnitySystemConf.SystemData.m_ucCommandLv - cur + 3)	<= UnitySystemConf.SystemData.m_uiCommandExp  );
		m_uiLordRank.m_Sprite_Node4.gameObject.SetActive( CulcLordExp( UnitySystemConf.SystemData.m_ucCommandLv - cur + 4)	<= UnitySystemConf.SystemData.m_uiCommandExp  );
		m_uiLordRank.m_Sprite_Node5.gameObject.SetActive( CulcLordExp( UnitySystemConf.SystemData.m_ucCommandLv - cur + 5)	<= UnitySystemConf.SystemData.m_uiCommandExp  );
		
		// Only the label for the current slot shows its progress text.
		m_uiLordRank.m_Label_Node1Prog.gameObject.SetActive(cur == 0);
		m_uiLordRank.m_Label_Node2Prog.gameObject.SetActive(cur == 1);
		m_uiLordRank.m_Label_Node3Prog.gameObject.SetActive(cur == 2);
		m_uiLordRank.m_Label_Node4Prog.gameObject.SetActive(cur == 3);
		m_uiLordRank.m_Label_Node5Prog.gameObject.SetActive(cur == 4);
		m_uiLordRank.m_Label_Node6Prog.gameObject.SetActive(cur == 5);
		
		m_uiLordRank.m_Sprite_NextRankLock.gameObject.SetActive( m_NextData.m_NeedAllAbility > nActive );
		
		m_uiLordRank.m_Label_BloodNum.text = StaticMethod.GetItemNumInBag( m_UPDATAITEMID ).ToString( );
		
		// The bar spans the stage, from the threshold of its first level to that of the next
		// stage's first level. For example, at level 14 with exp 1300 and thresholds 1000 at level
		// 12 and 1600 at level 18, the bar reads 300/600 = 0.5.
		float nMinExp = CulcLordExp( UnitySystemConf.SystemData.m_ucCommandLv - UnitySystemConf.SystemData.m_ucCommandLv%m_PERLARGELORD);
		float nMaxExp = CulcLordExp( UnitySystemConf.SystemData.m_ucCommandLv - UnitySystemConf.SystemData.m_ucCommandLv%m_PERLARGELORD + m_PERLARGELORD);
		
		// A zero or negative span leaves the bar unchanged and avoids dividing by zero.
		if( nMaxExp > nMinExp )
			m_uiLordRank.m_ProgressBar_Blood.GetComponent<UISlider>( ).value = ( UnitySystemConf.SystemData.m_uiCommandExp - nMinExp ) / ( nMaxExp - nMinExp );
		
		// Nodes sit along the bar at the same ratio as their thresholds, scaled to 570 units by
		// GetPosXSpriteNode.
		m_uiLordRank.m_Sprite_Node1.transform.localPosition = new Vector3( GetPosXSpriteNode(  CulcLordExp( ( UnitySystemConf.SystemData.m_ucCommandLv - cur + 1 ) ), nMaxExp, nMinExp ), 0, 0 ); 
		m_uiLordRank.m_Sprite_Node2.transform.localPosition = new Vector3( GetPosXSpriteNode(  CulcLordExp( ( UnitySystemConf.SystemData.m_ucCommandLv - cur + 2 ) ), nMaxExp, nMinExp ), 0, 0 ); 
		m_uiLordRank.m_Sprite_Node3.transform.localPosition = new Vector3( GetPosXSpriteNode(  CulcLordExp( ( UnitySystemConf.SystemData.m_ucCommandLv - cur + 3 ) ), nMaxExp, nMinExp ), 0, 0 ); 
		m_uiLordRank.m_Sprite_Node4.transform.localPosition = new Vector3( GetPosXSpriteNode(  CulcLordExp( ( UnitySystemConf.SystemData.m_ucCommandLv - cur + 4 ) ), nMaxExp, nMinExp ), 0, 0 ); 
		m_uiLordRank.m_Sprite_Node5.transform.localPosition = new Vector3( GetPosXSpriteNode(  CulcLordExp( ( UnitySystemConf.SystemData.m_ucCommandLv - cur + 5 ) ), nMaxExp, nMinExp ), 0, 0 ); 
			
		// The crit markers start hidden on every redraw.
		m_uiLordRank.m_Sprite_crit_Multiple2.enabled = false;
		m_uiLordRank.m_Sprite_crit_Multiple3.enabled = false;
		m_uiLordRank.m_Sprite_crit_Multiple10.enabled = false;
		
		m_uiLordRank.m_Label_ComsumeBloodNum.text =  m_NextData.m_OneTimeUseItemNum.ToString( );
		m_uiLordRank.m_Label_LeftBloodNum.text =  StaticMethod.GetItemNumInBag( m_UPDATAITEMID ).ToString( );
		// Rows for the whole stage: CData1 is its first level, and CData7 is the first level of
		// the next stage.
		CData_Lords_Element CData1 = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv - cur );
		CData_Lords_Element CData2 = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv - cur + 1 );
		CData_Lords_Element CData3 = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv - cur + 2 );
		CData_Lords_Element CData4 = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv - cur + 3 );
		CData_Lords_Element CData5 = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv - cur + 4 );
		CData_Lords_Element CData6 = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv - cur + 5 );
		CData_Lords_Element CData7 = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv - cur + m_PERLARGELORD );
		
        // Each progress label reads the experience gained since the stage's first level over the
        // gain needed for the next level. For example, at level 14 the Node3 label uses level 15:
        // a base threshold of 1000, exp 1300 and a threshold of 1450 give 300/450.
        int tt = 0;
        int a1 = CulcLordExp( UnitySystemConf.SystemData.m_ucCommandLv - cur );
        tt = CData2.m_LordExp - a1;
		m_uiLordRank.m_Label_Node1Prog.GetComponent<UILabel>( ).text = ( UnitySystemConf.SystemData.m_uiCommandExp - a1 ).ToString( ) + "/" + tt;
        tt = CData3.m_LordExp - a1;
		m_uiLordRank.m_Label_Node2Prog.GetComponent<UILabel>( ).text = ( UnitySystemConf.SystemData.m_uiCommandExp - a1 ).ToString( ) + "/" + tt;
        tt = CData4.m_LordExp - a1;
		m_uiLordRank.m_Label_Node3Prog.GetComponent<UILabel>( ).text = ( UnitySystemConf.SystemData.m_uiCommandExp - a1 ).ToString( ) + "/" + tt;
        tt = CData5.m_LordExp - a1;
		m_uiLordRank.m_Label_Node4Prog.GetComponent<UILabel>( ).text = ( UnitySystemConf.SystemData.m_uiCommandExp - a1 ).ToString( ) + "/" + tt;
        tt = CData6.m_LordExp - a1;
		m_uiLordRank.m_Label_Node5Prog.GetComponent<UILabel>( ).text = ( UnitySystemConf.SystemData.m_uiCommandExp - a1 ).ToString( ) + "/" + tt;
        tt = CData7.m_LordExp - a1;
		m_uiLordRank.m_Label_Node6Prog.GetComponent<UILabel>( ).text = ( UnitySystemConf.SystemData.m_uiCommandExp - a1 ).ToString( ) + "/" + tt;
        // Current attributes fill the left column and the top group; the next level's attributes
        // fill the right column.
        ShowAttValues( UnitySystemConf.SystemData.m_ucCommandLv,true );
		ShowAttValues( UnitySystemConf.SystemData.m_ucCommandLv + 1,false );
		
		m_uiLordRank.m_Label_CurRank.text = CData1.m_LordName;
		// Name of the next stage, six levels past the stage start.
		m_uiLordRank.m_Label_NextRank.text = CData_Lords.GetInstance( ).GetValue_ByLordLv( UnitySystemConf.SystemData.m_ucCommandLv  - UnitySystemConf.SystemData.m_ucCommandLv%m_PERLARGELORD + m_PERLARGELORD).m_LordName;
	}
	
	/// <summary>
	/// Maps threshold v1 into 0..570 along the bar, where v is the stage start and v2 the stage
	/// end. For example, 1100 within 1000..1600 gives 95.
	/// </summary>
	float GetPosXSpriteNode( float v1 ,float v2, float v )
	{
		return ( v1 - v ) / ( v2 - v ) *570 ;
	}

	/// <summary>
	/// Load callback for the progress effect, skipped when there is no anchor or the load returned
	/// null. The instance is placed at the anchor, drawn before it, and parented so it moves with
	/// it.
	/// </summary>
	void PlayEffStart( Object effectPrefab)
	{
		if( !effectPosobj )
			return;
        if (effectPrefab == null)
            return;
		effectobj = Object.Instantiate (effectPrefab, effectPosobj.transform.position , Quaternion.identity) as GameObject;
		ChangeRenderQueue.SetGoBeforeTarget(effectobj, effectPosobj);
		effectobj.transform.parent=  effectPosobj.transform ;
		effectobj.transform.localScale = Vector3.one;
	}

    /// <summary>
    /// Same placement as PlayEffStart, but at the blood ball and under its background. The instance
    /// is kept in effectobj2.
    /// </summary>
    void PlayEffStart2(Object effectPrefab) 
    {
        if (effectPrefab == null)
            return;
        effectobj2 = Object.Instantiate(effectPrefab, m_uiLordRank.m_Sprite_BloodBall.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectobj2, m_uiLordRank.m_Sprite_BloodBall);
        effectobj2.transform.parent = m_uiLordRank.m_BloodBg.transform;
        effectobj2.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The instance is stored in effectobj3, which CloseLordRank destroys.
    /// </summary>
    void PlayEffStart3(Object effectPrefab) 
    {
        if (effectPrefab == null)
            return;
        effectobj3 = Object.Instantiate(effectPrefab, m_uiLordRank.m_Sprite_BloodBall.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectobj3, m_uiLordRank.m_Sprite_BloodBall);
        effectobj3.transform.parent = m_uiLordRank.m_BloodBg.transform;
        effectobj3.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The level-up and crit effects use the same placement, but their instances are not kept in a
    /// field.
    /// </summary>
    void PlayEffStartLordUp(Object effectPrefab)
    {
        if (effectPrefab == null)
            return;
        GameObject effect = Object.Instantiate(effectPrefab, m_uiLordRank.m_Sprite_BloodBall.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effect, m_uiLordRank.m_Sprite_BloodBall);
        effect.transform.parent = m_uiLordRank.m_BloodBg.transform;
        effect.transform.localScale = Vector3.one;
    }

    void PlayEffStartLordUpCrit(Object effectPrefab)
    {
        if (effectPrefab == null)
            return;
        GameObject effect = Object.Instantiate(effectPrefab, m_uiLordRank.m_Sprite_BloodBall.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effect, m_uiLordRank.m_Sprite_BloodBall);
        effect.transform.parent = m_uiLordRank.m_BloodBg.transform;
        effect.transform.localScale = Vector3.one;
    }
			
	/// <summary>
	/// Lists up to four non-zero attributes of a level into four title and value slots, then shows
	/// only the slots that were filled. IsCurAtt picks the current column plus the top group, or
	/// else the next-level column.
	/// </summary>
	public void ShowAttValues( int commandLv,bool IsCurAtt )
	{
        
		CData_Lords_Element CurData = CData_Lords.GetInstance( ).GetValue_ByLordLv( commandLv );
		if( CurData == null )
			return;
		
		int MaxValue = CurData.m_EnumAttr.Length;
		int nLen = 0;
        bool lk = false;
		for( int i = 0; i < MaxValue; i ++ )
		{
            // At level 0, an attribute also counts when level 1 has it, so the current column
            // lines up with the next one even where the value is 0.
            if (commandLv == 0)
            {
                CData_Lords_Element NextData = CData_Lords.GetInstance().GetValue_ByLordLv(commandLv + 1);
                if (CurData.GetError())
                    return;
                if (NextData.GetEnumAttr(i) != 0)
                {
                    lk = true;
                }
            }
            if (CurData.GetEnumAttr(i) != 0 || lk)
            {
                // lk applies only to the current index and is reset before the next one.
                lk = false;
				nLen ++;
			
				// The enum name minus its first three characters is the key for the attribute's
				// display text. The enum order must match the index used by GetEnumAttr.
				string str = (( CData_Lords_Element.emAttr )i).ToString( ).Substring(3);
			
				string str1 = DataHelper.GetValue_ByIndex_AttributeName( str ).m_Name;
			
				string str2 = "+"+CurData.GetEnumAttr(i).ToString( );

				// A fifth or later attribute still raises nLen but has no slot, so it is not
				// shown.
				switch( nLen )
				{
				case 1:
					if( IsCurAtt )
					{
						m_uiLordRank.m_Label_CurAttr1Title.GetComponent<UILabel>( ).text = str1;
						m_uiLordRank.m_Label_CurAttr1Num.GetComponent<UILabel>( ).text = str2;
						m_uiLordRank.m_Label_TopGroupCurAttr1Title.text = str1;
						m_uiLordRank.m_Label_TopGroupCurAttr1Num.text = str2;
					}
					else
					{
						m_uiLordRank.m_Label_NextAttr1Title.GetComponent<UILabel>( ).text = str1;
						m_uiLordRank.m_Label_NextAttr1Num.GetComponent<UILabel>( ).text = str2;
					}
					break;
				case 2:
					if( IsCurAtt )
					{
						m_uiLordRank.m_Label_CurAttr2Title.GetComponent<UILabel>( ).text = str1;
						m_uiLordRank.m_Label_CurAttr2Num.GetComponent<UILabel>( ).text = str2;
						m_uiLordRank.m_Label_TopGroupCurAttr2Title.text = str1;
						m_uiLordRank.m_Label_TopGroupCurAttr2Num.text = str2;
					}
					else
					{
						m_uiLordRank.m_Label_NextAttr2Title.GetComponent<UILabel>( ).text = str1;
						m_uiLordRank.m_Label_NextAttr2Num.GetComponent<UILabel>( ).text = str2;
					}
					break;
				case 3:
					if( IsCurAtt )
					{
						m_uiLordRank.m_Label_CurAttr3Title.GetComponent<UILabel>( ).text = str1;
						m_uiLordRank.m_Label_CurAttr3Num.GetComponent<UILabel>( ).text = str2;
						m_uiLordRank.m_Label_TopGroupCurAttr3Title.text = str1;
						m_uiLordRank.m_Label_TopGroupCurAttr3Num.text = str2;
					}
					else
					{
						m_uiLordRank.m_Label_NextAttr3Title.GetComponent<UILabel>( ).text = str1;
						m_uiLordRank.m_Label_NextAttr3Num.GetComponent<UILabel>( ).text = str2;
					}
					break;
				case 4:
					if( IsCurAtt )
					{
						m_uiLordRank.m_Label_CurAttr4Title.GetComponent<UILabel>( ).text = str1;
						m_uiLordRank.m_Label_CurAttr4Num.GetComponent<UILabel>( ).text = str2;
						m_uiLordRank.m_Label_TopGroupCurAttr4Title.text = str1;
						m_uiLordRank.m_Label_TopGroupCurAttr4Num.text = str2;
					}
					else
					{
						m_uiLordRank.m_Label_NextAttr4Title.GetComponent<UILabel>( ).text = str1;
						m_uiLordRank.m_Label_NextAttr4Num.GetComponent<UILabel>( ).text = str2;
					}
					break;
				}
			}
		}
		
		// Slots past nLen are hidden, so a level with fewer attributes does not leave older text
		// visible.
		if( IsCurAtt )
		{
			m_uiLordRank.m_Label_CurAttr1Title.gameObject.SetActive( nLen >= 1 );
			m_uiLordRank.m_Label_CurAttr2Title.gameObject.SetActive( nLen >= 2 );
			m_uiLordRank.m_Label_CurAttr3Title.gameObject.SetActive( nLen >= 3 );
			m_uiLordRank.m_Label_CurAttr4Title.gameObject.SetActive( nLen >= 4 );
		
			m_uiLordRank.m_Label_CurAttr1Num.gameObject.SetActive( nLen >= 1 );
			m_uiLordRank.m_Label_CurAttr2Num.gameObject.SetActive( nLen >= 2 );
			m_uiLordRank.m_Label_CurAttr3Num.gameObject.SetActive( nLen >= 3 );
			m_uiLordRank.m_Label_CurAttr4Num.gameObject.SetActive( nLen >= 4 );

			m_uiLordRank.m_Label_TopGroupCurAttr1Title.gameObject.SetActive( nLen >= 1 );
			m_uiLordRank.m_Label_TopGroupCurAttr2Title.gameObject.SetActive( nLen >= 2 );
			m_uiLordRank.m_Label_TopGroupCurAttr3Title.gameObject.SetActive( nLen >= 3 );
			m_uiLordRank.m_Label_TopGroupCurAttr4Title.gameObject.SetActive( nLen >= 4 );

			m_uiLordRank.m_Label_TopGroupCurAttr1Num.gameObject.SetActive( nLen >= 1 );
			m_uiLordRank.m_Label_TopGroupCurAttr2Num.gameObject.SetActive( nLen >= 2 );
			m_uiLordRank.m_Label_TopGroupCurAttr3Num.gameObject.SetActive( nLen >= 3 );
			m_uiLordRank.m_Label_TopGroupCurAttr4Num.gameObject.SetActive( nLen >= 4 );

		}
		else
		{
			m_uiLordRank.m_Label_NextAttr1Title.gameObject.SetActive( nLen >= 1 );
			m_uiLordRank.m_Label_NextAttr2Title.gameObject.SetActive( nLen >= 2 );
			m_uiLordRank.m_Label_NextAttr3Title.gameObject.SetActive( nLen >= 3 );
			m_uiLordRank.m_Label_NextAttr4Title.gameObject.SetActive( nLen >= 4 );
			
			m_uiLordRank.m_Label_NextAttr1Num.gameObject.SetActive( nLen >= 1 );
			m_uiLordRank.m_Label_NextAttr2Num.gameObject.SetActive( nLen >= 2 );
			m_uiLordRank.m_Label_NextAttr3Num.gameObject.SetActive( nLen >= 3 );
			m_uiLordRank.m_Label_NextAttr4Num.gameObject.SetActive( nLen >= 4 );
        }
	}

    /// <summary>
    /// Sends one request now and arms the one-tap chain. AddLordExp sends the rest as the replies
    /// arrive.
    /// </summary>
    public void UpgradeLordMore(GameObject go)
    {
        SendUpGradeLordRank();
        bOneKeySendMsg = true;

        m_OneKeySendMsgNum = 50;
        CData_ParameterConfig_Element one = CData_ParameterConfig.GetInstance().GetValue_ByIndex("LordOneTapLvlup");
        // A missing or empty config value keeps 50; int.Parse throws on a non-numeric value.
        if (!one.GetError() && !string.IsNullOrEmpty(one.m_Value))
        {
            m_OneKeySendMsgNum = int.Parse(one.m_Value);
        }
    }

	/// <summary>
	/// Press handler for hold-to-repeat. Release stops the timer; press sends one request and
	/// starts the timing that Update polls.
	/// </summary>
	public void UpgradeLord(GameObject go,bool state )
	{
        if (!state)
        {
            m_pressTime = 0.0f;
            m_bOnPress = false;
            return;
        }

        if (state)
        {
            m_bOnPress = true;
            m_pressTime = 0.0f;
        }
       
        SendUpGradeLordRank();
		
        // A manual press ends any one-tap chain that is still running.
        bOneKeySendMsg = false;
	}
    
	/// <summary>
	/// A non-null go means a button click, which adds the back sound and a money refresh. Calls
	/// with null only close the panel.
	/// </summary>
	public void CloseLordRank( GameObject go )
    {
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);

            UI_CityMainLogic.Instance().ResetMoneyInfo();
        }

		base.DeActive( );
        Object.Destroy(effectobj3);
        m_bOnPress = false;
        RemoveAllHeroMainText();
	}

    public void RemoveAllHeroMainText()
    {
        foreach (var i in m_lHeroMainText)
        {
            Object.Destroy(i);
        }
        m_lHeroMainText.Clear();
    }
	
	/// <summary>
	/// Checks, in order, that a next level exists, that total ability meets its requirement, and
	/// that the bag holds enough of item 40. The first failure shows a tip or opens the item source
	/// frame, and no request is sent.
	/// </summary>
	void SendUpGradeLordRank( )
	{
        CData_Lords_Element NextData = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv + 1);
        if (NextData.GetError())
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10010);
            return;
        }

        int nActive = GameUtility.GetInstance().GetAllAbility();

        if (NextData.m_NeedAllAbility > nActive )
        {
           MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10009);
			return;
		}	

		if( StaticMethod.GetItemNumInBag( m_UPDATAITEMID ) < NextData.m_OneTimeUseItemNum )
		{
			int nId = m_UPDATAITEMID;
			
			Mgr.UI.Active( FrameID.FRAME_ITEMFROM,nId, true, eUIPrioType.Prio_Default);	
			return;
		}

		C2SMsgAddLordExp_Req m_Data = new C2SMsgAddLordExp_Req();
		// Sends the next level's per-use item count as a byte.
		m_Data.m_ucUseCount = ( byte )NextData.m_OneTimeUseItemNum;
		
		AppInvoker.CallServer( (int)MessageKind.ID_C2S_ADD_LORD_EXP_REQ, m_Data );	
	}

	/// <summary>
	/// Opens the stage list with hero count, total hero power and total ability, then builds the
	/// rows and top heroes and closes the resource bar. ViewUpgradeLord undoes this.
	/// </summary>
	public void ViewAllLord( GameObject go )
	{
		m_uiLordRank.m_uipos_LordRankView.SetActive( true );
		int nHeroNum = 0;
		nHeroNum = GameUtility.GetInstance( ).GetHeroNum( ); 
		m_uiLordRank.m_Label_HeroNums.GetComponent<UILabel>( ).text = nHeroNum.ToString( );
        m_uiLordRank.m_Label_Heroallpowernums.GetComponent<UILabel>().text = GameUtility.GetInstance().CalcAllHeroPower().ToString();
		m_uiLordRank.m_Label_AbilityNum.GetComponent<UILabel>( ).text = GameUtility.GetInstance( ).GetAllAbility( ).ToString( );
		
		LoadAllLordUI( );
		ShowHeroAbilityFirtFiveInfo( );
		Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close( );
	}

    /// <summary>
    /// Builds one row per stage, row i showing level i * 6, then scrolls so the current stage's row
    /// is in view. Returns false if a row cannot be instantiated.
    /// </summary>
    public bool LoadAllLordUI()
    {
        if (m_UILordDetail.Count > 0)
        {
            RemoveLordDetail();
        }

        int iPosY = 0;
        int iShowLv = 0;
        // Highest stage first, so stage 20 is the top row and stage 0 the last.
        for (int i = 20; i >= 0; i--)
        {
            GameObject tobj = (GameObject)Object.Instantiate(m_uiLordRank.m_UI_RankView);
            if (null == tobj)
            {
                return false;
            }
            iPosY++;
            tobj.transform.parent = m_uiLordRank.m_Panel_View.transform;
            // Row n sits at y = 2 - 77 * n.
            tobj.transform.localPosition = new Vector3((m_uiLordRank.m_UI_RankView.transform.localPosition.x + 2), 2 - m_fGap * (iPosY), 0);
            tobj.transform.localScale = Vector3.one;
            // On each row, the lock shows when total ability is short. The owned mark shows when
            // ability suffices and the stage is not above the current one. The current mark shows
            // when the level falls in [i*6, i*6+6).
            CData_Lords_Element itemData = CData_Lords.GetInstance().GetValue_ByLordLv(i * m_PERLARGELORD);

            (tobj.transform.FindChild("Sprite_RankViewBg2")).GetComponent<UISprite>().spriteName = itemData.m_LordNamePic;
            (tobj.transform.FindChild("Sprite_RankViewLock")).gameObject.SetActive(itemData.m_NeedAllAbility > GameUtility.GetInstance().GetAllAbility());
            (tobj.transform.FindChild("Sprite_RankViewNowHaved")).gameObject.SetActive(itemData.m_NeedAllAbility <= GameUtility.GetInstance().GetAllAbility() && !(i > UnitySystemConf.SystemData.m_ucCommandLv / m_PERLARGELORD));
            (tobj.transform.FindChild("Sprite_RankViewNowTitle")).gameObject.SetActive(i * m_PERLARGELORD <= UnitySystemConf.SystemData.m_ucCommandLv && (i + 1) * m_PERLARGELORD > UnitySystemConf.SystemData.m_ucCommandLv);
            // iShowLv is set only when the level is exactly a stage start; otherwise it stays 0.
            if (i * m_PERLARGELORD == UnitySystemConf.SystemData.m_ucCommandLv)
            {
                iShowLv = i;
            }
            (tobj.transform.FindChild("Label_RankViewName")).GetComponent<UILabel>().text = itemData.m_LordName;
            (tobj.transform.FindChild("Label_RankViewAbilityNum")).GetComponent<UILabel>().text = itemData.m_NeedAllAbility.ToString();
            (tobj.transform).gameObject.SetActive(true);
            m_UILordDetail.Add(tobj);
        }
        Vector2 vec = m_panelViewPos;
        Vector3 vec3 = m_panelViewLocalPos;
        // Panel position and clip offset move by the same amount in opposite directions, which
        // scrolls the content. For example, iShowLv 2 shifts both by 77 * 18 = 1386 units, plus 10
        // more on the clip.
        m_uiLordRank.m_Panel_View.GetComponent<UIPanel>().clipOffset = new Vector2(vec.x, vec.y - m_fGap * (20 - iShowLv) - 10);
        m_uiLordRank.m_Panel_View.transform.localPosition = new Vector3(vec3.x, vec3.y + m_fGap * (20 - iShowLv));
        // The template is hidden after copying, so only the clones show.
        m_uiLordRank.m_UI_RankView.SetActive(false);

        return true;
    }

    public void RemoveHeroInfo()
    {
        foreach (KeyValuePair<GameObject, int> kp in m_herodic)
        {
            Object.Destroy(kp.Key);
        }
        m_herodic.Clear();
    }

    /// <summary>
    /// Static map from each hero head object to its hero id, read by the static OpenHero click
    /// handler and shared by every instance.
    /// </summary>
    static Dictionary<GameObject, int> m_herodic = new Dictionary<GameObject, int>();
    /// <summary>
    /// Shows the five heroes with the highest ability, strongest first.
    /// </summary>
    public bool ShowHeroAbilityFirtFiveInfo()
    {
        if (m_herodic.Count > 0)
        {
            RemoveHeroInfo();
        }

        int iShowTimes = 0;


        Dictionary<int, int> heroAbilities = Data_HeroProperty.GetHeroAbility();
        int[] packedPowers = new int[Data_HeroProperty.GetHeroAbility().Count];
        int pp = 0;
        foreach (var vv in heroAbilities)
        {
            // Packs ability and id into one int, so sorting the numbers also orders the ids:
            // ability 350 and id 7 give 35007. Decoding with / 100 and % 100 holds only for ids
            // below 100.
            packedPowers[pp] = vv.Value * 100 + vv.Key;
            pp++;
           
        }
        int i;
        int j;
        int swapValue;
        // Bubble sort in ascending order, so the strongest hero ends at the last index, with ties
        // ordered by id.
        for (i = 0; i < packedPowers.Length - 1; i++)
        {
            for (j = 0; j < packedPowers.Length - i - 1; j++)
            {
                if (packedPowers[j] > packedPowers[j + 1])
                {
                    swapValue = packedPowers[j];
                    packedPowers[j] = packedPowers[j + 1];
                    packedPowers[j + 1] = swapValue;
                }
            }
        }
     
         // With fewer than five heroes, only that many slots are filled.
         iShowTimes = packedPowers.Length >= 5 ? 5 : packedPowers.Length;  

        m_uiLordRank.m_Hero1.SetActive(false);
        m_uiLordRank.m_Hero2.SetActive(false);
        m_uiLordRank.m_Hero3.SetActive(false);
        m_uiLordRank.m_Hero4.SetActive(false);
        m_uiLordRank.m_Hero5.SetActive(false);
        for (int t = 0; t < iShowTimes; t++)
        {
            
                int iHeroID = 0;
                // Reads backwards from the end, so t = 0 is the strongest hero.
                iHeroID = packedPowers[packedPowers.Length - t - 1] % 100;

                GameObject objHeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2,null);

                objHeroHead.SetActive(true);
                CData_Hero_Element m_HeroData = CData_Hero.GetInstance().GetValue_ByID(iHeroID);
                // When there is no hero row, the slot stays hidden and the head is not registered
                // for clicks.
                if (!m_HeroData.GetError())
                {
                    switch (t)
                    {
                        case 0:
                            {
                                m_uiLordRank.m_Label_HeroPower1.text = (packedPowers[packedPowers.Length - t - 1] / 100).ToString();

                                objHeroHead.transform.parent = m_uiLordRank.m_HeroPos1.transform;

                                // Ids 1 and 2 show the player's name in place of the hero name.
                                if (m_HeroData.m_ID == 1 || m_HeroData.m_ID == 2)
                                {
                                    m_uiLordRank.m_Label_HeroName1.text = UnitySystemConf.SystemData.m_strName;
                                }
                                else
                                {
                                    m_uiLordRank.m_Label_HeroName1.text = m_HeroData.m_Name;
                                }
                                m_uiLordRank.m_Hero1.SetActive(true);
                                break;
                            }
                        case 1:
                            {
                                m_uiLordRank.m_Label_HeroPower2.text = (packedPowers[packedPowers.Length - t - 1] / 100).ToString();

                                objHeroHead.transform.parent = m_uiLordRank.m_HeroPos2.transform;

                                if (m_HeroData.m_ID == 1 || m_HeroData.m_ID == 2)
                                {
                                    m_uiLordRank.m_Label_HeroName2.text = UnitySystemConf.SystemData.m_strName;
                                }
                                else
                                {
                                    m_uiLordRank.m_Label_HeroName2.text = m_HeroData.m_Name;
                                }
                                m_uiLordRank.m_Hero2.SetActive(true);
                                break;
                            }
                        case 2:
                            {
                                m_uiLordRank.m_Label_HeroPower3.text = (packedPowers[packedPowers.Length - t - 1] / 100).ToString();

                                objHeroHead.transform.parent = m_uiLordRank.m_HeroPos3.transform;

                                if (m_HeroData.m_ID == 1 || m_HeroData.m_ID == 2)
                                {
                                    m_uiLordRank.m_Label_HeroName3.text = UnitySystemConf.SystemData.m_strName;
                                }
                                else
                                {
                                    m_uiLordRank.m_Label_HeroName3.text = m_HeroData.m_Name;
                                }
                                m_uiLordRank.m_Hero3.SetActive(true);
                                break;
                            }
                        case 3:
                            {
                                m_uiLordRank.m_Label_HeroPower4.text = (packedPowers[packedPowers.Length - t - 1] / 100).ToString();

                                objHeroHead.transform.parent = m_uiLordRank.m_HeroPos4.transform;

                                if (m_HeroData.m_ID == 1 || m_HeroData.m_ID == 2)
                                {
                                    m_uiLordRank.m_Label_HeroName4.text = UnitySystemConf.SystemData.m_strName;
                                }
                                else
                                {
                                    m_uiLordRank.m_Label_HeroName4.text = m_HeroData.m_Name;
                                }
                                m_uiLordRank.m_Hero4.SetActive(true);
                                break;
                            }
                        case 4:
                            {
                                m_uiLordRank.m_Label_HeroPower5.text = (packedPowers[packedPowers.Length - t - 1] / 100).ToString();

                                objHeroHead.transform.parent = m_uiLordRank.m_HeroPos5.transform;

                                if (m_HeroData.m_ID == 1 || m_HeroData.m_ID == 2)
                                {
                                    m_uiLordRank.m_Label_HeroName5.text = UnitySystemConf.SystemData.m_strName;
                                }
                                else
                                {
                                    m_uiLordRank.m_Label_HeroName5.text = m_HeroData.m_Name;
                                }
                                m_uiLordRank.m_Hero5.SetActive(true);
                                break;
                            }
                    }

                    objHeroHead.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                    objHeroHead.transform.localScale = Vector3.one;
                    // Registered so OpenHero can find the id of the clicked head. RemoveHeroInfo
                    // destroys these heads on the next build.
                    m_herodic.Add(objHeroHead, iHeroID);
                    var heroHead = objHeroHead.AddComponent<UIherohead>();
                    heroHead.SetHeroHead(iHeroID, 0, false, false, false);
                    UIEventListener.Get(objHeroHead).onClick = OpenHero; 
                }
            
        }

        return true;
    }

    /// <summary>
    /// Looks up the clicked head's id; a head that is not in the map throws KeyNotFoundException.
    /// </summary>
    public static void OpenHero(GameObject go)
    {
        OpenHeroInfo.Instance().OpenHeroView(m_herodic[go]);
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
    }

	public void ViewUpgradeLord( GameObject go )
	{
		RemoveLordDetail( );
		
		m_uiLordRank.m_uipos_LordRankView.SetActive( false );
		Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
	}
	
	/// <summary>
	/// Destroys the stage rows held in the static list shared by all instances.
	/// </summary>
	public void RemoveLordDetail( )
	{
		for( int i = 0; i < m_UILordDetail.Count; i ++ )
		{
			Object.Destroy( m_UILordDetail[ i ] );
		}
		
	 	m_UILordDetail.Clear( );
	}
	
	static List<GameObject> m_UILordDetail = new List<GameObject>( );
	
	public void ShowReadme( GameObject go )
	{
		int Type = 3;
		Mgr.UI.Active( FrameID.FRAME_README, Type, true, eUIPrioType.Prio_Default);
	}
	
	public void ShowAbilityReadme( GameObject go )
	{
		int Type = 4;
		Mgr.UI.Active( FrameID.FRAME_README, Type, true, eUIPrioType.Prio_Default);
	}
	
	/// <summary>
	/// Handles the server reply. It recomputes the level, redraws, shows the gained experience and
	/// any crit, plays the matching effects, and checks for a stage-up. In a one-tap run, it then
	/// sends the next request.
	/// </summary>
	public void AddLordExp( S2CMsgAddLordExp_Ret s )
	{
        MusicPlayer.StartPlayMusic("jueweiup", false);

		bool IsShowLv = false;

        // Level derived from the current command experience. When it differs from the stored
        // level, the stored level and the dependent views are updated, and the achievement hook
        // receives the old and new levels.
        int nCurLv = CulcCurLordLv();


        if (nCurLv != UnitySystemConf.SystemData.m_ucCommandLv)
        {
            IsShowLv = true;
            int _prev = UnitySystemConf.SystemData.m_ucCommandLv;
            UnitySystemConf.SystemData.m_ucCommandLv = CulcCurLordLv();
            Data_HeroProperty.GetData().RefreshHeroByLoadChange();
            UI_CityMainLogic.Instance().RefreshLordInfo();
            PlayerHead.Instance().RefreshLordInfo();
            CAchievementCompleteTipMgr.onAchievementValueChanged(2, _prev, UnitySystemConf.SystemData.m_ucCommandLv);

            
        }

		// Redraws after the level update, so the new level and experience show.
		Create( );

		GameObject tObj = ( GameObject )UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowText , null);	

		// Returns before any effect or the one-tap continuation if the text object or either text
		// entry is missing.
		if( null == tObj )
			return ;
		
		tObj.transform.localScale = Vector3.one;
		
		CData_AttributeName_Element tData = DataHelper.GetValue_ByIndex_AttributeName( "LordRankExpAdd" );
		
		if( tData.GetError() )
			return;

		CData_AttributeName_Element tData1 = DataHelper.GetValue_ByIndex_AttributeName( "Crit" );

		if( tData1.GetError() )
			return;

		tObj.transform.GetComponent<UILabel>( ).text = tData.m_Name +  s.m_uiAddExp;

		bool bShowCrit = true;
		Color criColor = Color.white;
		Color criBgColor = Color.white;

		// Only multipliers 2, 3 and 10 have colors. Any other value shows no crit and plays the
		// plain level-up effect.
		switch( s.m_ucDoubleCount )
		{
		case 2:
            criColor = new Color(0.0f, 0.772549f, 0.0f);
            criBgColor = new Color(0.6745098f, 1, 0.8392157f);
			break;
		case 3:
            criColor = new Color(0.2078431f, 0.3411765f, 1.0f);
            criBgColor = new Color(0.6745098f, 0.8392157f, 1.0f);
			break;
		case 10:
            criColor = new Color(1, 0.2078431f, 0.2078431f);
            criBgColor = new Color(1, 0.7294118f, 0.7294118f);
            break;
		default:
			bShowCrit = false;
		    break;
		}

		if( bShowCrit )
		{
			UINumber.CreatUINumberCrit( m_uiLordRank.transform , tData1.m_Name + " × " +s.m_ucDoubleCount, criColor , criBgColor);

			Game.ResourceManager.Instance.AddTaskLoad(_keepEffectlordcrit,PlayEffStartLordUpCrit);

            MusicPlayer.StartPlayMusic("lvupview", false);
		}
		else
		{
			Game.ResourceManager.Instance.AddTaskLoad(_keepEffectlordup,PlayEffStartLordUp);
		}
		
		TaskFrame m_temp1 = Mgr.UI.GetFrame( FrameID.TASK_FRAME ) as TaskFrame;

		if( m_temp1 != null )
			m_temp1.RefreshTask( new int[]{16}, new int[]{1}, true );
		
		// Per slot 0..5: tSprite gives the node for the blood position, tSprite1 the anchor for
		// the progress effect, and tLabel the label the text hangs under. Slots 0 and 1 both use
		// node 1 as the anchor.
		UISprite[] tSprite = new UISprite[]{m_uiLordRank.m_Sprite_Node1,m_uiLordRank.m_Sprite_Node2,m_uiLordRank.m_Sprite_Node3,m_uiLordRank.m_Sprite_Node4,m_uiLordRank.m_Sprite_Node5,m_uiLordRank.m_Sprite_Node5};
		
		UISprite[] tSprite1 = new UISprite[]{m_uiLordRank.m_Sprite_Node1,m_uiLordRank.m_Sprite_Node1,m_uiLordRank.m_Sprite_Node2,m_uiLordRank.m_Sprite_Node3,m_uiLordRank.m_Sprite_Node4,m_uiLordRank.m_Sprite_Node5};
		
		UILabel[] tLabel = new UILabel[] {m_uiLordRank.m_Label_Node1Prog,m_uiLordRank.m_Label_Node2Prog, m_uiLordRank.m_Label_Node3Prog,m_uiLordRank.m_Label_Node4Prog,m_uiLordRank.m_Label_Node5Prog,m_uiLordRank.m_Label_Node6Prog};
		
		// level % 6 is 0..5, an index within the six labels.
		if( tSprite.Length >= ( UnitySystemConf.SystemData.m_ucCommandLv % m_PERLARGELORD ) )
		{
			tObj.transform.parent = tLabel[ UnitySystemConf.SystemData.m_ucCommandLv% m_PERLARGELORD ].transform;
		}
		else
		{
			tObj.transform.parent = m_uiLordRank.transform;
		}
		
		for( int i = 0; i < tSprite.Length; i++ )
		{
			if( UnitySystemConf.SystemData.m_ucCommandLv % m_PERLARGELORD  == (i )  )
			{
				tObj.transform.localPosition = Vector3.zero;
				
				effectPosobj = tSprite1[i];
				m_dstBloodPos = tSprite[i].transform.position;
			}
		}

		// On a level change, the progress effect is reloaded at the new anchor, and the node for
		// the current slot plays its scale tween. Slot 0 falls back to node 1.
		if( IsShowLv )
		{
            MusicPlayer.StartPlayMusic("jueweistar", false);


            Object.Destroy(effectobj);
            
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName,PlayEffStart);
			TweenScale target = m_uiLordRank.m_Sprite_Node1.GetComponent<TweenScale>();
			switch( UnitySystemConf.SystemData.m_ucCommandLv%m_PERLARGELORD ) 
			{
				case 1:
				target =  m_uiLordRank.m_Sprite_Node1.GetComponent<TweenScale>();
				break;
				case 2:
				target =  m_uiLordRank.m_Sprite_Node2.GetComponent<TweenScale>();
				break;
				case 3:
				target =  m_uiLordRank.m_Sprite_Node3.GetComponent<TweenScale>();
				break;
				case 4:
				target =  m_uiLordRank.m_Sprite_Node4.GetComponent<TweenScale>();
				break;
				case 5:
				target =  m_uiLordRank.m_Sprite_Node5.GetComponent<TweenScale>();
				break;
			}
			
			target.ResetToBeginning();
			target.PlayForward();
		}
				
		tObj.transform.gameObject.SetActive( true );
		
		// A stage change arms the stage-up window, which opens only at a nonzero exact stage
		// start: level 12, for example, but not 13.
		if( m_iCurLordUpLv !=  UnitySystemConf.SystemData.m_ucCommandLv / m_PERLARGELORD )
		{
			m_bIsNeedShowLordUp = true;
			m_iCurLordUpLv = UnitySystemConf.SystemData.m_ucCommandLv / m_PERLARGELORD;
		}
		
		if( UnitySystemConf.SystemData.m_ucCommandLv != 0 && UnitySystemConf.SystemData.m_ucCommandLv % m_PERLARGELORD == 0 && m_bIsNeedShowLordUp )
		{
            MusicPlayer.StartPlayMusic("jueweishouxun", false);

			LorderUp.Instance().Creat( );
			m_bIsNeedShowLordUp = false;
		}

        Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRedLord();
      
		// The floating text is destroyed after one second.
		Object.Destroy( tObj, 1f );

        // One-tap chain: each reply triggers the next request until the budget is spent or
        // SendUpGradeLordRank stops at a failed check.
        if (bOneKeySendMsg && m_OneKeySendMsgNum > 0)
        {
            m_OneKeySendMsgNum -= 1;
            SendUpGradeLordRank();
        }
        
	}

    /// <summary>
    /// Counts the levels 1..120 whose threshold the current experience reaches, stopping at the
    /// first miss. For example, thresholds 100, 250 and 400 with exp 300 give 2.
    /// </summary>
    public int CulcCurLordLv()
    {
        int lv = 0;
        int lvexp = 0;
        for (int i = 0; i < 120; i++)
        {
            lvexp = CData_Lords.GetInstance().GetValue_ByLordLv(i + 1).m_LordExp;
            if (UnitySystemConf.SystemData.m_uiCommandExp >= lvexp)
            {
                lv++;
            }
            else
            {
                return lv;
            }
        }
        return lv;
    }

	public int CulcLordExp( int lv )
	{
        int i = 0;
        // Out-of-range levels are clamped to 120, so a negative level reads level 120's threshold.
        if (lv > 120 || lv < 0)
            lv = 120;
        i = CData_Lords.GetInstance().GetValue_ByLordLv(lv).m_LordExp;
		return i;
	}
	
	public override void Update( )
	{
		base.Update( );
		
		// While the button is held, the first repeat fires after 1 s. Resetting the timer to 0.9
		// then repeats about every 0.1 s, paced by frame time.
		if( m_bOnPress )
		{
			m_pressTime += Time.deltaTime;
			
			if( m_pressTime >= 1.0f )
			{
				m_pressTime = 0.9f;

                // No repeat while the stage-up window shows or the top group is active at the top
                // stage.
                if (!LorderUp.Instance().bIsShow && !m_uiLordRank.m_GameObject_TopGroup.activeSelf)
                {
                    SendUpGradeLordRank();
                }
			}
		}
	}
}
