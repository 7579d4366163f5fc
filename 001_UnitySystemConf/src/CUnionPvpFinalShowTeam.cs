/*
 * Shows the player's three teams for the union PvP final and opens the team editor on request.
 * Activation completes by sending a get-my-team request. ReceiveMsgMyTeam stores the reply as
 * m_myTeamData in the shared CUnionPvpFinalData singleton and redraws, and RefreshView redraws the
 * same way. InitView adds a TeamInfo component to the hidden template and wires its widgets; each
 * redraw clones that template into any empty slot under m_teamPos, then fills the slot's hero
 * heads, gun and pet from one team entry. Clones and heads are reused between redraws and
 * destroyed only on deactivation, so reopening builds them again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CUnionPvpFinalShowTeam : UIBasePanel
{
    public UI_UnionPvPFinalShowTeamUI m_UIInfo;

    /// <summary>
    /// One cloned team panel per slot; a null entry means CreateTeamList must instantiate it.
    /// </summary>
    public TeamInfo[] m_teamList = new TeamInfo[3];
    /// <summary>
    /// Hero heads per slot, grown on demand and reused, indexed like m_teamList.
    /// </summary>
    public List<UIherohead>[] m_heroList = new List<UIherohead>[3];
    /// <summary>
    /// Parent transforms for the three slots; its length drives the slot loops.
    /// </summary>
    public Transform[] m_teamPos;

    public CUnionPvpFinalShowTeam(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearObj();
    }

    /// <summary>
    /// Destroys every hero head and cloned team panel and nulls the slots, so the next redraw
    /// re-instantiates them instead of touching destroyed objects.
    /// </summary>
    public void ClearObj()
    {
        for(int i = 0; i < m_heroList.Length; ++i)
        {
            if (m_heroList[i] == null)
            {
                continue;
            }

            foreach(UIherohead head in m_heroList[i])
            {
                if(head.gameObject != null)
                {
                    GameObject.Destroy(head.gameObject);
                }
            }

            m_heroList[i].Clear();
        }

        for (int j = 0; j < m_teamList.Length; ++j )
        {
            if (m_teamList[j] != null && m_teamList[j].gameObject != null)
            {
                GameObject.Destroy(m_teamList[j].gameObject);
            }
            m_teamList[j] = null;
        }

    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        SendMsgGetMyTeam();
    }

    /// <summary>
    /// Set once the title's original position has been captured, so repeated adapt calls offset
    /// from the same base.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopVec3;

    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPFinalShowTeamUI>();

        // The template receives the TeamInfo component here, so every clone made later by
        // Instantiate carries one and GetComponent<TeamInfo> finds it.
        TeamInfo info = m_UIInfo.m_GameObject_TeamInfo.AddComponent<TeamInfo>();
        // Ten hero positions, five F and five S sprites; this length caps how many heads a team
        // shows.
        info.m_heroPos = new Transform[]{m_UIInfo.m_Sprite_TeamNum1_F0.transform ,
                                                          m_UIInfo.m_Sprite_TeamNum1_F1.transform,
                                                          m_UIInfo.m_Sprite_TeamNum1_F2.transform,
                                                          m_UIInfo.m_Sprite_TeamNum1_F3.transform,
                                                          m_UIInfo.m_Sprite_TeamNum1_F4.transform,
                                                          m_UIInfo.m_Sprite_TeamNum1_S0.transform,
                                                          m_UIInfo.m_Sprite_TeamNum1_S1.transform,
                                                          m_UIInfo.m_Sprite_TeamNum1_S2.transform,
                                                          m_UIInfo.m_Sprite_TeamNum1_S3.transform,
                                                          m_UIInfo.m_Sprite_TeamNum1_S4.transform};
        info.m_Label_Gun = m_UIInfo.m_Label_Gun;
        info.m_Sprite_Gun = m_UIInfo.m_Sprite_Gun;
        info.m_Label_GunLevel = m_UIInfo.m_Label_GunLevel;
        info.m_Sprite_GunIconLock = m_UIInfo.m_Sprite_GunIconLock.gameObject;
        info.m_Sprite_SummonIcon = m_UIInfo.m_Sprite_SummonIcon;
        info.m_Label_SummonName = m_UIInfo.m_Label_SummonName;
        info.m_Label_SummonLevel = m_UIInfo.m_Label_SummonLevel;
        info.m_Sprite_SummonIconLock = m_UIInfo.m_Sprite_SummonIconLock.gameObject;
        // Hidden so that only the clones are visible.
        m_UIInfo.m_GameObject_TeamInfo.SetActive(false);

        m_teamPos = new Transform[]{ m_UIInfo.m_GameObject_TeamNum1.transform, 
                                                  m_UIInfo.m_GameObject_TeamNum2.transform,
                                                  m_UIInfo.m_GameObject_TeamNum3.transform};

        UIEventListener.Get(m_UIInfo.m_Button_EditTeam).onClick = OnBtnClickAddTeam;
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClickClosed;

        SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        // Returns until InitView has bound the UI, because the title object is not known before
        // then.
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt sc = GUIRoot.Instance.GetScreenAdapt();
        // No title offset is applied when the camera FOV handles adaptation without full screen.
        if (!sc.m_bUseFullScreen && sc.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
        }

        // Offsets always start from the captured base: with base y 300 and delta 20, the title
        // lands at 320 on every call rather than drifting further.
        float x = m_TopVec3.x + sc.m_fAdaptDeltaX;
        float y = m_TopVec3.y + sc.m_fAdaptDeltaY;
        float z = m_TopVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }

    private void OnBtnClickClosed(GameObject go)
    {
        DeActive();
    }

    void OnBtnClickAddTeam(GameObject go)
    {
        // Opens the team editor frame on top of this panel.
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALEDITTEAM, null, true);
    }

    public override void RefreshView()
    {
        base.RefreshView();
        RefreshAllTeamView();
    }

    public void SendMsgGetMyTeam()
    {
        CSMsgReqFinalGetMyTeam stCondor = new CSMsgReqFinalGetMyTeam();
        object[] param = { stCondor };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_GET_MYTEAM, param);
    }

    public void ReceiveMsgMyTeam(Packet pack)
    {
        //must call first
        CUnionPvpFinalData.Instance().m_myTeamData = new CUnionPvpFinalData.CFinalTeamData();
        CUnionPvpFinalData.Instance().m_myTeamData.SerializeSimpleTeam(pack);

        RefreshAllTeamView();
    }

    void RefreshAllTeamView()
    {
        // Data entry i is drawn into the slot named by its m_ucClientTeamID, or into slot i when
        // the entry is null; for example, entry 0 with client team 2 fills the third slot.
        // m_ucClientTeamID must be below 3, and m_astTeamHero needs at least three entries.
        for(int i = 0; i < this.m_teamPos.Length; ++i)
        {
            // Only instantiates missing slots, so after the first pass it creates nothing.
            CreateTeamList();
            CUnionPvpFinalData.CTeamHero hero = CUnionPvpFinalData.Instance().m_myTeamData.m_astTeamHero[i];
            int teamIndex = i;
            if(hero != null)
            {
                teamIndex = (int)hero.m_ucClientTeamID;
            }
            RefreshTeamView(teamIndex, i);
        }
    }

    private void CreateTeamList()
    {
        for (int i = 0; i < m_teamPos.Length; ++i)
        {
            if(m_teamList[i] == null)
            {
                GameObject teamListObj = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_TeamInfo) as GameObject;
                teamListObj.transform.parent = m_teamPos[i];
                teamListObj.transform.localPosition = Vector3.zero;
                teamListObj.transform.localScale = Vector3.one;
                m_teamList[i] = teamListObj.GetComponent<TeamInfo>();
                teamListObj.SetActive(true);
            }
        }
    }

    private void RefreshTeamView(int teamIndex, int dataIndex)
    {

        // 初始化头像列表
        if (m_heroList[teamIndex] == null)
        {
            m_heroList[teamIndex] = new List<UIherohead>();
        }

        // The data entry and the display slot can differ, so widgets come from teamIndex while the
        // data comes from dataIndex.
        CUnionPvpFinalData.CTeamHero team = CUnionPvpFinalData.Instance().m_myTeamData.m_astTeamHero[dataIndex];

        int i = 0;
        int j = 0;
        bool bGun = false;
        bool bPet = false;

        if (team != null)
        {

            foreach (UnitySystemConf.SystemData.HeroInfo_Simple hero in team.m_astHero)
            {
                // Heroes beyond the ten positions are not shown.
                if (i >= m_teamList[teamIndex].m_heroPos.Length)
                {
                    break;
                }

                // A head is created only when the slot has fewer heads than needed; existing heads
                // are refilled.
                if (i >= m_heroList[teamIndex].Count)
                {
                    GameObject heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_teamList[teamIndex].m_heroPos[i].gameObject);
                    UIherohead heroH = heroHead.AddComponent<UIherohead>();
                    m_heroList[teamIndex].Add(heroH);
                }

                m_heroList[teamIndex][i].SetHeroHeadEx_Simple(hero);
                if (m_heroList[teamIndex][i].gameObject.activeSelf == false)
                {
                    m_heroList[teamIndex][i].gameObject.SetActive(true);
                }

                i++;
            }

            // j marks where the final loop starts hiding heads. A null team leaves j at 0, so all
            // heads are hidden and the gun and pet show empty defaults with level 0.
            j = team.m_astHero.Length;
            // An ID of 0 means no gun, and the same rule applies to the pet below.
            bGun = (team.m_ucGunID == 0 ? false : true);

            bPet = (team.m_ucPetID == 0 ? false : true);

        }

        int gunlv = 0;
        // 配置相关信息
        CData_Gunskill_Element gunMsg = new CData_Gunskill_Element();
        string gunname = "";
        if (bGun)
        {
            gunMsg = CData_Gunskill.GetInstance().GetValue_ByGunID(team.m_ucGunID);
            gunlv = team.m_ucGunLv;
            // Below the evolution level the base name is used: with m_EvolutionLv 30, level 29
            // shows the base name and level 30 shows the evolved one.
            if (gunlv < gunMsg.m_EvolutionLv)
            {
                gunname = gunMsg.m_GunName;
            }
            else
            {
                gunname = gunMsg.m_EvolutionGunName;
            }
        }

        m_teamList[teamIndex].m_Label_Gun.text = gunname;
        m_teamList[teamIndex].m_Sprite_Gun.spriteName = gunMsg.m_GunPic;
        m_teamList[teamIndex].m_Label_GunLevel.text = gunlv.ToString();
        // The lock is visible exactly when there is no gun, and it is toggled only when its
        // current state is wrong.
        if (m_teamList[teamIndex].m_Sprite_GunIconLock.activeSelf == bGun)
        {
            m_teamList[teamIndex].m_Sprite_GunIconLock.SetActive(!bGun);
        }

        int petLv = 0;
        // 配置相关信息
        CData_Pet_Element petMsg = new CData_Pet_Element();
        if (bPet)
        {
            // Pet display data is looked up at attribute level 1 whatever the pet's level; the
            // level itself is shown separately.
            petMsg = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(team.m_ucPetID, 1);
            petLv = team.m_ucPetLv;
        }
        m_teamList[teamIndex].m_Sprite_SummonIcon.spriteName = petMsg.m_PetHeadPic;
        m_teamList[teamIndex].m_Label_SummonName.text = petMsg.m_Name;
        m_teamList[teamIndex].m_Label_SummonLevel.text = petLv.ToString();

        if (m_teamList[teamIndex].m_Sprite_SummonIcon.gameObject.activeSelf != bPet)
        {
            m_teamList[teamIndex].m_Sprite_SummonIcon.gameObject.SetActive(bPet);
        }

        if (m_teamList[teamIndex].m_Sprite_SummonIconLock.activeSelf != !bPet)
        {
            m_teamList[teamIndex].m_Sprite_SummonIconLock.SetActive(!bPet);
        }

        // Hides heads left over from an earlier, larger team.
        for(int k = j ; k < m_heroList[teamIndex].Count; ++k)
        {
            if(m_heroList[teamIndex][k].gameObject.activeSelf == true)
            {
                m_heroList[teamIndex][k].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Holds the widget references of one team panel. InitView sets them on the template, and
    /// clones are reached through GetComponent.
    /// </summary>
    public class TeamInfo : MonoBehaviour
    {
        public Transform[] m_heroPos;
        public UILabel m_Label_Gun;
        public UISprite m_Sprite_Gun;
        public UILabel m_Label_GunLevel;
        public GameObject m_Sprite_GunIconLock;
        public UISprite m_Sprite_SummonIcon;
        public UILabel m_Label_SummonName;
        public UILabel m_Label_SummonLevel;
        public GameObject m_Sprite_SummonIconLock;
    }
}
