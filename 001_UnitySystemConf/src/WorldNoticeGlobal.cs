/*
 * Drives a second banner that shows a server-wide notice defined in client config. The constructor
 * loads notice config 1. Each update first calls SetGlobalClientNotice(1): when IsNeedNotifyNow
 * accepts the scene, the union activity day count, the weekday, the hour:minute window and the
 * repeat interval, it records the send time in mLastNotifyTm and queues a WorldNotice carrying the
 * configured text. The rest of the update follows the gap, end and play sequence.
 * GetServerNoticeString ignores its arguments and wraps the first queued notice's text in a colour
 * tag taken from config.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

class WorldNoticeGlobal : BaseWorldNotice
{
    private CData_NoticeClient_Element noticeElem;     //全服通知，时间段和周期
    /// <summary>
    /// This holds the number of days until the union activity opens and is read only in InitView,
    /// so it stays 0 until InitView runs. Any positive value suppresses the timed notice, and a
    /// changed day count needs another InitView to take effect.
    /// </summary>
    private int dayUntilUnionActOpen;
    private Dictionary<int, DateTime> mLastNotifyTm = new Dictionary<int, DateTime>(); //最近的通知时间

    public WorldNoticeGlobal(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id, _resName, _impower)
    {
        // Config 1 is read once, here. IsNeedNotifyNow uses this copy, while
        // BuildGlobalNoticeAtClient looks the config up again.
        noticeElem =
                CData_NoticeClient.GetInstance().GetValue_ByNoticeID(1);
    }

    public override void ResetView()
    {
        // Clearing the send times lets a once-only notice (m_ShowSpace 0) show again after a
        // reset.
        mLastNotifyTm.Clear();

        m_lWorldNotice.Clear();

        base.ResetView();
    }


    protected override void InitView()
    {
        if (UI_CityMainLogic.Instance().m_UIinfo == null)
        {
            return;
        }

        m_curGapTm = 0.0f;

        CData_ParameterConfig_Element ele = CData_ParameterConfig.GetInstance().GetValue_ByIndex("SysNoticeSpaceTime");
        if (!ele.GetError())
        {
            m_GapTm = float.Parse(ele.m_Value, System.Globalization.CultureInfo.InvariantCulture);
        }


        m_uiWorldNotice = this.FrameObj.transform.GetComponent<UI_WorldNoticeUI>();

        // The banner is anchored at m_NoticeWorldPos, separate from the city banner's
        // m_NoticeCityPos.
        FrameObj.transform.localPosition = UI_CityMainLogic.Instance().m_UIinfo.m_NoticeWorldPos.transform.localPosition;
        this.FrameObj.name = "GlobalWorldNotice";

        m_tweenPos = m_uiWorldNotice.m_Label_SystemInfo.GetComponent<TweenPosition>();
        m_BgLeftBorderX = m_uiWorldNotice.m_Sprite_SystemInfoBG.transform.localPosition.x;

        this.FrameObj.transform.gameObject.SetActive(false);


        dayUntilUnionActOpen = CTools.Instance().UnionOpenActDay();
        this.FrameObj.transform.gameObject.SetActive(false);

        //设置系统通知层级（聊天窗口之下）
        UIPanel framePanel = this.FrameObj.GetComponent<UIPanel>();
        UIPanel chatPanel = this.FrameObj.transform.FindChild("ChatPanel").GetComponent<UIPanel>();
        if (framePanel)
        {
            framePanel.depth = 12200;
        }

        if (chatPanel)
        {
            chatPanel.depth = 12201;
        }

        base.InitView();
    }



    protected override bool IsHaveNoticeNow()
    {
        // Only the queue counts, so timed notices must first be added by SetGlobalClientNotice.
        return m_lWorldNotice.Count == 0 ? false : true;
    }


    protected override void CustomizedUpdate()
    {
        if (this.m_uiWorldNotice == null)
        {
            //检查是否需要通知，以便展示窗口
            if (m_lWorldNotice.Count != 0 || IsNeedNotifyNow(1))
            {
                //在没主城的场景不显示通知
                if (UI_CityMainLogic.Instance().m_UIinfo == null)
                {
                    return;
                }

                // The IsNeedNotifyNow call in the condition above only checks: it records no time
                // and queues nothing.
                Mgr.UI.Active(FrameID.FRAME_WORLDNOTICEGLOBAL, null, true, eUIPrioType.Prio_Default);
                ResetToOriginPos();
                Mgr.UI.DeActive(FrameID.FRAME_WORLDNOTICEGLOBAL);
            }

            return;
        }

        // This runs before the emptiness check so that a notice falling due is queued and can play
        // in this same call.
        SetGlobalClientNotice(1);

        if (!IsHaveNoticeNow())
        {
            if (this.FrameObj.activeSelf)
            {
                m_curGapTm += Time.deltaTime;

                ResetToOriginPos();

                this.FrameObj.SetActive(false);
            }

            return;
        }



        // Unlike in WorldNoticeCommon, the frame is not hidden while the gap timer runs.
        if (IsNeedToUpdateGapTime())
        {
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
            m_bIsInOriginPos = false;
        }

    }

    /// <summary>
    /// All five parameters are ignored. The text is the first queued notice's trimmed m_sContent
    /// wrapped in NGUI colour markup: a value V from SystemNoticeColour gives "[V]text[-]", with
    /// "fffdf6" used when the config is missing. An empty queue gives an empty string.
    /// </summary>
    public override string GetServerNoticeString(string s1, int type, uint i1, uint i2, uint i3)
    {
        string s = string.Empty;

        if (m_lWorldNotice.Count == 0)
        {
            return s;
        }

        WorldNotice notice = m_lWorldNotice[0];
        s = CTools.Instance().GetStrTextTrim(notice.m_sContent);
        string resultStr = "fffdf6";
        CData_ParameterConfig_Element _cfgEle = CData_ParameterConfig.GetInstance().GetValue_ByIndex("SystemNoticeColour");
        if (!_cfgEle.GetError())
        {
            resultStr = _cfgEle.m_Value;
        }
        s = "[" + resultStr + "]" + s + "[-]";

        return s;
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
      * 通过宠物ID获取宠物名字
      * Param _petID:宠物ID;
      * Return:宠物名字;
   ********************************************/
    public static string GetPetName(int id)
    {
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
    * 通过主角等级获取主角名字
    * Param _lordLv:主角等级;
    * Return:主角名字;
 ********************************************/
    public static string GetLordName(int id)
    {
        string retValue = string.Empty;
        CData_Lords_Element ele =
            CData_Lords.GetInstance().GetValue_ByLordLv(id);
        if (!ele.GetError())
        {
            retValue = ele.m_LordName;
        }
        return retValue;
    }

    /*******************************************
      * 构造系统提示语句
     ********************************************/
    private void buildWorldNotice()
    {
        //该方法只应该在队列中有世界公告或者队列中有全局通知时调用！

        if (m_lWorldNotice.Count == 0)
        {
            return;
        }

        string s = string.Empty;
        // The first queued notice is shown without being removed; DelFirstNotice in
        // CustomizedUpdate removes it.
        WorldNotice notice = m_lWorldNotice[0];
        string s_playerName = CTools.Instance().GetStrTextTrim(notice.m_szSrcName);
        s = GetServerNoticeString(s_playerName, notice.m_ucNoticeType, notice.m_uiValue[0],
            notice.m_uiValue[1], notice.m_uiValue[2]);

        m_uiWorldNotice.m_Label_SystemInfo.text = s;
        m_uiWorldNotice.m_Label_SystemInfo.UpdateNGUIText();
    }


    //返回值代表是否需要为全局客户端通知生成WorldNotice数据(并加入m_lWorldNotice)
    private bool IsNeedNotifyNow(int id)
    {
        // The checks run in order: main city scene, config present, union activity open, weekday,
        // length of the time config, repeat interval, then the hour:minute window. Any failed
        // check returns false.
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity)
        {
            return false;
        }
        if (noticeElem.GetError())
        {
            return false;
        }

        if (dayUntilUnionActOpen > 0)
        {
            return false;
        }

        DateTime curTm =
            CTools.Instance().GetServerTm();

        bool bDayFlag = false;
        for (int i = 0; i < noticeElem.m_NoticeDay.Length; i++)
        {
            // DayOfWeek casts to 0 for Sunday through 6 for Saturday, so configured days use that
            // numbering.
            if ((int)(curTm.DayOfWeek) == noticeElem.m_NoticeDay[i])
            {
                bDayFlag = true;
            }
        }
        // m_NoticeTime needs at least four values: start hour, start minute, end hour, end minute.
        if (!bDayFlag || noticeElem.m_NoticeTime.Length < 4)
        {
            return false;
        }

        if (noticeElem.m_ShowSpace == 0 && mLastNotifyTm.ContainsKey(id)) //在任何时间段内只提示一次
        {
            return false;
        }
        // m_ShowSpace is in minutes, so 30 means at least 1800 seconds between notices. When
        // server time is not later than the recorded time, this check is skipped.
        if (noticeElem.m_ShowSpace != 0 && mLastNotifyTm.ContainsKey(id) && curTm > mLastNotifyTm[id]) //提示时间间隔
        {
            TimeSpan timeExist = curTm - mLastNotifyTm[id];
            if (timeExist.TotalSeconds < noticeElem.m_ShowSpace * 60)
            {
                return false;
            }
        }

        // bDayFlag is reused for the time window. With 10,30,12,15, 11:05 passes the strict hour
        // test, 10:45 the start-hour test and 12:15 the end-hour test, while 10:20 and 12:16 fail.
        bDayFlag = false;
        //cur x:xx:xx scope xx:xx to x:xx
        if (noticeElem.m_NoticeTime[0] < curTm.Hour && curTm.Hour < noticeElem.m_NoticeTime[2])
        {
            bDayFlag = true;
        }
        if (noticeElem.m_NoticeTime[0] == curTm.Hour && noticeElem.m_NoticeTime[1] <= curTm.Minute)
        {
            bDayFlag = true;
        }
        if (noticeElem.m_NoticeTime[2] == curTm.Hour && noticeElem.m_NoticeTime[3] >= curTm.Minute)
        {
            bDayFlag = true;
        }

        return bDayFlag;
    }


    public void SetGlobalClientNotice(int id)
    {
        switch (id)
        {
            case 1: //在配置的时间段内，按配置的间隔发送全服通知
                if (IsNeedNotifyNow(id))
                {
                    //记录本次发送的时间
                    DateTime curTm = CTools.Instance().GetServerTm();
                    // The time is stored before queuing so the next IsNeedNotifyNow call sees it
                    // and waits the interval.
                    if (!mLastNotifyTm.ContainsKey(id))
                    {
                        mLastNotifyTm.Add(id, curTm);
                    }
                    else
                    {
                        mLastNotifyTm[id] = curTm;
                    }

                    BuildGlobalNoticeAtClient(1); //将公告通知放入m_lWorldNotice列表
                }
                break;
        }
    }

    public void BuildGlobalNoticeAtClient(int id)
    {
        //检查是否有配置通知
        CData_NoticeClient_Element ele =
             CData_NoticeClient.GetInstance().GetValue_ByNoticeID(id);
        if (ele.GetError())
        {
            return;
        }

        //构造新消息并加入通知列表
        WorldNotice wNotice = new WorldNotice();
        // The type, name and values are placeholders; this class's GetServerNoticeString reads
        // only m_sContent.
        wNotice.m_ucNoticeType = 0;  //类型全局通知

        wNotice.m_szSrcName = "";
        wNotice.m_uiValue[0] = 0;
        wNotice.m_uiValue[1] = 0;
        wNotice.m_uiValue[2] = 0;
        wNotice.m_sContent = ele.m_NoticeText;

        m_lWorldNotice.Add(wNotice);
    }
}
