/*
 * After a union-point PvP win, animates two counters up from zero: first the fixed points for the
 * player's level, then the extra points, with any multiplier bonus appended at the end as "+ n".
 * Active receives the extra points as a boxed int and records a start time. ShowUI computes the
 * targets and starts phase one, and Update advances one step every 0.06 seconds, switching to
 * phase two once the first counter reaches its target. The OK button stops both phases and opens a
 * reward panel.
 */
using UnityEngine;

public class PoolUnionPointTopTen
{
    public uint m_uiAccountID;            // 账号ID
    public string m_szSrcName;           // 源玩家名字
    public byte m_ucLevel;              // Level
    public byte m_ucVIPLv;             // VIP等级
    public byte m_ucHeadID;             // 头像ID
    public byte m_ucFrameID;             // 头像框ID
    public byte m_ucQuality;           // 品阶
    //军团名字
    public uint m_uiGroupID;                    // 军团ID
    public string m_strGroupName;                      // 军团名
    public byte m_ucIcon;                             //icon
    public byte m_ucGroupLevel;                       //安全：外显军团级别
    public ushort m_usGroupBattleBasePoint;           //本场军团战获取的总积分        
    public int m_iGBattleExtraPoint;				    //军团战额外积分

    public PoolUnionPointTopTen()
    {

    }
}
class CUnionPointPvPWin : UIBasePanel
{
    public UI_UnionPointPvPWinUI m_UIInfo;
    /// <summary>
    /// Phase-one target from the level table; if no row is found it keeps its earlier value, zero
    /// at first.
    /// </summary>
    private int nBasePoint = 0;
    private int nExtraPoint = 0;
    /// <summary>
    /// Extra points with the multiplier bonus removed; this is the phase-two target.
    /// </summary>
    private int nExtraPointEx = 0;
    /// <summary>
    /// Phase flags; at most one is true at a time, and Update does nothing while both are false.
    /// </summary>
    private bool bTimeStart1 = false;
    private bool bTimeStart2 = false;
    /// <summary>
    /// Time of the last animation step, compared against the 0.06 second interval.
    /// </summary>
    private float fTimeTemp;
    /// <summary>
    /// Step size for whichever phase is running; phase two overwrites it.
    /// </summary>
    private int nAddVaule = 0;
    /// <summary>
    /// Bonus part of the extra points, shown after "+" when phase two ends.
    /// </summary>
    private int nAddValueEx = 0;
    private int nOldPoint1 = 0;
    private int nOldPoint2 = 0;
    public CUnionPointPvPWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int; fTimeTemp is set after the base activation, so the
        // first step waits a full interval.
        nExtraPoint = (int)arg;
        base.Active(arg);
        fTimeTemp = Time.time;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionPointPvPWinUI>();
        UIEventListener.Get(m_UIInfo.m_ButtoneOK).onClick = OnBtnOK;
    }

    private void ShowUI()
    {
        CData_UnionMatchNum_Element Element = CData_UnionMatchNum.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
        if (Element != null)
        {
            nBasePoint = Element.m_FixIntegral;
        }

        m_UIInfo.m_Label_UnionPointPvPGetNumRegular.text = "0";
        m_UIInfo.m_Label_UnionPointPvPGetNum.text = "0";

        nOldPoint1 = 0;
        nOldPoint2 = 0;
        // The step is a tenth of the target and at least 1: a base of 95 gives a step of 9, and a
        // base of 5 gives a step of 1.
        nAddVaule = nBasePoint / 10;
        if (nAddVaule == 0)
        {
            nAddVaule = 1;
        }

        // A multiplier of 0 is written back into the shared data as 1, which keeps the division
        // below from dividing by zero.
        if (UnitySystemConf.SystemData.m_ucGroupBattleMultiple == 0)
        {
            UnitySystemConf.SystemData.m_ucGroupBattleMultiple = 1;
        }
        // With integer division the bonus is extra × (m − 1) / m: extra 90 with m = 3 gives a
        // bonus of 60 and a counted part of 30, and m = 1 gives a bonus of 0.
        nAddValueEx = nExtraPoint * (UnitySystemConf.SystemData.m_ucGroupBattleMultiple - 1) / UnitySystemConf.SystemData.m_ucGroupBattleMultiple;
        nExtraPointEx = nExtraPoint - nAddValueEx;
        m_UIInfo.m_Label_UnionPointPvPWinText2.gameObject.SetActive(false);
        m_UIInfo.m_Label_UnionPointPvPGetNum.gameObject.SetActive(false);
        bTimeStart1 = true;
    }

    //进入主城
    private void GoToMainCity(OnSwitchComplete callBack)
    {
        bTimeStart1 = false;
        bTimeStart2 = false;
        base.DeActive();
        UILinkMgr.Instance.Clear();
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, callBack, null);
    }

    private void OnBtnOK(GameObject go)
    {
        // Clearing both flags stops Update from writing to the labels after the panel closes.
        bTimeStart1 = false;
        bTimeStart2 = false;
        base.DeActive();
        UILinkMgr.Instance.Clear();
        Mgr.UI.Active(FrameID.FRAME_RANDOMREWARD);
    }


    private void OpenUnionPVP(SceneType type)
    {
        Mgr.UI.Active(FrameID.FRAME_UNITIONPVP);
    }

    public override void Update()
    {
        // Each step first checks whether the target is reached; if so it clamps the counter,
        // starts phase two with a step of a tenth of nExtraPointEx, and reveals the second label.
        // Otherwise it adds the step.
        if (bTimeStart1 && Time.time - fTimeTemp > 0.06f)
        {
            if (nOldPoint1 >= nBasePoint)
            {
                nOldPoint1 = nBasePoint;
                bTimeStart1 = false;
                bTimeStart2 = true;
                nAddVaule = nExtraPointEx / 10;
                if (nAddVaule == 0)
                {
                    nAddVaule = 1;
                }
                m_UIInfo.m_Label_UnionPointPvPWinText2.gameObject.SetActive(true);
                m_UIInfo.m_Label_UnionPointPvPGetNum.gameObject.SetActive(true);
            }
            if (bTimeStart1)
            {
                nOldPoint1 += nAddVaule;
            }
            m_UIInfo.m_Label_UnionPointPvPGetNumRegular.text = nOldPoint1.ToString();
            // Anchors are refreshed first so that width reflects the new text; the background is
            // then placed at the label's x plus its width plus 47, following the number as it
            // widens.
            m_UIInfo.m_Label_UnionPointPvPGetNumRegular.UpdateAnchors();
            float fx = m_UIInfo.m_Label_UnionPointPvPGetNumRegular.transform.localPosition.x + m_UIInfo.m_Label_UnionPointPvPGetNumRegular.width + 47;
            float fy = m_UIInfo.m_Background_UnionPointPvPGetNumRegular.transform.localPosition.y;
            float fz = m_UIInfo.m_Background_UnionPointPvPGetNumRegular.transform.localPosition.z;
            m_UIInfo.m_Background_UnionPointPvPGetNumRegular.transform.localPosition = new Vector3(fx, fy, fz);

            fTimeTemp = Time.time;
        }


        if (bTimeStart2 && Time.time - fTimeTemp > 0.06f)
        {
            if (nOldPoint2 >= nExtraPointEx)
            {
                nOldPoint2 = nExtraPointEx;
                bTimeStart2 = false;
            }
            string sstr = string.Empty;
            if (bTimeStart2)
            {
                nOldPoint2 += nAddVaule;
                sstr = nOldPoint2.ToString();
            }
            else
            {
                // The final text adds the bonus only when the multiplier is above 1, for example
                // "30 + 60".
                if (UnitySystemConf.SystemData.m_ucGroupBattleMultiple > 1)
                {
                    sstr = nOldPoint2.ToString() + " + " + nAddValueEx.ToString();
                }
                else
                {
                    sstr = nOldPoint2.ToString();
                }

            }
            m_UIInfo.m_Label_UnionPointPvPGetNum.text = sstr;
            m_UIInfo.m_Label_UnionPointPvPGetNum.UpdateAnchors();
            float fx = m_UIInfo.m_Label_UnionPointPvPGetNum.transform.localPosition.x + m_UIInfo.m_Label_UnionPointPvPGetNum.width + 47;
            float fy = m_UIInfo.m_Background_UnionPointPvPGetNumGetNum.transform.localPosition.y;
            float fz = m_UIInfo.m_Background_UnionPointPvPGetNumGetNum.transform.localPosition.z;
            m_UIInfo.m_Background_UnionPointPvPGetNumGetNum.transform.localPosition = new Vector3(fx, fy, fz);

            fTimeTemp = Time.time;
        }

    }
}
