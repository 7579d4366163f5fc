/*
 * Runs the world-map panel. It builds the current map's stage markers (flags), story monsters and
 * random blood-feast and chest nodes on a 3D map, moves the map camera, and turns taps into stage,
 * reward or map-change flows. On activation, ResetView tears everything down, then RefreshShow
 * calls ChangePassDifficulty, which starts the LoadExpression coroutine: it waits for the leader
 * model, lets ChangeEctype build or reshow markers, then lets AdjustmentState place the camera.
 * Update polls every frame for the countdown labels, the camera glide and monster taps. Progress
 * checks encode a stage as chapter * 1000 + index and compare it with the player's current map *
 * 1000 + stage index + 1.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Game;
using Mathf = UnityEngine.Mathf;
using PlayMode = UnityEngine.PlayMode;
using WrapMode = UnityEngine.WrapMode;
/// <summary>
/// 世界地图界面
/// </summary>

class MapFrame : UIBasePanel
{
	
    /// <summary>
    /// Component added to the template map button in InitMapButton, so every clone carries its map
    /// ID and its own lock, icon, rim and label references. ChangeMap and ShowLoadButton read these
    /// back from m_loadButton.
    /// </summary>
    public class MapButtonInfo : MonoBehaviour
    {
        /// <summary>
        /// Key of this button in m_loadButton; ChangeMap resolves a clicked button back to this ID.
        /// </summary>
        public int m_mapId;
        public GameObject m_lock;
        public UISprite m_mapIcon;
        public UISprite m_mapRim;
        public UILabel m_mapName;
    }

    /// <summary>
    /// Pairs a tapped monster with the seconds left before its collider is turned back on.
    /// ClickMonster counts m_keepTime down each frame and re-enables the collider when it reaches
    /// zero.
    /// </summary>
    class ActionMonster
    {
        public GameObject m_monster;
        public float m_keepTime;
    } 

    /// <summary>
    /// Returns the UI component on the panel root, or null when the root is missing or destroyed.
    /// The test uses Unity's overloaded object truth check. SetScreenAdapt and RefreshShow guard on
    /// this; most other members assume it is present.
    /// </summary>
    public MapFrameUI Script
    {
        get
        {
            if (!FrameObj)
            {
                return null;
            }
			
            return FrameObj.GetComponent<global::MapFrameUI>();
        }
    }

    //是否开启按钮，开启镜头移动时关闭按钮
    private bool m_bTrigger = true;

    /// <summary>
    /// Key in m_ramDic of the chest node last clicked. The chest click handler in CreateRandomNode
    /// sets it; BoxAward uses it when the drop result arrives. For chests this key is the slot
    /// index 0 or 1 assigned in MapSpecialNode, which RemoveBoxData also expects.
    /// </summary>
    private int chestMarkID = 0;

    //是否第一次进入地图
    private bool m_bFirst = true;


    //镜头移动
    public bool m_cameraMove = false;

    /// <summary>
    /// One-shot request read and cleared by AutoOpenSurface; while false that method returns at
    /// once.
    /// </summary>
    private bool m_autoLoad = false;

    /// <summary>
    /// When true, LoadExpression and AdjustmentState start the camera raised by (0, 5, 2) so
    /// CameraMove glides it down onto the stage. OnInitSurface sets it true after each arrival;
    /// GotoBloodPos and GotoBoxPos clear it before loading another map.
    /// </summary>
    private bool m_playMarkAnim = false;

    /// <summary>
    /// Gates GotoEctypeAnim; a flag's click handler sets it together with m_EctypePassCamPos.
    /// </summary>
    public bool m_goingToEctype = false;

    /// <summary>
    /// Gates ReturnFromEctypeAnim; OnSetReturnAnim is the only member here that sets it.
    /// </summary>
    public bool m_returnFromEctype = false;

    //特殊节点名称
    private string[] nodes = new string[] { "MapPoint_blood", "map_baoxiang_02_keep" };

    /// <summary>
    /// Index 0 is the pillar effect placed on the current flag, index 1 is loaded by LoadEffect3
    /// and index 2 by LoadEffect4; the positions are what those methods rely on.
    /// </summary>
    private string[] effects = new string[] { "common_guanka_guangzhu", "common_ui_cloud", "common_ui_jingying" };

    /// <summary>
    /// Created asynchronously by createPlayer. LoadExpression polls until it is non-null, CreatFlag
    /// refuses to build flags without it, and ResetView destroys its object and nulls it.
    /// </summary>
    public WMapLeadCtrl m_Leader = null;

    public float m_LineActionTime = 0.0f;

    public bool m_beUnlockNewPass = false;

    //取得的进入关卡时镜头的位置
    private Vector3 m_originCamPos = Vector3.zero;

    //取得的关卡推进动画结束后镜头的位置
    private Vector3 m_targetCamPos = Vector3.zero;

    /// <summary>
    /// Target of the zoom toward a tapped stage: the camera position at click time plus
    /// m_animOffset. GotoEctypeAnim subtracts the offset again on arrival, and ReturnFromEctypeAnim
    /// glides back to that same pre-zoom point.
    /// </summary>
    private Vector3 m_EctypePassCamPos = Vector3.zero;

    //世界地图按钮的坐标
    public Dictionary<int, MapButtonInfo> m_loadButton = new Dictionary<int, MapButtonInfo>();

    public Transform m_curUnlockCloud = null;

    /// <summary>
    /// The pillar effect instance on the current flag, created in CreatFlag; SetScreenAdapt passes
    /// it to EffUtil.FilterNode after the first adaptation.
    /// </summary>
    private GameObject common_guanka_guangzhu;

    /// <summary>
    /// Set in AutoOpenSurface from GetEliteAchFinish, only when the pass type is Elite.
    /// </summary>
    public bool m_curToUnlockAch = false;

    //摄像机移动的速度
    float cameraSpeed = 5;

    /// <summary>
    /// Container created once in InitView under the 3D root; ChangeEctype shows it only in Elite
    /// mode when elite flags already exist, and hides it otherwise.
    /// </summary>
    public Transform m_EAFparent;


    //普通闪点 和 小精英闪点
    private Dictionary<int, GameObject> m_flagDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Elite flags keyed by world-config ID, filled by CreatFlag when the pass type is Elite;
    /// GetGuideObj searches it for guide IDs above 100.
    /// </summary>
    private Dictionary<int, GameObject> m_eliteFlagDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Destroyed and cleared by ResetView, and its markers get a random animation phase in
    /// ChangeEctype's elite branch.
    /// </summary>
    private Dictionary<int, GameObject> m_eliteAchieveFlagDic = new Dictionary<int, GameObject>();
    //特定节点 血宴 隐藏宝箱
    private Dictionary<int, GameObject> m_ramDic = new Dictionary<int, GameObject>();
    //贵族的城堡
    private Dictionary<int, GameObject> m_castleDic = new Dictionary<int, GameObject>();
    //2D特效
    private Dictionary<int, GameObject> m_effectObj = new Dictionary<int, GameObject>();

    //当前关卡
    public int m_curFlagId = 0;

    //当前地图
    public int m_curMapId = 0;

    //doubletap 其他界面检测 控制世界地图上箭头反扣
    public bool m_mainlistOpend = false;

    /// <summary>
    /// Pending "jump to the blood feast" request that survives a scene reload or a pass-type
    /// switch; AdjustmentState calls GotoBloodPos again while it is set.
    /// </summary>
    private bool bFindBlood = false;
    /// <summary>
    /// Same as bFindBlood, but for the chest nodes; AdjustmentState calls GotoBoxPos while it is
    /// set.
    /// </summary>
    private bool bFindBox = false;


    public List<Transform> m_GeneralClouds = new List<Transform>();
    public List<Transform> m_EliteClouds = new List<Transform>();

    /// <summary>
    /// Pass type InitFalg filters configs by and ChangeEctype branches on; ChangePassDifficulty
    /// keeps it equal to Mgr.Prop.WorldMap.PassType.
    /// </summary>
    public PassTypeEnmu m_curPassType = PassTypeEnmu.General;

    //小地图点的生成

    public Dictionary<int, GameObject> m_MapPointDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Marker UI per flag ID, filled in CreatFlag; AutoOpenSurface hides the entry for the flag
    /// that is about to unlock.
    /// </summary>
    public Dictionary<int, UI_MapPoint_AllUI> m_UIInfoDic = new Dictionary<int, UI_MapPoint_AllUI>();

    //1.2 使用物码之后 请求第一次接技能 之后做的操作
    public bool m_bFirstEctypeAch = false;

    //1.2 解锁物码 功能的时候 和第一次进入关卡的时候不一样 这个值用来解锁之后刷新物码状态
    public bool m_bUnlockFlag = false;

    //点击跳转需要检测
    private bool _beFirstClickFlag = false;
    /// <summary>
    /// Set in InitView when elite progress is still map 1, index 0. The first tap on an elite
    /// (ability 2) flag plays the leader's unlock view once and clears this; _beFirstClickFlag does
    /// the same for ability 1.
    /// </summary>
    private bool _beFirstClickEliteFlag = false;

    //屏幕适配
    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Designer positions captured once by SetScreenAdapt. Every later adaptation offsets from
    /// these originals, so calling it again does not add the delta twice.
    /// </summary>
    private Vector3 m_GameObject_MapListVec3;
    private Vector3 m_GameObject_AreaNameVec3;
    private Vector3 m_BackHomeVec3;
    private Vector3 m_DifficulteSelVec3;
    private Vector3 m_EctypeMenuPosVec3;
    private Vector3 m_UI_EctypeMenuVec3;
    private Vector3 m_Sprite_TopSliderVec3;
    private Vector3 m_Sprite_BottomSliderVec3;
    private Vector3 m_Button_EventTipVec3;
    private Vector3 m_Button_BloodFeastVec3;

    /// <summary>
    /// Reused by ClickMonster's raycast as the out target.
    /// </summary>
    private RaycastHit hitinfo;

    /// <summary>
    /// Effect under the star-reward light sprite, made by CreateBoxEffect and destroyed by
    /// ResetView. RefreshBoxEffect plays the reward sound only while this is absent.
    /// </summary>
    private GameObject m_boxEffect;

    #region 怪物刷新
    /*
	 * 1.进入地图的时候根据地图号和关卡类型开始遍历table表。遍历到有模型加载字段，记录怪物模型名称
	 * 2.根据地图类型关卡，统一加载资源池
	 */
    private Dictionary<int, GameObject> m_MonsterPool = new Dictionary<int, GameObject>();
    /// <summary>
    /// Monsters of ability 2 (Elite) keyed by world-config ID; m_MonsterPool holds ability 1 and
    /// m_MonsterPool3 ability 3. MonsterClickEvent searches the three in that order.
    /// </summary>
    private Dictionary<int, GameObject> m_MonsterPool2 = new Dictionary<int, GameObject>();
    private Dictionary<int, GameObject> m_MonsterPool3 = new Dictionary<int, GameObject>();

    //所有在描述中带怪物模型的关卡 Key="模型名"+"关卡id"
    private List<string> m_MonsterTask = new List<string>();

    //list里只负责存值 刷新交给update
    List<ActionMonster> m_actionMonster = new List<ActionMonster>();

    /// <summary>
    /// The same effect resource serves both the blood-feast button (CreateBloodEffect) and the
    /// event-tip button (CreateBloodEffect2).
    /// </summary>
    private string m_bloodEffectName = "common_ui_CircleButtonFlash";
    private string m_starWardEffName = "common_ui_starreward1";

    /// <summary>
    /// When true, AutoOpenSurface does nothing.
    /// </summary>
    public bool m_lastPassInMap = false;

    #endregion

    public MapFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) { }

    /// <summary>
    /// Exposes m_autoLoad, the one-shot switch consumed by AutoOpenSurface.
    /// </summary>
    public bool AutoLoad
    {
        set { m_autoLoad = value; }
        get { return m_autoLoad; }
    }

    /// <summary>
    /// Exposes m_playMarkAnim, which picks the raised-camera glide over the instant placement in
    /// LoadExpression and AdjustmentState.
    /// </summary>
    public bool PlayMarkAnim
    {
        get { return m_playMarkAnim; }
        set { m_playMarkAnim = value; }
    }

    /// <summary>
    /// Read-only access to the General flags; the dictionary itself stays owned and cleared by this
    /// panel.
    /// </summary>
    public Dictionary<int, GameObject> FlagDic
    {
        get { return m_flagDic; }
    }

    public Dictionary<int, GameObject> EliteFlagDic
    {
        get { return m_eliteFlagDic; }
    }


    public Dictionary<int, GameObject> EliteAchieveFlagDic
    {
        get { return m_eliteAchieveFlagDic; }
    }

    /// <summary>
    /// After base activation, the 3D camera and the 2D info root are handed to GUIRoot's exception
    /// adaptation.
    /// </summary>
    public override void Active(object arg)
    {
        base.Active(arg);
        GUIRoot.Instance.ExceptionSceneAdapt(Script.m_3D_Camera);
        GUIRoot.Instance.ExceptionSceneAdapt(Script.m_UI_2D_Info); 
    }

    /// <summary>
    /// Order matters. ResetView destroys the previous markers and leader and sets m_bFirst, so the
    /// ChangePassDifficulty inside RefreshShow redraws even when the pass type has not changed. The
    /// stage menu frame is activated after that.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ResetView();
        RefreshShow();
		Mgr.UI.Active(FrameID.FRAME_ECTYPEMENU);
        SystemGlobal.m_CollegeTouchMove = true;
    }

    /// <summary>
    /// Only while the rookie step is at most 1. The map tutorial starts when the config returns a
    /// positive ID above the current step. For example, step 1 with ID 3 begins tutorial 3; step 1
    /// with ID 1 does nothing.
    /// </summary>
    public void GuideStart()
    {
        if (UnitySystemConf.SystemData.m_ucRookieStep <= 1)
        {
            int rookie = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_MapFrame, 0);
            if (rookie > 0 && UnitySystemConf.SystemData.m_ucRookieStep < rookie)
            {
                CTutorial.Begin(rookie);
            }
        }
    }

    /// <summary>
    /// Plays the back sound, closes this frame, starts loading the main-city scene, records the
    /// map-to-city direction through SetFromMapOrMaincity(true), and destroys the city logic's
    /// music.
    /// </summary>
    public void OnEnterCity(GameObject go)
    {
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back));

        Mgr.UI.DeActive(FrameID.MAP_FRAME);
		
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName);
		
        GameAllEx.Instance.SetFromMapOrMaincity(true);

        UI_CityMainLogic.Instance().DestoryMusic();
    }

    /// <summary>
    /// One-time wiring. SwipeGestures is added to the camera here because GetTargetPos later reads
    /// and writes its bounds. The elite container is created, the buttons and the map list are set
    /// up, input is enabled, and screen positions are captured.
    /// </summary>
    protected override void InitView()
    {
        SwipeGestures swp = Script.m_Manage_Camera.AddComponent<SwipeGestures>();
        m_EAFparent = new GameObject("EAFparent").transform;
        m_EAFparent.parent = Script.m_Three_Root.transform;
        m_EAFparent.localScale = Vector3.one;
        // The default button sound is turned off because OnEnterCity plays its own back sound.
        UIEventListener.Get(Script.m_BackHome).bPlayBtnMusic = false;
        //返回城镇按钮按下
        UIEventListener.Get(Script.m_BackHome).onClick = OnEnterCity;
        //宝箱奖励按钮按下
        UIEventListener.Get(Script.m_Sprite_baoxiang.gameObject).onClick = go =>
        {
			Mgr.UI.Active(FrameID.STARREWARD_FRAME);
        };
        UIEventListener.Get(Script.m_Button_HardType).onClick = ClickPassTypeElite;
        UIEventListener.Get(Script.m_Button_NomalType).onClick = ClickPassType;

        InitMapButton();
        OnSetTrigger(true);

        SetScreenAdapt();

        // True only when normal progress is still map 1, index 0; the first normal flag tap then
        // plays the leader's unlock view once.
        _beFirstClickFlag = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == 0;
        _beFirstClickEliteFlag = UnitySystemConf.SystemData.m_ucNowEliteMapID == 1 && UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex == 0;
    }

    /// <summary>
    /// The normal tab; it goes straight to ClickChangePassType with General.
    /// </summary>
    private void ClickPassType(GameObject go)
    {
        ClickChangePassType(PassTypeEnmu.General);
    }

    /// <summary>
    /// The elite tab. CheckTipLitPatch returning true stops the switch before any state changes.
    /// </summary>
    private void ClickPassTypeElite(GameObject go)
    {
        if (MisaVia.LittlePackage.CheckTipLitPatch(true))
            return;

        ClickChangePassType(PassTypeEnmu.Elite);
    }

    /// <summary>
    /// Switches between General and Elite. Elite must pass the function-open check, and any switch
    /// is ignored while m_bTrigger is off, which is the case while a redraw or camera glide is
    /// running.
    /// </summary>
    private void ClickChangePassType(PassTypeEnmu targetType)
    {
        bool isElite = targetType == PassTypeEnmu.Elite;
        if (isElite)
        {
            if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_Button_HardType, true))
            {
                return;
            }
        }
        if (!m_bTrigger)
        {
            return;
        }
        m_curPassType = targetType;

        // If the shown map is beyond the highest map unlocked for the target type, the panel jumps
        // instead of redrawing. For example, on map 4 with elite unlocked up to 2, it sets map 2,
        // deactivates and requests map 2 from the server.
        int maxTaiId = isElite ? UnitySystemConf.SystemData.m_ucNowEliteMapID : UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
        if (m_curMapId > maxTaiId)
        {
            m_curMapId = maxTaiId;
            Mgr.Prop.WorldMap.PassType = targetType;
            Mgr.Prop.WorldMap.SetMapID(m_curMapId);
            Mgr.Prop.WorldMap.BeEnterMap = MapSource.map;
            DeActive();
            Mgr.RPC.Remote.worldMap(m_curMapId);
            return;
        }

        List<CData_EctypeCfg_Element> chapterList = Mgr.Prop.WorldMap.GetDictChaperIDListByID(m_curMapId);

        // Code of the next stage to play. For example, map 3 with stage index 4 gives 3 * 1000 + 4
        // + 1 = 3005. The loop then selects the chapter entry whose story ability matches and
        // whose chapter * 1000 + index equals it.
        int curPassId = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        if (isElite)
        {
            curPassId = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
        }
        foreach (CData_EctypeCfg_Element item in chapterList)
        {
            CData_EctypeStoryCfg_Element storyCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(item.m_EctypeID);

            // Only the first match is used; when none matches, the pass and grid IDs keep their
            // previous values.
            if (storyCfg.m_EctypeAbility == (int)targetType && storyCfg.m_ChapterID * 1000 + item.m_index == curPassId)
            {
                Mgr.Prop.WorldMap.SetPassID(item.m_EctypeID);
                Mgr.Prop.WorldMap.SetGridID(storyCfg.m_EctypeGID);
                break;
            }
        }
        // ResetView also sets m_bFirst, so ChangePassDifficulty rebuilds even though m_curPassType
        // was already changed above.
        ResetView();
        ChangePassDifficulty(targetType);
        //更改地图路线显示
        if (m_Leader != null && m_Leader.m_MapNomalLine != null && (bool)m_Leader.m_MapNomalLine == isElite)
        {
            m_Leader.m_MapNomalLine.SetActive(!isElite);
        }
        if (m_Leader != null && m_Leader.m_MapHardLine != null && (bool)m_Leader.m_MapHardLine != isElite)
        {
            m_Leader.m_MapHardLine.SetActive(isElite);
        }
    }
    /// <summary>
    /// Builds one button per WorldCamera config entry in a centred row. addX is the rim width times
    /// the container's x scale, and the row starts at -addX * count / 2 with each button at posX +
    /// addX / 2. For example, 4 maps with addX 100 give centres at -150, -50, 50 and 150.
    /// </summary>
    private void InitMapButton()
    {
        if (null == Script.m_Button_GoMap)
        {
            return;
        }
        // Added to the template before cloning, so every Instantiate copy carries its own
        // MapButtonInfo whose references point into that copy.
        MapButtonInfo btnInfo = Script.m_Button_GoMap.AddComponent<MapButtonInfo>();
        btnInfo.m_lock = Script.m_GoMapLocked;
        btnInfo.m_mapIcon = Script.m_Background_GoMap;
        btnInfo.m_mapName = Script.m_Label_GoMap;
        btnInfo.m_mapRim = Script.m_Sprite_GoMapFrame;
        Dictionary<int, CData_WorldCamera_Element> cfgList = CData_WorldCamera.GetInstance().GetAll();

        // Cleared first, because Dictionary.Add below would throw on a map ID already present.
        m_loadButton.Clear();
        int count = 0;
        float addX = btnInfo.m_mapRim.width * Script.m_MapButton.transform.localScale.x;
        float posX = -addX * cfgList.Count / 2.0f;

        foreach (KeyValuePair<int, CData_WorldCamera_Element> item in cfgList)
        {
            GameObject btn = GameObject.Instantiate(Script.m_Button_GoMap) as GameObject;
            MapButtonInfo info = btn.GetComponent<MapButtonInfo>();
            info.m_mapId = item.Key;
            info.m_mapName.text = item.Value.m_WorldName;
            btn.transform.parent = Script.m_MapButton.transform;
            btn.transform.localPosition = new Vector3(posX + addX * 0.5f, 0, 0);
            count++;
            posX += addX;
            btn.transform.localScale = Vector3.one * Script.m_Button_GoMap.transform.localScale.x;
            UIEventListener.Get(btn).onClick = ChangeMap;
            m_loadButton.Add(item.Key, info);
        }

        // The template is hidden after cloning so only the generated buttons show.
        Script.m_Button_GoMap.SetActive(false);

        UIEventListener.Get(Script.m_Button_ShowMapList).onClick = ShowLoadButton;
        UIEventListener.Get(Script.m_Button_CloseMapChange).onClick = ClosedMapList;
    }

    private void ClosedMapList(GameObject go)
    {
        FadeMapButton();
    }

    /// <summary>
    /// Offsets the edge widgets by the adaptation deltas. The first call records the original
    /// positions; later calls first filter the pillar and blood effects. When fullscreen is off and
    /// camera-FOV adaptation is on, nothing is moved.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (Script == null)
        {
            return;
        }
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();

        if (bInitScreenAdapt)
        {
            EffUtil.FilterNode(common_guanka_guangzhu);
            Game.ResourceManager.Instance.FilterGameObject(m_bloodEff, "");
        }
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_GameObject_MapListVec3 = Script.m_GameObject_MapList.transform.localPosition;
            m_GameObject_AreaNameVec3 = Script.m_GameObject_AreaName.transform.localPosition;
            m_BackHomeVec3 = Script.m_BackHome.transform.localPosition;
            m_DifficulteSelVec3 = Script.m_DifficulteSel.transform.localPosition;
            m_EctypeMenuPosVec3 = Script.m_EctypeMenuPos.transform.localPosition;
            m_Sprite_TopSliderVec3 = Script.m_Sprite_TopSlider.transform.localPosition;
            m_Sprite_BottomSliderVec3 = Script.m_Sprite_BottomSlider.transform.localPosition;
            m_Button_EventTipVec3 = Script.m_Button_EventTip.transform.localPosition;
            m_Button_BloodFeastVec3 = Script.m_Button_BloodFeast.transform.localPosition;
        }

        //顶部位置上移 10 2
        float posX = m_GameObject_MapListVec3.x - adapt.m_fAdaptDeltaX;
        // The map list moves left by DeltaX and up by DeltaY, while BackHome below moves right by
        // DeltaX. For example, DeltaX 10 and DeltaY 20 shift BackHome by (+10, +20).
        float posY = m_GameObject_MapListVec3.y + adapt.m_fAdaptDeltaY;
        float posZ = m_GameObject_MapListVec3.z;
        Script.m_GameObject_MapList.transform.localPosition = new Vector3(posX, posY, posZ);
        //关卡显示
        posX = m_GameObject_AreaNameVec3.x;
        posY = m_GameObject_AreaNameVec3.y + adapt.m_fAdaptDeltaY;
        posZ = m_GameObject_AreaNameVec3.z;
        Script.m_GameObject_AreaName.transform.localPosition = new Vector3(posX, posY, posZ);
        //返回城镇按钮
        posX = m_BackHomeVec3.x + adapt.m_fAdaptDeltaX;
        posY = m_BackHomeVec3.y + adapt.m_fAdaptDeltaY;
        posZ = m_BackHomeVec3.z;
        Script.m_BackHome.transform.localPosition = new Vector3(posX, posY, posZ);
        //难度选择tab号
        posX = m_DifficulteSelVec3.x + adapt.m_fAdaptDeltaX;
        // The difficulty tab moves down by DeltaY while the other top widgets move up.
        posY = m_DifficulteSelVec3.y - adapt.m_fAdaptDeltaY;
        posZ = m_DifficulteSelVec3.z;
        Script.m_DifficulteSel.transform.localPosition = new Vector3(posX, posY, posZ);

        //底部位置下移 10 2
        posX = m_EctypeMenuPosVec3.x - adapt.m_fAdaptDeltaX;
        // The stage-menu anchor moves left and down; the two sliders keep their x and move only
        // vertically.
        posY = m_EctypeMenuPosVec3.y - adapt.m_fAdaptDeltaY;
        posZ = m_EctypeMenuPosVec3.z;
        Script.m_EctypeMenuPos.transform.localPosition = new Vector3(posX, posY, posZ);
        posX = m_Sprite_TopSliderVec3.x;
        posY = m_Sprite_TopSliderVec3.y + adapt.m_fAdaptDeltaY;
        posZ = m_Sprite_TopSliderVec3.z;
        Script.m_Sprite_TopSlider.transform.localPosition = new Vector3(posX, posY, posZ);
        posX = m_Sprite_BottomSliderVec3.x;
        posY = m_Sprite_BottomSliderVec3.y - adapt.m_fAdaptDeltaY;
        posZ = m_Sprite_BottomSliderVec3.z;
        Script.m_Sprite_BottomSlider.transform.localPosition = new Vector3(posX, posY, posZ);
        posX = m_Button_EventTipVec3.x;
        posY = m_Button_EventTipVec3.y + adapt.m_fAdaptDeltaY;
        posZ = m_Button_EventTipVec3.z;
        Script.m_Button_EventTip.transform.localPosition = new Vector3(posX, posY, posZ);
        posX = m_Button_BloodFeastVec3.x;
        posY = m_Button_BloodFeastVec3.y + adapt.m_fAdaptDeltaY;
        posZ = m_Button_BloodFeastVec3.z;
        Script.m_Button_BloodFeast.transform.localPosition = new Vector3(posX, posY, posZ);
    }

    /// <summary>
    /// Resolves the clicked button to its map ID by scanning m_loadButton; -1 means the object is
    /// not a map button. It then checks, in order: locked map, same map, level below the entry
    /// limit.
    /// </summary>
    private void ChangeMap(GameObject go)
    {
        int mapid = -1;
        foreach (KeyValuePair<int, MapButtonInfo> item in m_loadButton)
        {
            if (item.Value.gameObject == go)
            {
                mapid = item.Key;
            }
        }
        if (mapid == -1)
        {
            return;
        }

        bool bCanPass = true;
        CData_WorldCamera_Element worldCfg = CData_WorldCamera.GetInstance().GetValue_ByID(mapid);
        byte curOpenMapId = 0;
        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
        {
            curOpenMapId = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
        }
        else
        {
            curOpenMapId = UnitySystemConf.SystemData.m_ucNowEliteMapID;
        }

        // A map above the highest unlocked one for the current pass type. The tip names the map
        // just before it, for example unlocked 2 and clicked 4 names map 3.
        if (curOpenMapId < mapid)
        {
            //没解锁要先解锁
            CData_WorldCamera_Element preWorld = CData_WorldCamera.GetInstance().GetValue_ByID(mapid - 1);
            object[] param = { preWorld.m_WorldName };
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10024, param);
            bCanPass = false;
        }
        else if (m_curMapId == mapid)
        {
            //在当前地图
            FadeMapButton();
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10082);
            return;
        }
        else if (worldCfg.m_EnterLimit > UnitySystemConf.SystemData.m_ucLevel)
        {
            //等级不够
            MessageTip.Instance().Creat(Enum_MessageTipType.WorldMapEnterLimit, 0, worldCfg.m_EnterLimit);
            bCanPass = false;
        }

        if (!bCanPass)
        {
            FadeMapButton();
            return;
        }
        // Picks which stage of the target map is shown, then closes this panel and asks the server
        // for the map; the new map is drawn when it loads.
        CData_EctypeCfg_Element curCfg = Mgr.Prop.WorldMap.GetShowPass(mapid, (int)Mgr.Prop.WorldMap.PassType);
        Mgr.Prop.WorldMap.SetMapID(mapid);
        Mgr.Prop.WorldMap.SetPassID(curCfg.m_EctypeID);
        Mgr.Prop.WorldMap.BeEnterMap = MapSource.map;
        DeActive();
        Mgr.RPC.Remote.worldMap(mapid);
        Script.m_MapButton.SetActive(false);
    }

    /// <summary>
    /// Hides the map list only if it is showing.
    /// </summary>
    private void FadeMapButton()
    {
        if (Script.m_MapButton.activeSelf)
        {
            Script.m_MapButton.SetActive(false);
        }
    }

    //窗口重新激活刷新
    public void RefreshShow()
    {
        // Refreshes an already built panel on reactivation; nothing happens when the UI root is
        // missing.
        if (Script)
        {
            //主界面直接进入关卡时，标识当前进入关卡地图界面的来源为Map模式
            BetterMain.m_viewFrom = ViewFrom.map;

            //关闭资源栏界面
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();

            // Setting transform.parent keeps the world transform. Detaching, setting scale one and
            // reattaching therefore leaves the 3D root at world scale 1 under the panel, whatever
            // the UI scale is.
            if (null != Script.m_Three_Root)
            {
                Script.m_Three_Root.transform.parent = null;
                Script.m_Three_Root.transform.localScale = Vector3.one;
                Script.m_Three_Root.transform.parent = FrameObj.transform;
            }
            //重新激活查看物码是否有变化 并且根据物码的状况刷新界面

            ChangePassDifficulty(Mgr.Prop.WorldMap.PassType);
        }
    }

    /// <summary>
    /// Refreshes every map button before showing the list. It assigns the atlas, moves the
    /// selection marker 100 units left of the current map's button, toggles the lock, and uses the
    /// config picture or the locked sprite for all four button states. For example, with map 3
    /// unlocked, maps 1 to 3 show pictures and the rest are locked.
    /// </summary>
    private void ShowLoadButton(GameObject go)
    {
        byte curOpenMapId = 0;
        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
        {
            curOpenMapId = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
        }
        else
        {
            curOpenMapId = UnitySystemConf.SystemData.m_ucNowEliteMapID;
        }

        foreach (KeyValuePair<int, MapButtonInfo> item in m_loadButton)
        {
            UIDyAtlas.Instance.SetAtlas(item.Value.m_mapIcon, Enum_PrefabName.UI_Atlas_Act, "");
            UIDyAtlas.Instance.SetAtlas(item.Value.m_mapRim, Enum_PrefabName.UI_Atlas_Act, "");
            if (m_curMapId == item.Key)
            {
                Vector3 tarV3 = Script.m_MapSel.transform.localPosition;
                tarV3.x = item.Value.transform.localPosition.x - 100;
                Script.m_MapSel.transform.localPosition = tarV3;
            }
            bool bUnlock = item.Key <= curOpenMapId;
            // Toggles only when the lock's state is wrong, so an already correct object is left
            // untouched.
            if (item.Value.m_lock.activeSelf == bUnlock)
            {
                item.Value.m_lock.SetActive(!bUnlock);
            }

            string spr = "bigmap_ChangeMap_Locked";
            if (bUnlock)
            {
                CData_WorldCamera_Element worldCfg = CData_WorldCamera.GetInstance().GetValue_ByID(item.Key);
                spr = worldCfg.m_WorldPic;
            }
            item.Value.m_mapIcon.spriteName = spr;

            UIButton btn = item.Value.GetComponent<UIButton>();
            btn.normalSprite = spr;
            btn.disabledSprite = spr;
            btn.hoverSprite = spr;
            btn.pressedSprite = spr;
        }

        if (!Script.m_MapButton.activeSelf)
        {
            Script.m_MapButton.SetActive(true);
        }
    }
    /// <summary>
    /// 进入关卡镜头动画
    /// </summary>
    private void GotoEctypeAnim()
    {
        // Glides the camera toward m_EctypePassCamPos at 5 units per second. Within 0.02 it opens
        // the elite-achievement frame or the stage frame, depending on EctypePassFrame.m_PassType.
        // It then snaps the camera back by m_animOffset so the zoom leaves no displacement.
        if (!m_goingToEctype)
        {
            return;
        }
        Script.m_Manage_Camera.transform.position = Vector3.MoveTowards(Script.m_Manage_Camera.transform.position, m_EctypePassCamPos, UnityEngine.Time.deltaTime * 5);
        if (Vector3.Distance(Script.m_Manage_Camera.transform.position, m_EctypePassCamPos) <= 0.02f)
        {
            m_goingToEctype = false;
            if (EctypePassFrame.m_PassType == PassTypeEnmu.EliteAchieveEctype)
            {
				OpenSelectMap(FrameID.FRAME_ECTYPEELITEACHIEVE, Mgr.Prop.WorldMap.PassID);
            }
            else
            {
                OpenSelectMap(FrameID.ECTYPEPASS_FRAME);
            }
            Script.m_Manage_Camera.transform.position = m_EctypePassCamPos - m_animOffset;
        }
    }
    private void ReturnFromEctypeAnim()
    {
        // Glides back to m_EctypePassCamPos minus m_animOffset, the pre-zoom position, and clears
        // the flag once within 0.02.
        if (!m_returnFromEctype)
        {
            return;
        }
        Script.m_Manage_Camera.transform.position = Vector3.MoveTowards(Script.m_Manage_Camera.transform.position, m_EctypePassCamPos - m_animOffset, UnityEngine.Time.deltaTime * 5);
        if (Vector3.Distance(Script.m_Manage_Camera.transform.position, m_EctypePassCamPos - m_animOffset) <= 0.02f)
        {
            m_returnFromEctype = false;
        }
    }
    /// <summary>
    /// Called each frame: countdown labels, then the camera glide, then monster taps.
    /// </summary>
    public override void Update()
    {
        RefreshTime();
        CameraMove();
        ClickMonster();
    }

    /// <summary>
    /// Latch set when the countdown reaches zero and a refresh request is sent. It stops
    /// RefreshTime until UpgradeRandomInfo clears it.
    /// </summary>
    private bool m_bSceneRefreshRandMsg = false;
    //剩余时间
    private TimeSpan GetCountDownTime()
    {
        // Converts server seconds since 1970 to local time and finds the first of 8, 12, 16 and 20
        // o'clock later than the current hour. For example, 13:30 counts down to 16:00 (2:30:00).
        // At 21:10 no slot is left, so it targets 08:00 the next day (10:50:00).
        uint severT = CTools.Instance().GetSeverTime();

        DateTime now = (new DateTime(1970, 1, 1)).AddSeconds(severT).ToLocalTime();
        //获取当前时段

        int index = -1;
        int[] value = new int[] { 8, 12, 16, 20 };
        for (int i = 0; i < value.Length; i++)
        {
            if (now.Hour < value[i])
            {
                index = i;
                break;
            }
        }

        bool bNextDay = false;
        if (index == -1)
        {
            bNextDay = true;
            index = 0;
        }

        //剩余时间
        System.DateTime startTime = new System.DateTime(now.Year, now.Month, now.Day, value[index], 0, 0);
        System.TimeSpan ts1;
        if (bNextDay)
        {
            ts1 = new System.TimeSpan(24, 0, 0);
            startTime = startTime.Add(ts1);
        }
        System.TimeSpan ts2 = startTime - now;
        return ts2;

    }

    private float m_runTimer = 0;
    private void RefreshTime()
    {
        // The countdown runs only while at least one of the two event buttons is showing and no
        // refresh is pending.
        if (!Script.m_Button_EventTip.activeSelf && !Script.m_Button_BloodFeast.activeSelf)
        {
            return;
        }
        if (m_bSceneRefreshRandMsg)
        {
            return;
        }

        TimeSpan ts2 = GetCountDownTime();

        //状态变化 状态显示 倒计时1秒刷新一次
        m_runTimer += UnityEngine.Time.deltaTime;
        int interval = 1;
        if (m_runTimer >= interval)
        {
            if (ts2.TotalSeconds <= 0)
            {
                // At zero, the panel asks the server for new random points, shows 00:00:00 and
                // latches until UpgradeRandomInfo rearms it.
                RefreshWorldRandPoint();
                ts2 = new TimeSpan();
                m_bSceneRefreshRandMsg = true;
            }

            string countDown = ts2.ToString();
            Script.m_Label_BloodFeastLimitTime.text = countDown;
            Script.m_Label_EventLimitTime.text = countDown;

            m_runTimer = 0;
        }
    }

    private void RefreshWorldRandPoint()
    {
        // Sends the world random-point request with an empty argument list.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_WORLD_RAND, new object[] { });
    }

    private void ClickMonster()
    {
        // Taps over any NGUI object are ignored, so buttons on top of the map never reach the 3D
        // monsters.
        if (UICamera.hoveredObject != null)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (!Script)
            {
                return;
            }
            Camera ca = Script.m_3D_Camera.camera;
            Ray ray = ca.ScreenPointToRay(Input.mousePosition);
            // The raycast is limited to the "player" layer, so only colliders on that layer can be
            // tapped.
            int layer = 1 << LayerMask.NameToLayer("player");

            if (Physics.Raycast(ray, out hitinfo, Mathf.Infinity, layer))
            {
                Debug.DrawLine(ray.origin, hitinfo.point);
                if (hitinfo.transform != null)
                {
                    MonsterClickEvent(hitinfo.transform.gameObject);
                }
            }
        }
        //刷新list里的时间 可以恢复碰撞
        List<ActionMonster> finish = new List<ActionMonster>();
        foreach (ActionMonster item in m_actionMonster)
        {
            // Entries whose time is already zero or less are skipped and stay in the list.
            if (item.m_keepTime <= 0)
            {
                continue;
            }
            item.m_keepTime -= Time.deltaTime;
            if (item.m_keepTime <= 0)
            {
                item.m_monster.collider.enabled = true;
                finish.Add(item);
            }
        }

        foreach (ActionMonster item in finish)
        {
            m_actionMonster.Remove(item);
        }
    }

    public void initLeader()
    {
        // Loads the main hero prefab only when no leader exists; createPlayer builds it when the
        // load completes.
        if (m_Leader == null)
        {
            Game.ResourceManager.Instance.AddArtPrefab(Data_HeroProperty.MainHeroName, ResMgr.Resource.UFResUseType.Res3D, createPlayer);
        }
    }

    #region 特定节点控制

    private void InitFalg()
    {
        // Splits this map's configs for the current pass type. Entries with more than one position
        // value become flags; single-value entries are treated as monsters.
        List<CData_EctypeWorldCfg_Element> flagCfg = new List<CData_EctypeWorldCfg_Element>();
        List<CData_EctypeWorldCfg_Element> monsterCfg = new List<CData_EctypeWorldCfg_Element>();

        //找到符合的关卡cfg
        Dictionary<int, CData_EctypeWorldCfg_Element> worldCfg = CData_EctypeWorldCfg.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_EctypeWorldCfg_Element> item in worldCfg)
        {
            if (item.Value.m_ChapterID == m_curMapId && item.Value.m_EctypeAbility == (int)m_curPassType)
            {
                if (item.Value.m_EctypePos.Length > 1)
                {
                    flagCfg.Add(item.Value);
                }
                else
                {
                    //坐标单个的怪物
                    monsterCfg.Add(item.Value);
                }
            }
        }

        int passWorldID = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        if (m_curPassType == PassTypeEnmu.Elite)
        {
            passWorldID = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
        }


        // m_curFlagId ends as the last flag before the first one beyond progress. For example,
        // with progress 2004 and flags of index 1, 3 and 5 in chapter 2, 2001 and 2003 pass, 2005
        // breaks, and the flag with index 3 is current. Index 1 never breaks, so a chapter's first
        // flag always counts.
        foreach (CData_EctypeWorldCfg_Element item in flagCfg)
        {
            if (item.m_ChapterID * 1000 + item.m_index > passWorldID && item.m_index != 1)
            {
                break;
            }
            else
            {
                m_curFlagId = item.m_ID;
            }
        }

        CreatFlag(flagCfg, m_curFlagId);

        // Monster models are not loaded while ResCollector is collecting.
        if (!ResCollector.isCollecting())
        {
            InitMonsterModel(monsterCfg);
        }
    }

    private void CreatFlag(List<CData_EctypeWorldCfg_Element> cfgList, int curFlagId)
    {
        // Without the leader, no flags are built; LoadExpression waits for it before this path
        // runs.
        if (null == m_Leader)
        {
            ILog.Warn("leader model load error");
            return;
        }
        int passType = (int)Mgr.Prop.WorldMap.PassType;

        // Pass type 2 uses elite progress, the same value ClickChangePassType compares against for
        // Elite.
        int passWorldID = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        if (passType == 2)
        {
            passWorldID = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
        }

        foreach (CData_EctypeWorldCfg_Element item in cfgList)
        {
            // Uses the same cut-off as InitFalg, so flags appear up to and including the next
            // playable stage.
            if (item.m_ChapterID * 1000 + item.m_index > passWorldID && item.m_index != 1)
            {
                //最后一个已通过关卡的下一个关卡前的关卡才生成模型
                break;
            }

            //创建闪点， 只有当最后关卡的下一个关卡是精英副本的时候 才有可能出现精英副本id==3的情况
            GameObject modelObj = GetMapRes(item.m_EctypeModel);
            // If the model resource is not available yet, the method returns and the remaining
            // flags are not built.
            if (!modelObj) return;
            if (!Script.m_Flag)
            {
                ILog.Error("CreatFlag..662..Script.m_Flag is null!");
            }
            GameObject flagObj = BaseGenerate.CreateObject(modelObj, new Vector3(item.m_EctypePos[0], item.m_EctypePos[1], item.m_EctypePos[2]), Script.m_Flag.transform);
            // Position entries are x, y, z and an optional fourth scale. For example, 1.5
            // multiplies the prefab scale by 1.5 and rescales the attached effects to match.
            if (item.m_EctypePos.Length < 4)
            {
                flagObj.transform.localScale = modelObj.transform.localScale;
            }
            else
            {
                flagObj.transform.localScale = modelObj.transform.localScale * item.m_EctypePos[3];
                EffectScaler.Instance.UpdateScaler(flagObj, item.m_EctypePos[3]);
            }
            MapFlagScript info = flagObj.GetComponent<MapFlagScript>();
            Transform child = null;
            GameObject modelObjPoint = null;
            Transform UiObj = null;
            Animation anim = null; ;
            GameObject UI_MapPoint_All = null;
            UI_MapPoint_AllUI UI_MapPoint_AllUI1 = null;
            // Setup runs only for objects without MapFlagScript. The collider is renamed to the
            // flag ID, a listener is added, and the marker UI is created and registered.
            if (!info)
            {
                info = flagObj.AddComponent<MapFlagScript>();
                child = info.transform.FindChild("Collider");
                if (child)
                {
                    child.gameObject.name = item.m_ID.ToString();
                    info.m_eventListerner = child.gameObject.AddComponent<UIEventListener>();
                    UiObj = flagObj.transform.FindChild("GameObject_ui");
                    anim = flagObj.transform.FindChild("MapPoint").animation;
                    modelObjPoint = flagObj.transform.FindChild("MapPoint").gameObject;
                    if (!m_MapPointDic.ContainsKey(item.m_ID))
                    {
                        m_MapPointDic.Add(item.m_ID, modelObjPoint);
                    }
                    if (UiObj.childCount <= 0)
                    {
                        UI_MapPoint_All = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MapPoint_All, UiObj.gameObject);
                        UI_MapPoint_All.SetActive(true);
                    }
                    UI_MapPoint_AllUI1 = UI_MapPoint_All.GetComponent<global::UI_MapPoint_AllUI>();
                    CData_WorldCamera_Element Ang = CData_WorldCamera.GetInstance().GetValue_ByID(item.m_ChapterID);
                    // The marker UI is tilted by the chapter camera's X angle so it faces the
                    // tilted map camera.
                    UiObj.localRotation = Quaternion.Euler(new Vector3(Ang.m_RX, 0, 0));
                    if (!m_UIInfoDic.ContainsKey(item.m_ID))
                    {
                        m_UIInfoDic.Add(item.m_ID, UI_MapPoint_AllUI1);
                    }
                    // All five marker variants are hidden here; the switch below turns on the one
                    // for this pass type.
                    UI_MapPoint_AllUI1.m_UI_MapPoint_normal.SetActive(false);
                    UI_MapPoint_AllUI1.m_UI_MapPoint_hard.SetActive(false);
                    UI_MapPoint_AllUI1.m_UI_MapPoint_challenge.SetActive(false);
                    UI_MapPoint_AllUI1.m_UI_MapPoint_blood.SetActive(false);
                    UI_MapPoint_AllUI1.m_UI_MapPoint_baoxiang.SetActive(false);
                }
            }
            //每次进入都刷新文字
            int curFlagStar = Mgr.Prop.WorldMap.GetFlagStarCountByFlag(item.m_ID);
            // Three stars per stage. For example, 4 stages give 12 and the label reads like
            // "7/12".
            int flagMaxStar = item.m_EctypeNum * 3;

            string textOut = string.Empty;
            int ectypeLvLimit = 0;
            // Level limit from the first stage config linked to this flag; it stays 0 when none is
            // found, so no lock text is shown.
            foreach (CData_EctypeCfg_Element itemEctypeCfg in CData_EctypeCfg.GetInstance().GetAll().Values)
            {
                if (itemEctypeCfg.m_EctypeWorldCfgID == item.m_ID)
                {
                    ectypeLvLimit = itemEctypeCfg.m_EctypeLvLimit;
                    break;
                }
            }
           

            switch ((PassTypeEnmu)item.m_EctypeAbility)
            {
                case PassTypeEnmu.General:
                    if ((item.m_ActLine != "0") && (m_Leader.m_MapNomalLine != null))
                    {
                        string str_Anim_Name = item.m_ActLine + "_activity";
                        string str_Anim_Name2 = item.m_ActLine + "_keep";
                        m_Leader.m_MapNomalLine.SetActive(true);
                        m_Leader.m_MapNomalLine.transform.FindChild(item.m_ActLine).gameObject.SetActive(true);
                        m_Leader.m_MapNomalLine.transform.FindChild(item.m_ActLine).FindChild(str_Anim_Name).gameObject.SetActive(false);
                        m_Leader.m_MapNomalLine.transform.FindChild(item.m_ActLine).FindChild(str_Anim_Name2).gameObject.SetActive(true);
                    }
                    UI_MapPoint_AllUI1.m_UI_MapPoint_normal.SetActive(true);
                    UI_MapPoint_AllUI1.m_Label_EctypeName_normal.text = item.m_EctypeFlagName;
                    UI_MapPoint_AllUI1.m_Label_StarNum_normal.text = curFlagStar + "/" + flagMaxStar;
                    // The level is written into the "%d" slot of the label's current text. When
                    // the player meets the limit, textOut stays empty and the label is cleared.
                    if (UnitySystemConf.SystemData.m_ucLevel < ectypeLvLimit)
                    {
                        textOut = UI_MapPoint_AllUI1.m_Label_EctypeUnlockLvl_normal.text;
                        textOut = textOut.Replace("%d", ectypeLvLimit.ToString());

                    }
                    UI_MapPoint_AllUI1.m_Label_EctypeUnlockLvl_normal.text = textOut;
                    break;
                case PassTypeEnmu.Elite:
                    if ((item.m_ActLine != "0") && (m_Leader.m_MapHardLine != null))
                    {
                        string str_Anim_Name = item.m_ActLine + "_activity";
                        string str_Anim_Name2 = item.m_ActLine + "_keep";
                        m_Leader.m_MapHardLine.SetActive(true);
                        m_Leader.m_MapHardLine.transform.FindChild(item.m_ActLine).gameObject.SetActive(true);
                        m_Leader.m_MapHardLine.transform.FindChild(item.m_ActLine).FindChild(str_Anim_Name).gameObject.SetActive(false);
                        m_Leader.m_MapHardLine.transform.FindChild(item.m_ActLine).FindChild(str_Anim_Name2).gameObject.SetActive(true);
                    }
                    UI_MapPoint_AllUI1.m_UI_MapPoint_hard.SetActive(true);
                    UI_MapPoint_AllUI1.m_Label_EctypeName_hard.text = item.m_EctypeFlagName;
                    UI_MapPoint_AllUI1.m_Label_StarNum_hard.text = curFlagStar + "/" + flagMaxStar;
                    if (UnitySystemConf.SystemData.m_ucLevel < ectypeLvLimit)
                    {
                        textOut = UI_MapPoint_AllUI1.m_Label_EctypeUnlockLvl_hard.text;
                        textOut = textOut.Replace("%d", ectypeLvLimit.ToString());
                    }
                    UI_MapPoint_AllUI1.m_Label_EctypeUnlockLvl_hard.text = textOut;
                    break;
            }
            //生成物理碰撞的时候 要激活碰撞

            child.collider.enabled = true;

            // A fully starred flag plays idle_1 and shows its point; any other flag plays idle_0.
            if (curFlagStar > 0 && curFlagStar == flagMaxStar)
            {
                anim.clip = anim.GetClip("idle_1");
                anim.Play("idle_1");
                modelObjPoint.SetActive(true);
            }
            else
            {
                anim.clip = anim.GetClip("idle_0");
                anim.Play("idle_0");
            }

            anim.wrapMode = WrapMode.Loop;
            RandomPlayFlag(anim);
            int flagId = item.m_ID;
            PassTypeEnmu ePassType = (PassTypeEnmu)item.m_EctypeAbility;
            // Each handler captures this iteration's flagId, ePassType, ectypeLvLimit and item. It
            // checks input lock, level and patch, then sets grid, pass type and pass ID. It starts
            // the zoom by setting m_goingToEctype with a target of camera plus m_animOffset, and
            // activates the stage frame.
            info.m_eventListerner.onClick = o =>
            {
                if (!m_bTrigger)
                {
                    return;
                }

                if (ectypeLvLimit > UnitySystemConf.SystemData.m_ucLevel)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10018, ectypeLvLimit);
                    return;
                }
                // The patch check applies to elite flags and to any flag ID of 3 or more.
                if (ePassType == PassTypeEnmu.Elite || flagId >= 3)
                {
                    if (MisaVia.LittlePackage.CheckTipLitPatch(true))
                        return;
                }

                //设置当前关卡gird
                //设置当前关卡passid
                Mgr.Prop.WorldMap.SetGridID(flagId);
                if (CTutorialFocus.GetInstance().specialState)
                {
                    CTutorial.OnButtonClickEvent(Script.m_Flag);
                }

                //修改界面
                EctypePassFrame.m_PassType = (PassTypeEnmu)item.m_EctypeAbility;
                Mgr.Prop.WorldMap.PassType = EctypePassFrame.m_PassType;
                CData_EctypeStoryCfg_Element curPass1 = Mgr.Prop.WorldMap.GetShowFlagPassByFlagId(item.m_EctypeAbility, item.m_ChapterID, flagId);
                Mgr.Prop.WorldMap.SetPassID(curPass1.m_EctypeID);
                m_goingToEctype = true;
                m_EctypePassCamPos = Script.m_Manage_Camera.transform.position + m_animOffset;
                Mgr.UI.Active(FrameID.ECTYPEPASS_FRAME);

                // The first-tap unlock view plays at most once per pass type, because each flag is
                // cleared after use.
                bool bToPass = _beFirstClickFlag && item.m_EctypeAbility == 1;
                bool bToElite = _beFirstClickEliteFlag && item.m_EctypeAbility == 2;
                if (bToPass || bToElite)
                {
                    m_Leader.ShowUnlockFlagView();
                    m_Leader.EndUnlockFlagView();
                    if (bToPass)
                    {
                        _beFirstClickFlag = false;
                    }
                    if (bToElite)
                    {
                        _beFirstClickEliteFlag = false;
                    }
                }
            };
            //初始化完之后 生成当前所处flag
            UnityEngine.Object effectRes;
            // Only the current flag gets the pillar effect; if several matched, the field would
            // hold only the last one.
            if (flagId == curFlagId)
            {
                effectRes = Game.ResourceManager.Instance.TryGetResObj(effects[0], null, null, true, true, ResMgr.Resource.UFResUseType.Res2D);
                if (effectRes != null)
                {
                    common_guanka_guangzhu = GameObject.Instantiate(effectRes, flagObj.transform.position, Quaternion.identity) as GameObject;
                    if (null != common_guanka_guangzhu)
                    {
                        common_guanka_guangzhu.transform.parent = flagObj.transform;
                        common_guanka_guangzhu.name = effectRes.name;
                    }
                }
            }
            // The target dictionary follows the global pass type. Dictionary.Add throws on a
            // duplicate ID, so ResetView must clear these before CreatFlag runs again.
            if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
            {
                m_flagDic.Add(flagId, flagObj);
            }
            else
            {
                m_eliteFlagDic.Add(flagId, flagObj);
            }
        }

    }

    //怪物方法 
    private void InitMonsterModel(List<CData_EctypeWorldCfg_Element> monsterList)
    {
        // Rebuilds the task list. For each monster of the current pass type whose unit name is not
        // "0", it records name + ID as a key, then queues an async load with CreatMonster as the
        // callback. For example, unit "Boss" with ID 2015 gives "Boss2015".
        int curType = (int)Mgr.Prop.WorldMap.PassType;
        m_MonsterTask.Clear();
        foreach (CData_EctypeWorldCfg_Element item in monsterList)
        {
            if (item.m_EctypeAbility == curType)
            {
                if (item.m_UnitName != "0")
                {
                    //模型资源
                    m_MonsterTask.Add(item.m_UnitName + item.m_ID);
                    Game.ResourceManager.Instance.AddTaskLoad(item.m_UnitName, CreatMonster);
                }
            }
        }
    }

    /// <summary>
    /// Load callback for one monster resource. It takes the first task whose key contains the
    /// resource name and strips the name to get the config ID, for example "Boss2015" minus "Boss"
    /// gives 2015.
    /// </summary>
    private void CreatMonster(UnityEngine.Object monsterRes)
    {
        if (null == monsterRes)
        {
            return;
        }
        foreach (string item in m_MonsterTask)
        {
            if (item.Contains(monsterRes.name))
            {
                int passid = int.Parse(item.Replace(monsterRes.name, ""));
                CData_EctypeWorldCfg_Element worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(passid);
                if (worldCfg.GetError())
                {
                    ILog.WarnFormat("passId error,{0}", item);
                    continue;
                }
                Vector3 targetPos = new Vector3(worldCfg.m_MonsterPos[0], worldCfg.m_MonsterPos[1], worldCfg.m_MonsterPos[2]);
                Vector3 targetRote = new Vector3(0, worldCfg.m_MonsterFace, 0);
                GameObject monster = null;
                Dictionary<int, GameObject> monsterPool = new Dictionary<int, GameObject>();
                bool passEctype = false;
                // Each ability has its own pool. passEctype is true when the stage code is below
                // the next playable code; ability 3 never counts as passed here.
                if (worldCfg.m_EctypeAbility == 1)
                {
                    monsterPool = m_MonsterPool;
                    passEctype = worldCfg.m_ChapterID * 1000 + worldCfg.m_index < UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
                        
                }
                else if (worldCfg.m_EctypeAbility == 2)
                {
                    monsterPool = m_MonsterPool2;
                    passEctype = worldCfg.m_ChapterID * 1000 + worldCfg.m_index < UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
                }
                else if (worldCfg.m_EctypeAbility == 3)
                {
                    monsterPool = m_MonsterPool3;
                }
                if (monsterPool.ContainsKey(worldCfg.m_ID) && monsterPool[worldCfg.m_ID] != null)
                {
                    monster = monsterPool[worldCfg.m_ID];
                }
                else
                {
                    // A passed stage with no pooled monster is dropped, so passed monsters are
                    // only restyled when they already exist.
                    if (monsterRes == null || passEctype)
                    {
                        m_MonsterTask.Remove(item);
                        return;
                    }
                    monster = GameObject.Instantiate(monsterRes, targetPos, Quaternion.Euler(targetRote)) as GameObject;
                    monster.transform.parent = Script.m_Flag.transform;
                    monsterPool.Add(worldCfg.m_ID, monster);
                }
                // The state arrays are cloned and read by position: [0] shader ID or "0", [1]
                // scale factor, [2] animation name, [3] "0" to play once on the legacy Animation,
                // anything else to use ModelAction.
                string[] animList;
                if (!passEctype)
                {
                    animList = (string[])worldCfg.m_UnpassState.Clone();
                }
                else
                {
                    animList = (string[])worldCfg.m_PassState.Clone();
                }

                if (animList[0] != "0")
                {
                    //change shader
                    BetterCreater.resetShaderByCfg(monster, int.Parse(animList[0]));
                }
                // The scale is parsed with InvariantCulture, so "1.5" reads the same on any device
                // locale.
                monster.transform.localScale = ((GameObject)monsterRes).transform.localScale * float.Parse(animList[1], System.Globalization.CultureInfo.InvariantCulture);
                if (animList[3] != "0")
                {
                    StaticMethod.ModelAction(monster, animList[2]);
                }
                else
                {
                    AnimationClip clip = monster.animation.GetClip(animList[2]);
                    if (!clip)
                    {
                        return;
                    }
                    monster.animation.clip = clip;
                    monster.animation.Play(animList[2], PlayMode.StopAll);
                    monster.animation.wrapMode = WrapMode.Once;
                }


                // The task is removed and the loop breaks at once, so the foreach never continues
                // on the changed list. One load serves one task.
                m_MonsterTask.Remove(item);
                break;
            }
        }
    }

    //点击怪物
    private void MonsterClickEvent(GameObject go)
    {

        // Finds the tapped object's config ID in the three pools in turn; 0 means it belongs to
        // none and the tap is ignored.
        int monsterId = 0;
        foreach (KeyValuePair<int, GameObject> item in m_MonsterPool)
        {
            if (item.Value == go)
            {
                monsterId = item.Key;
                break;
            }
        }
        if (monsterId == 0)
        {
            foreach (KeyValuePair<int, GameObject> item in m_MonsterPool2)
            {
                if (item.Value == go)
                {
                    monsterId = item.Key;
                    break;
                }
            }
        }
        if (monsterId == 0)
        {
            foreach (KeyValuePair<int, GameObject> item in m_MonsterPool3)
            {
                if (item.Value == go)
                {
                    monsterId = item.Key;
                    break;
                }
            }
        }

        if (monsterId == 0)
        {
            return;
        }
        CData_EctypeWorldCfg_Element worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(monsterId);

        bool clickTalk = false;
        // Uses <=, so the monster of the next playable stage also uses m_PassState here, while
        // CreatMonster uses <.
        if (worldCfg.m_EctypeAbility == 1)
        {
            clickTalk = worldCfg.m_ChapterID * 1000 + worldCfg.m_index <= UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        }
        else if (worldCfg.m_EctypeAbility == 2)
        {
            clickTalk = worldCfg.m_ChapterID * 1000 + worldCfg.m_index <= UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
        }

        string[] animInfo = null;
        if (!clickTalk)
        {
            animInfo = worldCfg.m_UnpassState;
        }
        else
        {
            animInfo = worldCfg.m_PassState;
        }

        // keepTime becomes the longest of the click animation, the voice clip and the 2-second
        // talk bubble. The collider stays off for that time.
        float keepTime = 0;
        Animation ani;
        string animName;
        // [4] is the click animation or "null". It plays once, then the idle [2] is queued,
        // looping unless [3] is "0".
        if (animInfo[4] != "null")
        {
            ani = go.animation;
            animName = animInfo[4];
            AnimationState animState = ani[animName];
            if (!animState)
            {
                return;
            }
            animState.wrapMode = WrapMode.Once;
            if (keepTime < animState.length)
            {
                keepTime = animState.length;
            }
            ani.Stop();
            ani.Play(animName);

            string animName2 = animInfo[2];
            AnimationState animState2 = ani[animName2];
            if (animInfo[3] == "0")
            {
                animState2.wrapMode = WrapMode.Once;
            }
            else 
            {
                animState2.wrapMode = WrapMode.Loop;
            }
            ani.PlayQueued(animName2);
        }
        // [5] is a voice resource or "null"; the clip length can extend keepTime.
        if (animInfo[5] != "null")
        {
            GameObject sound = MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(animInfo[5]), false, 1);
            AudioClip clip = sound.audio.clip;
            if (clip && keepTime < clip.length)
            {
                keepTime = clip.length;
            }
        }
        // [6] is a talk ID or "0". The bubble is placed at the head box, matched to the camera
        // rotation, scaled to 0.01 and destroyed after 2 seconds.
        if (animInfo[6] != "0")
        {
            Vector3 namepos = go.GetComponent<ObjectOption>().headbox.position;
            StoryLineTalk st = new StoryLineTalk(int.Parse(animInfo[6]), namepos.x, namepos.y, namepos.z, 24, 2, Vector3.zero);
            GameObject tf = st.m_goStoryLineTalk;
            tf.transform.rotation = Script.m_Manage_Camera.transform.rotation;
            tf.transform.localScale = Vector3.one * 0.01f;
            float kt = 2;
            UnityEngine.Object.Destroy(tf, kt);
            if (keepTime < kt)
            {
                keepTime = kt;
            }
        }
        // The collider goes off immediately; ClickMonster turns it back on after keepTime, so
        // repeated taps cannot restart the animation.
        go.collider.enabled = false;
        //如果播放者怪物动画    禁止碰撞
        ActionMonster am = new ActionMonster();
        am.m_monster = go;
        am.m_keepTime = keepTime;
        m_actionMonster.Add(am);
    }

    /// <summary>
    /// Guide IDs above 100 are looked up among elite flags, others among normal flags. For example,
    /// "105" searches elite and "7" searches normal. Anything not found falls back to the base
    /// lookup, and a non-numeric ID makes int.Parse throw.
    /// </summary>
    public override GameObject GetGuideObj(string id, string name)
    {
        if (int.Parse(id) > 100)
        {
            foreach (KeyValuePair<int, GameObject> item in m_eliteFlagDic)
            {
                if (item.Key == int.Parse(id))
                {
                    return item.Value;
                }
            }
        }
        else
        {
            foreach (KeyValuePair<int, GameObject> item in m_flagDic)
            {
                if (item.Key == int.Parse(id))
                {
                    return item.Value;
                }
            }
        }
        return base.GetGuideObj(id, name);
    }
    #endregion
    
    #region 血宴和宝箱控制
    /// <summary>
    /// Builds a blood-feast (Castle) or chest node at world config posID under the flag container,
    /// or returns null on a config error. It uses the same marker UI as flags but fetches the
    /// existing listener instead of adding one.
    /// </summary>
    private GameObject CreateRandomNode(int posID, int passID, GameObject nodePrefab, EctypeType type, int castleID = -1)
    {
        //生成pos对应的显示闪点
        CData_EctypeWorldCfg_Element worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(posID);
        if (worldCfg.GetError())
        {
            return null;
        }
        Vector3 targetPos = new Vector3(worldCfg.m_EctypePos[0], worldCfg.m_EctypePos[1], worldCfg.m_EctypePos[2]);
        GameObject objInfo = BaseGenerate.CreateObject(nodePrefab, targetPos, Script.m_Flag.transform);
        objInfo.transform.localScale = nodePrefab.transform.localScale;

        MapFlagScript info = objInfo.GetComponent<MapFlagScript>();
        Transform UiObj = null;
        GameObject UI_MapPoint_All = null;
        UI_MapPoint_AllUI UI_MapPoint_Ctrl = null;
        if (!info)
        {
            info = objInfo.AddComponent<MapFlagScript>();
            Transform child = info.transform.FindChild("Collider");
            if (child)
            {
                info.m_eventListerner = child.GetComponent<UIEventListener>();
            }
        }
        UiObj = objInfo.transform.FindChild("GameObject_ui");
        if (UiObj.childCount <= 0)
        {
            UI_MapPoint_All = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MapPoint_All, UiObj.gameObject);
            UI_MapPoint_All.SetActive(true);
        }
        UI_MapPoint_Ctrl = UI_MapPoint_All.GetComponent<global::UI_MapPoint_AllUI>();
        CData_WorldCamera_Element Ang = CData_WorldCamera.GetInstance().GetValue_ByID(worldCfg.m_ChapterID);
        UiObj.localRotation = Quaternion.Euler(new Vector3(Ang.m_RX, 0, 0));
        // Each variant is switched off only if it is active, leaving a clean state for the one
        // shown below.
        if (UI_MapPoint_Ctrl.m_UI_MapPoint_normal.activeSelf)
        {
            UI_MapPoint_Ctrl.m_UI_MapPoint_normal.SetActive(false);
        }
        if (UI_MapPoint_Ctrl.m_UI_MapPoint_hard.activeSelf)
        {
            UI_MapPoint_Ctrl.m_UI_MapPoint_hard.SetActive(false);
        }
        if (UI_MapPoint_Ctrl.m_UI_MapPoint_challenge.activeSelf)
        {
            UI_MapPoint_Ctrl.m_UI_MapPoint_challenge.SetActive(false);
        }
        if (UI_MapPoint_Ctrl.m_UI_MapPoint_blood.activeSelf)
        {
            UI_MapPoint_Ctrl.m_UI_MapPoint_blood.SetActive(false);
        }
        if (UI_MapPoint_Ctrl.m_UI_MapPoint_baoxiang.activeSelf)
        {
            UI_MapPoint_Ctrl.m_UI_MapPoint_baoxiang.SetActive(false);
        }
        if (type == EctypeType.Castle)
        {
            UI_MapPoint_Ctrl.m_UI_MapPoint_blood.SetActive(true);
            CData_EctypeWorldCfg_Element worldCfg1 = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(posID);
            CData_EctypeCfg_Element ectypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passID);
            UI_MapPoint_Ctrl.m_Label_EctypeName_blood.text = ectypeCfg.m_EctypName;
            // Tapping the blood feast selects its grid and the pass passID, then opens the general
            // stage-info frame.
            info.m_eventListerner.onClick = o =>
            {
                if (!m_bTrigger)
                {
                    return;
                }
                Mgr.Prop.WorldMap.SetGridID(worldCfg1.m_ID);
                if (type == EctypeType.Castle)
                {
                    Mgr.Prop.WorldMap.SetPassID(passID);
                    Mgr.UI.Active(FrameID.ECTYPEINFOGENERAL_FRAME);
                }
            };
        }
        else if (type == EctypeType.Chests)
        {
            UI_MapPoint_Ctrl.m_UI_MapPoint_baoxiang.SetActive(true);
            // Tapping a chest records its m_ramDic key in chestMarkID, then asks the server to
            // open the drop for passID; BoxAward handles the reply.
            info.m_eventListerner.onClick = o =>
            {
                if (!m_bTrigger)
                {
                    return;
                }

                foreach (KeyValuePair<int, GameObject> item in m_ramDic)
                {
                    if (item.Value == objInfo)
                    {
                        chestMarkID = item.Key;
                    }
                }
                Mgr.RPC.Remote.openDropItem(passID);

            };
        }


        return objInfo;
    }

    private GameObject GetMapRes(string name)
    {
        // The as cast yields null when the resource is not loaded or is not a GameObject, and
        // callers check for that.
        return Game.ResourceManager.Instance.TryGetResObj(name, null, null, true, true, ResMgr.Resource.UFResUseType.Res2D) as GameObject;
    }

    public void MapSpecialNode()
    {
        //隐藏特殊节点按钮
        if (Script.m_Button_EventTip.activeSelf)
        {
            // The buttons are hidden and their effects destroyed first, so every call rebuilds
            // them from the stored data.
            Script.m_Button_EventTip.SetActive(false);
        }
        if (Script.m_Button_BloodFeast.activeSelf)
        {
            Script.m_Button_BloodFeast.SetActive(false);
        }

        UnityEngine.Object.Destroy(m_bloodEff);
        m_bloodEff = null;
        UnityEngine.Object.Destroy(m_bloodEff2);
        m_bloodEff2 = null;

        // Random nodes exist only on the General map.
        if (Mgr.Prop.WorldMap.PassType != PassTypeEnmu.General)
        {
            return;
        }

        //有关等级的设置
        if (UnitySystemConf.SystemData.m_ucLevel >= 20)
        {
            //处理血宴
            int[] bloodInfo = GetRandPos(JsonHashIDs.BloodPartyPos);
            // Blood data is one triple: [0] pass ID (0 means none), [1] world position ID, [2] map
            // ID. The button shows whenever a feast exists; the node is built only when it is on
            // the current map.
            if (bloodInfo != null)
            {
                if (bloodInfo[0] != 0)
                {
                    if (!Script.m_Button_BloodFeast.activeSelf)
                    {
                        Script.m_Button_BloodFeast.SetActive(true);
                        UIEventListener.Get(Script.m_Button_BloodFeast).onClick = GotoBloodPos;
                        //创建特效
				        Game.ResourceManager.Instance.AddTaskLoad(m_bloodEffectName, CreateBloodEffect);
                    }
                    if(bloodInfo[2] == m_curMapId)
                    {

                        GameObject nodePrefab = GetMapRes(nodes[0]);
                        if (null == nodePrefab)
                        {
                            return;
                        }
                        //生成血宴闪点
                        GameObject node = CreateRandomNode(bloodInfo[1], bloodInfo[0], nodePrefab, EctypeType.Castle);
                        

                        // Keyed by pass ID; an existing node for the same key is destroyed and
                        // replaced.
                        if (!m_ramDic.ContainsKey(bloodInfo[0]))
                        {
                            m_ramDic.Add(bloodInfo[0], node);
                        }
                        else
                        {
                            if (m_ramDic[bloodInfo[0]] != null)
                            {
                                UnityEngine.Object.Destroy(m_ramDic[bloodInfo[0]]);
                            }
                            m_ramDic[bloodInfo[0]] = node;
                        }
                    }
                }
            }
        }

        if (UnitySystemConf.SystemData.m_ucLevel >= 10)
        {
            //处理隐藏宝箱
            int[] posInfo = GetRandPos(JsonHashIDs.WorldBoxPos);
            //随机生成宝箱
            if (posInfo != null)
            {
                // Chest data holds two triples of the same layout, one per slot. For example, slot
                // 1 reads indexes 3, 4 and 5. Chests are keyed by slot index in m_ramDic.
                for (int i = 0; i < 2; i++)
                {
                    int number = posInfo[i * 3];
                    if (number == 0)
                    {
                        continue;
                    }
                    else
                    {
                        if (!Script.m_Button_EventTip.activeSelf)
                        {
                            Script.m_Button_EventTip.SetActive(true);
                            UIEventListener.Get(Script.m_Button_EventTip).onClick = GotoBoxPos;
                            //创建特效
                            Game.ResourceManager.Instance.AddTaskLoad(m_bloodEffectName, CreateBloodEffect2);
                        }
                        if(posInfo [i * 3 + 2] == m_curMapId)
                        {
                            GameObject nodePrefab = GetMapRes(nodes[1]);
                            if (null == nodePrefab)
                            {
                                return;
                            }
                            //生成宝箱闪点
                            GameObject node = CreateRandomNode(posInfo[i * 3 + 1], number, nodePrefab, EctypeType.Chests);
                            // 烂特效闪光
                            Transform child = node.transform.FindChild("map_baoxiang_02");
                            // The chest's child effect is filtered by EffUtil.FilterNode before
                            // the node is stored.
                            if (child != null)
                            {
                                EffUtil.FilterNode(child.gameObject);
                            }
                            if (!m_ramDic.ContainsKey(i))
                            {
                                m_ramDic.Add(i, node);
                            }
                            else
                            {
                                if (m_ramDic[i] != null)
                                {
                                    UnityEngine.Object.Destroy(m_ramDic[i]);
                                }
                                m_ramDic[i] = node;
                            }
                        }

                    }
                }
            }
        }
    }

    public int[] GetRandPos(string StrJsonHashIDs)
    {
        int[] posInfo=null;
        string unchangInfo = string.Empty;
        // The PlayerPrefs key is the given prefix with the user ID appended, so each account keeps
        // its own data.
        unchangInfo = PlayerPrefs.GetString(StrJsonHashIDs + UnitySystemConf.SystemData.uID);
        // Returns null when nothing is stored; otherwise the '/'-separated string is turned into
        // an int array.
        if (!string.IsNullOrEmpty(unchangInfo))
        {
            posInfo = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(unchangInfo, '/'));
        }
        return posInfo;
    }

    public void RemoveBloodParty()
    {
        //取得保存的原先记录血宴的缓存字符串 并进行重新数组的转化
        int[] bloodData =GetRandPos(JsonHashIDs.BloodPartyPos);
        //将服务器返回的清零， 进行保存
        bloodData[0] = 0;
        string changeData = bloodData [0] + "/" + bloodData [1] + "/" + bloodData [2] + "/";
        string buildStr = JsonHashIDs.BloodPartyPos;
        buildStr = buildStr + UnitySystemConf.SystemData.uID;
        PlayerPrefs.SetString(buildStr,  changeData);
    }

    private void RemoveBoxData(int index)
    {
        int[] bloodData = GetRandPos(JsonHashIDs.WorldBoxPos);
        // Zeros the slot's first value and rewrites all triples. For example, slot 1 of
        // "5/10/2/7/11/3/" becomes "5/10/2/0/11/3/".
        bloodData[index * 3] = 0;
        string changeData = string.Empty;
        for (int i = 0; i < bloodData.Length; i += 3)
        {
            changeData = changeData + bloodData[i] + "/" + bloodData[i + 1] + "/" + bloodData[i + 2] + "/";
        }
        string buildStr = JsonHashIDs.WorldBoxPos;
        buildStr = buildStr + UnitySystemConf.SystemData.uID;
        PlayerPrefs.SetString(buildStr, changeData);
    }


    public void GotoBloodPos(GameObject go)
    {
        Vector3 targetPos = Vector3.zero;
        int[] posInfo = GetRandPos(JsonHashIDs.BloodPartyPos);
        if (posInfo == null || posInfo[0] == 0)
        {
            return;
        }
        //进行移动
        if (posInfo[2] != m_curMapId || Application.loadedLevelName != "worldmap_" + posInfo[2])
        {
            //进入血宴之前处理选择的世界地图
            Mgr.Prop.WorldMap.PassType = PassTypeEnmu.General;
            m_playMarkAnim = false;
            bFindBlood = true;
            Mgr.Prop.WorldMap.SetMapID(posInfo[2]);
            Mgr.Prop.WorldMap.BeEnterMap = MapSource.mainCity;
            if (Mgr.Prop.WorldMap.m_worldMapData.ContainsKey(posInfo[2]))
            {
                UISceneLoading.Instance.StartLoadScene("worldmap_" + posInfo[2]);
            }
            else
            {
                Mgr.RPC.Remote.worldMap(posInfo[2]);
            }
        }
        else
        {
            //摄像机移动并播放镜头动画
            if (m_curPassType != PassTypeEnmu.General)
            {
                ClickChangePassType(PassTypeEnmu.General);
                bFindBlood = true;
                return;
            }
            CData_EctypeWorldCfg_Element worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(posInfo[1]);
            if (worldCfg.GetError())
            {
                return;
            }
            targetPos = new Vector3(worldCfg.m_EctypePos[0], worldCfg.m_EctypePos[1], worldCfg.m_EctypePos[2]);
            // 保证预设的关卡位置不变
            Vector3 currentPos = Script.m_Manage_Camera.transform.position;
            this.m_originCamPos = this.GetTargetPos(targetPos);
            Script.m_Manage_Camera.transform.position = currentPos;
            cameraSpeed = 50;
            m_cameraMove = true;
            bFindBlood = false;
        }
    }
    private void RefreshBoxUI()
    {
        // Hides the event-tip button, then shows it again if either chest slot still has a
        // non-zero entry.
        if (UnitySystemConf.SystemData.m_ucLevel >= 10)
        {
            if (Script.m_Button_EventTip.activeSelf)
            {
                Script.m_Button_EventTip.SetActive(false);
            }
            int[] posInfo = GetRandPos(JsonHashIDs.WorldBoxPos);
            if (posInfo != null)
            {
                for (int i = 0; i < 2; i++)
                {
                    int number = posInfo[i * 3];
                    if (number == 0)
                    {
                        continue;
                    }
                    else
                    {
                        Script.m_Button_EventTip.SetActive(true);
                        
                        return;
                    }
                }
            }
        }
    }

    public void GotoBoxPos(GameObject go)
    {
        Vector3 targetPos = Vector3.zero;
        //找到非0的第一项 实现控制
        int[] posInfo = GetRandPos(JsonHashIDs.WorldBoxPos);
        if (posInfo == null)
        {
            return;
        }
        // Walks the triples and acts on the first active chest. Loading the scene returns; a
        // server request lets the loop go on.
        for (int i = 0; i < posInfo.Length; i += 3)
        {
            int number = posInfo[i];
            if (number == 0)
            {
                continue;
            }

            if (posInfo[i + 2] != m_curMapId || Application.loadedLevelName != "worldmap_" + posInfo[i + 2])
            {
                //进入宝箱之前处理选择的世界地图
                Mgr.Prop.WorldMap.PassType = PassTypeEnmu.General;
                m_playMarkAnim = false;
                bFindBox = true;
                Mgr.Prop.WorldMap.BeEnterMap = MapSource.mainCity;
                Mgr.Prop.WorldMap.SetMapID(posInfo[i + 2]);
                if (Mgr.Prop.WorldMap.m_worldMapData.ContainsKey(posInfo[i + 2]))
                {
                    UISceneLoading.Instance.StartLoadScene("worldmap_" + posInfo[i + 2]);
                    return;
                }
                else
                {
                    Mgr.RPC.Remote.worldMap(posInfo[i + 2]);
                }
            }
            else
            {
                // Elite is switched to General with the request kept pending, as in GotoBloodPos.
                if (m_curPassType != PassTypeEnmu.General)
                {
                    ClickChangePassType(PassTypeEnmu.General);
                    bFindBox = true;
                    continue;
                }
                //摄像机移动并播放镜头动画
                CData_EctypeWorldCfg_Element worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(posInfo[i + 1]);
                if (worldCfg.GetError())
                {
                    return;
                }
                targetPos = new Vector3(worldCfg.m_EctypePos[0], worldCfg.m_EctypePos[1], worldCfg.m_EctypePos[2]);
                // 保证预设的关卡位置不变
                Vector3 currentPos = Script.m_Manage_Camera.transform.position;
                this.m_originCamPos = this.GetTargetPos(targetPos);
                Script.m_Manage_Camera.transform.position = currentPos;
                cameraSpeed = 50;
                m_cameraMove = true;
                bFindBox = false;
            }
        }
    }

    public void BoxAward(OpenDropItemWrap dropItem)
    {
        // An empty drop leaves the chest node and its stored data untouched.
        if (dropItem.m_vecItem.Length == 0)//没有东西？
        {
            return;
        }

        TaskFrame task = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (task != null)
        {
            // Reports one unit of progress for task kind 13 to the task frame when it exists.
            task.RefreshTask(new int[] { 13 }, new int[] { 1}, true);
        }
         
        if (m_ramDic.ContainsKey(chestMarkID))
        {
            //开启砍箱的协程 会出现GameObject null异常
            Mgr.Instance.StartCoroutine(OpenBox(dropItem, m_ramDic[chestMarkID].transform.position));
            UnityEngine.Object.Destroy(m_ramDic[chestMarkID]);
            m_ramDic.Remove(chestMarkID);
            RemoveBoxData(chestMarkID);
            RefreshBoxUI();
        }
    }

    private IEnumerator OpenBox(OpenDropItemWrap dropItem, Vector3 pos)
    {
        // Waiting zero seconds still yields to a later frame before the reward frame is filled and
        // opened.
        yield return new WaitForSeconds(0);
        ChestInfoFrame chest = Mgr.UI.GetPanel<ChestInfoFrame>(FrameID.CHESTSREWARD_FRAME);
        chest.SetItemData(dropItem);
		MusicPlayer.StartPlayMusic("victorypeng",false);
		Mgr.UI.Active(FrameID.CHESTSREWARD_FRAME);
    }
    #endregion

    /// <summary>
    /// Destroys every random node, rebuilds them from the stored data and rearms the countdown
    /// latch.
    /// </summary>
    public void UpgradeRandomInfo()
    {
        //清空之前的字典 重新生成
        foreach (GameObject item in m_ramDic.Values)
        {
            UnityEngine.Object.Destroy(item);
        }
        m_ramDic.Clear();
        MapSpecialNode();
        m_bSceneRefreshRandMsg = false;
    }

    /// <summary>
    /// Returns list[mark] when that many numbers exist. Otherwise it appends one: a random int in
    /// [min, max) for an empty list, else the previous value + 1, wrapping to min once it passes
    /// max. For example, min 1, max 5, [4] gives 5, then 1.
    /// </summary>
    private int GetNumber(int min, int max, List<int> list, int mark)
    {
        if (list.Count > mark)
        {
            return list[mark];
        }

        if (list.Count == 0)
        {
            list.Add(UnityEngine.Random.Range(min, max));
        }
        else
        {
            int nextNumber = list[list.Count - 1] + 1;
            if (nextNumber > max)
            {
                nextNumber = min;
            }
            list.Add(nextNumber);
        }
        return list[list.Count - 1];
    }

    //进入地图后处理摄像机角度
    public Vector3 InitCameraPos()
    {
        // Follows pass, then story, then world config to the current grid ID. If the map is beyond
        // the unlocked one, it uses 0, which falls through to the last flag in enumeration order.
        // It returns the camera target for that flag, or the current camera position when there
        // are no flags.
        Transform child = null;
        Vector3 posCamera = Script.m_Manage_Camera.transform.position;
        int passId = 0;
        CData_EctypeCfg_Element curPass = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.m_passID);
        CData_EctypeStoryCfg_Element curPass1 = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(curPass.m_EctypeID);
        CData_EctypeWorldCfg_Element ectCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(curPass1.m_EctypeGID);
        if (!ectCfg.GetError())
        {
            passId = ectCfg.m_ID;
        }

        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
        {
            if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID < m_curMapId)
            {
                passId = 0;
            }
            if (m_flagDic.ContainsKey(passId))
            {
                child = m_flagDic[passId].transform;
            }
            else
            {
                //暂时修改 第一关
                foreach (GameObject item in m_flagDic.Values)
                {
                    child = item.transform;
                }
            }
        }
        else if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
        {
            if (UnitySystemConf.SystemData.m_ucNowEliteMapID < m_curMapId)
            {
                passId = 0;
            }
            if (m_eliteFlagDic.ContainsKey(passId))
            {
                child = m_eliteFlagDic[passId].transform;
            }
            else
            {
                //暂时修改 第一关
                foreach (GameObject item in m_eliteFlagDic.Values)
                {
                    child = item.transform;
                }
            }
        }


        if (null != child)
        {
            posCamera = GetTargetPos(child.position);
        }

        return posCamera;
    }
    private Vector3 GetTargetPos(Vector3 pos)
    {
        // Applies the map's camera config to the swipe controller: bounds, height and tilt. It
        // then moves z back by height / tan(tilt) so the tilted camera looks at pos. For example,
        // height 20 and tilt 45 give tan 1 and z - 20, before clamping to the bounds.
        SwipeGestures swip = Script.m_Manage_Camera.GetComponent<SwipeGestures>();
        CData_WorldCamera_Element worldCfg = CData_WorldCamera.GetInstance().GetValue_ByID(m_curMapId);
        // A map without camera config yields Vector3.zero and leaves the swipe settings unchanged.
        if (worldCfg.GetError())
        {
            ILog.WarnFormat("WorldCamera.csv cannot find {0} MapId", m_curMapId);
            return Vector3.zero;
        }
        swip.m_Bound.mBottom = worldCfg.m_Mbottom;
        swip.m_Bound.mLeft = worldCfg.m_MLeft;
        swip.m_Bound.mRight = worldCfg.m_MRight;
        swip.m_Bound.mTop = worldCfg.m_MTop;
        swip.transform.localPosition = new Vector3(0, worldCfg.m_PY, 0);
        swip.transform.localRotation = Quaternion.Euler(worldCfg.m_RX, 0, 0);
        float length = Mathf.Abs(worldCfg.m_PY);
        float tanRX = Mathf.Tan(Mathf.Deg2Rad * worldCfg.m_RX);
        float deltazPos = length / tanRX;
        //重新设置相应坐标
        float x = Mathf.Clamp(pos.x, swip.m_Bound.mLeft, swip.m_Bound.mRight);
        float z = Mathf.Clamp(pos.z - deltazPos, swip.m_Bound.mBottom, swip.m_Bound.mTop);
        Vector3 target = new Vector3(x, worldCfg.m_PY, z);
        swip.resetFloor(worldCfg.m_PY);
        return target;
    }

    public override void DeActive()
    {
        // The shared atlas is released only when the panel was active, before the base
        // deactivation and the teardown.
        if (actived)
        {
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Act);
        }

        base.DeActive();
        ResetView();

		Mgr.UI.DeActive(FrameID.FRAME_ACHIEVEMENTLVUP);
    }

    public void OnSetTrigger(bool state)
    {
        m_bTrigger = state;
    }

    public void OnSetReturnAnim()
    {
        m_returnFromEctype = true;
    }
    /// <summary>
    /// The flag container is replaced by a fresh empty "Flag" object with the same parent.
    /// Destroying the old one removes every flag and monster under it, and new objects go into the
    /// new container at once, even though Destroy only completes at frame end.
    /// </summary>
    public override void ResetView()
    {
        if (null != Script.m_Flag)
        {
            GameObject newFlag = new GameObject("Flag");
            newFlag.transform.parent = Script.m_Flag.transform.parent;
            newFlag.transform.localScale = Vector3.one;
            newFlag.transform.localPosition = Vector3.zero;
            UnityEngine.Object.Destroy(Script.m_Flag);

            Script.m_Flag = newFlag;
            //在此清空其他闪点
            //清空字典 字典池 隐藏血宴 隐藏宝箱
        }

        foreach (GameObject node in m_flagDic.Values)
        {
            UnityEngine.Object.Destroy(node);
        }
        foreach (GameObject node in m_eliteFlagDic.Values)
        {
            UnityEngine.Object.Destroy(node);
        }
        foreach (GameObject node in m_ramDic.Values)
        {
            UnityEngine.Object.Destroy(node);
        }
        foreach (GameObject node in m_castleDic.Values)
        {
            UnityEngine.Object.Destroy(node);
        }
        foreach (GameObject node in m_effectObj.Values)
        {
            UnityEngine.Object.Destroy(node);
        }
        foreach (GameObject node in m_eliteAchieveFlagDic.Values)
        {
            UnityEngine.Object.Destroy(node);
        }


        // Clearing all dictionaries is required before the next CreatFlag, CreatMonster or
        // MapSpecialNode, because those use Add on IDs that may repeat.
        m_flagDic.Clear();
        m_eliteFlagDic.Clear();
        m_ramDic.Clear();
        m_castleDic.Clear();
        m_effectObj.Clear();
        m_eliteAchieveFlagDic.Clear();
        m_MapPointDic.Clear();
        m_UIInfoDic.Clear();
        foreach (KeyValuePair<int, GameObject> item in m_MonsterPool)
        {
            UnityEngine.Object.Destroy(item.Value);
        }
        m_MonsterPool.Clear();
        foreach (KeyValuePair<int, GameObject> item in m_MonsterPool2)
        {
            UnityEngine.Object.Destroy(item.Value);
        }
        m_MonsterPool2.Clear();
        foreach (KeyValuePair<int, GameObject> item in m_MonsterPool3)
        {
            UnityEngine.Object.Destroy(item.Value);
        }
        m_MonsterPool3.Clear();
        foreach (ActionMonster item in m_actionMonster)
        {
            UnityEngine.Object.Destroy(item.m_monster);
        }
        m_actionMonster.Clear();
        UnityEngine.Object.Destroy(m_boxEffect);
        m_boxEffect = null;
        // Resetting m_bFirst makes the next ChangePassDifficulty redraw even with an unchanged
        // pass type.
        m_bFirst = true;

        bHaveStarWard = false;

        UnityEngine.Object.Destroy(m_bloodEff);
        m_bloodEff = null;

        UnityEngine.Object.Destroy(m_bloodEff2);
        m_bloodEff2 = null;

        //此处特殊处理
        if (null != m_Leader)
        {
            if (null != m_Leader.m_MapNomalLine)
            {
                m_Leader.m_MapNomalLine.SetActive(true);
            }
            if (null != m_Leader.m_MapHardLine)
            {
                m_Leader.m_MapHardLine.SetActive(true);
            }
            if (null != m_Leader.m_pathNormal)
            {
                m_Leader.m_pathNormal.SetActive(true);
            }
            if (null != m_Leader.m_pathSpec)
            {
                m_Leader.m_pathSpec.SetActive(true);
            }
            UnityEngine.Object.Destroy(m_Leader.gameObject);
        }
        m_Leader = null;
        base.ResetView();
    }

    private void ChangePassDifficulty(PassTypeEnmu type)
    {
        //判断是否切换了普通和精英关卡 如果没有不进行刷新
        if (!m_bFirst && type == Mgr.Prop.WorldMap.PassType)
        {
            return;
        }

        //点击关闭
        OnSetTrigger(false);
        string attrString = string.Empty;
        Mgr.Prop.WorldMap.PassType = type;
        m_curMapId = Mgr.Prop.WorldMap.MapID;
        m_curPassType = type;
        bool bNomal = false;
        if (type == PassTypeEnmu.Elite)
        {
            attrString = "starrewardlevel2";
            bNomal = true;
        }
        else if (type == PassTypeEnmu.General)
        {
            attrString = "starrewardlevel1";
        }

        // The area label is the map name followed by the attribute name's suffix, level2 for Elite
        // and level1 for General; a missing config returns early.
        CData_AttributeName_Element attrCfg = DataHelper.GetValue_ByIndex_AttributeName(attrString);
        if (attrCfg.GetError())
        {
            ILog.WarnFormat("AttributeName.csv error ,{0} cannot find", attrString);
            return;
        }
        //判定是否可以使用星级奖励
        Script.m_Button_NomalType.GetComponent<UIButton>().isEnabled = bNomal;
        Script.m_Button_HardType.GetComponent<UIButton>().isEnabled = !bNomal;

        CData_WorldCamera_Element worldCfg = CData_WorldCamera.GetInstance().GetValue_ByID(m_curMapId);

        if (worldCfg.GetError())
        {
            ILog.WarnFormat(" csv ,map{0} miss", m_curMapId);
            return;
        }

        Script.m_Label_AreaName.text = worldCfg.m_WorldName + attrCfg.m_Name;

        // The rest runs as a coroutine on Mgr, since it must wait for the leader model.
        Mgr.Instance.StartCoroutine(LoadExpression());
        FadeMapButton();
    }

    private IEnumerator LoadExpression()
    {
        initLeader();
        // Polls one frame at a time until createPlayer has set the leader.
        while (null == m_Leader)
        {
            //线程轮询 等待m_Leader脚本有值
            yield return null;
        }
        // With the mark animation, the camera starts raised by (0, 5, 2) and the cloud effect is
        // rebuilt; markers appear after 0.3 s, and AdjustmentState runs 0.5 s later.
        if (m_playMarkAnim)
        {
            this.m_targetCamPos = this.m_originCamPos + new Vector3(0, 5, 2); ;
            Script.m_Manage_Camera.transform.position = this.m_targetCamPos;
            if (m_effectObj != null && m_effectObj.ContainsKey(3))
            {
                UnityEngine.Object.Destroy(m_effectObj[3]);
                m_effectObj.Remove(3);
            }
            LoadEffect3();
            yield return new WaitForSeconds(0.3f);
            //1．开始展示闪点

            ChangeEctype();
            yield return new WaitForSeconds(0.5f);
            //2．缓立镜头 相机瞬间过去
            AdjustmentState();
        }
        else
        {
            ChangeEctype();
            AdjustmentState();
        }
    }

    private void AdjustmentState()
    {
        // Computes the resting camera position, hides any active object named "3dcamera", then
        // glides from the raised point or snaps directly.
        this.m_originCamPos = InitCameraPos();

        GameObject go = GameObject.Find("3dcamera");
        if (go && go.activeSelf)
        {
            go.SetActive(false);
        }

        if (m_playMarkAnim)
        {
            this.m_targetCamPos = this.m_originCamPos + new Vector3(0, 5, 2); ;
            Script.m_Manage_Camera.transform.position = this.m_targetCamPos;
            m_cameraMove = true;
        }
        else
        {
            OnInitSurface();
        }

        // Pending jumps carried across a scene load or a pass-type switch run only after the
        // camera is placed.
        if (bFindBox)
        {
            GotoBoxPos(null);
        }
        if (bFindBlood)
        {
            GotoBloodPos(null);
        }
    }

    private void CameraMove()
    {
        if (!m_cameraMove)
        {
            return;
        }
        //从当前放置位置移动到 控制旋转位置
        Script.m_Manage_Camera.transform.position = Vector3.MoveTowards(Script.m_Manage_Camera.transform.position, this.m_originCamPos, UnityEngine.Time.deltaTime * cameraSpeed);
        // Within 0.02 of the target, the speed returns to 5 for later jumps and OnInitSurface
        // finishes placement.
        if (Vector3.Distance(Script.m_Manage_Camera.transform.position, this.m_originCamPos) <= 0.02f)
        {
            cameraSpeed = 5;
            OnInitSurface();

            // End 强制引导
            if (CTutorialFocus.GetInstance().actived)
            {
                CTutorialFocus.GetInstance().ResetWorldMapGuidPos();
            }
        }
    }

    private void OnInitSurface()
    {
        // Input is re-enabled and m_bFirst cleared, so a later ChangePassDifficulty with the same
        // type is a no-op. The next redraw uses the raised-camera glide, and both stored positions
        // are zeroed after the snap.
        OnSetTrigger(true);
        m_bFirst = false;
        m_cameraMove = false;
        m_playMarkAnim = true;
        Script.m_Manage_Camera.transform.position = this.m_originCamPos;
        this.m_originCamPos = this.m_targetCamPos = Vector3.zero;
    }

    public void AutoOpenSurface()
    {
        // Runs at most once per m_autoLoad request and never while m_lastPassInMap is set.
        if (!m_autoLoad || m_lastPassInMap)
        {
            return;
        }

        m_autoLoad = false;

        int passId = Mgr.Prop.WorldMap.m_passID;
        int gridId = Mgr.Prop.WorldMap.GridID;
        int mapId = Mgr.Prop.WorldMap.MapID;

        int mapType = (int)Mgr.Prop.WorldMap.PassType;
        CData_EctypeCfg_Element passCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element passCfg1 = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passCfg.m_EctypeID);
        CData_EctypeWorldCfg_Element worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(gridId);


        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
        {
            m_curToUnlockAch = Mgr.Prop.WorldMap.GetEliteAchFinish(passId);

        }
        //执行解锁功能之前 处理特殊节点物码 解锁动画 使用物码选关卡
        if (m_bUnlockFlag)
        {
            m_bUnlockFlag = false;
            CData_EctypeCfg_Element curPass1 = Mgr.Prop.WorldMap.GetShowPass(mapId, mapType);
            passCfg1 = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(curPass1.m_EctypeID);
            worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(passCfg1.m_EctypeGID);
            //让之前的闪点恢复状态
            int recoverFlagId = passCfg1.m_EctypeGID - 1;
            int showFlagId = passCfg1.m_EctypeGID;
            if (m_MapPointDic.ContainsKey(recoverFlagId))
            {
                m_MapPointDic[recoverFlagId].animation.Play("idle_0");
            }
            if (m_MapPointDic.ContainsKey(showFlagId))
            {
                //隐藏当前应该显示的闪点
                m_MapPointDic[showFlagId].SetActive(false);
                Transform flagBg = m_MapPointDic[showFlagId].transform.parent.FindChild("common_guanka_guangzhu");
                if (null != flagBg)
                {
                    flagBg.gameObject.SetActive(false);
                }
            }
            if (m_UIInfoDic.ContainsKey(showFlagId))
            {
                m_UIInfoDic[showFlagId].gameObject.SetActive(false);
            }
            //取得当前路线物码 有可能进去打败后 跳回来 还没有物码
            //得到游戏物码之后 判定是否解锁新道路
            m_Leader.SetProPos();
            GameObject lineInfo;
            if (mapType == 1)
            {
                lineInfo = m_Leader.m_MapNomalLine;
            }
            else
            {
                lineInfo = m_Leader.m_MapHardLine;
            }
            lineInfo.transform.FindChild(worldCfg.m_ActLine).gameObject.SetActive(false);


            // Takes the last stage config under the previous flag. Two special reward entries open
            // the treasure-drop frame; otherwise normal and elite passes play the unlock when the
            // panel is active.
            Dictionary<int, CData_EctypeCfg_Element> childInArea = Mgr.Prop.WorldMap.m_MapData[mapType][mapId][recoverFlagId];
            CData_EctypeCfg_Element curMapCode = new CData_EctypeCfg_Element();
            foreach (CData_EctypeCfg_Element item in childInArea.Values)
            {
                curMapCode = item;
            }
            if (curMapCode.m_SpecShowReward.Length == 2)
            {
                Mgr.UI.Active(FrameID.FRAME_TREASUREDROP, curMapCode.m_SpecShowReward);
            }
            else if (passCfg1.m_EctypeAbility == 2 || passCfg1.m_EctypeAbility == 1)
            {
                //正常显示 触发解锁之后不再触发
                if (Actived)
                {
                    PlayOpenFlag();
                }
            }
        }
        else
        {
            //后接fram. 出世界地图
            //若是神秘商店则不转换世界地图界面
            if (!CTutorial.IsShowMapOrCity(frameObj.name))
            {
                if (passCfg1.m_EctypeAbility != 3)
                {
                    object param = m_beUnlockNewPass ? true : null;
                    Mgr.UI.Active(FrameID.ECTYPEPASS_FRAME, param);
                    m_beUnlockNewPass = false;
                }
                GuideTalk gt = Mgr.UI.GetPanel<GuideTalk>(FrameID.FRAME_GUIDETALK);
                if (gt != null && gt.m_IsHaveGuildTalk && GameUtility.GetInstance().IsDarkHuntingOpen())
                {
                    Mgr.UI.Active(FrameID.FRAME_GUIDETALK);
                }
            }
        }
        CTutorial.StartTalkOrOpenPanelGuide();
    }
    //闪点打开关卡界面
	private void OpenSelectMap(FrameID frameId, object arg = null, eUIPrioType etype = eUIPrioType.Prio_Window)
	{
		// The UI link chain is cleared before activating the stage frame.
		UILinkMgr.Instance.Clear();
		Mgr.UI.Active(frameId, arg, true, etype);
	}

    /// <summary>
    /// Zoom offset for entering a stage: 2 units down and 5 forward.
    /// </summary>
    private static readonly UnityEngine.Vector3 m_animOffset = new UnityEngine.Vector3(0, -2, 5);
    /// <summary>
    /// Starts the leader's unlock animation when the pass just played sits right before the next
    /// playable stage.
    /// </summary>
    public void PlayOpenFlag()
    {
        SystemGlobal.m_CollegeTouchMove = false;
        bool ableOpen = false;
        CData_EctypeCfg_Element passCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        CData_EctypeStoryCfg_Element passCfg1 = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passCfg.m_EctypeID);

        if (passCfg1.m_EctypeAbility != 1 && passCfg1.m_EctypeAbility != 2)
        {
            return;
        }
        // The next playable stage's entry is found by matching chapter * 1000 + index to maxNum;
        // its grid becomes curid2.
        int curNum = passCfg1.m_ChapterID * 1000 + passCfg.m_index;
        int maxNum = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        if (passCfg1.m_EctypeAbility != 1)
        {
            maxNum = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
        }
        int curId = 0;
        int curid2 = passCfg1.m_EctypeGID;
        foreach (Dictionary<int, CData_EctypeCfg_Element> item in Mgr.Prop.WorldMap.m_MapData[passCfg1.m_EctypeAbility][passCfg1.m_ChapterID].Values)
        {
            if (curId != 0)
            {
                break;
            }
            foreach (CData_EctypeCfg_Element item1 in item.Values)
            {
                if (passCfg1.m_ChapterID * 1000 + item1.m_index == maxNum)
                {
                    curId = item1.m_EctypeID;
                    CData_EctypeStoryCfg_Element curPass = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(curId);
                    curid2 = curPass.m_EctypeGID;
                    break;
                }
            }
        }
        // For example, with current 2003, next 2004, grid 15 and next grid 16, it unlocks: grid
        // and pass move to the next stage and the leader plays the animation.
        ableOpen = curNum + 1 == maxNum && passCfg1.m_EctypeGID + 1 == curid2;
        if (m_Leader)
        {
            if (ableOpen)
            {
                Mgr.Prop.WorldMap.SetGridID(curid2);
                Mgr.Prop.WorldMap.SetPassID(curId);
                m_Leader.StartPlayUnlockFlag();
            }
        }
    }
    private void ChangeEctype()
    {
        // Flags are built on the first draw and otherwise reshown with fresh random animation
        // phases. The other type's markers are hidden, and the chest counter shows "map stars/max
        // stars".
        int mapStarCount = Mgr.Prop.WorldMap.GetMapStarCount(m_curMapId, (int)m_curPassType);

        if (m_curPassType == PassTypeEnmu.General)
        {
            if (m_flagDic.Count <= 0)
            {
                InitFalg();
            }
            else
            {
                ObjectActive(m_flagDic, true);
                //处理关卡动画
                foreach (KeyValuePair<int, GameObject> item in m_flagDic)
                {
                    RandomPlayFlag(item.Value.transform.FindChild("MapPoint").animation);
                }
            }

            ObjectActive(m_eliteFlagDic, false);
            ObjectActive(m_castleDic, false);
            m_EAFparent.gameObject.SetActive(false);
            ObjectActive(m_ramDic, true);
            Script.m_Sprite_baoxiang.gameObject.SetActive(true);
            Script.m_Label_baoxiang.text = mapStarCount + "/" + Mgr.Prop.WorldMap.MaxStarCount;
        }
        else if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
        {
            if (m_eliteFlagDic.Count <= 0)
            {
                //精英关卡
                InitFalg();
            }
            else
            {
                ObjectActive(m_eliteFlagDic, true);

                //处理关卡动画
                foreach (KeyValuePair<int, GameObject> item in m_eliteFlagDic)
                {
                    RandomPlayFlag(item.Value.transform.FindChild("MapPoint").animation);
                }

                m_EAFparent.gameObject.SetActive(true);

                foreach (KeyValuePair<int, GameObject> item in m_eliteAchieveFlagDic)
                {
                    RandomPlayFlag(item.Value.transform.FindChild("MapPoint").animation);
                }
            }

            ObjectActive(m_flagDic, false);
            ObjectActive(m_castleDic, false);

            ObjectActive(m_ramDic, true);
            Script.m_Sprite_baoxiang.gameObject.SetActive(true);
            Script.m_Label_baoxiang.text = mapStarCount + "/" + Mgr.Prop.WorldMap.MaxStarCount;
        }
        else
        {
            // Any other pass type shows only castle nodes and hides flags, random nodes and the
            // star chest.
            if (m_castleDic.Count > 0)
            {
                ObjectActive(m_castleDic, true);
            }
            ObjectActive(m_flagDic, false);
            ObjectActive(m_eliteFlagDic, false);
            m_EAFparent.gameObject.SetActive(false);
            ObjectActive(m_ramDic, false);
            Script.m_Sprite_baoxiang.gameObject.SetActive(false);
        }
        // After markers: star reward, random nodes, elite effect, and the leader's route update.
        RefreshBoxEffect(m_curMapId, (int)m_curPassType);
        MapSpecialNode();
        EliteEffectFrame();
        if (m_Leader)
        {
            m_Leader.OnEctypeChanged(m_curPassType);
        }
        // When arriving from the main city, the hero voice plays once, unless a star reward is
        // pending or a map guide is running.
        if (GameAllEx.Instance.maincityToMap)
        {
            GameAllEx.Instance.SetFromMapOrMaincity(false);
            if (bHaveStarWard)
            {
                return;
            }
            if (!CTutorial.IsGuideInMap())
            {
                PlayMainRoleSound(Data_HeroProperty.MainHeroID);
            }
        }
        
    }

    public bool bHaveStarWard = false;

    /// <summary>
    /// mapReward is read as a bit field, one low bit per matching reward tier in enumeration order;
    /// 0 means unclaimed. For example, value 1 with two tiers: tier 1 is claimed so the value
    /// halves to 0, then tier 2 is pending if the stars reach its StarNum.
    /// </summary>
    public void RefreshBoxEffect(int mapId, int mapType)
    {
        int mapStarCount = Mgr.Prop.WorldMap.GetMapStarCount(mapId, mapType);
        uint mapReward = Mgr.Prop.WorldMap.GetStarAward(mapId, mapType);
        bHaveStarWard = false;
        Dictionary<int, CData_EctypeStarReward_Element> cfgList = CData_EctypeStarReward.GetInstance().GetAll();
        foreach (CData_EctypeStarReward_Element item in cfgList.Values)
        {
            if (item.m_MapID == mapId && item.m_MapDifficulty == mapType)
            {
                if (mapReward % 2 == 0 && mapStarCount >= item.m_StarNum)
                {
                    bHaveStarWard = true;
                    break;
                }
                else
                {
                    mapReward /= 2;
                }
            }
        }

        if (Script.m_GameObject_RewardReady.activeSelf != this.bHaveStarWard)
        {
            Script.m_GameObject_RewardReady.SetActive(bHaveStarWard);
        }
        //大于10级之后才开始播放星级奖励的提示音效
        if (bHaveStarWard && !m_boxEffect && UnitySystemConf.SystemData.m_ucLevel > 10)
        {
            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_SUMSTAR);
        }
    }

    private void CreateBoxEffect(UnityEngine.Object effectRes)
    {
        // A load that finishes after the panel was hidden, or that returned nothing, is ignored.
        if (!effectRes || !FrameObj.activeSelf)
        {
            return;
        }
        m_boxEffect = GameObject.Instantiate(effectRes) as GameObject;
        m_boxEffect.transform.parent = Script.m_Sprite_light1.transform;
        m_boxEffect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_boxEffect, Script.m_Sprite_light1);
    }

    private void ObjectActive(Dictionary<int, GameObject> dic, bool state)
    {
        foreach (GameObject item in dic.Values)
        {
            // Destroyed entries compare equal to null and are skipped.
            if (item == null) continue;
            item.SetActive(state);
        }
    }

    private void LoadEffect3()
    {
        // The loaded object is handed to GetEffect3, which reuses the one stored under key 3.
        Game.ResourceManager.Instance.AddTaskLoad(effects[1], GetEffect3);
    }

    private void GetEffect3(UnityEngine.Object effectRes)
    {
        GameObject objKeep = null;
        // Key 3 is reused if present. LoadExpression destroys it before each mark animation, so
        // that path always instantiates a fresh copy on layer 11.
        if (m_effectObj.ContainsKey(3))
        {
            objKeep = m_effectObj[3];
            objKeep.SetActive(true);
            return;
        }
        if (effectRes == null) return;
        objKeep = GameObject.Instantiate(effectRes, Vector3.zero, Quaternion.identity) as GameObject;
        ComFunc.ChangeLayer(objKeep, false, 11);
        m_effectObj.Add(3, objKeep);
    }


    private void LoadEffect4()
    {
        // The loaded object is handed to GetEffect4, which reuses the one stored under key 4.
        Game.ResourceManager.Instance.AddTaskLoad(effects[2], GetEffect4);
    }

    private void GetEffect4(UnityEngine.Object effectRes)
    {
        GameObject objKeep = null;
        // Key 4 is the elite effect; it is reshown when present and hidden by EliteEffectFrame in
        // General mode.
        if (m_effectObj.ContainsKey(4))
        {
            objKeep = m_effectObj[4];
            objKeep.SetActive(true);
            return;
        }
        if (effectRes == null) return;
        objKeep = GameObject.Instantiate(effectRes, Vector3.zero, Quaternion.identity) as GameObject;
        ComFunc.ChangeLayer(objKeep, false, 11);
        m_effectObj.Add(4, objKeep);
    }

    private void EliteEffectFrame()
    {
        // General hides the elite effect; Elite loads it, or reactivates the stored copy.
        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
        {
            if (m_effectObj.ContainsKey(4))
            {
                m_effectObj[4].SetActive(false);
            }
        }
        else if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
        {
            LoadEffect4();
        }
    }

    private void createPlayer(UnityEngine.Object playerRes)
    {
        // A second completed load is ignored once a leader exists.
        if (null != m_Leader)
        {
            return;
        }

        GameObject player = (GameObject)GameObject.Instantiate(playerRes, Vector3.zero, new Quaternion(0f, 0f, 0f, 0f));

        // The Shadow child is removed, the model doubled in size, and fight_idle looped when
        // present.
        UnityEngine.Object.Destroy(player.transform.FindChild("Shadow").gameObject);
        player.transform.localScale = new Vector3(2f, 2f, 2f);
        if (player.animation["fight_idle"] != null)
        {
            player.animation["fight_idle"].wrapMode = WrapMode.Loop;
            player.animation.Play("fight_idle");
        }

        // All skinned renderers switch to the outlined MatCap shader when that shader can be
        // found.
        Shader matcapShader = Shader.Find("MatCap/Detail Outlined");
        if (matcapShader)
        {
            foreach (SkinnedMeshRenderer item in player.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                if (item.material)
                {
                    item.material.shader = matcapShader;
                }
            }
        }
        m_Leader = player.AddComponent<WMapLeadCtrl>();

        if (m_Leader)
        {
            // The routes are found by name when the leader has none and hidden until CreatFlag or
            // the pass-type switch shows the right one.
            if (null == m_Leader.m_MapNomalLine)
            {
                m_Leader.m_MapNomalLine = GameObject.Find("MapPath");
            }
            if (null != m_Leader.m_MapNomalLine)
            {
                m_Leader.m_MapNomalLine.SetActive(false);
            }
            if (null == m_Leader.m_MapHardLine)
            {
                m_Leader.m_MapHardLine = GameObject.Find("SpecMapPath");
            }
            if (null != m_Leader.m_MapHardLine)
            {
                m_Leader.m_MapHardLine.SetActive(false);
            }
            m_Leader.OnEctypeChanged(Mgr.Prop.WorldMap.PassType);
        }
    }
    /// <summary>
    /// Only one hero voice at a time; PlayMainRoleSound does nothing while this is set, and
    /// DestoryMusic stops it.
    /// </summary>
    GameObject roleSound;
    //播放主角语音
    private void PlayMainRoleSound(int heroid)
    {
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(heroid);
        if (!element.GetError())
        {
            if (element.m_BigMapSound.Length > 0)
            {
                // Picks one of the ';'-separated sound names. The int Range excludes its upper
                // bound, so "a;b;c" yields index 0, 1 or 2.
                string[] bigmapsound = element.m_BigMapSound.Split(';');
                int index = Mathf.FloorToInt(UnityEngine.Random.Range(0, bigmapsound.Length));
                if (roleSound == null)
                {
                    roleSound = MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(bigmapsound[index]));
                }
            }
        }
    }
    public void DestoryMusic()
    {
        if (roleSound != null)
            MusicPlayer.DestoryMusic(roleSound);
    }

    //生成血宴特效
    GameObject m_bloodEff;
    GameObject m_bloodEff2;
    /// <summary>
    /// Blood-feast button effect; it is skipped if the button was hidden before the load finished,
    /// and drawn in front of the button background.
    /// </summary>
    private void CreateBloodEffect(UnityEngine.Object effectRes)//血色宫殿
    {
        if (!effectRes || !Script.m_Button_BloodFeast.activeSelf)
        {
            return;
        }
        m_bloodEff = GameObject.Instantiate(effectRes) as GameObject;
        m_bloodEff.transform.parent = Script.m_Button_BloodFeast.transform;
        m_bloodEff.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_bloodEff, Script.m_Background_BloodFeast);

    }

    /// <summary>
    /// Event-tip counterpart of CreateBloodEffect, attached under the event-tip button.
    /// </summary>
    private void CreateBloodEffect2(UnityEngine.Object effectRes)//怨念之柱
    {
        if (!effectRes || !Script.m_Button_EventTip.activeSelf)
        {
            return;
        }

        m_bloodEff2 = GameObject.Instantiate(effectRes) as GameObject;
        m_bloodEff2.transform.parent = Script.m_Button_EventTip.transform;
        m_bloodEff2.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_bloodEff2, Script.m_Background_EventTip);
    }

    private void RandomPlayFlag(Animation anim)
    {
        if (anim == null)
        {
            return;
        }

        // Starts the current clip at a random time within its length, so markers sharing a clip do
        // not pulse in step.
        AnimationState flagState = anim[anim.clip.name];
        flagState.time = UnityEngine.Random.Range(0, flagState.length);

        anim.Play();
    }
}
