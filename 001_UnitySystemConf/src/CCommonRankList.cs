/*
 * Drives a full-screen leaderboard panel that lists players or unions under one of several ranking
 * categories. Activation stores the requested RankType, builds the widgets once, and then ShowUI
 * clears old rows, fills a strip about the local player and clones a row template for each entry.
 * Entries come from dictionaries on this panel, from CPVPEnter or from the union panels. The
 * category buttons only send server requests, and nothing is redrawn until ShowUI runs again.
 * Cloned rows are tracked in m_rankList and m_GetPlayerInfos so ClearPlayerInfos can destroy them,
 * and m_GetPlayerBtnInfos maps each row's button to its rank for OnBtnPlayer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State is shared across calls: CurRankList decides what ShowRankList draws and how AddRankInfo
/// and OnBtnPlayer read each entry, and m_nRankListInfoNum counts the rows placed since the last
/// ShowUI.
/// </summary>
internal class CCommonRankList : UIBasePanel
{
    /// <summary>
    /// Holder component that Initialization adds to the union-level row template. Because the
    /// template carries it, each clone made by AddUI_UnionRankLv can fetch it with GetComponent and
    /// have its labels filled by RefreshUnionInfo.
    /// </summary>
    public class UnionRankInfo : MonoBehaviour
    {
        public UILabel m_Label_UnionName;
        public UILabel m_Label_UnionLvNum;
        public UILabel m_Label_UnionRankNum;
        public UILabel m_Label_UnionSDec;
        public UILabel m_Label_UnionScore;
        public UISprite m_Sprite_UnionIcon;
        public UISprite m_Sprite_UnionFrame;
        public UILabel m_Label_UnionLeader;
        public UILabel m_Label_UnionLeaderName;
    }

    /// <summary>
    /// Holder component that Initialization adds to the union-war row template, so clones made by
    /// AddUI_UnionRankWar expose their labels and sprites to RefreshUnionWarInfo.
    /// </summary>
    public class UnionRankWarInfo : MonoBehaviour
    {
        public UILabel m_Label_UnionNameW;
        public UILabel m_Label_UnionWarRankNum;
        public UILabel m_Label_UnionLeaderNameW;
        public UILabel m_Label_UnionLeaderW;
        public UISprite m_Sprite_UnionIconW;
        public UISprite m_Sprite_UnionFrameW;
        public UILabel m_Label_WarNum1;
        public UILabel m_Label_WarNum2;
        public UILabel m_Label_WarNum3;
        public UILabel m_Label_WarNum4;
    }

    /// <summary>
    /// Values below 100 are player categories, and OnRank sends them to the server as the value
    /// minus 2. Values from 100 up are union categories, which use separate requests. Only RT_PVP
    /// and RT_PVPPoint draw the five ten-entry blocks, and the union level and war types use their
    /// own list views.
    /// </summary>
    public enum RankType
    {
        RT_Null = 0,
        RT_PVP = 1,
        RT_PVPPoint,
        RT_TotalAbility,
        RT_Star,
        RT_CommandLv,
        RT_SpringHunting,
        RT_AllPower,
        RT_PVPMoreHeroWin,
        RT_PVPLadding,

        /// <summary>
        /// Starting at 100 keeps every union type above every player type, which the less-than test
        /// in OnRank relies on.
        /// </summary>
        RT_UnionRankLv = 100,
        RT_UnionRankWar,
        RT_UnionPlayerUnionPerson
    }

    /// <summary>
    /// Root object of the panel, taken from FrameObj in Creat.
    /// </summary>
    public GameObject m_UIView = null;
    public UI_RankListUI m_UIInfo = null;
	/// <summary>
	/// Maps each row's player button to the rank that row shows. AddRankInfo fills it, OnBtnPlayer
	/// reads it, and it is emptied together with the rows.
	/// </summary>
	public Dictionary<GameObject, int> m_GetPlayerBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each cloned player row to its zero-based slot. Its keys are the objects
    /// ClearPlayerInfos destroys.
    /// </summary>
    public Dictionary<GameObject, int> m_GetPlayerInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Overwritten by the argument passed to Active before anything is drawn.
    /// </summary>
    public RankType CurRankList = RankType.RT_PVPLadding;
    /// <summary>
    /// Number of rows AddRankInfo has placed since the last ShowUI. It sets each row's vertical
    /// offset and decides whether the later ten-entry blocks are drawn.
    /// </summary>
    private int m_nRankListInfoNum = 0;
    /// <summary>
    /// Maps each button object to a RankType value. OnRank reads it to choose the request, and
    /// RefRankBtn reads it to disable the button of the category on screen.
    /// </summary>
    public Dictionary<GameObject, int> m_RankBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Blocks for ranks 1-10, 11-20, 21-30, 31-40 and 41-50, keyed by rank. For the two PVP
    /// categories ShowUI points these fields at CPVPEnter's own dictionary objects, so they share
    /// those instances.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_Ten0Infos = new Dictionary<int, PoolHeroDataDB_Simple>();
    public Dictionary<int, PoolHeroDataDB_Simple> m_Ten1Infos = new Dictionary<int, PoolHeroDataDB_Simple>();
    public Dictionary<int, PoolHeroDataDB_Simple> m_Ten2Infos = new Dictionary<int, PoolHeroDataDB_Simple>();
    public Dictionary<int, PoolHeroDataDB_Simple> m_Ten3Infos = new Dictionary<int, PoolHeroDataDB_Simple>();
    public Dictionary<int, PoolHeroDataDB_Simple> m_Ten4Infos = new Dictionary<int, PoolHeroDataDB_Simple>();
    /// <summary>
    /// Entries for the remaining player categories, keyed by rank and read by AddUI_1_50 and
    /// OnBtnPlayer.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB_Simple>();

    /// <summary>
    /// Union rows cloned by the two union builders and destroyed by ClearPlayerInfos.
    /// </summary>
    public List<GameObject> m_rankList = new List<GameObject>();

    /// <summary>
    /// Head icon of the local player. ShowMyInfo destroys the old one before creating the next, so
    /// repeated refreshes never stack icons.
    /// </summary>
    private GameObject MyPlayerIcon = null;

    /// <summary>
    /// Buttons visited by RefRankBtn. A button is enabled only if it is also a key in
    /// m_RankBtnInfos.
    /// </summary>
    public GameObject[] m_RankBtn;
    /// <summary>
    /// Set once the top title's starting position has been cached, so later SetScreenAdapt calls
    /// offset from that start instead of adding the offset again.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_TopTitleVec3;
    /// <summary>
    /// Marks the panel as full-screen and sets bHistory. Close leaves the panel through
    /// ShowLastLinkAndClosePanel.
    /// </summary>
    public CCommonRankList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        //多个链接后退
        bHistory = true;
        bFullScreenUI = true;
    }
    /// <summary>
    /// The argument must be a boxed RankType, or the cast throws. It is stored before base.Active
    /// so that ActiveComplete draws that category.
    /// </summary>
    public override void Active(object arg)
    {
        CurRankList = (CCommonRankList.RankType)arg;
        base.Active(arg);
    }
    /// <summary>
    /// Creat has to run before ShowUI, because ShowUI reads widgets from m_UIInfo, which
    /// Initialization fills.
    /// </summary>
    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
        ShowUI(CurRankList);
    }
    /// <summary>
    /// Builds the view only while BeCreate is false: it binds m_UIInfo and the handlers, then
    /// applies the screen offset.
    /// </summary>
    public void Creat()
    {
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            Initialization();
			SetScreenAdapt();
        }
    }
	/// <summary>
	/// Returns early when the widgets are not bound yet or the adapter uses camera field of view.
	/// Example: with a cached title y of 300 and m_fAdaptDeltaY of 20 the title goes to 320, and a
	/// second call still gives 320 rather than 340.
	/// </summary>
	public override void SetScreenAdapt()
	{
		if(m_UIInfo == null)
		{
			return;
		}

		ScreenAdapt adp = GUIRoot.Instance.GetScreenAdapt();
		if(adp.m_bUseCameraFov)
		{
			return;
		}

		if(!bInitScreenAdapt)
		{
			bInitScreenAdapt = true;
			m_TopTitleVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
		}
		
		m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(m_TopTitleVec3.x, m_TopTitleVec3.y + adp.m_fAdaptDeltaY, m_TopTitleVec3.z);
	}
    /// <summary>
    /// Binds the view component, wires the button handlers, fills the helper components on the two
    /// union templates and builds the two button lookup tables. All three row templates end hidden,
    /// so only their clones are visible.
    /// </summary>
    private void Initialization()
    {
        m_UIInfo = m_UIView.GetComponent<UI_RankListUI>();

        // PVPRank1 and PVPRank2 have their own handlers that go through CPVPEnter. Every other
        // category button shares OnRank, which looks up its type in m_RankBtnInfos.
        UIEventListener.Get(m_UIInfo.m_Button_close).onClick = Close;
        UIEventListener.Get(m_UIInfo.m_Button_PVPRank1).onClick = OnPVPRank;
        UIEventListener.Get(m_UIInfo.m_Button_PVPRank2).onClick = OnPVPPoint;
        UIEventListener.Get(m_UIInfo.m_Button_Star).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_Lord).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_TotalPower).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_BossTower).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_PVPRank3).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_Union).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_UnionWar).onClick = OnRank;
        UIEventListener.Get(m_UIInfo.m_Button_TiantiRank).onClick = OnRank;

        // Row template for AddRankInfo. It is hidden here, and AddRankInfo activates each clone.
        m_UIInfo.m_UI_PvPRankInfo.SetActive(false);

        GameObject UnionRank = m_UIInfo.m_UnionRankInfo;
        // The component goes on the template so every copy made by Instantiate carries one.
        UnionRankInfo comInfo = UnionRank.AddComponent<UnionRankInfo>();
        comInfo.m_Label_UnionLeader = m_UIInfo.m_Label_UnionLeader;
        comInfo.m_Label_UnionLeaderName = m_UIInfo.m_Label_UnionLeaderName;
        comInfo.m_Label_UnionLvNum = m_UIInfo.m_Label_UnionLvNum;
        comInfo.m_Label_UnionName = m_UIInfo.m_Label_UnionName;
        comInfo.m_Label_UnionRankNum = m_UIInfo.m_Label_UnionRankNum;
        comInfo.m_Sprite_UnionFrame = m_UIInfo.m_Sprite_UnionFrame;
        comInfo.m_Sprite_UnionIcon = m_UIInfo.m_Sprite_UnionIcon;
        if (UnionRank.activeSelf)
        {
            UnionRank.SetActive(false);
        }

        GameObject UnionWar = m_UIInfo.m_UnionWarInfo;
        UnionRankWarInfo comInfoW = UnionWar.AddComponent<UnionRankWarInfo>();
        comInfoW.m_Label_UnionLeaderW = m_UIInfo.m_Label_UnionLeaderW;
        comInfoW.m_Label_UnionLeaderNameW = m_UIInfo.m_Label_UnionLeaderNameW;
        comInfoW.m_Label_UnionNameW = m_UIInfo.m_Label_UnionNameW;
        comInfoW.m_Sprite_UnionFrameW = m_UIInfo.m_Sprite_UnionFrameW;
        comInfoW.m_Sprite_UnionIconW = m_UIInfo.m_Sprite_UnionIconW;
        comInfoW.m_Label_WarNum1 = m_UIInfo.m_Label_WarNum1;
        comInfoW.m_Label_WarNum2 = m_UIInfo.m_Label_WarNum2;
        comInfoW.m_Label_WarNum3 = m_UIInfo.m_Label_WarNum3;
        comInfoW.m_Label_WarNum4 = m_UIInfo.m_Label_WarNum4;
        comInfoW.m_Label_UnionWarRankNum = m_UIInfo.m_Label_UnionWarRankNum;
        if (UnionWar.activeSelf)
        {
            UnionWar.SetActive(false);
        }
        // Objects still keyed from an earlier build are destroyed before the table is rebuilt.
        // Dictionary.Add throws if the same button is added twice.
        foreach (GameObject data in m_RankBtnInfos.Keys)
        {
            UnityEngine.Object.Destroy(data);
        }
        m_RankBtnInfos.Clear();

        // These values drive both the request OnRank chooses and the disabled state set by
        // RefRankBtn.
        m_RankBtnInfos.Add(m_UIInfo.m_Button_PVPRank1, (int)RankType.RT_PVP);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_PVPRank2, (int)RankType.RT_PVPPoint);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_TotalPower, (int)RankType.RT_AllPower);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_Star, (int)RankType.RT_Star);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_Lord, (int)RankType.RT_CommandLv);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_BossTower, (int)RankType.RT_SpringHunting);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_PVPRank3, (int)RankType.RT_PVPMoreHeroWin);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_Union, (int)RankType.RT_UnionRankLv);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_UnionWar, (int)RankType.RT_UnionRankWar);
        m_RankBtnInfos.Add(m_UIInfo.m_Button_TiantiRank, (int)RankType.RT_PVPLadding);
        // This order only sets the order in which RefRankBtn visits the buttons. A button listed
        // more than once simply gets the same state again.
        m_RankBtn = new GameObject[] {  m_UIInfo.m_Button_PVPRank1,
                                        m_UIInfo.m_Button_PVPRank2,
                                        m_UIInfo.m_Button_TotalPower,
                                        m_UIInfo.m_Button_Star,
                                        m_UIInfo.m_Button_Lord,
                                        m_UIInfo.m_Button_BossTower,
                                        m_UIInfo.m_Button_TotalPower,
                                        m_UIInfo.m_Button_PVPRank3,
                                        m_UIInfo.m_Button_Union,
                                        m_UIInfo.m_Button_UnionWar,
                                        m_UIInfo.m_Button_TiantiRank
                                      };
    }
    /// <summary>
    /// Disables the button whose mapped type equals CurRankList and enables the rest, so the
    /// category on screen cannot be requested again. A button missing from m_RankBtnInfos stays
    /// disabled. Example: with RT_Star shown, Star is greyed out while Lord and Union stay
    /// clickable.
    /// </summary>
    private void RefRankBtn()
    {
        for (int i = 0; i < m_RankBtn.Length; i++)
        {
            UIButton bBtn = m_RankBtn[i].GetComponent<UIButton>();

            if (bBtn != null)
            {
                bool benable = false;

                if (m_RankBtnInfos.ContainsKey(m_RankBtn[i]))
                {
                    benable = CurRankList != (RankType)m_RankBtnInfos[m_RankBtn[i]];
                }
                bBtn.isEnabled = benable;
            }
        }
    }
    /// <summary>
    /// bType goes into m_ucRankType and bRankType, 0 unless given, into m_ucReqType. The message is
    /// then handed to AppInvoker.CallServer under ID_C2S_REQ_RANK_INFO.
    /// </summary>
    public void SendGetRankInfoMsg(byte bType, byte bRankType = 0)
    {
        C2SReqRankInfo msg = new C2SReqRankInfo();
        msg.m_ucRankType = bType;
        msg.m_ucReqType = bRankType;
        object[] p = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_RANK_INFO, p);
    }
    /// <summary>
    /// Only sends a request and redraws nothing. A button that is not in m_RankBtnInfos makes the
    /// indexer throw KeyNotFoundException.
    /// </summary>
    public void OnRank(GameObject go)
    {
        int type = m_RankBtnInfos[go];
        // Player categories are shifted down by 2 before sending. Example: RT_TotalAbility (3)
        // sends 1, RT_Star (4) sends 2, RT_CommandLv (5) sends 3 and RT_PVPLadding (9) sends 7.
        if (type < (int)RankType.RT_UnionRankLv)
        {
            type -= 2;
            SendGetRankInfoMsg((byte)type);
        }
        else if (type == (int)RankType.RT_UnionRankLv)
        {
            // Union level and union war both use the group-rank request, with type 2 and type 3.
            SendGetUnionRankInfoMsg(2);
        }
        else if (type == (int)RankType.RT_UnionRankWar)
        {
            SendGetUnionRankInfoMsg(3);
        }
        else if (type == (int)RankType.RT_UnionPlayerUnionPerson)
        {
            SendBattlePointRank();
        }
    }
    /// <summary>
    /// Requests the player battle-point ranking with ucType 2 under ID_C2S_REQ_PLAYER_GP_RANK.
    /// </summary>
    private void SendBattlePointRank()
    {
        CSMsgReqPlayerGPRank kReqInfo = new CSMsgReqPlayerGPRank();
        kReqInfo.ucType = 2;
        object[] bVal = { kReqInfo };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_PLAYER_GP_RANK, bVal);
    }
    /// <summary>
    /// Group-rank request. ucType is the code OnRank picks for each union category.
    /// </summary>
    public void SendGetUnionRankInfoMsg(byte ucType)
    {
        CSMsgReqGetGroupRank req = new CSMsgReqGetGroupRank();
        req.m_ucType = ucType;
        object[] p = { req };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_RANK, p);
    }
    /// <summary>
    /// The two PVP categories are requested through CPVPEnter, with codes 4 and 9, rather than
    /// through SendGetRankInfoMsg.
    /// </summary>
    public void OnPVPRank(GameObject go)
    {
        CPVPEnter.Instance().SendGetPVPMsg(4);
    }
    public void OnPVPPoint(GameObject go)
    {
        CPVPEnter.Instance().SendGetPVPMsg(9);
    }


    public override void DeActive()
    {
        base.DeActive();
    }
    /// <summary>
    /// Rows are destroyed before the panel closes, so the next ShowUI starts with no stale rows or
    /// button mappings.
    /// </summary>
    public void Close(GameObject go)
    {
        ClearPlayerInfos();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID);
    }
    /// <summary>
    /// Destroys every cloned union and player row and empties the row and button maps. Destroying a
    /// row also destroys its children, such as a player icon parented inside it.
    /// </summary>
    public void ClearPlayerInfos()
    {
        for (int i = 0; i < m_rankList.Count; i++ )
        {
            UnityEngine.Object.Destroy(m_rankList[i]);
        }
        m_rankList.Clear();
        foreach (GameObject data in m_GetPlayerInfos.Keys)
        {
            UnityEngine.Object.Destroy(data);
        }
        m_GetPlayerInfos.Clear();
        // The button keys belong to rows that were just destroyed, so this map is emptied with
        // them.
        m_GetPlayerBtnInfos.Clear();
    }
    /// <summary>
    /// Main redraw. It toggles the three list views, resets the scroll bar to 0, clears old rows
    /// and the row counter, loads the PVP blocks if needed, draws, and then updates the button
    /// states. Example: RT_UnionRankWar leaves only m_UnionWarList active.
    /// </summary>
    public void ShowUI(RankType enRT)
    {
        bool show = enRT != RankType.RT_UnionRankLv && enRT != RankType.RT_UnionRankWar;
        m_UIInfo.m_RankView.SetActive(show);
        m_UIInfo.m_UnionList.SetActive(enRT == RankType.RT_UnionRankLv);
        m_UIInfo.m_UnionWarList.SetActive(enRT == RankType.RT_UnionRankWar);
        m_UIInfo.m_ScrollBar.GetComponent<UIScrollBar>().value = 0.0f;
        ClearPlayerInfos();
        // The counter has to be reset, because row offsets and the gates in AddUI_11_20 and the
        // later blocks read it.
        m_nRankListInfoNum = 0;

        // For the two PVP categories the block fields are pointed at CPVPEnter's dictionaries.
        // Other categories leave the blocks unchanged and draw from other sources.
        switch (enRT)
        {
            case RankType.RT_PVP:
                m_Ten0Infos = CPVPEnter.Instance().m_TopTen0Infos;
                m_Ten1Infos = CPVPEnter.Instance().m_TopTen1Infos;
                m_Ten2Infos = CPVPEnter.Instance().m_TopTen2Infos;
                m_Ten3Infos = CPVPEnter.Instance().m_TopTen3Infos;
                m_Ten4Infos = CPVPEnter.Instance().m_TopTen4Infos;
                break;
            case RankType.RT_PVPPoint:
                m_Ten0Infos = CPVPEnter.Instance().m_PointTopTen0Infos;
                m_Ten1Infos = CPVPEnter.Instance().m_PointTopTen1Infos;
                m_Ten2Infos = CPVPEnter.Instance().m_PointTopTen2Infos;
                m_Ten3Infos = CPVPEnter.Instance().m_PointTopTen3Infos;
                m_Ten4Infos = CPVPEnter.Instance().m_PointTopTen4Infos;
                break;

        }
        // Updated before drawing, because ShowMyInfo, AddRankInfo and RefRankBtn all branch on it.
        CurRankList = enRT;
        ShowRankList();
        RefRankBtn();
    }
    /// <summary>
    /// Fills the local player's strip. Each category writes its own widget, and afterwards only
    /// that category's group is left active.
    /// </summary>
    void ShowMyInfo()
    {
        int nRank = UnitySystemConf.SystemData.m_PVPInfo.usRank;
        uint uiVal = 0;

        // The old icon is destroyed first, so a repeated call keeps a single head icon.
        UnityEngine.Object.Destroy(MyPlayerIcon);
        MyPlayerIcon = StaticMethod.ShowMyHead(m_UIInfo.m_MyRankHeadPos.gameObject);

        m_UIInfo.m_GameObject_PlayerPower.SetActive(false);
        m_UIInfo.m_GameObject_MyPlayerPoint.SetActive(false);
        // PVP power is the sum of GetFinalAbility over the defence heroes found in
        // Data_HeroProperty. IDs missing there add nothing, and the float total is truncated to
        // uint. Example: 1200.7 plus 800.6 shows 2001.
        if (CurRankList == RankType.RT_PVP)
        {
            float fPower = 0;
            for (int i = 0; i < UnitySystemConf.SystemData.m_PVPInfo.ucDefHero.Length; i++)
            {
                int nHeroID = (int)UnitySystemConf.SystemData.m_PVPInfo.ucDefHero[i];
                if (Data_HeroProperty.GetData().m_Data.ContainsKey(nHeroID))
                    fPower += Data_HeroProperty.GetData().m_Data[nHeroID].GetFinalAbility();
            }
            uiVal = (uint)fPower;
            m_UIInfo.m_Label_MyPowerBg.text = uiVal.ToString();
        }


        if (CurRankList == RankType.RT_Star)
        {
            m_UIInfo.m_Label_MyStarNum.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
  
        if (CurRankList == RankType.RT_CommandLv)
        {
            // Only the remainder by 6 is shown, as a suffix. Example: 13 shows +1, and 12 shows a
            // blank.
            int nNum = (int)UnitySystemConf.SystemData.m_uiRankTempValue % 6;
            if(nNum == 0)
            {
                m_UIInfo.m_Label_MyLordNum.text = " ";
            }
            else
            {
                m_UIInfo.m_Label_MyLordNum.text ="+" +  nNum.ToString();
            }

            // The lord name and picture come from m_ucCommandLv, not from the rank value. If the
            // lookup fails, the labels keep their previous contents.
            CData_Lords_Element lordData = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
            if (!lordData.GetError())
            {
                m_UIInfo.m_Label_MyLordName.text = lordData.m_LordName;
                m_UIInfo.m_Sprite_MyLord.spriteName = lordData.m_LordNamePic;
            }
        }
        if (CurRankList == RankType.RT_TotalAbility)
        {
            m_UIInfo.m_Label_MyTotalPowerBg.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
        if (CurRankList == RankType.RT_AllPower)
        {
            m_UIInfo.m_Label_MyTotalPowerBg.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
        if (CurRankList == RankType.RT_SpringHunting)
        {
            m_UIInfo.m_Label_MySpringHuntNum.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
        if (CurRankList == RankType.RT_PVPMoreHeroWin)
        {
            m_UIInfo.m_Label_MyMercenaryNum.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
        if (CurRankList == RankType.RT_PVPLadding)
        {
            m_UIInfo.m_Label_MyMercenaryNum.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
            CData_PVPArenaSetting_Element PvpData = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
            if (!PvpData.GetError())
            {
                m_UIInfo.m_Label_MyTianti.text = PvpData.m_PVPRankName;
                m_UIInfo.m_Sprite_MyTiantiIcon.spriteName = PvpData.m_RankSmallPic;
            }
            m_UIInfo.m_Label_MyTiantiPoint.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore.ToString();
        }
       
        m_UIInfo.m_GameObject_MyPower.SetActive(CurRankList == RankType.RT_PVP);
        m_UIInfo.m_GameObject_MyPlayerPoint.SetActive(CurRankList == RankType.RT_PVPPoint);
        m_UIInfo.m_GameObject_MyLord.SetActive(CurRankList == RankType.RT_CommandLv);
        m_UIInfo.m_GameObject_MyStar.SetActive(CurRankList == RankType.RT_Star);
        m_UIInfo.m_GameObject_MyTotalPower.SetActive(CurRankList == RankType.RT_TotalAbility || CurRankList == RankType.RT_AllPower);
        m_UIInfo.m_GameObject_MySpringHunt.SetActive(CurRankList == RankType.RT_SpringHunting);
        m_UIInfo.m_GameObject_MyrMercenary.SetActive(CurRankList == RankType.RT_PVPMoreHeroWin);
        m_UIInfo.m_GameObject_MyTianti.SetActive(CurRankList == RankType.RT_PVPLadding);
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            m_UIInfo.m_Label_MyUnionName.gameObject.SetActive(false);
            string name = UnitySystemConf.SystemData.m_UnionInfo.m_szName;
            if (name != null)
            {
                // Puts the trimmed union name into the configured UnionName text at its %d marker.
                // If the name is null the label text stays as it was.
                CData_AttributeName_Element unionName = DataHelper.GetValue_ByIndex_AttributeName("UnionName");
                if (!unionName.GetError())
                {
                    m_UIInfo.m_Label_MyUnionName.text = SystemTextManager.ModifyString(unionName.m_Name, "%d", CTools.Instance().GetStrTextTrim(name));
                    m_UIInfo.m_Label_MyUnionName.gameObject.SetActive(name.Length >= 4);
                }
            }
        }
        m_UIInfo.m_Label_MyUnionName.gameObject.SetActive(UnitySystemConf.SystemData.m_UnionInfo != null);
        // The rank number comes from the PVP record for RT_PVP and from m_iRankTempNO for every
        // other category. A positive rank shows m_uiRankTempValue, and anything else shows the PVP
        // point total.
        int tempNO = nRank;
        if (CurRankList != RankType.RT_PVP)
        {
            tempNO = UnitySystemConf.SystemData.m_iRankTempNO;
        }

        if (tempNO > 0)
        {
            m_UIInfo.m_Label_MyPointNum.text = UnitySystemConf.SystemData.m_uiRankTempValue.ToString();
        }
        else
        {
            m_UIInfo.m_Label_MyPointNum.text = UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint.ToString();
        }


        CData_AttributeName_Element introCfg = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction0");
        if (!introCfg.GetError())
        {
            string strName = introCfg.m_Name;
            // Any nonzero rank, negative ones included, is shown as a number. The configured
            // PVPRankIntroduction0 text appears only when the rank is 0.
            if (tempNO != 0)
            {
                strName = tempNO.ToString();
            }
            m_UIInfo.m_Label_TodayRank.text = strName;
        }
        m_UIInfo.m_Label_MyRankName.text = UnitySystemConf.SystemData.m_strName;
    }
    /// <summary>
    /// Draws the personal strip first and then the rows. The two PVP types use the five blocks, the
    /// union types use their templates, and every other category uses AddUI_1_50.
    /// </summary>
    void ShowRankList()
    {
        ShowMyInfo();


        if (RankType.RT_PVP == CurRankList ||
            RankType.RT_PVPPoint == CurRankList)
        {
            AddUI_01_10();
            AddUI_11_20();
            AddUI_21_30();
            AddUI_31_40();
            AddUI_41_50();
        }
        else if (RankType.RT_UnionRankLv == CurRankList)
        {
            AddUI_UnionRankLv();
        }
        else if (RankType.RT_UnionRankWar == CurRankList)
        {
            AddUI_UnionRankWar();
        }
        else
        {
            AddUI_1_50();
        }
    }

    /// <summary>
    /// Rows come from CUnionPvpRank's m_UnionGroupInfo in list order. The shown rank is the 1-based
    /// position, because nIndex is incremented before RefreshUnionInfo. Rows step down 120 units
    /// from y = 170, so the first sits at 170, the second at 50 and the third at -70.
    /// </summary>
    void AddUI_UnionRankLv()
    {
        List<GroupSimpleInfo> Data = new List<GroupSimpleInfo>();
        Data = Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK).m_UnionGroupInfo;

        int nIndex = 0;
        GameObject Obj;
        UnionRankInfo comInfo;
        foreach (GroupSimpleInfo data in Data)
        {
            Obj = UnityEngine.Object.Instantiate(m_UIInfo.m_UnionRankInfo) as GameObject;
            Obj.transform.parent = m_UIInfo.m_UnionRankInfo.transform.parent;
            Obj.transform.localScale = m_UIInfo.m_UnionRankInfo.transform.localScale;
            Obj.transform.localPosition = new Vector3(0, -120 * nIndex + 170, 0);
            nIndex++;
            m_rankList.Add(Obj);

            if (!Obj.activeSelf)
            {
                Obj.SetActive(true);
            }

            comInfo = Obj.GetComponent<UnionRankInfo>();
            if (null != comInfo)
            {
                RefreshUnionInfo(comInfo, data, nIndex);
            }
        }
    }

    /// <summary>
    /// Uses the same layout and the same m_UnionGroupInfo list as the level view, but clones the
    /// war template and fills the battle-point labels.
    /// </summary>
    void AddUI_UnionRankWar()
    {
        List<GroupSimpleInfo> Data = new List<GroupSimpleInfo>();
        Data = Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK).m_UnionGroupInfo;
        
        int nIndex = 0;
        GameObject Obj;
        UnionRankWarInfo comInfo;
        foreach (GroupSimpleInfo data in Data)
        {
            Obj = UnityEngine.Object.Instantiate(m_UIInfo.m_UnionWarInfo) as GameObject;
            Obj.transform.parent = m_UIInfo.m_UnionWarInfo.transform.parent;
            Obj.transform.localScale = m_UIInfo.m_UnionWarInfo.transform.localScale;
            Obj.transform.localPosition = new Vector3(0, -120 * nIndex + 170, 0);
            nIndex++;
            m_rankList.Add(Obj);

            if (!Obj.activeSelf)
            {
                Obj.SetActive(true);
            }

            comInfo = Obj.GetComponent<UnionRankWarInfo>();
            if (null != comInfo)
            {
                RefreshUnionWarInfo(comInfo, data, nIndex);
            } 
        }
    }

    /// <summary>
    /// The four WarNum labels each show GetNumFromInt32Byte of the same battle-point value, with
    /// index 3, 2, 1 and 0 in turn. Logos are set only when the CUnion panel is found; otherwise
    /// the cloned sprites keep the template's settings.
    /// </summary>
    void RefreshUnionWarInfo(UnionRankWarInfo uiInfo, GroupSimpleInfo data, int rankIndex)
    {
        uiInfo.m_Label_UnionLeaderNameW.text = data.m_szLeader;
        uiInfo.m_Label_WarNum1.text = CTools.Instance().GetNumFromInt32Byte((uint)data.m_uiBattlePoint, 3).ToString();
        uiInfo.m_Label_WarNum2.text = CTools.Instance().GetNumFromInt32Byte((uint)data.m_uiBattlePoint, 2).ToString();
        uiInfo.m_Label_WarNum3.text = CTools.Instance().GetNumFromInt32Byte((uint)data.m_uiBattlePoint, 1).ToString();
        uiInfo.m_Label_WarNum4.text = CTools.Instance().GetNumFromInt32Byte((uint)data.m_uiBattlePoint, 0).ToString();
        uiInfo.m_Label_UnionNameW.text = data.m_szName;
        uiInfo.m_Label_UnionWarRankNum.text = rankIndex.ToString();
        CUnion unionPanel = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if(null != unionPanel)
        {
            unionPanel.SetUnionLogoFrame(data.m_ucLevel, uiInfo.m_Sprite_UnionFrameW);
            unionPanel.SetUnionLogo(data.m_ucIcon, uiInfo.m_Sprite_UnionIconW);
        }
    }

    /// <summary>
    /// The logo frame is chosen from the union level and the icon from m_ucIcon, both through the
    /// CUnion panel when it is present.
    /// </summary>
    void RefreshUnionInfo(UnionRankInfo uiInfo, GroupSimpleInfo data, int rankIndex)
    {
        uiInfo.m_Label_UnionLeaderName.text = data.m_szLeader;
        uiInfo.m_Label_UnionLvNum.text = data.m_ucLevel.ToString();
        uiInfo.m_Label_UnionName.text = data.m_szName;
        uiInfo.m_Label_UnionRankNum.text = rankIndex.ToString();
        CUnion unionPanel = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (null != unionPanel)
        {
            unionPanel.SetUnionLogoFrame(data.m_ucLevel, uiInfo.m_Sprite_UnionFrame);
            unionPanel.SetUnionLogo(data.m_ucIcon, uiInfo.m_Sprite_UnionIcon);
        }
    }

    /// <summary>
    /// For the union member category, entries come from CUnionPVP and are converted into a new
    /// dictionary. Every other category draws m_PlayerInfos directly. Rows are placed in
    /// enumeration order, while the rank displayed comes from each key.
    /// </summary>
    public void AddUI_1_50()
    {
        Dictionary<int, PoolHeroDataDB_Simple> heroInfos = new Dictionary<int, PoolHeroDataDB_Simple>();
        if (CurRankList == RankType.RT_UnionPlayerUnionPerson)
        {
            
            foreach(KeyValuePair<int, PoolUnionPointTopTen> data in Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).m_UnionPointTopTenInfos)
            {
                heroInfos.Add(data.Key, StaticMethod.ToPoolHeroDataDB_Simple(data.Value));
            }
        }
        else
        {
            heroInfos = m_PlayerInfos;
        }
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> data in heroInfos)
        {
            AddRankInfo(data.Key, data.Value);
        }
    }

    /// <summary>
    /// The first block is always drawn. Its size decides whether any later block appears.
    /// </summary>
    public void AddUI_01_10()
    {
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> data in m_Ten0Infos)
        {
            AddRankInfo(data.Key, data.Value);
        }
    }
    /// <summary>
    /// A later block is drawn only if every earlier row was placed. Example: a first block of 7
    /// entries leaves the counter at 7, so ranks 11-50 are skipped. A full block of 10 lets this
    /// one run.
    /// </summary>
    public void AddUI_11_20()
    {
        if (m_nRankListInfoNum < 10)
        {
            return;
        }
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> data in m_Ten1Infos)
        {
            AddRankInfo(data.Key, data.Value);
        }
    }

    /// <summary>
    /// Needs 20 rows already placed, meaning both earlier blocks were full.
    /// </summary>
    public void AddUI_21_30()
    {
        if (m_nRankListInfoNum < 20)
        {
            return;
        }
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> data in m_Ten2Infos)
        {
            AddRankInfo(data.Key, data.Value);
        }
    }

    /// <summary>
    /// Needs 30 rows already placed.
    /// </summary>
    public void AddUI_31_40()
    {
        if (m_nRankListInfoNum < 30)
        {
            return;
        }
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> data in m_Ten3Infos)
        {
            AddRankInfo(data.Key, data.Value);
        }
    }

    /// <summary>
    /// Needs 40 rows already placed, so rank 41 onward appears only after four full blocks.
    /// </summary>
    public void AddUI_41_50()
    {
        if (m_nRankListInfoNum < 40)
        {
            return;
        }
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> data in m_Ten4Infos)
        {
            AddRankInfo(data.Key, data.Value);
        }
    }

    /// <summary>
    /// Clones the row template under m_RankPos and fills it for nRank. Sub-widgets are found by
    /// child name, and each category group is shown only for its own category. Row n, counted from
    /// 0, sits at y = -120n, so the fourth row is at -360. Entries whose source name has a single
    /// character are treated as empty slots.
    /// </summary>
    public void AddRankInfo(int nRank, PoolHeroDataDB_Simple PlayerInfo)
    {
        GameObject info = (GameObject)UnityEngine.Object.Instantiate(m_UIInfo.m_UI_PvPRankInfo);
        info.transform.parent = m_UIInfo.m_RankPos.transform;
        info.SetActive(true);
        info.transform.localScale = Vector3.one;
        info.transform.localPosition = new Vector3(0, -m_nRankListInfoNum * 120, 0);

        // The slot is recorded before the counter increments, so the first row maps to slot 0.
        m_GetPlayerInfos.Add(info, m_nRankListInfoNum);
        m_nRankListInfoNum++;
        UILabel Label = info.transform.FindChild("m_Sprite_bg4").FindChild("m_Label_RankNum").GetComponent<UILabel>();
        if (Label != null)
        {
            Label.text = nRank.ToString();
        }

        // Ranks 4 and up show the numbered background. Ranks 1-3 show a medal sprite named No00
        // plus the rank, such as No001 for first. A rank of 0 or less shows neither.
        UISprite sprite = info.transform.FindChild("m_Sprite_bg4").GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.gameObject.SetActive(nRank >= 4);
        }

        UISprite medalSprite = info.transform.FindChild("m_Sprite_bg5").GetComponent<UISprite>();
        if (medalSprite != null)
        {
            medalSprite.gameObject.SetActive(nRank < 4 && nRank > 0);
            string pic = "No00" + nRank;
            medalSprite.spriteName = pic;
        }
        UILabel LabelPlayerName = info.transform.FindChild("m_Label_PlayerName").GetComponent<UILabel>();
        if (LabelPlayerName != null)
        {
            string StrName = PlayerInfo.m_szSrcName;
			// A single-character name marks an empty slot. It is replaced by the configured
			// PVPNoPlayer text when that entry exists.
			if(StrName.Length == 1)
			{
            	CData_AttributeName_Element NameData = DataHelper.GetValue_ByIndex_AttributeName("PVPNoPlayer");
            	if (!NameData.GetError())
            	{
					StrName = NameData.m_Name;
            	}
			}
            LabelPlayerName.text = StrName;
        }
        UILabel UnionName = info.transform.FindChild("m_Label_PlayerUnionName").GetComponent<UILabel>();
        if (UnionName != null)
        {
            UnionName.gameObject.SetActive(false);
            // The union name is shown only when the raw group name has at least four characters;
            // otherwise the label stays hidden.
            string name = PlayerInfo.m_strGroupName;
            if (name != null)
            {
                CData_AttributeName_Element unionData = DataHelper.GetValue_ByIndex_AttributeName("UnionName");
                if (!unionData.GetError())
                {
                    UnionName.text = SystemTextManager.ModifyString(unionData.m_Name, "%d", CTools.Instance().GetStrTextTrim(name));
                    UnionName.gameObject.SetActive(name.Length >= 4);
                }
            }
        }
        // The button keeps its rank here so OnBtnPlayer can find the entry again.
        Transform tBtn = info.transform.FindChild("Button_Player");
        if (tBtn != null)
        {
            m_GetPlayerBtnInfos.Add(tBtn.gameObject, nRank);
            UIEventListener.Get(tBtn.gameObject).onClick = OnBtnPlayer;
        }
        Transform GameObject_PlayerPower = info.transform.FindChild("m_GameObject_PlayerPower");
        if (GameObject_PlayerPower != null)
        {
            GameObject_PlayerPower.gameObject.SetActive(CurRankList == RankType.RT_PVP);
            UILabel LabelObj = GameObject_PlayerPower.FindChild("Label_PlayerPowerBg").GetComponent<UILabel>();
            if (LabelObj != null)
            {
                LabelObj.text = PlayerInfo.m_uiPower.ToString();
            }
        }
        Transform GameObject_PlayerPoint = info.transform.FindChild("GameObject_PlayerPoint");
        if (GameObject_PlayerPoint != null)
        {
            GameObject_PlayerPoint.gameObject.SetActive(CurRankList == RankType.RT_PVPPoint);
            UILabel LabelObj = GameObject_PlayerPoint.FindChild("Label_PointNum").GetComponent<UILabel>();
            if (LabelObj != null)
            {
                string point = string.Empty;
                CData_ParameterConfig_Element PVPData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpPoints");
                if (!PVPData.GetError())
                {
                    point = PVPData.m_Value;
                }
                // For PVP points, the value stored in m_uiPower is shown, raised to the configured
                // PvpPoints value when it is lower. Example: with a setting of 1000, a value of
                // 800 shows 1000 and a value of 1500 shows 1500.
                if ((long)PlayerInfo.m_uiPower < int.Parse(point))
                {
                    LabelObj.text = point;
                }
                else
                {
                    LabelObj.text = PlayerInfo.m_uiPower.ToString();
                }
            }
        }

        Transform GameObject_PlayerStar = info.transform.FindChild("GameObject_PlayerStar");
        if (GameObject_PlayerStar != null)
        {
            GameObject_PlayerStar.gameObject.SetActive(CurRankList == RankType.RT_Star);
            UILabel LabelObj = GameObject_PlayerStar.FindChild("Label_PlayerStarNum").GetComponent<UILabel>();
            if (LabelObj != null)
            {
                LabelObj.text = PlayerInfo.m_uiVal.ToString();
            }
        }

        Transform GameObject_PlayerLord = info.transform.FindChild("GameObject_PlayerLord");
        if (GameObject_PlayerLord != null)
        {
            GameObject_PlayerLord.gameObject.SetActive(CurRankList == RankType.RT_CommandLv);
            // m_uiVal serves as the lord level. The suffix is the remainder by 6, and it is empty
            // when that is 0. Example: 14 shows +2.
            CData_Lords_Element PlayerLord = CData_Lords.GetInstance().GetValue_ByLordLv((int)PlayerInfo.m_uiVal);
            if (!PlayerLord.GetError())
            {
                UILabel LabelObj = GameObject_PlayerLord.FindChild("Label_PlayerLordName").GetComponent<UILabel>();
                if (LabelObj != null)
                {
                    LabelObj.text = PlayerLord.m_LordName;
                }

                LabelObj = GameObject_PlayerLord.FindChild("Label_PlayerLordNum").GetComponent<UILabel>();
                if (LabelObj != null)
                {
                    int nNum = (int)PlayerInfo.m_uiVal % 6;
                    string pic = "+" + nNum;
                    if (nNum == 0)
                    {
                        pic = "";
                    }
                    LabelObj.text = pic;
                }

                UISprite LordObj = GameObject_PlayerLord.FindChild("m_Sprite_PlayerLord").GetComponent<UISprite>();
                if (LordObj != null)
                {
                    LordObj.spriteName = PlayerLord.m_LordNamePic;
                }
            }
        }

        Transform GameObject_PlayerTotalPower = info.transform.FindChild("GameObject_PlayerTotalPower");
        if (GameObject_PlayerTotalPower != null)
        {
            GameObject_PlayerTotalPower.gameObject.SetActive(CurRankList == RankType.RT_TotalAbility || CurRankList == RankType.RT_AllPower);
            UILabel LabelObj = GameObject_PlayerTotalPower.FindChild("Label_PlayerTotalPowerBg").GetComponent<UILabel>();
            if (LabelObj != null)
            {
                LabelObj.text = PlayerInfo.m_uiVal.ToString();
            }
        }

        Transform GameObject_PlayerSpringHunt = info.transform.FindChild("GameObject_PlayerSpringHunt");
        if (GameObject_PlayerSpringHunt != null)
        {
            GameObject_PlayerSpringHunt.gameObject.SetActive(CurRankList == RankType.RT_SpringHunting);
            UILabel LabelObj = GameObject_PlayerSpringHunt.FindChild("Label_PlayerSpringHuntNum").GetComponent<UILabel>();
            if (LabelObj != null)
            {
                LabelObj.text = PlayerInfo.m_uiVal.ToString();
            }
        }

        Transform GameObject_PlayerMercenary = info.transform.FindChild("GameObject_PlayerMercenary");
        if (GameObject_PlayerMercenary != null)
        {
            GameObject_PlayerMercenary.gameObject.SetActive(CurRankList == RankType.RT_PVPMoreHeroWin);
            UILabel LabelObj = GameObject_PlayerMercenary.FindChild("Label_PlayerMercenaryNum").GetComponent<UILabel>();
            if (LabelObj != null)
            {
                LabelObj.text = PlayerInfo.m_uiVal.ToString();
            }
        }

        // For ranks 1 to 3 exactly one of the top-three decorations is active; for other ranks
        // none is.
        Transform GameObject_No1 = info.transform.FindChild("GameObject_No1");
        if (GameObject_No1 != null)
        {
            GameObject_No1.gameObject.SetActive(nRank == 1 ? true : false);
        }
        Transform GameObject_No2 = info.transform.FindChild("GameObject_No2");
        if (GameObject_No2 != null)
        {
            GameObject_No2.gameObject.SetActive(nRank == 2 ? true : false);
        }
        Transform GameObject_No3 = info.transform.FindChild("GameObject_No3");
        if (GameObject_No3 != null)
        {
            GameObject_No3.gameObject.SetActive(nRank == 3 ? true : false);
        }

        Transform GameObject_UnionPerson = info.transform.FindChild("m_GameObject_PlayerUnionPerson");
        if (GameObject_UnionPerson != null)
        {
            GameObject_UnionPerson.gameObject.SetActive(CurRankList == RankType.RT_UnionPlayerUnionPerson);
            UILabel LabelObj = GameObject_UnionPerson.FindChild("m_Label_PlayerUnionPerson2").GetComponent<UILabel>();
            if(LabelObj != null)
            {
                LabelObj.text = PlayerInfo.m_uiVal.ToString();
            }
        }
        Transform GameObject_Tianti = info.transform.FindChild("m_GameObject_Tianti");
        if (GameObject_Tianti != null)
        {
            GameObject_Tianti.gameObject.SetActive(CurRankList == RankType.RT_PVPLadding);
            UILabel TiantiLabel = GameObject_Tianti.FindChild("m_Label_Rank").GetComponent<UILabel>();
            UISprite TiantiSprite = GameObject_Tianti.FindChild("m_Sprite_RankIcon").GetComponent<UISprite>();
            UILabel TiantiScore = GameObject_Tianti.FindChild("m_Label_RankPoint").GetComponent<UILabel>();
            if (TiantiLabel != null && TiantiSprite != null && TiantiScore != null)
            {
                // The ladder name and icon come from the arena setting for m_ucLadderRankIndex.
                // The score is written even if that lookup fails.
                CData_PVPArenaSetting_Element PvpData = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(PlayerInfo.m_ucLadderRankIndex);
                if (!PvpData.GetError())
                {
                    TiantiLabel.text = PvpData.m_PVPRankName;
                    TiantiSprite.spriteName = PvpData.m_RankSmallPic;
                }
                TiantiScore.text = PlayerInfo.m_uiLadderScore.ToString();
            }
        }

        //icon 
        GameObject playerIconObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
        // The pooled icon is placed under m_PlayerIcon when that child exists. It is scaled and
        // positioned before the empty-slot check.
        UI_PlayerIconUI uiObj = playerIconObj.GetComponent<UI_PlayerIconUI>();
        Transform pos = info.transform.FindChild("m_PlayerIcon");
        if (pos != null)
        {
            playerIconObj.transform.parent = pos;
        }
        playerIconObj.transform.localScale = Vector3.one;
        playerIconObj.transform.localPosition = new Vector3(0, 0, 0);

        //set show
        string StrName1 = PlayerInfo.m_szSrcName;
        // Empty slots return here with the icon hidden, so nothing below runs for them.
        if (StrName1.Length == 1)
        {
            playerIconObj.SetActive(false);
            return;
        }
        playerIconObj.SetActive(true);
        int nHeadID = PlayerInfo.m_ucHeadID;
        int nFrameID = PlayerInfo.m_ucFrameID;
        int nLv = PlayerInfo.m_ucLevel;

        StaticMethod.SetPlayHeadPic(uiObj.m_Sprite_PlayerHead, nHeadID);
        // The frame sprite is looked up with head type 2 and the entry's frame ID.
        uiObj.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, nFrameID).m_HeadIcon;
        uiObj.m_Label_LvNum.text = nLv.ToString();

        // The VIP badge shows for a VIP level above 0 unless bIosReview is set. The two flash
        // effects are always hidden.
        uiObj.m_Sprite_Vip.gameObject.SetActive(PlayerInfo.m_ucVIPLv > 0 && !InitServerConfig.bIosReview);
        uiObj.m_VipFlash2.gameObject.SetActive(false);
        uiObj.m_Sprite_diamondbg2.gameObject.SetActive(false);
    }
    /// <summary>
    /// Opens the player detail view for a clicked row. For the PVP types the rank chooses the
    /// block: 11-20 reads m_Ten1Infos, 21-30 m_Ten2Infos, 31-40 m_Ten3Infos, 41-50 m_Ten4Infos, and
    /// any other rank m_Ten0Infos. Example: rank 25 reads m_Ten2Infos[25].
    /// </summary>
    public void OnBtnPlayer(GameObject go)
    {
         if(!m_GetPlayerBtnInfos.ContainsKey(go))
         {
             return;
         }
        int Rank = m_GetPlayerBtnInfos[go];
        if (CurRankList == RankType.RT_PVP ||
            CurRankList == RankType.RT_PVPPoint)
        {
            // The frame is activated before InitData fills it with the chosen entry.
            Mgr.UI.Active(FrameID.FRAME_PLAYERINFO);
            if (Rank > 10 && Rank <= 20)
            {
                if (!m_Ten1Infos.ContainsKey(Rank))
                {
                    return;
                }
                CPlayerInfo.Instance().InitData(Rank, m_Ten1Infos[Rank], true);
            }
            else if (Rank > 20 && Rank <= 30)
            {
                if (!m_Ten2Infos.ContainsKey(Rank))
                {
                    return;
                }
                CPlayerInfo.Instance().InitData(Rank, m_Ten2Infos[Rank], true);
            }
            else if (Rank > 30 && Rank <= 40)
            {
                if (!m_Ten3Infos.ContainsKey(Rank))
                {
                    return;
                }
                CPlayerInfo.Instance().InitData(Rank, m_Ten3Infos[Rank], true);
            }
            else if (Rank > 40 && Rank <= 50)
            {
                if (!m_Ten4Infos.ContainsKey(Rank))
                {
                    return;
                }
                CPlayerInfo.Instance().InitData(Rank, m_Ten4Infos[Rank], true);
            }
            else
            {
                if (!m_Ten0Infos.ContainsKey(Rank))
                {
                    return;
                }
                CPlayerInfo.Instance().InitData(Rank, m_Ten0Infos[Rank], true);
            }
        }
        else
        {
            // Other categories key m_PlayerInfos by displayed rank but pass the entry's
            // m_uiRankInPool to InitData. Here the frame opens only when the entry exists.
            if (!m_PlayerInfos.ContainsKey(Rank))
            {
                return;
            }
            Mgr.UI.Active(FrameID.FRAME_PLAYERINFO);
            CPlayerInfo.Instance().InitData((int)m_PlayerInfos[Rank].m_uiRankInPool, m_PlayerInfos[Rank], true);
        } 
    }



}
