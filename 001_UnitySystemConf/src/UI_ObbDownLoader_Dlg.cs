/*
 * Drives a download-progress panel. UI_ObbDownLoaderUI resolves the prefab's child widgets by
 * path. UI_ObbDownLoader_Dlg loads the background, reward icons and localized strings, then
 * renders progress pushed in through updateDownPercent and setTipMessage. Callers report byte
 * counts and elapsed time, which the panel turns into a bar value, megabytes, a percentage, a
 * speed and a capped time-remaining readout. The background texture is loaded in ActiveComplete
 * and freed in DeActive, so those two calls come in pairs.
 */
using UnityEngine;
using Game;
using System;

/// <summary>
/// Holds references to the panel's widgets, which InitView fills in by child path.
/// </summary>
public class UI_ObbDownLoaderUI : UIScriptInfo
{
    public GameObject m_LoadingBarPos; //m_ProgressBar_loading 进度条

    public UISlider m_ProgressBar_loading; //m_ProgressBar_loading 进度条
    public UISprite m_Sprite_loadingLine; //m_ProgressBar_loading.m_Sprite_loadingLine 进度条特效
    public GameObject m_common_ui_xingdian; 
    public UILabel m_ratioLab;//m_ratioLab 进度条下的标签
    public GameObject m_GameObject_StarStar;
    public UISprite m_Sprite_Star1;
    public UISprite m_Sprite_Star2;
    public UISprite m_Sprite_Star3;
    public UISprite m_Sprite_Star4;
    public UISprite m_Sprite_Star5;

    public GameObject m_UpdateObj;//更新UI

    public UILabel m_Label_UpdataText;//在界面中间部分 Label

    //打包检查补丁界面
    public UILabel m_patchinfo2; //文件大小
    public UILabel m_patchpercent;//文件下载的百分比
    public UILabel m_Label_Patcholdnum; //下载速度
    public UILabel m_Label_Patchnewnum;//剩余时间

    public UISlider m_ProgressBar_patchDL; //进度条

    public UITexture m_texBkgnd; //背景图

    public GameObject m_Button_Close; //关闭按钮

    public GameObject m_GameObject_RewardGroup;
    public GameObject m_GameObject_ItemPos;


    public UISprite[] m_Sprite_Star;
    public UILabel[] m_patchinfo;
    
    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }

        // Each path must exist in the prefab. FindChild returns null for a missing one, and the
        // following .gameObject or GetComponent call then throws.
        m_LoadingBarPos = gameObject.transform.FindChild("m_LoadingBarPos").gameObject;
        m_ProgressBar_loading = gameObject.transform.FindChild("m_LoadingBarPos/m_ProgressBar_loading").GetComponent<UISlider>();
        m_Sprite_loadingLine = gameObject.transform.FindChild("m_LoadingBarPos/m_ProgressBar_loading/m_Sprite_loadingLine").GetComponent<UISprite>();
        m_common_ui_xingdian = gameObject.transform.FindChild("m_LoadingBarPos/m_ProgressBar_loading/GameObject_light/GameObject_lightpos1/m_common_ui_xingdian").gameObject;
        m_ratioLab = gameObject.transform.FindChild("m_LoadingBarPos/m_ratioLab").GetComponent<UILabel>();
        m_GameObject_StarStar = gameObject.transform.FindChild("m_GameObject_StarStar").gameObject;
        m_Sprite_Star1 = gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star1").GetComponent<UISprite>();
        m_Sprite_Star2 = gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star2").GetComponent<UISprite>();
        m_Sprite_Star3 = gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star3").GetComponent<UISprite>();
        m_Sprite_Star4 = gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star4").GetComponent<UISprite>();
        m_Sprite_Star5 = gameObject.transform.FindChild("m_GameObject_StarStar/m_Sprite_Star5").GetComponent<UISprite>();

        m_UpdateObj = gameObject.transform.FindChild("m_UpdateObj").gameObject;
        m_Label_UpdataText = gameObject.transform.FindChild("m_UpdateObj/Updata/UpdataTextPanel/m_Label_UpdataText").GetComponent<UILabel>();


        //打包检查补丁界面
        m_patchinfo2 = gameObject.transform.FindChild("m_UpdateObj/InfoObj/m_patchinfo2").GetComponent<UILabel>();
        m_patchpercent = gameObject.transform.FindChild("m_UpdateObj/InfoObj/m_patchpercent").GetComponent<UILabel>();
        m_Label_Patcholdnum = gameObject.transform.FindChild("m_UpdateObj/InfoObj/m_Label_Patcholdnum").GetComponent<UILabel>();
        m_Label_Patchnewnum = gameObject.transform.FindChild("m_UpdateObj/InfoObj/m_Label_Patchnewnum").GetComponent<UILabel>();
        m_ProgressBar_patchDL = gameObject.transform.FindChild("m_UpdateObj/m_ProgressBar_patchDL").GetComponent<UISlider>();

        m_texBkgnd = gameObject.transform.FindChild("m_texBkgnd").GetComponent<UITexture>();
        m_Button_Close = gameObject.transform.FindChild("m_Button_Close").gameObject;

        m_GameObject_RewardGroup = gameObject.transform.FindChild("m_GameObject_RewardGroup").gameObject;
        m_GameObject_ItemPos = gameObject.transform.FindChild("m_GameObject_RewardGroup/GameObject_item/m_GameObject_ItemPos").gameObject;

        InitArray();

        InitCloneObj();
    }

    private void InitArray()
    {
        // InitArray must run after the single-field lookups above, or these arrays would hold
        // nulls.
        m_Sprite_Star = new UISprite[] { m_Sprite_Star1, m_Sprite_Star2, m_Sprite_Star3, m_Sprite_Star4, m_Sprite_Star5};

        //检查补丁
        m_patchinfo = new UILabel[]{m_patchinfo2};

        InitArray2();
    }

    private void InitArray2()
    {
    }

    private void InitCloneObj()
    {
    }
}


public class UI_ObbDownLoader_Dlg : UIBasePanel
{
    public UI_ObbDownLoaderUI m_UIInfo;

    /// <summary>
    /// Localized strings loaded in InitView: the waiting text shown before totals are known, and
    /// the completion text shown once the download is complete.
    /// </summary>
    string PatchMsg_GetResInfo = string.Empty;
    string CompleteDownload_Unzip = string.Empty;
    /// <summary>
    /// Text for the progress line. InitView and ActiveComplete reset it to "Download...", and
    /// setTipMessage can replace it.
    /// </summary>
    string m_strTipMsg = string.Empty;
    public UI_ObbDownLoader_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }
    /******************************************
 * 功	能		激活窗口
 * 说	明		这个一般由UIMgr统一接口来调用
 * optional		true			:激活 UI，将它从内存中拿出来
                    false			:释放 UI,放到内存中
 ******************************************/
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /******************************************
        * 功	能		
        * 说	明		
        ******************************************/
    public override void DeActive()
    {
        base.DeActive();
        // Frees the background loaded in ActiveComplete.
        freeBkgndTexture();
    }

    /******************************************
     * 功	能		激活加载完成后调用该函数
     * 说	明		和 CS 有交互进行，代码放在PrefabLoadComplete中
     ******************************************/
    //状态激活完毕回调  区分窗口预设加载完毕的回调，窗口显示完毕的回调
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        loadBkgndTexture();
        m_strTipMsg = "Download...";

        // All-zero progress takes the no-information branch, so the panel opens showing the
        // waiting text and an empty bar.
        updateDownPercent(0, 0, 0, 0);

    }

    /******************************************
    * 功	能		刷新画面
    * 说	明		
    ******************************************/
    public override void RefreshView()
    {
        base.RefreshView();
    }

    /******************************************
   * 功	能		每桢更新
   * 说	明		可以在此添加多次刷新计时器
   ******************************************/
    public override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// Set once the close button's design position has been cached in m_Button_CloseVec3.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_Button_CloseVec3;

    public override void SetScreenAdapt()
    {

        base.SetScreenAdapt();

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Nothing is moved when the screen is not full-screen and camera FOV adaptation is in use.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
            return;
        //只设置一次
        if(!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_Button_CloseVec3 = m_UIInfo.m_Button_Close.transform.localPosition;
        }
        float px = m_Button_CloseVec3.x + screenAdapt.m_fAdaptDeltaX;
        float py = m_Button_CloseVec3.y + screenAdapt.m_fAdaptDeltaY;
        float pz = m_Button_CloseVec3.z;
        m_UIInfo.m_Button_Close.transform.localPosition = new Vector3(px,py,pz);
    }

    /******************************************
     * 功	能		InitView
     * 说	明		第一次激活时必须先调用这个函数
     ******************************************/
    protected override void InitView()
    {
        base.InitView();
        //FrameObj 是自动赋值过的
        m_UIInfo = FrameObj.GetComponent<UI_ObbDownLoaderUI>();

        // Both strings are looked up once here and reused by every progress update.
        PatchMsg_GetResInfo = DataHelper.GetValue_ByIndex_AttributeName2("PatchMsg_GetResInfo");
        m_strTipMsg = "Download...";
        CompleteDownload_Unzip = DataHelper.GetValue_ByIndex_AttributeName2("LittPatchDled_Unzip");
        //按钮绑定点击 m_Button_Close
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_ObbDownLoader_OnClick_Button_Close;

        initPrize();

        //////////////////////////////////////无模式窗口才需要进行屏幕适配
        SetScreenAdapt();
    }

    /******************************************
    * 功	能		按钮事件回调
    * 说	明		事件监听
    ******************************************/
    void UI_ObbDownLoader_OnClick_Button_Close(GameObject go)
    {
        DeActive();
        // After closing, message tip 13023 is shown.
        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 13023);
    }

    /// <summary>
    /// 加载背景图
    /// </summary>
    private void loadBkgndTexture()
    {
        if (null == m_UIInfo)
        {
            return;
        }
        // Requests background "04" into the texture; freeBkgndTexture releases it again.
        DynamicLoadPicRes.ReqBGPicResByFile("04", m_UIInfo.m_texBkgnd);
    }
    /// <summary>
    /// 释放背景图
    /// </summary>
    private void freeBkgndTexture()
    {
        if (null == m_UIInfo)
        {
            return;
        }
        DynamicLoadPicRes.freeLocalPicRes(m_UIInfo.m_texBkgnd);
    }

    /// <summary>
    /// 设置提示消息
    /// </summary>
    /// <param name="str"></param>
    public void setTipMessage(string str)
    {
        this.m_strTipMsg = str;
    }
    /// <summary>
    /// 更新下载进度
    /// </summary>
    /// <param name="lCompleteSize">下载的量</param>
    /// <param name="lTotalSize">总下载量</param>
    /// <param name="lDetaSize">距离上次下载的总量</param>
    /// <param name="dt">时间</param>
    public void updateDownPercent(long lCompleteSize, long lTotalSize, long lDetaSize, float dt)
    {
        try
        {
            if (null == m_UIInfo)
            {
                return;
            }
            // A total under 1 byte means the sizes are not known yet. Every label except the
            // waiting text is cleared, and the bar is reset.
            if (lTotalSize < 1)
            {///没有传下来信息
                m_UIInfo.m_ratioLab.text = PatchMsg_GetResInfo;
                m_UIInfo.m_Label_Patchnewnum.text = string.Empty;
                m_UIInfo.m_patchpercent.text = string.Empty;
                m_UIInfo.m_patchinfo2.text = string.Empty;
                m_UIInfo.m_Label_Patcholdnum.text = string.Empty;
                m_UIInfo.m_ProgressBar_loading.value = 0;
                return;
            }
            // A completed or overshooting count shows 100% and the unzip text, and skips the speed
            // calculation.
            if (lCompleteSize >= lTotalSize)
            {///全部下载完
                m_UIInfo.m_patchinfo2.text = CompleteDownload_Unzip;
                m_UIInfo.m_Label_Patcholdnum.text = string.Empty;
                m_UIInfo.m_Label_Patchnewnum.text = string.Empty;
                m_UIInfo.m_ratioLab.text = m_strTipMsg;
                m_UIInfo.m_patchpercent.text = "100%";
                m_UIInfo.m_ProgressBar_loading.value = 1;
                return;
            }
            m_UIInfo.m_ratioLab.text = m_strTipMsg;
            ///文件大小
            m_UIInfo.m_patchinfo2.text = string.Format("{0:N2}MB/{1:N2}MB", lCompleteSize / (1024.0f * 1024), lTotalSize / (1024.0f * 1024));
            ///下载比例
            m_UIInfo.m_ProgressBar_loading.value = (lCompleteSize * 1.0f) / lTotalSize;
            m_UIInfo.m_patchpercent.text = string.Format("{0:N2}%", lCompleteSize * 100.0f / lTotalSize);

            ///来先计算速度
            double targetSpeed = lDetaSize;
            // Zero bytes since the last call is raised to 0.01 so the speed is never zero. Bytes
            // over dt seconds, divided by 1024, gives KB/s: 1,048,576 bytes in 0.5 s is 2048 KB/s,
            // shown as "2.00M/S".
            if (targetSpeed < 0.01f)
            {
                targetSpeed = 0.01f;
            }

            targetSpeed = targetSpeed / (dt * 1024);

            if (targetSpeed >= 1024.0f)
            {
                m_UIInfo.m_Label_Patcholdnum.text = string.Format("{0:N2}M/S", targetSpeed / 1024);
            }
            else
            {
                m_UIInfo.m_Label_Patcholdnum.text = string.Format("{0:N2}K/S", targetSpeed);
            }
            // Remaining bytes become KB, then seconds at the current speed, capped at 3600. For
            // example, 51,200 KB left at 2048 KB/s gives 25 s, shown as 00:25. A stalled download
            // hits the cap and shows 60:00.
            double remainSec = lTotalSize - lCompleteSize;
            if (remainSec < 0)
            {
                remainSec = 0;
            }
            ///单位字节
            remainSec = remainSec / 1024;
            ///单位K
            remainSec = remainSec / targetSpeed;
            ///单位秒
            if (remainSec > 3600)
            {
                remainSec = 3600;
            }
            ///显示剩余时间
            m_UIInfo.m_Label_Patchnewnum.text = string.Format("Time remaining {0:D2}:{1:D2}", (int)Math.Floor(remainSec / 60), (int)Math.Floor(remainSec % 60));
        }
        catch (Exception e)
        {
            // Any exception is logged by its message and not passed back to the caller.
            ILog.Debug(e.Message);
        }
    }
    #region 奖励信息
    /// <summary>
    ///  初始化奖励东西
    /// </summary>
    private void initPrize()
    {
        // Reward icons come from the ShareReward setting, parsed as a present ID (0 if it is not
        // numeric). A missing setting or present row leaves the reward group empty.
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareReward");
        if (element.GetError())
        {
            return;
        }

        int id = 0;
        int.TryParse(element.m_Value, out id);

        CData_Present_Element pEle = CData_Present.GetInstance().GetValue_ByItemId(id);

        if (pEle.GetError())
        {
            return;
        }

        int[] itemIds = new int[5] { pEle.m_ItemID1, pEle.m_ItemID2, pEle.m_ItemID3, pEle.m_ItemID4, pEle.m_ItemID5 };
        int[] itemNums = new int[5] { pEle.m_ItemNums1, pEle.m_ItemNums2, pEle.m_ItemNums3, pEle.m_ItemNums4, pEle.m_ItemNums5 };
        int nLength = 0;
        // Only slots with both an ID and a count of at least 1 are shown, packed left to right 100
        // units apart. If only slots 1 and 3 qualify, they land at x 0 and 100.
        for (int i = 0; i < itemIds.Length; i++)
        {
            if (itemIds[i] >= 1 && itemNums[i] >= 1)
            {
                // Each icon comes from the prefab pool already parented under the item anchor.
                GameObject go = UIPrefabPool.Instance().DisplayResObj
                    (Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_GameObject_ItemPos);
                go.AddComponent<UIEquipPro>();
                UIEquipPro itc = go.GetComponent<UIEquipPro>();
                itc.SetItemPro(itemIds[i]);
                itc.ShowNum(itemNums[i]);
                go.transform.localPosition = new Vector3(nLength * 100, 0, 0);
                go.SetActive(true);

                UIEventListener.Get(go).onPress = IconPress;
                nLength++;
            }
        }
    }

    private void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            // The tip reads the item ID from the UIEquipPro that initPrize set up on this icon.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    #endregion
}
