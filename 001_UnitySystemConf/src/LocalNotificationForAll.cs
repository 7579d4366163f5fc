/*
 * Schedules weekly repeating Android local notifications from the system-call table and remembers
 * the IDs it used. For each enabled entry and each listed weekday, SetLocalNotification computes
 * the seconds until the next occurrence in server game time. It posts a notification repeating
 * every seven days and saves the IDs as JSON in PlayerPrefs. RemoveAndroidNotification reads that
 * list back to cancel each ID. IsNeedSetNotification compares stored PlayerPrefs flags with the
 * current union state to decide whether scheduling must run again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class LocalNotificationForAll
{
    static LocalNotificationForAll m_Instance;

    /// <summary>
    /// Lazily creates the single instance on first call.
    /// </summary>
    public static LocalNotificationForAll GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new LocalNotificationForAll();
        }
        return m_Instance;
    }

    public void SaveAndroidNotificationIDs(List<int> notificationID)
    {
        string json = null;
        string tag = null;
        // Serialises the IDs as a JSON array, e.g. [3, 14] becomes "[3,14]".
        json = JsonMapper.ToJson(notificationID);
        tag = JsonHashIDs.NotifyAndroidNotifyID;
        PlayerPrefs.SetString(tag, json);
    }

    public List<int> ReadAndroidNotificationIDs()
    {
        List<int> notificationID = new List<int>();
        JsonData jsondata = null;
        jsondata = JsonMgr.GetPrefsJsonData(JsonHashIDs.NotifyAndroidNotifyID);
        // Returns null rather than an empty list when GetPrefsJsonData gives nothing;
        // RemoveAndroidNotification checks for that.
        if(jsondata == null)
        {
            return null;
        }
        JsonData readJsondata = null;
        string jsonString = PlayerPrefs.GetString(JsonHashIDs.NotifyAndroidNotifyID);
        readJsondata = JsonMapper.ToObject(jsonString);
        for (int i = 0; i < readJsondata.Count; i++)
        {
            // Each element is converted through its string form to int.
            notificationID.Add(Convert.ToInt32( readJsondata[i].ToString()));
        }
        return notificationID;
    }

    public void RemoveAndroidNotification()
    {
        List<int> notificationID = ReadAndroidNotificationIDs();
        if(notificationID != null)
        {
            foreach(int value in notificationID)
            {
                LocalNotificationAndroid.CancelNotification(value);
            }
        }
    }

    public bool IsNeedSetNotification()
    {
        // 1 means the last schedule ran with union info present and 0 without; a missing key reads
        // as 0.
        int currentUnionInfo = PlayerPrefs.GetInt(JsonHashIDs.NotifyUnionID);
        bool isNeedCacchUnionInfo = false;
        bool isNeedcall = false;
        // && binds tighter than ||, so this is true when the union state differs from the one
        // recorded at the last scheduling.
        if (UnitySystemConf.SystemData.m_UnionInfo != null && currentUnionInfo == 0 || 
            UnitySystemConf.SystemData.m_UnionInfo == null && currentUnionInfo == 1)
        {
            isNeedCacchUnionInfo = true;
        }

        // Any value other than 1, including a missing key, forces scheduling.
        if (PlayerPrefs.GetInt(JsonHashIDs.NotifyScheduled2) != 1)
        {
            isNeedcall = true;
        }

        if (isNeedCacchUnionInfo)
        {
            return true;
        }
        return isNeedcall;
    }

    public IEnumerator SetLocalNotification()
    {
        // Server time counts seconds from the Unix epoch and is then shifted by m_iTimeZone hours
        // to give the game's wall-clock time.
        DateTime start = new DateTime(1970, 1, 1, 0, 0, 0);
        uint currenttimestamp = CTools.Instance().GetSeverTime();
        DateTime currenttime = start.AddSeconds(currenttimestamp);
        DateTime serverTimeForGame = currenttime.AddSeconds((double)(3600 * UnitySystemConf.SystemData.m_iTimeZone));
        DateTime utcNow = DateTime.UtcNow;
        TimeSpan offset  = currenttime - utcNow;

        Dictionary<int, CData_SystemCall_Element> allservertime = CData_SystemCall.GetInstance().GetAll();
        List<int> allidlist = new List<int>();

        int index = 0;
        foreach (KeyValuePair<int, CData_SystemCall_Element> kee in allservertime)
        {
            if (kee.Value.m_on_off ==1 )
            {
                // Entry 3 is skipped when the player has no union info.
                if (kee.Value.m_ID == 3 && UnitySystemConf.SystemData.m_UnionInfo == null)
                {
                    continue;
                }
                foreach (int day in kee.Value.m_Day)
                {
                    // Starts from m_Time o'clock on the current game-time date; days use DayOfWeek
                    // numbering, Sunday = 0.
                    DateTime end = new DateTime(serverTimeForGame.Year, serverTimeForGame.Month, serverTimeForGame.Day, kee.Value.m_Time, 0, 0, DateTimeKind.Utc);
                    // A weekday already past, or today with the hour reached, moves to next week.
                    // Example: Friday (5) with day 2 adds 7 - (5 - 2) = 4 days. A later weekday
                    // adds the gap instead: Tuesday (2) with day 5 adds 3.
                    if ((int)end.DayOfWeek > day || (day == (int)end.DayOfWeek && kee.Value.m_Time <= serverTimeForGame.Hour))
                    {
                        end = end.AddDays(7 - ((int)end.DayOfWeek - day));
                    }
                    else if ((int)serverTimeForGame.DayOfWeek < day)
                    {
                        end = end.AddDays(day - (int)serverTimeForGame.DayOfWeek);
                    }
                    DateTime utctime = end.AddSeconds(-3600 * UnitySystemConf.SystemData.m_iTimeZone);     //转换为世界时间
                    DateTime localtime = utctime.ToLocalTime();
                    localtime -= offset;
                    long timeToRemind = 0;
                    // Delay from game-time now to the target, e.g. 10:30 now and a 20:00 target
                    // the same day gives 34200 seconds.
                    timeToRemind = (long)(end - serverTimeForGame).TotalSeconds;
                    //通知的最小单位是秒
                    LocalNotificationAndroid.SendRepeatingNotification(kee.Value.m_ID + index * 10, timeToRemind,
                        7 * 86400L, kee.Value.m_Title, kee.Value.m_Message, new Color32(0xff, 0x44, 0x44, 0xFF), true, true, true, "");
                    allidlist.Add(kee.Value.m_ID + index * 10);
                    index++;
                }
            }
        }
        // Records the run and the union state so IsNeedSetNotification returns false until the
        // union state changes.
        PlayerPrefs.SetInt(JsonHashIDs.NotifyScheduled2, 1);
        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            PlayerPrefs.SetInt(JsonHashIDs.NotifyUnionID, 1);
        }
        else
        {
            PlayerPrefs.SetInt(JsonHashIDs.NotifyUnionID, 0);
        }
        SaveAndroidNotificationIDs(allidlist);
        // All scheduling happens synchronously before this single short wait.
        yield return new WaitForSeconds(0.1f);
    }
}
