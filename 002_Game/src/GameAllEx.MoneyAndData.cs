/*
 * Handles server packets that change the player's currencies and progress data. Each handler
 * unpacks the Packet into a typed message with PackUtil.Unpack, then updates SystemData or
 * forwards the message to a UI panel. Money and data handlers overwrite local totals with the
 * server's base plus signed change, refresh the matching panels, and recompute levels by walking
 * experience tables. Positive money gains are collected per ID in m_ItemIDAndItemNumInfos, and in
 * m_ItemIDAndItemNumInfos_New while bGetItemStart_New is set. playItemNumEffect turns such a
 * dictionary into floating text lines shown by the NumberEffect coroutine, which destroys its own
 * panel when done.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnitySystemConf;
using LitJson;

public partial class GameAllEx : GameBaseAll
{
    #region ChangeMoney_ReceiveEvent
    /// <summary>
    /// The new total is always the server's base plus the signed change, not the local value plus
    /// the change, so a stale local value is simply replaced. Example: base 1000 and change -200
    /// give 800.
    /// </summary>
    public void ChangeMoney_ReceiveEvent(Packet stPacket)
    {
        Receive_ChangeMoney ChangeMoney = (Receive_ChangeMoney)PackUtil.Unpack(typeof(Receive_ChangeMoney), stPacket);
        // Set only in the diamond branch and passed to StaticMethod.IsPlayPopNum below, so
        // diamonds can be judged differently from other currencies for the popup.
        bool isDiamondSpecial = false;

        // The flag is set before the coroutine starts, so further packets do not start a second
        // GetItemTime while the flag stays true.
        if (!bGetItemStart)
        {
            bGetItemStart = true;
            StartCoroutine(GetItemTime());
        }

        // An ID without a matching case, and Money_ID_MAX, leaves SystemData unchanged but still
        // reaches the popup accumulation after the switch.
        switch ((MoneyID)ChangeMoney.m_ucMoneyID)
        {
            #region 钻石
            // While the shot turntable reports bIsInShoot, the new diamond total is parked in its
            // nTempDamond. SystemData, the resource bar and the follow-ups in the first branch are
            // then left untouched.
            case MoneyID.Money_ID_Diamond:
                isDiamondSpecial = true;
                // 添加了一个标记isDiamondSpecial = true，仅做此用;

                if (!(Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE) as CBusShotTurntable).bIsInShoot)
                {
                    // Both fields are cast to int before the addition, so the sum is computed and
                    // stored as int.
                    SystemData.m_uiDamond = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                    (Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR) as CResourceBar).SetDiamond();
                    // The change is negative here, so subtracting it adds its size. Example:
                    // change -50 raises m_iMinusGold by 50.
                    if (ChangeMoney.m_iChangeNum < 0)
                    {
                        SystemGlobal.m_activity.m_iMinusGold -= ChangeMoney.m_iChangeNum;
                    }

                    // The reward check runs only while the business activity panel is active.
                    if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).actived)
                    {
                        CBusAct.Instance().CheckGanGetReward();
                    }

                    // Diamond gains outside a battle scene call PopShootPush on the city main
                    // panel. Spends and gains during battle skip it.
                    if (ChangeMoney.m_iChangeNum > 0)
                    {
                        if (UISceneLoading.Instance.m_SceneType != SceneType.battle)
                        {
                            UI_CityMainLogic m_uiCityMain = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
                            m_uiCityMain.PopShootPush();
                        }
                    }

                    // Only the cash reason has follow-up work: the recharge gift panel marks the
                    // current recharge ID as bought.
                    switch ((MoneyFromType)ChangeMoney.m_ucReason)
                    {
                        case MoneyFromType.eGCR_Cash:
                            Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).SetRechargeLvGiftBuyFlag(SystemData.m_nCurRechargeID);
                            break;
                    }
                    // Each inner branch ends with its own break, which leaves the switch.
                    break;
                }
                else
                {
                    (Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE) as CBusShotTurntable).nTempDamond = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                    break;
                }
            #endregion
            #region 金币
            // Gold changes close the shop-sell and item-sell views if they are open, then refresh
            // the resource bar and the gun red point.
            case MoneyID.Money_ID_Gold:
                SystemData.m_uiGold = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                if (ShopSell.Instance().m_ShopSells)
                {
                    ShopSell.Instance().Close();
                }
                if ((ShowSell.Instance().UI_ItemSellInfo))
                {
                    ShowSell.Instance().Close();
                }
                (Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR) as CResourceBar).SetMoney();
                Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();
                break;
            #endregion
            #region 竞技场货币
            // The shop frame comes from GetFrame with an as-cast. The shop refresh runs only while
            // it is active, but the resource bar is refreshed every time.
            case MoneyID.Money_ID_ArenaGold:
                SystemData.m_uiArenaGold = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                UIShop shopdlg = Mgr.UI.GetFrame(FrameID.FRAME_SHOP) as UIShop;
                if (shopdlg.Actived)
                {
                    shopdlg.SetArenaGold();
                }
                (Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR) as CResourceBar).SetPvPcurrency();
                break;
            #endregion
            #region 魔窟货币
            // Follows the arena currency branch, with the shop's SetSadeGold and the bar's
            // SetSpringHuntCoin.
            case MoneyID.Money_ID_BossGold:
                SystemData.m_uiCursadeGold = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                UIShop shopdlg1 = Mgr.UI.GetFrame(FrameID.FRAME_SHOP) as UIShop;
                if (shopdlg1.Actived)
                {
                    shopdlg1.SetSadeGold();
                }
                (Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR) as CResourceBar).SetSpringHuntCoin();
                break;
            #endregion
            #region 勋章货币
            // Follows the same shop-then-bar pattern, with SetBadgeGold and SetBadgeCoin.
            case MoneyID.Money_ID_MedalGold:
                SystemData.m_uiMedalGold = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                UIShop shopdlg2 = Mgr.UI.GetFrame(FrameID.FRAME_SHOP) as UIShop;
                if (shopdlg2.Actived)
                {
                    shopdlg2.SetBadgeGold();
                }
                (Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR) as CResourceBar).SetBadgeCoin();
                break;
            #endregion
            // Only the resource bar is refreshed for this currency.
            case MoneyID.Money_ID_HunterMoney:
                SystemData.m_HunterMoney = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                (Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR) as CResourceBar).SetHunterHome();
                break;
            // Only the resource bar is refreshed for this currency.
            case MoneyID.Money_ID_KingMedal:
                SystemData.m_iKingMedal = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                (Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR) as CResourceBar).SetKingMedal();
                break;
            // The festival panel refreshes its money display only while it is active. The second
            // holiday currency below works the same way.
            case MoneyID.Money_ID_HolidayMoney1:
                SystemData.m_iHolidayMoney1 = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                CFestivalActivity festivalMoney1 = Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY);
                if (festivalMoney1.actived)
                {
                    festivalMoney1.RefMoney();
                }
                break;
            case MoneyID.Money_ID_HolidayMoney2:
                SystemData.m_iHolidayMoney2 = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                CFestivalActivity festivalMoney2 = Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY);
                if (festivalMoney2.actived)
                {
                    festivalMoney2.RefMoney();
                }
                break;
            // CUnionBuild is updated on every union money change. The union shop refreshes only
            // while it is active.
            case MoneyID.Money_ID_Union:
                SystemData.m_iUnionMoney = (int)ChangeMoney.m_uiBaseMoneyNum + (int)ChangeMoney.m_iChangeNum;
                (Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR) as CResourceBar).SetUnion();
                Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).UpdateUnionMoney();
                if (Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).actived)
                {
                    Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).RefMoney();
                }
                break;
            // Unlike the int branches above, both equipment currencies store the sum cast to uint.
            case MoneyID.Money_ID_EquipMoney1:
                SystemData.m_uiEquipMoney1 = (uint) (ChangeMoney.m_uiBaseMoneyNum + ChangeMoney.m_iChangeNum);
                (Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR) as CResourceBar).SetEquipShop();
               
                break;
            // The equipment chest view is redrawn only while it is active.
            case MoneyID.Money_ID_EquipMoney2:
                SystemData.m_uiEquipMoney2 = (uint)(ChangeMoney.m_uiBaseMoneyNum + ChangeMoney.m_iChangeNum);
                (Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR) as CResourceBar).SetNoManLand();
                CHeroCheats Equipchest = Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS);
                if (Equipchest.actived)
                {
                    Equipchest.RefreshView();
                }
                break;
            // Listed so this ID explicitly does nothing in the switch.
            case MoneyID.Money_ID_MAX:
                break;
                
        }

        // IsPlayPopNum decides from the reason byte and the diamond flag whether this change may
        // show a floating number.
        bool isSpecial = StaticMethod.IsPlayPopNum(ChangeMoney.m_ucReason, isDiamondSpecial);
        //飘钱效果
        //除去一些来源
        if (ChangeMoney.m_iChangeNum > 0 && !IsSpecialUI(ChangeMoney.m_ucMoneyID) && !SpringHunting.GetInstance().GetChestFlag && isSpecial)
        {
            // A gain is collected only when it is positive, not a special-UI currency, no
            // spring-hunting chest flag is set, and IsPlayPopNum allowed it. Repeated gains of one
            // ID add up before the popup. Example: +100 then +50 for the same ID leave one entry
            // of 150.
            if (m_ItemIDAndItemNumInfos.ContainsKey(ChangeMoney.m_ucMoneyID))
            {
                m_ItemIDAndItemNumInfos[ChangeMoney.m_ucMoneyID] += ChangeMoney.m_iChangeNum;
            }
            else
            {
                m_ItemIDAndItemNumInfos.Add(ChangeMoney.m_ucMoneyID, ChangeMoney.m_iChangeNum);
            }
        }

        // This second collection takes every positive gain while bGetItemStart_New is true,
        // ignoring the popup filters above.
        if (ChangeMoney.m_iChangeNum > 0 && bGetItemStart_New)
        {
            if (m_ItemIDAndItemNumInfos_New.ContainsKey(ChangeMoney.m_ucMoneyID))
            {
                m_ItemIDAndItemNumInfos_New[ChangeMoney.m_ucMoneyID] += ChangeMoney.m_iChangeNum;
            }
            else
            {
                m_ItemIDAndItemNumInfos_New.Add(ChangeMoney.m_ucMoneyID, ChangeMoney.m_iChangeNum);
            }
        }
    }

    //飘钱效果
    public void playItemNumEffect(Dictionary<int, int> ItemIDAndItemNumInfos, bool bSpecialUI = false)
    {
        // Builds one text line per item ID, joined by "\n", each in the form "name link
        // amount;id;amount". Example: key 52 with value 5 and name N gives "N + 5;52;5".
        string m_PopNumberString = string.Empty;

        // Entries are first merged into a new dictionary, with key 910 folded into key 909.
        // Example: {909:3, 910:2} becomes {909:5}.
        Dictionary<int, int> tRewardList = new Dictionary<int, int>();
        foreach (KeyValuePair<int, int> pair in ItemIDAndItemNumInfos)
        {
            int key = pair.Key;
            if (key == 910)
            {
                key = 909;
            }
            if (tRewardList.ContainsKey(key))
            {
                tRewardList[key] += pair.Value;
            }
            else
            {
                tRewardList.Add(key, pair.Value);
            }
        }

        foreach (KeyValuePair<int, int> pair in tRewardList)
        {
            // Key 0 and special-UI IDs get neither a line nor a sound.
            if (pair.Key == 0 || IsSpecialUI(pair.Key))
            {
                continue;
            }
            if (m_PopNumberString != string.Empty)
            {
                m_PopNumberString += "\n";
            }

            // Stays "????" when the item table lookup reports an error.
            string itemName = "????";
            CData_Item_Element tItem = CData_Item.GetInstance().GetValue_ByItemID(pair.Key);
            if (!tItem.GetError())
            {
                itemName = tItem.m_ItemName;
            }

            // Keys 52 and 62 use " + " between name and amount; all others use " × ".
            string tLink = " × ";
            if (pair.Key == 52 || pair.Key == 62)
            {
                tLink = " + ";
            }

            m_PopNumberString += itemName + tLink + pair.Value + ";" + pair.Key + ";" + pair.Value;

            // Plays the gain sound for each listed item. PlayGetMoneyMusic decides whether a sound
            // actually starts.
            PlayGetMoneyMusic(CTools.Instance().GetGetMoney(pair.Key));
        }

        // Text is shown only in main city, map and shop scenes, or when bSpecialUI is passed.
        // Elsewhere the lines are built and sounds attempted, but nothing is displayed.
        if (m_PopNumberString != string.Empty && (UISceneLoading.Instance.m_SceneType == SceneType.mainCity || UISceneLoading.Instance.m_SceneType == SceneType.map || UISceneLoading.Instance.m_SceneType == SceneType.ShopScene || bSpecialUI))
        {
            // A fresh panel is added under the UI root for this popup and given a high depth, so
            // NGUI draws it above panels with a lower depth. NumberEffect destroys it afterwards.
            UIPanel clickUIPanel = NGUITools.AddChild<UIPanel>(Mgr.UI.Root.gameObject);

            clickUIPanel.depth = 100000;

            PlayNumberEffect(clickUIPanel.transform, m_PopNumberString);
        }
        // Always clears m_ItemIDAndItemNumInfos, whichever dictionary was passed in and whether or
        // not anything was shown.
        m_ItemIDAndItemNumInfos.Clear();
    }

    //飘UI数字
    public void PlayNumberEffect(Transform pos, string showString)
    {
        // Plays the get-item sound, then hands the transform to the coroutine. That coroutine
        // destroys the transform's GameObject, so callers must not reuse it.
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.Music_GetItem), false);
        StartCoroutine(NumberEffect(pos, showString));
    }

    //飘UI数字
    IEnumerator NumberEffect(Transform pos, string showString)
    {
        // One UINumber is created per line, 0.5 s apart, followed by a 2.5 s wait. Example: three
        // lines take about 1.5 + 2.5 = 4 s before the holder is destroyed.
        string[] showNum = showString.Split('\n');

        for (int i = 0; i < showNum.Length; i++)
        {
            if (showNum[i] != null)
            {
                UINumber.CreatUINumberEx(pos, showNum[i]);
                yield return new WaitForSeconds(0.5f);
            }
        }

        yield return new WaitForSeconds(2.5f);
        // Destroys the GameObject passed as pos, which in playItemNumEffect is the panel created
        // for this popup.
        UnityEngine.Object.Destroy(pos.gameObject);
    }

    public void PlayGetMoneyMusic(MoneyID enMoneyID)
    {
        // No sound plays in battle, battle init, player creation or login scenes, or for
        // Money_ID_None.
        bool tIsInBattle = (UISceneLoading.Instance.m_SceneType == SceneType.battle || UISceneLoading.Instance.m_SceneType == SceneType.initBattle || UISceneLoading.Instance.m_SceneType == SceneType.CreatPlayer || UISceneLoading.Instance.m_SceneType == SceneType.login);
        if (enMoneyID == MoneyID.Money_ID_None || tIsInBattle)
        {
            return;
        }

        switch (enMoneyID)
        {
            case MoneyID.Money_ID_Gold:
                {
                    // Each sound field holds the handle from StartPlayMusic. A new sound starts
                    // only while that field is null, so overlapping gains do not stack the same
                    // sound.
                    if (AddGoldMusic == null)
                    {
                        AddGoldMusic = MusicPlayer.StartPlayMusic("addgold", false);
                    }
                    break;
                }
            case MoneyID.Money_ID_Diamond:
                {
                    if (AdddiamondMusic == null)
                    {
                        AdddiamondMusic = MusicPlayer.StartPlayMusic("adddiamond", false);
                    }
                    break;
                }
            case MoneyID.Money_ID_Fatigue:
                {
                    if (AdddpowerMusic == null)
                    {
                        AdddpowerMusic = MusicPlayer.StartPlayMusic("adddpower", false);
                    }
                    break;
                }
        }
    }

    #endregion

    #region ChangeData_ReceiveEvent
    /// <summary>
    /// Applies one server data change, chosen by m_ucChangeType, to SystemData and refreshes the
    /// panels that depend on it.
    /// </summary>
    public void ChangeData_ReceiveEvent(Packet stPacket)
    {
        Receive_ChangeData ChangeData = (Receive_ChangeData)PackUtil.Unpack(typeof(Receive_ChangeData), stPacket);

        // Computed in uint. In C#'s default unchecked context, a negative change wraps and acts as
        // a subtraction. Example: base 100 and change -30 give 70.
        uint newdata = ChangeData.m_uiBaseNum + (uint)ChangeData.m_iChangeNum;

        switch ((ChangeType)ChangeData.m_ucChangeType)
        {
            #region 英雄经验
            // Hero experience updates the change-data record and the hero's exp, then recomputes
            // the level from the exp table selected by type 2.
            case ChangeType.ChangeType_HeroExp:
                //changeData表
                global::ChangeData.setHeroData(ChangeData);
                SystemData.m_heroInfos[ChangeData.m_ucHeroID].m_heroExp = (int)newdata;
                int levelHero = SystemData.m_heroInfos[ChangeData.m_ucHeroID].m_heroLevel;
                CData_Exp_Element expElementHero = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, levelHero);
                // Walks up from the current level while the new exp reaches that level's NeedExp,
                // stopping at the first level it does not reach or the first missing table row.
                // The stored level is the last level reached minus one. Example: level 3,
                // thresholds 100/250/400 for levels 3/4/5 and exp 260 end the walk at 5 and store
                // 4.
                while (newdata >= expElementHero.m_NeedExp)
                {
                    levelHero++;
                    expElementHero = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, levelHero);
                    if (expElementHero.GetError() == true)
                    {
                        break;
                    }
                }

                SystemData.m_heroInfos[ChangeData.m_ucHeroID].m_heroLevel = levelHero - 1;
                // The hero's properties are recalculated as a level-up even when the level did not
                // change.
                Class_HeroProperty hero_propNew = Data_HeroProperty.GetData().m_Data[(int)ChangeData.m_ucHeroID];
                hero_propNew.RefreshData(Class_HeroProperty.Enum_RefreshType.LevelUp, 0);
                // The hero exp list panel is refreshed only while it is active.
                ShowHeroExpList ShowHeroExpListDlg = Mgr.UI.GetPanel<ShowHeroExpList>(FrameID.FRFRAME_HEROEATEXP);
                if (ShowHeroExpListDlg.Actived)
                {
                    ShowHeroExpListDlg.RefreshHeroInfo(ChangeData.m_ucHeroID);
                }

                break;
            #endregion
            #region 主角经验
            // Player experience is mirrored into the main hero's entry, then the level is walked
            // up through the type-1 exp table in the same way as hero exp.
            case ChangeType.ChangeType_LoardExp:
                global::ChangeData.setPlayerData(ChangeData);
                //判断玩家升级
                SystemData.m_uiExp = (int)newdata;
                //Data_Hero玩家英雄等级与经验值也要一并修改
                SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroExp = SystemData.m_uiExp;
                int level = SystemData.m_ucLevel;
                bool levelUpFlag = false;
                CData_Exp_Element expElement = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, level);
                while (newdata >= expElement.m_NeedExp)
                {
                    level++;
                    expElement = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, level);
                    if (expElement.GetError() == true)
                    {
                        break;
                    
                    }
                }
                // A level-up is applied only when the walk ended at least one level above the
                // stored level. Example: stored 10 and the walk ending at 12 give lv_end 11, and
                // 10 <= 10 applies level 11. A walk ending at 11 gives lv_end 10 and changes
                // nothing.
                int lv_end = level - 1;
                int lvBefore = SystemData.m_ucLevel;
                if (SystemData.m_ucLevel <= lv_end - 1)
                {
                    SystemData.m_ucLevel = level -1;
                    LanraTra.SAY("New_AccountLevel#" + lv_end);
                    // In battle, only OpenLevelup's flag is set. Elsewhere the level-up frame
                    // opens at once, the flag is cleared, music plays, and a level-up tutorial
                    // starts when its id is positive and not below the current guide id.
                    if (UISceneLoading.Instance.m_SceneType == SceneType.battle)
                    {
                        (OpenLevelup.Instance()).m_IsLeveUp = true;
                    }
                    else
                    {
                        LevelupData data = new LevelupData();
                        data.m_Vc3 = Vector3.zero;
                        Mgr.UI.Active(FrameID.FRFRAME_LEVEUP, data, true, eUIPrioType.Prio_Default);
                        (OpenLevelup.Instance()).m_IsLeveUp = false;

                        MusicPlayer.StartPlayMusic("playerlevelup");
                        MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_MAINROLE_LEVELUP);
                        int id = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_LevelUP, SystemData.m_ucLevel);
                        if (id > 0 && id >= CTutorial.GetGuideId())
                        {
                            CTutorial.Begin(id);
                        }
                    }
                    // Marks the level-up so the follow-up refreshes below run.
                    levelUpFlag = true;

                    // Keeps the main hero's level equal to the player level, then recalculates its
                    // properties.
                    SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroLevel = SystemData.m_ucLevel;
                    Class_HeroProperty hero_prop = Data_HeroProperty.GetData().m_Data[Data_HeroProperty.MainHeroID];
                    hero_prop.RefreshData(Class_HeroProperty.Enum_RefreshType.LevelUp, 0);
                }

                // After a level-up, the achievement, recharge, city main and task views are
                // refreshed, and active data is requested from the server.
                if (levelUpFlag)
                {
                    var sub2 = Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP);
                    if (sub2.actived)
                    {
                        //刷新成就界面
                        Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTLVUP, null, true);
                    }
                    Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).SetAllRechargeTimes();
                    Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).InitRechargeTimes();
                    UI_CityMainLogic mUi_CityMainLogic = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
                    if (mUi_CityMainLogic.Actived)
                    {
                        // 刷新成长点显示
                        mUi_CityMainLogic.ShowGrowPoint();
                        mUi_CityMainLogic.RefreshRedSummon();
                        mUi_CityMainLogic.ShowFestivalActivity();
                    }
                    // Type 1 is reported with the levels before and after, so achievement tips can
                    // react to the crossed range.
                    CAchievementCompleteTipMgr.onAchievementValueChanged(1, lvBefore, SystemData.m_ucLevel);
                    var TaskFrameSub = Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME);
                    if (TaskFrameSub.actived)
                    {
                        TaskFrameSub.RefreshShow();
                    }
                    Instance.SendGetActiveDataMsg();
                }
                

                // The avatar level label and war point state are refreshed on every player-exp
                // packet, with or without a level-up.
                if ((UI_CityMainLogic.Instance().m_UIinfo) != null)
                {
                    UI_CityMainLogic.Instance().m_UIinfo.m_Label_AvatarLevel.text = SystemData.m_ucLevel + "";
                    UI_CityMainLogic.Instance().SetWarPointState();
                }


                break;
            #endregion
            #region 官衔经验改变
            // Only the stored command exp and the gun red point are updated.
            case ChangeType.ChangeType_CommandExp:
                SystemData.m_uiCommandExp = (int)newdata;
                Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();
                break;
            #endregion
            #region 体力
            // Fatigue keeps the old value so the signed difference can be shown or counted.
            case ChangeType.ChangeType_Fatigue:
                int fatigueOld = SystemData.m_ucFatigue;
                SystemData.m_ucFatigue = (int)newdata;
                CResourceBar mRdBarScript = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
                if (mRdBarScript.Actived)
                {
                    mRdBarScript.SetFatigue();
                }

                // Uses the same single-start guard as ChangeMoney_ReceiveEvent.
                if (!bGetItemStart)
                {
                    bGetItemStart = true;
                    StartCoroutine(GetItemTime());
                }

                // Gains above 1 are recorded under key 52 and shown at once. playItemNumEffect
                // then clears the shared dictionary, including money gains still waiting. A gain
                // of exactly 1 is not shown. Example: 20 to 26 shows 6.
                int num = SystemData.m_ucFatigue - fatigueOld;
                if (num > 1)
                {
                    if (m_ItemIDAndItemNumInfos.ContainsKey(52))
                    {
                        m_ItemIDAndItemNumInfos[52] += num;
                    }
                    else
                    {
                        m_ItemIDAndItemNumInfos.Add(52, num);
                    }

                    if (m_ItemIDAndItemNumInfos.Count != 0)
                    {
                        //飘数字
                        playItemNumEffect(m_ItemIDAndItemNumInfos);
                    }
                }
                // Losses add their size to m_iMinusFatigue. Example: 26 to 20 adds 6.
                if (num < 0)
                {
                    SystemGlobal.m_activity.m_iMinusFatigue += -num;
                }

                //副本里体力有变化
                EctypePassFrame ectyFrame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
                // The stage pass frame is refreshed, only while active, for the current world map
                // PassID.
                if (ectyFrame.Actived)
                {
                    ectyFrame.AddOrUpdateInfo(Mgr.Prop.WorldMap.PassID);
                }

                break;
            #endregion
            #region 普通关卡星星数改变
            // Passes the signed change rather than a total.
            case ChangeType.ChangeType_PassStar:
                Mgr.Prop.WorldMap.AddOrUpdatePassSchedule(ChangeData.m_iChangeNum);
                break;
            #endregion
            #region 技能点数改变
            // Skill point changes are accepted and ignored here.
            case ChangeType.ChangeType_SkillPoints:
                break;
            #endregion
            #region VIP经验改变
            // VIP exp uses the same walk, comparing exp with each level's m_RechargeValue in the
            // VIP table. The stored VIP level is the last level reached minus one, and the "vipup"
            // sound plays only when that level rose.
            case ChangeType.ChangeType_VipExp:
                int nOldVipExp = SystemData.m_ucVipExp;
                SystemData.m_ucVipExp = (int)newdata;
                LanraTra.SAY("VIPEXP_Changed#" + SystemData.m_ucVipExp);
                CData_Vip_Element expElement1 = CData_Vip.GetInstance().GetValue_ByVipLv(SystemData.m_ucVipLv);
                int level1 = SystemData.m_ucVipLv;
                int nBeforeVipLvel = level1;
                while (SystemData.m_ucVipExp >= expElement1.m_RechargeValue)
                {
                    level1++;
                    expElement1 = CData_Vip.GetInstance().GetValue_ByVipLv(level1);
                    if (expElement1.GetError() == true)
                    {
                        break;
                    }
                }
                SystemData.m_ucVipLv = level1 - 1;
                int nAfterVipLevel = SystemData.m_ucVipLv;
                if (nBeforeVipLvel < nAfterVipLevel)
                {
                    MusicPlayer.StartPlayMusic("vipup");
                }

                UI_CityMainLogic mUi_CityMainLogic1 = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
                // PopShootPush is called on every VIP exp packet, before the active check that
                // guards the label and button refreshes.
                mUi_CityMainLogic1.PopShootPush();
                if (mUi_CityMainLogic1.Actived)
                {
                    mUi_CityMainLogic1.m_UIinfo.m_Label_VipLevel.text = SystemData.m_ucVipLv + "";
                    mUi_CityMainLogic1.ShowRecharpeBtn();
                    mUi_CityMainLogic1.ShowCanGetReward();
                }

                // The VIP recharge view is refreshed only when its UI object exists.
                if (CRechargeVip.Instance().mUI_GetRechargeVip != null)
                {
                    CRechargeVip.Instance().ShowVIPExpUI();
                    CRechargeVip.Instance().ShowRechargeInfos(false);
                }

                //充值和vip都会使vipexp改变，所以改为以vipexp是否改变为标识
                int nAddVipExp = SystemData.m_ucVipExp - nOldVipExp;
                //弹窗提示VIP经验增加
                Mgr.UI.Active(FrameID.UI_RechargeVIPExpAddShow, nAddVipExp, true);

                //充值增加的奖励
                UI_RechargeAddReward_Dlg mUI_RechargeReward_Dlg = Mgr.UI.GetFrame(FrameID.UI_RechargeAddReward) as UI_RechargeAddReward_Dlg;
                // The recharge reward dialog is refreshed only when it exists and is active.
                if (mUI_RechargeReward_Dlg != null && mUI_RechargeReward_Dlg.actived)
                {
                    mUI_RechargeReward_Dlg.RefreshVipExp();
                }

                //VIP增加的武将扩充
                foreach (KeyValuePair<int, Class_HeroProperty> Iter in Data_HeroProperty.GetData().m_Data)
                {
                    Iter.Value.RefreshData(Class_HeroProperty.Enum_RefreshType.NULL, 0);
                }
                UIHeroAttribute mHeroAttribute = Mgr.UI.GetFrame(FrameID.FRAME_HEROATTRIBUTE) as UIHeroAttribute;
                // The hero attribute frame is redrawn only when it exists and is active.
                if (mHeroAttribute != null && mHeroAttribute.actived)
                {
                    mHeroAttribute.RefreshShow();
                }

                break;
            #endregion
            #region 神话副本开关
            // The map ID is stored as base + 1 and the index comes from the change field, both
            // cast to byte. Example: base 4 and change 2 give map 5 and index 2.
            case ChangeType.ChangeType_GM_PassIndex:
                SystemData.m_ucNowOrdinaryMapID = (byte)(ChangeData.m_uiBaseNum + 1);
                SystemData.m_ucNowOrdinaryEctypeIndex = (byte)ChangeData.m_iChangeNum;
                break;
            #endregion
            #region 精英副本开关
            // Same layout as the ordinary case, for the elite map ID and index.
            case ChangeType.ChangeType_GM_EliteIndex:
                SystemData.m_ucNowEliteMapID = (byte)(ChangeData.m_uiBaseNum + 1);
                SystemData.m_ucNowEliteEctypeIndex = (byte)ChangeData.m_iChangeNum;
                break;
            #endregion
            #region 宠物经验
            case ChangeType.ChangeType_PetExp:
                // Packets for a pet ID missing from m_SummonInfo are ignored.
                if (LeadSummon.Instance().m_SummonInfo.ContainsKey(ChangeData.m_ucHeroID))
                {
                    CCSMsgResponsePetInfo.PetInfo petinfo = LeadSummon.Instance().m_SummonInfo[ChangeData.m_ucHeroID];
                    petinfo.m_uiPetExp = newdata;
                    int lvlPet = petinfo.m_ucPetLevel;

                    CData_PetExp_Element expEstate = CData_PetExp.GetInstance().GetValue_ByPetLv(lvlPet);
                    // Same level walk as hero exp, using each level's m_PetExp.
                    while (newdata >= expEstate.m_PetExp)
                    {
                        lvlPet++;
                        expEstate = CData_PetExp.GetInstance().GetValue_ByPetLv(lvlPet);
                        if (expEstate.GetError() == true)
                        {
                            break;
                        }
                    }

                    // The level and achievement update run only when the computed level (walk
                    // result minus one, as a byte) differs from the stored one. The achievement
                    // gets the highest summon level before and after the change.
                    if (petinfo.m_ucPetLevel != ((byte)(lvlPet - 1)))
                    {
                        int petLvBefore = LeadSummon.Instance().SummonMaxLv();
                        petinfo.m_ucPetLevel = (byte)(lvlPet - 1);
                        CAchievementCompleteTipMgr.onAchievementValueChanged(
                            (int)AchievementDefine.EChievementType.SummonUpgradeToLevel,
                            petLvBefore, LeadSummon.Instance().SummonMaxLv());
                    }
                }
                break;
            #endregion
            #region 猎人经验
            // Hunter exp checks at most the current and the next level, so one packet raises the
            // level by at most one. The level rises only when exp is strictly above both levels'
            // m_Exp. Example: thresholds 100 and 200 with exp 250 raise level 3 to 4, but exp 150
            // does not.
            case ChangeType.ChangeType_HunterExp:
                SystemData.m_HunterExp = (int)newdata;
                int tempHunterLv;
                tempHunterLv = SystemData.m_HunterLv;
                CData_EctypeHunterExp_Element Exptest = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(tempHunterLv);
                if (!Exptest.GetError())
                {
                    if (Exptest.m_Exp < SystemData.m_HunterExp)
                    {
                        tempHunterLv++;
                        Exptest = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(tempHunterLv);
                        if (Exptest.GetError())
                        {
                            // This break leaves the switch, so a missing next-level row keeps the
                            // current level.
                            break;
                        }
                        if (Exptest.m_Exp < SystemData.m_HunterExp)
                        {
                            SystemData.m_HunterLv = tempHunterLv;
                            UI_HunterHome HunterPanel = Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME);
                            // Only flags IsLvlUp on the hunter home panel.
                            if (HunterPanel != null)
                            {
                                HunterPanel.IsLvlUp = true;
                            }
                        }
                    }
                }
                break;
            #endregion
            #region 联盟经验
            // Union exp changes are accepted and ignored here.
            case ChangeType.ChangeType_UnionExp:
                break;
            #endregion
        }
    }
    #endregion

    #region ShowMsg_ReceiveEvent
    /// <summary>
    /// Type 107 marks the version invalid, closes the socket and shows the re-update dialog. Every
    /// other type becomes a message tip carrying that type.
    /// </summary>
    public void ShowMsg_ReceiveEvent(Packet stPacket)
    {
        Receive_ShowMsg ShowMsg = (Receive_ShowMsg)PackUtil.Unpack(typeof(Receive_ShowMsg), stPacket);
        switch (ShowMsg.ucType)
        {
            case 107:
                ReceiveMessage.m_bVersionInvalid = true;
                mjfSorket.Closed();
                ReUpdateVersion.Instance.ShowReUpdateDialog();
                break;
            default:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, ShowMsg.ucType);
                break;
        }
    }
    #endregion

    #region Equip
    /// <summary>
    /// Forwards the unpacked equip result to the item info panel, whether or not it is active.
    /// </summary>
    public void WearEquip_ReceiveEvent(Packet stPacket)
    {
        Receive_WearHeroEquip data = (Receive_WearHeroEquip)PackUtil.Unpack(typeof(Receive_WearHeroEquip), stPacket);
        UIItemInfo dlg = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
        dlg.WearEquip_ReceiveEvent(data);
    }

    #endregion

    #region ChangePVPDefenceRet
    /// <summary>
    /// The defence pet ID is stored only when the result is 0.
    /// </summary>
    public void ChangePVPDefenceRet(Packet stPacket)
    {
        S2CMsgChangePVPDefence Change_Def = (S2CMsgChangePVPDefence)PackUtil.Unpack(typeof(S2CMsgChangePVPDefence), stPacket);
        if (Change_Def.m_ucResult == 0)
        {
            SystemData.m_GurPVPDefPetID = Change_Def.m_ucPetID;
        }
    }
    #endregion

    #region EvolutionUp_ReceiveEvent

    /// <summary>
    /// Type 0 goes to hero evolution and type 1 to the equipment upgrade panel. Other types are
    /// ignored.
    /// </summary>
    private void EvolutionUp_ReceiveEvent(Packet stPacket)
    {
        Receive_UpdateQuality evolutionUp = (Receive_UpdateQuality)PackUtil.Unpack(typeof(Receive_UpdateQuality), stPacket);
        if (evolutionUp.m_ucType == 0)
        {
            //数据处理
            UIHeroEvolutionNew.Instance().EvolutionUp_ReceiveEvent(evolutionUp);
        }
        else if (evolutionUp.m_ucType == 1)
        {
            UIHeroEquipUpInfo uiheroequipupinfo = Mgr.UI.GetPanel<UIHeroEquipUpInfo>(FrameID.FRAME_HEROEQUIPUPINFO);
            uiheroequipupinfo.EquipUp_ReceiveEvent(evolutionUp);

        }
    }

    #endregion

    #region SkillLevelUp_ReceiveEvent

    /// <summary>
    /// Forwards the skill level-up result to the hero skills view.
    /// </summary>
    public void SkillLevelUp_ReceiveEvent(Packet stPacket)
    {
        Receive_UpSkillLevel skillLevelUp = (Receive_UpSkillLevel)PackUtil.Unpack(typeof(Receive_UpSkillLevel), stPacket);
        UIHeroSkills.GetInstance().SkillLevelUp_ReceiveEvent(skillLevelUp);
    }

    #endregion

    #region Intensify_ReceiveEvent

    /// <summary>
    /// Forwards the grid level-up result to the equipment intensify view.
    /// </summary>
    public void Intensify_ReceiveEvent(Packet stPacket)
    {
        Receive_UpGridLevel Intensify = (Receive_UpGridLevel)PackUtil.Unpack(typeof(Receive_UpGridLevel), stPacket);

        UIHeroEquipIntensifyInfo.Instance().Intensify_ReceiveEvent(Intensify);
    }
    #endregion

    #region 商店

    /// <summary>
    /// Forwards shop contents to UishopMessage.
    /// </summary>
    public void ShopInfo_ReceiveEvent(Packet stPacket)
    {
        ShopReceiveWrap ShopInfo = (ShopReceiveWrap)PackUtil.Unpack(typeof(ShopReceiveWrap), stPacket);
        UishopMessage.GetInstance().ShopInfo_ReceiveEvent(ShopInfo);
    }

    /// <summary>
    /// Forwards the purchase result to the item info panel.
    /// </summary>
    public void BuyGoods_ReceiveEvent(Packet stPacket)
    {
        S2CMsgBuyPlayerShopItemRet Goods = (S2CMsgBuyPlayerShopItemRet)PackUtil.Unpack(typeof(S2CMsgBuyPlayerShopItemRet), stPacket);
        UIItemInfo dlg = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
        dlg.BuyGoods_ReceiveEvent(Goods);
    }

    #endregion

    #region 金手指领取金币

    /// <summary>
    /// Forwards the gold-hand result to GoldHand.
    /// </summary>
    public void GetGold_ReceiveEvent(Packet stPacket)
    {
        S2CMsgUseHandGoldRet GoldHandRet = (S2CMsgUseHandGoldRet)PackUtil.Unpack(typeof(S2CMsgUseHandGoldRet), stPacket);
        GoldHand.Instance().GetGold_ReceiveEvent(GoldHandRet);
    }

    #endregion
    #region 月签领取
    /// <summary>
    /// Forwards the sign-in reward, then rechecks city rewards only when
    /// SystemGlobal.bHasGetActivityPack is true.
    /// </summary>
    public void MonthReward_ReceiveEvent(Packet stPacket)
    {
        C2SMsgSign_Ret MonthRetReward = (C2SMsgSign_Ret)PackUtil.Unpack(typeof(C2SMsgSign_Ret), stPacket);
        CreatMonthReward.m_CreatMonthReward.MonthReward_ReceiveEvent(MonthRetReward);
        if (SystemGlobal.bHasGetActivityPack)
        {
            UI_CityMainLogic.Instance().CheckCanGetReward();
        }
    }

    /// <summary>
    /// Forwards the head change result to PlayerHead.
    /// </summary>
    public void ChangeHead_ReceiveEvent(Packet stPacket)
    {
        S2CMsgChangeHead_Ret changehead_ret = (S2CMsgChangeHead_Ret)PackUtil.Unpack(typeof(S2CMsgChangeHead_Ret), stPacket );
        PlayerHead.Instance().ChangeHeadRet(changehead_ret);
    }
    #endregion
    #region FeedDragon
    /// <summary>
    /// The message is unpacked but not used further.
    /// </summary>
    public void FeedDragon_ReceiveEvent(Packet stPacket)
    {
        S2CMsgFeedDragon_Ret S2CMG = (S2CMsgFeedDragon_Ret)PackUtil.Unpack(typeof(S2CMsgFeedDragon_Ret), stPacket);
    }
    #endregion
}
