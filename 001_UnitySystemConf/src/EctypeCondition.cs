/*
 * Checks whether a chosen team may enter an ectype, then tracks that ectype's battle limits and
 * goals and shows up to three of them on the battle UI. checkCon_Enter looks up each condition id
 * in the CData_EctypeCondition table. It dispatches by m_ConditionType to the four checkCon_
 * checkers and stops at the first failure, leaving that row's m_errmsg in s_ErrMsg. EnterBattle
 * first resets every battle field through initBattleCond, then copies limits and goals from the
 * table into public static counters and fills the UI slots. freshView, CheckCombCond,
 * IsGoalReached, IsAllGoalReached and OnEcCondReched read those counters, which any code can
 * update. initView reads the UI slots that EnterBattle fills, so its rows only match the battle
 * after EnterBattle has run.
 */
using System;
using UnityEngine;

public class EctypeCondition
{
    /// <summary>
    /// Number of condition rows the battle UI can show; condType2UIIdx also returns this value to
    /// mean that no slot holds a type.
    /// </summary>
    const byte s_cMaxUICond = 3;
    /// <summary>
    /// Reset to "" at the start of every checkCon_Enter call and set to the failing row's m_errmsg,
    /// so a passing check leaves it empty.
    /// </summary>
    public static string s_ErrMsg; // 最后一次检查后信息
    /// <summary>
    /// Read only by isStarCondReached; while it is null, every star condition counts as reached.
    /// </summary>
    public static BetterMain s_bm;

    #region 检查参战条件
	/// <summary> 必选角色 </summary>
    public static EctypeCondCheckRes checkCon_MustSelHeroID(Int32 heroid, Byte[] selected
        , bool checksel = false)
    {
        // Ownership is checked first and regardless of checksel: a hero id that is not a key of
        // m_heroInfos fails with ECChkHeroOwer.
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroid))
            return EctypeCondCheckRes.ECChkHeroOwer;

        // With checksel and a selection, each byte is compared to the int heroid, so a heroid
        // above 255 can never match and the result is ECChkSel. Otherwise the hero is written to
        // Mgr.Prop.WorldMap.MustSelHeroID, so the plain check also preselects it.
        if (checksel && selected != null)
        {
            for (int i = 0; i < selected.Length; i++)
            {
                if (selected[i] == heroid)
                    return EctypeCondCheckRes.ECChkOk;
            }

            return EctypeCondCheckRes.ECChkSel;
        }

        // 选中
        Mgr.Prop.WorldMap.MustSelHeroID = heroid;
        return EctypeCondCheckRes.ECChkOk;
    }

    /// <summary> 必选类型 </summary>
    public static EctypeCondCheckRes checkCon_MustSelHeroType(Int32 count, Int32 ctype
        , Byte[] selected, bool checksel = false)
    {
        // A count below 1 passes at once; for example, count 0 returns ECChkOk without reading any
        // hero data.
        if (count < 1) //### 错误数据或条件
            return EctypeCondCheckRes.ECChkOk;

        // 拥有个数
        Int32 oc = 0;
        // Counts owned heroes whose table row exists (GetError false) and whose m_CampType equals
        // ctype; heroes whose lookup fails add nothing.
        foreach (Int32 hid in UnitySystemConf.SystemData.m_heroInfos.Keys)
        {
            CData_Hero_Element heroele = CData_Hero.GetInstance().GetValue_ByID(hid);
            if (!heroele.GetError() && heroele.m_CampType == ctype)
                oc++;
        }

        // Ownership is checked before selection; for example, count 2 with one owned hero of that
        // type gives ECChkHeroOwer even if checksel is false.
        if (oc < count)
            return EctypeCondCheckRes.ECChkHeroOwer;

        // 选上阵数
        if (checksel && selected != null)
        {
            Int32 sc = 0;
            // Each selected byte is looked up separately, so a hero id that appears twice in
            // selected counts twice toward sc.
            for (int i = 0; i < selected.Length; ++i)
            {
                CData_Hero_Element cele = CData_Hero.GetInstance().GetValue_ByID(selected[i]);
                if (cele.GetError() || cele.m_CampType != ctype)
                    continue;
                sc++;
            }

            if (sc < count)
                return EctypeCondCheckRes.ECChkSel;
        }

        return EctypeCondCheckRes.ECChkOk;
    }

    /// <summary> 必选命华 </summary>
    public static EctypeCondCheckRes checkCon_MustSelHeroMenh(Int32 count,
        Int32 menhua, Byte[] selected, bool checksel = false)
    {
        if (count < 1) //### 错误数据或条件
            return EctypeCondCheckRes.ECChkOk;

        // 拥有个数
        Int32 oc = 0;
        // Same two-stage check as checkCon_MustSelHeroType, but heroes are matched on m_Family
        // against menhua instead of on camp type.
        foreach (Int32 hid in UnitySystemConf.SystemData.m_heroInfos.Keys)
        {
            CData_Hero_Element heroele = CData_Hero.GetInstance().GetValue_ByID(hid);
            if (!heroele.GetError() && heroele.m_Family == menhua)
                oc++;
        }

        if (oc < count)
            return EctypeCondCheckRes.ECChkHeroOwer;

        // 选上阵数
        if (checksel && selected != null)
        {
            Int32 sc = 0;
            for (int i = 0; i < selected.Length; ++i)
            {
                CData_Hero_Element cele = CData_Hero.GetInstance().GetValue_ByID(selected[i]);
                // Selected entries whose lookup fails or whose family differs are skipped; the
                // rest count toward sc.
                if (cele.GetError() || cele.m_Family != menhua)
                    continue;

                sc++;
            }

            if (sc < count)
                return EctypeCondCheckRes.ECChkSel;
        }

        return EctypeCondCheckRes.ECChkOk;
    }

    /// <summary> 此副本必须上阵
    /// 五人组队限定3个角色进入副本，六人组队限定4个角色进入副本。</summary>
    public static EctypeCondCheckRes checkCon_MustSelCount(Int32 count, Byte[] selected, bool checksel = false)
    {
        // A count below 1 passes without any check.
        if (count < 1) //### 错误数据或条件
            return EctypeCondCheckRes.ECChkOk;

        // 拥有个数
        Int32 mx = UnitySystemConf.SystemData.m_heroInfos.Count;
        // Here ownership means the total number of heroes owned, of any type; for example, count 3
        // with 2 owned heroes gives ECChkHeroOwer.
        if (mx < count)
            return EctypeCondCheckRes.ECChkHeroOwer;

        if (checksel && selected != null)
        {
            Int32 mc = 0;
            for (int i = 0; i < selected.Length; ++i)
            {
                // The first zero byte ends the selection, so entries after it are not counted; for
                // example, {5, 7, 0, 9} gives mc = 2.
                if (selected[i] == 0)
                    break;

                mc++;
            }
            if (mc < count)
                return EctypeCondCheckRes.ECChkSel;
        }

        return EctypeCondCheckRes.ECChkOk;
    }

    /// <summary>进入副本参战条件检查 ///</summary>
    public static EctypeCondCheckRes checkCon_Enter(int[] conds, Byte[] selected , bool checksel = false)
    {
        // Cleared first so a passing call leaves no message from an earlier failure.
        s_ErrMsg = "";
        EctypeCondCheckRes rt = EctypeCondCheckRes.ECChkOk;
        // A null or empty condition list always passes.
        if (conds == null || conds.Length < 1)
            return rt;

        for (int i = 0; i < conds.Length; ++i)
        {
            // Conditions are checked in list order and the first failure returns; rows whose
            // lookup fails are skipped. Types other than the four below do not affect entry and
            // are handled by EnterBattle.
            CData_EctypeCondition_Element condele = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(conds[i]);
            if (condele.GetError())
                continue;

            if (condele.m_ConditionType == (int)EctypeConditionType.MustSelHeroID)
            {
                // m_Param1 holds the required hero id.
                rt = checkCon_MustSelHeroID(condele.m_Param1, selected, checksel);
                if (rt != EctypeCondCheckRes.ECChkOk)
                {
                    s_ErrMsg = condele.m_errmsg;
                    return rt;
                }
            }
            else if (condele.m_ConditionType == (int)EctypeConditionType.MustSelHeroType)
            {
                // m_Param1 is the required count and m_Param2 the camp type.
                rt = checkCon_MustSelHeroType(condele.m_Param1, condele.m_Param2, selected, checksel);
                if (rt != EctypeCondCheckRes.ECChkOk)
                {
                    s_ErrMsg = condele.m_errmsg;
                    return rt;
                }
            }
            else if (condele.m_ConditionType == (int)EctypeConditionType.MustSelHeroMenh)
            {
                // m_Param1 is the required count and m_Param2 the family value.
                rt = checkCon_MustSelHeroMenh(condele.m_Param1, condele.m_Param2, selected, checksel);
                if (rt != EctypeCondCheckRes.ECChkOk)
                {
                    s_ErrMsg = condele.m_errmsg;
                    return rt;
                }
            }
            else if (condele.m_ConditionType == (int)EctypeConditionType.MustSelCount)
            {
                // m_Param1 is the number of heroes that must be in the selection.
                rt = checkCon_MustSelCount(condele.m_Param1, selected, checksel);
                if (rt != EctypeCondCheckRes.ECChkOk)
                {
                    s_ErrMsg = condele.m_errmsg;
                    return rt;
                }
            }
        }
        return EctypeCondCheckRes.ECChkOk;
    }
    #endregion

    #region 条件/评分战斗时
	/// <summary> 战斗开始 </summary>
    public static void EnterBattle(int[] conds)
    {
        // All battle state is reset before reading conds, so nothing carries over from the
        // previous battle. The reset also marks every goal slot in s_IsCondReached as reached and
        // empties the UI slots, so only goals listed in conds end up unreached.
        initBattleCond();
        if (conds == null || conds.Length < 1)
            return;

        // Next free UI slot, from 0 up to s_cMaxUICond.
        byte nucondid = 0;//用于UI显示啊~~~~~
        bool hasAddUiText = false;
        for (int i = 0; i < conds.Length; ++i)
        {
            CData_EctypeCondition_Element condele = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(conds[i]);
            if (condele.GetError()) continue;

            // Cleared for every row; only the recognised types below set it, so any other type
            // gets no UI slot.
            hasAddUiText = false;
            int ctype = condele.m_ConditionType;
            if (ctype == (int)EctypeConditionType.LimitCondBegin)
            {
                // The (ushort) cast keeps the low 16 bits of m_Param1, so table values are
                // expected to fit in 0..65535.
                s_MaxActSklCount = (ushort)condele.m_Param1;
                hasAddUiText = true;
            }
            else if (ctype == (int)EctypeConditionType.GoalCondBegin)
            {
                // m_Param1 is a monster id and m_Param2 a number of seconds, which freshView
                // compares with s_SecPassed.
                s_DeadMonsID = (uint)condele.m_Param1;
                s_SecFromBeginBattle = (uint)condele.m_Param2;
                hasAddUiText = true;
            }
            else if (ctype == (int)EctypeConditionType.TeamDeadMaxCount)
            {
                s_TeamDeadMaxCount = (ushort)condele.m_Param1;
                hasAddUiText = true;
            }
            else if (ctype == (int)EctypeConditionType.EnemyMaxCount)
            {
                s_EnemyMaxCount = (ushort)condele.m_Param1;
                hasAddUiText = true;
            }
            else if (ctype == (int)EctypeConditionType.TeamHitEffectMax)
            {
                s_TeamHitEffectID = (uint)condele.m_Param1;
                s_TeamHitEffMaxCount = (ushort)condele.m_Param2;
                hasAddUiText = true;
            }
            else if (ctype == (int)EctypeConditionType.TeamHpLessLimit)
            {
                // m_Param1 is a percentage turned into a fraction; for example, 30 becomes 0.3 and
                // is compared with s_TeamHPLessMin.
                s_TeamHPLessLimit = condele.m_Param1 * 0.01f;
                hasAddUiText = true;
            }
            else if (ctype == (int)EctypeConditionType.TeamDeadIsWin)
                hasAddUiText = true;
            else if (ctype == (int)EctypeConditionType.TeamHpLessLimit2)
            {
                // Same percent-to-fraction conversion; IsAllGoalReached also checks this limit.
                s_TeamHPLessLimit2 = condele.m_Param1 * 0.01f;
                hasAddUiText = true;
            }
            else if (ctype >= (int)EctypeConditionType.FDDComb &&
                ctype <= (int)EctypeConditionType.FDDComb2)
            {
                //不搁置的只允许有一个.
                if (s_WatchType != 0)
                {
                    // Only one comb condition can be watched. A later comb row is logged, its goal
                    // slot is marked reached so it cannot block IsAllGoalReached, and continue
                    // skips both the goal marking and the UI slot.
                    ILog.Warn("Comb Error");
                    int cind = ctype - (int)EctypeConditionType.GoalCondBegin;
                    s_IsCondReached[cind] = true;
                    continue;
                }

                // s_WatchSubType selects which counter CheckCombCond and freshView compare with
                // s_GoalCount: 1 for the float counters, 2 for the HitD counters, 3 for the DDa
                // counters.
                s_WatchType = (byte)ctype;
                s_WatchSubType = (byte)condele.m_Param1;
                s_GoalCount = (ushort)condele.m_Param2;
                hasAddUiText = true;
            }
            else if (ctype == (int)EctypeConditionType.HeroIDKillCount)
            {
                s_KillerHeroID = (uint)condele.m_Param1;
                // A table value of 1 is replaced by Data_HeroProperty.MainHeroID; the source
                // comment marks it as the main character.
                if (s_KillerHeroID == 1)  //主角
                {
                    s_KillerHeroID = (uint)Data_HeroProperty.MainHeroID;
                }

                s_GoalKilledCount = (ushort)condele.m_Param2;
                hasAddUiText = true;
            }
            else if (ctype == (int)EctypeConditionType.PingPong)
            {
                // m_Param1 is in milliseconds and becomes seconds; for example, 2500 becomes 2.5.
                s_FloatTimeGoal = condele.m_Param1 * 0.001f;
                hasAddUiText = true;
                s_WatchPingPong = true;
            }
            else if (ctype == (int)EctypeConditionType.JustATip)
                hasAddUiText = true;

            // Each type in the range GoalCondBegin..PingPong has its own slot at ctype -
            // GoalCondBegin, with GoalCondBegin itself at slot 0. The slot is set to unreached,
            // and s_HasGoalCond records that the battle has at least one goal.
            if (ctype >= (int)EctypeConditionType.GoalCondBegin &&
                ctype <= (int)EctypeConditionType.PingPong)
            {
                int cind = ctype - (int)EctypeConditionType.GoalCondBegin;
                s_IsCondReached[cind] = false;
                s_HasGoalCond = true;
            }

            // The first three rows that set hasAddUiText take the UI slots in list order; later
            // rows still set battle state but are not shown.
            if (hasAddUiText && nucondid < s_cMaxUICond)
            {
                s_nCondIDs[nucondid] = conds[i];
                s_strCondDes[nucondid] = condele.m_UIShow;
                s_uiConds[nucondid++] = (EctypeConditionType)ctype;
            }
        }
    }

    //------------------------------------------------------------------
    static bool isCondIgnore(byte econd)
    {
        if (econd >= (byte)EctypeConditionType.GoalCondBegin &&
            econd <= (byte)EctypeConditionType.PingPong)
            return false;
        return true;
    }
    /// <summary> Goal条件是否达成 </summary>
    public static bool IsGoalReached(byte etype)
    {
        // Any type outside the goal range is reported as not reached.
        if (isCondIgnore(etype))
            return false;

        int cind = etype - (int)EctypeConditionType.GoalCondBegin;
        return s_IsCondReached[cind];
    }

    /// <summary> 所有Goal条件是否达成 </summary>
    public static bool IsAllGoalReached()
    {
        // Every slot must be true. Slots for goals that were not configured were set true by
        // initBattleCond, so only configured goals can block this.
        for (byte i = 0, n = (byte)s_IsCondReached.Length; i < n; ++i)
        {
            if (!s_IsCondReached[i])
                return false;
        }
        // Even with every goal reached, the result is false if the lowest team HP fraction fell
        // below s_TeamHPLessLimit2. Its default, float.MinValue, can never be undercut.
        if (s_TeamHPLessMin < s_TeamHPLessLimit2)
            return false;

        return true;
    }

    /// <summary> comb条件检查 </summary>
    public static EctypeConditionType CheckCombCond()
    {
        // A s_WatchType of 0 means no comb goal is configured; ECMaxCount serves as the "nothing
        // reached" result.
        if (s_WatchType == 0)
            return EctypeConditionType.ECMaxCount;

        // The comb row on the UI is refreshed on every call, so its progress text updates even
        // while the goal is not yet met.
        freshView((EctypeConditionType)s_WatchType);
        switch (s_WatchType)
        {
            case (byte)EctypeConditionType.FDDComb:
                // FDDComb compares the per-chain maximum counters, FDDComb1 the running totals,
                // and FDDComb2 the single s_CombMaxCount. A sub type other than 1..3 never returns
                // a match.
                if (s_WatchSubType == 1)
                {
                    if (s_FloatCombMaxCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb;
                }
                else if (s_WatchSubType == 2)
                {
                    if (s_HitDCombMaxCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb;
                }
                else if (s_WatchSubType == 3)
                {
                    if (s_DDaCombMaxCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb;
                }
                break;

            case (byte)EctypeConditionType.FDDComb1:
                if (s_WatchSubType == 1)
                {
                    if (s_FloatCombTotalCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb1;
                }
                else if (s_WatchSubType == 2)
                {
                    if (s_HitDCombTotalCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb1;
                }
                else if (s_WatchSubType == 3)
                {
                    if (s_DDaCombTotalCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb1;
                }
                break;

            case (byte)EctypeConditionType.FDDComb2:
                if (s_CombMaxCount >= s_GoalCount)
                    return EctypeConditionType.FDDComb2;
                break;
        }

        return EctypeConditionType.ECMaxCount;
    }

    /// <summary>
    /// Marks econd's goal slot as reached. Returns true only when this call made every goal type
    /// listed in conds reached. A goal that was already marked returns false, so each goal can
    /// trigger a true result at most once per battle. For example, with conds holding GoalCondBegin
    /// and HeroIDKillCount rows, the first goal reported returns false and the second returns true.
    /// </summary>
    public static bool OnEcCondReched(int[] conds, EctypeConditionType econd)
    {
        if (conds == null || conds.Length < 1)
            return false;

        byte ectype = (byte)econd;
        if (ectype < (byte)EctypeConditionType.MustSelHeroID ||
            ectype >= (byte)EctypeConditionType.JustATip)
            return false;

        int cind = ectype - (int)EctypeConditionType.GoalCondBegin;
        if (s_IsCondReached[cind])
            return false;

        s_IsCondReached[cind] = true;
        for (int i = 0; i < conds.Length; ++i)
        {
            CData_EctypeCondition_Element condele = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(conds[i]);
            if (condele.GetError())
                continue;

            // Rows outside the goal range are skipped, so only goal types in conds can hold the
            // result at false.
            if (condele.m_ConditionType < (int)EctypeConditionType.MustSelHeroID ||
                condele.m_ConditionType >= (int)EctypeConditionType.JustATip ||
                isCondIgnore((byte)condele.m_ConditionType))
                continue;

            cind = condele.m_ConditionType - (int)EctypeConditionType.GoalCondBegin;
            if (!s_IsCondReached[cind])
                return false;
        }

        return true;
    }
    #endregion

    #region 副本评分UI显示
    /// <summary>
    /// Set by initView; while it is null, every idx2 helper returns null and freshView does
    /// nothing.
    /// </summary>
    static UI_BattleUIMainUI s_uibm = null;
    /// <summary>
    /// Holds the condition type shown in each UI row; ECMaxCount marks an empty row after
    /// initBattleCond.
    /// </summary>
    static EctypeConditionType[] s_uiConds = new EctypeConditionType[s_cMaxUICond];
    /// <summary>
    /// Table condition id for each UI row, filled by EnterBattle and zeroed by initBattleCond.
    /// </summary>
    static int[] s_nCondIDs = new int[s_cMaxUICond];
    /// <summary>
    /// Description text for each row, used by freshView as the prefix of the progress string.
    /// </summary>
    static string[] s_strCondDes = new string[s_cMaxUICond];

    //根据config来UI的调整 玩法策划计划
    public static void initView(UI_BattleUIMainUI uibm)
    {
        // The reference is stored even when it is null, so later freshView calls also find no UI
        // and return.
        s_uibm = uibm;
        if (s_uibm == null)
            return;
        for (byte i = 0; i < s_cMaxUICond; ++i)
        {
            // Rows whose slot is still empty are hidden; every row is then refreshed once so its
            // text starts out current.
            bool show = s_uiConds[i] != EctypeConditionType.ECMaxCount;
            if (i == 0)
                s_uibm.m_ChallengeCon1.SetActive(show);
            else if (i == 1)
                s_uibm.m_ChallengeCon2.SetActive(show);
            else if (i == 2)
                s_uibm.m_ChallengeCon3.SetActive(show);

            freshView(s_uiConds[i]);
        }
    }

    /// <summary>
    /// Linear search over the three slots; the first match wins if a type appears twice, and
    /// s_cMaxUICond means not found.
    /// </summary>
    static byte condType2UIIdx(EctypeConditionType type)
    {
        byte wrongnull = s_cMaxUICond;

        for (byte i = 0; i < s_cMaxUICond; ++i)
        {
            if (s_uiConds[i] == type)
                return i;
        }

        return wrongnull;
    }

    /// <summary>
    /// Maps a row index 0..2 to the plain progress label. The helpers below do the same for the win
    /// and fail roots, marks and texts, and all of them return null when there is no UI or the
    /// index is out of range.
    /// </summary>
    static UILabel idx2CondTextUI(byte idx)
    {
        if (s_uibm == null)
            return null;

        if (idx >= s_cMaxUICond)
            return null;

        if (idx == 0)
            return s_uibm.m_Label_Con1;
        else if (idx == 1)
            return s_uibm.m_Label_Con2;
        else if (idx == 2)
            return s_uibm.m_Label_Con3;

        return null;
    }
    /// <summary>
    /// Root object shown when a goal row is reached.
    /// </summary>
    static GameObject idx2CondWinRootUI(byte idx)
    {
        if (s_uibm == null)
            return null;

        if (idx >= s_cMaxUICond)
            return null;

        if (idx == 0)
            return s_uibm.m_ConFinish1;
        else if (idx == 1)
            return s_uibm.m_ConFinish2;
        else if (idx == 2)
            return s_uibm.m_ConFinish3;

        return null;
    }
    /// <summary>
    /// Root object shown when a limit row is exceeded.
    /// </summary>
    static GameObject idx2CondFailRootUI(byte idx)
    {
        if (s_uibm == null)
            return null;

        if (idx >= s_cMaxUICond)
            return null;

        if (idx == 0)
            return s_uibm.m_ConFail1;
        else if (idx == 1)
            return s_uibm.m_ConFail2;
        else if (idx == 2)
            return s_uibm.m_ConFail3;

        return null;
    }
    /// <summary>
    /// Mark sprite object of a row's win display.
    /// </summary>
    static GameObject idx2CondWinMarkUI(byte idx)
    {
        if (s_uibm == null)
            return null;

        if (idx >= s_cMaxUICond)
            return null;

        if (idx == 0)
            return s_uibm.m_Sprite_ConMark1.gameObject;
        else if (idx == 1)
            return s_uibm.m_Sprite_ConMark2.gameObject;
        else if (idx == 2)
            return s_uibm.m_Sprite_ConMark3.gameObject;

        return null;
    }
    /// <summary>
    /// Mark sprite object of a row's fail display.
    /// </summary>
    static GameObject idx2CondFailMarkUI(byte idx)
    {
        if (s_uibm == null)
            return null;

        if (idx >= s_cMaxUICond)
            return null;

        if (idx == 0)
            return s_uibm.m_Sprite_ConFailMark1.gameObject;
        else if (idx == 1)
            return s_uibm.m_Sprite_ConFailMark2.gameObject;
        else if (idx == 2)
            return s_uibm.m_Sprite_ConFailMark3.gameObject;

        return null;
    }
    /// <summary>
    /// Label inside the win root that receives the progress text.
    /// </summary>
    static UILabel idx2CondWinTextUI(byte idx)
    {
        if (s_uibm == null)
            return null;

        if (idx >= s_cMaxUICond)
            return null;

        if (idx == 0)
            return s_uibm.m_Label_ConFinish1;
        else if (idx == 1)
            return s_uibm.m_Label_ConFinish2;
        else if (idx == 2)
            return s_uibm.m_Label_ConFinish3;

        return null;
    }
    /// <summary>
    /// Label inside the fail root that receives the progress text.
    /// </summary>
    static UILabel idx2CondFailTextUI(byte idx)
    {
        if (s_uibm == null)
            return null;

        if (idx >= s_cMaxUICond)
            return null;

        if (idx == 0)
            return s_uibm.m_Label_ConFail1;
        else if (idx == 1)
            return s_uibm.m_Label_ConFail2;
        else if (idx == 2)
            return s_uibm.m_Label_ConFail3;

        return null;
    }
 

    /// <summary> 刷新副本条件显示</summary>
    public static void freshView(EctypeConditionType type)
    {
        // Types that have no UI slot are ignored, so callers can refresh any type without
        // checking.
        byte idx = condType2UIIdx(type);
        if (idx == s_cMaxUICond)
            return;

        UILabel text = idx2CondTextUI(idx);
        if (text == null) return;
        
        GameObject condit_win_root = idx2CondWinRootUI(idx);
        GameObject condit_fail_root = idx2CondFailRootUI(idx);
        bool iswin = false;

        string strinfo = "";

        // Each branch builds "description + current/limit" and decides whether the row has
        // flipped. For example, with 3 of 5 active skills cast, the text ends in "3/5" and the row
        // flips at 5.
        if (type == EctypeConditionType.LimitCondBegin)//0-1
        {
            strinfo = s_strCondDes[idx] + s_ActSklCastCount + "/" + s_MaxActSklCount;
            iswin = s_ActSklCastCount >= s_MaxActSklCount;
        }
        else if (type == EctypeConditionType.TeamDeadMaxCount)//0-3
        {
            strinfo = s_strCondDes[idx] + s_TeamDeadCount + "/" + s_TeamDeadMaxCount;
            // Uses a strict >, so with a maximum of 2 the row flips at the third death.
            iswin = s_TeamDeadCount > s_TeamDeadMaxCount;
        }
        else if (type == EctypeConditionType.EnemyMaxCount)//0-4
        {
            // The shown denominator is the maximum plus 1, matching the strict > test; for
            // example, a maximum of 4 shows "/5" and flips when s_EnemyCount reaches 5.
            strinfo = s_strCondDes[idx] + s_EnemyCount + "/" + (s_EnemyMaxCount + 1);
            iswin = s_EnemyCount > s_EnemyMaxCount;
        }
        else if (type == EctypeConditionType.TeamHitEffectMax)//0-5
        {
            strinfo = s_strCondDes[idx] + s_TeamHitEffCount + "/" + s_TeamHitEffMaxCount;
            iswin = (s_TeamHitEffCount >= s_TeamHitEffMaxCount);
        }
        else if (type == EctypeConditionType.TeamHpLessLimit)//0-6
        {
            // The fraction is shown as a percent with one decimal; for example, 0.456 shows
            // "45.6%". The row flips once the minimum drops below the limit.
            strinfo = s_strCondDes[idx] + (100f * s_TeamHPLessMin).ToString("#0.0") + "%";
            iswin = (s_TeamHPLessMin < s_TeamHPLessLimit);
        }
        else if (type == EctypeConditionType.PassLimitTime)
        {

            string strTime = "00:00";
            if (s_EcPassTm > 0)
            {
                // Seconds become mm:ss; for example, 125 becomes "02:05". A value of zero or less
                // shows "00:00" and flips the row.
                int nminute = s_EcPassTm / 60;
                int nsec = s_EcPassTm % 60;
                strTime = string.Format("{0:D2}:{1:D2}", nminute, nsec);
               
            }
             strinfo = s_strCondDes[idx] +strTime;
            iswin = (s_EcPassTm <= 0);
        }
        else if (type == EctypeConditionType.TeamHpLessLimit2)//0-7
        {
            strinfo = s_strCondDes[idx] + (100f * s_TeamHPLessMin).ToString("#0.0") + "%";
            iswin = s_TeamHPLessMin < s_TeamHPLessLimit2;
        }
        else if (type == EctypeConditionType.GoalCondBegin)//1-1
        {
            // The remaining seconds are an unsigned difference and are forced to 0 once time has
            // passed the limit. For example, a limit of 60 with 45 seconds passed shows 15.
            iswin = s_SecPassed > s_SecFromBeginBattle;
            uint dtime = s_SecFromBeginBattle - s_SecPassed;
            if (iswin)
                dtime = 0;
            strinfo = s_strCondDes[idx] + dtime;
        }
        else if (type == EctypeConditionType.FDDComb)//1-2
        {
            // The sub type picks the counter; any other sub type leaves the text empty and the row
            // unflipped.
            if (s_WatchSubType == 1)
            {
                iswin = s_FloatCombMaxCount >= s_GoalCount;
                strinfo = s_strCondDes[idx] + s_FloatCombMaxCount + "/" + s_GoalCount;
            }
            else if (s_WatchSubType == 2)
            {
                iswin = s_HitDCombMaxCount >= s_GoalCount;
                strinfo = s_strCondDes[idx] + s_HitDCombMaxCount + "/" + s_GoalCount;
            }
            else if (s_WatchSubType == 3)
            {
                iswin = s_DDaCombMaxCount >= s_GoalCount;
                strinfo = s_strCondDes[idx] + s_DDaCombMaxCount + "/" + s_GoalCount;
            }
        }
        else if (type == EctypeConditionType.FDDComb1)//1-3 合计
        {
            if (s_WatchSubType == 1)
            {
                iswin = s_FloatCombTotalCount >= s_GoalCount;
                strinfo = s_strCondDes[idx] + s_FloatCombTotalCount + "/" + s_GoalCount;
            }
            else if (s_WatchSubType == 2)
            {
                iswin = s_HitDCombTotalCount >= s_GoalCount;
                strinfo = s_strCondDes[idx] + s_HitDCombTotalCount + "/" + s_GoalCount;
            }
            else if (s_WatchSubType == 3)
            {
                iswin = s_DDaCombTotalCount >= s_GoalCount;
                strinfo = s_strCondDes[idx] + s_DDaCombTotalCount + "/" + s_GoalCount;
            }
        }
        else if (type == EctypeConditionType.FDDComb2)//1-4
        {
            iswin = s_CombMaxCount >= s_GoalCount;
            strinfo = s_strCondDes[idx] + s_CombMaxCount + "/" + s_GoalCount;
        }
        else if (type == EctypeConditionType.HeroIDKillCount)//1-5
        {
            iswin = s_KilledCount >= s_GoalKilledCount;
            strinfo = s_strCondDes[idx] + s_KilledCount + "/" + s_GoalKilledCount;
        }
        else if (type == EctypeConditionType.PingPong)//1-6
        {
            // Both values are in seconds, s_FloatTimeGoal having been converted from milliseconds
            // in EnterBattle.
            iswin = s_FloatTime >= s_FloatTimeGoal;
            strinfo = s_strCondDes[idx] + s_FloatTime + "/" + s_FloatTimeGoal;
        }
        else if (type == EctypeConditionType.JustATip)//254 纯粹TIPS
        {
            // A tip row only shows its description and never flips.
            strinfo = s_strCondDes[idx];
            iswin = false;
        }

        // When a row flips, the plain label is hidden. Goal types show the win root and non-goal
        // (limit) types show the fail root, so reaching a goal reads as success and exceeding a
        // limit reads as failure.
        if (iswin)
        {
            text.gameObject.SetActive(false);
            bool goalc = !isCondIgnore((byte)type);
            if (condit_win_root != null)
            {
                condit_win_root.SetActive(goalc);
            }
            //fail
            if (condit_fail_root != null)
            {
                condit_fail_root.SetActive(!goalc);
            }

            // For TeamHpLessLimit2, both mark sprites are also hidden.
            if (type == EctypeConditionType.TeamHpLessLimit2)
            {
                GameObject condit_win_mark = idx2CondWinMarkUI(idx);
                if (condit_win_mark != null)
                {
                    condit_win_mark.SetActive(false);
                }
                condit_win_mark = idx2CondFailMarkUI(idx);
                if (condit_win_mark != null)
                {
                    condit_win_mark.SetActive(false);
                }
            }

            // The progress text is copied into the label inside whichever root was shown.
            if (goalc)
            {
                UILabel goaltext = idx2CondWinTextUI(idx);
                if (goaltext != null)
                {
                    goaltext.text = strinfo;
                }
            }
            else
            {
                UILabel gofailext = idx2CondFailTextUI(idx);
                if (gofailext != null)
                {
                    gofailext.text = strinfo;
                }
            }
        }
        else
        {
            // While a row has not flipped, only the plain label shows progress and both roots stay
            // hidden.
            text.gameObject.SetActive(true);
            text.text = strinfo;
            if (condit_win_root != null)
            {
                condit_win_root.SetActive(false);
            }
            if (condit_fail_root != null)
            {
                condit_fail_root.SetActive(false);
            }
        }
    }
    #endregion

    #region Battleserver的状态检查触发
    /// <summary> 是否复合当前条件</summary>
    public static bool isStarCondReached(int[] ectypeconds, EctypeConditionType condt)
    {
        // A missing battle object or condition list counts as reached, as do types outside
        // StarConditionBegin..PassInMSec and an empty list.
        if (s_bm == null || ectypeconds == null)
            return true;

        if (condt < EctypeConditionType.StarConditionBegin ||
            condt > EctypeConditionType.PassInMSec)
            return true;

        if (ectypeconds.Length < 1)
            return true;

        int ci = 0;
		CData_EctypeCondition_Element condele = null;
        // The first row whose type equals condt is used; if conds holds no such row, the condition
        // counts as met.
        for (; ci < ectypeconds.Length;++ci)
        {
            CData_EctypeCondition_Element cele = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(ectypeconds[ci]);
            if (cele.m_ConditionType == (int)condt)
            {
                condele = cele;
                break;
            }
        }
        if (condele == null)
            return true;

        switch (condt)
        {
            case EctypeConditionType.StarConditionBegin:
                return s_bm.isEnenyAllClear();
            case EctypeConditionType.MyDeadLess:
                // Met while fewer player-team characters have died than m_Param1.
                return s_bm.countDeadChars(UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
                        < condele.m_Param1;
			case EctypeConditionType.PassInMSec:
				// m_uiBattleTime is multiplied by 1000 and compared with m_Param1; for example,
				// 90.5 against 100000 gives true.
				return s_bm.m_uiBattleTime * 1000.0f
						< condele.m_Param1;
            default:
                return true;
        }
    }
    #endregion
    #region 服务器战斗模拟客户端
    /// <summary>
    /// Limits and goal counts default to UInt16.MaxValue, so an unconfigured limit is effectively
    /// never exceeded. initBattleCond restores the same defaults.
    /// </summary>
    public static ushort s_MaxActSklCount = UInt16.MaxValue;
    public static ushort s_ActSklCastCount = 0;

    public static uint s_DeadMonsID = 0;
    public static uint s_SecFromBeginBattle = 0;
    /// <summary>
    /// Seconds elapsed in the battle, compared by freshView with s_SecFromBeginBattle.
    /// </summary>
    public static uint s_SecPassed = 0;//s_SecFromBeginBattle-PassSec

    public static ushort s_TeamDeadMaxCount = UInt16.MaxValue;
    public static ushort s_TeamDeadCount = 0;

    public static ushort s_EnemyMaxCount = UInt16.MaxValue;
    public static ushort s_EnemyCount = 0;

    public static uint s_TeamHitEffectID = 0;
    public static ushort s_TeamHitEffMaxCount = UInt16.MaxValue;
    public static ushort s_TeamHitEffCount = 0;

    /// <summary>
    /// float.MinValue means no HP limit, since s_TeamHPLessMin can never fall below it.
    /// </summary>
    public static float s_TeamHPLessLimit = float.MinValue;
    public static float s_TeamHPLessLimit2 = float.MinValue;
    /// <summary>
    /// Lowest team HP fraction seen so far; 1.0 means full health.
    /// </summary>
    public static float s_TeamHPLessMin = 1.0f;

    public static uint s_uHPLessID = 0;

    public static ushort s_FloatCombCount = 0;
    public static ushort s_HitDCombCount = 0;
    public static ushort s_DDaCombCount = 0;

    public static ushort s_FloatCombTotalCount = 0;
    public static ushort s_HitDCombTotalCount = 0;
    public static ushort s_DDaCombTotalCount = 0;

    public static ushort s_FloatCombMaxCount = 0;
    public static ushort s_HitDCombMaxCount = 0;
    public static ushort s_DDaCombMaxCount = 0;

    public static ushort s_CombMaxCount = 0;

    /// <summary>
    /// Comb type being watched, or 0 when none; EnterBattle accepts only one.
    /// </summary>
    public static byte s_WatchType = 0;
    public static byte s_WatchSubType = 0;
    public static ushort s_GoalCount = UInt16.MaxValue;

    public static uint s_KillerHeroID = 0; //指定杀人的英雄
    public static ushort s_KilledCount = 0;
    public static ushort s_GoalKilledCount = UInt16.MaxValue;

    public static float s_FloatTimeGoal = 0.0f;
    public static float s_FloatTime = 0.0f;

    public static bool s_WatchPingPong = false;
    public static bool s_HasGoalCond = false;
    /// <summary>
    /// Time value that freshView shows as mm:ss; zero or less flips the PassLimitTime row.
    /// </summary>
    public static int s_EcPassTm = 0;

    public static short s_InteruptEnemyCount = 0;
    /// <summary>
    /// One flag per goal type from GoalCondBegin through PingPong inclusive, indexed by type -
    /// GoalCondBegin.
    /// </summary>
    static bool[] s_IsCondReached = new bool[(byte)EctypeConditionType.PingPong - (byte)EctypeConditionType.GoalCondBegin + 1];

    /// <summary>
    /// Called by EnterBattle so that each battle starts from the defaults given in the field
    /// declarations, except s_FloatTimeGoal, which is set here to float.MaxValue.
    /// </summary>
    static void initBattleCond()
    {
        s_MaxActSklCount = UInt16.MaxValue;
        s_ActSklCastCount = 0;

        s_DeadMonsID = 0;
        s_TeamDeadMaxCount = UInt16.MaxValue;
        s_TeamDeadCount = 0;
        s_EnemyMaxCount = UInt16.MaxValue;
        s_EnemyCount = 0;
        s_TeamHitEffectID = 0;
        s_TeamHitEffCount = 0;
        s_TeamHitEffMaxCount = UInt16.MaxValue;
        s_TeamHPLessMin = 1.0f;
        s_uHPLessID = 0;
        s_TeamHPLessLimit = float.MinValue;
        s_TeamHPLessLimit2 = float.MinValue;
        s_FloatCombCount = 0;
        s_DDaCombCount = 0;
        s_HitDCombCount = 0;
        s_FloatCombTotalCount = 0;
        s_DDaCombTotalCount = 0;
        s_HitDCombTotalCount = 0;
        s_FloatCombMaxCount = 0;
        s_DDaCombMaxCount = 0;
        s_HitDCombMaxCount = 0;
        s_CombMaxCount = 0;
        s_WatchType = 0;
        s_WatchSubType = 0;
        s_GoalCount = UInt16.MaxValue;
        s_KillerHeroID = 0;
        s_GoalKilledCount = UInt16.MaxValue;
        s_KilledCount = 0;

        // float.MaxValue keeps the PingPong goal out of reach until EnterBattle configures it.
        s_FloatTimeGoal = float.MaxValue;
        s_FloatTime = 0.0f;

		s_WatchPingPong = false;

        // Every goal slot starts as reached so unconfigured goals never block IsAllGoalReached;
        // EnterBattle then clears only the configured ones.
        for ( byte i = 0, n = (byte)s_IsCondReached.Length; i < n ; ++i )
        {
            s_IsCondReached[i] = true;
        }

        // Empties the three UI slots so that initView hides rows EnterBattle does not fill.
        for (byte i = 0
            ; i < s_cMaxUICond
            ; ++i)
        {
			s_nCondIDs[i] = 0;
			s_uiConds[i] = EctypeConditionType.ECMaxCount;
        }

        s_SecPassed = 0;
        s_HasGoalCond = false;
        s_EcPassTm = 0;

        s_InteruptEnemyCount = 0;
    }
    #endregion
}
