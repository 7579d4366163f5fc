/*
 * Animates an exp bar from the old exp to the new exp, passing through any level-ups. InitData
 * turns the exp numbers into a count of level-ups and into fill fractions within the start and end
 * levels, using the exp table. InitShow sets the bars to the starting fraction. Update, called
 * once per frame, wraps the main bar once per level-up, then fills it to the final fraction and
 * lets the second bar catch up. Subclasses hook PlayLvUpEff, StepEnd and PlayEnd, which fire in
 * that order.
 */
using UnityEngine;

class HeroBarBase
{
    public UISlider m_bar;
    public UISlider m_bar2;
    public UIWidget m_uiw;
    public Receive_ChangeData m_data;
    public int m_lv;
    public int m_orgLv;
    public float m_val;
    /// <summary>
    /// 1 for lord exp and 2 for hero exp, set in InitData; it selects the exp table rows.
    /// </summary>
    public int m_type;
    public float m_showTime = 1.0f;
    public bool m_Refresh;
    bool bLvUp;
    public float m_orgVal;
    /// <summary>
    /// The distance the final fill covers; it scales the per-frame step.
    /// </summary>
    private float Dval;
    private int step;
    private float addSpeed = 0.1f;
    public bool m_beFullLv;
    public virtual void Init(Receive_ChangeData data, UISlider bar, UISlider bar2, UIWidget uiw)
    {
        InitData(data);
        InitShow(bar, bar2);
        m_uiw = uiw;
    }
    public void InitData(Receive_ChangeData data)
    {
        m_Refresh = true;
        m_lv = 0;
        m_orgLv = 0;
        m_beFullLv = false;
        m_val = 0;
        m_data = data;
        step = 1;
        bLvUp = false;
        int nowlv = 0;
        int baseLv = 0;
        //英雄
        switch ((ChangeType)m_data.m_ucChangeType)
        {
            case ChangeType.ChangeType_HeroExp:
                baseLv = UnitySystemConf.SystemData.m_heroInfos[(int)m_data.m_ucHeroID].m_heroLevel;
                m_type = 2;
                break;
            //主角
            case ChangeType.ChangeType_LoardExp:
                baseLv = UnitySystemConf.SystemData.m_ucLevel;
                m_type = 1;
                break;
            default:
                break;
        }
        nowlv = baseLv;
        // The new total exp is the base exp plus the change.
        uint allExp = (uint)m_data.m_iChangeNum + m_data.m_uiBaseNum;
        m_orgLv = StaticMethod.GetNowLevelByExp(m_data.m_uiBaseNum, m_type);
        nowlv = StaticMethod.GetNowLevelByExp(allExp, m_type);
        CData_Exp_Element elenow = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, nowlv);
        CData_Exp_Element eleOrgNow = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, m_orgLv);
        // The number of level-ups still to animate: base exp at level 3 and a total at level 5
        // give 2.
        m_lv = nowlv - m_orgLv;
        if (m_lv > 0)
        {
            bLvUp = true;
        }
        CData_Exp_Element elenext = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, m_orgLv + 1);

        // Fraction of the original level already filled: needs of 100 at this level and 200 at the
        // next, with base exp 150, give 0.5.
        m_orgVal = ((float)m_data.m_uiBaseNum - (float)eleOrgNow.m_NeedExp) / ((float)elenext.m_NeedExp - (float)eleOrgNow.m_NeedExp);

        // An error on the row after the new level means there is no next level, so the bar is
        // treated as full.
        eleOrgNow = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, nowlv + 1);

        m_beFullLv = eleOrgNow.GetError();
        m_val = ((float)allExp - (float)elenow.m_NeedExp) / ((float)eleOrgNow.m_NeedExp - (float)elenow.m_NeedExp);
        // After a level-up the final fill starts from zero, so it spans m_val; otherwise it spans
        // the gap from the old fraction.
        if (bLvUp)
            Dval = (float)m_val;
        else
            Dval = Mathf.Abs(m_val - m_orgVal);
    }

    void InitShow(UISlider bar, UISlider bar2)
    {
        m_bar = bar;
        m_bar2 = bar2;
        float val = (float)m_orgVal;
        if (bar != null)
        {
            bar.value = val;
            if (m_beFullLv)
            {
                bar.value = 1.0f;
            }
        }

        if (m_lv > 0)
        {
            val = 0.0f;
        }

        if (bar2 != null)
            bar2.value = bar.value;
    }
    public virtual void PlayLvUpEff()
    {

    }
    public virtual void StepEnd()
    {

    }
    public virtual void PlayEnd()
    {


    }
    public virtual void Update()
    {
        if (m_Refresh)
        {
            bool bIsBarActive = m_bar != null;
            if (bIsBarActive)
            {
                if (m_lv > 0)
                {
                    // Each frame adds 0.1, so one level-up takes about ten frames. The bar then
                    // wraps to zero and the hook fires.
                    if (m_bar.value < 1)
                    {
                        m_bar.value += addSpeed;
                    }
                    else
                    {
                        m_lv--;
                        m_bar.value = 0.0f;
                        PlayLvUpEff();
                    }
                }
                else
                {
                    if (m_bar.value < (float)m_val)
                    {
                        // The step is Dval times 0.1, so the final fill takes about ten frames
                        // whatever its length. A Dval of 0.4 gives 0.04 per frame.
                        m_bar.value += Dval * addSpeed;
                    }
                    else if (step > 0)
                    {
                        // Clearing step makes StepEnd fire once and opens the second bar's phase.
                        step = 0;
                        StepEnd();
                    }
                }

            }

            // The second bar moves only after the main bar is done, at twice its speed. Without a
            // second bar the animation ends at once.
            if (m_lv <= 0 && step == 0)
            {
                bIsBarActive = m_bar2 != null;
                if (bIsBarActive)
                {

                    if (m_bar2.value <= (float)m_val)
                    {
                        m_bar2.value += 2 * Dval * addSpeed;
                    }
                    else
                    {
                        // Clearing m_Refresh stops all further updates, so PlayEnd runs once.
                        m_Refresh = false;
                        PlayEnd();
                    }
                }
                else
                {
                    m_Refresh = false;
                    PlayEnd();
                }
            }
        }
    }
}
