/*
 * Panel that shows one gun's upgrade state: its level, skill text, material and gold costs, and
 * the activate and level-up buttons. Active stores the gun ID and makes sure the main gun-skill
 * frame is also active. ActiveComplete loads the model asynchronously, plays the opening tween,
 * and fills everything through Refresh, and DeActive destroys the model and item icons. Refresh
 * reads the level from GunSkillData and the cost row for that level from CData_GunSkillLevel. It
 * also sets _beHaveGold, which OnGunActiveClicked checks before it validates and sends the upgrade
 * request. Refresh(true) adds a level-up effect and rebuilds the model when the gun has just
 * reached level 1.
 */
using UnityEngine;

class GunSkillUp : UIBasePanel
{
    UI_GunUpUI m_uiGunSkillUp = null;
    private GunID m_gunID;
    public GunSkillUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        this.bHistory = false;
    }
    GameObject gunModel = null;
    GameObject icon1 = null;
    GameObject icon2 = null;
    Vector3 m_oriMoneyPos;
    /// <summary>
    /// arg must be a boxed GunID, or the cast throws.
    /// </summary>
    public override void Active(object arg)
    {
        m_gunID = (GunID)arg;
        base.Active(arg);
        IFrame gunSkillMain = Mgr.UI.GetFrame(FrameID.FRAME_GUNSKILLMAIN);
        if (!gunSkillMain.Actived)
        {
            gunSkillMain.Active(null);
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        // The model and icons are created lazily, so they are destroyed here to make the next
        // activation build fresh ones.
        Object.Destroy(gunModel);
        Object.Destroy(icon1);
        Object.Destroy(icon2);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        CreateModel();
        RefreshAnimation();
        Refresh();
    }

    /// <summary>
    /// Both the activate and level-up buttons use OnGunActiveClicked, and the server decides which
    /// action applies.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_uiGunSkillUp = FrameObj.GetComponent<UI_GunUpUI>();
        // The money widget's original position is cached so Refresh can move it back after moving
        // it into the second material slot.
        m_oriMoneyPos = m_uiGunSkillUp.m_GameObject_NeedMoney.transform.localPosition;
        UIEventListener.Get(m_uiGunSkillUp.m_Button_GunActive).onClick = OnGunActiveClicked;
        UIEventListener.Get(m_uiGunSkillUp.m_Button_GunEvoSkillView).onClick = OnGunEvoSkillViewClicked;
        UIEventListener.Get(m_uiGunSkillUp.m_Button_LvlUp).onClick = OnGunActiveClicked;
        UIEventListener.Get(m_uiGunSkillUp.m_Close_GunUp).onClick = OnGunUpCloseClicked;
        UIEventListener.Get(m_uiGunSkillUp.m_Sprite_EvoSkillInfoBlackBG.gameObject).onClick = OnGunEvoSkillViewCloseClicked;

    }
    /// <summary>
    /// Resource-load callback that each Refresh requests. An existing effect is only re-shown and
    /// re-sorted, so just one instance is ever made.
    /// </summary>
    public void CreateBackgroundEffect(Object obj)
    {
        if (backgroundEffectObj)
        {
            backgroundEffectObj.SetActive(true);
            ChangeRenderQueue.SetGoBeforeTarget(backgroundEffectObj, m_uiGunSkillUp.m_Label_GunName);
            return;
        }
        // Returns when the load yields nothing and no effect exists yet.
        if (obj == null)
            return;
        backgroundEffectObj = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        backgroundEffectObj.transform.parent = m_uiGunSkillUp.m_GameObject_GunSkillBgEffPos.transform;
        backgroundEffectObj.transform.localPosition = Vector3.zero;
        backgroundEffectObj.transform.localScale = Vector3.one;
        ChangeRenderQueue.SetGoBeforeTarget(backgroundEffectObj, m_uiGunSkillUp.m_Label_GunName);
    }
    /// <summary>
    /// Unlike the background effect, each call makes a new instance. It is placed at the anchor's
    /// world position and is not parented to it.
    /// </summary>
    public void CreateUpLevelEffect(Object obj)
    {
        if (obj == null)
            return;
        upLevelEffectObj = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        upLevelEffectObj.transform.position = m_uiGunSkillUp.m_GameObject_GunSkillLvUpEffPos.transform.position;
        upLevelEffectObj.transform.localScale = Vector3.one;
        ChangeRenderQueue.SetGoBeforeTarget(upLevelEffectObj, m_uiGunSkillUp.m_Label_GunName);
    }
    public void OnGunEvoSkillViewCloseClicked(GameObject go)
    {
        m_uiGunSkillUp.m_GunEvoSkillInfo.SetActive(false);
    }
    public void OnGunEvoSkillViewClicked(GameObject go)
    {
        TweenScale tween = m_uiGunSkillUp.m_GunEvoSkillInfo.GetComponent<TweenScale>();
        if (tween)
        {
            tween.enabled = true;
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        m_uiGunSkillUp.m_GunEvoSkillInfo.SetActive(true);
    }

    string m_backgroudEffect = "common_ui_GunSkillBG";
    string m_upLevelEffect = "common_ui_GunSkillLevelUp";
    GameObject backgroundEffectObj = null;
    GameObject upLevelEffectObj = null;
    /// <summary>
    /// Starts an asynchronous load of the configured model, and RealCreateModel finishes the job.
    /// It does nothing when the gun has no config row.
    /// </summary>
    public void CreateModel()
    {
        CData_Gunskill_Element data = CData_Gunskill.GetInstance().GetValue_ByGunID((int)m_gunID);
        if (data.GetError())
            return;

        Game.ResourceManager.Instance.AddTaskLoad(data.m_GunModel, RealCreateModel);
    }
    private void RealCreateModel(Object obj)
    {
        if (null == obj)
            return;

        gunModel = Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        gunModel.transform.parent = m_uiGunSkillUp.m_ModelPos.transform;
        // Disables the enemy AI component on the display copy so the model only sits in the panel.
        EmenyTeamAI teamAI = gunModel.GetComponent<EmenyTeamAI>();
        if (teamAI != null)
        {
            teamAI.enabled = false;
        }
        gunModel.transform.localScale = Vector3.one;
        gunModel.transform.localPosition = Vector3.zero;
        gunModel.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
        ChangeRenderQueue.SetGoBeforeTarget(gunModel, m_uiGunSkillUp.m_Label_GunName);
        // Level 0 means the gun is not yet owned, so it gets the inactive look.
        SetGunEffect(0 == GunSkillData.GetInstance().GetGunLvByID((int)m_gunID) ? false : true);
        gunModel.SetActive(true);
    }

    /// <summary>
    /// Moves every renderer, including inactive ones, to layer 11. It swaps each material for the
    /// owned or not-owned variant that GunSkillData picks from the old one, and shows the
    /// "GunEffect" child only when the gun is owned.
    /// </summary>
    public void SetGunEffect(bool bgunHave)
    {
        if (!gunModel)
        {
            return;
        }
        Renderer[] renders = gunModel.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renders.Length; i++)
        {
            renders[i].gameObject.layer = 11;
            Material oldMat = renders[i].material;
            renders[i].material = GunSkillData.GetInstance().GetMaterialByActive(bgunHave, oldMat);
        }

        Transform gunEffTrans = gunModel.transform.FindChild("GunEffect");
        if (gunEffTrans)
        {
            gunEffTrans.gameObject.SetActive(bgunHave);
        }
    }
    /// <summary>
    /// Replays the panel's scale tween from its start each time the panel opens.
    /// </summary>
    public void RefreshAnimation()
    {
        TweenScale ts = m_uiGunSkillUp.GetComponent<TweenScale>();
        if (ts)
        {
            ts.enabled = true;
            ts.ResetToBeginning();
            ts.PlayForward();
        }
    }

    /// <summary>
    /// bIsFromUpdate marks a refresh after a successful upgrade, which adds the level-up effect and
    /// can rebuild the model.
    /// </summary>
    public void Refresh(bool bIsFromUpdate = false)
    {
        int lv = GunSkillData.GetInstance().GetGunLvByID((int)m_gunID);

        bool bGunHave = GunSkillData.GetInstance().IsGunHave((int)m_gunID);
        m_uiGunSkillUp.m_Label_GunLvlCurNum.gameObject.SetActive(bGunHave);
        m_uiGunSkillUp.m_Label_GunLvlCurText.gameObject.SetActive(bGunHave);

        CData_Gunskill_Element gSData = CData_Gunskill.GetInstance().GetValue_ByGunID((int)m_gunID);
        if (!gSData.GetError())
        {
            // The evolution tip shows only for an owned gun below its evolution level and not at
            // max level.
            m_uiGunSkillUp.m_GunEvoTip.SetActive(bGunHave && lv < gSData.m_EvolutionLv && !GunSkillData.GetInstance().IsLastGunLV((int)m_gunID));
        }

        m_uiGunSkillUp.m_GameObject_GunSkillNextLv.SetActive(bGunHave && !GunSkillData.GetInstance().IsLastGunLV((int)m_gunID));
        m_uiGunSkillUp.m_Label_NotHaveGunTip.gameObject.SetActive(!bGunHave);

        m_uiGunSkillUp.m_Label_GunLvlCurNum.text = lv.ToString();
        m_uiGunSkillUp.m_Label_GunName.text = GunSkillData.GetInstance().GetGunNameByID((int)m_gunID);

        string strEvoDesc = GunSkillData.GetInstance().GetGunSkillDespByID((int)m_gunID);
        string strEvoDesc2 = GunSkillData.GetInstance().GetGunSkillDespByID((int)m_gunID, true);
        m_uiGunSkillUp.m_Label_EvoSkillInfoDesc.text = strEvoDesc2;
        strEvoDesc += "\n";
        // The square-bracket tags color the damage text; the first sets the color and [-] ends it.
        string strHurtDesc = "[ffb93c]" + GunSkillData.GetInstance().GetGunHurtDespByIDAndGunLv((int)m_gunID, lv) + "[-]";
        strEvoDesc += strHurtDesc;
        m_uiGunSkillUp.m_Label_GunSkillTip.text = strEvoDesc;

        // Shows the damage for the next level by passing lv + 1.
        m_uiGunSkillUp.m_Label_NextGunSkillAttNum.text = GunSkillData.GetInstance().GetGunHurtDespByIDAndGunLv((int)m_gunID, lv + 1);
        CData_Gunskill_Element GunSData = CData_Gunskill.GetInstance().GetValue_ByGunID((int)m_gunID);
        if (!gSData.GetError())
        {
            m_uiGunSkillUp.m_Label_GunEvoName.text = GunSData.m_EvolutionGunName;
            m_uiGunSkillUp.m_Label_EvoSkillInfoName.text = GunSData.m_EvolutionGunName;
            m_uiGunSkillUp.m_Sprite_GunEvoLogo.gameObject.SetActive(lv >= GunSData.m_EvolutionLv);
        }

        CData_GunSkillLevel_Element data = CData_GunSkillLevel.GetInstance().GetValue_ByGunIDAndGunSillLv((int)m_gunID, lv);
        if (!data.GetError())
        {
            // Each need-item entry is read as [itemID, count]. If either is shorter than 2, the
            // refresh stops here and skips the level-max label and gun effect at the end.
            if (data.m_NeedItem1.Length < 2 || data.m_NeedItem2.Length < 2)
            {
                return;
            }
            int numHave1 = StaticMethod.GetItemNumInBag(data.m_NeedItem1[0]);
            m_uiGunSkillUp.m_Label_MetNum1.text = numHave1 + "/" + data.m_NeedItem1[1];
            // Red means the bag holds fewer than required. For example, "3/5" is red and "5/5" is
            // green.
            m_uiGunSkillUp.m_Label_MetNum1.color = GetColorByCompare(numHave1, data.m_NeedItem1[1]);

            int numHave2 = StaticMethod.GetItemNumInBag(data.m_NeedItem2[0]);
            m_uiGunSkillUp.m_Label_MetNum2.text = numHave2 + "/" + data.m_NeedItem2[1];
            m_uiGunSkillUp.m_Label_MetNum2.color = GetColorByCompare(numHave2, data.m_NeedItem2[1]);


            // An item ID of 0 means the slot has no requirement, so its row is hidden.
            m_uiGunSkillUp.m_Met1.SetActive(0 == data.m_NeedItem1[0] ? false : true);
            m_uiGunSkillUp.m_Met2.SetActive(0 == data.m_NeedItem2[0] ? false : true);

            CData_AttributeName_Element GunUpNeedstr = DataHelper.GetValue_ByIndex_AttributeName("GunUpNeed");
            if (!GunUpNeedstr.GetError())
            {
                string strname = GunUpNeedstr.m_Name;
                // The attribute text is a format string whose {0} becomes the required role level.
                strname = string.Format(strname, data.m_NeedLv);
                m_uiGunSkillUp.m_Label_RoleUpTip.text = strname;
                m_uiGunSkillUp.m_Label_RoleUpTip.color = GetColorByCompare(UnitySystemConf.SystemData.m_ucLevel, data.m_NeedLv);
                // Activate appears only at level 0 and level-up only above 0 and below max. Both
                // need the role level, and the tip shows only when that level is too low.
                m_uiGunSkillUp.m_Button_GunActive.SetActive(UnitySystemConf.SystemData.m_ucLevel >= data.m_NeedLv  && lv == 0);
                m_uiGunSkillUp.m_Button_LvlUp.SetActive(UnitySystemConf.SystemData.m_ucLevel >= data.m_NeedLv && lv > 0 && !GunSkillData.GetInstance().IsLastGunLV((int)m_gunID));
                m_uiGunSkillUp.m_Label_RoleUpTip.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel < data.m_NeedLv);
            }

            // Icons are created once and reused on later refreshes. Their parent, transform, item
            // data and click handler are reapplied each time.
            if (null == icon1)
            {
                icon1 = CreateItemIcon(data.m_NeedItem1[0]);
            }
            if (icon1)
            {
                icon1.transform.parent = m_uiGunSkillUp.m_IconPos1.transform;
                icon1.transform.localPosition = Vector3.zero;
                icon1.transform.localScale = Vector3.one;
                UIEquipPro uiEqulpro = icon1.GetComponent<UIEquipPro>();
                if (uiEqulpro)
                {
                    uiEqulpro.SetItemPro(data.m_NeedItem1[0]);
                }

                UIEventListener.Get(icon1).onClick = OnItemFromClicked;
                icon1.SetActive(true);
            }

            if (null == icon2)
            {
                icon2 = CreateItemIcon(data.m_NeedItem2[0]);
            }
            if (icon2)
            {
                icon2.transform.parent = m_uiGunSkillUp.m_IconPos2.transform;
                icon2.transform.localPosition = Vector3.zero;
                icon2.transform.localScale = Vector3.one;
                UIEquipPro uiEqulpro = icon2.GetComponent<UIEquipPro>();
                if (uiEqulpro)
                {
                    uiEqulpro.SetItemPro(data.m_NeedItem2[0]);
                }
                UIEventListener.Get(icon2).onClick = OnItemFromClicked;
                icon2.SetActive(0 == data.m_NeedItem2[0] ? false : true);
            }
            m_uiGunSkillUp.m_Met2.SetActive(0 == data.m_NeedItem2[0] ? false : true);
            m_uiGunSkillUp.m_Met1.SetActive(0 == data.m_NeedItem1[0] ? false : true);

            m_uiGunSkillUp.m_GameObject_NeedMoney.SetActive(0 == data.m_Needmoney ? false : true);
            m_uiGunSkillUp.m_Label_NeedMoney.color = GetColorByCompare(UnitySystemConf.SystemData.m_uiGold, data.m_Needmoney);
            // Gold counts as sufficient when the cost is covered. A zero cost is always
            // covered.
            _beHaveGold = UnitySystemConf.SystemData.m_uiGold < data.m_Needmoney ? false : true;

            // With no second material, the money widget takes that slot's position. Otherwise it
            // goes back to the cached one.
            if (data.m_NeedItem2[0] == 0)
            {
                m_uiGunSkillUp.m_GameObject_NeedMoney.transform.localPosition = m_uiGunSkillUp.m_Met2.transform.localPosition;
            }
            else
            {
                m_uiGunSkillUp.m_GameObject_NeedMoney.transform.localPosition = m_oriMoneyPos;
            }

            m_uiGunSkillUp.m_Label_NeedMoney.text = data.m_Needmoney.ToString();


            Game.ResourceManager.Instance.AddTaskLoad(m_backgroudEffect, CreateBackgroundEffect);

            if (bIsFromUpdate)
            {
                Game.ResourceManager.Instance.AddTaskLoad(m_upLevelEffect, CreateUpLevelEffect);
                // Level 1 right after an upgrade means the gun was just activated, so the model is
                // rebuilt.
                if (1 == lv)
                {
                    Object.Destroy(gunModel);

                    CreateModel();
                }
            }
        }
        m_uiGunSkillUp.m_Label_LevelMax.gameObject.SetActive(GunSkillData.GetInstance().IsLastGunLV((int)m_gunID));
        SetGunEffect(0 == GunSkillData.GetInstance().GetGunLvByID((int)m_gunID) ? false : true);
    }

    /// <summary>
    /// Looks up the current level's cost row again and opens the item-source frame for whichever
    /// icon was clicked.
    /// </summary>
    public void OnItemFromClicked(GameObject go)
    {
        int lv = GunSkillData.GetInstance().GetGunLvByID((int)m_gunID);

        CData_GunSkillLevel_Element data = CData_GunSkillLevel.GetInstance().GetValue_ByGunIDAndGunSillLv((int)m_gunID, lv);
        if (data.GetError())
        {
            return;
        }

        if (icon1 == go)
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, data.m_NeedItem1[0]);
            return;
        }
        if (icon2 == go)
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, data.m_NeedItem2[0]);
        }
    }
    /// <summary>
    /// Set only by Refresh. Until a refresh reaches the cost row it stays false, and clicks go to
    /// the item-source frame.
    /// </summary>
    bool _beHaveGold = false;
    public GameObject CreateItemIcon(int itemID)
    {
        GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        if (null == icon)
        {
            return null;
        }
        icon.AddComponent<UIEquipPro>();
        return icon;
    }

    /// <summary>
    /// Returns red when num1 is below num2, and green (49,210,42 out of 255) otherwise.
    /// </summary>
    public Color GetColorByCompare(int num1, int num2)
    {
        Color color = new Color();
        if (num1 < num2)
        {
            color = new Color(255 / 255f, 0f, 0f);
        }
        else
        {
            color = new Color(49 / 255f, 210 / 255f, 42 / 255f);
        }
        return color;
    }

    public void OnGunUpCloseClicked(GameObject go)
    {
        DeActive();
    }
    public void OnGunActiveClicked(GameObject go)
    {
        if (!_beHaveGold)
        {
            // With too little gold, opens the item-source frame for item 51 and sends no request.
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51);
            return;
        }
        // A nonzero result is a reason code and is shown as a message tip instead of sending the
        // request.
        int reson = GunSkillData.GetInstance().IsGunCanUp((int)m_gunID);
        if (reson != 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)reson);
            return;
        }
        CSMsgRequestUpGun mesg = new CSMsgRequestUpGun();
        // The gun ID is sent as a byte, so it must fit in 0 to 255.
        mesg.m_ucGunID = (byte)m_gunID;
        object[] param = { mesg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_UP_GUN, param);
    }
}
