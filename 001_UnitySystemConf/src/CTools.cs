/*
 * Collects client helper routines in one lazily created object: bit flags on bytes, ushorts and
 * uints, conversions between Unix seconds, server wall time and device local time, countdown text,
 * table lookups for rewards, prices, colours, icons, PVP season and activity shop windows, hero
 * strength sums, the back-key handler, and price and login JSON string handling. Most time helpers
 * share the static nResetHour and fields of UnitySystemConf.SystemData such as the time zone, the
 * game start server seconds, the create time and the open server time. GetSeverTime estimates
 * current server Unix seconds. GetServerTm and TransTimeToServerZone add the server zone offset to
 * get server wall time, and the season, shop and activity checks compare against those results.
 * Reach the object through Instance() so that nResetHour is read from the parameter table before
 * any reset-hour arithmetic runs; until it loads, that arithmetic uses -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using UnityEngine;
using LitJson;

/// <summary>
/// 客户端的辅助函数集
/// </summary>
public class CTools
{
    /// <summary>
    /// Single shared object, created on the first Instance() call and reused after that.
    /// </summary>
    public static CTools tools;

    /// <summary>
    /// Unix epoch, used as the base that second counts are added to with AddSeconds and as the
    /// origin for timestamp spans.
    /// </summary>
    public static DateTime dataTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
    /// <summary>
    /// Hour of the server day at which daily content resets. -1 means it is not loaded yet or the
    /// config value was missing or not numeric.
    /// </summary>
    public static int nResetHour = -1;

    /// <summary>
    /// Returns the shared object and loads nResetHour while it is still -1. Because a failed load
    /// stores -1 again, later calls retry the lookup, so a config that was not ready on the first
    /// call is picked up later.
    /// </summary>
    public static CTools Instance()
    {
        if (tools == null)
        {
            tools = new CTools();
        }

        if(nResetHour == -1)
        {
            CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ResetHour");
            // int.TryParse writes 0 when it fails, so the explicit reset to -1 is needed to keep
            // the "not loaded" marker instead of a reset hour of 0.
            if (element.GetError() || !int.TryParse(element.m_Value, out nResetHour))
            {
                nResetHour = -1;
            }
        }

        return tools;
    }

    /// <summary>
    /// Returns -1 when the reset hour has not been loaded.
    /// </summary>
    public int GetResetHour()
    {
        return nResetHour;
    }
    /// <summary>
    /// 按1字节为基础的操作
    /// </summary>
    private ulong Div8(ulong Pos)
    {
        return (Pos >> 3);
    }
    /// <summary>
    /// Position of bit Pos inside its byte, e.g. bit 13 is bit 5.
    /// </summary>
    private ulong Mod8(ulong Pos)
    {
        return (Pos & 0x7);
    }
    /// <summary>
    /// Tests bit Flag counted across the whole array, e.g. Flag 13 checks bytearray[1] against mask
    /// 0x20. A Flag past the array's end throws IndexOutOfRangeException.
    /// </summary>
    public bool GetFlagStateForByteArray(byte[] bytearray, ulong Flag)
    {
        return (bytearray[Div8(Flag)] & (1 << (byte)(Mod8(Flag)))) > 0;
    }
    /// <summary>
    /// Sets bit Flag in the caller's array in place and returns that same array. Bits are only set
    /// here, never cleared.
    /// </summary>
    public byte[] SetFlagStateForByteArray(byte[] bytearray, ulong Flag)
    {
        bytearray[Div8(Flag)] |= (byte)(1 << (byte)(Mod8(Flag)));
        return bytearray;
    }
    /// <summary>
    /// Only Flag mod 8 is used, so Flag 10 tests bit 2.
    /// </summary>
    public bool GetFlagStateForByte(byte byteTemp, ulong Flag)
    {
        return (byteTemp & (1 << (byte)(Mod8(Flag)))) > 0;
    }
    public byte SetFlagStateForByte(byte byteTemp, ulong Flag)
    {
        byteTemp |= (byte)(1 << (byte)(Mod8(Flag)));
        return byteTemp;
    }
	/// <summary>
	/// Flag is used directly as the bit index with no mod 8, so meaningful values are 0 to 15.
	/// </summary>
	public bool GetFlagStateForUShort(ushort ushortTemp, ulong Flag)
    {
        return (ushortTemp & (1 << (ushort)(Flag))) > 0;
    }
    /// <summary>
    /// Returns a copy with bit Flag set. The argument is a value, so the caller must store the
    /// result.
    /// </summary>
    public ushort SetFlagStateForUShort(ushort ushortTemp, ulong Flag)
    {
        ushortTemp |= (ushort)(1 << (ushort)(Flag));
        return ushortTemp;
    }
	/// <summary>
	/// Casting to int keeps the bit pattern, so bit 31 still tests correctly: 0x80000000 with
	/// thisBit 31 gives int.MinValue &amp; int.MinValue, which is not zero.
	/// </summary>
	public bool GetBitFlag(uint uiNum, int thisBit)
    {
        return ((int)uiNum & (1 << thisBit)) != 0;
    }
    /// <summary>
    /// Returns uiNum with bit index set. The uint shift keeps bit 31 positive.
    /// </summary>
    public uint SetBitFlag(uint uiNum, int index)
    {
        uiNum = (uiNum | ((uint)1 << index));
        return uiNum;
    }
    /// <summary>
    /// Same computation as GetBitFlag.
    /// </summary>
    public bool GetBitFlag_UInt32(uint uiNum, int thisBit)
    {
        return ((int)uiNum & (1 << thisBit)) != 0;
    }

    /// <summary>
    /// Same computation as SetBitFlag.
    /// </summary>
    public uint SetBitFlag_UInt32(uint uiNum, int thisBit)
    {
        uint ret = uiNum |( (uint)(1) << thisBit);
        return ret;
    }
    /// <summary>
    /// Unix seconds as a decimal string. dt is first converted to UTC, and Convert.ToInt64 rounds
    /// fractional seconds to the nearest whole second, e.g. one minute after the epoch in UTC gives
    /// "60".
    /// </summary>
    public string GenerateTimeStamp(DateTime dt)
    {
        TimeSpan ts = dt.ToUniversalTime() - dataTime;
        return Convert.ToInt64(ts.TotalSeconds).ToString();
    }
    /// <summary>
    /// Same count as a uint. Convert.ToUInt32 throws OverflowException when the span is negative
    /// (before 1970) or above uint.MaxValue.
    /// </summary>
    public uint GenerateTimeStamp_Int64(DateTime dt)
    {
        TimeSpan ts = dt.ToUniversalTime() - dataTime;
        return Convert.ToUInt32(ts.TotalSeconds);
    }
    /// <summary>
    /// Does nothing unless CGMCmd.s_ShowSkillName is set. Empty text is skipped. The coroutine is
    /// started on GameAllEx.Instance because StartCoroutine is a MonoBehaviour method and CTools is
    /// not one.
    /// </summary>
    public void playTextEffect(string showString, float fTime)
    {
		if(!CGMCmd.s_ShowSkillName)
		{
			return ;
		}
        if (showString != string.Empty)
        {
            GameAllEx.Instance.StartCoroutine(this.NumberEffect(showString, fTime));
        }
    }

    /// <summary>
    /// The number is created at once. The one-second wait afterwards only keeps the coroutine alive
    /// and does not delay the display.
    /// </summary>
    private IEnumerator NumberEffect(string showString, float fTime)
    {
        UINumber.CreatUINumberForFight(showString, fTime);
        yield return new WaitForSeconds(1f);
    }

    public int GetCreateDay()
    {
        //创建天
        int nCreateDay = 0;
        DateTime dtCreateTime = dataTime;
        dtCreateTime = dtCreateTime.AddSeconds((double)UnitySystemConf.SystemData.m_uiCreateTime).ToLocalTime();
        return nCreateDay;
    }
	
	/// <summary>
	/// Counts how many reset boundaries lie between two Unix times, where a day starts at
	/// nResetHour in the server zone. Each time is shifted by the zone offset minus the reset hour
	/// and then divided by 86400. Example with zone 8 and reset hour 5: tOld 0 gives
	/// (0+28800-18000)/86400 = 0, tNew 86400 gives 97200/86400 = 1, so the result is 1.
	/// </summary>
	public int GetDayInterval(uint tOldTime,uint tNewTime,int iOffSetTime)
    {
        int hour = nResetHour*3600;
        DateTime dtCreateTime = dataTime;
        DateTime dtNewTime;

        dtCreateTime = dtCreateTime.AddSeconds(UnitySystemConf.SystemData.m_uiCreateTime).ToLocalTime();
        dtNewTime = dataTime;
        dtNewTime = dtNewTime.AddSeconds((double)tNewTime).ToLocalTime();

        // m_iTimeZone holds whole hours, converted here to seconds.
        int timeZone = UnitySystemConf.SystemData.m_iTimeZone*3600;
        uint tOld = (uint)((long)tOldTime + timeZone - hour) / 86400u;//24 * 60 * 60;
        uint tNew = (uint)((long)tNewTime + timeZone - hour) / 86400u;//24 * 60 * 60;
        uint tInterval = 0;
        

        // When tNew is not later than tOld in day terms, the interval stays 0, so the result is
        // never negative.
        if (tNew > tOld)
        {
            tInterval = tNew - tOld;
        }

        return (int)tInterval;
    }
    /// <summary>
    /// Turns Unix seconds into server wall time. nDefaultTimeZone is minus the zone in minutes and
    /// nCurTimeZone is 0, so the net change is +m_iTimeZone*3600 seconds, e.g. zone 8 adds 28800.
    /// The result has DateTimeKind.Unspecified and should only be compared with other server wall
    /// times.
    /// </summary>
    public DateTime TransTimeToServerZone(int tTime)
    {
        int nDefaultTimeZone = -60*UnitySystemConf.SystemData.m_iTimeZone;
        int nCurTimeZone = 0;
        tTime = tTime + (nCurTimeZone - nDefaultTimeZone) * 60;
        DateTime dtCreateTime = dataTime;
        dtCreateTime = dtCreateTime.AddSeconds(tTime);
        return dtCreateTime;
    }

    //nHour  是该小时对服务器时间偏移后的小时, 返回值为以该时间为服务器时间的当前本机时间
    public int ChangeTimeByTimeZone(int nHour)
    {
        TimeZone zone = TimeZone.CurrentTimeZone;
        int nCurHour = zone.GetUtcOffset(DateTime.Now).Hours;
       
        int nLocalHour = nHour - (UnitySystemConf.SystemData.m_iTimeZone - nCurHour);

        while (nLocalHour >= 24)
            nLocalHour -= 24;

        while (nLocalHour < 0)
            nLocalHour += 24;

        return nLocalHour;
    }

    //输入一个以服务器时间为基准的删除日期部分的时间, 然后根据本地时区输出本地时间值
    public string ChangeTimeByTimeZoneEx(int nHour)
    {
        DateTime dtCur = GetServerTm();//当前时间(服务器时间,如果有日期,去除日期部分 
        // How far the server wall clock is ahead of the device clock, fractions included.
        TimeSpan ts = dtCur.Subtract(DateTime.Now);//当前时间与本地时间的差值 
        // Epoch minus that lead, so adding nHour below lands on the local clock reading for server
        // hour nHour. Example: server 7 hours ahead and nHour 20 give 17:00 on the day before the
        // epoch, plus 20 hours, which is 13:00.
        DateTime dt = new DateTime(1970, 1, 1).Add(-ts);//本地时间

        dt = dt.AddHours(nHour);

        string sTime = dt.ToString("HH:mm");
        return sTime;
    }

    //输入一个以服务器时间为基准的删除日期部分的小时字符串, 然后根据本地时区输出本地时间值
    public string ChangeTimeByTimeZoneByHourStr(string strHour)
    {
        int nHour = -1;

        string[] vecHour = strHour.Split(':');

        if (vecHour.Length > 1)
        {
            if (!int.TryParse(vecHour[0], out nHour))
            {
                return string.Empty;
            }
        }

        if (nHour == -1)
            return string.Empty;

        return ChangeTimeByTimeZoneEx(nHour);
    }

    /// <summary>
    /// Shifts server time back by the reset hour, so early hours still count as the previous day
    /// and possibly the previous month. An even month selects reward type 2 and an odd month type
    /// 1. Example: 03:00 on the first of an odd month with reset hour 5 falls into the preceding
    /// even month, so type 2 is used.
    /// </summary>
    public CData_MonthReward_Element GetValue_ByDays(int nDay)
    {
        DateTime dt = GetServerTm();
        dt = dt.AddHours(-nResetHour);
        int nType = 1;
        if (dt.Month % 2 == 0)
        {
            nType = 2;
        }
        CData_MonthReward_Element element = CData_MonthReward.GetInstance().GetValue_ByTypeAndDays(nType, nDay);
        return element;
    }
    #region FormatBoardRanking

    /// <summary>
    /// nTime 格式200904231200 20090423 12 00 
    /// </summary>
    public DateTime GetTime(int nTime)
    {
        
        // Splits the int as decimal digits yyyyMMddHH (ten digits). For a value ending in 042312,
        // the month is 4, the day 23 and the hour 12, with minutes and seconds 0. Out-of-range
        // parts make the DateTime constructor throw ArgumentOutOfRangeException.
        DateTime dt = new DateTime(nTime / 1000000, nTime % 1000000 / 10000, nTime % 10000 / 100, nTime % 100, 0, 0);

        return dt;
    }
    /// <summary>
    /// Formats ts_smc, which is "now minus end" and so negative while the end is ahead. All parts
    /// are negated to give "[D Day ]HH:MM:SS", with the day label taken from the AttributeName row
    /// "Day". Example: 1 day 2 h 3 min 4 s remaining gives "1 Day 02:03:04". Once the end has
    /// passed, the padding block is skipped, and the result is "0" if the span has a nonzero
    /// seconds part and empty otherwise.
    /// </summary>
    public string GetCountDownTextEx(TimeSpan ts_smc)
    {
        string sDay = " ";

        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!element.GetError())
        {
            sDay = element.m_Name;
        }

        string sTime = string.Empty;
        int nHour = -ts_smc.Hours;
        int nMin = -ts_smc.Minutes;
        int nSec = -ts_smc.Seconds;
        int nDay = -ts_smc.Days;
        //补0操作
        //补秒的0
        if (nSec < 0)
        {
            sTime = "0";
        }


        // Components of a TimeSpan share its sign, so this block runs only while the end is now or
        // ahead.
        if (nDay >= 0 && -ts_smc.TotalSeconds >= 0)
        {
            if ((-ts_smc.Days) > 0)
            {
                // Assigning here, not appending, replaces the value set above before the day count
                // is written.
                sTime = nDay + " " + sDay + " ";
            }
            if (nHour < 10)
            {
                sTime += "0" + nHour.ToString() + ":";
            }
            else
            {
                sTime += nHour.ToString() + ":";
            }
            if (nMin < 10)
            {
                sTime += "0" + nMin.ToString() + ":";
            }
            else
            {
                sTime += nMin.ToString() + ":";
            }

            if (nSec < 10)
            {
                sTime += "0" + nSec.ToString();
            }
            else
            {
                sTime = sTime + nSec;
            }
        }

        return sTime;
    }

    public string GetCountDownText(DateTime dt_End)
    {
        // Both sides are server wall time, so the zone offset cancels in the subtraction.
        TimeSpan ts_smc = TransTimeToServerZone((int)(GetSeverTime())).Subtract(dt_End);

        return GetCountDownTextEx(ts_smc);
    }
    /// <summary>
    /// nTime is the packed yyyyMMddHH form read by GetTime.
    /// </summary>
    public string GetCountDownText(int nTime)
    {
        DateTime dt_End = GetTime(nTime);
        TimeSpan ts_smc = TransTimeToServerZone((int)(GetSeverTime())).Subtract(dt_End);

        return GetCountDownTextEx(ts_smc);
    }


    /// <summary>
    /// Uses the same month parity rule as GetValue_ByDays and returns how many reward rows that
    /// month's type has.
    /// </summary>
    public int MonthRewardMaxNum()
    {
        DateTime dt = GetServerTm();
        dt = dt.AddHours(-nResetHour);
        int nType = 1;
        if (dt.Month % 2 == 0)
        {
            nType = 2;
        }

        Dictionary<int, CData_MonthReward_Element> dic = CData_MonthReward.GetInstance().GetValue_ByType(nType);
        return dic.Count;
    }
    #endregion
    /// <summary>
    /// 服务器时间,从服务器获取真实的服务器时间
    /// 点击开始游戏的时候获取服务器开始游戏秒数,界面Update计算一次时间
    /// </summary>
    /// <returns></returns>
    public uint GetSeverTime()
    {
        uint xmax = (uint)Time.realtimeSinceStartup + UnitySystemConf.SystemData.m_uiGameStartSeverTime;
        return xmax;
    }

    /// <summary>
    /// Same conversion as GetServerTm but for a given Unix time. With zone 8, uiTime 0 gives 08:00
    /// on the epoch day.
    /// </summary>
    public DateTime GetTimeEx(uint uiTime)
    {
        //根据秒数得到对应时间
        DateTime c = new System.DateTime(1970, 1, 1, 0, 0, 0);
        uint t = uiTime;
        c = c.AddSeconds(t);
        c = c.AddSeconds(3600 * UnitySystemConf.SystemData.m_iTimeZone);

        return c;
    }

    /// <summary>
    /// Time left until uiTimeEnd as countdown text. Both operands are in server wall time.
    /// </summary>
    public string GetCalTimeText(uint uiTimeEnd, bool ShowDay = true)
    {//根据秒数的时间取到目前的时间差计算时间
        TimeSpan ts_smc = Instance().TransTimeToServerZone((int)(Instance().GetSeverTime())).Subtract(GetTimeEx(uiTimeEnd));
        string strTimeText = string.Empty;
        strTimeText = GetTimeText(ts_smc, ShowDay);

        return strTimeText;
    }

    /// <summary>
    /// Negates nTime so the span has the same sign as "now minus end", which lets the countdown
    /// formatter be reused: 3725 gives "01:02:05", and a negative nTime gives an empty string.
    /// </summary>
    public string GetTimeText(int nTime)//直接根据按分秒显示的秒数来计算时间差
    {
        string strTimeText = string.Empty;

        TimeSpan ts = new TimeSpan(0, 0, -nTime);

        strTimeText = GetTimeText(ts);

        return strTimeText;
    }
    /// <summary>
    /// The double negation adds nTime seconds to the epoch, so 3725 with "HH:mm:ss" gives
    /// "01:02:05". A day or more wraps around unless strFormat includes date parts.
    /// </summary>
    public string GetTimeText_NoTimeZone(int nTime, string strFormat)
    {
        TimeSpan ts = new TimeSpan(0, 0, -nTime);
        DateTime dt = new DateTime(1970, 1, 1).Add(-ts);
        string strTime = dt.ToString(strFormat); ;
        return strTime;
    }
   
    /// <summary>
    /// Formats the absolute server wall time of a Unix timestamp.
    /// </summary>
    public string GetTimeTextEx(uint uiTime, string strFormat)
    {
        DateTime dt = Instance().GetTimeEx(uiTime);
        string strTime = dt.ToString(strFormat);
        return strTime;
    }
    /// <summary>
    /// Turns the time left into a clock value after the epoch so that strFormat can print it. After
    /// the end has passed, the value falls on the day before the epoch, e.g. 10 seconds late shows
    /// 23:59:50.
    /// </summary>
    public string GetCalTimeTextEx(DateTime TimeEnd, string strFormat)
    {
        TimeSpan ts = TransTimeToServerZone((int)GetSeverTime()).Subtract(TimeEnd);
        DateTime dt = new DateTime(1970, 1, 1).Add(-ts);
        string strTime = dt.ToString(strFormat);

        return strTime;
    }
    public string GetCalTimeTextEx(uint uiTimeEnd, string strFormat)
    {
        TimeSpan ts = TransTimeToServerZone((int)GetSeverTime()).Subtract(GetTimeEx(uiTimeEnd));
        DateTime dt = new DateTime(1970, 1, 1).Add(-ts);
        string strTime = dt.ToString(strFormat);

        return strTime;
    }
    /// <summary>
    /// TimeEnd must already be in server wall time, such as a value from GetTime or GetTimeEx.
    /// </summary>
    public string GetTimeTextEx(DateTime TimeEnd, bool bShowDay = true)
    {//直接根据时间的日期来计算时间差
        TimeSpan ts = TransTimeToServerZone((int)GetSeverTime()).Subtract(TimeEnd);

        return GetTimeText(ts, bShowDay);
    }
    /// <summary>
    /// 根据倒计时的TimeSpan得到相对应的文本
    /// </summary>
    /// <param name="ts_smc">两个时间的差值</param>
    /// <returns></returns>
    public string GetTimeText(TimeSpan ts_smc, bool bShowDay = true)
    {

        string sDay = string.Empty;
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!element.GetError())
        {
            sDay = element.m_Name;
        }
        string sTime = string.Empty;
        int nHour = -ts_smc.Hours;
        int nMin = -ts_smc.Minutes;
        int nSec = -ts_smc.Seconds;
        int nDay = -ts_smc.Days;
        if (nSec < 0)
        {
            return sTime;
        }
        if (nDay >= 0 && -ts_smc.TotalSeconds >= 0)
        {
            if ((-ts_smc.Days) > 0)
            {
                if (bShowDay == true)
                {
                sTime =( -ts_smc.Days) +" "+ sDay+ " ";
            }
            }
            if (nHour < 10)
            {
                sTime += "0" + nHour.ToString() + ":";
            }
            else
            {
                sTime += nHour.ToString() + ":";
            }
            if (nMin < 10)
            {
                sTime += "0" + nMin.ToString() + ":";

            }
            else
            {
                sTime += nMin.ToString() + ":";

            }

            if (nSec < 10)
            {
                sTime += "0" + nSec.ToString();
            }
            else
            {
                sTime = sTime + nSec;
            }
        }

        return sTime;
    }


    //get MusicName ByType
    public String GetMusicNameByType(BtnMusicType enBM)
    {
        String strMusicName = "";

        switch (enBM)
        {
            case BtnMusicType.BtnMusic_back:
                {
                    strMusicName = "back";
                }
                break;
            case BtnMusicType.BtnMusic_Press:
                {
                    strMusicName = "uiclick";
                }
                break;
            case BtnMusicType.Music_GetItem:
                {
                    strMusicName = "additem";
                }
                break;
        }
        return strMusicName;
    }
	
	/// <summary>
	/// Counts how many of levels 1..120 have an experience threshold that m_uiCommandExp reaches,
	/// stopping at the first level it does not reach. Example: thresholds 0, 100, 300 and 150
	/// experience give 2. The result is at most 120.
	/// </summary>
	public int CulcCurLordLv()
	{
		int CurLv = 0;
		int Exp = 0;
		for(int i=0; i< 120; i++)
		{
			Exp = CData_Lords.GetInstance().GetValue_ByLordLv(i+1).m_LordExp;
			if (UnitySystemConf.SystemData.m_uiCommandExp >= Exp)
				CurLv++;
			else
				return CurLv;
		}
		return CurLv ;
	}
    //根据物品Id取得对应钱的类型
    public MoneyID GetGetMoney(int nItemID)
    {
        if (nItemID == 51)
        {
            return MoneyID.Money_ID_Gold;
        }
        else if (nItemID == 52)
        {
            return MoneyID.Money_ID_Fatigue;
        }
        else if (nItemID == 50)
        {
            return MoneyID.Money_ID_Diamond;
        }
        else if (nItemID == 60)
        {
            return MoneyID.Money_ID_HolidayMoney1;
        }
        else if (nItemID == 61)
        {
            return MoneyID.Money_ID_HolidayMoney2;
        }

        return MoneyID.Money_ID_None;
    }

    /// <summary>
    /// Items of type 6 are counted through the money lookup, and all others by their count in the
    /// bag. An unknown item ID gives false, and an nItemNum of 0 or less gives true for any known
    /// item.
    /// </summary>
    public bool IsEnoughItemOrMoney(int nItemID, int nItemNum)
    {
        bool bIsEnough = false;
        CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
        if (!item.GetError())
        {
            int nNum = 0;
            if (6 == item.m_Type)
            {
                nNum = StaticMethod.GetMoneyNumById(nItemID);
            }
            else
            {
                nNum = StaticMethod.GetItemNumInBag(nItemID);
            }

            if (nNum >= nItemNum)
            {
                bIsEnough = true;
            }
        }
        return bIsEnough;
    }

    //前5名武将战力之和
    public int FiveHeroAbility()
    {
        if (!Data_HeroProperty.GetHeroAbility().ContainsKey(Data_HeroProperty.MainHeroID))
        {
            return 0;
        }

        int nSum = 0;

        int nCount = 0;

        List<KeyValuePair<int, int>> vecTmp = new List<KeyValuePair<int, int>>(Data_HeroProperty.GetHeroAbility());

        vecTmp.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)
        {
            // Descending by ability. List.Sort is not stable, so the order of equal values is
            // unspecified.
            return s2.Value.CompareTo(s1.Value);
        });

        foreach (KeyValuePair<int, int> pair in vecTmp)
        {
            if (pair.Key == Data_HeroProperty.MainHeroID)
            {
                continue;
            }
            else
            {
                nCount = (nCount + 1);
                nSum = (nSum + pair.Value);
                if (nCount >= 4)
                {
                    break;
                }
            }
        }
        // The main hero was skipped in the loop, so it is added exactly once here.
        nSum = nSum + Data_HeroProperty.GetHeroAbility()[Data_HeroProperty.MainHeroID];

        return nSum;
    }
    /// <summary>
    /// Sum of the six highest hero levels. With fewer heroes all levels are summed, and with none
    /// the result is 0.
    /// </summary>
    public int TopHeroValue()
    {
        List<int> vecTmp = new List<int>();
        foreach (KeyValuePair<int, UnitySystemConf.SystemData.HeroKeyInfo> pair in UnitySystemConf.SystemData.m_heroInfos)
        {
            vecTmp.Add(pair.Value.m_heroLevel);
        }
        vecTmp.Sort();

        int nCount = 0;
        int nSum = 0;

        for (int i = (vecTmp.Count - 1); i >= 0; i--)
        {
            nSum = (nSum + vecTmp[i]);
            nCount = (nCount + 1);
            if (nCount >= 6)
            {
                break;
            }
        }

        return nSum;
    }
	/// <summary>
	/// m_Price is a flat list of triples [minCount, maxCount, cost], and the first range that holds
	/// nBuyCount wins. Example: [1,5,10, 6,10,20] with count 7 gives 20. No match or a missing row
	/// gives 0, and a trailing incomplete triple is ignored.
	/// </summary>
	public int GetMoneyByTypeAndBuyCount(int nType, int nBuyCount)
    {
        int nCostNum = 0;
        CData_BuyPrice_Element element = CData_BuyPrice.GetInstance().GetValue_ByType(nType);
        if (!element.GetError())
        {
            int[] nPrice = element.m_Price;
            for (int i = 0; i < (nPrice.Length / 3); ++i)
            {
                if ((nBuyCount >= nPrice[i * 3]) && (nBuyCount <= nPrice[i * 3 + 1]))
                {
                    nCostNum = nPrice[i * 3 + 2];
                    break;
                }
            }
        }

        return nCostNum;
    }
	
	
	
	
	//虽然跟CD相关，但确实没什么语境
    //刷新倒计时
    public string GetTimeTextByTotalSec(int nSec)
    {
        int nDay = nSec / (24 * 3600);
        int nHour = (nSec / 3600) % 24;
        int nMin = (nSec / 60) % 60;
        int nSecond = nSec % 60;
        string sCountDown = string.Empty;

        if (nDay > 0)
        {
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeDay");
            sCountDown = SystemTextManager.ModifyString(element.m_Name, "%d", nDay);
            element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
            sCountDown += SystemTextManager.ModifyString(element.m_Name, "%d", nHour);
        }
        else if (nHour > 0)
        {
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
            sCountDown = SystemTextManager.ModifyString(element.m_Name, "%d", nHour);
            element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeMin");
            sCountDown += SystemTextManager.ModifyString(element.m_Name, "%d", nMin);
        }
        else if (nMin > 0)
        {
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeMin");
            sCountDown = SystemTextManager.ModifyString(element.m_Name, "%d", nMin);
            element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeSecond");
            sCountDown += SystemTextManager.ModifyString(element.m_Name, "%d", nSecond);
        }
        else if (nSecond > 0)
        {
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeSecond");
            sCountDown = SystemTextManager.ModifyString(element.m_Name, "%d", nSecond);
        }

        return sCountDown;
    }
	
    public bool IsHasLBuff(int nHeroID)
    { 
        return false;
    }
	
    /// <summary>
    /// Removes CR, LF and NUL only from both ends. The same characters inside the text are kept.
    /// </summary>
    public string GetStrTextTrim(string strText)
    { 
        if (strText == null)
        { 
            return string.Empty;
        }
        char[] temp = {'\r','\n','\0'};
        char[] charDelete = temp;
        return strText.Trim(charDelete);
    }
    #region 1071
 

    /// <summary>
    /// Parallel bit count: adjacent bit pairs are summed, then the pair sums into nibbles, bytes,
    /// 16-bit halves and finally the whole value. Example: 0b1011 gives 3. The masks drop the sign
    /// bits that &gt;&gt; copies in, so -1 gives 32.
    /// </summary>
    public int CountBit(int Val)
    {
        Val = (Val & (int)0x55555555) + ((Val >> 1) & (int)0x55555555);
        Val = (Val & (int)0x33333333) + ((Val >> 2) & (int)0x33333333);
        Val = (Val & (int)0x0F0F0F0F) + ((Val >> 4) & (int)0x0F0F0F0F);
        Val = (Val & (int)0x00FF00FF) + ((Val >> 8) & (int)0x00FF00FF);
        Val = (Val & (int)0x0000FFFF) + ((Val >> 16) & (int)0x0000FFFF);
        return Val;
    }

    /// <summary>
    /// 取得赛季时间文本
    /// </summary>
    /// <param name="nIndex">赛季ID</param>
    /// <returns>赛季文本;需要分割</returns>
    public string GetSeasonTimeText(int nIndex)
    {
        int nTSeanID = nIndex / (int)10;
        int nWhichTime = nTSeanID * 10 + 1;
        int nOpenTimeID = nTSeanID * 10 + 1;
        int nNextOpenTimeID = (nTSeanID + 1) * 10 + 1;
        int nNextEndTimeID = (nTSeanID + 1) * 10 + 1;
        DateTime curTime = GetServerTm();
        bool bNext = false;  //是否下一个赛季
        CData_PVPAneraSeasonTime_Element element = CData_PVPAneraSeasonTime.GetInstance().GetValue_ByPVPSeasonID(nWhichTime);
        CData_PVPAneraSeasonTime_Element endSeason = CData_PVPAneraSeasonTime.GetInstance().GetValue_ByPVPSeasonID(nOpenTimeID);
        // If the current row is missing, bNext stays false and the current group is used.
        if (!endSeason.GetError())
        {
            DateTime dt = GetTime(endSeason.m_PVPSeanEndTime);
            DateTime dtCur = GetServerTm();
            TimeSpan tsCha = dtCur.Subtract(dt);
            
            if (tsCha.TotalSeconds >= 0)
                bNext = true;
        }

        //赛季已经结束
        if (bNext)
        {
            nTSeanID = nTSeanID + 1;
            element = CData_PVPAneraSeasonTime.GetInstance().GetValue_ByPVPSeasonID(nNextOpenTimeID);
            endSeason = CData_PVPAneraSeasonTime.GetInstance().GetValue_ByPVPSeasonID(nNextEndTimeID);
        }

        DateTime dtStart = GetTime(element.m_PVPSeanOpenTime);
        DateTime dtEnd = GetTime(endSeason.m_PVPSeanEndTime);
        string sSeanReturn = nTSeanID + ";" + dtStart.ToString("yyyy.M.d") + "--" + dtEnd.ToString("yyyy.M.d");
        return sSeanReturn;
    }

    /// <summary>
    /// 判断赛季时间是否到达结束时间
    /// </summary>
    /// <param name="nIndex">PVPSeason</param>
    /// <returns>true 到达结束时间</returns>
    public bool IsSeasonTimeEnd(int nIndex)
    {
        CData_PVPAneraSeasonTime_Element element = CData_PVPAneraSeasonTime.GetInstance().GetValue_ByPVPSeasonID(nIndex);
        if (!element.GetError())
        {
            DateTime dt = GetTime(element.m_PVPSeanEndTime);
            DateTime dtCur = GetServerTm();
            TimeSpan tsCha = dtCur.Subtract(dt);

            if (tsCha.TotalSeconds >= 0)
                return true;
            else
                return false;
        }
        return false;
    }

    /// <summary>
    /// Returns the end time of the current group's first row, or the next group's open time once
    /// that end has passed. A missing current row gives default(DateTime).
    /// </summary>
    public DateTime GetSeasonTimeEx(int nIndex)
    {
        int nTSeanID = nIndex / (int)10;
        int nOpenTimeID = nTSeanID * 10 + 1;
        int nNextOpenTimeID = (nTSeanID + 1) * 10 + 1;
        GetServerTm();
        bool bNext = false;  //是否下一个赛季
        DateTime dtTime = new DateTime();
        CData_PVPAneraSeasonTime_Element seasonTime = CData_PVPAneraSeasonTime.GetInstance().GetValue_ByPVPSeasonID(nOpenTimeID);
        if (!seasonTime.GetError())
        {
            dtTime = GetTime(seasonTime.m_PVPSeanEndTime);
            TimeSpan tsCha = GetServerTm().Subtract(dtTime);

            if (tsCha.TotalSeconds >= 0)
                bNext = true;
        }

        //赛季已经结束
        if (bNext)
        {
            nTSeanID = nTSeanID + 1;
            CData_PVPAneraSeasonTime_Element elementSeasonTime = CData_PVPAneraSeasonTime.GetInstance().GetValue_ByPVPSeasonID(nNextOpenTimeID);
            dtTime = GetTime(elementSeasonTime.m_PVPSeanOpenTime);
        }

        return dtTime;
    }
    /// <summary>
    /// nday 角色创建过来的天数
    /// </summary>
    public DateTime GetTimeCreate(int nday)
    {
        DateTime dt_End = TransTimeToServerZone((int)UnitySystemConf.SystemData.m_uiCreateTime);
        DateTime dt = dataTime;
        if (dt_End.Hour < nResetHour)
        {
            int nSecond = ((nResetHour -1) - dt_End.Hour) * 3600 + (59 - dt_End.Minute) * 60 + 60 - dt_End.Second;
            dt = TransTimeToServerZone((int)(UnitySystemConf.SystemData.m_uiCreateTime + (nday - 1) * 24 * 3600 + nSecond));
        }
        else
        {
            int nSecond = (23 + nResetHour - dt_End.Hour) * 3600 + (59 - dt_End.Minute) * 60 + 60 - dt_End.Second;
            dt = TransTimeToServerZone((int)(UnitySystemConf.SystemData.m_uiCreateTime + (nday - 1) * 24 * 3600 + nSecond));
        }
        return dt;
    }

    /// <summary>
    /// Same boundary calculation as GetTimeCreate, for any start time uiTime.
    /// </summary>
    public DateTime CalTimeEnd(uint uiTime , int nday)
    {
        DateTime dt_End = TransTimeToServerZone((int)uiTime);
        DateTime dt = dataTime;
        if (dt_End.Hour < nResetHour)
        {
            int nSecond = ((nResetHour -1) - dt_End.Hour) * 3600 + (59 - dt_End.Minute) * 60 + 60 - dt_End.Second;
            dt = TransTimeToServerZone((int)(uiTime + (nday - 1) * 24 * 3600 + nSecond));
        }
        else
        {
            int nSecond = (23 + nResetHour - dt_End.Hour) * 3600 + (59 - dt_End.Minute) * 60 + 60 - dt_End.Second;
            dt = TransTimeToServerZone((int)(uiTime + (nday - 1) * 24 * 3600 + nSecond));
        }
        return dt;
    }

    /// <summary>
    /// Returns when an activity shop closes. For open type 1 the shop is weekly: m_OpenDay[0] is a
    /// DayOfWeek number with 0 read as 7, and m_LastTime[0] is its length in days. For any other
    /// type m_LastTime holds year, month, day and hour as an absolute end. A missing row, or fewer
    /// than four values, gives the epoch.
    /// </summary>
    public DateTime GetTimeForActShop_End(int nShopID)
    {
        DateTime dt_End = new DateTime(1970, 1, 1);
        DateTime dt_Start = new DateTime(1970, 1, 1);
        CData_ShopActiveOpenTime_Element element = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);

        if (element.GetError())
        {
            return dt_End;
        }

        // Server wall time of now. The weekday and the hour below come from the server zone.
        dt_End = TransTimeToServerZone((int)GetSeverTime());

        if (1 == element.m_OpenType)
        {
            int nOpenDay = 0;
            int nRemainingDay = 0;
            int nWeek = (int)(dt_End.DayOfWeek);
            // DayOfWeek numbers Sunday as 0, so a Sunday opening day is moved to 7 to keep day
            // arithmetic increasing through the week.
            if (element.m_OpenDay[0] == 0)
            {
                nOpenDay = 7 + element.m_LastTime[0];
            }
            else
            {
                nOpenDay = element.m_OpenDay[0] + element.m_LastTime[0];
            }
            // Days from today to the closing weekday, kept below 7. Example: open on 5 for 2 days
            // gives 7; on a Wednesday (3) that is 4 days, so Sunday.
            if (nWeek == 0)
            {
                nRemainingDay = nOpenDay - 7;
            }
            else if ((nOpenDay - nWeek) >= 7)
            {
                nRemainingDay = nOpenDay - nWeek - 7;
            }
            else
            {
                nRemainingDay = nOpenDay - nWeek;
            }

            // Both branches land on the reset hour nRemainingDay calendar days after today. Before
            // the reset hour, nSecond reaches today's boundary. After it, nSecond reaches
            // tomorrow's boundary, so one day less is added.
            if (dt_End.Hour < nResetHour)
            {
                int nSecond = ((nResetHour - 1) - dt_End.Hour) * 3600 + (59 - dt_End.Minute) * 60 + 60 - dt_End.Second;
                dt_Start = TransTimeToServerZone((int)(GetSeverTime() + nRemainingDay * 24 * 3600 + nSecond));
            }
            else
            {
                int nSecond = (23 + nResetHour - dt_End.Hour) * 3600 + (59 - dt_End.Minute) * 60 + 60 - dt_End.Second;
                dt_Start = TransTimeToServerZone((int)(GetSeverTime() + (nRemainingDay - 1) * 24 * 3600 + nSecond));
            }
        }
        else
        {
            if (element.m_LastTime.Length >= 4)
                dt_Start = new DateTime(element.m_LastTime[0], element.m_LastTime[1],
                    element.m_LastTime[2], element.m_LastTime[3], 0, 0);
        }

        return dt_Start;

    }

    /// <summary>
    /// 获得活动商店的开启时间
    /// </summary>
    /// <param name="nShopID">商店ID</param>
    /// <returns>开启时间</returns>
    public DateTime GetTimeForActShop_Start(int nShopID)
    {
        DateTime dt_End = new DateTime(1970, 1, 1);
        CData_ShopActiveOpenTime_Element element = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);

        if (element.GetError())
        {
            return dt_End;
        }

        if (element.m_OpenDay.Length >= 4)
        {
            DateTime dt = new DateTime(element.m_OpenDay[0], element.m_OpenDay[1],
                element.m_OpenDay[2], element.m_OpenDay[3], 0, 0);
            dt_End = dt;
        }

        return dt_End;

    }

    /// <summary>
    /// 判断是否是特殊活动
    /// </summary>
    /// <param name="nActID">活动类型</param>
    public bool IsSpecialAct(int nActID)
    {
        bool bIsSpecialAct = false;

        CData_HolidayDate_Element element = CData_HolidayDate.GetInstance().GetValue_ByType(nActID);
        if (!element.GetError())
        {
            DateTime dtCur = Instance().TransTimeToServerZone((int)Instance().GetSeverTime());
            int nStartDate = element.m_StartDate;
            DateTime dtStart = new DateTime(nStartDate / 1000000, nStartDate % 1000000 / 10000, nStartDate % 10000 / 100, nResetHour, 0, 0);
            int nEndDate = element.m_EndDate;
            DateTime dtEnd = new DateTime(nEndDate / 1000000, nEndDate % 1000000 / 10000, nEndDate % 10000 / 100, nResetHour, 0, 0);
            TimeSpan tsMinus = dtCur.Subtract(dtEnd);
            TimeSpan tsToStart = dtStart.Subtract(dtCur);

            if (tsMinus.TotalSeconds <= 0 && tsToStart.TotalSeconds <= 0)
            {
                bIsSpecialAct = true;
            }
        }

        return bIsSpecialAct;
    }

    /// <summary>
    /// 活动商店是否在开启时间
    /// </summary>
    /// <param name="nShopID">活动商店ID</param>
    /// <returns>true--在开启时间</returns>
    public bool IsActShopOpen(int nShopID)
    {
        CData_ShopActiveOpenTime_Element element = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);
        if (element.GetError())
        { 
            return false; 
        }
        if (nShopID >= (int)(OP_SHOP_TYPE.OPST_NADOSHOP))
        {
            return false;
        }
        //结束时间
        DateTime dtEnd = Instance().GetTimeForActShop_End(nShopID);

        //开启时间
        DateTime dtStart = Instance().GetTimeForActShop_Start(nShopID);

        TimeSpan tsMinus = GetServerTm().Subtract(dtEnd);
        TimeSpan tsSinceStart = GetServerTm().Subtract(dtStart);

        // Uses the TotalSeconds of the span.
        double nSecond = -tsMinus.TotalSeconds;
        bool bOpen = nSecond >= 0 ? true : false;
        if (2 == element.m_OpenType)
        {
            bOpen &= tsSinceStart.TotalSeconds >= 0 ? true : false;
        }
        
      

        return bOpen;
    }

    /// <summary>
    /// 活动商店距离结束的时间
    /// </summary>
    /// <param name="nShopID">活动商店ID</param>
    /// <returns>距离结束的时间</returns>
    public TimeSpan ActShopEndTime(int nShopID)
    {
        DateTime dtStart = Instance().GetTimeForActShop_End(nShopID);
        TimeSpan tsMinus = GetServerTm().Subtract(dtStart);

        return tsMinus;
    }

    /// <summary>
    /// 开服几天了
    /// </summary>
    /// <returns></returns>
    public int GetOpenServerDayNums()
    {
        int nRet = 0;
        nRet = Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiOpenServerTime, GetSeverTime(), nResetHour * 3600) + 1;
        
        return nRet;
    }

    /// <summary>
    /// Byte nType counted from the low end: 0x12345678 with nType 1 gives 0x56.
    /// </summary>
    public uint GetNumFromInt32Byte(uint uiNum, int nType)
    {
        uint ret = (uiNum >> (nType * 8)) & 0xFF;
        return ret;
    }

    /// <summary>
    /// Nibble nType counted from the low end: 0x12345678 with nType 2 gives 6.
    /// </summary>
    public uint GetNumFromInt32_4(uint uiNum, int nType)
    {
        uint ret = (uiNum >> (nType * 4)) & 0xF;
        return ret;
    }

    /// <summary>
    /// Takes the server open time plus the delay days (3 unless "UnionDayMatchOpenDelay" is set;
    /// int.Parse throws on non-numeric text). It then moves forward a day at a time, at most four
    /// checks, until the server-zone weekday is Monday to Friday, so a Saturday start moves to
    /// Monday. Returns the days from now until then, which is 0 once that day has been reached.
    /// </summary>
    public int UnionOpenActDay()
    {
        int nDelayDay = 3;
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchOpenDelay");
        if (!element.GetError())
        {
            nDelayDay = int.Parse(element.m_Value);
        }

        int nRet = 0;
        uint uiOpenTime = UnitySystemConf.SystemData.m_uiOpenServerTime + (uint)(nDelayDay * 3600 * 24);
        for (int i = 0; i < 4; ++i)
        {
            DateTime dt = Instance().TransTimeToServerZone((int)uiOpenTime);
            if ((int)dt.DayOfWeek >= 1 && (int)dt.DayOfWeek <= 5)
            {
                break;
            }
            uiOpenTime += 24 * 3600;
        }

        nRet = GetDayInterval(GetSeverTime(), uiOpenTime, nResetHour * 3600);
        return nRet;
    }

    /// <summary>
    /// Current server wall time, the same as GetTimeEx(GetSeverTime()).
    /// </summary>
    public DateTime GetServerTm()
    {
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
        uint uiTime = Instance().GetSeverTime();
        dt = dt.AddSeconds(uiTime);
        dt = dt.AddSeconds(3600 * UnitySystemConf.SystemData.m_iTimeZone);
        return dt;
    }

    /// <summary>
    /// IDs of up to five heroes with the highest ability, main hero included, in descending order.
    /// The (byte) cast keeps only the low 8 bits of each ID.
    /// </summary>
    public List<byte> FiveHeroByAbility()
    {
        List<byte> vecTmp = new List<byte>();

        List<KeyValuePair<int, int>> vecHero = new List<KeyValuePair<int, int>>(Data_HeroProperty.GetHeroAbility());

        vecHero.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)
        {
            return s2.Value.CompareTo(s1.Value);
        });
        int nCount = 0;
        foreach (KeyValuePair<int, int> pair in vecHero)
        {
            nCount++;
            vecTmp.Add((byte)pair.Key);
            if (nCount >= 5)
            {
                break;
            }
        }

        return vecTmp;
    }

    //场景切换GC
    public void OnSwitchComplete(SceneType type)
    {
        CData_EctypeCfg_Element ectype_Data = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        EctypeType nElementNum = (EctypeType)ectype_Data.m_EctypeDifficulty;
        if (nElementNum != EctypeType.PVP)  //不是pvp副本
        {
            return;
        }

        Mgr.UI.Active(FrameID.UI_PVPLadding, null, true, eUIPrioType.Prio_Default);
        if (Mgr.UI.GetPanel<UI_PVPRankUp_Dlg>(FrameID.UI_PVPRankUp).m_LadderExamInfoData.m_vecExaminer.Count > 0)
        {
            Mgr.UI.Active(FrameID.UI_PVPRankUp, null, true, eUIPrioType.Prio_Default);
        }
    }
    #endregion

    /// <summary>
    /// Replaces some item icon names with alternates and passes others through unchanged. An
    /// unknown item ID gives an empty string.
    /// </summary>
    public string ChangeMoneyIcon(int nMoneyID)
    {
        string strIconName = string.Empty;
        CData_Item_Element element = CData_Item.GetInstance().GetValue_ByItemID(nMoneyID);

        if (!element.GetError())
        {
            switch (element.m_Icon)
            {
                case "item50":
                    strIconName = "item_diamond";
                    break;
                case "item51":
                    strIconName = "item_gold";
                    break;
                case "item53":
                    strIconName = "item_pvpcurrency";
                    break;
                case "item54":
                    strIconName = "item_springcurrency";
                    break;
                case "item55":
                    strIconName = "item_coin_55";
                    break;
                case "item56":
                    strIconName = "item_coin_56";
                    break;
                case "item58":
                    strIconName = "item_coin_58";
                    break;
                case "item63":
                    strIconName = "item_coin_63";
                    break;
                case "item64":
                    strIconName = "item_coin_64";
                    break;
                case "pvpLv1":
                    strIconName = "pvpreward1";
                    break;
                case "pvpLv2":
                    strIconName = "pvpreward2";
                    break;
                case "pvpLv3":
                    strIconName = "pvpreward3";
                    break;
                case "pvpLv4":
                    strIconName = "pvpreward4";
                    break;
                default:
                    strIconName = element.m_Icon;
                    break;
            }
        }
        return strIconName;
    }


    /// <summary>
    /// Reduces to nVipExp/60 - 0.01, e.g. 600 gives 9.99.
    /// </summary>
    public float GetUSDByVipExp(int nVipExp)
    {
        return (nVipExp / 60.0f * 100.0f - 1.0f) / 100.0f;
    }

    /// <summary>
    /// Qualities 0 to 5 read the matching "ItemQualitycolor_N" value. Any other quality, or a
    /// missing row, gives an empty string.
    /// </summary>
    public string GetColorByQuality(int qua)
    {
        CData_ParameterConfig_Element element = null;

        switch (qua)
        {
			case 0:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_0");
                break;
            case 1:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_1");
                break;
            case 2:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_2");
                break;
            case 3:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_3");
                break;
            case 4:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_4");
                break;
            case 5:
                element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ItemQualitycolor_5");
                break;
            default:
                break;
        }

        if (element != null && !element.GetError())
        {
            return element.m_Value;
        }
        

        return "";
    }

    /// <summary>
    /// 是否该功能开放
    /// </summary>
    /// <param name="usFunctionID">功能ID</param>
    /// <returns></returns>
    public bool IsOpenFunction(ushort usFunctionID)
    {
        bool bIsOpenFunction = false;
        foreach (UInt16 usID in UnitySystemConf.SystemData.m_vecFunctionIDs)
        {
            if (usFunctionID == usID)
            {
                bIsOpenFunction = true;
                break;
            }
        }

        return bIsOpenFunction;
    }

    /// <summary>
    /// Handles the back key. It does nothing while the tutorial focus is active or outside the main
    /// city. When no frame takes the back action, it asks to quit the game. Otherwise it finds the
    /// close control listed for the current top frame and runs that control's click handler, as if
    /// the player had pressed it.
    /// </summary>
    public void Back()
    {
        if (Mgr.UI.GetPanel<CTutorialFocus>(FrameID.FRAME_FOCUSUI).actived)
        {
            return;
        }

        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity)
        {
            return;
        }

        if (!Mgr.UI.IsHasFrameBack())
        {
            if (UISceneLoading.Instance.m_SceneType == SceneType.mainCity)
            {
                CData_AttributeName_Element tipElement = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage2");
                if (tipElement.GetError())
                {
                    return;
                }
                
                // The text stores line breaks as the two characters "/n", which are turned into
                // real newlines here.
                string str = tipElement.m_Name.Replace("/n", "\n");

                // Confirming the dialog calls OnExitGame.
                SystemTipData Tips = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, str, OnExitGame, null);
                Tips.strCmd = DataHelper.LanguageFormat("Confirm", "");

                Tips.strCancel = DataHelper.LanguageFormat("Cancel", "");

				Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, Tips, true, eUIPrioType.Prio_Default);
            }

            return;
        }

        if (Mgr.UI.GetCurOpenFrame() < 0)
            return;

        string strFrameName = string.Empty;

        IFrame frame = Mgr.UI.GetActiveFrame(Mgr.UI.GetCurOpenFrame());
        if (frame != null)
        {
            strFrameName = Mgr.UI.GetActiveFrame(Mgr.UI.GetCurOpenFrame()).FrameObj.name;
        }
        
        // Row keyed by the GameObject name of the current frame. It names the script field that
        // holds that frame's close control.
        CData_UIButtonCloseList_Element element = CData_UIButtonCloseList.GetInstance().GetValue_ByFramName(strFrameName);
        if (!element.GetError())
        {
            IFrame FrameInOpenTable = Mgr.UI.GetOpenFrame(element.m_FramName);

            BaseFrame BF;
            BF = FrameInOpenTable as BaseFrame;

            if (BF != null)
            {
                // Only the frame that is on top is closed this way.
                if (BF.frameID == Mgr.UI.GetCurOpenFrame())
                {
                    // The frame's script component is looked up by the frame object's name plus
                    // "UI". If it is absent, one is added, with the type resolved from that name
                    // by Type.GetType.
                    string FrameScriptName = BF.FrameObj.name + "UI";
                    Component UIScript = BF.FrameObj.GetComponent((FrameScriptName));
                    UIScriptInfo BF_UIScripts = null;

                    if (UIScript != null)
                    {
                        BF_UIScripts = UIScript as UIScriptInfo;
                    }
                    else
                    {
                        Type BF_UIScript = Type.GetType(FrameScriptName);
                        BF_UIScripts = BF.FrameObj.AddComponent(BF_UIScript) as UIScriptInfo;
                    }
					
                    // Reads by reflection the public field named by m_CloseName.
                    object BackObj = BF_UIScripts.GetType().GetField((element.m_CloseName)).GetValue(BF_UIScripts);
                    if (BackObj == null)
                    {
                        return;
                    }
					
                    // The field may hold a GameObject directly or a UIWidget or UISlider, whose
                    // gameObject is used instead.
                    GameObject BackBtn = (BackObj as GameObject);
                    if (BackBtn == null)
                    {
                        if (BackObj as UIWidget)
                        {
                            BackBtn = (BackObj as UIWidget).gameObject;
                        }
                        if (BackObj as UISlider)
                        {
                            BackBtn = (BackObj as UISlider).gameObject;
                        }
                    }

                    // Runs only an existing onClick delegate. With none set, nothing happens.
                    UIEventListener.VoidDelegate clickback = UIEventListener.Get(BackBtn).onClick;
                    if (clickback != null)
                    {
                        clickback(BackBtn);
                    }
                }
            }
        }
    }


    /// <summary>
    /// A null texture is ignored.
    /// </summary>
    public void DestroyPic(UITexture Pic)
    {
        if (null != Pic)
        {
            DynamicLoadPicRes.freeLocalPicRes(Pic);
        }
    }



    /// <summary>
    /// Callback for the quit confirmation. obj is not used.
    /// </summary>
    private void OnExitGame(object obj)
    {

        Application.Quit();
    }
    //兄弟们，记住这个函数
    public string ConvertUnicode2Chinese(string str)
    {
        string outStr = "";
        Regex reg = new Regex(@"(?i)\\u([0-9a-f]{4})");
        
        outStr = reg.Replace(str, delegate(Match match)
            {
                return ((char)Convert.ToInt32(match.Groups[1].Value, 16)).ToString();
            });

        return outStr;
    }

    /// <summary>
    /// Keeps only digits, '.' and ',', e.g. "$1,234.50" gives "1,234.50".
    /// </summary>
    public string GetNumFromString(string str)
    {
        string s = System.Text.RegularExpressions.Regex.Replace(str, @"[^0-9\.\,]+", "");
        return s;
    }


    /// <summary>
    /// Scales a price string by nMultiple percent and keeps its currency text. It guesses the
    /// decimal mark: a lone ',' followed by fewer than three digits, or a ',' after a '.', means
    /// comma decimals. Example: "$1,234.50" at 200 gives "$2,469.00". "12,50" at 200 gives "25,00".
    /// The number is parsed and formatted in the invariant culture.
    /// </summary>
    public string GetNewPrice(string strOldPrice, int nMultiple)
    {
        string s = "";
        Regex reg = new Regex(@"[^0-9\.\,]+");

        s = reg.Replace(strOldPrice, delegate(Match m1)
        {
            return null;
        });


        string strTemp = s;

        // nPosDot holds the index of ',' and nPosComma the index of '.'.
        int nPosDot = strTemp.IndexOf(',');
        int nPosComma = strTemp.IndexOf('.');
        int nTypeFormat = 1;// 1表示 3.345.00 ; 2表示 234,34
        // Comma only: a last group of three or more digits is read as thousands ("1,234", type 1),
        // and a shorter one as decimals ("12,50", type 2).
        if ((nPosDot != -1) && (nPosComma == -1))
        {
            nTypeFormat = 2;

            string[] tempStr = strTemp.Split(',');
            if (tempStr.Length > 1)
            {
                if (tempStr[tempStr.Length - 1].Length >= 3)
                {
                    nTypeFormat = 1;
                }
            }
        }
        else if (nPosDot > nPosComma)
        {
            nTypeFormat = 2;
        }

        // Rewrites the text into invariant form ('.' decimals, no grouping) before parsing.
        if (nTypeFormat == 2)
        {
            strTemp = strTemp.Replace(".", "");
            strTemp = strTemp.Replace(",", ".");
        }
        else
        {
            strTemp = strTemp.Replace(",", "");
        }

        float fMoney = 0.0f;
        // A failed parse leaves fMoney at 0, which formats as "0.00".
        if (float.TryParse(strTemp, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fMoney))
        {
            // nMultiple is a percentage: 200 doubles the price and 150 multiplies it by 1.5.
            fMoney = fMoney * nMultiple / 100;
        }

        // Invariant "N" gives ',' grouping and two decimals, e.g. 2469 becomes "2,469.00".
        string strTemp1 = fMoney.ToString("N", System.Globalization.CultureInfo.InvariantCulture);//格式不定

        if (nTypeFormat == 2)
        {
            // Swaps the two marks through the temporary '+' for comma-decimal prices, so "25.00"
            // becomes "25,00".
            strTemp1 = strTemp1.Replace(".", "+");
            strTemp1 = strTemp1.Replace(",", ".");
            strTemp1 = strTemp1.Replace("+", ",");
        }

        // Replaces every occurrence of the stripped numeric text in the original, which keeps the
        // currency symbols and spacing around it.
        return strOldPrice.Replace(s, strTemp1);
    }

    public LoginModel GetLoginInfo(string res)
    {
        string sErrorInfo = string.Empty;


        string somethings = ConvertUnicode2Chinese(res);

        LoginModel TLM = GetLoginData(somethings);
        return TLM;
    }

    /// <summary>
    /// Parse errors are logged, and a new LoginModel with default values (code 0, msg null) is
    /// returned instead of throwing.
    /// </summary>
    private LoginModel GetLoginData(string str)
    {
        try
        {
            LoginModel loginobj = JsonMapper.ToObject<LoginModel>(str);

            return loginobj;

        }
        catch (Exception exc)
        {
            ILog.WarnFormat("dev...Exception {0}", exc.Message);
            LoginModel loginobj = new LoginModel();
            return loginobj;
        }
    }
    //json过程 end

    public class LoginModel
    {
        public int code { get; set; }
        public string msg { get; set; }
    }
}
