/*
 * Keeps per-hero and main-player Receive_ChangeData records in static storage until DeInit clears
 * them. The getters return a stored record when there is one. Otherwise they build one from the
 * hero's experience in UnitySystemConf.SystemData.m_heroInfos.
 */
using System.Collections.Generic;

internal class ChangeData
{
    private static Dictionary<int, Receive_ChangeData> heroData = new Dictionary<int, Receive_ChangeData>();
    private static Receive_ChangeData playerData = null;

    public static Receive_ChangeData getHeroData(int heroID)
    {
        if (heroData.ContainsKey(heroID))
        {
            return heroData[heroID];
        }
        // This fallback record is not stored, so each call builds a new one until setHeroData
        // supplies a record for this hero.
        UnitySystemConf.SystemData.HeroKeyInfo info = UnitySystemConf.SystemData.m_heroInfos[heroID];
        Receive_ChangeData ret = new Receive_ChangeData(0, (byte)heroID, (uint)info.m_heroExp, 0);        
        return ret;
    }

    public static Receive_ChangeData getPlayerData()
    {
        // Unlike the hero fallback, the player's record is built from the main hero once and then
        // kept.
        if(playerData == null)
        {
            UnitySystemConf.SystemData.HeroKeyInfo info = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID];
            playerData = new Receive_ChangeData(1, (byte)Data_HeroProperty.MainHeroID, (uint)info.m_heroExp, 0);
        }
        return playerData;
    }

    public static void setHeroData(Receive_ChangeData data)
    {
        if(heroData.ContainsKey(data.m_ucHeroID))
        {
            heroData[data.m_ucHeroID] = data;
            return;
        }
        heroData.Add(data.m_ucHeroID, data);
    }

    public static void setPlayerData(Receive_ChangeData data)
    {
        playerData = data;
    }

    public static void DeInit()
    {
        heroData.Clear();
        playerData = null;
    }
}
