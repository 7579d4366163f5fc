/*
 * A lazily created singleton of helpers for game screens. It filters blocked words from text, sums
 * hero power, rounds numbers and measures display length. It also counts finished DarkHunt
 * entries, checks activity unlocks, spawns UI effects, lists stage monsters and finds the weekday
 * from server time. Most helpers read shared tables such as CData_Undueword, Data_HeroProperty and
 * UnitySystemConf.SystemData on each call. They keep no state apart from the instance and the
 * mAtlas name.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using System;

public class GameUtility
{
    static GameUtility m_Instance = null;
    public static GameUtility GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new GameUtility();
        }
        return m_Instance;
    }
    //屏蔽字验证
    public string CheckUndueWord(string Word)
    {
        Dictionary<string, CData_Undueword_Element> All = CData_Undueword.GetInstance().GetAll();

        // Detection runs on a lowercased input while replacement runs on this untouched copy, so
        // text that is not blocked keeps its case. For example, with the entry abc, xABCy becomes
        // x***y.
        string tempWord = string.Copy(Word);
        Word = Word.ToLower();
        foreach (var item in All.Values)
        {
            if (Word.Contains(item.m_Unduewords))
            {
                string ReplaceWord = null;
                for (int i = 0; i < item.m_Unduewords.Length; i++)
                {
                    ReplaceWord += "*";
                }
                // Escape makes the entry match literally, and the star string has the same length
                // as the entry.
                tempWord = System.Text.RegularExpressions.Regex.Replace(tempWord, System.Text.RegularExpressions.Regex.Escape(item.m_Unduewords), ReplaceWord, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
        }
        return tempWord;
    }

    public bool HaveUndueWord(string Word)
    {
        Dictionary<string, CData_Undueword_Element> All = CData_Undueword.GetInstance().GetAll();
        foreach (var item in All.Values)
        {
            // Unlike CheckUndueWord, this check is case-sensitive on the input as given.
            if (Word.Contains(item.m_Unduewords))
                return true;
        }
        return false;
    }

    /// <summary>
    /// s计算所有玩家 名将战力
    /// </summary>
    /// <returns></returns>
    public int GetAllAbility()
    {
        int TotalAbility = 0;
        Dictionary<int, int> abilityDic = Data_HeroProperty.GetHeroAbility();
        foreach (KeyValuePair<int, int> k in abilityDic)
        {
            TotalAbility += k.Value;
        }

        return TotalAbility;
    }
    /***************** 四舍五入 **************

    * 如果我们需要保留小数点后 acc 个数

     * 则可以先将这个数乘与 10^（acc）再四舍五入

     * 已达到精度要求

     */
    public float Round(float f, int acc)
    {
        // Example: Round(3.14159f, 2) scales to 314.159, rounds to 314 and returns 3.14;
        // Mathf.Round sends an exact half to the even integer.
        float v = f * Mathf.Pow(10, acc);
        v = Mathf.Round(v) / Mathf.Pow(10, acc);
        return v;
    }

    ///计算所有名将总战力
    public int CalcAllHeroPower()
    {
        int iAllPower = 0;
        Dictionary<int, int> HeroAbility = Data_HeroProperty.GetHeroAbility();
        foreach (KeyValuePair<int, int> k in HeroAbility)
            iAllPower += k.Value;
        return iAllPower;
    }

    ///玩家拥有的英雄数量
    public int GetHeroNum()
    {
        if (Data_HeroProperty.GetHeroAbility() != null)
            return Data_HeroProperty.GetHeroAbility().Count;
        return 0;
    }
    public int CulcGBLen(string str)
    {
        int len = 0;

        for (int i = 0; i < str.Length; i++)
        {
            byte[] tt = System.Text.Encoding.UTF8.GetBytes(str[i].ToString());
            // A char whose UTF-8 form takes more than one byte counts as 2 and any other char as
            // 1, so ab中 gives 4.
            if (tt.Length > 1)
            {
                len += 2;
            }
            else
            {
                len++;
            }
        }
        return len;
    }


    /// <summary>
    /// 获取探宝完成数量
    /// </summary>
    /// <returns></returns>
    public int GetDarkHuntFinished()
    {
        int darkHuntFinished = 0;
        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
        {
            if (1 == UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag)
                darkHuntFinished++;
        }
        return darkHuntFinished;
    }
    
     //设置发射怒火表情字的图集
    public string mAtlas = "newUIsource_Expression";
    
    public void SetEmojAtlas(ref UIAtlas atlas)
    {
        // If the common atlas set is absent or has no atlas named mAtlas, atlas is left unchanged.
        if (Mgr.UI.CommAtlas)
        {
            for (int i = 0; i < Mgr.UI.CommAtlas.atlas.Length; i++)
            {
                if (mAtlas == Mgr.UI.CommAtlas.atlas[i].name)
                {
                    atlas = Mgr.UI.CommAtlas.atlas[i];
                    return;
                }
            }
        }
    }
    //创建铺装的技能火焰效果
    public GameObject CreateEffect(UnityEngine.Object obj, Vector3 pos, GameObject parent, UIWidget backObj,Vector3 scale)
    {
        if (obj == null)
            return null;

        GameObject go = UnityEngine.Object.Instantiate(obj, pos, Quaternion.identity) as GameObject;
        // Setting the parent keeps the instance at world position pos, and the scale set next is
        // in the parent's local space.
        go.transform.parent = parent.transform;
        go.transform.localScale = scale;
        ChangeRenderQueue.SetGoBehindTarget(go, backObj);
        go.SetActive(true);
        return go;
    }

    public bool IsDarkHuntingOpen()
    {
        CData_ActiveID_Element tempActiveInfo = CData_ActiveID.GetInstance().GetValue_ByActiveID(1);
        // Open once the level reaches m_Limitelevel; when activity 1 has no entry, the method
        // returns true.
        if (!tempActiveInfo.GetError())
        {
            if (UnitySystemConf.SystemData.m_ucLevel >= tempActiveInfo.m_Limitelevel)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;//探宝始终开放
        }
    }

    public List<int> GetPVEClientShowMonsterByPassID(int ID)
    {
        List<int> result = new List<int>();
        CData_EctypeCfg_Element mData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(ID);
        if (mData.GetError())
        {
            // Null, not an empty list, signals a missing stage, an empty monster config or a
            // missing monster entry.
            return null;
        }
        else
        {
            if (mData.m_MonsterCfg.Length < 1)
            {
                return null;
            }
            // Only the stage's last monster config is used, and its six monster ID slots are
            // returned in order.
            CData_EctypeMonster_Element mMonsterData = CData_EctypeMonster.GetInstance().GetValue_ByIndex(mData.m_MonsterCfg[mData.m_MonsterCfg.Length-1]);
            if (mMonsterData.GetError())
            {
                return null;
            }
            else
            {
                result.Add(mMonsterData.m_MonsterID1);
                result.Add(mMonsterData.m_MonsterID2);
                result.Add(mMonsterData.m_MonsterID3);
                result.Add(mMonsterData.m_MonsterID4);
                result.Add(mMonsterData.m_MonsterID5);
                result.Add(mMonsterData.m_MonsterID6);
                return result;
            }
        }
    }

    public bool IsSpringHuntingOpen()
    {
        // Fixed at level 25, independent of the PN_SpringHunting level held in FunctionOpenLvl.
        return UnitySystemConf.SystemData.m_ucLevel >= 25;
    }

    public int GetWeekDayToday()
    {
        System.DateTime dt0;
        // dt0 serves as the Unix epoch; ToLocalTime treats it plus the server seconds as UTC and
        // shifts the result to the device time zone.
        dt0 = System.DateTime.Parse(System.DateTime.Now.ToString("1970-01-01 00:00:00"));
        System.DateTime time = dt0.AddSeconds(CTools.Instance().GetSeverTime()).ToLocalTime();
        // The day rolls over at 05:00 local time, so Monday 03:00 yields 0 (Sunday) and Sunday
        // 03:00 yields 6 (Saturday). Values follow DayOfWeek, from 0 to 6.
        if (time.DayOfWeek == System.DayOfWeek.Sunday)
        {
            if(time.Hour < 5)
            {
                return (int)System.DayOfWeek.Saturday;
            }
            else
            {
                return (int)time.DayOfWeek;
            }
        }
        else
        {
            if(time.Hour < 5)
            {
                return (int)(time.DayOfWeek)-1;
            }
            else
            {
                return (int)time.DayOfWeek;
            }
        }
    }
}
