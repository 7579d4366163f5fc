/*
 * Manages one NGUI window built from a pooled prefab. The constructor resolves the prefab name and
 * tries at once to instantiate it under the UI root. Active shows an existing instance. Otherwise
 * it loads the prefab through UIPrefabPool with OnLoadComplete as the callback, which rebuilds the
 * instance and shows it only when the load came from an activation rather than PreLoadRes. Showing
 * marks the frame active, enables its object, sets NGUI depth and z position from the priority,
 * then refreshes the view and may start a tutorial guide. DeActive hides the object and tells the
 * UI manager; DeInitView and Destory destroy the instance.
 */
using System;
using UnityEngine;
using Enum_PrefabName = CResourceLogicMgr.Enum_PrefabName;

public class BaseFrame : IFrame
{
    #region 属性
    //是否是全屏UI界面，是的话 将3D摄像机隐藏，界面上看不到模型
    public bool bFullScreenUI = false;
    public bool bHistory = false;
    /// <summary>
    /// UI是否被激活;挂到Actived属性上
    /// </summary>
    public bool actived = false;
    public FrameID frameID = FrameID.INVALID;
    private Enum_PrefabName prefabName;
    public UnityEngine.GameObject frameObj = null;
    public UIPanel panel = null;
    internal string name = "";    //prefab名字
    bool needFresh = false;

    /// <summary>
    /// 是否有UI打开的动效
    /// false：表示没有动画效果；true：表示有动画效果
    /// </summary>
    public bool bEffect = false;

    /// <summary>
    /// The order matters: name must be set before init(), because init looks the prefab up by name.
    /// The impower setter already runs InitDepth here, but that returns at once while frameObj is
    /// still null.
    /// </summary>
    public BaseFrame(FrameID id, Enum_PrefabName resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
    {
        frameID = id;
        impower = _impower;
        prefabName = resName;
        name = UIPrefabPool.Instance().ResName(resName);
        init();
    }
    public bool Actived
    {
        get
        {
            return actived;
        }
    }

    public GameObject FrameObj
    {
        get
        {
            return frameObj;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
    }
    private int _depth = 0;
    public int depth
    {
        get
        {
            return _depth;
        }
        set
        {
            _depth = value;
        }
    }
    private bool _bCreate = false;
    public bool BeCreate
    {
        get
        {
            return _bCreate;
        }
    }
    private eUIPrioType _impower = eUIPrioType.Prio_Default;
    /// <summary>
    /// UI优先级
    /// </summary>
    public eUIPrioType impower
    {
        get
        {
            return _impower;
        }
        // Setting the priority calls InitDepth again, so on a built frame it moves the frame to
        // its new depth and z layer at once.
        set
        {
            _impower = value;
            InitDepth();
        }
    }
    #endregion

    #region 虚函数
    //向外提供接口用，节点检索
    public virtual Component GetGuideComponent(string id, string name)
    {
        return null;
    }
    public virtual GameObject GetGuideObj(string id, string name)
    {
        return null;
    }
    bool bPreLoadAndActive = false;

    /// <summary>
    /// Maps the priority to a base depth and a z offset. Prio_Default sets depth 1500 and returns
    /// right away, so its z position, root panel and scroll panels are left unchanged. Unknown
    /// priorities return without changing depth.
    /// </summary>
    public virtual void InitDepth()
    {
        if (frameObj == null)
            return;
        var fTransform = frameObj.transform;
        var position = fTransform.localPosition;

        switch (_impower)
        {
            case eUIPrioType.Prio_Default:
                {
                    depth = 1500;
                    return;
                }
            case eUIPrioType.Prio_MainUI:
                {
                    depth = 1550;
                    break;
                }
            case eUIPrioType.Prio_Window:
                {
                    depth = 1600;
                    fTransform.localPosition = new Vector3(position.x, position.y, 1000);
                    break;
                }
            /* 常规面板以基础深度开始，随后每打开一个常规面板，深度就+1，最多
             增加至极限1800，如此确保所有的常规面板不大于Dialog窗口的深度 */
            case eUIPrioType.Prio_Panel:
                {
                    // Adds the UI manager's offset for this frame to 1700. For example, an offset
                    // of 40 gives depth 1740 and z -1740, while an offset of 150 gives 1850, which
                    // is clamped to 1800 (the Dialog depth).
                    int dynamicdepth = DyPanelDepth(frameID, 1700);
                    depth = 1700 + dynamicdepth;
                    if (depth > 1800)
                        depth = 1800;//防止出现超过Dialog窗口出现的问题
                    fTransform.localPosition = new Vector3(position.x, position.y, -depth);
                    break;
                }
            case eUIPrioType.Prio_Dialog:
                {
                    depth = 1800;

                    fTransform.localPosition = new Vector3(position.x, position.y, -11500);
                    break;
                }
            case eUIPrioType.Prio_Prompt:
                {
                    depth = 1900;
                    fTransform.localPosition = new Vector3(position.x, position.y, -11800);
                    break;
                }
            case eUIPrioType.Prio_Effect:
                {
                    depth = 2000;
                    fTransform.localPosition = new Vector3(position.x, position.y, -12000);
                    break;
                }
            case eUIPrioType.Prio_TopLayer:
                {
                    depth = 2100;
                    fTransform.localPosition = new Vector3(position.x, position.y, -12500);
                    break;
                }
            default:
                return;
        }
        // The root panel takes the computed depth and its GameObject is enabled.
        if (panel != null)
        {
            panel.depth = depth;
            panel.gameObject.SetActive(true);
        }
        if (frameObj != null)
        {
            // Collects scroll views, including inactive ones, and numbers their panels depth+1,
            // depth+2 and so on in the order found, so they draw above the root. The numbering
            // only happens when the frame has its own root UIPanel.
            UIScrollView[] temp = frameObj.GetComponentsInChildren<UIScrollView>(true);
            int index = 1;
            for (int i = 0; i < temp.Length; i++)
            {
                UIPanel tempPanel = temp[i].gameObject.GetComponent<UIPanel>();

                if (panel != null)
                {
                    tempPanel.depth = depth + index;
                    index++;
                }
            }
        }
    }

    /// <summary>
    /// 动态循环创建面板的面板深度
    /// </summary>
    /// <param name="frameID"></param>
    /// <param name="baseDepth"></param>
    /// <returns></returns>
    private int DyPanelDepth(FrameID frameID, int baseDepth)
    {
        return Mgr.UI.DyPanelDepth(frameID, baseDepth);
    }

    /// <summary>
    /// If the prefab is not in the pool yet, nothing is created and frameObj stays null, so Active
    /// falls through to OnLoad.
    /// </summary>
    internal virtual void init()
    {
        UnityEngine.GameObject prefab = UIPrefabPool.Instance().GetResObj(name);

        if (prefab == null)
            return;

        frameObj = UnityEngine.GameObject.Instantiate(prefab) as GameObject;
        // Copies the prefab name so the instance does not keep Unity's "(Clone)" suffix.
        // IsComponentLoadOk and UIBasePanel build the script name from this name plus "UI".
        frameObj.name = prefab.name;

        if (ComFunc.UseEditorPrefab(ResMgr.Resource.UFResUseType.UICommon))
        {
            UIPrefabPool.InitUIScript(frameObj);
        }
        else
        {
            Mgr.UI.ReplacementLabel(frameObj, true);
        }
        panel = frameObj.GetComponent<UIPanel>();
        // Parents the instance to the UI root and resets scale and position, then calls the
        // InitView hook for subclasses.
        frameObj.transform.parent = Mgr.UI.Root.transform;
        frameObj.transform.localScale = Vector3.one;
        frameObj.transform.localPosition = Vector3.zero;
        InitView();
    }

    /// <summary>
    /// The base class ignores arg. If the frame is already active, only ActiveComplete runs again,
    /// which refreshes the view and checks the guide.
    /// </summary>
    public virtual void Active(object arg)
    {
        if (actived)
        {
            ActiveComplete();
            return;
        }

        if (frameObj != null && IsComponentLoadOk(frameObj))//生成Object,将new Op()与prefab关联完成
            Show();
        else
            OnLoad();
    }

    //组件UI交互逻辑脚本
    public bool IsComponentLoadOk(GameObject frameObj)
    {
        // Returns false for a null object. The "<name>UI" component is required only when a
        // GUIMark is present and Open; otherwise the object counts as loaded.
        bool isLoadOk = false;
        if (frameObj != null)
        {
            string scriptName = frameObj.name + "UI";

            //测试版本专用
            var temp = frameObj.GetComponent<GUIMark>();
            if (temp != null && temp.Open)
            {
                Component component = frameObj.GetComponent(scriptName);
                if (component)
                    isLoadOk = true;
            }
            else
            {
                isLoadOk = true;
            }

        }
        return isLoadOk;
    }

    /// <summary>
    /// Loads and instantiates without showing; it does nothing when an instance already exists.
    /// </summary>
    protected void PreLoadRes()
    {
        if (frameObj != null)
            return;
        OnLoad(false);
    }

    void Show()
    {
        // The frame is marked active and its object enabled before depth is applied and completion
        // logic runs.
        actived = true;
        NGUITools.SetActive(FrameObj, true);
        InitDepth();
        ActiveComplete();
    }

    protected virtual void ActiveComplete()
    {

        // _bCreate is set and RefreshView runs before any guide check, so every activation
        // refreshes the view even when the method returns early.
        _bCreate = true;
        // 界面激活后刷新界面
        RefreshView();

        // 切换场景过程中，剧情触发UI出现时不检测引导
        if (UISceneLoading.Instance.m_SceneType == SceneType.none)
        {
            return;
        }
        if (CTutorial.IsFinishGuide())
        {
            return;
        }

        // Starts a guide only if the rookie step has begun or a stored guide is waiting and not
        // running, and only when this frame's object name matches the guide's target.
        if (UnitySystemConf.SystemData.m_ucRookieStep >= 1 || (CTutorial.GetGuideId() > 0 && !CTutorial.s_IsActive))
        {
            if (frameObj != null && CTutorial.IsEqucalGuideName(frameObj.name))
            {
                int guideId;
                if (CTutorial.GetGuideId() > 0)
                {
                    guideId = (int)CTutorial.GetGuideId();
                }
                else
                {
                    // With no stored guide, the next rookie step becomes the guide id and is
                    // written back as a byte. For example, step 2 starts guide 3 and stores 3.
                    guideId = (byte)(UnitySystemConf.SystemData.m_ucRookieStep + 1);
                    UnitySystemConf.SystemData.m_ucRookieStep = (byte)guideId;
                }

                // A stored guide resumes at its saved step; a new rookie guide starts at step 0.
                CTutorial.StartGuide(guideId, CTutorial.GetGuideId() > 0 ? (int)CTutorial.GetStepId() : 0, null);
            }
        }
    }

    /// <summary>
    /// bflag decides whether completion also shows the frame. When frameObj is null,
    /// IsComponentLoadOk returns false, so even a prefab already in the pool goes through
    /// LoadUIPrefab.
    /// </summary>
    void OnLoad(bool bflag = true)
    {
        bPreLoadAndActive = bflag;
        GameObject prefab = UIPrefabPool.Instance().GetResObj(name);
        if (prefab != null && IsComponentLoadOk(frameObj))
            OnLoadComplete(prefab);
        else
            UIPrefabPool.Instance().LoadUIPrefab(prefabName, OnLoadComplete, true);

    }

    /// <summary>
    /// The loaded object is only checked for null; init fetches the prefab from the pool again by
    /// name and instantiates it.
    /// </summary>
    void OnLoadComplete(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        init();
        if (bPreLoadAndActive)
        {
            Show();
        }
    }

    /// <summary>
    /// 显示关联的界面
    /// </summary>
    public virtual void ShowLinkView() { }

    protected virtual void InitView() { }
    public virtual void ResetView() { }
    public virtual void RefreshView() { }


    public virtual void SetScreenAdapt()
    {
    }
    public virtual void LateUpdate()
    {
    }
    public virtual void Update()
    {
        if (needFresh)
        {
            needFresh = false;
        }
    }

    public virtual void UpdateAll()
    {
    }

    /// <summary>
    /// Depth is reset and the object is hidden but kept. The manager is then given the frame id.
    /// </summary>
    public virtual void DeActive()
    {
        _depth = 0;
        actived = false;
        if (FrameObj)
            NGUITools.SetActive(FrameObj, false);

        Mgr.UI.MoveFrameList(frameID);
    }
    public virtual void DeInitView()
    {
        UnityEngine.Object.Destroy(frameObj);
        frameObj = null;
        _bCreate = false;
    }
    /// <summary>
    /// Runs only when an instance exists: it destroys the instance and asks Unity to unload assets
    /// that are no longer referenced.
    /// </summary>
    public virtual void Destory()
    {
        if (FrameObj)
        {
            DeInitView();
            Resources.UnloadUnusedAssets();
        }
    }
    #endregion
}
