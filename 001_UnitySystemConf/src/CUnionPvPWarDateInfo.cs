/*
 * Shows one stored battle report chosen by index: the player's name, total power, union name and a
 * head for each hero. Active takes the index from the argument, and ActiveComplete fills the view
 * once the frame exists. The first five heroes go in the first-team row and any later ones in the
 * bench row. Created heads are kept in a list so that closing the panel destroys them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CUnionPvpWarDateInfo : UIBasePanel
{
    public int checkIndex;

    private List<GameObject> m_Heros = new List<GameObject>();

    /// <summary>
    /// Null when the frame object does not exist yet, and InitUIView then does nothing.
    /// </summary>
    private UI_PvPMoreHeroCheckListUI heroInfo => (!FrameObj) ? null : FrameObj.GetComponent<UI_PvPMoreHeroCheckListUI>();

    public CUnionPvpWarDateInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// The argument must be a boxed int, or the cast throws before base activation runs.
    /// </summary>
    public override void Active(object arg)
    {
        checkIndex = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        InitUIView();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    private void InitUIView()
    {
        if ((bool)heroInfo)
        {
            UIEventListener.Get(heroInfo.m_Button_Close).onClick = ClosePanel;
            // Only the report at checkIndex is shown. An index outside the list leaves the labels
            // untouched.
            for (int i = 0; i < UnitySystemConf.SystemData.m_PvpRankWarDate.Count; i++)
            {
                if (checkIndex != i)
                {
                    continue;
                }
                CBattleReport report = UnitySystemConf.SystemData.m_PvpRankWarDate[i];
                heroInfo.m_Label_PlayerName.text = report.m_stAccountInfo.m_szName;
                heroInfo.m_Label_AllPowerValue.text = report.m_uiPower.ToString();
                // The configured text's "%d" is replaced with the union name. If the lookup
                // reports an error, the union label keeps its previous state.
                CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionName");
                if (!value.GetError())
                {
                    heroInfo.m_Label_UnionPlayerName.gameObject.SetActive(true);
                    heroInfo.m_Label_UnionPlayerName.text = value.m_Name.Replace("%d", report.m_unionName);
                }
                GameObject teamGroupPos = null;
                Vector3 zero = Vector3.zero;
                for (int j = 0; j < report.m_vecHeroInfo.Count; j++)
                {
                    GameObject heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
                    // Heads 0 to 4 sit 100 units apart in the first-team row. Later heads go to
                    // the bench at 110 spacing, so j = 6 lands at x = 110.
                    if (j >= 5)
                    {
                        teamGroupPos = heroInfo.m_BenchTeamGroupPos;
                        zero = new Vector3(110 * (j - 5), 0f, 0f);
                    }
                    else
                    {
                        teamGroupPos = heroInfo.m_FristTeamGroupPos;
                        zero = new Vector3(100 * j, 0f, 0f);
                    }
                    heroHead.SetActive(true);
                    heroHead.transform.parent = teamGroupPos.transform;
                    heroHead.transform.localPosition = zero;
                    heroHead.transform.localScale = Vector3.one;
                    UIherohead heroHeadView = heroHead.GetComponent<UIherohead>();
                    // Pooled heads may lack the view component, so it is added when missing.
                    if (!heroHeadView)
                    {
                        heroHeadView = heroHead.AddComponent<UIherohead>();
                    }
                    CBRHeroInfo reportHero = report.m_vecHeroInfo[j];
                    UnitySystemConf.SystemData.HeroInfo_Simple hero_info = new UnitySystemConf.SystemData.HeroInfo_Simple
                    {
                        m_heroID = reportHero.m_ucHeroID,
                        m_heroLevel = reportHero.m_ucLevel,
                        m_heroQuality = reportHero.m_ucQuality,
                        m_heroStage = reportHero.m_ucStage
                    };
                    heroHeadView.SetHeroHeadEx_Simple(hero_info);
                    m_Heros.Add(heroHead);
                }
            }
        }
    }

    /// <summary>
    /// Heads are destroyed here and not in DeActive, so closing through this button is what clears
    /// them.
    /// </summary>
    private void ClosePanel(GameObject go)
    {
        Clear();
        DeActive();
        Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).UpdateRedPoint(false);
    }

    private void Clear()
    {
        for (int i = 0; i < m_Heros.Count; i++)
        {
            UnityEngine.Object.Destroy(m_Heros[i]);
        }
        m_Heros.Clear();
    }
}
