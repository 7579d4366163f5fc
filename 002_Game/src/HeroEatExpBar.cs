/*
 * Drives one hero's experience bar while experience is fed to it, on top of HeroBarBase's filling
 * animation. Init caches the hero's level cap and whether that cap is final, then shows the level
 * and cap state. Each PlayLvUpEff raises the displayed level by one, plays the effect and sound,
 * and refreshes the cap state. PlayEnd fixes the bar to full at the cap and tells the hero
 * experience list panel that this hero's bar is done.
 */
using UnityEngine;
using System;
using Game;

internal class HeroEatExpBar : HeroBarBase
{
    private UI_heroAddExpHeadUI m_UIInfo;

    private GameObject m_musicLvup;

    private int m_nHeroMaxUpLevel;
    private bool m_bTopMost;
    private string _levelUpEffectName = "common_jm_levelup";

    public void Init(Receive_ChangeData data, UI_heroAddExpHeadUI ui)
    {
        m_UIInfo = ui;

        m_nHeroMaxUpLevel = StaticMethod.GetHeroMaxUpLevel(data.m_ucHeroID, ref m_bTopMost);

        UISlider slider = m_UIInfo.m_EXP;

        UISlider slider2 = null;
	
        base.Init(data, slider, slider2, m_UIInfo.m_Hero_HeadIcon);

        m_UIInfo.m_Label_lv.text = m_orgLv.ToString();

        freshMaxUpLevel(m_UIInfo, data.m_ucHeroID, m_orgLv);

		MusicPlayer.StartPlayMusic("skillupLevelup", false, 1, true);
    }

    /// <summary>
    /// At or above the cap the slider is replaced by the max sprite; a final cap shows only the
    /// final label, otherwise the next cap and the quality it needs are shown.
    /// </summary>
    private void freshMaxUpLevel(UI_heroAddExpHeadUI uiInfo, int heroid, int nCurLevel)
    {
        bool bTopMost = m_bTopMost;
        int nMaxLevel = m_nHeroMaxUpLevel;

        uiInfo.m_Label_lvMax.text = String.Format("/{0}", nMaxLevel);

        if (nCurLevel >= nMaxLevel)
        {
            uiInfo.m_Sprite_maxlv.gameObject.SetActive(true);
            uiInfo.m_EXP.gameObject.SetActive(false);

            if (bTopMost)
            {
                uiInfo.m_Label_NextlvMax.gameObject.SetActive(false);
                uiInfo.m_Label_maxlvNeedQualityInfo.gameObject.SetActive(false);
                uiInfo.m_Label_maxlvFinal.gameObject.SetActive(true);
            }
            else
            {
                uiInfo.m_Label_NextlvMax.gameObject.SetActive(true);
                uiInfo.m_Label_maxlvNeedQualityInfo.gameObject.SetActive(true);
                uiInfo.m_Label_maxlvFinal.gameObject.SetActive(false);

                int nNextQuality = 0;
                int nNextMaxLevel = StaticMethod.GetMaxUpLevelByLevel(nCurLevel + 1, out nNextQuality);
                uiInfo.m_Label_NextlvMax.text = nNextMaxLevel.ToString();

                // A missing name row or a bad format string is logged as a warning and leaves the
                // label text as it was.
                try
                {
                    CData_AttributeName_Element data = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroAddExpNextLvNeed");

                    // Rounds the quality down to a multiple of ten before the name lookup, e.g. 37
                    // becomes 30 and reads HeroQuality30.
                    nNextQuality = nNextQuality / 10 * 10;
                    CData_AttributeName_Element closeNeedData = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroQuality" + nNextQuality);

                    uiInfo.m_Label_maxlvNeedQualityInfo.text = string.Format(data.m_Name, closeNeedData.m_Name);
                }
                catch (Exception e)
                {
                    ILog.Warn(e.Message);
                }
            }
        }
        else
        {
            uiInfo.m_Sprite_maxlv.gameObject.SetActive(false);
            uiInfo.m_EXP.gameObject.SetActive(true);
        }
    }

    public override void PlayLvUpEff()
    {
        base.PlayLvUpEff();

        Game.ResourceManager.Instance.AddTaskLoad(_levelUpEffectName, CreateLevelUpEffect);

        // The level-up sound starts only once per bar, however many levels are gained.
        if (m_musicLvup == null)
        {
            m_musicLvup = MusicPlayer.StartPlayMusic("Levelup", false, 1, true);
        }

        m_orgLv++;
        m_UIInfo.m_Label_lv.text = m_orgLv.ToString();

        freshMaxUpLevel(m_UIInfo, m_data.m_ucHeroID, m_orgLv);
    }

    /// <summary>
    /// Called when the effect asset finishes loading; a null asset is ignored, otherwise the effect
    /// is centred on the quality sprite and drawn in front of the selection sprite.
    /// </summary>
    private void CreateLevelUpEffect(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        GameObject pLvUp = GameObject.Instantiate(obj, m_UIInfo.transform.position, Quaternion.identity) as GameObject;

        pLvUp.transform.parent = m_UIInfo.m_Sprite_quality.transform;
        pLvUp.transform.localPosition = new Vector3(0, 0, 0);

        ChangeRenderQueue.SetGoBeforeTarget(pLvUp, m_UIInfo.m_Sprite_Select);
    }

    public override void PlayEnd()
    {
        base.PlayEnd();

        //如果升级到满级强化时.
        uint pCurExp = (uint)m_data.m_iChangeNum + m_data.m_uiBaseNum;
        // Total experience is base plus change; the bar is shown full at max when no row exists
        // for the next level, or when experience is exactly one short of the next level and the
        // level already reaches the player's hero level limit.
        int nLv = StaticMethod.GetNowLevelByExp(pCurExp, 2);
        CData_Exp_Element nextnexed = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, nLv + 1);
        CData_Exp_Element levelExped = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, UnitySystemConf.SystemData.m_ucLevel);

        if (nextnexed.GetError() || ((nextnexed.m_NeedExp - 1 == pCurExp) && nLv >= levelExped.m_MaxHeroLv))
        {
            m_UIInfo.m_Sprite_maxlv.gameObject.SetActive(true);
            m_UIInfo.m_EXP.value = 1f;
        }

        ShowHeroExpList pHeroEatExp = Mgr.UI.GetPanel<ShowHeroExpList>(FrameID.FRFRAME_HEROEATEXP);

        pHeroEatExp.EndRefreshBar(m_data.m_ucHeroID);
    }

    public override void Update()
    {
        base.Update();
    }
}
