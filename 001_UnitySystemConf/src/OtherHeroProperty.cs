/*
 * Builds a Class_HeroProperty for each nonzero hero key in a PoolHeroDataDB and answers ability
 * queries from that map; Init must run first, or the queries see an empty map.
 */
using System.Collections.Generic;
using static UnitySystemConf.SystemData;

public class OtherHeroProperty
{
    public Dictionary<int, Class_HeroProperty> m_allHeroPro = new Dictionary<int, Class_HeroProperty>();

    public int GetHeroAbility(int heroId)
    {
        int totalForcePoint = 0;
        // An unknown hero id yields 0 rather than throwing.
        if (this.m_allHeroPro.ContainsKey(heroId))
        {
            totalForcePoint = this.m_allHeroPro[heroId].m_FinalAbility;
        }
        return totalForcePoint;
    }

    public void Init(PoolHeroDataDB pvpInfo)
    {
        using (Dictionary<int, HeroKeyInfo>.Enumerator enumerator = pvpInfo.m_heroInfos.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, HeroKeyInfo> current = enumerator.Current;
                // Key 0 gets no property, so it adds nothing to TotalAbility and GetHeroAbility(0)
                // returns 0.
                if (current.Key != 0)
                {
                    Class_HeroProperty property = new Class_HeroProperty();
                    property.Init(current.Key, pvpInfo);
                    // The map is never cleared, so a second Init with overlapping keys makes Add
                    // throw ArgumentException.
                    this.m_allHeroPro.Add(current.Key, property);
                }
            }
        }
    }

    public int TotalAbility()
    {
        int totalAbility = 0;
        using (Dictionary<int, Class_HeroProperty>.ValueCollection.Enumerator enumerator = this.m_allHeroPro.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Class_HeroProperty current = enumerator.Current;
                totalAbility += current.m_FinalAbility;
            }
        }
        return totalAbility;
    }
}
