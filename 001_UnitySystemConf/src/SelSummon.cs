/*
 * Shows a horizontal list of every pet in the pet table with its icon, halo skill, attribute
 * bonuses and lock state, and lets the player pick one they own. RefreshView builds one cached
 * item per table id, fills it from LeadSummon's config and ownership data, and places the
 * selection marker on the current pet. Clicking an owned pet records the choice through
 * LeadSummon, refreshes any open hero-selection panels, may send the change to the server, and
 * closes the panel. Active resets m_beSendMsgChangePet to true, so a caller that wants no server
 * message must clear it after opening.
 */
using System.Collections.Generic;
using UnityEngine;



class SelSummon : UIBasePanel
{
    public bool m_beSendMsgChangePet = true;
    public UI_SummonListUI m_UIInfo;
    /// <summary>
    /// One item per pet table id; items are created once and reused across refreshes.
    /// </summary>
    private Dictionary<int, UI_SelSummonUI> m_summonObj = new Dictionary<int, UI_SelSummonUI>();
    /// <summary>
    /// Pet id picked in this panel; reset to 0 on DeActive.
    /// </summary>
    private int m_curSummonId;

    bool bInitScreenAdapt = false;
    Vector3 frameObjVec3;

    /// brief 构造
    public SelSummon(FrameID id, Enum_PrefabName resName,
                           eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
      
    }

    public override void Active(object arg)
    {
        base.Active(arg); //初始化和打开界面都会刷一次界面。
        m_beSendMsgChangePet = true;
    }

    public override void DeActive()
    {
        m_curSummonId = 0;
        base.DeActive();
    }

    protected override void InitView()
    {
        m_UIInfo = FrameObj.GetComponent<UI_SummonListUI>();
        UIEventListener.Get(m_UIInfo.m_Button_CloseSummon).onClick = ClosedView;
        SetScreenAdapt();       //屏幕比例自适应
    }

    /// <summary>
    /// Skipped when the screen uses the camera FOV without full screen.
    /// </summary>
    public override void SetScreenAdapt()
    {
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        if (!sa.m_bUseFullScreen && sa.m_bUseCameraFov)
            return;
        // The base position is captured only once, so repeated calls offset from the original
        // position instead of stacking. With base y 0 and delta 20, y stays 20 after any number of
        // calls.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            frameObjVec3 = frameObj.transform.localPosition;
        }
        float x = frameObjVec3.x;       //界面整体往右偏移量（裁剪的1/2）
        float y = frameObjVec3.y + sa.m_fAdaptDeltaY;       //界面整体往上偏移量（裁剪的1/2）
        float z = frameObjVec3.z;
        frameObj.transform.localPosition = new Vector3(x, y, z);
    }
    public override void RefreshView()
    {
        // Hidden first so it stays hidden when no pet is current.
        if (m_UIInfo.m_Sprite_SelOn.gameObject.activeSelf)
        {
            m_UIInfo.m_Sprite_SelOn.gameObject.SetActive(false);
        }

        m_curSummonId = StaticMethod.GetCurPetID();
        var info = CData_Pet.GetInstance().GetAll();
        GameObject go;
        UI_SelSummonUI summonInfo;
        foreach (var i in info.Keys)
        {
            if (!m_summonObj.ContainsKey(i))
            {
                // Creates items for table ids not seen yet; items are never removed.
                go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelSummon, m_UIInfo.m_SummonIcon);
                summonInfo = go.GetComponent<UI_SelSummonUI>();
                UIEventListener.Get(summonInfo.m_Sprite_SummonBg.gameObject).onClick = ClickSummon;
                m_summonObj.Add(i, summonInfo);
            }
        }

        UI_SelSummonUI obj;
        int j = -1;
        foreach (var value in m_summonObj)//召唤兽背景模型父节点
        {
            j++;
            value.Value.transform.parent = m_UIInfo.m_SummonIcon.transform;
            // Items are spaced 320 units apart in the dictionary's enumeration order.
            value.Value.transform.localPosition = new Vector3(320 * j, 0, 0);
            obj = value.Value;
            var petInfo = LeadSummon.Instance().Pet(value.Key);
            // An item whose config lookup fails keeps its position but is not filled.
            if (petInfo.GetError())
                continue;

            // 召唤装信息
            obj.m_Sprite_SummonIcon.spriteName = petInfo.m_PetHeadPic;
            obj.m_Label_SummonName.text = petInfo.m_Name;

            /// 光环信息
            obj.m_Label_BuffName.text = petInfo.m_HaloSkillName;
            obj.m_Label_BuffLv.text = "(" + petInfo.m_AttLv + "/" + StaticMethod.GetPetMaxLv(value.Key) + ")";
            // The attribute and buff groups show only for owned pets; unowned pets use level 0 for
            // the level and skill text.
            int invokeLv = 0;
            bool invoked = LeadSummon.Instance().m_SummonInfo.ContainsKey(value.Key);
            if (obj.m_GameObject_SummonAtt.activeSelf != invoked)
            {
                obj.m_GameObject_SummonAtt.SetActive(invoked);
            }
            if (obj.m_GameObject_SummonBuff.activeSelf != invoked)
            {
                obj.m_GameObject_SummonBuff.SetActive(invoked);
            }
            if (invoked)
            {
                invokeLv = LeadSummon.Instance().m_SummonInfo[value.Key].m_ucPetLevel;
            }
            obj.m_Label_SummonDec.text =  StaticMethod.ShowSkillAllTip(petInfo.m_AddPetSkill, invokeLv);
            obj.m_Label_SummonLv.text = invokeLv.ToString();

            var summonAttName = new UILabel[] { obj.m_Label_Att1, obj.m_Label_Att2, obj.m_Label_Att3 };
            var summonAttNum = new UILabel[] { obj.m_Label_AttNUm1, obj.m_Label_AttNUm2, obj.m_Label_AttNUm3 };

            // m_EnumAttr holds pairs of attribute index and value, and pair i/2 fills label slot
            // i/2. For example, 3,50,0,0,7,20 sets slot 0 to +50, leaves slot 1 unchanged and sets
            // slot 2 to +20. Only three label slots exist.
            for (int i = 0; i < petInfo.m_EnumAttr.Length; i += 2)
            {
                var index = petInfo.m_EnumAttr[i];//index代表要加成的属性的索引
                if (index == 0)
                    continue;
                // Drops the first three characters of the enum name to get the attribute table
                // key.
                var strIndex = ((CData_Hero_Element.emAttr)index).ToString().Remove(0, 3);//去掉索引的前缀
                var temElement = DataHelper.GetValue_ByIndex_AttributeName(strIndex);       //表现用直接读表
                // A failed attribute lookup ends the whole refresh, so later items, the selection
                // marker and the animation are skipped for this call.
                if (temElement.GetError())
                    return;
                summonAttName[i / 2].text = temElement.m_Name;//属性名，百分数显示
                summonAttNum[i / 2].text = "+" + petInfo.m_EnumAttr[i + 1];
            }

            var isActive = LeadSummon.Instance().GetPetActive(value.Key);
            // The lock icon is visible only for pets the player does not own.
            if (obj.m_GameObject_LockSummon.activeSelf == isActive)
            {
                obj.m_GameObject_LockSummon.SetActive(!isActive);
            }

        }

        // Puts the marker 32 units above the current pet's item; that id must be one of the table
        // ids in m_summonObj.
        if (StaticMethod.GetCurPetID() != 0)
        {
            if (!m_UIInfo.m_Sprite_SelOn.gameObject.activeSelf)
            {
                m_UIInfo.m_Sprite_SelOn.gameObject.SetActive(true);
            }
            m_UIInfo.m_Sprite_SelOn.transform.parent = m_summonObj[StaticMethod.GetCurPetID()].transform;
            m_UIInfo.m_Sprite_SelOn.transform.localPosition = new Vector3(0, 32, 0);
        }
        PlayAnima();
    }

    public int GetCurPetID()
    {
        return m_curSummonId;
    }

    /// <summary>
    /// Restarts the tween from its start on each refresh; when it ends, the panel is marked dirty
    /// so it redraws with the final layout.
    /// </summary>
    private void PlayAnima()
    {
        var tween = m_UIInfo.m_UIpos.GetComponent<UITweener>();
        tween.SetOnFinished(new EventDelegate.Callback(TweenScaleFinished));

        tween.ResetToBeginning();
        tween.PlayForward();
    }

    private void TweenScaleFinished()
    {
        var p = frameObj.GetComponent<UIPanel>();
        p.SetDirty();
    }
    
    private void ClosedView(GameObject go)
    {
        DeActive();
    }

    /// <summary>
    /// Finds the item whose background was clicked. For an unowned pet the method returns with
    /// m_curSummonId already set to that pet and the panel still open.
    /// </summary>
    private void ClickSummon(GameObject go)
    {
        foreach (var i in m_summonObj)
        {
            if (i.Value.m_Sprite_SummonBg.gameObject == go)
            {
                m_curSummonId = i.Key;
                if(LeadSummon.Instance().GetPetActive(m_curSummonId))
                {
                    break;
                }
                return;
            }
        }

        // Passes false so this choice is not saved to PlayerPrefs.
        LeadSummon.Instance().OnSelectSummon(m_curSummonId, false);
        var peh = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
        if (peh.actived)
        {
            peh.RefreshCurSummon();
        }

        var sel = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        if (sel.actived)
        {
            sel.RefreshCurSummon(false);
        }

        // 菱形
        m_UIInfo.m_Sprite_SelOn.gameObject.SetActive(true);
        m_UIInfo.m_Sprite_SelOn.transform.parent = m_summonObj[m_curSummonId].transform;
        m_UIInfo.m_Sprite_SelOn.transform.localPosition = new Vector3(0, 32, 0);

        ChangeSummon();

        CUnionPvpFinalEditTeam teamUI = Mgr.UI.GetPanel<CUnionPvpFinalEditTeam>(FrameID.FRAME_UNIONPVPFINALEDITTEAM);
        if (teamUI.Actived)
        {
            teamUI.SetSummon(m_curSummonId);
        }

        DeActive();
    }

    public void ChangeSummon()
    {
        // PVP act types 4 and 6 never send a change request; for other types, m_beSendMsgChangePet
        // decides.
        if (4 == CPVPEnter.Instance().m_nPVPActTyp || 6 == CPVPEnter.Instance().m_nPVPActTyp)
        {
            return;
        }
        if (m_beSendMsgChangePet)
        {
            LeadSummon.Instance().SendChangeSummon(m_curSummonId);
        }
    }
};
