/*
 * Extends the frame with switching of the 3D main camera and scene HUD frames around full-screen
 * panels, and with re-layering after children are added. cameraObj and bActiveMainCamera are
 * static, so all panels share them. A full-screen panel hides the camera on activation only if it
 * is currently shown, and restores it on deactivation only if it is hidden and no other
 * full-screen panel is still active.
 */
using UnityEngine;
using Engine.Utility;
using Enum_PrefabName = CResourceLogicMgr.Enum_PrefabName;

public class UIBasePanel : BaseFrame
{
    #region 摄像机切换人物
    /// <summary>
    /// 3d界面摄像机;对应Main Camera这个摄像机，显示模型的
    /// </summary>
    public static GameObject cameraObj = null;
    /// <summary>
    /// Holds the last state passed to DisplayMainCamera, which stops repeated hide or restore
    /// calls.
    /// </summary>
    public static bool bActiveMainCamera = true;
    #endregion

    public UIBasePanel(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id, _resName, _impower)
    {

    }

    //节点挂孩子
    public void AddChild(GameObject obj)
    {
        // Ignored while the frame is not built. The flag makes the next Update rerun InitDepth, so
        // scroll views in the new child get depths too.
        if (null == frameObj)
            return;
        obj.transform.parent = frameObj.transform;
        IsChangChild = true;
    }

    bool IsChangChild = false;
    public override void Update()
    {
        base.Update();
        if (IsChangChild)
        {
            IsChangChild = false;
            InitDepth();
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        if (bFullScreenUI && bActiveMainCamera == true)
        {
            DisplayMainCamera(false);
        }
    }

    /// <summary>
    /// 获取UIScript
    /// </summary>
    public Component m_UIScriptComponent
    {
        // Builds the frame on demand. The result is null if the prefab is not in the pool or the
        // "<name>UI" component is missing.
        get
        {
            Component script = null;
            //判断 prefab是否已经load
            if (null == frameObj)
                init();//加载 prefab
            if (frameObj != null)
            {
                script = frameObj.GetComponent(name + "UI");//绑定了 Script;挂上了组件UI交互逻辑脚本
            }
            return script;
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        if (bFullScreenUI && bActiveMainCamera == false)
        {
            DisplayMainCamera(true);
        }
    }

    //设置 摄像机的活动
    //bfalg==true;con3D 模型活动
    //bfalg==false;con3D 模型不活动
    protected virtual void DisplayMainCamera(bool bfalg)//设置摄像机是否开启主角模型显示
    {
        // When restoring while another full-screen panel is active, it returns before any change,
        // so bActiveMainCamera stays false.
        bool hasFullScreen = UILinkMgr.Instance.HasActiveFullSceenPanel();

        //如果不是关掉全屏界面，而是有其他全屏界面仍然存在；则不隐藏主相机下的模型显示
        if (bfalg == true && hasFullScreen)
        {
            return;
        }

        GameObject go = null;
        Camera mainCamera = StaticMethod.GetMain3DCamera();//获取场景下的主相机
        if (null != mainCamera)
        {
            go = mainCamera.gameObject;//如果有主相机场景起效果;但是在登录场景中，没有主相机
        }

        // The cached camera is kept when the scene has no main camera, so hiding and restoring
        // still target the last one found.
        if (go != null)
        {
            cameraObj = go;
        }

        if (cameraObj != null)
            cameraObj.SetActive(bfalg);

        GameObject tempObj;
        //bfalg==true;摄像机显示模型 并且将绑定的UI显示
        if (bfalg)
        {
            // On restore, only the current scene's HUD is re-enabled, and the achievement frame
            // follows its IsShowUI. Other scene types restore only the camera.
            switch (UISceneLoading.Instance.m_SceneType)
            {
                case SceneType.mainCity:
                    {
                        tempObj = Mgr.UI.GetFrame(FrameID.FRAME_CITYMAIN).FrameObj;
                        if (tempObj != null)
                            tempObj.SetActive(true);
                        tempObj = Mgr.UI.GetFrame(FrameID.FRAME_ACHIEVEMENTLVUP).FrameObj;
                        if (tempObj != null)
                            tempObj.SetActive(Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).IsShowUI());
                        break;
                    }
                case SceneType.map:
                    {
                        tempObj = Mgr.UI.GetFrame(FrameID.MAP_FRAME).FrameObj;
                        if (tempObj != null)
                            tempObj.SetActive(true);
                        tempObj = Mgr.UI.GetFrame(FrameID.FRAME_ACHIEVEMENTLVUP).FrameObj;
                        if (tempObj != null)
                            tempObj.SetActive(Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).IsShowUI());
                        break;
                    }
            }
        }
        else//bfalg==false;摄像机不显示模型 并且将绑定的关联UI隐藏
        {
            //隐藏关联的UI界面：主界面和成就
            tempObj = Mgr.UI.GetFrame(FrameID.FRAME_CITYMAIN).FrameObj;
            if (tempObj != null)
                tempObj.SetActive(false);
            tempObj = Mgr.UI.GetFrame(FrameID.FRAME_ACHIEVEMENTLVUP).FrameObj;
            if (tempObj != null)
                tempObj.SetActive(false);

            //隐藏地图关联的UI界面
            tempObj = Mgr.UI.GetFrame(FrameID.MAP_FRAME).FrameObj;
            if (tempObj != null)
                tempObj.SetActive(false);
        }

        bActiveMainCamera = bfalg;
    }
}
