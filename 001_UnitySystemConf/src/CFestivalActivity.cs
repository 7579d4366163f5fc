/*
 * Drives a festival activity panel: it builds a column of buttons, one per enabled holiday
 * activity and one per open activity shop, and fills a scrollable list with reward or shop rows
 * for the selected button. ShowUI rebuilds the buttons and reselects the activity held in
 * m_nCurAct. OpenAct and OpenShop clear the rows with CloseActUI, set the description and end
 * time, then call AddActInfo once per row. Row buttons map back to row indexes through
 * m_DayRewardBtnUIInfos, and click handlers send server requests that use m_nCurAct as the
 * activity type or shop ID. CalTime1s, run from Update about once a second, turns dt_End into a
 * countdown label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

class CFestivalActivity : UIBasePanel
{
    /// <summary>
    /// Set on the first SetScreenAdapt call so the title's original position is captured only once.
    /// </summary>
    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Unadjusted local position of the top title; each adapt adds the delta to this, so repeated
    /// calls do not stack offsets.
    /// </summary>
    private Vector3 m_TopTitleVec3;
    /// <summary>
    /// Static, so RefMoney and the other members read it, but it is null until InitView has run.
    /// </summary>
    public static UI_FestivalActivityUI m_UIinfo = null;
    private static UI_FestivalActivityInfoUI m_uiActInfo = null;

    public GameObject[] m_Panel;
    /// <summary>
    /// Maps each cloned left-column button to its ID. For a shop button the value is the shop ID;
    /// for any other button it is the holiday activity type. SelectActBtn treats values above 100
    /// as shops, while RefActBtnState treats 1, 2 and 3 as activities and everything else as shops.
    /// </summary>
    public Dictionary<GameObject, int> m_BtnUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each list row created by AddActInfo to its reward index or shop item position, so
    /// CloseActUI can destroy the rows.
    /// </summary>
    public Dictionary<GameObject, int> m_DayRewardUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps the clickable button inside each row to the index that OnBtnGet or OnBtnexchange sends
    /// to the server.
    /// </summary>
    public Dictionary<GameObject, int> m_DayRewardBtnUIInfos = new Dictionary<GameObject, int>();
    public UILabel[] m_ActInfoLabel;

    /// <summary>
    /// Count of rows in the current list; AddActInfo uses it to stack rows and, for cash rows, as
    /// the flag bit position.
    /// </summary>
    public int m_nUIListInfoNum = 0;
    /// <summary>
    /// Count of buttons in the left column, used by AddBtnUI to stack them 105 units apart.
    /// </summary>
    public int m_nBtnListInfoNum = 0;
    /// <summary>
    /// Last opened activity type or shop ID. It survives ShowUI so the same entry is reopened, and
    /// the request handlers send it as the type or shop ID.
    /// </summary>
    private int m_nCurAct = 0;

    /// <summary>
    /// Shop progress entry last matched by shop ID, shared by GetRedPoint_ActShop_Mark, AddActInfo
    /// and RefItemNum. If a lookup finds no match, the entry from the previous lookup is kept.
    /// </summary>
    UnitySystemConf.SystemData.ActShopInfo CurActShopInfo = new UnitySystemConf.SystemData.ActShopInfo();
    /// <summary>
    /// Shop item position from the last exchange click; RefItemNum increments the buy count at this
    /// position.
    /// </summary>
    int m_CurShopItemIndex = -1;

    /// <summary>
    /// When false, the next RefActBtnState keeps the list's scroll position. The request handlers
    /// clear it so that a refresh caused by a claim or purchase does not jump back to the top.
    /// </summary>
    private bool bResetScrollView = true;

    /// <summary>
    /// Time.time of the last countdown refresh; Update compares against it to run CalTime1s about
    /// once per second.
    /// </summary>
    private float fTimeTemp1s = 0;
    /// <summary>
    /// Localized word placed after the day count in the countdown.
    /// </summary>
    private string strDay = string.Empty;
    /// <summary>
    /// Localized countdown template with "%d" appended, which CalTime1s replaces with the formatted
    /// remaining time.
    /// </summary>
    private string strTimeText = string.Empty;

    /// <summary>
    /// End moment of the shown activity or shop, set by showDec or showShopDec and read by
    /// CalTime1s.
    /// </summary>
    private DateTime dt_End = new DateTime();

    public CFestivalActivity(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        base.Active(arg);
        // Restarts the one second countdown timer each time the panel is activated.
        fTimeTemp1s = Time.time;
    }

    protected override void InitView()
    {
        m_UIinfo = FrameObj.GetComponent<UI_FestivalActivityUI>();
        // Close restores the city reward marker and clears rows before the panel deactivates.
        UIEventListener.Get(m_UIinfo.m_Button_close).onClick = Close;
        // The template button stays hidden; AddBtnUI clones it and activates each clone.
        m_UIinfo.m_Button_ActInfo.SetActive(false);
        // The helper component holds the template's sprite and label references, and every clone
        // made by Instantiate carries a copy of it, so AddBtnUI and RefActBtnState can reach these
        // parts through GetComponent.
        UIFestivalActivityBtn ScTemp = m_UIinfo.m_Button_ActInfo.AddComponent<UIFestivalActivityBtn>();
        ScTemp.m_Background_ActInfo = m_UIinfo.m_Background_ActInfo;
        ScTemp.m_Label_ActInfo = m_UIinfo.m_Label_ActInfo;
        ScTemp.m_Sprite_Point = m_UIinfo.m_Sprite_Point;
        ScTemp.m_Sprite_SelOn = m_UIinfo.m_Sprite_SelOn;
        if (ScTemp.gameObject.activeSelf)
        {
            ScTemp.gameObject.SetActive(false);
        }

        // The login activity entry supplies the header text and the coin setup. If it has an
        // error, the header, coin objects and countdown strings are all left untouched.
        CData_HolidayDate_Element TemEnd = CData_HolidayDate.GetInstance().GetValue_ByType((int)eTypeFestivalActivity.eFA_Login);
        if (!TemEnd.GetError())
        {
            m_UIinfo.m_Label_bg1.text = TemEnd.m_HolidayName;
            m_UIinfo.m_Label_Dec1.text = TemEnd.m_HolidayRewardDis;
            showDec((int)eTypeFestivalActivity.eFA_Login);

            bool isOpen = CTools.Instance().IsSpecialAct(5);
            // Coin slot one appears only when the entry lists at least one money ID and
            // IsSpecialAct(5) is true; slot two needs at least two IDs.
            m_UIinfo.m_GameObject_Coin1.SetActive(TemEnd.m_MoneyID.Length >= 1 && isOpen ? true : false);
            m_UIinfo.m_GameObject_Coin2.SetActive(TemEnd.m_MoneyID.Length >= 2 && isOpen ? true : false);

            CData_AttributeName_Element TemData = DataHelper.GetValue_ByIndex_AttributeName("Day");
            if (!TemData.GetError())
            {
                strDay = TemData.m_Name;
            }
            TemData = DataHelper.GetValue_ByIndex_AttributeName("BusActTurnText3");
            if (!TemData.GetError())
            {
                // "%d" is appended so that ModifyString in CalTime1s has a placeholder to fill
                // with the remaining time.
                strTimeText = TemData.m_Name + "%d";
            }
        }

        // Applied at the end of InitView because SetScreenAdapt returns early while m_UIinfo is
        // null.
        SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        if (m_UIinfo == null) return;
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // With the camera-FOV adaptation the title keeps its prefab position.
        if (adapt.m_bUseCameraFov) return;
        
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
        }
        float x = m_TopTitleVec3.x;
        // Only the vertical coordinate is shifted, by the adapter's delta, from the cached
        // original position.
        float y = m_TopTitleVec3.y + adapt.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
        
    }

    protected override void ActiveComplete()
    {
        // A fresh activation always starts the list at the top, undoing any false left by a
        // pending request.
        bResetScrollView = true;
        base.ActiveComplete();
        // ShowUI must run after the base completion so the buttons are built on the active frame.
        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close(GameObject go)
    {
        // Runs before the rows are destroyed and the panel deactivates.
        UI_CityMainLogic.Instance().ShowCanGetReward();

        CloseActUI();
        DeActive();
    }

    public void ShowUI()
    {
        // Destroys the previous buttons first, so repeated ShowUI calls rebuild the column rather
        // than append to it.
        foreach (GameObject btnObj in m_BtnUIInfos.Keys)
        {
            GameObject.Destroy(btnObj);
        }
        m_BtnUIInfos.Clear();
        m_nBtnListInfoNum = 0;

        Dictionary<int, CData_HolidayDate_Element> HolidayDate = CData_HolidayDate.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_HolidayDate_Element> parr in HolidayDate)
        {
            // Types 0, 4, 5, 6 and 7 get no activity button; type 0 is handled below as a list of
            // shops.
            if (parr.Key == 0 || parr.Key == 4 || parr.Key == 5 || parr.Key == 7 || parr.Key == 6)
                continue;

            // Each remaining type gets a button only when IsSpecialAct reports it for that key.
            if (CTools.Instance().IsSpecialAct(parr.Key))
            {
                AddBtnUI(parr.Key);
            }
        }

        // Type 0's m_ActiveShopID lists the shops; each one within its open window gets a button,
        // placed after the activity buttons.
        CData_HolidayDate_Element TemEnd = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if (!TemEnd.GetError())
        {
            foreach (int nIndex in TemEnd.m_ActiveShopID)
            {
                if (IsShopOpen(nIndex))
                {
                    AddBtnUI(0, nIndex);
                }
            }
        }
        // ShowAct opens the row list for m_nCurAct, or for the first button if none was chosen
        // yet.
        ShowAct();

        // Coin labels are refreshed on every ShowUI from the shared holiday money counters.
        RefMoney();
    }

    private bool IsShopOpen(int nShopID)
    {
        // Both ends are compared with the server-zone time. The total of each span is used, not
        // only its seconds component.
        DateTime dtStart = CTools.Instance().GetTimeForActShop_End(nShopID);
        DateTime dtEnd = CTools.Instance().GetTimeForActShop_Start(nShopID);

        TimeSpan ts1 = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dtStart);
        TimeSpan ts2 = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dtEnd);
        // Returns true when the server-zone time is not later than the value from
        // GetTimeForActShop_End and not earlier than the value from GetTimeForActShop_Start; being
        // exactly on either bound counts as open.
        double nCutDay1 = -ts1.TotalSeconds;

        bool bRet = nCutDay1 >= 0;
        bRet &= ts2.TotalSeconds >= 0;
        return bRet;
    }

    public void AddBtnUI(int nSlk, int nShopID = 0)
    {
        // Even for a shop button the type 0 entry must load, or no button is made.
        CData_HolidayDate_Element TemEnd = CData_HolidayDate.GetInstance().GetValue_ByType(nSlk);
        if (TemEnd.GetError())
        {
            return;
        }

        GameObject uiInfo = (GameObject)GameObject.Instantiate(m_UIinfo.m_Button_ActInfo);
        UIFestivalActivityBtn UIInfo = uiInfo.GetComponent<UIFestivalActivityBtn>();

        uiInfo.transform.parent = m_UIinfo.m_GameObject_ButtonPos.transform;
        uiInfo.transform.localScale = Vector3.one;
        // Buttons stack downward from the container origin: the first at y 0, the second at -105,
        // the third at -210.
        uiInfo.transform.localPosition = new Vector3(0, -105 * m_nBtnListInfoNum, 0f);
        uiInfo.SetActive(true);
        ++m_nBtnListInfoNum;
        string TemName = string.Empty;
        string TemSp = string.Empty;
        // Type 0 marks a shop button: its name and picture come from the shop table, the
        // dictionary stores the shop ID, and clicks go to OpenShop. If the shop row has an error,
        // the button is still added with empty text and sprite.
        if (nSlk == 0)
        {
            CData_ShopActiveOpenTime_Element shop_active = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);
            if (!shop_active.GetError())
            {
                TemName = shop_active.m_ShopName;
                TemSp = shop_active.m_ShopPicture;
            }
            m_BtnUIInfos.Add(uiInfo, nShopID);
            UIEventListener.Get(uiInfo).onClick = OpenShop;
        }
        else
        {
            TemName = TemEnd.m_LableName;
            TemSp = TemEnd.m_PicLogo;
            // Activity buttons store their type and open through OpenAct.
            m_BtnUIInfos.Add(uiInfo, nSlk);
            UIEventListener.Get(uiInfo).onClick = OpenAct;
        }

        UIInfo.m_Label_ActInfo.text = TemName;
        UIInfo.m_Background_ActInfo.spriteName = TemSp;
        // The red point and selection marker start hidden; RefActBtnState sets them when a button
        // is opened.
        UIInfo.m_Sprite_Point.gameObject.SetActive(false);
        UIInfo.m_Sprite_SelOn.gameObject.SetActive(false);
    }

    private void showShopDec(int nShopID)
    {
        CData_ShopActiveOpenTime_Element TemEnd = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);
        if (!TemEnd.GetError())
        {
            m_UIinfo.m_Label_Dec1.text = TemEnd.m_ShopDis;
            string strTime = string.Empty;
            // The shop window shown is the formatted m_OpenDay followed by the formatted
            // m_LastTime.
            strTime = GetTimeFormat_Shop(TemEnd.m_OpenDay) + " - " + GetTimeFormat_Shop(TemEnd.m_LastTime);

            // m_LastTime holds year, month, day and hour in elements 0 to 3; minutes and seconds
            // are zero. Fewer than four elements would throw here.
            dt_End = new DateTime(TemEnd.m_LastTime[0], TemEnd.m_LastTime[1], TemEnd.m_LastTime[2], TemEnd.m_LastTime[3], 0, 0);
            // Called at once so the countdown is correct before the next Update tick.
            CalTime1s();


            m_UIinfo.m_Label_LastTime.text = strTime;
        }
    }

    private void showDec(int Index)
    {
        // An entry with an error leaves the previous description, time text and end time in place.
        CData_HolidayDate_Element TemEnd = CData_HolidayDate.GetInstance().GetValue_ByType(Index);
        if (TemEnd.GetError())
        {
            return;
        }
        m_UIinfo.m_Label_Dec1.text = TemEnd.m_HolidayRewardDis;
        string strTime = string.Empty;
        strTime = GetTimeFormat(TemEnd.m_StartDate) + " - " + GetTimeFormat(TemEnd.m_EndDate);

        // Dates are stored as one integer laid out as year times 1000000 plus month times 10000
        // plus day times 100 plus hour, so the divisions and remainders pull out each part.
        dt_End = new DateTime(TemEnd.m_EndDate / 1000000, TemEnd.m_EndDate % 1000000 / 10000, TemEnd.m_EndDate % 10000 / 100, TemEnd.m_EndDate % 100, 0, 0);
        CalTime1s();

        m_UIinfo.m_Label_LastTime.text = strTime;
    }

    private string GetTimeFormat_Shop(int[] nTime)
    {
        string strTemp = string.Empty;
        // Arrays shorter than four elements give an empty string, so the range label shows just
        // the separator on that side.
        if (nTime.Length < 4)
        {
            return strTemp;
        }
        int nMonth = nTime[1];
        int nYear = nTime[2];
        int nSec = nTime[3];

        // Each part is zero-padded to two digits; a value of 7 becomes "07".
        string strMon = (nMonth < 10) ? "0" + nMonth.ToString() : nMonth.ToString();
        string strDay = (nYear < 10) ? "0" + nYear.ToString() : nYear.ToString();
        string strSec = (nSec < 10) ? "0" + nSec.ToString() : nSec.ToString();

        //监测数据库中的表述方式
        CData_AttributeName_Element TemEnd = DataHelper.GetValue_ByIndex_AttributeName("FestivalActivityTimeShow");
        if (!TemEnd.GetError())
        {
            // The template from the attribute table fixes the order and wording; its "%d" slots
            // are filled with the three padded parts and "00". If the entry has an error, the
            // result stays empty.
            strTemp = SystemTextManager.ModifyString(TemEnd.m_Name, "%d", strMon, strDay, strSec, "00");
        }

        return strTemp;
    }

    private string GetTimeFormat(int nTime)
    {
        string strTemp = string.Empty;
        // Integer division makes this true only for values at or below -1000000000; every other
        // value, zero included, is formatted.
        if (nTime / 1000000000 < 0)
        {
            return strTemp;
        }
        // Reads month, day and hour from the packed integer in the same layout that showDec uses.
        int nMonth = nTime % 1000000 / 10000;
        int nDay = nTime % 10000 / 100;
        int nSec = nTime % 100;

        string strMon = (nMonth < 10) ? "0" + nMonth.ToString() : nMonth.ToString();
        string strDay = (nDay < 10) ? "0" + nDay.ToString() : nDay.ToString();
        string strSec = (nSec < 10) ? "0" + nSec.ToString() : nSec.ToString();

        //监测数据库中的表述方式
        CData_AttributeName_Element TemEnd = DataHelper.GetValue_ByIndex_AttributeName("FestivalActivityTimeShow");
        if (!TemEnd.GetError())
        {
            strTemp = SystemTextManager.ModifyString(TemEnd.m_Name, "%d", strMon, strDay, strSec, "00");
        }

        return strTemp;
    }

    /// <summary>
    /// OpenShop runs in the same order as OpenAct: update button markers, destroy old rows, set
    /// description and countdown, set m_nCurAct, then add one row per shop item.
    /// </summary>
    private void OpenShop(GameObject go)
    {
        RefActBtnState(go);
        CloseActUI();
        int nShopID = m_BtnUIInfos[go];

        showShopDec(nShopID);
        // From here on m_nCurAct is a shop ID, which OnBtnexchange sends as the shop to buy from.
        m_nCurAct = nShopID;
        Dictionary<int, CData_ShopActiveItem_Element> ShopActive = CData_ShopActiveItem.GetInstance().GetValue_ByShopType(nShopID);
        foreach (CData_ShopActiveItem_Element shopItem in ShopActive.Values)
        {
            AddActInfo(null, shopItem);
        }
    }

    private void OpenAct(GameObject go)
    {
        RefActBtnState(go);
        CloseActUI();
        // The button's stored value is the activity type, which also selects the reward table
        // below.
        int nSlkActID = m_BtnUIInfos[go];
        showDec(nSlkActID);

        m_nCurAct = nSlkActID;

        // For type 1 only the first N rewards are listed, where N is the whole number of days
        // between start and end. Example: a span of 6 days and 20 hours gives Days 6, so rewards 1
        // to 6 are shown and later ones skipped.
        if (nSlkActID == 1)
        {
            int nIdex = 0;
            int nHoliday = 0;
            CData_HolidayDate_Element TemSlk = CData_HolidayDate.GetInstance().GetValue_ByType(nSlkActID);

            if (TemSlk.GetError())
            {
                return;
            }

            int nStart = TemSlk.m_StartDate;
            int nEnd = TemSlk.m_EndDate;

            DateTime dt_1 = new DateTime(nEnd / 1000000, nEnd % 1000000 / 10000, nEnd % 10000 / 100, nEnd % 100, 0, 0);
            DateTime dt_2 = new DateTime(nStart / 1000000, nStart % 1000000 / 10000, nStart % 10000 / 100, nStart % 100, 0, 0);
            // dt_2 minus dt_1 is start minus end, so it is negated to get a positive day count.
            nHoliday = -dt_2.Subtract(dt_1).Days;

            Dictionary<int, CData_HolidayReward_Element> TempSlk
                = CData_HolidayReward.GetInstance().GetValue_ByType(nSlkActID);
            foreach (CData_HolidayReward_Element reward in TempSlk.Values)
            {
                nIdex++;
                if (nIdex > nHoliday)//1天送礼
                {
                    continue;
                }
                AddActInfo(reward, null);
            }
        }
        else
        {
            Dictionary<int, CData_HolidayReward_Element> TempSlk
                = CData_HolidayReward.GetInstance().GetValue_ByType(nSlkActID);
            foreach (CData_HolidayReward_Element reward in TempSlk.Values)
            {
                AddActInfo(reward, null);
            }
        }
    }

    public void RefMoney()
    {
        // Shows the two shared holiday currency counters; it needs m_UIinfo from InitView.
        m_UIinfo.m_Label_Coin1.text = UnitySystemConf.SystemData.m_iHolidayMoney1.ToString();
        m_UIinfo.m_Label_Coin2.text = UnitySystemConf.SystemData.m_iHolidayMoney2.ToString();
    }

    public void ShowAct()
    {
        // Destroys current rows before SelectActBtn reopens one; the open handlers clear them
        // again, which is harmless.
        CloseActUI();
        SelectActBtn();
    }

    public void SelectActBtn()
    {
        // With no previous choice, the first entry the enumeration yields is opened and the loop
        // stops, as shop or activity by whether its value is above 100.
        if (m_nCurAct == 0)
        {
            foreach (KeyValuePair<GameObject, int> RedPoint in m_BtnUIInfos)
            {
                UIFestivalActivityBtn actBtn = RedPoint.Key.GetComponent<UIFestivalActivityBtn>();
                if (actBtn != null && RedPoint.Value > 100)
                {
                    OpenShop(RedPoint.Key); break;
                }
                else if (actBtn != null)
                {
                    OpenAct(RedPoint.Key); break;
                }
            }
        }
        else
        {
            // Otherwise the button whose value equals m_nCurAct is reopened. If none matches, for
            // example after that shop closed, no list is opened and the panel stays empty.
            foreach (KeyValuePair<GameObject, int> RedPoint in m_BtnUIInfos)
            {
                if (m_nCurAct == RedPoint.Value)
                {
                    UIFestivalActivityBtn actBtn = RedPoint.Key.GetComponent<UIFestivalActivityBtn>();
                    if (actBtn != null && m_nCurAct > 100)
                    {
                        OpenShop(RedPoint.Key); break;
                    }
                    else if (actBtn != null)
                    {
                        OpenAct(RedPoint.Key); break;
                    }
                }
 
            }
        }
    }

    public bool RefRedPoint()
    {
        bool bIsMark = false;

        // Any shop with something affordable and not sold out returns true at once; the activity
        // checks are then skipped.
        CData_HolidayDate_Element TemEnd = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if (!TemEnd.GetError())
        {
            foreach (int nIndex in TemEnd.m_ActiveShopID)
            {
                bIsMark = GetRedPoint_ActShop_Mark(nIndex);
                if (bIsMark)
                    return bIsMark;
            }
        }

        // Otherwise the result is true when login, recharge or cash rewards have anything to
        // claim, checked in that order and short-circuited.
        bIsMark = GetRedPoint_Login_Mark() || GetRedPoint_Recharge_Mark() || IsCanGetReward();

        return bIsMark;
    }

    private bool GetRedPoint_Login_Mark()
    {
        bool bIsMark = false;
        // Login rewards use activity type 1; without its date entry nothing is marked.
        CData_HolidayDate_Element TemEnd = CData_HolidayDate.GetInstance().GetValue_ByType(1);
        if (TemEnd.GetError())
        {
            return bIsMark;
        }
        
        Dictionary<int, CData_HolidayReward_Element> RewardInfo = CData_HolidayReward.GetInstance().GetValue_ByType(1);
        foreach (CData_HolidayReward_Element arry in RewardInfo.Values)
        {
            // Bit m_Index minus 1 of m_ucHolidayFlag1 is set once that reward has been claimed;
            // index 1 maps to bit 0.
            bool bFlag = ((UnitySystemConf.SystemData.m_ucHolidayFlag1 & ((uint)(0x01 << (arry.m_Index - 1)))) != 0 );
            
            DateTime dt_2 = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
            int nStart = TemEnd.m_StartDate;
            DateTime dt_1 = new DateTime(nStart / 1000000, nStart % 1000000 / 10000, nStart % 10000 / 100, nStart % 100, 0, 0);
            TimeSpan ts2 = dt_1.Subtract(dt_2);

            // Whole days elapsed since the start hour, truncated. A reward with m_Value 3 becomes
            // claimable after 2 full days; m_Value 1 is claimable from the start.
            int nCutDay = -ts2.Days;
            // Marked when a reward has come due and is unclaimed; the loop stops at the first such
            // reward.
            bIsMark = nCutDay >= arry.m_Value - 1 && !bFlag;
            if(bIsMark)
            {
                break;
            }
        }
        return bIsMark;
    }

    private bool GetRedPoint_Recharge_Mark()
    {
        bool bIsMark = false;
        Dictionary<int, CData_HolidayReward_Element> RewardInfo = CData_HolidayReward.GetInstance().GetValue_ByType(2);
        foreach (CData_HolidayReward_Element arry in RewardInfo.Values)
        {
            // Each recharge reward owns one 4-bit counter, with claimed counts in m_uiHolidayFlag2
            // and earned counts in m_uiHolidayFlag3. A reward is pending when claimed is below
            // earned.
            int nHave = GetFlagNum(UnitySystemConf.SystemData.m_uiHolidayFlag2, (arry.m_Index - 1));
            int nNum = GetFlagNum(UnitySystemConf.SystemData.m_uiHolidayFlag3, (arry.m_Index - 1));
            bIsMark = nHave < nNum;
            if (bIsMark)
            {
                break;
            }
        }
        return bIsMark;
    }

    public bool IsCanGetReward()
    {
        bool bIsMark = false;
        // Rewards are matched by loop position rather than by m_Index: the nth reward in the table
        // checks bit n of m_usCashFlag.
        Dictionary<int, CData_HolidayReward_Element> RewardInfo = CData_HolidayReward.GetInstance().GetValue_ByType((int)eTypeFestivalActivity.eFA_Exchange);
        int nIndex = 0;
        foreach (CData_HolidayReward_Element arry in RewardInfo.Values)
        {
            // A clear bit means the reward has not been taken.
            bool bFlag = !CTools.Instance().GetFlagStateForUShort(UnitySystemConf.SystemData.m_usCashFlag, (ulong)nIndex);

            // The cash total must be strictly above the reward's threshold for it to count here.
            if (arry.m_Value < UnitySystemConf.SystemData.m_uiHolidayCash)
            {
                if (bFlag)
                {
                    bIsMark = true; break;
                }
            }
            nIndex++;
        }

        return bIsMark;
    }

    private bool GetRedPoint_ActShop_Mark(int nShopID)
    {
        bool bIsMark = false;

        // Shop marks need the type 0 entry to exist, like AddBtnUI.
        CData_HolidayDate_Element TemEnd = CData_HolidayDate.GetInstance().GetValue_ByType(0);
        if (TemEnd.GetError())
        {
            return bIsMark;
        }
        Dictionary<int, CData_ShopActiveItem_Element> HolidayShop = CData_ShopActiveItem.GetInstance().GetValue_ByShopType(nShopID);
        foreach (CData_ShopActiveItem_Element arry in HolidayShop.Values)
        {
            // Finds the progress entry for this item's shop and stores it in the shared
            // CurActShopInfo.
            for (int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; i++)
            {
                if (arry.m_ShopType == UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID)
                {
                    CurActShopInfo = UnitySystemConf.SystemData.m_ActShopListInfo[i];
                    break;
                }
            }

            int nHaveNum = 0;
            // Without a buy count list, or with a position past its end, the item counts as never
            // bought.
            if ((CurActShopInfo.m_BuyCnt != null) && arry.m_Position < CurActShopInfo.m_BuyCnt.Count)
            {
                nHaveNum = CurActShopInfo.m_BuyCnt[arry.m_Position];
            }

            int nMax = 0;
            nMax = arry.m_BuyLimite;
            // An item is marked when bought fewer times than its limit and the player holds its
            // price; the first such item ends the loop.
            bIsMark = (nHaveNum < nMax && IsEnougMoney(arry.m_MoneyID, arry.m_MoneyNum));
            if (bIsMark)
            {
                break;
            }
        }
        return bIsMark;
    }

    /// <summary>
    /// 添加每日礼物
    /// </summary>
    /// <param name="en"></param>
    private void AddActInfo(CData_HolidayReward_Element en, CData_ShopActiveItem_Element enShopActive)
    {
        // Exactly one of the two arguments is expected: a reward row when en is set, a shop row
        // when only enShopActive is set.
        if (en == null && enShopActive == null)
        {
            return;
        }

        // Type 1 rewards need the type 1 date entry; everything else, shop rows included, needs
        // the login entry, and the row is skipped if it has an error.
        CData_HolidayDate_Element TemEnd = CData_HolidayDate.GetInstance().GetValue_ByType(en != null && en.m_Type == 1 ? 1 : (int)eTypeFestivalActivity.eFA_Login);
        if (TemEnd.GetError())
        {
            return;
        }

        bool bType = false;
        if (en == null)
        {
            bType = true;
        }

        // Rows come from the prefab pool and are stacked 127 units apart starting at y 200: the
        // first at 200, the second at 73, the third at -54.
        GameObject uiInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_FestivalActivityInfo,null);
        UI_FestivalActivityInfoUI UIInfo = uiInfo.GetComponent<UI_FestivalActivityInfoUI>();

        uiInfo.transform.parent = m_UIinfo.m_Panel.transform;
        uiInfo.transform.localScale = Vector3.one;
        uiInfo.transform.localPosition = new Vector3(0f, 200f - m_nUIListInfoNum * 127, 0f);
        // The counter is incremented before the reward branches, so m_nUIListInfoNum minus 1 in
        // the cash branch is this row's zero-based position.
        ++m_nUIListInfoNum;
        uiInfo.SetActive(true);
        // Every optional button and label starts hidden, and each branch turns on only what its
        // state needs.
        UIInfo.m_ButtonGet.SetActive(false);
        UIInfo.m_ButtonRecharge.SetActive(false);
        UIInfo.m_ButtonGoto.SetActive(false);
        UIInfo.m_Sprite_Complete.gameObject.SetActive(false);
        UIInfo.m_Label_LastTime.gameObject.SetActive(false);

        // Group A1 holds the reward layout and A2 the shop layout; exactly one is visible.
        UIInfo.m_GameObject_FestivalA1.SetActive(!bType);
        UIInfo.m_GameObject_FestivalA2.SetActive(bType);

        UIInfo.m_GameObject_FestivalA3.SetActive(false);
        UIInfo.m_Sprite_Discount.gameObject.SetActive(false);
        UIInfo.m_Label_RewardPrice.gameObject.SetActive(false);
        if (bType)
        {
            //获取最大兑换值
            for (int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; i++)
            {
                if (enShopActive.m_ShopType == UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID)
                {
                    CurActShopInfo = UnitySystemConf.SystemData.m_ActShopListInfo[i];
                    break;
                }
            }

            int nHaveNum = 0;
            if ((CurActShopInfo.m_BuyCnt != null) && enShopActive.m_Position < CurActShopInfo.m_BuyCnt.Count)
            {
                nHaveNum = CurActShopInfo.m_BuyCnt[enShopActive.m_Position];
            }

            int nMax = 0;
            nMax = enShopActive.m_BuyLimite;
            // Both counters show bought over limit; which of them is visible depends on whether
            // m_BuyLimteAllServer is zero.
            UIInfo.m_Label_ConditionNum.text = nHaveNum.ToString() + "/" + nMax;
            UIInfo.m_Label_lackNum.text = nHaveNum.ToString() + "/" + nMax;
            UIInfo.m_Label_RewardCondition.gameObject.SetActive(enShopActive.m_BuyLimteAllServer > 0);
            UIInfo.m_Label_Rewardlack.gameObject.SetActive(0 == enShopActive.m_BuyLimteAllServer);
            UIInfo.m_Label_ConditionNum.gameObject.SetActive(enShopActive.m_BuyLimteAllServer > 0);
            UIInfo.m_Label_lackNum.gameObject.SetActive(0 == enShopActive.m_BuyLimteAllServer);

            // Exchange shows while under the limit and exhausted shows exactly at the limit; a
            // count above the limit shows neither.
            UIInfo.m_Button_exchange.SetActive(nHaveNum < nMax);
            UIInfo.m_Button_exhausted.SetActive(nMax == nHaveNum);

            // Shop rows are keyed by item position, which OnBtnexchange sends as the buy index.
            m_DayRewardUIInfos.Add(uiInfo, enShopActive.m_Position);
            m_DayRewardBtnUIInfos.Add(UIInfo.m_Button_exchange, enShopActive.m_Position);

            //打折显示
            UIInfo.m_Label_DiscountNum.text = (enShopActive.m_Discount / 10f).ToString();
            bool flagVersion = CLanguage.m_CurLanguageID == 6;
            if(!flagVersion)
                UIInfo.m_Label_DiscountNum.text = (-(100 - enShopActive.m_Discount)) + "%";
            UIInfo.m_Label_Discount.gameObject.SetActive(flagVersion);
            // The discount badge is hidden only for a discount of exactly 100.
            UIInfo.m_Sprite_Discount.gameObject.SetActive((!(enShopActive.m_Discount == 100)));

            //道具
            GameObject temIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,null);
            temIcon.transform.parent = UIInfo.m_ExchangeItem.transform;
            float Factor = 1.0f;
            temIcon.transform.localScale = new Vector3(Factor, Factor, Factor);
            temIcon.transform.localPosition = Vector3.zero;
            temIcon.SetActive(true);
            temIcon.AddComponent<UIEquipPro>().SetItemPro(enShopActive.m_MoneyID);
            temIcon.GetComponent<UIEquipPro>().ShowNum(enShopActive.m_MoneyNum);
            temIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = 
                CData_Item.GetInstance().GetValue_ByItemID(enShopActive.m_MoneyID).m_ItemName;
            UIEventListener.Get(temIcon).onPress = IconPress;
            bool bEnough = IsEnougMoney(enShopActive.m_MoneyID, enShopActive.m_MoneyNum);
            UISprite temSprite = temIcon.GetComponent<UISprite>();
            if (temSprite != null)
            {
                // The price icon turns black when IsEnougMoney reports the player cannot pay.
                temSprite.color = bEnough ? Color.white : Color.black;
            }

            //产出
            Dictionary<int, int> TemItem = new Dictionary<int, int>();
            TemItem.Add(enShopActive.m_ItemID, enShopActive.m_ItemNum);
            int nIndex = 0;
            foreach (KeyValuePair<int, int> item in TemItem)
            {
                if (item.Key != 0)
                {
                    GameObject Icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,null);
                    Icon.transform.parent = UIInfo.m_Item.transform;
                    float Factor1 = 1.0f;
                    Icon.transform.localScale = new Vector3(Factor1, Factor1, Factor1);
                    Icon.transform.localPosition = new Vector3(Icon.transform.position.x + 100 * nIndex, Icon.transform.position.y, 0f);
                    Icon.SetActive(true);
                    Icon.AddComponent<UIEquipPro>().SetItemPro(item.Key);
                    Icon.GetComponent<UIEquipPro>().ShowNum(item.Value);
                    Icon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
		            UIEventListener.Get(Icon).onPress = IconPress;

                    nIndex++;
                }
            }
            
        }
        else
        {
            bool bGetState = false;
            string strTime = string.Empty;
            if (en.m_Type == 1)
            {
                // The claimed bit is read the same way as in GetRedPoint_Login_Mark, so the button
                // matches the red point.
                bGetState = (UnitySystemConf.SystemData.m_ucHolidayFlag1 & ((uint)(0x01 << (en.m_Index - 1)))) != 0;
                
                DateTime dt_2 = CTools.Instance().GetServerTm();
                int nStart = TemEnd.m_StartDate;
                DateTime dt_1 = new DateTime(nStart / 1000000, nStart % 1000000 / 10000, nStart % 10000 / 100, nStart % 100, 0, 0);
                TimeSpan ts2 = dt_1.Subtract(dt_2);

                // Whole days since the start, from GetServerTm, not the server-zone conversion
                // used in GetRedPoint_Login_Mark.
                int nCutDay = -ts2.Days;
                bool bIsMark = nCutDay >= en.m_Value - 1;
                UIButton temState = UIInfo.m_ButtonGet.GetComponent<UIButton>();
                if (temState != null)
                {
                    // The claim button stays visible but disabled until its day arrives, and is
                    // replaced by the complete sprite once claimed.
                    temState.isEnabled = bIsMark && !bGetState; 
                }
                UIInfo.m_ButtonGet.SetActive(!bGetState);
                UIInfo.m_Sprite_Complete.gameObject.SetActive(bGetState);

                CData_AttributeName_Element TemData = DataHelper.GetValue_ByIndex_AttributeName("FestivalTitle1");
                // The title text fills the "%d" slot of FestivalTitle1 with the reward's day
                // value.
                strTime = SystemTextManager.ModifyString(TemData.m_Name, "%d", en.m_Value);
                m_DayRewardBtnUIInfos.Add(UIInfo.m_ButtonGet, en.m_Index);
            }
            else if (en.m_Type == 2)
            {
                int nHave = GetFlagNum(UnitySystemConf.SystemData.m_uiHolidayFlag2, (en.m_Index - 1));
                int nNum = GetFlagNum(UnitySystemConf.SystemData.m_uiHolidayFlag3, (en.m_Index - 1));
                // Claimable when claimed is below earned, the same nibble test as
                // GetRedPoint_Recharge_Mark.
                bool bBoy = nHave < nNum;
                int nCount = en.m_MaxNum;

                UIInfo.m_ButtonGet.SetActive(bBoy);
                // Shows earned over the reward's maximum count.
                string strHaveInfo = nNum + "/" + nCount;
                UIInfo.m_Label_LastTime.text =  strHaveInfo;
                UIInfo.m_Label_LastTime.gameObject.SetActive(true);
                // The recharge button shows when nothing is claimable but the claimed count is
                // still under the maximum; complete shows once claimed reaches the maximum.
                UIInfo.m_ButtonRecharge.SetActive(!bBoy && (nHave < nCount));
                UIInfo.m_Sprite_Complete.gameObject.SetActive(nHave >= nCount);

                // Parses m_Dis when it is present and discards the result. Text that is not a
                // number is ignored here.
                int nDis;
                if (!string.IsNullOrEmpty(en.m_Dis)) int.TryParse(en.m_Dis, out nDis);
                m_DayRewardBtnUIInfos.Add(UIInfo.m_ButtonGet, en.m_Index);
            }
            else
            {
                // Any other type is shown as a cash target with a progress bar and its own get,
                // charge and got buttons.
                UIInfo.m_GameObject_FestivalA3.SetActive(true);
                UIInfo.m_Button_noget.SetActive(false);
                UIInfo.m_Button_got.SetActive(false);
                UIInfo.m_Button_get.SetActive(false);
                UIInfo.m_Button_charge.SetActive(false);

                UIInfo.m_GameObject_AchievementInfo.SetActive(true);
                UIInfo.m_Label_AchievementTarget.text = en.m_Value.ToString();
                int cashno = (int)UnitySystemConf.SystemData.m_uiHolidayCash;
                int cashmax = en.m_Value;
                // Progress is capped at the target. Example: a target of 500 with 650 cash shows
                // "500 / 500" and a full bar.
                if (cashno > cashmax)
                    cashno = cashmax;
                UIInfo.m_Label_AchievementProgress.text = cashno + " / " + cashmax;
                UIInfo.m_AchievementBar.value = (float)cashno / (float)cashmax;

                // Bit position is this row's zero-based place in the list, which lines up with
                // IsCanGetReward's position count when rows are added in table order.
                bool bIsMark = !CTools.Instance().GetFlagStateForUShort(UnitySystemConf.SystemData.m_usCashFlag, (ulong)m_nUIListInfoNum - 1);
                // Charge shows while cash is below the target; once the target is reached, get
                // shows if the bit is clear, otherwise the bar is hidden and got shows.
                if (en.m_Value > UnitySystemConf.SystemData.m_uiHolidayCash)
                {
                    UIInfo.m_Button_charge.SetActive(true);
                }
                else if (bIsMark)
                {
                    UIInfo.m_Button_get.SetActive(true);
                }
                else
                {
                    UIInfo.m_AchievementBar.gameObject.SetActive(false);
                    UIInfo.m_Button_got.SetActive(true);
                }

                m_DayRewardBtnUIInfos.Add(UIInfo.m_Button_get, en.m_Index);

                
            }
            // Only type 1 sets strTime, so rows of other types show an empty title.
            UIInfo.m_Label_InfoName1.text = strTime;

            //奖励
            Dictionary<int, int> TemReward = new Dictionary<int, int>();

            // The diamond reward is listed under item key 50 ahead of the two free rewards.
            if (en.m_FreeRewardDiamond > 0)
                TemReward.Add(50, en.m_FreeRewardDiamond);
            // Each free reward is a pair of item ID and count. Zero IDs and IDs already listed are
            // skipped, which also keeps Add from throwing on a duplicate key.
            if (!TemReward.ContainsKey( en.m_FreeReward1[0]) && en.m_FreeReward1[0] != 0)
                TemReward.Add(en.m_FreeReward1[0], en.m_FreeReward1[1]);
            if (!TemReward.ContainsKey(en.m_FreeReward2[0]) && en.m_FreeReward2[0] != 0)
                TemReward.Add(en.m_FreeReward2[0], en.m_FreeReward2[1]);

            int nIndex = 0;
            foreach (KeyValuePair<int, int> item in TemReward)
            {
                if (item.Key != 0)
                {
                    GameObject Icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,null);
                    Icon.transform.parent = UIInfo.m_RewardItemPos.transform;

                    float Factor = 0.9f;
                    Icon.transform.localScale = new Vector3(Factor, Factor, Factor);
                    // Reward icons are placed 100 units apart in insertion order, at 0.9 scale.
                    Icon.transform.localPosition = new Vector3(Icon.transform.position.x + 100 * nIndex, Icon.transform.position.y, 0f);
                    Icon.SetActive(true);
                    Icon.AddComponent<UIEquipPro>().SetItemPro(item.Key);
                    Icon.GetComponent<UIEquipPro>().ShowNum(item.Value);
                    Icon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
                    UIEventListener.Get(Icon).onPress = IconPress;

                    nIndex++;
                }
            }

            m_DayRewardUIInfos.Add(uiInfo, en.m_Index);
        }

        // All five row buttons get handlers even when hidden; only the one stored in
        // m_DayRewardBtnUIInfos resolves to an index in its handler.
        UIEventListener.Get(UIInfo.m_Button_get).onClick = OnBtnGet;
        UIEventListener.Get(UIInfo.m_Button_charge).onClick = OnBtnCharge;
        UIEventListener.Get(UIInfo.m_Button_exchange).onClick = OnBtnexchange;
        UIEventListener.Get(UIInfo.m_ButtonGet).onClick = OnBtnGet;
        UIEventListener.Get(UIInfo.m_ButtonRecharge).onClick = OnBtnCharge;
    }

    public bool IsEnougMoney(int nMoneyID, int nSelfMoneyNum)
    {
        bool bEnough = true;

        // The money kind decides which balance is checked; plain items are counted in the bag.
        MoneyID eTemp = CTools.Instance().GetGetMoney(nMoneyID);
        switch (eTemp)
        {
            case MoneyID.Money_ID_None:
                int bagNum = StaticMethod.GetItemNumInBag(nMoneyID);
                bEnough = bagNum >= nSelfMoneyNum;
                break;
            case MoneyID.Money_ID_Gold:
                bEnough = UnitySystemConf.SystemData.m_uiGold >= nSelfMoneyNum;
                break;
            case MoneyID.Money_ID_Diamond:
                bEnough = UnitySystemConf.SystemData.m_uiDamond >= nSelfMoneyNum;
                break;
            case MoneyID.Money_ID_HolidayMoney1:
                bEnough = UnitySystemConf.SystemData.m_iHolidayMoney1 >= nSelfMoneyNum;
                break;
            case MoneyID.Money_ID_HolidayMoney2:
                bEnough = UnitySystemConf.SystemData.m_iHolidayMoney2 >= nSelfMoneyNum;
                break;
            // Kinds not listed keep the initial true, so they are always treated as affordable.
            default:
                break;
        }
        return bEnough;
    }
    public void IconPress(GameObject go, bool bIsPress)
    {
        // The tip opens on press and closes on release. It reads UIEquipPro, which every icon
        // receives when it is created.
        if (bIsPress)
        {
            ShowTip.Instance.Start(
                                   go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID,
                                   DescTipType.Item,
                                   go.transform,
                                   true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    private int GetFlagNum(uint uiFlag, int nIndex)
    {
        // Counters are packed 4 bits each, lowest first, so index n reads bits 4n to 4n+3.
        // Example: 0x530 at index 1 shifts to 0x53, and masking gives 3. Indexes 0 to 7 cover the
        // eight nibbles of a uint.
        uiFlag >>= (nIndex * 4);
        int nRet = (int)(uiFlag & 0x0f);

        return nRet;
    }

    /// <summary>
    /// 请求数据刷新
    /// </summary>
    public void SendGetHolidayInfo()
    {
        // The request carries no fields; the message kind alone asks for holiday data.
        CSMsgRequestGetHoliday Guest = new CSMsgRequestGetHoliday();
        object[] param = new object[] { Guest };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_HOLIDAY, param);
    }

    public void RefItemNum()
    {
        // Adds one purchase at the position from the last exchange click, on the entry last stored
        // in CurActShopInfo.
        if (CurActShopInfo.m_BuyCnt != null)
        {
            CurActShopInfo.m_BuyCnt[m_CurShopItemIndex] += 1;
        }
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnGet(GameObject go)
    {
        // The clicked button must be in m_DayRewardBtnUIInfos, or the indexer throws
        // KeyNotFoundException.
        int nIndex = m_DayRewardBtnUIInfos[go];
        CSMsgRequestGetHolidayReward Guest = new CSMsgRequestGetHolidayReward();
        // The activity type and index are cast to byte, so values above 255 wrap.
        Guest.ucType = (byte)m_nCurAct;//狂欢活动类型
        Guest.ucIndex = (byte)nIndex;

        object[] param = new object[] { Guest };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_HOLIDAY_REWARD, param);
        // Keeps the scroll position for the next list rebuild, which resets it to true.
        bResetScrollView = false;
    }
    /// <summary>
    /// 兑换商品
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnexchange(GameObject go)
    {
        int nIndex = m_DayRewardBtnUIInfos[go];
        int nShopID = m_nCurAct;
        // Saved so RefItemNum can bump the bought count for this item.
        m_CurShopItemIndex = nIndex;
        CSMsgRequestBuyActShop Guest = new CSMsgRequestBuyActShop();
        // m_nCurAct holds the shop ID here because OpenShop set it.
        Guest.m_ucShopID = (byte)nShopID;
        Guest.m_ucIndex = (byte)nIndex;

        object[] param = new object[] { Guest };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUY_ACT_SHOP, param);
        bResetScrollView = false;
    }
    /// <summary>
    /// 打开充值界面
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnCharge(GameObject go)
    {
        // Closes this panel first, then opens the recharge frame.
        Close(null);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
    }

    private void CloseActUI()
    {
        // Resetting the counter makes the next AddActInfo row start again at the top position.
        m_nUIListInfoNum = 0;
        foreach (GameObject dayRewardObj in m_DayRewardUIInfos.Keys)
        {
           GameObject.Destroy(dayRewardObj);
        }
        m_DayRewardUIInfos.Clear();
        // Button entries point into the destroyed rows, so both maps are cleared together.
        m_DayRewardBtnUIInfos.Clear();
    }

    private void RefActBtnState(GameObject go)
    {
        // A one-time flag: the scroll reset is skipped once after a request, then restored to
        // true.
        if (bResetScrollView)
        {
            UIScrollView scTemp = m_UIinfo.m_Panel.GetComponent<UIScrollView>();
            if (scTemp != null)
            {
                scTemp.ResetPosition();
            }
        }
        bResetScrollView = true;

        foreach (KeyValuePair<GameObject, int> RedPoint in m_BtnUIInfos)
        {
            UIFestivalActivityBtn actBtn = RedPoint.Key.GetComponent<UIFestivalActivityBtn>();
            if (actBtn != null)
            {
                // Only the clicked button shows the selection marker; red points are recomputed
                // for every button on each selection.
                actBtn.m_Sprite_SelOn.gameObject.SetActive(RedPoint.Key == go);
                bool bIsMark = false;
                // Values 1, 2 and 3 map to the login, recharge and cash checks; any other value is
                // passed on as a shop ID.
                if (RedPoint.Value == 1)
                {
                    bIsMark = GetRedPoint_Login_Mark();
                }
                else if (RedPoint.Value == 2)
                {
                    bIsMark = GetRedPoint_Recharge_Mark();
                }
                else if (RedPoint.Value == 3)
                {
                    bIsMark = IsCanGetReward();
                }
                else
                {
                    bIsMark = GetRedPoint_ActShop_Mark(RedPoint.Value);
                }
                actBtn.m_Sprite_Point.gameObject.SetActive(bIsMark);
            }

        }
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    private void CalTime1s()
    {
        DateTime dt_2 = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        DateTime dt_1 = dt_End;
        // Now minus end is negative while time remains, so each component is negated. Example: 1
        // day 3 hours 5 minutes 9 seconds left gives "1 <day word> 03:05:09".
        TimeSpan ts2 = dt_2.Subtract(dt_1);
        string strTime = string.Empty;
        int nCutDec = -ts2.Hours;
        int nCutMin = -ts2.Minutes;
        int nCutSec = -ts2.Seconds;
        int nCutDay = -ts2.Days;
        // Once the end has passed, the span turns positive and the label shows "0" instead of a
        // countdown.
        if (ts2.TotalSeconds > 0)
        {
            m_UIinfo.m_Label_Countdown.text = "0";
            return;
        }

        if (nCutDay >= 0 && -ts2.TotalSeconds >= 0)
        {
            // The day part is omitted when under a full day remains, leaving only hours, minutes
            // and seconds.
            if (-ts2.Days > 0)
            {
                strTime = (-ts2.Days).ToString() + " " + strDay + " ";
            }
            if(nCutDec<10)
            {
                strTime += "0" + nCutDec.ToString() + ":";
            }
            else
            {
                strTime += nCutDec.ToString() + ":";
            }
            if (nCutMin < 10)
            {
                strTime += "0" + nCutMin.ToString() + ":";
            }
            else
            {
                strTime += nCutMin.ToString() + ":";
            }
            if (nCutSec < 10)
            {
                    strTime += "0" + nCutSec.ToString();
            }
            else
            {
                    strTime += nCutSec.ToString();
            }
        }
        // The formatted time fills the "%d" that InitView appended to strTimeText.
        m_UIinfo.m_Label_Countdown.text = SystemTextManager.ModifyString(strTimeText, "%d", strTime);
    }

    public override void Update()
    {
        // Time.time is in seconds, so the countdown refreshes at most once per second, at the
        // first frame after a full second has passed.
        if (Time.time - fTimeTemp1s > 1)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
    }

    private enum eTypeFestivalActivity
    {
        eFA_Login = 0,      //登录
        eFA_Recharge = 1,   //充值
        eFA_HalfBuy = 2,    //折扣购
        eFA_Exchange = 3,   //兑换
        eFA_Max
    }

    /// <summary>
    /// Holds the sprite and label references of a left-column button, so each clone's background,
    /// name, red point and selection marker can be set through GetComponent.
    /// </summary>
    public class UIFestivalActivityBtn : MonoBehaviour
    {
        public UISprite m_Background_ActInfo;
        public UILabel m_Label_ActInfo;
        public UISprite m_Sprite_Point;
        public UISprite m_Sprite_SelOn;
    }
}
