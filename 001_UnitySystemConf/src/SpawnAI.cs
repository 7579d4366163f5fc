/*
 * Spawns wandering hero models into the main city. SplitHeroid stores the ids to exclude, and 5
 * seconds later SpawnAIHeroId gathers the other owned heroes. It then starts a coroutine that
 * requests one model every 6 to 10 seconds until AICnt have been created. Each load completes in
 * createOnePlayerShow, which instantiates the model only while the main city is current, sets its
 * scale, layer and shadow, attaches AIOfCharacter, and then advances index. ClearData stops
 * spawning and destroys the models.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

public class SpawnAI : MonoBehaviour
{
    public int heroId = 1;
    public GameObject headTitle;
    public int AICnt = 4;
    /// <summary>
    /// Owned heroes not in fightHeroIds, without duplicates; nothing in this class clears it.
    /// </summary>
    public ArrayList nofightIds = new ArrayList();
    public  ArrayList fightHeroIds = new ArrayList();
    
    public void SplitHeroid ( int[] HeroIds)
    {
        fightHeroIds.Clear();
        for(int i=0; i<HeroIds.Length; i++)
        {
            if(!fightHeroIds.Contains(HeroIds[i]))
                fightHeroIds.Add(HeroIds[i]);
        }
        // The start is delayed 5 s through Invoke by method name.
        Invoke("SpawnAIHeroId", 5.0f);
    }

    public void GetHeroid(int id)
    {
        if (!fightHeroIds.Contains(id))
        {
            if (!nofightIds.Contains(id))
                nofightIds.Add(id);
        }
    }

    public void SpawnAIHeroId()
    {
        CancelInvoke("SpawnAIHeroId");
        if (SystemData.m_heroInfos != null && SystemData.m_heroInfos.Count > 0)
        {
            // Candidates are gathered only when neither performance level is Hight; otherwise
            // nofightIds keeps its earlier contents, and with none nothing spawns.
            if(PreformanceStrategy.Instance.memoryPreformanceLv != ePreformanceLv.Hight && PreformanceStrategy.Instance.customPreformanceLv != ePreformanceLv.Hight)
            {
                foreach (System.Collections.Generic.KeyValuePair<int, SystemData.HeroKeyInfo> kv in SystemData.m_heroInfos)
                {
                    GetHeroid(kv.Key);
                }
            }


            if (nofightIds.Count > 0)
            {
                // AICnt is lowered to the number of candidates and stays lowered for later runs.
                if(nofightIds.Count < AICnt)
                {
                    AICnt = nofightIds.Count;
                }
                StartCoroutine(ToSpawningAI());
            }
        }
    }

    int index = 1;

    IEnumerator ToSpawningAI()
    {
        while (true)
        {
            int heroid = 0;
            // Stops once index passes AICnt; index is only reset by ClearData, so a later run
            // without it starts where this one stopped.
            if (index > AICnt)
            {
                StopCoroutine("ToSpawningAI");
                yield break;
            }
            else
            {
                // Falls back to a random candidate when index has run past the list.
                if (index - 1 >= nofightIds.Count)
                {
                    heroid = (int)nofightIds[Random.Range(0, nofightIds.Count)];
                }
                else
                {
                    heroid = (int)nofightIds[index - 1];
                }

                heroId = heroid;
                SpawnTheAI();
            }
            
            // Each spawn request is 6 to 10 seconds after the previous one.
            yield return new WaitForSeconds(Random.Range(6f, 10f));
        }
    }

    public void SpawnTheAI()
    {
        CData_Hero_Element heroInfo = CData_Hero.GetInstance().GetValue_ByID(heroId);
        if (heroInfo.m_bError)
            return;
        string resName = heroInfo.m_UnitName;
        // Hero id 1 uses a random suit model. The suit keys are assumed to run from 1 to Count.
        if (heroId == 1)
        {
            Dictionary<int, CData_Suit_Element> allCarrer = CData_Suit.GetInstance().GetAll();
            int ind = Random.Range(1, allCarrer.Count + 1);
            resName = allCarrer[ind].m_UnitName;
        }
        Game.ResourceManager.Instance.AddTaskLoad(resName, createOnePlayerShow);
    }


    public float scaleValue = 1.2f;
    public List<GameObject> m_RunHero = new List<GameObject>();
    private void createOnePlayerShow(Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model failed!");
            return;
        }

        // A load that finishes outside the main city is discarded, and index does not advance.
        if(UISceneLoading.Instance.m_SceneType != SceneType.mainCity)
        {
            return;
        }

        GameObject normal = (GameObject)Instantiate(obj);
        if (null == normal)
        {
            ILog.Warn("WarnException createOnePlayerShow Instantiate failed!");
            return;
        }

        normal.transform.localScale *= scaleValue;
        m_RunHero.Add(normal);
        int enviroLayer = LayerMask.NameToLayer("environment");
        ComFunc.ChangeLayer(normal, false, enviroLayer);

        // The shadow child is hidden when bShadowOn is true and shown otherwise.
        if (PreformanceStrategy.Instance.bShadowOn)
        {
            Transform shadowTransform = normal.transform.FindChild("Shadow");
            if (shadowTransform != null)
            {
                shadowTransform.gameObject.SetActive(false);
            }
        }
        else
        {
            Transform shadowTransform = normal.transform.FindChild("Shadow");
            if (shadowTransform != null)
            {
                shadowTransform.gameObject.SetActive(true);
            }
        }

        normal.AddComponent<AIOfCharacter>();
        // Index advances only here, so failed or discarded loads do not count toward AICnt.
        index++;
    }
 

    /// <summary>
    /// Stops spawning and destroys every spawned model; index is reset and AICnt is left as it is.
    /// </summary>
    public void ClearData()
    {
        StopAllCoroutines();
        index = 1;
        foreach (GameObject go in m_RunHero)
        {
            Destroy(go);
        }
        m_RunHero.Clear();
    }
}
