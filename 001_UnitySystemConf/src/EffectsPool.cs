/*
 * Pools effect instances per prefab name and tracks which effects belong to which owner object.
 * newEffect asks getEffInstFromPool for an instance. That method prefers an inactive instance
 * stored at the same scale, then any inactive one rescaled, and only then instantiates a new one
 * that joins the pool; newEffect then activates it and resets its particle managers. An instance
 * counts as free while it is inactive. A separate owner map, filled by OnEffectBind, lets
 * PauseEffect stop or replay every effect bound to one object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;


/// <summary>
/// One pooled instance with its scale stored as scale × 100, truncated to an int; 0 means no scale
/// has been recorded yet.
/// </summary>
class EffectPoolObj
{
	public GameObject objEffInst;
	public int nScale;
}

public class EffectsPool
{
    // 特效池
	static List<UnityEngine.GameObject> s_effectsPool = null;
	
	static Dictionary<string, List<EffectPoolObj>> s_dicEffectsPool = new Dictionary<string, List<EffectPoolObj>>();
	
	/// <summary>
	/// Maps each owner object to the effects bound to it; OnEffectBind keeps each effect in at most
	/// one owner's list.
	/// </summary>
	static Dictionary<UnityEngine.GameObject, List<UnityEngine.GameObject>> s_EffectOwner = new Dictionary<UnityEngine.GameObject, List<UnityEngine.GameObject>>();
	//================================================================================================================
    // 添加
	public static UnityEngine.GameObject newEffect(string prefabname, float sc, UnityEngine.Vector3 bornpos)
	{
		// 从池中选择
		UnityEngine.GameObject effect = getEffInstFromPool(prefabname, sc);

		if ( null != effect )
		{
            effect.SetActive(true);
        
			PartoceSystemManager [] pcm = effect.GetComponentsInChildren<PartoceSystemManager>();
            for (int i = 0; i < pcm.Length; ++i)
            {
                pcm[i].setAutoDestroy( false );
                pcm[i].reset();
            }
        }

        return effect;
	}
	
	// 释放
	public static void FreeEffect(string prefabname, float sc)
	{
	}
	
	static void addEffInst2Pool(string strEffName, GameObject inst, int nsc = 0)
	{
		if (null == inst)
		{
			return;
		}
		List<EffectPoolObj> listPools = effName2effPoolList(strEffName);
		
		if (null == listPools)
		{
			return;
		}
		
		EffectPoolObj epObj = new EffectPoolObj();
		epObj.objEffInst = inst;
		epObj.nScale = nsc;
		listPools.Add(epObj);
	}
	
	static UnityEngine.GameObject getEffInstFromPool(string strEffName, float sc)
	{
		List<EffectPoolObj> listPools = effName2effPoolList(strEffName);
		
		if (null == listPools)
		{
			return null;
		}
		
		int nPoolCnt = listPools.Count;
		
		// Scales become integer keys, e.g. 1.25 gives 125; truncation turns both 1.234 and 1.239
		// into 123, so they share instances.
		int nSc = (int)(sc * 100);
		
		GameObject effResultInst = null;	// 返回这个
		EffectPoolObj sameSclList = null;
		
		int i = 0;
		
		for (; i < nPoolCnt; ++i)
		{
			if (null == listPools[i].objEffInst)
			{
				continue;
			}
			
			// Only inactive instances are candidates; an active one is in use.
			if (!listPools[i].objEffInst.activeSelf)
			{
				if (listPools[i].nScale == 0)
				{
					// 未使用
					// 第一次使用，为其分配
					listPools[i].nScale = nSc;
					effResultInst = listPools[i].objEffInst;
					EffectScaler.Instance.UpdateScaler(effResultInst, sc);
					break;
				}
				else
				{
					if (listPools[i].nScale == nSc)
					{
						// 不需要动态改变缩放
						effResultInst = listPools[i].objEffInst;
						break;
					}
					else 
					{
						// 去找
						if (null == sameSclList)
						{
							// Only the first inactive instance at another scale is kept as a
							// fallback, used when no exact match turns up.
							sameSclList = listPools[i];
						}
					}
				}
			}
		}
		
		if (null != effResultInst)
		{
			return effResultInst;
		}
		
		if (null != sameSclList)
		{
			// The scaler is given the ratio to the instance's current scale, e.g. a scale of 1.5
			// on an instance stored at 50 gives 3, for the particles it multiplies; the root
			// takes the requested scale itself, as the scaler sets it to the ratio.
			float f = sc / (sameSclList.nScale * 0.01f);
			EffectScaler.Instance.UpdateScaler(sameSclList.objEffInst, f);
			sameSclList.objEffInst.transform.localScale = new Vector3(sc, sc, sc);
			sameSclList.nScale = (int)(sc * 100);
			return sameSclList.objEffInst;
		}
		
		// 没有，新加
		GameObject preFab = (GameObject)Game.ResourceManager.Instance.TryGetResObj( strEffName );
		// A missing resource yields null and nothing is pooled.
		if (preFab == null)
		{
			return null;
		}
		effResultInst = (GameObject)UnityEngine.Object.Instantiate(preFab, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
		EffectScaler.Instance.UpdateScaler(effResultInst, sc);
		
		// 设置层级，便于被主摄像机摄到
		PartoceSystemManager pcm = effResultInst.GetComponentInChildren<PartoceSystemManager>();
		if (null != pcm)
		{
			pcm.partLayer = preFab.layer;
		}
		
		addEffInst2Pool(strEffName, effResultInst, nSc);
		
		return effResultInst;
	}
	
	static List<EffectPoolObj> effName2effPoolList(string strEffName)
	{
		// Creates and registers an empty list on the first lookup of a name, so callers get a list
		// for any name.
		if (!s_dicEffectsPool.ContainsKey(strEffName))
		{
			List<EffectPoolObj> lstPool = new List<EffectPoolObj>();
			s_dicEffectsPool.Add(strEffName, lstPool);
			return lstPool;
		}
		
		return s_dicEffectsPool[strEffName];
	}
	
	public static void Reset()
	{
		// Clearing drops only the references; no GameObject is destroyed here.
		s_EffectOwner.Clear();
		if (s_dicEffectsPool != null)
		{
			s_dicEffectsPool.Clear();
		}
		if (s_effectsPool == null)
		{
			return;
		}
		s_effectsPool.Clear();
	}
	
	public static void OnEffectReuse(GameObject objEffect)
	{
		if (null == objEffect)
		{
			return;
		}
		foreach (KeyValuePair<GameObject, List<GameObject>> it in s_EffectOwner)
		{
			foreach (GameObject it2 in it.Value)
			{
				if (it2 == objEffect)
				{
					it.Value.Remove(objEffect);
					// Leaving the inner loop right after Remove stops enumeration of the list just
					// changed, which List enumeration does not allow.
					break;
				}
			}
		}
	}
	
	public static void OnRecycleAll(GameObject objBind)
	{
		if (!s_EffectOwner.ContainsKey(objBind))
		{
			return;
		}
		
		List<GameObject> listEffs = s_EffectOwner[objBind];
		// The owner's key stays with an empty list, so later binds reuse it.
		listEffs.Clear();
	}
	
	public static void OnEffectBind(GameObject objBind, GameObject objEffect)
	{
		if (null == objBind || null == objEffect)
		{
			return;
		}
		
		// 重用了
		EffectsPool.OnEffectReuse(objEffect);
		
		if (!s_EffectOwner.ContainsKey(objBind))
		{
			s_EffectOwner.Add(objBind, new List<GameObject>());
		}
		s_EffectOwner[objBind].Add(objEffect);
	}
	
	public static void PauseEffect(GameObject objBind, bool bPause)
	{
		if (!s_EffectOwner.ContainsKey(objBind))
		{
			return;
		}
		
		foreach (GameObject it in s_EffectOwner[objBind])
		{
			// Effects that are destroyed, or inactive and so free in the pool, are skipped.
			if (null == it || !it.gameObject.activeSelf)
			{
				continue;
			}
			if (bPause)
			{
				StaticMethod.StopEffect(it);
			}
			else
			{
				StaticMethod.PlayEffect(it);
			}
		}
		
	}
}
