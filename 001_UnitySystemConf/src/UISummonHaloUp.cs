/*
 * Shows the halo level-up of each summon id in a list passed to Active, one at a time: each
 * refresh fills head, name and level text for the entry at the current index, replays a scale
 * tween and advances the index. Update adds frame time and every four seconds closes the panel
 * once all entries were shown, or else re-activates this frame with no argument.
 */
using UnityEngine;
using System.Collections.Generic;

internal class UISummonHaloUp : UIBasePanel {
    public UI_SummonHaloLvUpUI	m_UIInfo;
    

    List<int> m_SummonId = new List<int>();
    int m_curIndex;
    float m_curShowTime;
    float m_gapTime = 4.0f;

    public UISummonHaloUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower= eUIPrioType.Prio_Default)
        : base(id ,resName, impower)
    {
    }

    public override void Active(object arg)
    {
        if (arg != null)
        {
            // A null argument skips this, so re-activation keeps the list and index.
            m_SummonId = (List<int>)arg;
            m_curIndex = 0;
            m_curShowTime = 0;
        }

        base.Active(arg);
    }

    void ShowHaloUp(int summonId)
    {
        CData_Pet_Element pet = LeadSummon.Instance().Pet(summonId);

        m_UIInfo.m_Background_SummonHead.spriteName = pet.m_PetHeadPic;
        m_UIInfo.m_Label_SummonName.text = pet.m_Name;

        CData_AttributeName_Element data = DataHelper.GetValue_ByIndex_AttributeName("SummonHaloLvUpInfo");
        // The %d in the text becomes the pet's attribute level.
        string str = data.m_Name.Replace("%d", pet.m_AttLv.ToString());
        m_UIInfo.m_Label_SummonInfo.text = str;

        TweenScale scale = m_UIInfo.m_uipos.GetComponent<TweenScale>();
        // Resetting first restarts a tween left finished by the previous entry.
        scale.ResetToBeginning();
        scale.PlayForward();
    }

    void RefreshShowHaloUp()
    {

        // Shows only index m_curIndex; past the end nothing is shown and the index stays.
        for (int i = 0; i < m_SummonId.Count; ++i)
        {
            if (i == m_curIndex)
            {
                ShowHaloUp(m_SummonId[i]);
                m_curIndex++;
                break;
            }
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }


    public override void DeActive()
    {
        base.DeActive();
    }

    public override void RefreshView()
    {
        base.RefreshView();

        RefreshShowHaloUp();
    }

    public override void Update()
    {
        base.Update();

        UpdateView();
    }

    private void UpdateView()
    {
        m_curShowTime += Time.deltaTime;
        // At 60 fps this is about 240 frames per entry.
        if(m_curShowTime >= m_gapTime)
        {
            if (m_curIndex >= m_SummonId.Count)
            {
                DeActive();
                return;
            }

            m_curShowTime = 0;
            Mgr.UI.Active(FrameID.FRAME_SUMMONHALOUP);
        }
    }

    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_SummonHaloLvUpUI>();
    }
}
