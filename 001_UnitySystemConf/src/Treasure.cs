/*
 * Runs the treasure panel, which shows up to thirteen treasure slots, the chip grid (4, 6 or 9
 * pieces) of the selected slot, summed attribute bonuses, a rotating 3D model and several looping
 * effects. Create and Init wire the UI references into parallel per-slot lists once.
 * ActiveComplete starts an atlas load, and OnLoadTreasureMap then finishes activation and redraws
 * the slot chosen by TreasureData. Redraws go through OnTreasureLogoClicked into
 * ShowSliderTreasure, which calls ShowTreasureChip and ShowNextChipInfo. m_curSelTreasure holds a
 * zero-based slot index, table treasure ids are that index plus one, and
 * UnitySystemConf.SystemData.m_vecTreasure holds the chip count per slot. Effects and models
 * arrive through asynchronous load callbacks, and Update drains queued stat texts and swings the
 * model.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ResMgr;

class Treasure : UIBasePanel
{
    /// <summary>
    /// Name of the effect loaded in SetChipNonePic; PlayEffStart spawns it under effectPosobj,
    /// which marks the next chip to collect.
    /// </summary>
    public string _keepEffectName = "common_ui_treasureactiveflash";
    private GameObject m_treasure = null;
    private UI_TreasureUI m_uiTreasure = null;
    /// <summary>
    /// Maps attribute enum id to the summed bonus of every slot at its current chip level;
    /// ShowSliderTreasure clears and rebuilds it on each call.
    /// </summary>
    private Dictionary<int, int> m_dAllAddValue = new Dictionary<int, int>();
    /// <summary>
    /// Attribute totals of a completed treasure; ShowNextChipInfo clears and refills it for its
    /// finish text.
    /// </summary>
    private Dictionary<int, int> m_dAllAddValue2 = new Dictionary<int, int>();

    /// <summary>
    /// Effect loaded by CreateEffectTreasureFullKeep when the selected treasure has all its chips.
    /// </summary>
    public string _keepEffectTreasureFull = "common_ui_treasure_full_during";
    /// <summary>
    /// Chip highlight effects, picked by ShowEffectTreasureLight to match a 4, 6 or 9 chip layout.
    /// </summary>
    public string _keepEffectTreasureLight = "common_ui_treasurelight";
    public string _keepEffectTreasureLight6 = "common_ui_treasurelight6";
    public string _keepEffectTreasureLight9 = "common_ui_treasurelight9";

    /// <summary>
    /// Zero-based slot index of the shown treasure; GoToNextTreasure sets it to -1 for a moment so
    /// the current slot is redrawn.
    /// </summary>
    public int m_curSelTreasure = 0;
    /// <summary>
    /// Model built by CreatModel, swung in Update and destroyed when the slot changes or the panel
    /// closes.
    /// </summary>
    public GameObject m_model;
    public string m_HeroModelName;
    private GameObject m_NeedItemIconGb;

    /// <summary>
    /// Widget that PlayEffStart uses as the parent for a new effectobj; SetChipNonePic points it at
    /// the next chip's overlay.
    /// </summary>
    public UIWidget effectPosobj = null;
    public GameObject effectobj = null;
    /// <summary>
    /// Effect instances that are created once and then re-enabled or re-parented, not created
    /// again.
    /// </summary>
    private GameObject keepeffectModelBack = null;
    private GameObject keepeffectModelBackLight = null;
    private GameObject keepeffectModelBackLight6 = null;
    private GameObject keepeffectModelBackLight9 = null;

    /// <summary>
    /// One-based chip number that the light effect sits on; PlayEffStartModelBackLight subtracts
    /// one to index the chip sprite list.
    /// </summary>
    private int m_curShowPicID = 0;

    /// <summary>
    /// Parallel lists filled by Init: index i of each list holds the widget of slot i.
    /// </summary>
    private List<GameObject> m_sGoTreasure = new List<GameObject>();
    private List<UILabel> m_sLbTreasureName = new List<UILabel>();
    private List<UISprite> m_sSpTreasureIcon = new List<UISprite>();
    private List<UISprite> m_sSpTreasurePs = new List<UISprite>();
    private List<UISprite> m_sSPTreasureHaved = new List<UISprite>();
    private List<GameObject> m_sBnTreasureLogo = new List<GameObject>();
    private List<UISprite> m_sSpTreasureSelect = new List<UISprite>();
    /// <summary>
    /// Chip sprites for each grid layout; index i is chip i+1, and the matching None lists hold the
    /// overlay that marks the next chip.
    /// </summary>
    private List<UISprite> m_ChipPicType4 = new List<UISprite>();
    private List<UISprite> m_ChipPicType6 = new List<UISprite>();
    private List<UISprite> m_ChipPicType9 = new List<UISprite>();
    private List<UISprite> m_ChipNonePicType4 = new List<UISprite>();
    private List<UISprite> m_ChipNonePicType6 = new List<UISprite>();
    private List<UISprite> m_ChipNonePicType9 = new List<UISprite>();
    /// <summary>
    /// Layout of the chip grid shown last; DeActive reads it through GetChipPics to clear the right
    /// sprites.
    /// </summary>
    private TreasyreAllChipNum m_type;
    /// <summary>
    /// Queue of "+value" texts; Update takes them from the front, one at a time.
    /// </summary>
    private List<string> m_lFlyNummber = new List<string>();
    private float m_flyTime;
    private float m_flyGapTime;
    /// <summary>
    /// Seconds the model must rest at one swing end before Update reverses it.
    /// </summary>
    private float m_rotDelay = 0.5f;

    /// <summary>
    /// Swing endpoints that Update swaps; the model yaws between m_srcRotY and m_dstRotY degrees.
    /// </summary>
    private Quaternion quaSrc;
    private Quaternion quaDst;
    private float m_srcRotY = -20.0f;
    private float m_dstRotY = 20.0f;
    private float m_curDelay = 0.0f;

    /// <summary>
    /// Number of atlas loads still pending; OnLoadTreasureMap finishes activation only when it
    /// reaches zero.
    /// </summary>
    int loadCount = 2;
    /// <summary>
    /// Atlases loaded for this activation; icons and chip pictures look them up by name, and
    /// DeActive empties the list.
    /// </summary>
    private List<UIAtlas> mapAtlas = new List<UIAtlas>();

    public Treasure(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        bHistory = false;
    }

    /// <summary>
    /// Create must run first because SetScreenAdapt returns early while m_uiTreasure is still null.
    /// </summary>
    protected override void InitView()
    {
        Create();
        SetScreenAdapt();
    }

    /// <summary>
    /// The first adapt call caches the original local positions, so later calls offset from those
    /// values and repeated calls do not accumulate.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_Label_TreasureTitleVec3;
    private Vector3 m_Anchor_LeftVec3;
    private Vector3 m_Anchor_RightVec3;
    private Vector3 m_GameObject_TreasureListVec3;
    /// <summary>
    /// Shifts the edge widgets by the screen adapt deltas. The title moves up by DeltaY, the list
    /// moves down by DeltaY, the left anchor moves right by DeltaX and the right anchor moves left
    /// by DeltaX. For example, with DeltaX 30 a left anchor cached at x -400 lands at -370. Nothing
    /// moves when the screen is not full screen and uses camera FOV.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (null == m_uiTreasure)
        {
            return;
        }
        ScreenAdapt screen = GUIRoot.Instance.GetScreenAdapt();
        if (!screen.m_bUseFullScreen &&
            screen.m_bUseCameraFov)
        {
            return;
        }
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_Label_TreasureTitleVec3 = m_uiTreasure.m_Label_TreasureTitle.transform.localPosition;
            m_Anchor_LeftVec3 = m_uiTreasure.m_Anchor_Left.transform.localPosition;
            m_Anchor_RightVec3 = m_uiTreasure.m_Anchor_Right.transform.localPosition;
            m_GameObject_TreasureListVec3 = m_uiTreasure.m_GameObject_TreasureList.transform.localPosition;
        }

        float pos_x = m_Label_TreasureTitleVec3.x;
        float pos_y = m_Label_TreasureTitleVec3.y + screen.m_fAdaptDeltaY;
        float pos_z = m_Label_TreasureTitleVec3.z;
        m_uiTreasure.m_Label_TreasureTitle.transform.localPosition = new Vector3(pos_x, pos_y, pos_z);

        pos_x = m_Anchor_LeftVec3.x + screen.m_fAdaptDeltaX;
        pos_y = m_Anchor_LeftVec3.y;
        pos_z = m_Anchor_LeftVec3.z;
        m_uiTreasure.m_Anchor_Left.transform.localPosition = new Vector3(pos_x, pos_y, pos_z);

        pos_x = m_Anchor_RightVec3.x - screen.m_fAdaptDeltaX;
        pos_y = m_Anchor_RightVec3.y;
        pos_z = m_Anchor_RightVec3.z;
        m_uiTreasure.m_Anchor_Right.transform.localPosition = new Vector3(pos_x, pos_y, pos_z);

        pos_x = m_GameObject_TreasureListVec3.x;
        pos_y = m_GameObject_TreasureListVec3.y - screen.m_fAdaptDeltaY;
        pos_z = m_GameObject_TreasureListVec3.z;
        m_uiTreasure.m_GameObject_TreasureList.transform.localPosition = new Vector3(pos_x, pos_y, pos_z);
    }

    /// <summary>
    /// base.ActiveComplete is not called here; OnLoadTreasureMap calls it once the atlas has
    /// loaded. The refresh here runs on the already-built lists before the load returns.
    /// </summary>
    protected override void ActiveComplete()
    {
        InitTreaureMap();
        RefreshToProperTreasureState();
    }

    /// <summary>
    /// The guard skips the redraw until Init has filled the logo list. SetTreasureSliderDst must
    /// run after m_curSelTreasure is set, since it scrolls by that index.
    /// </summary>
    public void RefreshToProperTreasureState()
    {
        if (m_sBnTreasureLogo.Count > 0)
        {
            m_curSelTreasure = TreasureData.GetInstance().GetCurActivateTreasure();
            SetTreasureSliderDst();
            GoToNextTreasure();
        }
    }

    /// <summary>
    /// Drops atlas references from the chip sprites of the last shown layout and from the next-chip
    /// sprite, then empties mapAtlas so the next activation loads the atlases again.
    /// </summary>
    public override void DeActive() 
    {
        base.DeActive();
        List<UISprite> chipPics = GetChipPics();
        int chipPicCnt = chipPics.Count;
        for (int i = 0; i < chipPicCnt; i++)
        {
            chipPics[i].atlas = null;
        }
        if (m_uiTreasure != null)
        {
            m_uiTreasure.m_Sprite_NextChipPic.atlas = null;
        }
        if (mapAtlas != null)
        {
            for (int i = 0; i < mapAtlas.Count; i++)
            {
                mapAtlas[i] = null;
            }
            mapAtlas.Clear();
        }
    }

    /// <summary>
    /// loadCount is reset to 1 to match the single atlas requested here; OnLoadTreasureMap counts
    /// it down.
    /// </summary>
    void InitTreaureMap()
    {
        loadCount = 1;
        UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_Atlas_GunMap2, OnLoadTreasureMap, false);
    }

    /// <summary>
    /// The decrement comes first so that a failed (null) load still counts. A null result returns
    /// before base.ActiveComplete and before m_treasure is shown.
    /// </summary>
    void OnLoadTreasureMap(GameObject obj)
    {
        loadCount--;
        if (obj == null)
        {
            return;
        }
        UIAtlas atlas = obj.GetComponent<UIAtlas>();
        mapAtlas.Add(atlas);

        // When several loads are pending, only the last callback to arrive reaches the finishing
        // steps below.
        if (loadCount > 0)
        {
            return;
        }
        base.ActiveComplete();
        SetTreasureIconAtlas();
        SetTreasureSliderDst();

        // Redraws the selected slot now that the atlases can be assigned to the chip sprites.
        RefreshToProperTreasureState();

        m_treasure.SetActive(true);
    }

    /// <summary>
    /// Assigns the map atlas, found by its fixed name, to every slot icon. An icon keeps its
    /// previous atlas when no loaded atlas has that name.
    /// </summary>
    public void SetTreasureIconAtlas()
    {
        for (int i = 0; i < m_sSpTreasureIcon.Count; i++)
        {
            UIAtlas atlas = null;
            for (int j = 0; j < mapAtlas.Count; j++)
            {
                if (("newUIsource_UIGunMap2") == mapAtlas[j].name)
                {
                    atlas = mapAtlas[j];
                    break;
                }
            }
            if (atlas != null)
            {
                (m_sSpTreasureIcon[i]).GetComponent<UISprite>().atlas = atlas;
            }
        }
    }

    /// <summary>
    /// The setup inside the block runs only on the first call, because it stores FrameObj into
    /// m_treasure. It attaches the click handlers, fills the lists through Init and parents the
    /// panel under the role frame. MoveMoneyInfo runs on every call.
    /// </summary>
    public void Create()
    {
        if (null == m_treasure)
        {
            m_treasure = FrameObj;
            if (null == m_treasure)
            {
                return;
            }
            m_uiTreasure = m_treasure.transform.GetComponent<UI_TreasureUI>();
            if (null == m_uiTreasure)
            {
                return;
            }

            UIEventListener.Get(m_uiTreasure.m_Button_Help).onClick = ShowReadme;
            UIEventListener.Get(m_uiTreasure.m_Button_GetChip).onClick = OnGetChipButtonClicked;
            UIEventListener.Get(m_uiTreasure.m_Button_AllAddValue).onClick = OnAllAddValueClicked;
            Init();

            Mgr.UI.AddFrameChild(FrameID.FRAME_ROlEFRAME, frameObj);
            m_treasure.transform.localPosition = Vector3.zero;
        }
        UI_CityMainLogic.Instance().MoveMoneyInfo(m_uiTreasure.transform);
    }

    /// <summary>
    /// Returns the number of chips the player has for a slot; curTrea is the zero-based slot index
    /// into m_vecTreasure.
    /// </summary>
    public int GetCurChip(int curTrea)
    {
        int curChip = UnitySystemConf.SystemData.m_vecTreasure[curTrea];
        return curChip;
    }

    /// <summary>
    /// Takes a one-based treasure id and returns true once the chip count reaches the table's
    /// element count. For example, a table of 6 elements with 6 stored chips returns true, and 5
    /// stored chips returns false.
    /// </summary>
    public bool IsGunHave(int id)
    {
        // Id 0 or below has no table entry, and ids past the list count are rejected before
        // indexing.
        if (0 >= id)
        {
            return false;
        }
        if (id > UnitySystemConf.SystemData.m_vecTreasure.Count)
        {
            return false;
        }
        Dictionary<int, CData_Treasure_Element> cValueArms = CData_Treasure.GetInstance().GetValue_ByTreasureID(id);
        if (cValueArms.Count == 0)
        {
            return false;
        }
        // Turns the one-based id into the zero-based index of m_vecTreasure.
        id--;
        if (cValueArms.Count > UnitySystemConf.SystemData.m_vecTreasure[id])
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Hides the property board that OnAllAddValueClicked toggles.
    /// </summary>
    public void OnAllValueCloseClicked(GameObject go)
    {
        m_uiTreasure.m_GameObject_ProBoard.SetActive(false);
    }

    /// <summary>
    /// Load callback for the next-chip effect. If effectobj already exists it is only reactivated
    /// and keeps its current parent. Otherwise it is created at the widget's world position, set to
    /// draw ahead of the widget, parented under it, and its scale is reset to one after parenting.
    /// </summary>
    void PlayEffStart(UnityEngine.Object obj)
    {
        if (effectobj)
        {
            effectobj.SetActive(true);
            return;
        }
        if (!effectPosobj)
        {
            return;
        }

        if (obj == null)
        {
            return;
        }
        effectobj = GameObject.Instantiate(obj, effectPosobj.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectobj, effectPosobj);
        effectobj.transform.parent = effectPosobj.transform;
        effectobj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Load callback for the full-set effect. An existing instance is only reactivated. A new one
    /// is created at the model anchor, with its draw order set against the left list arrow.
    /// </summary>
    void PlayEffStartModelBackKeep(UnityEngine.Object obj)
    {
        if (keepeffectModelBack)
        {
            keepeffectModelBack.SetActive(true);
            return;
        }
        Vector3 pos = m_uiTreasure.m_GameObject_TreasureModelPos.transform.position;
        GameObject posObj = m_uiTreasure.m_GameObject_TreasureModelPos;
        UIWidget upWidget = m_uiTreasure.m_Sprite_TreasureListArrawLeft;

        keepeffectModelBack = GameUtility.GetInstance().CreateEffect(obj, pos, posObj, upWidget, Vector3.one);
    }

    /// <summary>
    /// Load callback that puts the highlight effect on chip m_curShowPicID, using the list index
    /// m_curShowPicID - 1. The guard accepts levels from 1 to Count - 1, so for 6 chips level 3
    /// uses m_ChipPicType6[2], and levels 0 and 6 do nothing. The element count is cast to
    /// TreasyreAllChipNum to pick the layout.
    /// </summary>
    void PlayEffStartModelBackLight(UnityEngine.Object obj)
    {
        Vector3 pos = new Vector3();
        UIWidget upWidget = null;
        Dictionary<int, CData_Treasure_Element> e = CData_Treasure.GetInstance().GetValue_ByTreasureID(m_curSelTreasure + 1);
        if (e.Count == 0 || e.Count <= m_curShowPicID || m_curShowPicID == 0)
        {
            return;
        }

        switch ((TreasyreAllChipNum)e.Count)
        {
            case TreasyreAllChipNum.Four:
                // An existing instance is moved under the new chip, and its active state is
                // toggled off and on so that it plays from the start.
                if (keepeffectModelBackLight)
                {
                    upWidget = m_ChipPicType4[m_curShowPicID - 1];
                    keepeffectModelBackLight.transform.parent = upWidget.transform;
                    keepeffectModelBackLight.transform.localPosition = Vector3.zero;
                    keepeffectModelBackLight.SetActive(false);
                    keepeffectModelBackLight.SetActive(true);
                    return;
                }
                pos = m_ChipPicType4[m_curShowPicID - 1].transform.position;
                upWidget = m_ChipPicType4[m_curShowPicID - 1];
                if (obj == null)
                {
                    break;
                }
                keepeffectModelBackLight = GameObject.Instantiate(obj, pos, Quaternion.identity) as GameObject;
                ChangeRenderQueue.SetGoBeforeTarget(keepeffectModelBackLight, upWidget);
                keepeffectModelBackLight.transform.parent = upWidget.transform;
                keepeffectModelBackLight.transform.localScale = Vector3.one;
                break;
            case TreasyreAllChipNum.Six:
                if (keepeffectModelBackLight6)
                {
                    upWidget = m_ChipPicType6[m_curShowPicID - 1];
                    keepeffectModelBackLight6.transform.parent = upWidget.transform;
                    keepeffectModelBackLight6.transform.localPosition = Vector3.zero;
                    keepeffectModelBackLight6.SetActive(false);
                    keepeffectModelBackLight6.SetActive(true);
                    return;
                }
                pos = m_ChipPicType6[m_curShowPicID - 1].transform.position;
                upWidget = m_ChipPicType6[m_curShowPicID - 1];
                if (obj == null)
                {
                    break;
                }
                keepeffectModelBackLight6 = GameObject.Instantiate(obj, pos, Quaternion.identity) as GameObject;
                ChangeRenderQueue.SetGoBeforeTarget(keepeffectModelBackLight6, upWidget);
                keepeffectModelBackLight6.transform.parent = upWidget.transform;
                keepeffectModelBackLight6.transform.localScale = Vector3.one;
                break;
            case TreasyreAllChipNum.Nine:
                if (keepeffectModelBackLight9)
                {
                    upWidget = m_ChipPicType9[m_curShowPicID - 1];
                    keepeffectModelBackLight9.transform.parent = upWidget.transform;
                    keepeffectModelBackLight9.transform.localPosition = Vector3.zero;
                    keepeffectModelBackLight9.SetActive(false);
                    keepeffectModelBackLight9.SetActive(true);
                    return;
                }
                pos = m_ChipPicType9[m_curShowPicID - 1].transform.position;
                upWidget = m_ChipPicType9[m_curShowPicID - 1];
                if (obj == null)
                {
                    break;
                }
                keepeffectModelBackLight9 = GameObject.Instantiate(obj, pos, Quaternion.identity) as GameObject;
                ChangeRenderQueue.SetGoBeforeTarget(keepeffectModelBackLight9, upWidget);
                keepeffectModelBackLight9.transform.parent = upWidget.transform;
                keepeffectModelBackLight9.transform.localScale = Vector3.one;
                break;
            case TreasyreAllChipNum.Five:
                break;
        }
    }

    /// <summary>
    /// A non-null go marks a button click, which plays the back sound and resets the money info; a
    /// null go closes without these. Unity's overloaded == makes destroyed objects test as false,
    /// so the effect checks elsewhere create fresh instances on the next open.
    /// </summary>
    public void CloseTreasure(GameObject go)
    {
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back));
            UI_CityMainLogic.Instance().ResetMoneyInfo();
        }
        m_treasure.SetActive(false);
        GameObject.Destroy(m_model);
        GameObject.Destroy(keepeffectModelBackLight);
        GameObject.Destroy(keepeffectModelBack);
        GameObject.Destroy(effectobj);
        GameObject.Destroy(keepeffectModelBackLight);
        GameObject.Destroy(keepeffectModelBackLight6);
        GameObject.Destroy(keepeffectModelBackLight9);
        m_model = null;

        // The selection goes back to the first slot, and RefreshToProperTreasureState replaces it
        // on the next activation.
        m_curSelTreasure = 0;

        DeActive();
    }

    /// <summary>
    /// Opens the readme frame with a fixed page index.
    /// </summary>
    public void ShowReadme(GameObject go)
    {
        int nIndex = 5;

        Mgr.UI.Active(FrameID.FRAME_README, nIndex);
    }
    
    /// <summary>
    /// The order of the Adds fixes the mapping: index i in every list belongs to slot i, and the
    /// table id of slot i is i+1.
    /// </summary>
    public void Init()
    {
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_1);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_2);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_3);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_4);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_5);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_6);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_7);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_8);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_9);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_10);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_11);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_12);
        m_sGoTreasure.Add(m_uiTreasure.m_GameObject_TreasureID_13);

        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_1);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_2);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_3);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_4);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_5);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_6);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_7);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_8);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_9);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_10);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_11);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_12);
        m_sLbTreasureName.Add(m_uiTreasure.m_Label_Treasurename_13);

        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_1);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_2);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_3);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_4);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_5);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_6);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_7);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_8);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_9);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_10);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_11);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_12);
        m_sSpTreasureIcon.Add(m_uiTreasure.m_Sprite_TreasureLogo_13);

        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_1);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_2);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_3);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_4);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_5);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_6);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_7);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_8);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_9);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_10);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_11);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_12);
        m_sSpTreasurePs.Add(m_uiTreasure.m_Sprite_TreasurePs_13);

        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_1);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_2);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_3);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_4);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_5);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_6);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_7);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_8);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_9);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_10);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_11);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_12);
        m_sSPTreasureHaved.Add(m_uiTreasure.m_Sprite_TreasureHaved_13);

        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_1);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_2);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_3);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_4);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_5);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_6);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_7);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_8);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_9);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_10);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_11);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_12);
        m_sBnTreasureLogo.Add(m_uiTreasure.m_Button_TreasureLogo_13);

        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_1);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_2);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_3);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_4);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_5);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_6);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_7);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_8);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_9);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_10);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_11);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_12);
        m_sSpTreasureSelect.Add(m_uiTreasure.m_Sprite_TreasureSelect_13);

        m_ChipPicType4.Add(m_uiTreasure.m_Sprite_ChipPicType4_1);
        m_ChipPicType4.Add(m_uiTreasure.m_Sprite_ChipPicType4_2);
        m_ChipPicType4.Add(m_uiTreasure.m_Sprite_ChipPicType4_3);
        m_ChipPicType4.Add(m_uiTreasure.m_Sprite_ChipPicType4_4);
        m_ChipNonePicType4.Add(m_uiTreasure.m_Sprite_ChipNonePicType4_1);
        m_ChipNonePicType4.Add(m_uiTreasure.m_Sprite_ChipNonePicType4_2);
        m_ChipNonePicType4.Add(m_uiTreasure.m_Sprite_ChipNonePicType4_3);
        m_ChipNonePicType4.Add(m_uiTreasure.m_Sprite_ChipNonePicType4_4);

        m_ChipPicType6.Add(m_uiTreasure.m_Sprite_ChipPicType6_1);
        m_ChipPicType6.Add(m_uiTreasure.m_Sprite_ChipPicType6_2);
        m_ChipPicType6.Add(m_uiTreasure.m_Sprite_ChipPicType6_3);
        m_ChipPicType6.Add(m_uiTreasure.m_Sprite_ChipPicType6_4);
        m_ChipPicType6.Add(m_uiTreasure.m_Sprite_ChipPicType6_5);
        m_ChipPicType6.Add(m_uiTreasure.m_Sprite_ChipPicType6_6);
        m_ChipNonePicType6.Add(m_uiTreasure.m_Sprite_ChipNonePicType6_1);
        m_ChipNonePicType6.Add(m_uiTreasure.m_Sprite_ChipNonePicType6_2);
        m_ChipNonePicType6.Add(m_uiTreasure.m_Sprite_ChipNonePicType6_3);
        m_ChipNonePicType6.Add(m_uiTreasure.m_Sprite_ChipNonePicType6_4);
        m_ChipNonePicType6.Add(m_uiTreasure.m_Sprite_ChipNonePicType6_5);
        m_ChipNonePicType6.Add(m_uiTreasure.m_Sprite_ChipNonePicType6_6);

        m_ChipPicType9.Add(m_uiTreasure.m_Sprite_ChipPicType9_1);
        m_ChipPicType9.Add(m_uiTreasure.m_Sprite_ChipPicType9_2);
        m_ChipPicType9.Add(m_uiTreasure.m_Sprite_ChipPicType9_3);
        m_ChipPicType9.Add(m_uiTreasure.m_Sprite_ChipPicType9_4);
        m_ChipPicType9.Add(m_uiTreasure.m_Sprite_ChipPicType9_5);
        m_ChipPicType9.Add(m_uiTreasure.m_Sprite_ChipPicType9_6);
        m_ChipPicType9.Add(m_uiTreasure.m_Sprite_ChipPicType9_7);
        m_ChipPicType9.Add(m_uiTreasure.m_Sprite_ChipPicType9_8);
        m_ChipPicType9.Add(m_uiTreasure.m_Sprite_ChipPicType9_9);
        m_ChipNonePicType9.Add(m_uiTreasure.m_Sprite_ChipNonePicType9_1); 
        m_ChipNonePicType9.Add(m_uiTreasure.m_Sprite_ChipNonePicType9_2);
        m_ChipNonePicType9.Add(m_uiTreasure.m_Sprite_ChipNonePicType9_3);
        m_ChipNonePicType9.Add(m_uiTreasure.m_Sprite_ChipNonePicType9_4);
        m_ChipNonePicType9.Add(m_uiTreasure.m_Sprite_ChipNonePicType9_5);
        m_ChipNonePicType9.Add(m_uiTreasure.m_Sprite_ChipNonePicType9_6);
        m_ChipNonePicType9.Add(m_uiTreasure.m_Sprite_ChipNonePicType9_7);
        m_ChipNonePicType9.Add(m_uiTreasure.m_Sprite_ChipNonePicType9_8);
        m_ChipNonePicType9.Add(m_uiTreasure.m_Sprite_ChipNonePicType9_9);

        // Each logo gets the shared click handler. A slot with no table entries is hidden;
        // otherwise its name and icon come from the element keyed e.Count - 1.
        for (int i = 0; i < m_sBnTreasureLogo.Count; i++)
        {
            UIEventListener.Get(m_sBnTreasureLogo[i]).onClick = OnTreasureLogoClicked;
            Dictionary<int, CData_Treasure_Element> e = CData_Treasure.GetInstance().GetValue_ByTreasureID(i + 1);
            if (e.Count == 0)
            {
                m_sBnTreasureLogo[i].SetActive(false);
            }
            else
            {
                m_sLbTreasureName[i].text = e[e.Count - 1].m_TreasureName;
                m_sSpTreasureIcon[i].spriteName = e[e.Count - 1].m_TreasureIcon;
            }
        }

        // All three chip grids share one handler, which works out the chip from the clicked
        // object.
        for (int i = 0; i < m_ChipPicType4.Count; i++)
        {
            UIEventListener.Get(m_ChipPicType4[i].gameObject).onClick = OnChipPicClicked;
        }
        for (int i = 0; i < m_ChipPicType6.Count; i++)
        {
            UIEventListener.Get(m_ChipPicType6[i].gameObject).onClick = OnChipPicClicked;
        }
        for (int i = 0; i < m_ChipPicType9.Count; i++)
        {
            UIEventListener.Get(m_ChipPicType9[i].gameObject).onClick = OnChipPicClicked;
        }
    }

    /// <summary>
    /// Searches all three grids, because only the active layout holds the clicked object. It opens
    /// the tip frame at the chip's world position with the treasure id (slot + 1) and the one-based
    /// chip number. For example, the third 6-grid chip on slot 0 gives treasure 1, chip 3.
    /// </summary>
    public void OnChipPicClicked(GameObject go)
    {
        for (int i = 0; i < m_ChipPicType4.Count; i++)
        {
            if (m_ChipPicType4[i].gameObject == go)
            {
                Vector3 pos = m_ChipPicType4[i].transform.TransformPoint(Vector3.zero);
                TreasureTipData tipData = new TreasureTipData(pos, m_curSelTreasure + 1, i + 1);
                Mgr.UI.Active(FrameID.FRAME_TREASURETIP, tipData);
                return;
            }
        }
        for (int i = 0; i < m_ChipPicType6.Count; i++)
        {
            if (m_ChipPicType6[i].gameObject == go)
            {
                Vector3 pos = m_ChipPicType6[i].transform.TransformPoint(Vector3.zero);
                TreasureTipData tipData = new TreasureTipData(pos, m_curSelTreasure + 1, i + 1);
                Mgr.UI.Active(FrameID.FRAME_TREASURETIP, tipData);
                return;
            }
        }
        for (int i = 0; i < m_ChipPicType9.Count; i++)
        {
            if (m_ChipPicType9[i].gameObject == go)
            {
                Vector3 pos = m_ChipPicType9[i].transform.TransformPoint(Vector3.zero);
                TreasureTipData tipData = new TreasureTipData(pos, m_curSelTreasure + 1, i + 1);
                Mgr.UI.Active(FrameID.FRAME_TREASURETIP, tipData);
                return;
            }
        }
    }
    
    /// <summary>
    /// Icon colors are refreshed on every click. The full redraw runs only when a different slot is
    /// clicked; it destroys the current model so that CreatModel, which skips when a model exists,
    /// can build the new one.
    /// </summary>
    public void OnTreasureLogoClicked(GameObject go)
    {
        SetTreasureState();
        for (int i = 0; i < m_sBnTreasureLogo.Count; i++)
        {
            if ((go == m_sBnTreasureLogo[i]) && (i != m_curSelTreasure))
            {
                GameObject.Destroy(m_model);
                m_model = null;
                m_curSelTreasure = i;
                ShowSliderTreasure(i);
            }
        }
    }

    public void GoToNextTreasure()
    {
        if (m_curSelTreasure < m_sBnTreasureLogo.Count)
        {
            GameObject go = m_sBnTreasureLogo[m_curSelTreasure];
            // Setting -1 first makes the "i != m_curSelTreasure" test in OnTreasureLogoClicked
            // pass even for the slot that is already selected, so the same weapon is redrawn. The
            // method does nothing when the current slot is past the end of the list.
            m_curSelTreasure = -1;
            OnTreasureLogoClicked(go);
        }
    }
    
    /// <summary>
    /// Scrolls the slot list so the selected slot lines up. It first cancels the panel's world x,
    /// then adds the list's local x, then moves 140 units left per slot index (slot 3 gives -420).
    /// Finally it clamps the result to the scroll bounds.
    /// </summary>
    public void SetTreasureSliderDst()
    {
        UIScrollView scroll = m_uiTreasure.m_GameObject_TreasureListPanel.GetComponent<UIScrollView>();
        scroll.MoveAbsolute(new Vector3(-m_uiTreasure.m_GameObject_TreasureListPanel.transform.position.x, 0, 0));
        scroll.MoveRelative(new Vector3(m_uiTreasure.m_GameObject_TreasureList.transform.localPosition.x, 0 , 0));
        scroll.MoveRelative(new Vector3(-m_curSelTreasure * 140, 0, 0));
        scroll.RestrictWithinBounds(true, true, false);
    }

    /// <summary>
    /// Owned treasures get a white icon and unowned ones a black icon, except that the first
    /// unowned slot in order stays white. For example, with slots 1-2 owned and 3-5 not, slots 1, 2
    /// and 3 are white and slots 4 and 5 are black.
    /// </summary>
    public void SetTreasureState()
    {
        bool bHave = false;
        for (int i = 0; i < m_sBnTreasureLogo.Count; i++)
        {
            Dictionary<int, CData_Treasure_Element> e = CData_Treasure.GetInstance().GetValue_ByTreasureID(i + 1);
            if (e.Count == 0)
            {
                continue;
            }
            Color enableCol;
            Color disableCo;
            enableCol = new Color(1f, 1f, 1f, 1f);
            disableCo = new Color(0f, 0f, 0f, 1f);
            // IsGunHave takes one-based ids, so i + 1 is passed.
            m_sSpTreasureIcon[i].color = IsGunHave(i + 1) ? enableCol : disableCo;

            if(!IsGunHave(i + 1) && !bHave)
            {
                bHave = true;
                m_sSpTreasureIcon[i].color = enableCol;
            }
        }
    }

    /// <summary>
    /// Load callback for the treasure model. It does nothing if a model already exists, and it logs
    /// and returns on a failed load. Only objects with a SkinnedMeshRenderer move onto the GameUI
    /// layer. The model is scaled by 256, tilted -90 on X, turned to the start yaw and offset 110
    /// left and to z -100 under the model anchor.
    /// </summary>
    void CreatModel(UnityEngine.Object obj)
    {
        if (m_model)
        {
            return;
        }

        if(null == obj)
        {
            ILog.Debug("Load Model " + m_HeroModelName + " failed!");
            return;
        }

        m_model = GameObject.Instantiate(obj, new Vector3(0,0,0), Quaternion.identity) as GameObject;

        SkinnedMeshRenderer[] smr = m_model.GetComponentsInChildren<SkinnedMeshRenderer>();
        int uiLayer = LayerMask.NameToLayer("GameUI");
        foreach (var s in smr) 
        {
            s.gameObject.layer = uiLayer;
        }

        m_model.transform.parent = m_uiTreasure.m_GameObject_TreasureModelPos.transform;
        m_model.transform.localScale = new Vector3(256, 256, 256);
        m_model.transform.localRotation = Quaternion.Euler(-90,m_srcRotY,0);
        m_model.transform.localPosition = new Vector3(m_model.transform.localPosition.x - 110, m_model.transform.localPosition.y, -100);
        ChangeRenderQueue.SetGoBeforeTarget(m_model, m_uiTreasure.m_Sprite_TreasureListArrawLeft);

        // Stores the swing endpoints that Update rotates between, starting from the yaw applied
        // above.
        quaSrc = m_model.transform.localRotation;
        Vector3 eulerAngles = new Vector3(-90, m_dstRotY, 0);
        quaDst = Quaternion.Euler(eulerAngles);
    }

    /// <summary>
    /// Id is a prerequisite treasure id, where 0 means none. It returns true while that
    /// prerequisite has fewer chips than table elements, and then writes the prerequisite's name
    /// into the unlock label. Callers treat true as locked. For example, if prerequisite 2 has 6
    /// elements and slot 1 holds 4 chips, it returns true.
    /// </summary>
    bool HavePreGun(int id)
    {
        if (id == 0)
        {
            return false;
        }
        Dictionary<int, CData_Treasure_Element> dic = CData_Treasure.GetInstance().GetValue_ByTreasureID(id);
        if (dic.Count == 0)
        {
            return false;
        }

        if (GetCurChip(id - 1) < dic.Count)
        {
            m_uiTreasure.m_Label_UnlockedGun.text = dic[dic.Count - 1].m_TreasureName;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Fills the detail texts and lock state, and disables the get-chip button while locked. At
    /// full completion (curChip == e.Count) it requests the model and the full-set effect and hides
    /// the chip grid.
    /// </summary>
    void ShowCurTreaInfo(Dictionary<int, CData_Treasure_Element> e, bool bShowGunLock , int curChip, TreasyreAllChipNum type, int curSliderTrea)
    {
        m_uiTreasure.m_Label_Treasurename_general.text = e[e.Count - 1].m_TreasureName;
        m_uiTreasure.m_Label_TreasureStory.text = e[e.Count - 1].m_TreasureStory;
        m_uiTreasure.m_Label_TreasurePS.text = e[e.Count - 1].m_TreasurePS;
        m_uiTreasure.m_GunLocked.SetActive(bShowGunLock);
        m_uiTreasure.m_Button_GetChip.GetComponent<UIButton>().isEnabled = !bShowGunLock;

        if (e.Count == curChip)
        {
            m_HeroModelName = e[e.Count - 1].m_TreasureModel;

            Game.ResourceManager.Instance.AddTaskLoad(m_HeroModelName, CreatModel);
            CreateEffectTreasureFullKeep();
        }
        m_uiTreasure.m_GameObject_FinishText.SetActive(e.Count == curChip);
        m_uiTreasure.m_GameObject_NoClear.SetActive(bShowGunLock);
        m_uiTreasure.m_GameObject_ChipInfo.SetActive(!bShowGunLock && !(e.Count == curChip));

        m_uiTreasure.m_GameObject_TreasureMain.SetActive(e.Count == curChip ? false : true);
        m_uiTreasure.m_Label_NextChipIndex.text = (curChip + 1).ToString();

        // Attribute pairs sit at m_EnumAttr[i] (id) and [i+1] (value) for i = 0, 2, 4, 6. The
        // label shows the first attribute whose value differs between element curChip+1 and
        // curChip. For example, 30 against 20 shows "+10". With no chips yet, it shows element 1's
        // first non-zero value. The bound curChip <= type - 1 keeps curChip+1 within the count.
        for (int i = 0; i < 7; i += 2)
        {
            if (0 < curChip && curChip <= (int)type - 1 && e[curChip + 1].m_EnumAttr[i + 1] != e[curChip].m_EnumAttr[i + 1])
            {
                // Removes the first three characters of the enum name to build the key for the
                // attribute-name lookup.
                string attName = ((CData_Hero_Element.emAttr)e[curChip + 1].m_EnumAttr[i]).ToString().Remove(0, 3);
                string att = DataHelper.GetValue_ByIndex_AttributeName(attName).m_Name;
                m_uiTreasure.m_Label_ChipAddValueText.text = att + "+" + (e[curChip + 1].m_EnumAttr[i + 1] - e[curChip].m_EnumAttr[i + 1]);
                break;
            }
            else if (curChip == 0 && e[1].m_EnumAttr[i + 1] != 0) 
            {
                string attName = ((CData_Hero_Element.emAttr)e[1].m_EnumAttr[i]).ToString().Remove(0, 3);
                string att = DataHelper.GetValue_ByIndex_AttributeName(attName).m_Name;
                m_uiTreasure.m_Label_ChipAddValueText.text = att + "+" + e[1].m_EnumAttr[i + 1];
                break;
            }
        }
    }
    /// <summary>
    /// Shows every chip. Only the chip at index curChip, the next one to collect, can run its color
    /// tween, and only when bShowChip is true.
    /// </summary>
    void ShowChipPic(List<UISprite> chipPic, int curChip, bool bShowChip = false)
    {
        for (int i = 0; i < chipPic.Count; i++)
        {
            chipPic[i].gameObject.SetActive(true);
            TweenColor tween = chipPic[i].GetComponent<TweenColor>();
            if (tween != null)
            {
                tween.enabled = i != curChip ? false : bShowChip;
            }
        }
    }
    /// <summary>
    /// Chip i takes its picture from element i+1. The atlas is matched by the name prefix plus the
    /// element's atlas suffix, and the sprite name is set even when no atlas matches.
    /// </summary>
    void SetChipPicAtlas(List<UISprite> chipPic, Dictionary<int, CData_Treasure_Element> e)
    {
        for (int i = 0; i < chipPic.Count; i++)
        {
            UIAtlas atlas = null;
            for (int j = 0; j < mapAtlas.Count; j++)
            {
                if (("newUIsource_UIGunMap" + e[i + 1].m_TreasureChipPicAtlas) == mapAtlas[j].name)
                {
                    atlas = mapAtlas[j];
                    break;
                }
            }
            if (atlas != null)
            {
                chipPic[i].atlas = atlas;
            }
                
            chipPic[i].spriteName = e[i + 1].m_TreasureChipPic;
        }
    }
    /// <summary>
    /// Only the overlay at index curChip, the next chip, is shown, and the next-chip effect is
    /// requested there. Chips below curChip get the active color and the rest get the dark one. For
    /// example, with curChip 2 of 4, chips 0 and 1 are white, chips 2 and 3 are dark and overlay 2
    /// is shown. At full completion no overlay index matches, so no effect is requested.
    /// </summary>
    void SetChipNonePic(List<UISprite> chipPic, List<UISprite> chipNonePic, int curChip, Color activeCol, Color deactiveCol)
    {
        for (int i = 0; i < chipNonePic.Count; i++)
        {
            chipNonePic[i].gameObject.SetActive(curChip == i);
            if (curChip == i)
            {
                effectPosobj = chipNonePic[i];
                Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName, PlayEffStart);
            }
            if (curChip > i)
            {
                chipPic[i].color = activeCol ;
            }
            else
            {
                chipPic[i].color = deactiveCol;
            }
        }
    }
    /// <summary>
    /// The table is read for m_curSelTreasure, not curSliderTreasure. m_type is saved for DeActive,
    /// and effectPosobj gets a default before SetChipNonePic can move it. The grid tweens stay off
    /// while the treasure is locked.
    /// </summary>
    public void ShowTreasureChip(int curSliderTreasure, TreasyreAllChipNum type, int curChip)
    {
        m_type = type;
        effectPosobj = m_ChipNonePicType4[0];
        Dictionary<int, CData_Treasure_Element> e = CData_Treasure.GetInstance().GetValue_ByTreasureID(m_curSelTreasure + 1);
        if(e.Count == 0)
        {
            return;
        }
        bool bShowGunLock = HavePreGun(e[e.Count - 1].m_NeedTreasureID);
        ShowCurTreaInfo(e, bShowGunLock, curChip, type, curSliderTreasure);

        Color enableCol = new Color(1f, 1f, 1f);
        // The dark grey used for chips that are not yet collected.
        Color disableCo = new Color(41f / 255f, 41f / 255f, 41f / 255f);
        switch (type)
        {
            case TreasyreAllChipNum.Four:
                ShowChipPic(m_ChipPicType4, curChip, bShowGunLock ? false : true);
                SetChipPicAtlas(m_ChipPicType4, e);
                SetChipNonePic(m_ChipPicType4, m_ChipNonePicType4, curChip, enableCol, disableCo);
                break;
            case TreasyreAllChipNum.Six:
                ShowChipPic(m_ChipPicType6, curChip, bShowGunLock ? false : true);
                SetChipPicAtlas(m_ChipPicType6, e);
                SetChipNonePic(m_ChipPicType6, m_ChipNonePicType6, curChip, enableCol, disableCo);
                break;
            case TreasyreAllChipNum.Nine:
                ShowChipPic(m_ChipPicType9, curChip, bShowGunLock ? false : true);
                SetChipPicAtlas(m_ChipPicType9, e);
                SetChipNonePic(m_ChipPicType9, m_ChipNonePicType9, curChip, enableCol, disableCo);
                break;
            case TreasyreAllChipNum.Five:
                break;
        }        
    }
    /// <summary>
    /// Returns the sprite list for the last shown layout; Five or any other value falls back to the
    /// 4-chip list.
    /// </summary>
    private List<UISprite> GetChipPics()
    {
        switch (m_type)
        {
            case TreasyreAllChipNum.Four:
                return m_ChipPicType4;
            case TreasyreAllChipNum.Six:
                return m_ChipPicType6;
            case TreasyreAllChipNum.Nine:
                return m_ChipPicType9;
        }

        return m_ChipPicType4;
    }
    /// <summary>
    /// Stores the level first, because the load callback PlayEffStartModelBackLight reads
    /// m_curShowPicID when it runs. The same range guard applies (1 to Count - 1). The Five case
    /// keeps the 4-chip effect name.
    /// </summary>
    public void ShowEffectTreasureLight(int level)
    {
        m_curShowPicID = level;
        Dictionary<int, CData_Treasure_Element> e = CData_Treasure.GetInstance().GetValue_ByTreasureID(m_curSelTreasure + 1);
        if (e.Count == 0 || e.Count <= m_curShowPicID || m_curShowPicID == 0)
        {
            return;
        }
        string effectName = _keepEffectTreasureLight;
        switch ((TreasyreAllChipNum)e.Count)
        {
            case TreasyreAllChipNum.Four:
                effectName = _keepEffectTreasureLight;
                break;
            case TreasyreAllChipNum.Six:
                effectName = _keepEffectTreasureLight6;
                break;
            case TreasyreAllChipNum.Nine:
                effectName = _keepEffectTreasureLight9;
                break;
            case TreasyreAllChipNum.Five:
                break;
        }
        Game.ResourceManager.Instance.AddTaskLoad(effectName, PlayEffStartModelBackLight);
    }
    string GetAttName(int id)
    {
        string attName = ((CData_Hero_Element.emAttr)id).ToString().Remove(0, 3);
        return DataHelper.GetValue_ByIndex_AttributeName(attName).m_Name;
    }
    /// <summary>
    /// Queues one text for each attribute changed by chip curChip. Chip 1 uses absolute values, and
    /// later chips use the difference from the previous chip. For example, defense 15 at chip 3
    /// against 10 at chip 2 queues "name+5", and zero changes are skipped. Update shows the texts.
    /// </summary>
    public void ShowFlyNumber(int curSliderTreasure, int curChip)
    {
        string addValue = string.Empty;
        CData_Treasure_Element e = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(curSliderTreasure, curChip);
        if (e.GetError() || curChip <= 0)
        {
            return;
        }
        for (int i = 0; i < 7; i += 2)
        {
            if (1 == curChip)
            {
                addValue = GetAttName(e.m_EnumAttr[i]) + "+" + e.m_EnumAttr[i + 1];
                if (e.m_EnumAttr[i + 1] != 0)
                {
                    m_lFlyNummber.Add(addValue);
                }
                addValue = "";
            }
            else
            {
                CData_Treasure_Element preEle = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(curSliderTreasure, curChip - 1);
                if (e.GetError() || curChip <= 0)
                {
                    return;
                }
                addValue = GetAttName(preEle.m_EnumAttr[i]) + "+" + (e.m_EnumAttr[i + 1] - preEle.m_EnumAttr[i + 1]);
                if (e.m_EnumAttr[i + 1] - preEle.m_EnumAttr[i + 1] != 0)
                {
                    m_lFlyNummber.Add(addValue);
                }
                addValue = "";
            }
        }
    }
    /// <summary>
    /// Re-enables an existing full-set effect at once and also requests the load; the callback only
    /// reactivates when an instance exists.
    /// </summary>
    public void CreateEffectTreasureFullKeep()
    {
        if (keepeffectModelBack != null)
        {
            keepeffectModelBack.SetActive(true);
        }

        Game.ResourceManager.Instance.AddTaskLoad(_keepEffectTreasureFull, PlayEffStartModelBackKeep);
    }
    /// <summary>
    /// Always hides the full-set effect. When bFromLevleUp is true, the chip light effects are left
    /// running.
    /// </summary>
    public void CloseEffectTreasureFull(bool bFromLevleUp = false)
    {
        if (keepeffectModelBack)
        {
            keepeffectModelBack.SetActive(false);
        }
        if (!bFromLevleUp)
        {
            if (keepeffectModelBackLight)
            {
                keepeffectModelBackLight.SetActive(false);
            }
            if (keepeffectModelBackLight6)
            {
                keepeffectModelBackLight6.SetActive(false);
            }
            if (keepeffectModelBackLight9)
            {
                keepeffectModelBackLight9.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Redraws the whole slot strip and, for the selected slot, the detail view. The loop stops at
    /// the shorter of the logo list and m_vecTreasure. CloseEffectTreasureFull runs before
    /// ShowTreasureChip, so the full-set effect is hidden before it can be re-enabled.
    /// </summary>
    public void ShowSliderTreasure(int curTreasure, bool bFromLevelUp = false)
    {
        m_uiTreasure.m_Label_ProTreasureValue.text = "";
        m_dAllAddValue.Clear();
        for (int i = 0; i < m_sBnTreasureLogo.Count && i < UnitySystemConf.SystemData.m_vecTreasure.Count; i++)
        {
            Dictionary<int, CData_Treasure_Element> e = CData_Treasure.GetInstance().GetValue_ByTreasureID(i + 1);
            // A slot with no table data gets a disabled button and hidden markers, and is skipped
            // in the totals.
            if (e.Count == 0)
            {
                m_sBnTreasureLogo[i].GetComponent<UIButton>().state = UIButtonColor.State.Disabled;
                m_sSPTreasureHaved[i].gameObject.SetActive(false);
                m_sSpTreasurePs[i].gameObject.SetActive(false);
                m_sLbTreasureName[i].gameObject.SetActive(false);
                m_sSpTreasureSelect[i].gameObject.SetActive(false);
                continue;
            }
            if (i == curTreasure)
            {
                CloseEffectTreasureFull(bFromLevelUp);
                int curChip = GetCurChip(i);
                ShowTreasureChip(i, (TreasyreAllChipNum)e.Count, curChip);

                // Exactly one of the grid containers is shown, chosen by the element count.
                m_uiTreasure.m_GameObject_TreasureMainType_4.SetActive(4 == e.Count ? true : false);
                m_uiTreasure.m_GameObject_TreasureMainType_6.SetActive(6 == e.Count ? true : false);
                m_uiTreasure.m_GameObject_TreasureMainType_9.SetActive(9 == e.Count ? true : false);
                ShowNextChipInfo(i, GetCurChip(i));
            }
            // Adds the element at the slot's current chip level to the totals. For example, attack
            // 20 on one slot and attack 5 on another sums to 25. A slot with 0 chips adds nothing.
            int curValue = GetCurChip(i);
            if (curValue <= e.Count)
            {
                for (int j = 0; j < 7; j += 2)
                {
                    if (curValue != 0)
                    {
                        if (!m_dAllAddValue.ContainsKey(e[curValue].m_EnumAttr[j]))
                        {
                            m_dAllAddValue.Add(e[curValue].m_EnumAttr[j], e[curValue].m_EnumAttr[j + 1]);
                        }
                        else
                        {
                            int value = (int)m_dAllAddValue[e[curValue].m_EnumAttr[j]];
                            m_dAllAddValue[e[curValue].m_EnumAttr[j]] = value + e[curValue].m_EnumAttr[j + 1];
                        }
                    }
                }
            }
            // The selection marker is on only for curTreasure, and the owned marker only for a
            // completed slot.
            m_sSpTreasureSelect[i].gameObject.SetActive(!(i != curTreasure));
            if (UnitySystemConf.SystemData.m_vecTreasure.Count > i)
            {
                m_sSPTreasureHaved[i].gameObject.SetActive(e.Count == curValue);
            }

            // The craft badge needs three things: the treasure is not complete, the bag count of
            // element 1's needed item is at least the next chip's required amount, and the
            // treasure is not locked by its prerequisite.
            bool bCanCompose = (curValue < e.Count &&
                StaticMethod.GetItemNumInBag(e[1].m_NeedItemID) >= e[curValue + 1].m_NeedItemNum &&
                !HavePreGun(e[e.Count - 1].m_NeedTreasureID)) ? true : false;
            m_sSpTreasurePs[i].gameObject.SetActive(bCanCompose);
        }
        // Rebuilds the totals label with one "name+value" line per attribute.
        foreach (KeyValuePair<int, int> key in m_dAllAddValue)
        {
            string attName = ((CData_Hero_Element.emAttr)key.Key).ToString().Remove(0, 3);
            string att = DataHelper.GetValue_ByIndex_AttributeName(attName).m_Name;
            m_uiTreasure.m_Label_ProTreasureValue.text = m_uiTreasure.m_Label_ProTreasureValue.text + att + "+" + key.Value + "\n";
        }
    }

    /// <summary>
    /// A result of -1 does nothing. Any other non-zero result is passed to the item source frame. A
    /// result of 0 sends the upgrade request with the one-based treasure id cast to a byte.
    /// </summary>
    public void OnGetChipButtonClicked(GameObject go)
    {
        int ret = TreasureData.GetInstance().IsItemEnoughForUpgrade(m_curSelTreasure);
        if (-1 == ret)
        {
            return;
        }

        if (0 != ret)
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, ret);
            return;
        }
        C2SMsgUpTreasureLevel_Req req = new C2SMsgUpTreasureLevel_Req();
        req.m_ucTreasureID = (byte)(m_curSelTreasure + 1);
        AppInvoker.CallServer((int)MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ, req);
    }

    /// <summary>
    /// Flips the property board's visibility on each click.
    /// </summary>
    public void OnAllAddValueClicked(GameObject go)
    {
        m_uiTreasure.m_GameObject_ProBoard.SetActive(!m_uiTreasure.m_GameObject_ProBoard.activeSelf);
    }

    /// <summary>
    /// A completed treasure shows the attribute totals of its element curChip. Otherwise it shows
    /// the next chip's picture, its first attribute bonus, the required item name and the "in
    /// bag/needed" count, such as 3/5. A curChip beyond the count returns before anything is reset.
    /// </summary>
    public void ShowNextChipInfo(int curSliderTreasure, int curChip)
    {
        m_dAllAddValue2.Clear();
        Dictionary<int, CData_Treasure_Element> e = CData_Treasure.GetInstance().GetValue_ByTreasureID(curSliderTreasure + 1);
        if (e.Count == 0 || e.Count < curChip)
        {
            return;
        }
        m_uiTreasure.m_GameObject_FinishInfo.SetActive(false);
        m_uiTreasure.m_Label_GunskillInfo.gameObject.SetActive(false);
        m_uiTreasure.m_Label_FinishTreasureValue.text = "";

        // At e.Count <= curChip with the earlier guard, curChip equals e.Count, so e[curChip] is
        // the completed element.
        if (e.Count <= curChip)
        {
            Dictionary<int, CData_Treasure_Element> dic = CData_Treasure.GetInstance().GetValue_ByTreasureID(curSliderTreasure + 1);
            if (dic.Count == 0 || dic.Count < curChip)
            {
                return;
            }
            for (int j = 0; j < 7; j += 2)
            {
                if (!m_dAllAddValue2.ContainsKey(e[curChip].m_EnumAttr[j]))
                {
                    m_dAllAddValue2.Add(e[curChip].m_EnumAttr[j], e[curChip].m_EnumAttr[j + 1]);
                }
                else
                {
                    int value = (int)m_dAllAddValue2[e[curChip].m_EnumAttr[j]];
                    m_dAllAddValue2[e[curChip].m_EnumAttr[j]] = value + e[curChip].m_EnumAttr[j + 1];
                }
            }

            foreach (KeyValuePair<int, int> key in m_dAllAddValue2)
            {
                string attName = ((CData_Hero_Element.emAttr)key.Key).ToString().Remove(0, 3);
                string att = DataHelper.GetValue_ByIndex_AttributeName(attName).m_Name;
                m_uiTreasure.m_Label_FinishTreasureValue.text = m_uiTreasure.m_Label_FinishTreasureValue.text + att + "+" + key.Value + "\n";
            }
        }
        else
        {
            UIAtlas atlas = null;
            for (int j = 0; j < mapAtlas.Count; j++)
            {
                if ("newUIsource_UIGunMap" + e[curChip + 1].m_TreasureChipPicAtlas == mapAtlas[j].name)
                {
                    atlas = mapAtlas[j];
                    break;
                }
            }
            if (atlas != null)
            {
                m_uiTreasure.m_Sprite_NextChipPic.atlas = atlas;
            }
            m_uiTreasure.m_Sprite_NextChipPic.spriteName = e[curChip + 1].m_TreasureChipPic;
            // Substring(3) drops the same three leading characters as Remove(0, 3) elsewhere.
            string attName = ((CData_Hero_Element.emAttr)e[curChip + 1].m_EnumAttr[0]).ToString().Substring(3);
            CData_AttributeName_Element att = DataHelper.GetValue_ByIndex_AttributeName(attName);
            // A missing attribute or item entry stops the method, so the labels after that point
            // keep their previous text.
            if (att.GetError())
            {
                return;
            }
            m_uiTreasure.m_Label_AllAddValue.text = att.m_Name + "+ " + e[curChip + 1].m_EnumAttr[1];

            CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(e[curChip + 1].m_NeedItemID);
            if (item.GetError())
            {
                return;
            }
            m_uiTreasure.m_Label_NeedItemName.text = item.m_ItemName;
            m_uiTreasure.m_Label_NeedItemNum.text = StaticMethod.GetItemNumInBag(e[curChip + 1].m_NeedItemID) + "/" + e[curChip + 1].m_NeedItemNum;
        }
    }
    
    /// <summary>
    /// Each frame in which m_flyTime exceeds m_flyGapTime shows one queued text from the pooled
    /// prefab and then resets the timer. If the pool returns null, the frame's model rotation is
    /// skipped as well.
    /// </summary>
    public override void Update()
    {
        base.Update();
        m_flyTime += UnityEngine.Time.deltaTime;
        if (m_flyTime > m_flyGapTime && m_lFlyNummber.Count > 0)
        {
            GameObject goshow = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowText);
            if (null == goshow)
            {
                return;
            }
            goshow.transform.localScale = Vector3.one;
            goshow.transform.parent = m_uiTreasure.transform;
            goshow.transform.GetComponent<UILabel>().text = m_lFlyNummber[0];
            goshow.SetActive(true);
            m_lFlyNummber.RemoveAt(0);
            m_flyTime = 0f;
        }
        // Wraps the timer so it does not keep growing while the queue is empty.
        if (m_flyTime > 100f)
        {
            m_flyTime = 0f;
        }

        // Rotates toward quaDst at 10 degrees per second, so the 40 degree swing from -20 to 20
        // takes 4 seconds. Once the model is at the target, m_curDelay counts up, and after
        // m_rotDelay the endpoints swap. Any frame spent moving resets the delay.
        if (null != m_model)
        {
            m_model.transform.localRotation = Quaternion.RotateTowards(m_model.transform.localRotation, quaDst, 10 * Time.deltaTime);
            if (m_model.transform.localRotation == quaDst)
            {
                if (m_curDelay > m_rotDelay)
                {
                    Quaternion newQua = quaSrc;
                    quaSrc = quaDst;
                    quaDst = newQua;
                }
                m_curDelay += UnityEngine.Time.deltaTime;
            }
            else
                m_curDelay = 0;
        }
    }
}
