/*
 * Battle-result exp bar for either one hero or the lord, built on HeroBarBase's frame-by-frame
 * fill. Init sets the level label and progress text, then queues effect loads through
 * ResourceManager.AddTaskLoad, which calls back with the loaded prefab. Lord bars also get a
 * looping exp-add effect and are flagged so that level-up effects and sound are skipped. The base
 * class calls the overridden hooks: StepEnd removes the exp-add effect, and PlayEnd removes the
 * star effect and writes the final text.
 */
using UnityEngine;

class BattleWinHeroBar : HeroBarBase
{
    private GameObject m_starGo;
    private GameObject m_expAdd;
    private UILabel m_prog;
    string m_levelUpEffectName = "common_ui_ExpbarUp";
    string m_starEffectName = "common_ui_xingdian";
    string m_expAddEffectName = "common_ui_ExpbarUp";
    string m_expLvUpEffectName = "common_jm_levelup";
    private bool _beMainHero;
    public void Init(Receive_ChangeData data, UISlider bar, UILabel prog, UISlider bar2, UILabel lv, UIWidget uiw)
    {
        m_prog = prog;
        // base.Init must run first because it sets m_bar and m_beFullLv, which RefreshProgText
        // reads.
        base.Init(data, bar, bar2, uiw);
        RefreshProgText();
        Game.ResourceManager.Instance.AddTaskLoad(m_starEffectName, CreateStarEffect);
        _beMainHero = false;
        int baseLv = 0;
        switch ((ChangeType)m_data.m_ucChangeType)
        {
            case ChangeType.ChangeType_HeroExp:
                // The label shows the level stored in system data, not a level computed from the
                // exp numbers.
                baseLv = UnitySystemConf.SystemData.m_heroInfos[(int)m_data.m_ucHeroID].m_heroLevel;
                break;
            case ChangeType.ChangeType_LoardExp:
                baseLv = UnitySystemConf.SystemData.m_ucLevel;
                Game.ResourceManager.Instance.AddTaskLoad(m_expAddEffectName, CreateExpAddEffect);
                _beMainHero = true;
                break;
            default:
                break;
        }
        lv.text = baseLv.ToString();
    }

    void RefreshProgText()
    {
        if (m_prog != null && m_bar != null)
        {
            // The percentage is truncated: a value of 0.456 shows as 45%.
            string progText = (int)(m_bar.value * 100) + "%";
            // At full level the percentage is replaced by the text of the "HeroExpMax" attribute
            // entry.
            if (m_beFullLv)
            {
                CData_AttributeName_Element a = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroExpMax");
                progText = a.m_Name;
            }
            m_prog.text = progText;
        }
    }

    public override void StepEnd()
    {
        base.StepEnd();
        Object.Destroy(m_expAdd);
        m_expAdd = null;
    }
    public override void PlayLvUpEff()
    {
        // The lord's bar has no level-up effects; the hero's bar plays two effects and a sound.
        if (_beMainHero) return;
        base.PlayLvUpEff();
        Game.ResourceManager.Instance.AddTaskLoad(m_levelUpEffectName, CreateLevelUpEffect);
        Game.ResourceManager.Instance.AddTaskLoad(m_expLvUpEffectName, CreateLevelUpEffect2);
        MusicPlayer.StartPlayMusic("Levelup", false, 1.0f, true);
    }

    void CreateLevelUpEffect(Object prefab)
    {
        if (!prefab) return;
        GameObject go = Object.Instantiate(prefab, m_bar.transform.position, Quaternion.identity) as GameObject;
        go.transform.parent = m_bar.transform;
        go.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(go, m_bar.foregroundWidget);
    }
    void CreateLevelUpEffect2(Object prefab)
    {
        if (!prefab) return;
        // This second effect sits on the bar's grandparent and is ordered before the whole widget,
        // not before the bar's foreground.
        Transform target = m_bar.transform.parent.parent;
        GameObject go = Object.Instantiate(prefab, target.position, Quaternion.identity) as GameObject;
        go.transform.parent = target;
        go.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(go, m_uiw);
    }

    void CreateExpAddEffect(Object prefab)
    {
        if (!prefab) return;
        // Kept in m_expAdd so that StepEnd can destroy it once the main fill is done.
        m_expAdd = Object.Instantiate(prefab, m_bar.transform.position, Quaternion.identity) as GameObject;
        m_expAdd.transform.parent = m_bar.transform;
        m_expAdd.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_expAdd, m_bar.foregroundWidget);
    }

    public void CreateStarEffect(Object prefab)
    {
        if (!prefab) return;
        m_starGo = Object.Instantiate(prefab) as GameObject;
        // Parenting to the slider thumb makes the star move along with the bar's fill.
        m_starGo.transform.parent = m_bar.thumb;
        m_starGo.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        ChangeRenderQueue.SetGoBeforeTarget(m_starGo, m_bar.foregroundWidget);
    }

    public override void PlayEnd()
    {
        base.PlayEnd();
        Object.Destroy(m_starGo);
        m_starGo = null;
        RefreshProgText();
    }

    public override void Update()
    {
        base.Update();
        // While filling, the text is rewritten each frame as a plain percentage; the full-level
        // text appears only through RefreshProgText in PlayEnd.
        if (m_Refresh && m_prog != null)
        {
            m_prog.text = (int)(m_bar.value * 100) + "%";
        }
    }
}
