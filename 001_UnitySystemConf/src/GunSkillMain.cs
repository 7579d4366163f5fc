/*
 * Drives the panel that shows four guns side by side, each with its level, name, evolution mark,
 * upgrade hint and 3D model, along with the combined master level and its attributes. Config rows
 * for gun IDs 1 to 4 are read once in the constructor, and player state is read from the shared
 * GunSkillData on every Refresh. On activation InitView binds the four buttons, then
 * ActiveComplete builds the models before calling Refresh, which needs the model manager to exist.
 * Clicking a gun opens the advance frame with its GunID, and deactivating releases every model.
 */
using System;
using UnityEngine;

class GunSkillMain : UIBasePanel
{
    #region 声明
    /// <summary>
    /// Null until InitView finds the UI_GunMainUI component on the frame object; later methods read
    /// it directly.
    /// </summary>
    public UI_GunMainUI m_uiGunSkillMain;
    /// <summary>
    /// Config rows for gun IDs 1 to 4 in slot order; Refresh uses their base names and CreateModel
    /// uses their model names.
    /// </summary>
    private CData_Gunskill_Element m_dataTuFu;
    private CData_Gunskill_Element m_dataYingJi;
    private CData_Gunskill_Element m_dataShuangShengHua;
    private CData_Gunskill_Element m_dataManShuShaHua;

    /// <summary>
    /// Made anew on each CreateModel call and emptied by DeActive or CleanModel.
    /// </summary>
    private GunSkillModelMgr gunSkillModelMgr;
    #endregion

    #region 构造
    public GunSkillMain(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_dataTuFu = CData_Gunskill.GetInstance().GetValue_ByGunID(1);
        m_dataYingJi = CData_Gunskill.GetInstance().GetValue_ByGunID(2);
        m_dataShuangShengHua = CData_Gunskill.GetInstance().GetValue_ByGunID(3);
        m_dataManShuShaHua = CData_Gunskill.GetInstance().GetValue_ByGunID(4);

        bHistory = false;
    }
    #endregion

    #region 方法

    #region 基本接口
    /// <summary>
    /// 界面激活
    /// </summary>
    /// <param name="arg"></param>
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    private bool IsAllGunDataExist()
    {
        bool bNoExist = true;
        bNoExist |= !m_dataTuFu.GetError();
        bNoExist |= !m_dataYingJi.GetError();
        bNoExist |= !m_dataShuangShengHua.GetError();
        bNoExist |= !m_dataManShuShaHua.GetError();

        return bNoExist;
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    protected override void InitView()
    {
        base.InitView();

        m_uiGunSkillMain = FrameObj.GetComponent<UI_GunMainUI>();
        // Without the component the panel is neither attached to the role frame nor wired to
        // clicks.
        if (!m_uiGunSkillMain)
        {
            return;
        }
        Mgr.UI.AddFrameChild(FrameID.FRAME_ROlEFRAME, frameObj);

        // All four buttons share one handler, which tells them apart by comparing the sender with
        // each button.
        UIEventListener.Get(m_uiGunSkillMain.m_Gun1).onClick = OnEnterGunDetailClicked;
        UIEventListener.Get(m_uiGunSkillMain.m_Gun2).onClick = OnEnterGunDetailClicked;
        UIEventListener.Get(m_uiGunSkillMain.m_Gun3).onClick = OnEnterGunDetailClicked;
        UIEventListener.Get(m_uiGunSkillMain.m_Gun4).onClick = OnEnterGunDetailClicked;
		SetScreenAdapt();
    }
	/// <summary>
	/// 屏幕适配
	/// </summary>
    Vector3 m_TopTitleVec3;
    /// <summary>
    /// Set on the first adapt so that m_TopTitleVec3 keeps the title's original position.
    /// </summary>
    bool bInitScreenAdapt = false;
	public override void SetScreenAdapt()
	{
		if (m_uiGunSkillMain == null)
		{
			return;
		}
		ScreenAdapt data = GUIRoot.Instance.GetScreenAdapt();
		// No move is made when the screen is not full-screen and camera field of view handles
		// adaptation.
		if (!data.m_bUseFullScreen && data.m_bUseCameraFov)
		{
			return;
		}
        // Caching the original position once makes the offset absolute, so repeated calls do not
        // add the delta again. Example: an original y of 300 with a delta of 20 gives 320 on every
        // call.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_uiGunSkillMain.m_TopTitle.transform.localPosition;
        }
        float x = 0;
        float y = 0;
        float z = 0;
        
        x = m_TopTitleVec3.x;
        y = m_TopTitleVec3.y + data.m_fAdaptDeltaY;
        z = m_TopTitleVec3.z;
        m_uiGunSkillMain.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
	}

    /// <summary>
    /// 显示枪械详细信息界面
    /// </summary>
    /// <param name="go"></param>
    public void OnEnterGunDetailClicked(GameObject go)
    {
        // A sender that matches no button falls through to TuFu.
        GunID nGunID = GunID.TuFu;

        if (m_uiGunSkillMain.m_Gun1 == go)
        {
            nGunID = GunID.TuFu;
        }
        else if (m_uiGunSkillMain.m_Gun2 == go)
        {
            nGunID = GunID.YingJi;
        }
        else if (m_uiGunSkillMain.m_Gun3 == go)
        {
            nGunID = GunID.ShuangShengHua;
        }
        else if (m_uiGunSkillMain.m_Gun4 == go)
        {
            nGunID = GunID.ManShuShaHua;
        }

        // The chosen GunID is passed as the argument to the gun advance frame.
        Mgr.UI.Active(FrameID.FRAME_GUNSKILLUP, nGunID, true, eUIPrioType.Prio_Default);
    }

    public void CreateModel()
    {
        if (!IsAllGunDataExist())
        {
            return;
        }

        // Each model is marked as owned when its gun's level is above 0. Create only starts an
        // asynchronous load, so the model appears later.
        gunSkillModelMgr = new GunSkillModelMgr(m_uiGunSkillMain.m_Sprite_BGpicLeft1);
        GunSkillModel modelTuFu;
        int gunLv = GunSkillData.GetInstance().GetGunLvByID(1); 
        modelTuFu = new GunSkillModel(m_dataTuFu.m_GunModel,
            m_uiGunSkillMain.m_Sprite_BGpicLeft1,
            m_uiGunSkillMain.m_ModelPos1, 0 == gunLv ? false : true);
        modelTuFu.Create();

        gunLv = GunSkillData.GetInstance().GetGunLvByID(2);
        GunSkillModel modelYingJi = new GunSkillModel(m_dataYingJi.m_GunModel,
            m_uiGunSkillMain.m_Sprite_BGpicLeft2,
            m_uiGunSkillMain.m_ModelPos2, 0 == gunLv ? false : true);
        modelYingJi.Create();

        gunLv = GunSkillData.GetInstance().GetGunLvByID(3);
        GunSkillModel modelSSH = new GunSkillModel(m_dataShuangShengHua.m_GunModel,
            m_uiGunSkillMain.m_Sprite_BGpicLeft3,
            m_uiGunSkillMain.m_ModelPos3, 0 == gunLv ? false : true);
        modelSSH.Create();

        gunLv = GunSkillData.GetInstance().GetGunLvByID(4);
        GunSkillModel modelMSSH = new GunSkillModel(m_dataManShuShaHua.m_GunModel,
            m_uiGunSkillMain.m_Sprite_BGpicLeft4,
            m_uiGunSkillMain.m_ModelPos4, 0 == gunLv ? false : true);
        modelMSSH.Create();

        // Models are added in gun ID order 1 to 4, which SetGunModelEffect relies on when it maps
        // list index i to gun i + 1.
        gunSkillModelMgr.AddGunSillModel(modelTuFu);
        gunSkillModelMgr.AddGunSillModel(modelYingJi);
        gunSkillModelMgr.AddGunSillModel(modelSSH);
        gunSkillModelMgr.AddGunSillModel(modelMSSH);
    }

    public void OnCloseGunSkillClicked(GameObject go)
    {
        DeActive();
    }

    //激活动画播放完毕
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Models are built before Refresh because Refresh calls
        // gunSkillModelMgr.SetGunModelEffect.
        CreateModel();

        Refresh();
    }

    public void Refresh()
    {
        // Levels for gun IDs 1 to 4 are read once into locals and reused for all the labels below.
        int nGunLv = GunSkillData.GetInstance().GetGunLvByID(1);
        int nGunLv1 = GunSkillData.GetInstance().GetGunLvByID(2);
        int nGunLv2 = GunSkillData.GetInstance().GetGunLvByID(3);
        int nGunLv3 = GunSkillData.GetInstance().GetGunLvByID(4);

        // Level labels show only for owned guns, and the not-owned labels below show for the rest.
        m_uiGunSkillMain.m_GunLvl1.SetActive(0 < nGunLv);
        m_uiGunSkillMain.m_GunLvl2.SetActive(0 < nGunLv1);
        m_uiGunSkillMain.m_GunLvl3.SetActive(0 < nGunLv2);
        m_uiGunSkillMain.m_GunLvl4.SetActive(0 < nGunLv3);
        // GunLvText is a format template with the level as argument 0; if the row is missing, the
        // bare number is shown.
        CData_AttributeName_Element descNum = CData_AttributeName.GetInstance().GetValue_ByIndex("GunLvText");

        if (descNum.GetError())
        {
            m_uiGunSkillMain.m_Label_GunLvlCurNum1.text = nGunLv.ToString();
            m_uiGunSkillMain.m_Label_GunLvlCurNum2.text = nGunLv1.ToString();
            m_uiGunSkillMain.m_Label_GunLvlCurNum3.text = nGunLv2.ToString();
            m_uiGunSkillMain.m_Label_GunLvlCurNum4.text = nGunLv3.ToString();
        }
        else
        {
            // A template that does not fit string.Format throws; the error is logged as a warning,
            // and labels set before the throw keep their new text.
            try
            {
                m_uiGunSkillMain.m_Label_GunLvlCurNum1.text = string.Format(descNum.m_Name, nGunLv );
                m_uiGunSkillMain.m_Label_GunLvlCurNum2.text = string.Format(descNum.m_Name, nGunLv1);
                m_uiGunSkillMain.m_Label_GunLvlCurNum3.text = string.Format(descNum.m_Name, nGunLv2);
                m_uiGunSkillMain.m_Label_GunLvlCurNum4.text = string.Format(descNum.m_Name, nGunLv3);
            }
            catch (Exception e)
            {
                ILog.Warn(e.Message);
            }
        }

        m_uiGunSkillMain.m_Label_NotHave1.gameObject.SetActive(0 == nGunLv);
        m_uiGunSkillMain.m_Label_NotHave2.gameObject.SetActive(0 == nGunLv1);
        m_uiGunSkillMain.m_Label_NotHave3.gameObject.SetActive(0 == nGunLv2);
        m_uiGunSkillMain.m_Label_NotHave4.gameObject.SetActive(0 == nGunLv3);

        // Names always use the base name from the cached config rows, not the evolved name.
        m_uiGunSkillMain.m_Label_GunName1.text = m_dataTuFu.m_GunName;
        m_uiGunSkillMain.m_Label_GunName2.text = m_dataYingJi.m_GunName;
        m_uiGunSkillMain.m_Label_GunName3.text = m_dataShuangShengHua.m_GunName;
        m_uiGunSkillMain.m_Label_GunName4.text = m_dataManShuShaHua.m_GunName;

        m_uiGunSkillMain.m_Sprite_GunEvoLogo1.gameObject.SetActive(GunSkillData.GetInstance().IsgunEvolution(1));
        m_uiGunSkillMain.m_Sprite_GunEvoLogo2.gameObject.SetActive(GunSkillData.GetInstance().IsgunEvolution(2));
        m_uiGunSkillMain.m_Sprite_GunEvoLogo3.gameObject.SetActive(GunSkillData.GetInstance().IsgunEvolution(3));
        m_uiGunSkillMain.m_Sprite_GunEvoLogo4.gameObject.SetActive(GunSkillData.GetInstance().IsgunEvolution(4));
        // The hint sprite shows only when IsGunCanUp returns 0, meaning every advance check
        // passed.
        m_uiGunSkillMain.m_Sprite_GunPoint1.gameObject.SetActive(0 == GunSkillData.GetInstance().IsGunCanUp(1));
        m_uiGunSkillMain.m_Sprite_GunPoint2.gameObject.SetActive(0 == GunSkillData.GetInstance().IsGunCanUp(2));
        m_uiGunSkillMain.m_Sprite_GunPoint3.gameObject.SetActive(0 == GunSkillData.GetInstance().IsGunCanUp(3));
        m_uiGunSkillMain.m_Sprite_GunPoint4.gameObject.SetActive(0 == GunSkillData.GetInstance().IsGunCanUp(4));

        // Reapplies the owned or greyed materials so models that are already loaded follow any
        // change in ownership.
        gunSkillModelMgr.SetGunModelEffect();

        CData_AttributeName_Element gunMainTotalLvl = DataHelper.GetValue_ByIndex_AttributeName("GunMainTotalLvl");
        if (!gunMainTotalLvl.GetError())
        {
            string strMainTotalLvl = gunMainTotalLvl.m_Name;
            strMainTotalLvl = String.Format(strMainTotalLvl, GunSkillData.GetInstance().GetAllGunLV());
            m_uiGunSkillMain.m_Label_GunTotalLvl.text = strMainTotalLvl;
        }

        // Both master groups are hidden first so that exactly one is shown afterwards.
        m_uiGunSkillMain.m_MasterGroupMax.SetActive(false);
        m_uiGunSkillMain.m_MasterGroup.SetActive(false);
        if (!GunSkillData.GetInstance().IsLastMasterLv())      //是否达到最大等级
        {
            m_uiGunSkillMain.m_MasterGroup.SetActive(true);
            CData_AttributeName_Element gunMainMasterUpNeed = DataHelper.GetValue_ByIndex_AttributeName("GunMainMasterUpNeed");
            if (!gunMainMasterUpNeed.GetError())
            {
                string strMasterUpNeed = gunMainMasterUpNeed.m_Name;
                strMasterUpNeed = String.Format(strMasterUpNeed, GunSkillData.GetInstance().GetNextMasterNeedLv());
                // The template stores line breaks as the two characters "/n", which are turned
                // into real newlines here.
                strMasterUpNeed = strMasterUpNeed.Replace("/n", "\n");
                m_uiGunSkillMain.m_Label_NextProUpTip.text = strMasterUpNeed;
            }
            CData_AttributeName_Element gunMainMasterLvl = DataHelper.GetValue_ByIndex_AttributeName("GunMainMasterLvl");
            if (!gunMainMasterLvl.GetError())
            {
                string strMasterLvl = gunMainMasterLvl.m_Name;
                strMasterLvl = String.Format(strMasterLvl, GunSkillData.GetInstance().GetCurMasterLv());
                m_uiGunSkillMain.m_Label_CurProTitle.text = strMasterLvl;
                m_uiGunSkillMain.m_Label_MasterTitleName.text = strMasterLvl;
                // The current column uses GetMasterPromotion(true) and the next column
                // GetMasterPromotion(false), titled with master level and master level + 1.
                m_uiGunSkillMain.m_Label_CurProNum.text = GunSkillData.GetInstance().GetMasterPromotion(true);

                strMasterLvl = gunMainMasterLvl.m_Name;
                strMasterLvl = String.Format(strMasterLvl, GunSkillData.GetInstance().GetCurMasterLv() + 1);
                m_uiGunSkillMain.m_Label_NextProTitle.text = strMasterLvl;
                m_uiGunSkillMain.m_Label_NextProNum.text = GunSkillData.GetInstance().GetMasterPromotion(false);
            }
        }
        else       //达到最大大师等级
        {
            // At the maximum master level only the current level and its attributes are shown, in
            // the max group.
            CData_AttributeName_Element gunMainMasterMaxLvl = CData_AttributeName.GetInstance().GetValue_ByIndex("GunMainMasterLvl");
            if (!gunMainMasterMaxLvl.GetError())
            {
                string strMasterMaxLvl = gunMainMasterMaxLvl.m_Name;
                m_uiGunSkillMain.m_Label_MasterTitleNameMax.text = String.Format(strMasterMaxLvl, GunSkillData.GetInstance().GetCurMasterLv());
            }
            m_uiGunSkillMain.m_Label_CurProNumMax.text = GunSkillData.GetInstance().GetMasterPromotion(true);
            m_uiGunSkillMain.m_MasterGroupMax.SetActive(true);
        }
    }
    public override void DeActive()
    {
        base.DeActive();

        // Releasing the models makes pending loads discard their result and destroys models
        // already placed.
        gunSkillModelMgr.RemoveAll();
    }

    public void CleanModel()
    {
        // Frees the models without deactivating the panel; the manager stays usable but empty.
        gunSkillModelMgr.RemoveAll();
    }
    #endregion
    #endregion
}
