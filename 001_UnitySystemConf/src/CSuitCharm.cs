/*
 * Drives the charm panel that rerolls four random attributes. InitView wires the buttons, gathers
 * the four per-attribute widgets into parallel arrays and selects cost type 1. ActiveComplete then
 * fills the panel from the player's level row in the charm table and from the fashion data on
 * UnitySystemConf.SystemData. The reroll button sends the chosen cost type to the server, the
 * confirm button sends a confirm request, and the panel redraws only when RefRandAttrUI is called.
 * Slot i of every array and attribute vector is cast to RandAttrType, so the order Hp, Attack,
 * LightDef, DarkDef must match the widget order.
 */
using UnityEngine;

class CSuitCharm : UIBasePanel
 {
     public GameObject m_UIView;

     /// <summary>
     /// UI信息列表
     /// </summary>
     public static UI_CharmUI m_UIinfo;

    //! --------------- 潜在属性消耗材料 -------------------
    private enum MoneyType
    {
        common = 1,
        gold = 2,
        diamond = 3,
    }
    
    /// <summary>
    /// 资源名称。
    /// </summary>
    private string strEffect4;

    /// <summary>
    /// Cost type picked with the three type buttons (1 to 3); OnButton_CharmUp sends it as a byte.
    /// </summary>
    private int nCurType;
    private UISlider[] AttSlider;
    private UILabel[] AttAddLabel;
    private UILabel[] AttCurLabel;
    private UISprite[] PicUp;
    private UISprite[] PicDown;

    /// brief 构造
    public CSuitCharm(FrameID id, Enum_PrefabName resName,
                           eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
       
    }

    public override void Active(object arg)
    {
        base.Active(arg); //初始化和打开界面都会刷一次界面。
    }

    /// <summary>
    /// 设置界面的默认属性
    /// </summary>
    protected override void InitView()
    {
        m_UIView = FrameObj;
        m_UIinfo = m_UIView.GetComponent<UI_CharmUI>();

        // Parents the panel under the role frame's UI object so it sits inside that frame's
        // hierarchy.
        m_UIView.transform.parent = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).mUI_RoleFrame.transform;

  
        UIEventListener.Get(m_UIinfo.m_Button_UpType1).onClick = OnBtnUpType1;
        UIEventListener.Get(m_UIinfo.m_Button_UpType2).onClick = OnBtnUpType2;
        UIEventListener.Get(m_UIinfo.m_Button_UpType3).onClick = OnBtnUpType3;
        UIEventListener.Get(m_UIinfo.m_Button_CharmUp).onClick = OnButton_CharmUp;
        UIEventListener.Get(m_UIinfo.m_Button_CharmUpConfirm).onClick = OnButton_CharmUpConfirm;
		// The five arrays below are filled in the same slot order because RefRandAttrUI indexes
		// them together.
		PicUp = new UISprite[]{m_UIinfo.m_Sprite_CharmProUpArr1, m_UIinfo.m_Sprite_CharmProUpArr2, m_UIinfo.m_Sprite_CharmProUpArr3, m_UIinfo.m_Sprite_CharmProUpArr4};
		PicDown = new UISprite[]{m_UIinfo.m_Sprite_CharmProDownArr1, m_UIinfo.m_Sprite_CharmProDownArr2, m_UIinfo.m_Sprite_CharmProDownArr3, m_UIinfo.m_Sprite_CharmProDownArr4};
		AttSlider = new UISlider[] {m_UIinfo.m_Progress_Charm1, m_UIinfo.m_Progress_Charm2, m_UIinfo.m_Progress_Charm3, m_UIinfo.m_Progress_Charm4 };
        AttAddLabel = new UILabel[]{m_UIinfo.m_Label_CharmProAddNum1, m_UIinfo.m_Label_CharmProAddNum2, m_UIinfo.m_Label_CharmProAddNum3, m_UIinfo.m_Label_CharmProAddNum4};
        AttCurLabel = new UILabel[]{m_UIinfo.m_Label_CharmProNum1, m_UIinfo.m_Label_CharmProNum2, m_UIinfo.m_Label_CharmProNum3, m_UIinfo.m_Label_CharmProNum4};

        // Selects cost type 1 by default; passing null works because the handler ignores its
        // argument.
        OnBtnUpType1(null);
    }

    private void OnButton_CharmUp(GameObject go)
    {
        CSMsgRequestRandAttr msg = new CSMsgRequestRandAttr();
        msg.m_ucUseType = (byte)nCurType;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_RAND_ATTR, param);
    }

    private void OnButton_CharmUpConfirm(GameObject go)
    {
        
        CSMsgRequestUseRandAttr msg = new CSMsgRequestUseRandAttr();
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_USE_RAND_ATTR, param);
    }

    private void OnBtnUpType1(GameObject go)
	{
		ChangeBtnType(1);
	}

	private void OnBtnUpType2(GameObject go)
	{
		ChangeBtnType(2);
	}

	private void OnBtnUpType3(GameObject go)
	{
		ChangeBtnType(3);
	}

    public void OnClose()
    {
        DeActive();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        CreatEffect();
        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
    }
    /// <summary>
    /// brief 创建特效
    /// </summary>
    private void CreatEffect()
    {
    }

    #region UI表现

    public void ShowUI()
    {
        RefRandAttrUI();
    }

	/// <summary>
	/// Only the highlight background for nType stays visible; a value outside 1 to 3 hides all
	/// three.
	/// </summary>
	private void ChangeBtnType(int nType)
	{
		nCurType = nType;
		m_UIinfo.m_Background_UpType1.gameObject.SetActive(nType == 1);
		m_UIinfo.m_Background_UpType2.gameObject.SetActive(nType == 2);
		m_UIinfo.m_Background_UpType3.gameObject.SetActive(nType == 3);
	}

    public void RefRandAttrUI()
    {
        //刷新消耗
        CData_SuitCharm_Element element = CData_SuitCharm.GetInstance().GetValue_ByLv((int)UnitySystemConf.SystemData.m_ucLevel);
        int nLastAttrIdx;
        // When the level row is missing, only the remaining material count is refreshed.
        if (!element.GetError())
        {
            bool bCanRand = false;
            bool bRandFirst = true;
            // Stops at the shorter of the stored roll vector and the four widget slots, so vector
            // entries past slot 3 are ignored.
            for (nLastAttrIdx = 0; nLastAttrIdx < UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr.Length &&
                                nLastAttrIdx < PicUp.Length; ++nLastAttrIdx)
            {
                // bCanRand turns true if any last roll delta is negative; bRandFirst stays true
                // only while every delta is zero.
                if (!bCanRand && UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[nLastAttrIdx] < 0)
                    bCanRand = true;
                if(bRandFirst && UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[nLastAttrIdx] != 0)
                    bRandFirst = false;
                PicUp[nLastAttrIdx].gameObject.SetActive(UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[nLastAttrIdx] > 0);
                PicDown[nLastAttrIdx].gameObject.SetActive(UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[nLastAttrIdx] < 0);
                // Negative deltas already carry a minus sign and others get a plus, so 5 shows +5,
                // -2 shows -2 and 0 shows +0.
                AttAddLabel[nLastAttrIdx].text = (UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[nLastAttrIdx] < 0 ? "" : "+") +
                        UnitySystemConf.SystemData.m_stFashion.m_vecLastRandAttr[nLastAttrIdx].ToString();
                // Fallback divisor for a slot outside the four cases; the loop bound keeps slots
                // to 0 through 3.
                int nMaxValue = 1;
                switch ((RandAttrType)nLastAttrIdx)
                {
                    case RandAttrType.eRAT_Hp:
                        nMaxValue = element.m_Hp;
                        break;
                    case RandAttrType.eRAT_Attack:
                        nMaxValue = element.m_Att;
                        break;
                    case RandAttrType.eRAT_LightDef:
                        nMaxValue = element.m_LightDef;
                        break;
                    case RandAttrType.eRAT_DarkDef:
                        nMaxValue = element.m_DarkDef;
                        break;
                }

                // Shows the current value over the level's cap. For example, 30 with a cap of 120
                // reads 30/120 and sets the slider to 0.25.
                AttCurLabel[nLastAttrIdx].text = UnitySystemConf.SystemData.m_stFashion.m_vecRandAttr[nLastAttrIdx] + "/" + nMaxValue;
                AttSlider[nLastAttrIdx].value = (float)UnitySystemConf.SystemData.m_stFashion.m_vecRandAttr[nLastAttrIdx] / (float)nMaxValue;

            }

            UIButton CharmUpBtn = m_UIinfo.m_Button_CharmUp.GetComponent<UIButton>() ;
            if (CharmUpBtn != null)
                CharmUpBtn.isEnabled = bCanRand ? true : bRandFirst;//可以洗练第一次不可洗
    
            // Each cost label reads element 1 of the table's item entry, not element 0.
            m_UIinfo.m_Label_ConsumeMetNum1.text = element.m_Item1[1].ToString();
            m_UIinfo.m_Label_ConsumeMetNum2.text = element.m_Item2[1].ToString();
            m_UIinfo.m_Label_ConsumeMetNum3.text = element.m_Item3[1].ToString();
            m_UIinfo.m_Label_ConsumeGoldNum2.text = element.m_money2.ToString();
            m_UIinfo.m_Label_ConsumeDiamNum3.text = element.m_diamond3.ToString();
        }
  
        //剩余材料
		m_UIinfo.m_Label_MetLeftNum.text = StaticMethod.GetItemNumInBag(40).ToString();
    }
    #endregion


    /// <summary>
    /// Values 0 to 3 double as slot indexes in RefRandAttrUI.
    /// </summary>
    public enum RandAttrType
    {
        eRAT_Hp,
        eRAT_Attack,
        eRAT_LightDef,
        eRAT_DarkDef,
        eRAT_Count
    }
};
