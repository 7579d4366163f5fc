/*
 * Keeps the player's owned pets in a singleton keyed by pet id, filled from the server's pet-info
 * reply, and resolves which pet config row applies to a pet. InitSummonInfo rebuilds the owned
 * map, restores the last chosen pet ids from PlayerPrefs and drops any the player no longer owns.
 * It then sets the current pet's level and config. OnSelectSummon writes a choice into
 * UnitySystemConf.SystemData according to the current PVP mode and stage difficulty, and can save
 * it per user id. Most lookups treat an unknown id as not owned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeadSummon
{
    /// <summary>
    /// InitSummonInfo assigns a new dictionary here rather than clearing this one.
    /// </summary>
    public Dictionary<int, CCSMsgResponsePetInfo.PetInfo> m_SummonInfo = new Dictionary<int, CCSMsgResponsePetInfo.PetInfo>();

    /// <summary>
    /// Config row for the current pet, set through ChangeSummon.
    /// </summary>
    public CData_Pet_Element _curCfg;

    private static LeadSummon _sington;

    public static LeadSummon Instance()
    {
        if (_sington == null)
        {
            _sington = new LeadSummon();
        }

        return _sington;
    }

	/// <summary>
	/// Looks up the table directly by pet id and attribute level, without checking ownership.
	/// </summary>
	public CData_Pet_Element Pet(int sumId, int lv)
    {
        return CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(sumId, lv);
    }

    public CData_Pet_Element Pet(int sumId)
    {
        var m = CData_Pet.GetInstance().GetValue_ByPetID(sumId);
        var v = new CData_Pet_Element();
        // Unknown ids return a fresh default element. The warning is skipped for ids of 0 and
        // below, so an empty selection stays quiet.
        if(m.Count <= 0)
        {
            if (sumId > 0)
            {
                ILog.WarnFormat("cannot find id=< {0} >Summon", sumId);
            }
            return v;
        }

        // The row under key 1 is returned unchanged for pets the player does not own; for owned
        // pets it supplies the required hero list.
        var r = m[1];
        int heroQualityValue = 0;//根据主角品质获取满足的等级

        if (!m_SummonInfo.ContainsKey(sumId))//没有召唤兽
        {
            return r;
        }

        // Sums each required hero's quality divided by ten using integer division, with ids 1 and
        // 2 standing for the main hero. For example, needing heroes 1 and 5 with qualities 35 and
        // 20 gives 3 + 2 = 5. Heroes the player lacks add nothing.
        foreach (int need in r.m_NeedHero)
        {
            var heroId = need;
            if (heroId == 1 || heroId == 2)
            {
                heroId = Data_HeroProperty.MainHeroID;
            }
            if (heroId >= 1 && UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                heroQualityValue += UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality / 10;
            }
        }

        // Takes the first row in enumeration order whose m_HeroQualityValue is at least the sum,
        // or the last row if none reaches it, so the table's order decides the result.
        foreach (var i in m.Values)
        {
            v = i;
            if (i.m_HeroQualityValue >= heroQualityValue)
                break;
        }

        return v;
    }

    public void ChangeSummon(int sumId)
    {
        _curCfg = Pet(sumId);
    }

    public bool GetPetActive(int summonId)
    {
        return m_SummonInfo.ContainsKey(summonId);
    }

    /// <summary>
    /// Sends nothing for pets the player does not own.
    /// </summary>
    public void SendChangeSummon(int id)
    {
        if (!m_SummonInfo.ContainsKey(id))
        {
            return;
        }

        C2SMsgReqSetPet msg = new C2SMsgReqSetPet();
        msg.m_ucPetID = (byte)id;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SET_PET, param);
    }

    /// <summary>
    /// Returns 0 for pets the player does not own.
    /// </summary>
    public int GetSummonLv(int sumId)
    {
        int summonLv = 0;

        if (m_SummonInfo.ContainsKey(sumId))
        {
            summonLv = m_SummonInfo[sumId].m_ucPetLevel;
        }

        return summonLv;
    }

    public void CallSummonInfo()
    {
        CSMsgRequestPetInfo msg = new CSMsgRequestPetInfo();
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_PET_INFO, param);
    }

    /// <summary>
    /// Duplicate pet ids in the reply make Dictionary.Add throw.
    /// </summary>
    public void InitSummonInfo(CCSMsgResponsePetInfo data)
    {
        StaticMethod.SetCurPetID(data.m_ucPet);
        m_SummonInfo = new Dictionary<int, CCSMsgResponsePetInfo.PetInfo>();
        for (int i = 0; i < data.m_vecPet.Length; i++)
        {
            m_SummonInfo.Add(data.m_vecPet[i].m_ucPetID, data.m_vecPet[i]);
        }
        // Runs after the new owned map is built because it checks the stored ids against that map.
        initBattlePetIDFromLocal();

        // The level resets to 0 unless the current pet is owned.
        UnitySystemConf.SystemData.m_ucPetLv = 0;
        if (m_SummonInfo.ContainsKey(StaticMethod.GetCurPetID()))
        {
            UnitySystemConf.SystemData.m_ucPetLv = m_SummonInfo[StaticMethod.GetCurPetID()].m_ucPetLevel;
        }

        // 改变外形
        if (StaticMethod.GetCurPetID() != 0)
        {
            // The config changes only when a pet is selected; id 0 leaves _curCfg as it was.
            _sington.ChangeSummon(StaticMethod.GetCurPetID());
        }
    }

    /// <summary>
    /// 召唤兽最大等级
    /// </summary>
    public int SummonMaxLv()
    {
        // Returns 0 when no pet is owned.
        int maxLv = 0;

        foreach(KeyValuePair<int, CCSMsgResponsePetInfo.PetInfo> pi in m_SummonInfo)
        {
            int i = pi.Value.m_ucPetLevel;
            if (maxLv < i)
            {
                maxLv = i;
            }
        }

        return maxLv;
    }

    /// <summary>
    /// Clears the map in place, unlike InitSummonInfo, which swaps in a new one.
    /// </summary>
    public void Reset()
    {
        if (m_SummonInfo == null)
            return;
        m_SummonInfo.Clear();
    }

    public void OnSelectSummon(int nSummmonID,bool bLocalCatch)
    {
        // Ignores pets the player does not own.
        if (!m_SummonInfo.ContainsKey(nSummmonID))
            return;
        ILog.Debug("OnSelectSummon:" + nSummmonID);
        switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
        {
            case PVPActType.PVPRankDef:
                {
                    UnitySystemConf.SystemData.m_GurPVPDefPetID = (byte)nSummmonID;
                    break;
                }
            case PVPActType.PVPMoreHero:
                {
                    UnitySystemConf.SystemData.m_ucPetID = (byte)nSummmonID;
                    break;
                }
            // The two union defense modes store the id and return here, skipping the general
            // assignment below and the PlayerPrefs save.
            case PVPActType.UnionPVPDef:
                {
                    UnitySystemConf.SystemData.m_CurUnionPVPDefPetID = nSummmonID;
                    return;
                }
            case PVPActType.UnionPVPAtt:
                {
                    UnitySystemConf.SystemData.m_ucPetID = (byte)nSummmonID;
                    break;
                }
            case PVPActType.UnionPvpFinalDef:
                {
                    UnitySystemConf.SystemData.m_CurUnionPVPDefPetID = nSummmonID;
                    return;
                }
            case PVPActType.UnionPvpFinalAtt:
                {
                    UnitySystemConf.SystemData.m_ucPetID = (byte)nSummmonID;
                    break;
                }
        }

        // Every other mode reaches this point, including modes that already set m_ucPetID.
        // Difficulty 26 keeps its own pet id, separate from all other stages.
        if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 26)
        {
            UnitySystemConf.SystemData.m_CurVortexPetID = nSummmonID;
        }
        else
        {
            UnitySystemConf.SystemData.m_ucPetID = (byte)nSummmonID;
        }

        // Saves both ids, whichever one changed, under keys suffixed with the user id so each
        // account keeps its own choice.
        if (bLocalCatch)
        {
            string key = JsonHashIDs.VortexPetID;
            key += UnitySystemConf.SystemData.uID;
            PlayerPrefs.SetInt(key, UnitySystemConf.SystemData.m_CurVortexPetID);

            key = JsonHashIDs.CommonPetID;
            key += UnitySystemConf.SystemData.uID;
            PlayerPrefs.SetInt(key, UnitySystemConf.SystemData.m_ucPetID);
        }
    }

    /// <summary>
    /// For example, a stored vortex id 7 that is no longer owned and a common id 3 that is owned
    /// end as vortex 3 and common 3, and the new vortex id is written back to PlayerPrefs.
    /// </summary>
    private void initBattlePetIDFromLocal()
    {
        string key = JsonHashIDs.VortexPetID;
        key += UnitySystemConf.SystemData.uID;
        if (PlayerPrefs.HasKey(key))
        {
            UnitySystemConf.SystemData.m_CurVortexPetID = PlayerPrefs.GetInt(key);
        }
        key = JsonHashIDs.CommonPetID;
        key += UnitySystemConf.SystemData.uID;
        if (PlayerPrefs.HasKey(key))
        {
            UnitySystemConf.SystemData.m_ucPetID =(byte)PlayerPrefs.GetInt(key);
        }


        if (UnitySystemConf.SystemData.m_CurVortexPetID > 0 && !m_SummonInfo.ContainsKey(UnitySystemConf.SystemData.m_CurVortexPetID))
        {
            UnitySystemConf.SystemData.m_CurVortexPetID = 0;
        }

        if (UnitySystemConf.SystemData.m_ucPetID > 0 && !m_SummonInfo.ContainsKey(UnitySystemConf.SystemData.m_ucPetID))
        {
            UnitySystemConf.SystemData.m_ucPetID = 0;
        }

        if (UnitySystemConf.SystemData.m_CurVortexPetID == 0 && UnitySystemConf.SystemData.m_ucPetID != 0)
        {
            UnitySystemConf.SystemData.m_CurVortexPetID = UnitySystemConf.SystemData.m_ucPetID;
            key = JsonHashIDs.VortexPetID;
            key += UnitySystemConf.SystemData.uID;
            PlayerPrefs.SetInt(key, UnitySystemConf.SystemData.m_CurVortexPetID);
        }
    }
}
