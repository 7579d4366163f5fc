/*
 * Shows a pop-up panel with another player's profile, built from a PoolHeroDataDB_Simple record.
 * The panel is a single shared instance: construction stores it in the static field, and
 * Instance() creates one only when none exists. Activation runs Creat(), which binds the view
 * component and the button handlers. After that, InitData() stores the record and calls ShowUI(),
 * which fills the labels and rebuilds the player icon, the hero heads sorted by config order and
 * the pet slot. Deactivating the panel destroys the hero heads it spawned.
 */
using UnityEngine;
using System.Collections.Generic;
class CPlayerInfo : UIBasePanel
{
    /// <summary>
    /// 单例类实例化
    /// </summary>
    public static CPlayerInfo playerInfo = null;
    public List<GameObject> m_HeroHead = new List<GameObject>();
    private static UI_PlayerIconUI m_uiPlayerIconInfo;
    private int m_nHeroHeadNum = 0;
    public int m_nRank = 0;
    public PoolHeroDataDB m_PlayerInfo = new PoolHeroDataDB();
    public PoolHeroDataDB_Simple m_PlayerInfo_Simple = new PoolHeroDataDB_Simple();
    public bool m_bbRankList = true;
    private bool bIsPlayerInfo_Simple = true;

    private GameObject HeroHead;
    private GameObject PlayerIocnInfo;
    UI_PvPPlayerIntUI m_GetPVPPlayerInfo;
    public GameObject mUI_GetPVPPlayer;

    public CPlayerInfo(FrameID                           id, 
                       Enum_PrefabName                   resName, 
                       eUIPrioType                       impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower) 
    { 
        // Every construction overwrites the shared instance, so Instance() returns the panel built
        // most recently, whether it was built by Instance() or elsewhere.
        playerInfo = this;
    }
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Creat() must run before ShowUI(), because ShowUI() reads m_GetPVPPlayerInfo, and that
        // field is only assigned inside Creat().
        Creat();
        base.ActiveComplete();
	}
    public static CPlayerInfo Instance()
    {
        if (playerInfo == null)
        {
             
            playerInfo = new CPlayerInfo(FrameID.FRAME_PLAYERINFO, Enum_PrefabName.UI_PVPPlayerInt, eUIPrioType.Prio_Default);
        }
        return playerInfo;
    }
    /// <summary>
    /// InitData calls ShowUI() straight away, so call it only after activation has completed and
    /// Creat() has bound the view. nRank and bRankList are only stored here.
    /// </summary>
    public void InitData(int nRank, PoolHeroDataDB_Simple PlayerInfo_Simple, bool bRankList = true)
    {
        m_nRank = nRank;
        m_PlayerInfo_Simple = PlayerInfo_Simple;
        m_bbRankList = bRankList;

        ShowUI();
    }

    //创建
    public void Creat()
    {
        // The BeCreate guard runs the binding once, so the handlers are not reassigned each time
        // the panel is activated.
        if (!BeCreate)
        {
            #region Load UI
            mUI_GetPVPPlayer = FrameObj;
            #endregion


            m_GetPVPPlayerInfo = mUI_GetPVPPlayer.GetComponent<UI_PvPPlayerIntUI>();

            UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_Close).onClick = Close;
            UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_Chat).onClick = OnChatButtonClicked;
            UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_FriendAdd).onClick = OnBtnClickAddFriend;
        }
    }
    
    public override void DeActive()
    {
        base.DeActive();
        // Each head was added by AddHeroDefList_Simple. Clearing the list after the heads are
        // destroyed leaves no stale references for the next display.
        for (int i = 0; i < m_HeroHead.Count; i++)
        {
            UnityEngine.Object.Destroy(m_HeroHead[i]);
        }
        m_HeroHead.Clear();
    }

    private void OnBtnClickAddFriend(GameObject go)
    {
        // An account ID of 0 means the record has no real account, so no friend request is sent.
        if (this.m_PlayerInfo_Simple.m_uiAccountID != 0)
        {
            CFriendSystem.Instance.SendMsgAddFriend(this.m_PlayerInfo_Simple.m_uiAccountID);
        }
    }
    public void OnChatButtonClicked(GameObject go)
    {
        if (this.m_PlayerInfo_Simple.m_uiAccountID == 0)
        {
            return;
        }
        // The panel closes itself before the chat view opens, so the two views are not shown at
        // once.
        this.Close(null);
        CFriendSystem.Instance.OpenViewToTalk(m_PlayerInfo_Simple);
    }

    //更新
    public void ShowUI()
    {
        // The pet slot starts hidden on every refresh. Only AddPlayerIocnUI shows it again, and
        // only when the pet config is found.
        m_GetPVPPlayerInfo.m_TeamSummon1.SetActive(false);
        m_GetPVPPlayerInfo.m_GameObject_bg1.SetActive(true);
        m_GetPVPPlayerInfo.m_GameObject_bg2.SetActive(false);
        m_GetPVPPlayerInfo.m_GameObject_bg3.SetActive(false);
        
        AddPlayerIocnUI();

        m_GetPVPPlayerInfo.m_Label_PlayerName.text = m_PlayerInfo_Simple.m_szSrcName;
        m_GetPVPPlayerInfo.m_Label_PlayerLevel.text = m_PlayerInfo_Simple.m_ucLevel.ToString();
        m_GetPVPPlayerInfo.m_Label_PlayerDan.text = m_PlayerInfo_Simple.m_ucGrade.ToString();
        m_GetPVPPlayerInfo.m_Label_PlayerLord.text = m_PlayerInfo_Simple.m_ucCommandLv.ToString();
        m_GetPVPPlayerInfo.m_Label_PlayerNum.text = m_PlayerInfo_Simple.m_uiRankInPool.ToString();
        // A pool rank of 0 hides the number label.
        m_GetPVPPlayerInfo.m_Label_PlayerNum.gameObject.SetActive(m_PlayerInfo_Simple.m_uiRankInPool != 0);

        // The rank label moves up to y=15 when a pool rank exists, so it sits beside the number
        // label, and stays at y=0 otherwise. The x position is fixed at 221.
        m_GetPVPPlayerInfo.m_Label_PlayerRank.transform.localPosition = new Vector3(221f, m_PlayerInfo_Simple.m_uiRankInPool > 0? 15 : 0, 0);
        

        // 显示公会的名称
        m_GetPVPPlayerInfo.m_Label_Union.gameObject.SetActive(false);
        string unionName = m_PlayerInfo_Simple.m_strGroupName;
        // A null group name leaves the union label hidden. Otherwise the config text has its "%d"
        // placeholder replaced by the trimmed name, and the label shows only when the untrimmed
        // name is at least 4 characters long.
        if (unionName != null)
        {
            CData_AttributeName_Element _unionNameElem = DataHelper.GetValue_ByIndex_AttributeName("UnionName");
            if (_unionNameElem.GetError() == false)
            {
                m_GetPVPPlayerInfo.m_Label_Union.text = SystemTextManager.ModifyString(_unionNameElem.m_Name, "%d", CTools.Instance().GetStrTextTrim(unionName));

                m_GetPVPPlayerInfo.m_Label_Union.gameObject.SetActive(unionName.Length >= 4);
            }
        }


        CData_Lords_Element Lords_elem = CData_Lords.GetInstance().GetValue_ByLordLv(m_PlayerInfo_Simple.m_ucCommandLv);
        if (Lords_elem.GetError() == false)
        {
            m_GetPVPPlayerInfo.m_Sprite_PlayerLord.spriteName = Lords_elem.m_LordNamePic;
        }
        // With the flag set, the power comes straight from the simple record. In the other branch
        // it is computed from the full m_PlayerInfo record. If the total is 0, the label is
        // hidden.
        int nTotaPower = 0; 
        if(bIsPlayerInfo_Simple)
        {
            nTotaPower = (int)m_PlayerInfo_Simple.m_uiPower;
        }
        else
        {
            OtherHeroProperty otherHeroProperty = new OtherHeroProperty();
            otherHeroProperty.Init(this.m_PlayerInfo);
            nTotaPower = otherHeroProperty.TotalAbility();
        }
        m_GetPVPPlayerInfo.m_Label_PlayerFight1.text = nTotaPower.ToString();
        m_GetPVPPlayerInfo.m_Label_PlayerFight1.gameObject.SetActive(nTotaPower > 0);

        this.RefreshFriendBtn(m_PlayerInfo_Simple.m_uiAccountID);

        CData_PVPArenaSetting_Element PVPArenaSetting_Elem = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(m_PlayerInfo_Simple.m_ucLadderRankIndex);
        if (PVPArenaSetting_Elem.GetError() == false)
        {
            m_GetPVPPlayerInfo.m_Sprite_RankPic.spriteName = PVPArenaSetting_Elem.m_RankPicture;
            m_GetPVPPlayerInfo.m_Label_PlayerRank.text = PVPArenaSetting_Elem.m_PVPRankName;
        }
    }

    /////////////auto refresh friend button
    private void RefreshFriendBtn(uint accId)
    {
        // True only when the ID is nonzero and differs from the local player's uID. The chat
        // button is shown under exactly that condition.
        bool beSelf = accId != 0 && accId != UnitySystemConf.SystemData.uID;
        if (this.m_GetPVPPlayerInfo.m_Button_Chat.activeSelf != beSelf)
        {
            this.m_GetPVPPlayerInfo.m_Button_Chat.SetActive(beSelf);
        }
        bool beFriend = false;
        if (beSelf == true)
        {
            // The add-friend button appears only for such another player who is not yet a friend.
            // Each button's active state is set only when it actually changes.
            beFriend = !CFriendSystem.Instance.BeFriend(accId);
        }
        if (this.m_GetPVPPlayerInfo.m_Button_FriendAdd.activeSelf != beFriend)
        {
            this.m_GetPVPPlayerInfo.m_Button_FriendAdd.SetActive(beFriend);
        }
    }

    //创建显示玩家信息icon
    public void AddPlayerIocnUI()
    {
        // The previous icon is destroyed first, so repeated ShowUI calls do not stack icons under
        // m_PlayerIcon.
        UnityEngine.Object.Destroy(PlayerIocnInfo);
        PlayerIocnInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
        m_uiPlayerIconInfo = PlayerIocnInfo.GetComponent<UI_PlayerIconUI>();
        PlayerIocnInfo.transform.parent = m_GetPVPPlayerInfo.m_PlayerIcon.transform;
        PlayerIocnInfo.transform.localScale = Vector3.one;
        PlayerIocnInfo.transform.localPosition = new Vector3(0, 0, 0);
        PlayerIocnInfo.SetActive(true);

        int nHeadId = m_PlayerInfo_Simple.m_ucHeadID;
        int nFrameId = m_PlayerInfo_Simple.m_ucFrameID;
        int nLev = m_PlayerInfo_Simple.m_ucLevel;

        StaticMethod.SetPlayHeadPic(m_uiPlayerIconInfo.m_Sprite_PlayerHead, nHeadId);
        // Head type 2 selects the frame icons table, keyed by the record's frame ID.
        m_uiPlayerIconInfo.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, nFrameId).m_HeadIcon;
        m_uiPlayerIconInfo.m_Label_LvNum.text = nLev.ToString();

        // The VIP badge needs a VIP level above 0, and it also stays hidden while the iOS review
        // flag is set.
        m_uiPlayerIconInfo.m_Sprite_Vip.gameObject.SetActive(m_PlayerInfo_Simple.m_ucVIPLv > 0 && !InitServerConfig.bIosReview);

        // The counter is reset here, so AddHeroDefList_Simple lays the heads out from x=0 again.
        m_nHeroHeadNum = 0;
        Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple> heroDic = new Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple>();
        foreach (var item in m_PlayerInfo_Simple.m_heroInfos)
        {
            CData_Hero_Element Hero_Elemt = CData_Hero.GetInstance().GetValue_ByID(item.Key);
            if(Hero_Elemt.GetError() == false)
            {
                // Heroes are keyed by their config sort value, and heroes whose config lookup
                // fails are skipped. Dictionary.Add throws if two heroes have the same sort value.
                heroDic.Add(Hero_Elemt.m_Sort, item.Value);
            }
            
        }
        List<KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple>> lst = new List<KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple>>(heroDic);

        // Descending by sort value: sort values 3, 7 and 5 are shown in the order 7, 5, 3.
        lst.Sort((s1, s2) =>
        {
            return s2.Key.CompareTo(s1.Key);
        });

        for (int i = 0; i < lst.Count; i++)
        {
            KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple> heroInfo = lst[i];
            AddHeroDefList_Simple(heroInfo.Value);
        }

        {
            //英雄主神宠物光环
            if (m_PlayerInfo_Simple.m_ucPetID != 0)
            {
                CData_Pet_Element petCfg = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(m_PlayerInfo_Simple.m_ucPetID, m_PlayerInfo_Simple.m_ucPetLv);
                if (petCfg.GetError() == false)
                {
                    m_GetPVPPlayerInfo.m_TeamSummon1.SetActive(true);
                    m_GetPVPPlayerInfo.m_Sprite_SummonIcon1.spriteName = petCfg.m_PetHeadPic;
                    m_GetPVPPlayerInfo.m_Label_SummonLvNum1.text = m_PlayerInfo_Simple.m_ucPetLv.ToString();
                }
            }
        }
    }
    //创建英雄头像
    public void AddHeroDefList_Simple(UnitySystemConf.SystemData.HeroInfo_Simple HeroInfo)
    {
        float fScale = 0.8f;
        // The spacing is 110 scaled by 0.8, so 88 units. The head with index 2 is placed at x=176.
        float fPosX = 110 * fScale;
        HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
        HeroHead.transform.parent = m_GetPVPPlayerInfo.m_TeamGroup1.transform;
        HeroHead.transform.localPosition = new Vector3(fPosX * m_nHeroHeadNum, 0, 0);
        HeroHead.transform.localScale = new Vector3(fScale, fScale, fScale);
        HeroHead.SetActive(true);
        // Adding the head to the list lets DeActive destroy it later. The counter increment sets
        // the slot for the next head.
        m_HeroHead.Add(HeroHead);
        m_nHeroHeadNum++;
        
        //头像赋值
        UIherohead UIHeroInfo = HeroHead.AddComponent<UIherohead>();
        UIHeroInfo.SetHeroHeadEx_Simple(HeroInfo);
        //头像点击
        StaticMethod.PressHeroIcon(HeroHead, HeroInfo.m_heroID);
    }
    public void Close(GameObject go)
    {
        DeActive();
    }
}
