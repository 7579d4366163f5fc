/*
 * Moves the leader figure on the world map between grid points and drives the short unlock
 * sequence shown when a new grid opens. run2NextGrid builds a waypoint path with BeginPath,
 * AddPathPnt and EndPath. Update then advances it each frame through HeroRun, which turns toward
 * each point, walks to it and calls NextStep until the path runs out, then runs onMoveEnd and
 * EndUnlockFlagView. StartPlayUnlockFlag picks the flags, cloud materials and first step from the
 * map frame. FlagAnimation then steps through animationState values, each split into enter,
 * running and exit phases across frames, and its End step hands control to run2NextGrid.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

public class WMapLeadCtrl : MonoBehaviour 
{
	/// <summary>
	/// Waypoint currently being walked to; equals m_Path[m_CurPathIdx] once NextStep has run.
	/// </summary>
	Vector3 m_Dst = Vector3.zero;

	int m_CurPathIdx = 0;
	bool m_isMoving = false;
	int mEctypeID = 0;
	int mgridID = 0;
	/// <summary>
	/// World units per second passed to Vector3.MoveTowards in HeroRun.
	/// </summary>
	float m_speed = 3.2f;

	/// <summary>
	/// Start position, then any Cube children found under pathroot, then the destination grid's
	/// position.
	/// </summary>
	List<Vector3> m_Path = new List<Vector3>();

	Quaternion m_rotTarget = Quaternion.identity;

    /// <summary>
    /// Parent of the Cube waypoint objects, chosen on the first OnEctypeChanged while still null
    /// and kept afterwards.
    /// </summary>
    private GameObject pathroot = null;

    public GameObject m_MapNomalLine;
    public GameObject m_MapHardLine;
    public GameObject m_pathNormal = null;
    public GameObject m_pathSpec = null;

    private int m_nextGridId = 0;
    private string _effectNameUnlcokFlag = "EctypeActUnlockMapPointLight";

	private bool m_isTestMove = false;

    /// <summary>
    /// Materials of the cloud being unlocked, whose _TintColor alpha DisableCloud fades.
    /// </summary>
    private List<Material> m_goClouds = new List<Material>();
    private GameObject tempGo;
    private GameObject _tempTitle = null;
    public bool m_bUnlockEliteAchieveEctype = false;
    private bool bPlayingCloud = false;

	/// <summary>
	/// Places the figure, stopped and facing yaw 180, at the world-config position of the pass
	/// shown for the map's MapID and PassType. m_rotTarget is set equal to that rotation so HeroRun
	/// does not start turning. GameObject.Find returns only active objects, so after this method
	/// hides the two path objects a later call finds neither; m_pathNormal and m_pathSpec then keep
	/// their earlier values. pathroot follows the passtype argument, while the position follows
	/// WorldMap.PassType.
	/// </summary>
	public void OnEctypeChanged(PassTypeEnmu passtype = PassTypeEnmu.General, bool bLastFlag = false)
	{
		int mapID = Mgr.Prop.WorldMap.MapID;
		int type = (int)Mgr.Prop.WorldMap.PassType;
		CData_EctypeCfg_Element elem = Mgr.Prop.WorldMap.GetShowPass( mapID, type );
		
		CData_EctypeStoryCfg_Element elemStory = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID( elem.m_EctypeID );
		CData_EctypeWorldCfg_Element elemWorld = CData_EctypeWorldCfg.GetInstance().GetValue_ByID( elemStory.m_EctypeGID );
		Vector3 v = new Vector3( elemWorld.m_EctypePos[ 0 ], elemWorld.m_EctypePos[ 1 ], elemWorld.m_EctypePos[ 2 ] );
		gameObject.transform.position = v;
		m_isMoving = false;
		gameObject.transform.rotation = Quaternion.Euler( new Vector3( 0, 180, 0 ) ); 
		m_rotTarget = gameObject.transform.rotation;

        //找路点
        GameObject specPathObj = GameObject.Find("GameObject_SpecPath");
        if (specPathObj)
        {
            specPathObj.SetActive(false);
            m_pathNormal = specPathObj;
        }
        GameObject pathObj = GameObject.Find("GameObject_path");
        if (pathObj)
        {
            pathObj.SetActive(false);
            m_pathSpec = pathObj;
        }

        if(pathroot == null)
        {
            if (passtype == PassTypeEnmu.Elite)
            {
                pathroot = specPathObj;
            }
            else
            {
                pathroot = pathObj;
            }
        }
	}

    /// <summary>
    /// Same lookup as OnEctypeChanged, but one world-config ID earlier: if the shown pass's story
    /// entry has m_EctypeGID 12, the figure is placed at entry 11. Rotation, movement and path
    /// state are left as they are.
    /// </summary>
    public void SetProPos()
    {
        int mapID = Mgr.Prop.WorldMap.MapID;
        int type = (int)Mgr.Prop.WorldMap.PassType;
        CData_EctypeCfg_Element elem = Mgr.Prop.WorldMap.GetShowPass(mapID, type);

        CData_EctypeStoryCfg_Element elemStory = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(elem.m_EctypeID);
        CData_EctypeWorldCfg_Element elemWorld = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(elemStory.m_EctypeGID - 1);
        Vector3 v = new Vector3(elemWorld.m_EctypePos[0], elemWorld.m_EctypePos[1], elemWorld.m_EctypePos[2]);
        gameObject.transform.position = v;
    }

	/// <summary>
	/// Teleports to grid's position, then walks to grid + 1. It returns without moving when either
	/// world-config entry reports an error, or, outside test mode, when HeroTalk reports a
	/// chapter-end talk. Waypoints come from pathroot children named Cube{grid}_1 upward, at most
	/// ten: for grid 5 it tries Cube5_1, Cube5_2 and so on, stopping at the first missing name. If
	/// pathroot exists but Cube{grid}_1 does not, the figure stays put. With no pathroot, the path
	/// is a straight line to the next grid.
	/// </summary>
	public void run2NextGrid( int grid )
	{
	    mgridID = grid;
		CData_EctypeWorldCfg_Element elemWorld = CData_EctypeWorldCfg.GetInstance().GetValue_ByID( mgridID );
        if (elemWorld.GetError())
        {
            return;
        }
		gameObject.transform.position = new Vector3( elemWorld.m_EctypePos[ 0 ], elemWorld.m_EctypePos[ 1 ], elemWorld.m_EctypePos[ 2 ] );

		if ( !m_isTestMove )
		{	
            if (HeroTalk(TalkTriggerPoint.OverChapter, grid, null, null))
            {
                return;
            }
		}

		elemWorld = CData_EctypeWorldCfg.GetInstance().GetValue_ByID( mgridID + 1 );
        if (elemWorld.GetError())
        {
            return;
        }
		BeginPath();
		AddPathPnt( gameObject.transform.position );

	    if (pathroot) {
	        for ( int idx = 0; idx < 10; ++idx )
	        {
	            string grdName = "Cube" + mgridID + "_" + ( idx + 1 );
	            Transform tf = pathroot.transform.FindChild( grdName );
	            if ( null == tf )
	            {
                    if (idx != 0)
                    {
                        break;
                    }

	                EndPath( false );
	                return;
	            }

	            AddPathPnt( tf.position );
	        }	       
	    }
		AddPathPnt( new Vector3( elemWorld.m_EctypePos[ 0 ], elemWorld.m_EctypePos[ 1 ], elemWorld.m_EctypePos[ 2 ] ) );
		EndPath( true );
	}

    /// <summary>
    /// Replaces any earlier overlay by creating a holder under the UI root. The holder gets a copy
    /// of the 2D UI camera one depth above the original, which is switched off, and a copy of the
    /// map frame's HoldGrop object, kept as _tempTitle. The holder is moved to y 1000 and later
    /// passed to the FRAME_ECTYPEUNLOCKSHOW frame by EndUnlockFlagView; DeleteTitleObj removes only
    /// the title copy.
    /// </summary>
    public void ShowUnlockFlagView()
    {
        if (tempGo)
        {
            Destroy(tempGo);
            tempGo = null;
        }
        MapFrame mapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        mapFrame.OnSetTrigger(false);
        tempGo = NGUITools.AddChild(Mgr.UI.Root.gameObject, new GameObject("tempGo"));
        GameObject cameraCopy = NGUITools.AddChild(tempGo, Mgr.UI.Root.ui_2D_Camera);
        cameraCopy.camera.depth += 1;
        Mgr.UI.Root.ui_2D_Camera.SetActive(false);
        _tempTitle = NGUITools.AddChild(tempGo, mapFrame.Script.m_GameObject_HoldGrop);
        tempGo.transform.position = new Vector3(0, 1000, 0);
    }

    /// <summary>
    /// Called from HeroRun after the last waypoint and skipped in test mode; the guide text appears
    /// only when the guide panel exists, has a pending talk and dark hunting is open.
    /// </summary>
    public void EndUnlockFlagView()
    {
		if(m_isTestMove)
		{
			return ;
		}
        Mgr.UI.Active(FrameID.FRAME_ECTYPEUNLOCKSHOW, tempGo);
        GuideTalk frame = Mgr.UI.GetPanel<GuideTalk>(FrameID.FRAME_GUIDETALK);
        if (frame != null && frame.m_IsHaveGuildTalk && GameUtility.GetInstance().IsDarkHuntingOpen())
	    {
			Mgr.UI.Active(FrameID.FRAME_GUIDETALK);//显示引导文字
	    }
    }

    public void DeleteTitleObj()
    {
        if (_tempTitle)
        {
            Destroy(_tempTitle);
            _tempTitle = null;
        }
    }


	public void BeginPath()
	{
		m_Path.Clear();
		m_CurPathIdx = 0;
		m_isMoving = false;
	}

	public void AddPathPnt( Vector3 v )
	{
		m_Path.Add( v );
	}

	/// <summary>
	/// Needs the start point and at least one target; with fewer points, or with startm false,
	/// nothing moves.
	/// </summary>
	public void EndPath( bool startm )
	{
		if (  m_Path.Count < 2 )
		{
			return;
		}
		if ( startm )
		{
			NextStep();
		}
	}

	/// <summary>
	/// Aims at the next waypoint, or returns false once m_CurPathIdx is the last index. The "run"
	/// clip is started only when present and not already playing, looped at 1.5x. The turn is
	/// computed on the horizontal plane: FromToRotation gives the change from the current forward,
	/// and adding the current yaw makes it absolute. Example: facing yaw 180 (forward -z) with the
	/// next point along +x, the change is yaw 270; adding 180 gives 450, which Quaternion.Euler
	/// treats as 90, facing +x.
	/// </summary>
	bool NextStep()
	{
        if ( m_CurPathIdx >= ( m_Path.Count - 1 ) )
        {
            return false;
        }

	    if ( !gameObject.animation.IsPlaying( "run" ) )
	    {
			if(null != gameObject.animation["run"])
			{
				AnimationState state = gameObject.animation[ "run" ];
				state.wrapMode = WrapMode.Loop;
				state.speed = 1.5f;
				gameObject.animation.Play( "run" );
			}
	    }

		m_isMoving = true;
		++m_CurPathIdx;

		m_Dst = m_Path[ m_CurPathIdx ];
		Vector3 v = m_Dst - gameObject.transform.position;
		v.y = 0;
		v = Vector3.Normalize( v );

		Quaternion q = Quaternion.FromToRotation( gameObject.transform.forward, v );
		Vector3 e = q.eulerAngles;
		e.y += gameObject.transform.rotation.eulerAngles.y;
		m_rotTarget = Quaternion.Euler( e );

        return true;
	}

    /// <summary>
    /// The result tells run2NextGrid whether a talk was shown, in which case no path is started.
    /// </summary>
    public bool HeroTalk(TalkTriggerPoint TalkPoint, int gropid, int[] getherolist, byte[] bytes)
    {
        return ChapterHeroTalK.Instance().ShowChapterTalk(mEctypeID, TalkPoint, gropid, getherolist, bytes);
    }

	/// <summary>
	/// Outside test mode, offers the stop talk. The figure then loops "fight_idle", and m_rotTarget
	/// returns to yaw 180 for HeroRun to ease toward. In test mode it walks on from mgridID + 1,
	/// chaining grids until run2NextGrid returns without starting a path.
	/// </summary>
	void onMoveEnd()
	{
		if ( !m_isTestMove )
		{
            HeroTalk(TalkTriggerPoint.LeaderStop, mgridID,  null,null);
		}

		m_isMoving = false;
		gameObject.animation[ "fight_idle" ].wrapMode = WrapMode.Loop;
		gameObject.animation.Play( "fight_idle" );

		m_rotTarget = Quaternion.Euler( new Vector3( 0, 180, 0 ) ); 
        SystemGlobal.m_CollegeTouchMove = true;
		if ( m_isTestMove )
		{
		    run2NextGrid( mgridID + 1 );
		}
		
	}

    /// <summary>
    /// An exception in either call is logged as a warning and swallowed. When FlagAnimation throws,
    /// HeroRun is skipped for that frame, and both run again on the next.
    /// </summary>
    public void Update()
    {
        try
        {
            FlagAnimation();
            HeroRun();
        }
        catch (System.Exception ex)
        {
            ILog.Warn(ex.Message);
        }

    }

	/// <summary>
	/// Rotation eases toward m_rotTarget even while stopped. Each frame covers m_speed * deltaTime,
	/// and MoveTowards returns the target itself once within that distance, so the equality check
	/// holds on arrival. Example: for a 4-point path, EndPath calls NextStep, and so does reaching
	/// points 1 and 2; on reaching point 3 it returns false and the move ends.
	/// </summary>
	public void HeroRun()
	{
	    if ( gameObject.transform.rotation != m_rotTarget )
	    {
	        transform.rotation = Quaternion.Slerp( transform.rotation, m_rotTarget, Time.deltaTime * 5.5f );
	    }


	    if ( !m_isMoving )
	    {
	        return;
	    }

	    transform.position = Vector3.MoveTowards( transform.position, m_Dst, m_speed * Time.deltaTime );

	    if ( transform.position == m_Dst )
	    {
	        if ( !NextStep() )
	        {
	            onMoveEnd();
                EndUnlockFlagView();
	        }
	    }
	}

    public void StartPlayUnlockFlag()
    {
        InitFlagAnimationState();
    }

    /// <summary>
    /// m_nextGridId comes from WorldMap.GridID, while the flag dictionaries are indexed with
    /// GetGridID(): the ordinary flag uses gid - 1 and the elite achievement flag uses gid. With
    /// m_curToUnlockAch set, the sequence starts at the elite achievement flag, otherwise at the
    /// route line. bPlayingCloud records whether the frame has a cloud to unlock, and the materials
    /// of every renderer under that cloud are collected.
    /// </summary>
    void InitFlagAnimationState()
    {
        m_nextGridId = Mgr.Prop.WorldMap.GridID;
        m_map = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        if (m_map != null)
        {
            int gid = Mgr.Prop.WorldMap.GetGridID();
            if (m_map.m_curToUnlockAch)
            {
                m_CurAnimation = animationState.EliteAchieveEctype;
                m_goEliteAchFlag = m_map.EliteAchieveFlagDic[gid];
            }
            else
            {
                m_CurAnimation = animationState.Line;
            }

            if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
            {
                m_goFlag = m_map.FlagDic[gid - 1];
            }
            else
            {
                m_goFlag = m_map.EliteFlagDic[gid - 1];
            }

            m_goClouds.Clear();

            if (m_map.m_curUnlockCloud)
            {
                bPlayingCloud = true;
                Renderer[] rs = m_map.m_curUnlockCloud.GetComponentsInChildren<Renderer>();
                foreach(Renderer r in rs)
                {
                    foreach(Material m in r.materials)
                    {
                        m_goClouds.Add(m);
                    }
                }
            }
            else
            {
                bPlayingCloud = false;
            }
        }
        else
        {
            Debug.Log("地图旗子初始化不正确");
        }
    }

    /// <summary>
    /// Steps of the unlock sequence as dispatched by FlagAnimation; there, Cloud shares the empty
    /// branch with None.
    /// </summary>
    enum animationState
    {
        None = 0,
        EliteAchieveEctype = 1,
        Cloud = 2,
        Flag = 3,
        Line = 4,
        End = 5
    }

    /// <summary>
    /// Phase within the current step; each call of a step method handles one phase.
    /// </summary>
    enum Stating
    {
        enter = 0,
        running = 1,
        exit = 2,
    }

    animationState m_CurAnimation = animationState.None;

    Stating m_curStating = Stating.enter;

    MapFrame m_map;

    GameObject m_goEliteAchFlag = null;
    GameObject m_goFlag = null;
    /// <summary>
    /// Clip name played on the flags; its length also sets the m_deTime countdown.
    /// </summary>
    string curAni = "activity";

    /// <summary>
    /// End walks the figure from grid m_nextGridId - 1 to m_nextGridId: for 8, run2NextGrid(7)
    /// places it at grid 7 and starts the path to 8. Setting None right after keeps this from
    /// repeating on the next frame.
    /// </summary>
    void FlagAnimation()
    {
        switch (m_CurAnimation)
        {
            case animationState.EliteAchieveEctype:
                UnlockEliteAchieveEctype();
                break;
            case animationState.Flag:
                UnlockFlag();
                break;
            case animationState.Line:
                ShowLine();
                break;
            case animationState.End:
                run2NextGrid(m_nextGridId - 1);
                m_CurAnimation = animationState.None;
                break;
            case animationState.Cloud:
            case animationState.None:
            default:
                break;
        }

    }
    /// <summary>
    /// With no Animation under the elite flag, the method returns every frame and the sequence
    /// stays on this step. Running reloads m_deTime with the clip length whenever it is not
    /// positive, then counts it down by frame time. For a 0.5 s clip, exit follows about half a
    /// second later, leaving m_deTime at or below zero so the next flag step reloads it. The
    /// ordinary flag step comes next.
    /// </summary>
    public void UnlockEliteAchieveEctype()
    {
        Animation anim = m_goEliteAchFlag.GetComponentInChildren<Animation>();
        if (!anim)
        {
            return;
        }
        switch (m_curStating)
        {
            case Stating.enter:
                StaticMethod.PlayAnimation(this, anim, curAni, "idle_1");
                m_curStating = Stating.running;
                break;
            case Stating.running:
                if (m_deTime <= 0)
                {
                    m_deTime = anim[curAni].length;
                }
                m_deTime -= Time.deltaTime;
                if (m_deTime <= 0)
                {
                    m_curStating = Stating.exit;
                }
                break;
            case Stating.exit:
                m_CurAnimation = animationState.Flag;
                m_curStating = Stating.enter;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Same timing as UnlockEliteAchieveEctype, sharing m_deTime. On exit the sequence moves to
    /// Cloud when a cloud is fading, and to None otherwise.
    /// </summary>
    public void UnlockFlag()
    {
        Animation anim = m_goFlag.GetComponentInChildren<Animation>();
        switch (m_curStating)
        {
            case Stating.enter:
                StaticMethod.PlayAnimation(this, anim, curAni, "idle_1");
                m_curStating = Stating.running;
                break;
            case Stating.running:
                if (m_deTime <= 0)
                {
                    m_deTime = anim[curAni].length;
                }
                m_deTime -= Time.deltaTime;
                if (m_deTime <= 0)
                {
                    m_curStating = Stating.exit;
                }
                break;
            case Stating.exit:
                if (bPlayingCloud)
                {
                    m_CurAnimation = animationState.Cloud;
                }
                else
                {
                    m_CurAnimation = animationState.None;
                }
                m_curStating = Stating.enter;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Callback for the unlock-effect request in ShowLine. Nothing is created when the resource is
    /// missing or the map frame is not active; otherwise the effect is spawned at m_nextGridId's
    /// map point.
    /// </summary>
    private void CreateUnlockFlagEffect(Object effectRes)
    {
        if (!effectRes)
        {
            return;
        }

        MapFrame mapFrame = Mgr.UI.GetActiveFrame(FrameID.MAP_FRAME) as MapFrame;
        if (mapFrame == null)
        {
            return;
        }
        Object.Instantiate(effectRes, mapFrame.m_MapPointDic[m_nextGridId].transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Stays in running, calling DisableCloud once per frame until no material has alpha left, then
    /// moves to End.
    /// </summary>
    public void UnlockCloud()
    {
        switch (m_curStating)
        {
            case Stating.enter:
                m_curStating = Stating.running;
                break;
            case Stating.running:
                DisableCloud();
                if (!bPlayingCloud)
                {
                    m_curStating = Stating.exit;
                }
                break;
            case Stating.exit:
                m_CurAnimation = animationState.End;
                m_curStating = Stating.enter;
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Lowers each alpha by 0.005 per call, independent of frame time, so full alpha takes 200
    /// calls. bPlayingCloud is cleared first and set again while any alpha stays above zero, so an
    /// empty list ends the fade at once.
    /// </summary>
    private void DisableCloud()
    {
        bPlayingCloud = false;
        if (m_goClouds.Count == 0)
        {
            return;
        }
        foreach(Material m in m_goClouds)
        {
            Color c = m.GetColor("_TintColor");
            float alpha = c.a - 0.005f;
            alpha = Mathf.Clamp(alpha, 0, 1);
            Color newColor = new Color(c.r, c.g, c.b, alpha);
            m.SetColor("_TintColor", newColor);
            Debug.Log(newColor);
            if (alpha > 0)
            {
                bPlayingCloud = true;
            }
        }
    }

    /// <summary>
    /// An m_ActLine of "0" skips all route objects. Otherwise m_EctypeAbility 1 picks the normal
    /// line root and 2 the hard one; under the child named by m_ActLine, "_activity" is shown,
    /// "_keep" is hidden, and the unlock overlay is built. Other ability values leave targetAct
    /// null, so running proceeds at once.
    /// </summary>
    private void ShowLine()
    {
        switch (m_curStating)
        {
            case Stating.enter:
                CData_EctypeWorldCfg_Element nextElementWorld = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(
                m_nextGridId);
                targetAct = null;
                targetKeep = null;
                if (nextElementWorld.m_ActLine != "0")
                {
                    string activity = nextElementWorld.m_ActLine + "_activity";
                    string keep = nextElementWorld.m_ActLine + "_keep";
                    switch (nextElementWorld.m_EctypeAbility)
                    {
                        case 1:
                            if (!m_MapNomalLine.activeSelf)
                            {
                                m_MapNomalLine.SetActive(true);
                            }
                            actLine = m_MapNomalLine.transform.FindChild(nextElementWorld.m_ActLine).gameObject;
                            if (!actLine.activeSelf)
                            {
                                actLine.SetActive(true);
                            }
                            targetAct = actLine.transform.FindChild(activity).gameObject;
                            if (!targetAct.activeSelf)
                            {
                                targetAct.SetActive(true);
                            }
                            targetKeep = actLine.transform.FindChild(keep).gameObject;
                            if (targetKeep.activeSelf)
                            {
                                targetKeep.SetActive(false);
                            }
                            break;
                        case 2:
                            if (!m_MapHardLine.activeSelf)
                            {
                                m_MapHardLine.SetActive(true);
                            }
                            actLine = m_MapHardLine.transform.FindChild(nextElementWorld.m_ActLine).gameObject;
                            if (!actLine.activeSelf)
                            {
                                actLine.SetActive(true);
                            }
                            targetAct = actLine.transform.FindChild(activity).gameObject;
                            if (!targetAct.activeSelf)
                            {
                                targetAct.SetActive(true);
                            }
                            targetKeep = actLine.transform.FindChild(keep).gameObject;
                            if (targetKeep.activeSelf)
                            {
                                targetKeep.SetActive(false);
                            }
                            break;
                    }
                    ShowUnlockFlagView();

                }
                m_curStating = Stating.running;
                break;
            case Stating.running:
                // Waits for layer 0 of the route animation to play through once; with no
                // targetAct set in enter there is nothing to wait for.
                if (targetAct == null || targetAct.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                {
                    // Swaps the played route animation for its resting "_keep" version.
                    if (targetAct != null)
                    {
                        targetKeep.SetActive(true);
                        targetAct.gameObject.SetActive(false);
                    }

                    //显示路点和最新通过的路点动画
                    MapFrame map = Mgr.UI.GetActiveFrame(FrameID.MAP_FRAME) as MapFrame;
                    if (map != null)
                    {
                        map.m_MapPointDic[m_nextGridId].SetActive(true);
                        map.m_MapPointDic[m_nextGridId].animation.Play("idle_0");
                        map.m_UIInfoDic[m_nextGridId].gameObject.SetActive(true);
                        Transform trans = map.m_MapPointDic[m_nextGridId].transform.parent.FindChild("common_guanka_guangzhu");
                        if (null != trans)
                        {
                            trans.gameObject.SetActive(true);
                        }
                    }

                    CData_EctypeWorldCfg_Element element = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(m_nextGridId);
                    CData_EctypeWorldCfg_Element prevWorldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(m_nextGridId - 1);
                    // Three stars per index step between the two entries: indices 9 and 12 give 9.
                    // The previous point plays "activity" only when at least one star is held and
                    // all are held; otherwise it rests on "idle_0".
                    int allStars = (element.m_index - prevWorldCfg.m_index) * 3;
                    int myStars = 0;
                    myStars = Mgr.Prop.WorldMap.GetFlagStarCountByFlag(prevWorldCfg.m_ID);

                    if (map != null)
                    {
                        Animation anima = map.m_MapPointDic[m_nextGridId - 1].animation;
                        if (myStars > 0 && myStars == allStars)
                        {
                            StaticMethod.PlayAnimation(this, anima, "activity", "idle_1");
                        }
                        else
                        {
                            anima.clip = anima.GetClip("idle_0");
                            anima.Play("idle_0");
                        }
                    }
                    Game.ResourceManager.Instance.TryGetResObj(_effectNameUnlcokFlag, CreateUnlockFlagEffect, null);

                    m_curStating = Stating.exit;

                    // Moving to End lets FlagAnimation start the walk to the new grid on the next
                    // frame.
                    m_CurAnimation = animationState.End;
                }
                break;
            case Stating.exit:
                m_curStating = Stating.enter;
                break;
            default:
                break;
        }
    }

    GameObject actLine;
    GameObject targetAct;
    GameObject targetKeep;
    /// <summary>
    /// Countdown in seconds for the flag steps; zero or below means it must be reloaded.
    /// </summary>
    float m_deTime;

	public void testMove()
	{
	}
}
