/*
 * Runs the first-recharge reward panel. Each activation ends in Creat, which binds the buttons
 * only on the first pass, guarded by BeCreate, and then calls ShowUI. ShowUI refreshes the notice
 * checkbox and replays the scale tween. It then rebuilds the reward icons from the CBusAct items
 * for type 5 and well 1, and chooses between the claim and buy buttons from the VIP experience and
 * an activity flag. It also starts asynchronous loads for any effect not yet created. The claim
 * button asks the server for that same type 5, well 1 reward, and Close deactivates the panel and
 * destroys the frame effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CRechargeFirst : UIBasePanel
{

    /// <summary>
    /// Holds the most recently constructed panel; Instance creates one only when this is still
    /// null.
    /// </summary>
    public static CRechargeFirst rechargeFirst;

    /// <summary>
    /// Frame effect under m_Sprite_bgframemini; Close destroys it, and Unity's overloaded == then
    /// reports it as null, so ShowUI loads it again on the next show.
    /// </summary>
    public UnityEngine.GameObject eff_kuang;
    GameObject effbuttonflash;

    private GameObject eff2;
    private GameObject eff3;
    private GameObject eff4;



    public CRechargeFirst(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        rechargeFirst = this;
    }
    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }

    public UnityEngine.Transform Tran;

    UI_RechargeFristUI m_GetRechargeFirstInfo;

    public GameObject mUI_GetRechargeFirst = null;

    /// <summary>
    /// Item ID to count for the rewards, replaced by the dictionary CBusAct returns on each
    /// InitItemInfos.
    /// </summary>
    public Dictionary<int, int> m_RechargeFirstItemInfos = new Dictionary<int, int>();
    /// <summary>
    /// Each reward icon object mapped to its item ID; the keys are destroyed before the next
    /// rebuild.
    /// </summary>
    public Dictionary<GameObject, int> m_ItemUIInfos = new Dictionary<GameObject, int>();

    protected override void ActiveComplete()
    {
        // Creat runs before the base completion, so the bindings and the UI refresh exist by the
        // time it returns.
        Creat();
        base.ActiveComplete();
    }

    public static CRechargeFirst Instance()
    {
        if (rechargeFirst == null)
        {
            rechargeFirst = new CRechargeFirst(FrameID.FRAME_RECHARGEFIRST, Enum_PrefabName.UI_RechargeFirst);
        }
        return rechargeFirst;
    }
    public void Creat()
    {
        // The component lookup and the click bindings happen once; ShowUI still runs on every
        // activation.
        if (!BeCreate)
        {
            mUI_GetRechargeFirst = this.FrameObj;
            m_GetRechargeFirstInfo = mUI_GetRechargeFirst.GetComponent<UI_RechargeFristUI>();

            UIEventListener.Get(m_GetRechargeFirstInfo.m_Close_Recharge).onClick = this.Close;

            UIEventListener.Get(m_GetRechargeFirstInfo.m_Button_BuyConfirm).onClick = this.OnBtnBuyConfirm;
            UIEventListener.Get(m_GetRechargeFirstInfo.m_Button_ShowVIP).onClick = this.OnBtnShowVIP;
            UIEventListener.Get(m_GetRechargeFirstInfo.m_Button_GetConfirm).onClick = this.OnBtnGetConfirm;
            UIEventListener.Get(m_GetRechargeFirstInfo.m_GameObject_NoticeToday).onClick = this.OnBtnNoticeToday;
        }


        ShowUI();
    }
    public override void DeActive()
    {
        base.DeActive();

    }

    private void PlayEff(UnityEngine.Object obj)
    {

        
    }
    /// <summary>
    /// Resource names passed to AddTaskLoad; each PlayEffStart callback uses its name in the
    /// failure log.
    /// </summary>
    public string _keepshouchongkuangEffectName = "common_ui_scjm_kuang";
    public string _keepbsEffectName = "common_ui_scjm_bs_02";
    public string _keepTitleEffectName = "common_ui_scjm_bs_01";
    public string _keepBtnEffectName = "common_ui_buttonflash";
    public string _keepebuttonflash = "common_ui_HJ_flash";

    public void ShowUI()
    {

        ShowNoticeTodayBtnState();

        // The scale tween restarts from its first frame each time the panel is shown.
        TweenScale tween = mUI_GetRechargeFirst.GetComponent<TweenScale>();
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        InitItemInfos();
        ShowRecharpeBtn();

        //特效
        if (eff_kuang == null)
        {
            // Each effect is requested only while its field is null, and the object is created
            // later in its callback, so a show before the load finishes does not queue it twice
            // once the field is set.
            Game.ResourceManager.Instance.AddTaskLoad(_keepshouchongkuangEffectName, PlayEffStart1);
        }
        if (eff2 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepbsEffectName, PlayEffStart2);
        }
        if (eff3 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepTitleEffectName, PlayEffStart3);
        }
        if (eff4 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepBtnEffectName, PlayEffStart4);
        }

        //苹果审核: 限量抢购
        bool bIosReview = InitServerConfig.bIosReview;
        // While bIosReview is set, these four labels are hidden; they are shown otherwise.
        m_GetRechargeFirstInfo.m_Label_FristRecharge3.gameObject.SetActive(!bIosReview);
        m_GetRechargeFirstInfo.m_Label_FristRecharge4.gameObject.SetActive(!bIosReview);
        m_GetRechargeFirstInfo.m_Label_FirstRecharge10.gameObject.SetActive(!bIosReview);
        m_GetRechargeFirstInfo.m_Label_FirstRecharge11.gameObject.SetActive(!bIosReview);
    }
    private void PlayEffStart1(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + _keepshouchongkuangEffectName + " failed!");
            return;
        }
        // The effect is created at the sprite's world position and given a render order in front
        // of it before being parented. Scale is reset to one after parenting, because assigning
        // transform.parent keeps the world scale and would otherwise leave a compensated local
        // scale.
        eff_kuang = GameObject.Instantiate(obj, m_GetRechargeFirstInfo.m_Sprite_bgframemini.transform.position, UnityEngine.Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff_kuang, m_GetRechargeFirstInfo.m_Sprite_bgframemini);
        eff_kuang.transform.parent = m_GetRechargeFirstInfo.m_Sprite_bgframemini.transform;

        eff_kuang.transform.localScale = UnityEngine.Vector3.one;
    }
    private void PlayEffStart2(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + _keepbsEffectName + " failed!");
            return;
        }
        eff2 = GameObject.Instantiate(obj, m_GetRechargeFirstInfo.m_Sprite_Diamond.transform.position, UnityEngine.Quaternion.identity) as GameObject;
        // Unlike the frame and title effects, this one is drawn behind its sprite.
        ChangeRenderQueue.SetGoBehindTarget(eff2, m_GetRechargeFirstInfo.m_Sprite_Diamond);
        eff2.transform.parent = m_GetRechargeFirstInfo.m_Sprite_Diamond.transform;

        eff2.transform.localScale = UnityEngine.Vector3.one;
    }
    private void PlayEffStart3(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model {0} failed!", _keepTitleEffectName);
            return;
        }
        eff3 = UnityEngine.Object.Instantiate(obj, m_GetRechargeFirstInfo.m_TitleEffPos.transform.position, UnityEngine.Quaternion.identity) as GameObject;
        // The render-order step is taken only when both the UI component and the title sprite
        // exist, while parenting and scaling happen in every case.
        if (m_GetRechargeFirstInfo && m_GetRechargeFirstInfo.m_Sprite_title)
        {
            ChangeRenderQueue.SetGoBeforeTarget(eff3, m_GetRechargeFirstInfo.m_Sprite_title);
        }
        eff3.transform.parent = m_GetRechargeFirstInfo.m_TitleEffPos.transform;

        eff3.transform.localScale = UnityEngine.Vector3.one;
    }
    private void PlayEffStart4(UnityEngine.Object obj)
    {
    }
    public void ShowRecharpeBtn()
    {
        // bRecharpe is true when bit 0 of m_ucBusActFlag[4] is clear. Claim is shown only with
        // that bit clear and VIP experience above 0, and Buy only with VIP experience at 0, so
        // with experience above 0 and the bit set neither is shown.
        bool bRecharpe = (CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[4], 0) == false);
        m_GetRechargeFirstInfo.m_Button_GetConfirm.gameObject.SetActive(bRecharpe && UnitySystemConf.SystemData.m_ucVipExp > 0);
        m_GetRechargeFirstInfo.m_Button_BuyConfirm.gameObject.SetActive(UnitySystemConf.SystemData.m_ucVipExp == 0);
    }

    public void OnBtnGetConfirm(GameObject go)
    {
        C2SMsgReqBusActReward req = new C2SMsgReqBusActReward();

        // Type 5 and well 1 match the pair InitItemInfos passes to GetItemInfosByDay, so the
        // request is for the rewards on display.
        req.m_ucType = (byte)5;
        req.m_ucWellID = (byte)1;

        object[] parms = new object[] { req };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, parms);
    }
    #region 回调函数
    public void OnBtnShowVIP(GameObject go)
    {
    }

    public void OnBtnBuyConfirm(GameObject go)
    {
        // Nothing happens until the panel's frame object exists; otherwise this panel closes and
        // the recharge pack panel opens.
        if (mUI_GetRechargeFirst)
        {
            Close(null);
            Mgr.UI.Active(FrameID.UI_RechargePack, null);
        }
    }
    public void OnBtnNoticeToday(GameObject go)
    {
        // The checkbox sprite's current visibility becomes the stored pop-out flag 1, passed as 1
        // or 0, and ShowNoticeTodayBtnState then redraws the sprite from the stored flag.
        bool bcheckBoxOn = m_GetRechargeFirstInfo.m_Sprite_NoticeToday.gameObject.activeSelf;
        UI_CityMainLogic.Instance().RestPopOutFlag(1, bcheckBoxOn ? 1 : 0);

        ShowNoticeTodayBtnState();
    }

    public void ShowNoticeTodayBtnState()
    {
        bool bNotice = UI_CityMainLogic.Instance().GetPopOutFlag(1);
        // The tick sprite is visible while pop-out flag 1 reads false.
        m_GetRechargeFirstInfo.m_Sprite_NoticeToday.gameObject.SetActive(!bNotice);
    }

    public void InitItemInfos()
    {
        m_RechargeFirstItemInfos.Clear();
        m_RechargeFirstItemInfos = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay(5, 1);
        // Icons from the previous show are destroyed before new ones are made, so reopening does
        // not stack duplicates.
        foreach (var temp in m_ItemUIInfos.Keys)
        {
            UnityEngine.GameObject.Destroy(temp);
        }
        m_ItemUIInfos.Clear();
        float scalef;
        GameObject temItem;
        int i = 0;
        foreach (var tempInfo in m_RechargeFirstItemInfos)
        {
            // Entries with item ID 0 are skipped, and they do not advance i.
            if (tempInfo.Key == 0)
            {
                continue;
            }
            scalef = 1.0f;
            temItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            temItem.transform.parent = m_GetRechargeFirstInfo.m_Iconpos.transform;
            // The first icon is the large one, at (-85, -100) and scale 1.375. The rest form a row
            // at y -117 from x 40, spaced 108 apart, so i = 1, 2, 3 sit at x 40, 148 and 256.
            if (i == 0)
            {
                temItem.transform.localPosition = new UnityEngine.Vector3(-85, -100, 0);
                scalef = 1.375f;
            }
            else
            {
                temItem.transform.localPosition = new UnityEngine.Vector3(40 + 108 * (i - 1), -117, 0);
            }
           
            temItem.transform.localScale = UnityEngine.Vector3.one * scalef;
            temItem.transform.FindChild("m_name").gameObject.SetActive(true);
            temItem.transform.FindChild("qualityeffect").gameObject.SetActive(true);
            temItem.SetActive(true);

            m_ItemUIInfos.Add(temItem, tempInfo.Key);
            // SetItemPro stores the item on the icon, and IconPress later reads the ID back from
            // this component.
            temItem.AddComponent<UIEquipPro>().SetItemPro(tempInfo.Key);
            temItem.GetComponent<UIEquipPro>().ShowNum(tempInfo.Value, true);
            temItem.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(tempInfo.Key).m_ItemName;
            temItem.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(tempInfo.Key).m_Quality.ToString();
            UIEventListener.Get(temItem).onPress = this.IconPress;
            i++;
        } 
    }
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {

            int id = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
            CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(id);
            if (!item.GetError())
            {
                int heroId = 0;
                // Type 7 items map to hero ID minus 1000 and type 5 to minus 100, so item 1105 of
                // type 7 opens hero 105. Any other type, or a result of 0, falls through to the
                // item tip.
                if (item.m_Type == 7)
                {
                    heroId = id - 1000;
                }
                else if (item.m_Type == 5)
                {
                    heroId = id - 100;
                }
                if (heroId != 0)
                {
                    CHerolistInt.ShowArg arg = new CHerolistInt.ShowArg();
                    arg.m_heroId = heroId;
                    arg.m_openFrom = CHerolistInt.OpenFrom.LuckDarw;
                    Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, arg);
                    return;
                }
            }
            ShowTip.Instance.Start(id, DescTipType.Item, go.transform, false);
        }
        else
        {
            // Releasing the press closes whatever tip is open.
            ShowTip.Instance.Close();
        }
      
    }

    public void Close(GameObject go)
    {
        DeActive();
        // Only the frame effect is destroyed; the other effects stay parented under the panel's
        // sprites and are reused.
        GameObject.Destroy(eff_kuang);
    }
    #endregion
}
