/*
 * Exp bar for a hero that is being fed exp, shown in a head UI with a level label and a level-cap
 * display. Init reads the hero's level cap, starts the base animation with no second bar, and
 * shows the original level. Each level-up from the base Update raises the shown level by one and
 * refreshes the cap display. When the animation ends, PlayEnd marks the bar as maxed if the hero
 * cannot level further and tells the exp list panel that this hero's bar is done.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

using Game;

class HeroEatExpBar : HeroBarBase
{
    string _levelUpEffectName = "common_jm_levelup";
    private UI_heroAddExpHeadUI m_UIInfo;
    private GameObject m_musicLvup = null;//升级音效对象,结束时销毁
    private int m_nHeroMaxUpLevel;//该武将能升到的最大值
    private bool m_bTopMost;//是否已达最高值
    public void Init(Receive_ChangeData data, UI_heroAddExpHeadUI ui)
    {
        m_UIInfo = ui;
        // Returns the cap and sets m_bTopMost through the ref argument.
        m_nHeroMaxUpLevel = StaticMethod.GetHeroMaxUpLevel(data.m_ucHeroID, ref m_bTopMost);
        UISlider slider = m_UIInfo.m_EXP;
        UISlider slider2 = null;
        // With no second bar, the base Update finishes as soon as the main bar reaches its final
        // fraction.
        base.Init(data, slider, slider2, m_UIInfo.m_Hero_HeadIcon);
        m_UIInfo.m_Label_lv.text = m_orgLv.ToString();
        freshMaxUpLevel(m_UIInfo, data.m_ucHeroID, m_orgLv);
        MusicPlayer.StartPlayMusic("skillupLevelup", false, 1.0f, true);
    }

    void freshMaxUpLevel(UI_heroAddExpHeadUI uiInfo, int heroid, int nCurLevel)
    {
        bool bTop = m_bTopMost;
        int nUpLv = m_nHeroMaxUpLevel;

        uiInfo.m_Label_lvMax.text = string.Format("/{0}", nUpLv);
        // At or above the cap the bar is hidden and a max marker is shown. A hero at the top shows
        // the final label; otherwise the next cap and the quality it needs are shown.
        if (nCurLevel >= nUpLv)
        {
            uiInfo.m_Sprite_maxlv.gameObject.SetActive(true);
            uiInfo.m_EXP.gameObject.SetActive(false);
            if (bTop)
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

                int nNeedQuality = 0;
                // Gives the cap that applies from the next level and, through out, the quality
                // that cap requires.
                int nNextLv = StaticMethod.GetMaxUpLevelByLevel(nCurLevel + 1, out nNeedQuality);
                uiInfo.m_Label_NextlvMax.text = nNextLv.ToString();

                // A failed lookup or format is only logged, and the quality label keeps its old
                // text.
                try
                {
                    CData_AttributeName_Element elefomt = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroAddExpNextLvNeed");
                    // Rounds down to a multiple of ten: 37 becomes 30, giving the key
                    // "HeroQuality30".
                    nNeedQuality = (nNeedQuality / 10) * 10;
                    CData_AttributeName_Element eleQulity = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroQuality" + nNeedQuality);
                    uiInfo.m_Label_maxlvNeedQualityInfo.text = string.Format(elefomt.m_Name, eleQulity.m_Name);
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
        // The level-up sound starts only once, however many levels are gained.
        if (m_musicLvup == null)
        {
            m_musicLvup = MusicPlayer.StartPlayMusic("Levelup", false, 1.0f, true);
        }
    
        // After Init, m_orgLv serves as the displayed level and counts up with each level-up.
        m_orgLv++;
        m_UIInfo.m_Label_lv.text = m_orgLv.ToString();
        freshMaxUpLevel(m_UIInfo, m_data.m_ucHeroID, m_orgLv);
    }

    void CreateLevelUpEffect(Object obj)
    {
        if (obj == null)
            return;
        GameObject go = Object.Instantiate(obj, m_UIInfo.transform.position, Quaternion.identity) as GameObject;
        go.transform.parent = m_UIInfo.m_Sprite_quality.transform;
        go.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        ChangeRenderQueue.SetGoBeforeTarget(go, m_UIInfo.m_Sprite_Select);
    }

    public override void PlayEnd()
    {
        base.PlayEnd();
        uint allExp = (uint)m_data.m_iChangeNum + m_data.m_uiBaseNum;
        // The level comes from the hero exp table, type 2, while the next-level row uses m_type.
        int nowlv = StaticMethod.GetNowLevelByExp(allExp, 2);
        CData_Exp_Element elenext = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, nowlv + 1);
        CData_Exp_Element ele2 = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, UnitySystemConf.SystemData.m_ucLevel);
        // The && binds first. The bar is maxed if no next-level row exists, or if exp is exactly
        // one below the next threshold and the level has reached the hero cap for the lord's
        // current level.
        if (elenext.GetError() || elenext.m_NeedExp - 1 == allExp && nowlv >= ele2.m_MaxHeroLv)
        {
            m_UIInfo.m_Sprite_maxlv.gameObject.SetActive(true);
            m_UIInfo.m_EXP.value = 1f;
        }

        // Lets the exp list panel know that this hero's bar animation has finished.
        ShowHeroExpList panel = Mgr.UI.GetPanel<ShowHeroExpList>(FrameID.FRFRAME_HEROEATEXP);
        panel.EndRefreshBar(m_data.m_ucHeroID);
    }
    public override void Update()
    {
        base.Update();
    }
}
