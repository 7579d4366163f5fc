/*
 * Drives a result dialog that has two modes, chosen by bGetMysteryBoxUI. InitView takes the
 * UI_PVPCaseGetUI bindings, hooks the background click and adapts anchors. ActiveComplete then
 * calls ShowUI, which either shows an obtained mystery box (rank, name, icon, loaded effects) or
 * starts stepping through dicItems. In box mode a background click closes the dialog, and DeActive
 * then loads the main city scene. In reward mode each click calls PlayRewardA, which advances
 * m_nCurItemIndex: one item per click, then a centred row of all items, then close.
 * bGetMysteryBoxUI, m_nMysteryBoxID and dicItems must be set before ShowUI runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_PVPCaseGet_Dlg : UIBasePanel
{
    public UI_PVPCaseGetUI m_UIInfo;

    /// <summary>
    /// Entries are shown in the dictionary's enumeration order; key and value go as the first two
    /// arguments to StaticMethod.CreateItemIcon.
    /// </summary>
    public Dictionary<int, int> dicItems = new Dictionary<int, int>();
    /// <summary>
    /// Icons of the summary row built by PlayRewardA; they are destroyed whenever the rewards
    /// restart or the row is rebuilt.
    /// </summary>
    public List<GameObject> ItemUIList = new List<GameObject>();

    public bool bGetMysteryBoxUI = true;
    public int m_nMysteryBoxID;
    /// <summary>
    /// Step counter for reward mode: 0..Count-1 shows that single item, Count shows the summary
    /// row, and above Count closes the dialog.
    /// </summary>
    private int m_nCurItemIndex = 0;

    //新手箱中间间隔 
    private int nW = 10;
    //每个物品的像素宽度
    private int nItemW = 100;

    /// <summary>
    /// Box model instance set by CreateModel; DeActive destroys it in box mode.
    /// </summary>
    private GameObject m_MysteryBoxObj;
    /// <summary>
    /// Single-item icon of the current step; each step destroys it before creating the next.
    /// </summary>
    private GameObject m_ItemObj;
    private string _CaseEffectName = "god_light";
    private string _IocnEffectName = "Hero_get";

    /// <summary>
    /// Kept so that a repeated ShowModel destroys the previous case effect instead of stacking
    /// another one.
    /// </summary>
    private GameObject _CaseEffectObj;

    /// <summary>
    /// Baseline anchor positions are captured only once, so repeated SetScreenAdapt calls offset
    /// from the original layout rather than adding up.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopVec3;
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;

    public UI_PVPCaseGet_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.TYPE_ORDINARY)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        // base.DeActive runs first; in box mode, closing also starts the main city scene load and
        // removes the box model.
        if (bGetMysteryBoxUI == true)
        {
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, CTools.Instance().OnSwitchComplete);
            GameObject.Destroy(m_MysteryBoxObj);
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Content is filled only once activation completes, so ShowUI sees the mode and data set
        // by the caller.
        ShowUI();
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    public override void Update()
    {
        base.Update();
    }
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        // Returns while InitView has not yet assigned m_UIInfo.
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // When full screen is off and camera FOV adaptation is on, the anchors keep their layout
        // positions untouched.
        if (adapt.m_bUseFullScreen != true &&
            adapt.m_bUseCameraFov == true)
        {
            return;
        }
        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }

        //如果是适配到宽屏上，那么就注意了，改变的应该是X轴上的值，如果是4仔细屏，就应该改变Y轴上的值
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, adapt.m_fAdaptDeltaY, 0);
        // Corners move outward on both axes; for example DeltaX 20 and DeltaY 0 shift TopLeft 20
        // left and TopRight 20 right, with no vertical change.
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-adapt.m_fAdaptDeltaX, adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(adapt.m_fAdaptDeltaX, adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-adapt.m_fAdaptDeltaX, -adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(adapt.m_fAdaptDeltaX, -adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-adapt.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(adapt.m_fAdaptDeltaX, 0, 0);     
    }
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_PVPCaseGetUI>();

        // The background sprite is the only input shown that advances the dialog.
        UIEventListener.Get(m_UIInfo.m_Sprite_MapBG.gameObject).onClick = OnBtnGotoNext;
        // Called after m_UIInfo is assigned so that the null guard in SetScreenAdapt passes.
        SetScreenAdapt();
    }

    void OnBtnGotoNext(GameObject go)
    {
        if (bGetMysteryBoxUI)
        {
            DeActive();
        }
        else
        {
            PlayRewardA();
        }
    }

    public void ShowUI()
    {
        // IconGet is visible only in reward mode, and Shake plus CaseGetPos only in box mode.
        m_UIInfo.m_GameObject_IconGet.SetActive(!bGetMysteryBoxUI);
        m_UIInfo.m_GameObject_Shake.SetActive(bGetMysteryBoxUI);
        m_UIInfo.m_GameObject_CaseGetPos.SetActive(bGetMysteryBoxUI);

        if (bGetMysteryBoxUI)
        {
            ShowModel();
        }
        else
        {
            ShowReward();
        }
    }


    public void ShowModel()
    {
        CData_MysteryBoxType_Element MysteryBoxInfo = CData_MysteryBoxType.GetInstance().GetValue_ByMysteryBoxID(m_nMysteryBoxID);
        if (MysteryBoxInfo.GetError() == false)
        {
            m_UIInfo.m_Sprite_CaseGetIcon.spriteName = MysteryBoxInfo.m_MysteryBoxModel;
        }

        //显示段位
        CData_PVPArenaSetting_Element SettingInfo = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        // The rank name comes from the player's current ladder index, not from the box data.
        m_UIInfo.m_Label_DanName.text = SettingInfo.m_PVPRankName;

        CData_Item_Element itemInfo = CData_Item.GetInstance().GetValue_ByItemID(MysteryBoxInfo.m_MysteryBoxItemID);
        m_UIInfo.m_Label_CaseName.text = itemInfo.m_ItemName;
        // Plays the tweens on the case position forward each time the box is shown.
        StaticMethod.SafePlayUITweener(m_UIInfo.m_GameObject_CaseGetPos.transform, true);

        if (_CaseEffectObj != null)
        {
            GameObject.Destroy(_CaseEffectObj);
        }

        // Both effects are created in their callbacks when the resources are delivered, attached
        // to their anchor sprites.
        Game.ResourceManager.Instance.AddTaskLoad(_CaseEffectName, CallBackCaseEffect);
        Game.ResourceManager.Instance.AddTaskLoad(_IocnEffectName, CallBackIocnEffect);
    }

    public void CreateModel(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // Uniform scale applied to the model relative to the CaseGetPos parent.
        float scale = 40f;

        m_MysteryBoxObj = GameObject.Instantiate(obj) as GameObject;
        m_MysteryBoxObj.transform.parent = m_UIInfo.m_GameObject_CaseGetPos.transform;
        m_MysteryBoxObj.transform.localRotation = Quaternion.identity;
        m_MysteryBoxObj.transform.localScale = Vector3.one * scale;
        m_MysteryBoxObj.transform.localPosition =Vector3.zero;
        SkinnedMeshRenderer[] renders = m_MysteryBoxObj.GetComponentsInChildren<SkinnedMeshRenderer>();

        foreach (SkinnedMeshRenderer r in renders)
        {
            // Only objects carrying a SkinnedMeshRenderer are moved to layer 11; other child
            // objects keep their layer.
            r.gameObject.layer = 11;
        }
    }

    public void CallBackIocnEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }

        // Spawned at the anchor's world position and then parented; setting transform.parent keeps
        // that world position.
        GameObject effectObj = GameObject.Instantiate(obj, m_UIInfo.m_Effect_IconGetPos.transform.position, Quaternion.identity) as GameObject;
        // Render order is set against the anchor sprite before the effect is parented under it.
        ChangeRenderQueue.SetGoBeforeTarget(effectObj, m_UIInfo.m_Effect_IconGetPos);
        effectObj.transform.parent = m_UIInfo.m_Effect_IconGetPos.transform;
    }

    public void CallBackCaseEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }

        _CaseEffectObj = GameObject.Instantiate(obj, m_UIInfo.m_Effect_CaseGetPos.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(_CaseEffectObj, m_UIInfo.m_Effect_CaseGetPos);
        _CaseEffectObj.transform.parent = m_UIInfo.m_Effect_CaseGetPos.transform;
    }

    public void ShowReward()
    {
        // Restarts the sequence: clears any earlier summary icons and resets the step to the first
        // item.
        foreach (GameObject go in ItemUIList)
        {
            GameObject.Destroy(go);
        }
        ItemUIList.Clear();

        m_nCurItemIndex = 0;
        PlayRewardA();
    }

    public void PlayRewardA()
    {
        // With an empty dicItems the first call takes the summary branch with no icons and sets
        // the step to 1, so the next click closes.
        if (m_nCurItemIndex > dicItems.Count)
        {
            DeActive();
        }
        else if (m_nCurItemIndex == dicItems.Count)
        {
            // For the summary row the IconGet tweens are only reset, not played again.
            UITweener[] tweenList = m_UIInfo.m_GameObject_IconGet.GetComponents<UITweener>();
            foreach (UITweener t in tweenList)
            {
                if (null == t)
                {
                    continue;
                }
                t.ResetToBeginning();
            }

            foreach (GameObject go in ItemUIList)
            {
                GameObject.Destroy(go);
            }
            ItemUIList.Clear();

            // The last single-item icon is removed so that only the row remains.
            GameObject.Destroy(m_ItemObj);

            int nItem = dicItems.Count;
            // Half the row width; for 3 items: 0.5*3*100 + 0.5*2*10 = 160, so vStart.x = -160 + 50
            // = -110, and the icons sit at -110, 0 and 110, centred on the parent.
            float fSumWidth = 0.5f * nItem * nItemW + 0.5f * (nItem - 1) * nW;
            Vector3 vStart = new Vector3(-fSumWidth + nItemW / 2, 0, 0);
            foreach (KeyValuePair<int, int> kv in dicItems)
            {
                GameObject itemGo = StaticMethod.CreateItemIcon(kv.Key, kv.Value, m_UIInfo.m_GameObject_IconGet, vStart, 1f, true);
                vStart += new Vector3(nItemW + nW, 0, 0);
                ItemUIList.Add(itemGo);
            }
            // Moves the step past Count, so the next click closes the dialog.
            m_nCurItemIndex++;
        }
        else
        {
            // Dictionary has no positional access, so the code scans entries until it reaches the
            // m_nCurItemIndex-th one.
            int i = 0;
            foreach (KeyValuePair<int, int> kv in dicItems)
            {
                if (m_nCurItemIndex == i)
                {
                    GameObject.Destroy(m_ItemObj);
                    m_ItemObj = StaticMethod.CreateItemIcon(kv.Key, kv.Value, m_UIInfo.m_GameObject_IconGet, Vector3.zero, 1f, true);
                    m_nCurItemIndex++;
                    break;
                }
                i++;
            }

            // Resetting before playing makes each new item animate from its start state instead of
            // the tween's current state.
            UITweener[] tweenList = m_UIInfo.m_GameObject_IconGet.GetComponents<UITweener>();
            foreach (UITweener t in tweenList)
            {
                if (null == t)
                {
                    continue;
                }
                t.ResetToBeginning();
            }
            StaticMethod.SafePlayUITweener(m_UIInfo.m_GameObject_IconGet.transform, true);
            StaticMethod.SafePlayUITweener(m_UIInfo.m_GameObject_Shake.transform, true);
        }
    }
}
