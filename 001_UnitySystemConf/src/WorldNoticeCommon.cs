/*
 * Drives the city banner that scrolls broadcast notices. Notices come from two sources: server
 * notices queued in the inherited m_lWorldNotice, and client templates loaded once from notice
 * types 101 to 120. CustomizedUpdate, stepped by Time.deltaTime, hides the frame when both sources
 * are empty, advances the gap timer, drops the first notice when IsNoticeToEnd holds, and
 * otherwise builds the label text and plays the animation. buildWorldNotice prefers the first
 * server notice, formatted per type by GetServerNoticeString, and falls back to a random client
 * template. The static helpers turn config IDs into names and return empty strings or defaults
 * when a lookup fails.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


class WorldNoticeCommon:BaseWorldNotice
{
    //客户端全局的公告模板，NoticeType 从 101 到 120
    List<string> m_lClientWorldNotice = new List<string>();

    public WorldNoticeCommon(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id, _resName, _impower)
    {
        // Templates load in the constructor, so they exist before any update; ResetView neither
        // reloads nor clears them.
        InitClientWorldNotice();
    }

    public override void ResetView()
    {
        // Only the server queue is cleared; client templates survive a reset, so IsHaveNoticeNow
        // can still be true right after it.
        m_lWorldNotice.Clear();
        base.ResetView();
    }


    protected override void InitView()
    {
        // Without the city UI info there is no anchor position, so this method sets nothing and
        // the update keeps taking its m_uiWorldNotice null branch.
        if (UI_CityMainLogic.Instance().m_UIinfo == null)
        {
            return; 
        }

        // The gap timer starts from zero at each init.
        m_curGapTm = 0.0f;

        CData_ParameterConfig_Element ele = CData_ParameterConfig.GetInstance().GetValue_ByIndex("SysNoticeSpaceTime");
        if (!ele.GetError())
        {
            // The interval is parsed with the invariant culture, so "2.5" reads as 2.5 under any
            // device locale. On a lookup error m_GapTm keeps its previous value, and a non-numeric
            // value makes float.Parse throw.
            m_GapTm = float.Parse(ele.m_Value, System.Globalization.CultureInfo.InvariantCulture);
        }


        m_uiWorldNotice = this.FrameObj.transform.GetComponent<UI_WorldNoticeUI>();

        // The banner is placed at the city notice anchor; WorldNoticeGlobal uses m_NoticeWorldPos,
        // so the two banners sit at separate anchors.
        FrameObj.transform.localPosition = UI_CityMainLogic.Instance().m_UIinfo.m_NoticeCityPos.transform.localPosition;        
        this.FrameObj.name = "CommonWroldNotice";

        m_tweenPos = m_uiWorldNotice.m_Label_SystemInfo.GetComponent<TweenPosition>();
        // Stores the background's local x as it is at init, before any animation has moved
        // anything.
        m_BgLeftBorderX = m_uiWorldNotice.m_Sprite_SystemInfoBG.transform.localPosition.x;

        // The frame stays hidden until a notice is due.
        this.FrameObj.transform.gameObject.SetActive(false);

        //设置系统通知层级（聊天窗口之下）
        UIPanel framePanel = this.FrameObj.GetComponent<UIPanel>();
        // The prefab must contain a child named ChatPanel, because FindChild's result is used
        // directly.
        UIPanel chatPanel = this.FrameObj.transform.FindChild("ChatPanel").GetComponent<UIPanel>();
        if (framePanel)
        {
            // 12201 is one above 12200, which keeps the chat child drawing over the notice panel
            // in NGUI. Changing one depth without the other breaks that order.
            framePanel.depth = 12200;
        }

        if (chatPanel)
        {
            chatPanel.depth = 12201;
        }

        // Base InitView runs only after m_uiWorldNotice, m_tweenPos and the positions above are
        // set.
        base.InitView();
    }


    private void InitClientWorldNotice()
    {
        
        //客户端全局的公告模板，NoticeType 从 101 到 120
        for (int i = 101; i <= 120; i++)
        {
            // Each type from 101 to 120 is looked up. Missing or disabled types are skipped, and
            // identical texts are kept once, so the list can hold fewer than 20 entries. The list
            // is private, and this is the only place that adds to it.
            CData_NoticeText_Element ele = CData_NoticeText.GetInstance().GetValue_ByNoticeType(i);
            
            if (!ele.GetError() && (ele.m_IsEnabled == 1) &&
                (!m_lClientWorldNotice.Contains(ele.m_NoticeDepict)))
            {
                m_lClientWorldNotice.Add(ele.m_NoticeDepict);
            }
        }
    }

    protected override bool IsHaveNoticeNow()
    {
        // This is true whenever any template was loaded, even with no server notice queued, so one
        // enabled template keeps the banner cycling.
        return (m_lWorldNotice.Count != 0 || m_lClientWorldNotice.Count != 0);
    }


    protected override void CustomizedUpdate()
    {
        // m_uiWorldNotice is assigned in InitView. While it is null nothing can be drawn, so this
        // branch only reacts when something is waiting and always returns.
        if (this.m_uiWorldNotice == null)
        {
            if (IsHaveNoticeNow())
            {
                //在没主城的场景不显示通知
                if (UI_CityMainLogic.Instance().m_UIinfo == null)
                {
                    return;
                }

                // This sequence repeats on every call for as long as m_uiWorldNotice stays null
                // and a notice is waiting.
                Mgr.UI.Active(FrameID.FRAME_WORLDNOTICECOMMON, null, true, eUIPrioType.Prio_Default);
                ResetToOriginPos();
                Mgr.UI.DeActive(FrameID.FRAME_WORLDNOTICECOMMON);
            }
            return;
        }

        if (!IsHaveNoticeNow())
        {
            if (this.FrameObj.activeSelf)
            {
                // The gap timer still advances for this frame before the banner is hidden and
                // moved back to its start position.
                m_curGapTm += Time.deltaTime;

                ResetToOriginPos();

                this.FrameObj.SetActive(false);
            }
            return;
        }

        // The steps run in a fixed order: gap time, then end of notice, then play. An ended notice
        // is removed and the method returns, so the next notice can start only on a later call.
        if (IsNeedToUpdateGapTime())
        {
            // The frame is hidden while the gap timer runs, so nothing shows between two notices;
            // WorldNoticeGlobal leaves it visible at this step.
            if (this.FrameObj.activeSelf)
            {
                this.FrameObj.SetActive(false);
            }

            m_curGapTm += Time.deltaTime;
        }

        if (IsNoticeToEnd())
        {
            DelFirstNotice();
            ResetToOriginPos();
            return;
        }

        if (IsNeedToPlayNotice())
        {

            buildWorldNotice();
            PlayNoticeAnimation();
            // The flag is set after PlayNoticeAnimation so that later calls know the banner has
            // left its start position.
            m_bIsInOriginPos = false;
        }

    }

    /// <summary>
    /// Formats server notice 'type' from its CData_NoticeText template. s1 is the sender text,
    /// optionally "name|extra", and i1 to i3 carry type-specific values. The method returns "" for
    /// a missing template or an unlisted type. It returns null for type 8, for a config miss in
    /// types 28, 29 and 36, or when string.Format throws. It needs m_uiWorldNotice, so it only
    /// works after InitView.
    /// </summary>
    public override string GetServerNoticeString(string s1, int type, uint i1, uint i2, uint i3)
    {
        CData_NoticeText_Element noticeEle = CData_NoticeText.GetInstance().GetValue_ByNoticeType(type);
        if (noticeEle.GetError())
        {
            return "";
        }

        string s = noticeEle.m_NoticeDepict;

        string noticeText = null;

        string specialStr = string.Empty;
        // Without a '|', the whole sender text, trimmed, is the display name.
        string s_disPlayName = CTools.Instance().GetStrTextTrim(s1);

        // With a '|', "abc|xyz" gives the display name "abc" (not trimmed) and specialStr "xyz"
        // (trimmed). Only the first two parts are used, and a lone "|" still yields two empty
        // parts.
        if (s1.Contains("|"))
        {
            string[] nameStr = s1.Split('|');
            if (nameStr.Length >= 2)
            {
                s_disPlayName = nameStr[0];
                specialStr = nameStr[1];
                specialStr = CTools.Instance().GetStrTextTrim(specialStr);
            }
        }

        // Every notice starts with the normal background and the PVP sprites hidden. Only cases
        // 22, 35, 38 and 39 switch to the PVP background, so one notice's look never carries over
        // to the next.
        m_uiWorldNotice.m_Sprite_SystemInfoBG.gameObject.SetActive(true);
        m_uiWorldNotice.m_Sprite_SystemInfoPVPBG.gameObject.SetActive(false);
        m_uiWorldNotice.m_Sprite_PVP1.gameObject.SetActive(false);
        // A template with more placeholders than arguments makes string.Format throw. The
        // exception is logged and noticeText is returned as it stood, usually null.
        try
        {
            switch (type)
            {
                // In most cases {0} receives an empty string and {1} the display name, so these
                // templates put the sender at {1}.
                case 1:
                    string s_player1 = GetLordName((int)i1);
                    s_player1 = "";
                    string s_ew2 = GetEctypeName((int)i2);
                    // Here i2 is an ectype ID and i3 an item ID.
                    string s_ew3 = CData_Item.GetInstance().GetValue_ByItemID((int)i3).m_ItemName;
                    noticeText = string.Format(s, s_player1,s_disPlayName,s_ew2, s_ew3);
                    break;
                case 2:
                    string s_player2 = GetLordName((int)i1);
                    s_player2 = "";
                    string s_ew5 = GetItemName((int)i2);
                    noticeText = string.Format(s, s_player2, s_disPlayName, s_ew5);
                    break;
                case 3:
                    string s_player3 = GetLordName((int)i1);
                    s_player3 = "";
                    string s_ew7 = GetItemName((int)i2);
                    noticeText = string.Format(s, s_player3, s_disPlayName, s_ew7);
                    break;
                case 4:
                    string s_player4 = GetLordName((int)i2);
                    // Type 4 uses i2 as the lord level and puts the display name at {0}.
                    noticeText = string.Format(s, s_disPlayName, s_player4);
                    break;
                case 5:
                    string s_player5 = GetLordName((int)i1);
                    s_player5 = "";
                    string s_Hero5 = CData_Hero.GetInstance().GetValue_ByID((int)i2).m_Name;
                    string s_qua5 = string.Empty;
                    // If several rows match i3, the last match decides the quality name, and if
                    // none match, s_qua5 stays empty. For example, rows {3,1} and {4,2} with i3 =
                    // 4 give the key "HeroQuality2".
                    for (int j = 0; j < noticeEle.m_TypeVaule.Length; j++)
                    {
                        // Compares the first value of each TypeVaule row with i3. The attribute
                        // key is built from the second value of the row, and a missing attribute
                        // returns an empty string for the notice.
                        if (noticeEle.m_TypeVaule[j][0] == (long)i3)
                        {                       
                            CData_AttributeName_Element qualityNameCfg = DataHelper.GetValue_ByIndex_AttributeName
                                ("HeroQuality"+noticeEle.m_TypeVaule[j][1]);
                            if (!qualityNameCfg.GetError())
                            {
                                s_qua5 = qualityNameCfg.m_Name;
                            }
                            else
                            {
                                return "";
                            }
                        }
                    }
                    noticeText = string.Format(s, s_player5, s_disPlayName, s_Hero5, s_qua5);
                    break;
                case 6:
                case 7:
                    string s_player6 = GetLordName((int)i1);
                    s_player6 = "";
                    string s_Hero6 = CData_Hero.GetInstance().GetValue_ByID((int)i2).m_Name;
                    // i3 is passed as a number, not a name, at {3}.
                    noticeText = string.Format(s, s_player6, s_disPlayName, s_Hero6,i3);
                    break;
                case 9:
                case 10:
                    string s_player7 = GetLordName((int)i1);
                    s_player7 = "";
                    noticeText = string.Format(s, s_player7, s_disPlayName, i3);
                    break;
                case 11:
                    string s_player8 = GetLordName((int)i1);
                    s_player8 = "";
                    string s_ew8 = GetEctypeName((int)i2);
                    noticeText = string.Format(s,s_player8,s_disPlayName,s_ew8);
                    break;
                case 12:
                    string s_player17 = GetLordName((int)i1);
                    s_player17 = "";
                    string s_item17 = GetItemName((int)i2);
                    noticeText = string.Format(s, s_player17, s_disPlayName, s_item17);
                    break;
                case 13:
                    string s_player12 = GetLordName((int)i1);
                    s_player12 = "";
                    noticeText = string.Format(s,s_player12,s_disPlayName,i2,i3);
                    break;
                case 14:
                    string s_player11 = GetLordName((int)i1);
                    s_player11 = "";
                    noticeText = string.Format(s, s_player11, s_disPlayName, i2);
                    break;
                case 15:
                    string s_player9 = GetLordName((int)i1);
                    s_player9 = "";
                    // Type 15 passes i1 to GetEctypeName and i2 to GetItemName.
                    string s_ew9_1 = GetEctypeName((int)i1);
                    string s_ew9_2 = GetItemName((int)i2); 
                    noticeText = string.Format(s,s_player9,s_disPlayName,s_ew9_1,s_ew9_2);
                    break;
                case 16:
                    string s_player10 = GetLordName((int)i1);
                    s_player10 = "";
                    string s_Pet10 = GetPetName((int)i2);
                    noticeText = string.Format(s,s_player10,s_disPlayName,s_Pet10);
                    break;
                case 17:
                    string s_player18 = GetLordName((int)i1);
                    s_player18 = "";
                    string s_Pet18 = GetPetName((int)i2);
                    noticeText = string.Format(s, s_player18, s_disPlayName, s_Pet18, i3);
                    break;
                case 18:
                    string s_player19 = GetLordName((int)i1);
                    s_player19 = "";
                    // The gun name needs both i2 and i3.
                    string s_gunName = GunSkillData.GetInstance().GetGunName((int)i2, (int)i3);
                    noticeText = string.Format(s, s_player19, s_disPlayName, s_gunName);
                    break;
                case 19:
                case 24:
                    string s_player20 = GetLordName((int)i1);
                    s_player20 = "";
                    noticeText = string.Format(s, s_player20, s_disPlayName, i2);
                    break;
                case 25:
                    string s_player14 = GetLordName((int)i1);
                    s_player14 = "";
                    string s_suit14 = GetSuitName((int)i2);
                    noticeText = string.Format(s,s_player14,s_disPlayName,s_suit14);
                    break;
                case 26:
                    string s_player15 = GetLordName((int)i1);
                    s_player15 = "";
                    string s_treasureName = GetTreasureName((int)i2);
                    noticeText = string.Format(s, s_player15,s_disPlayName,s_treasureName);
                    break;
                case 20:
                    string s_player16 = GetLordName((int)i1);
                    s_player16 = "";
                    string s_disDesc;
                    // Type 20 takes its description from the text after '|' in the sender field.
                    s_disDesc = specialStr;
                    noticeText = string.Format(s, s_player16, s_disPlayName, s_disDesc);
                    break;
                case 21:
                    GetLordName((int)i1);
                    // The template is shown as is, without formatting.
                    noticeText = s;
                    break;
                case 22:
                    m_uiWorldNotice.m_Sprite_SystemInfoBG.gameObject.SetActive(false);
                    m_uiWorldNotice.m_Sprite_SystemInfoPVPBG.gameObject.SetActive(true);
                    m_uiWorldNotice.m_Sprite_PVP1.gameObject.SetActive(true);

                    // The sprite name is "No00" followed by i2 in decimal: i2 = 3 gives "No003",
                    // and i2 = 12 gives "No0012".
                    m_uiWorldNotice.m_Sprite_PVP1.spriteName = "No00" + i2;

                    string s_playe = GetLordName((int)i1);
                    s_playe = "";
                    string s_pvpDesc;
                    s_pvpDesc = string.Format(s, s_playe,s_disPlayName,specialStr,i2);
                    noticeText = s_pvpDesc;
                    break;
                case 23:
                    string s_player13 = GetLordName((int)i1);
                    s_player13 = "";
                    int n_HeroId = (int)i2;
                    // GetHeroRare returns 1 for a missing hero, so the key falls back to
                    // "HeroRare1". A missing attribute leaves the quality text empty instead of
                    // returning "" as type 5 does.
                    string qulityLogicID = "HeroRare" + GetHeroRare(n_HeroId);
                    string s_qua = string.Empty;
                    CData_AttributeName_Element atEle = CData_AttributeName.GetInstance().GetValue_ByIndex(qulityLogicID);
                    if (!atEle.GetError())
                    {
                        s_qua = atEle.m_Name;
                    }
                    string s_Hero = GetHeroName(n_HeroId);
                    noticeText = string.Format(s, s_player13, s_disPlayName, s_qua, s_Hero);
                    break;
                case 27:
                    string s_player21 = GetLordName((int)i1);
                    s_player21 = "";
                    string s_lord27 = GetLordName((int)i2);
                    string s_desc27 = string.Empty;
                    s_desc27 = specialStr;
                    // Type 27 also reads i2 as a lord level, and it trims both the lord name and
                    // the text after '|'.
                    noticeText = string.Format(s, s_player21, s_disPlayName, CTools.Instance().GetStrTextTrim(s_lord27),
                        CTools.Instance().GetStrTextTrim(s_desc27), i3);
                    break;
                case 28:
                    string s_boss = GetLordName((int)i1);
                    s_boss = "";
                    CData_NoticeCfg_Element cfgEle = CData_NoticeCfg.GetInstance().GetValue_ByEctypeID((int)i2);
                    // A missing config leaves noticeText null, so this notice shows as empty text.
                    if (cfgEle.GetError()) break;
                    noticeText = string.Format(s, s_boss, s_disPlayName, cfgEle.m_BossName);
                    break;
                case 29:
                    string s_boss1 = GetLordName((int)i1);
                    s_boss1 = "";
                    CData_NoticeCfg_Element worldBossCfg = CData_NoticeCfg.GetInstance().GetValue_ByEctypeID((int)i2);
                    if (worldBossCfg.GetError()) break;
                    noticeText = string.Format(s, s_boss1, s_disPlayName, worldBossCfg.m_BossName, worldBossCfg.m_WorldName);
                    break;
                case 30:
                    // i3 packs two item IDs as first * 10000 + second. For example, i3 = 1230045
                    // gives 123 and 45; the second ID must stay below 10000 to fit.
                    int part = (int)i3 / 10000;

                    int part2 = (int)i3 % 10000;

                    string s_petDevice = GetItemName(part);

                    string s_magicStar = GetItemName(part2);
                    // Here the display name is {0}, and i2 is passed as a number between the two
                    // item names.
                    noticeText = string.Format(s, s_disPlayName, s_petDevice, i2, s_magicStar);
                    break;
                case 31:
                    string s_play = GetLordName((int)i1);
                    s_play = "";
                    int heroId = (int)i2;
                    string qulityId = "HeroRare" + GetHeroRare(heroId);
                    string s_quality = string.Empty;
                    CData_AttributeName_Element atName = CData_AttributeName.GetInstance().GetValue_ByIndex(qulityId);
                    if (!atName.GetError())
                    {
                        s_quality = atName.m_Name;
                    }
                    string s_HeroName = GetHeroName(heroId);
                    noticeText = string.Format(s, s_play, s_disPlayName, s_quality, s_HeroName);
                    break;
                case 32:
                    string s_player23 = GetLordName((int)i1);
                    s_player23 = "";
                    string s_item = GetItemName((int)i2);
                    noticeText = string.Format(s, s_player23, s_disPlayName, s_item, i3);
                    break;
                case 34:
                    string s_boss3 = GetLordName((int)i1);
                    // Both monster lookups read ectype i2. Unlike most cases, {0} receives the
                    // lord name looked up from i1.
                    noticeText = string.Format(s, s_boss3, s_disPlayName, GetNoManLandMontserLv((int)i2),
                        GetNoManLandMontserName((int)i2),i3);
                    break;
                case 35:
                    m_uiWorldNotice.m_Sprite_SystemInfoBG.gameObject.SetActive(false);
                    m_uiWorldNotice.m_Sprite_SystemInfoPVPBG.gameObject.SetActive(true);
                    m_uiWorldNotice.m_Sprite_PVP1.gameObject.SetActive(true);

                    // Type 35 always shows the same PVP sprite, whatever the values.
                    m_uiWorldNotice.m_Sprite_PVP1.spriteName = "No001";

                    noticeText = string.Format(s, s_disPlayName);
                    break;
                case 36:
                    // i2 is a PVP rank ID; a missing rank leaves noticeText null.
                    CData_PVPArenaSetting_Element ele = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID((int)i2);
                    if (ele.GetError()) break;
                    noticeText = string.Format(s, s_disPlayName, ele.m_PVPRankName);
                    break;
                case 37:
                    string s_boss2 = GetLordName((int)i1);
                    s_boss2 = "";
                    noticeText = string.Format(s, s_boss2, s_disPlayName, i2);
                    break;
                case 38:
                case 39:
                    m_uiWorldNotice.m_Sprite_SystemInfoBG.gameObject.SetActive(false);
                    m_uiWorldNotice.m_Sprite_SystemInfoPVPBG.gameObject.SetActive(true);
                    m_uiWorldNotice.m_Sprite_PVP1.gameObject.SetActive(true);
                    m_uiWorldNotice.m_Sprite_PVP1.spriteName = "No00" + i2;
                    noticeText = string.Format(s, s_disPlayName, i2);
                    break;
                // Type 8 formats nothing and returns null.
                case 8:
                    break;
                default:
                    // Unlisted types, such as 0, 33, anything above 39 and the client range 101 to
                    // 120, give an empty string.
                    noticeText = "";
                    break;
            }      
        }
        catch(Exception e)
        {
            // Exceptions thrown inside the lookup helpers, such as int.Parse in the monster
            // helpers used by type 34, also land here.
            ILog.Warn(e.Message);
        }

        return noticeText;
    }


    /*******************************************
    * 通过道具ID获取道具名字
    * Param _itemID:道具ID;
    * Return:道具名字;
    ********************************************/
    public static string GetItemName(int id)
    {
        CData_Item_Element item =
            CData_Item.GetInstance().GetValue_ByItemID(id);
        string retValue = string.Empty;
        // String.Empty is returned when the lookup reports an error.
        if (!item.GetError())
        {
            retValue = item.m_ItemName;
        }
        return retValue;
    }

    public static string GetHeroName(int id)
    {
        CData_Hero_Element hero =
            CData_Hero.GetInstance().GetValue_ByID(id);
        string retValue = string.Empty;
        if (!hero.GetError())
        {
            retValue = hero.m_Name;
        }
        return retValue;
    }

    /*******************************************
      * 通过英雄ID获取英雄稀有度
      * Param _heroID:英雄ID;
      * Return:英雄稀有度;
      ********************************************/
    public static int GetHeroRare(int id)
    {
        CData_Hero_Element hero =
            CData_Hero.GetInstance().GetValue_ByID(id);
        // The default of 1 for a missing hero is what turns the rarity key into "HeroRare1".
        int retValue = 1;
        if (!hero.GetError())
        {
            retValue = hero.m_StarHeroLogo;
        }
        return retValue;
    }

    /*******************************************
      * 通过宠物ID获取宠物名字
      * Param _petID:宠物ID;
      * Return:宠物名字;
      ********************************************/
    public static string GetPetName(int id)
    {
        // The pet is looked up at attribute level 1 only.
        CData_Pet_Element pet =
            CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(id, 1);
        string retValue = string.Empty;
        if (!pet.GetError())
        {
            retValue = pet.m_Name;
        }
        return retValue;
    }
    /*******************************************
     * 通过副本ID获取副本名字
     * Param _ectypeID:副本ID;
     * Return:副本名字;
     ********************************************/
    public static string GetEctypeName(int id)
    {
        CData_EctypeCfg_Element ele =
            CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(id);
        string retValue = string.Empty;
        if (!ele.GetError())
        {
            retValue = ele.m_EctypName;
        }
        return retValue;
    }


    /*******************************************
     * 通过副本ID获取无名之地怪物名字
     * Param _ectypeID:副本ID;
     * Return:怪物名字;
     ********************************************/
    public static string GetNoManLandMontserName(int id)
    {
        // Only ectypes of difficulty 27 yield a monster ID. Any other difficulty, or a description
        // that fails the checks below, looks up monster ID 0 and returns empty unless that ID
        // exists in config.
        string retValue = string.Empty;
        CData_EctypeCfg_Element ele =
            CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(id);
        if (!ele.GetError())
        {
            int montserID = 0;
            if (ele.m_EctypeDifficulty == 27)
            {
                // For example, "1001;5=>..." splits on '=' and '>' into "1001;5", "", and so on;
                // the first part splits on ';' into "1001" and "5", giving monster ID 1001. A
                // non-numeric first field makes int.Parse throw.
                string[] temp = ele.m_EctypeGroupDescript.Split('=', '>');
                if (temp.Length >= 2)
                {
                    string[] monsterFields = temp[0].Split(';');
                    if (monsterFields.Length >= 2)
                    {
                        montserID = int.Parse(monsterFields[0]);
                    }
                }
            }
            CData_Monster_Element montster =
                CData_Monster.GetInstance().GetValue_ByID(montserID);
            if (!montster.GetError())
            {
                retValue = montster.m_Name;
            }
        }
        return retValue;
    }


    /*******************************************
     * 通过副本ID获取无名之地怪物等级
     * Param _ectypeID:副本ID;
     * Return:怪物等级;
     ********************************************/
    public static int GetNoManLandMontserLv(int id)
    {
        // The parsing is the same as in GetNoManLandMontserName, but the monster level is
        // returned, or 0 when no monster is found.
        int lv = 0;
        CData_EctypeCfg_Element ele =
            CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(id);
        if (!ele.GetError())
        {
            int montserID = 0;
            if (ele.m_EctypeDifficulty == 27)
            {
                string[] temp = ele.m_EctypeGroupDescript.Split('=', '>');
                if (temp.Length >= 2)
                {
                    string[] monsterFields = temp[0].Split(';');
                    if (monsterFields.Length >= 2)
                    {
                        montserID = int.Parse(monsterFields[0]);
                    }
                }
            }
            CData_Monster_Element montster =
                CData_Monster.GetInstance().GetValue_ByID(montserID);
            if (!montster.GetError())
            {
                lv = montster.m_Level;
            }
        }
        return lv;
    }

    /*******************************************
    * 通过主角等级获取主角名字
    * Param _lordLv:主角等级;
    * Return:主角名字;
    ********************************************/
    public static string GetLordName(int id)
    {
        string retValue = string.Empty;
        // The argument is used as a lord level for the lookup.
        CData_Lords_Element ele =
            CData_Lords.GetInstance().GetValue_ByLordLv(id);
        if (!ele.GetError())
        {
            retValue = ele.m_LordName;
        }
        return retValue;
    }

    /*******************************************
    * 通过套装ID获取套装名字
    * Param __suitID:套装ID;
    * Return:套装名字;
    ********************************************/
    public static string GetSuitName(int id)
    {
        string retValue = string.Empty;
        CData_Suit_Element ele =
            CData_Suit.GetInstance().GetValue_BySuitID(id);
        if (!ele.GetError())
        {
            retValue = ele.m_SuitName;
        }
        return retValue;
    }
    /*******************************************
    * 通过Treasure获取Treasure名字
    * Param _treasureID:treasureID;
    * Return:treasureID名字;
    ********************************************/
    public static string GetTreasureName(int id)
    {
        string retValue = string.Empty;
        // Only chip ID 1 of the treasure is read.
        CData_Treasure_Element ele =
            CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(id, 1);
        if (!ele.GetError())
        {
            retValue = ele.m_TreasureName;
        }
        return retValue;
    }

    /*******************************************
     * 构造系统提示语句
     ********************************************/
    private void buildWorldNotice()
    {
        //该方法只应该在队列中有世界公告或者队列中有全局通知时调用！

        if (m_lWorldNotice.Count == 0 && m_lClientWorldNotice.Count == 0)
        {
            return;
        }

        string s = string.Empty;

        // Server notices take priority: a client template is used only when the server queue is
        // empty. The first server notice is shown but not removed here; DelFirstNotice in
        // CustomizedUpdate removes it.
        if (m_lWorldNotice.Count == 0)
        {
            s = GetClientWorldNoticeString();
        }
        else
        {
            WorldNotice notice = m_lWorldNotice[0];

            // The sender name is trimmed before GetServerNoticeString checks it for '|'.
            string s_playerName = CTools.Instance().GetStrTextTrim(notice.m_szSrcName);
            s = GetServerNoticeString(s_playerName,notice.m_ucNoticeType,notice.m_uiValue[0],
                notice.m_uiValue[1], notice.m_uiValue[2]);
        }

        m_uiWorldNotice.m_Label_SystemInfo.text = s;
        // The text layout is refreshed right after the text is set and before CustomizedUpdate
        // calls PlayNoticeAnimation.
        m_uiWorldNotice.m_Label_SystemInfo.UpdateNGUIText();
    }

    /*******************************************
     * // 随机取出客户端的初始化的公告
     ********************************************/
    private string GetClientWorldNoticeString()
    {
        string retValue = string.Empty;

        if (m_lClientWorldNotice.Count == 0)
        {
            return retValue;
        }

        // The index from ro.Next is bounds-checked against the template count, and an out-of-range
        // value yields an empty string.
        int n = ro.Next(0, m_lClientWorldNotice.Count);
        if (n >= 0 && n < m_lClientWorldNotice.Count)
        {

            retValue = m_lClientWorldNotice[n];

        }
        return retValue;
    }
}
