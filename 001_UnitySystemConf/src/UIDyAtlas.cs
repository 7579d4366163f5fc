/*
 * Loads UI atlases on demand, one at a time, and binds them to waiting sprites. mapAtlas caches
 * loaded atlases. objDict records the sprites, with optional sprite names, tied to each atlas.
 * loadCompleteDict keeps one callback per atlas, and a later registration replaces an earlier one.
 * LoadAtlasAb and SetAtlas queue names in loadAtlas and start LoadAtlas when nothing is loading.
 * Each load result flows through OnLoadComplete and UpdateUIAtlas, which binds sprites, fires the
 * callback and pulls the next queued name. DeactiveAtlas detaches sprites and unloads the prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class UIDyAtlas
{
	static UIDyAtlas _install;
	private Dictionary<Enum_PrefabName,UIAtlas> mapAtlas = new Dictionary<Enum_PrefabName, UIAtlas> ();
	private Dictionary<Enum_PrefabName,List<LoadDyObjInfo>> objDict = new Dictionary<Enum_PrefabName, List<LoadDyObjInfo>>();
	/// <summary>
	/// Pending atlas names in request order; each name is queued at most once.
	/// </summary>
	public List<Enum_PrefabName> loadAtlas	= new List<Enum_PrefabName>();

	private Dictionary<Enum_PrefabName,OnDyAtlasComplete> loadCompleteDict = new Dictionary<Enum_PrefabName,OnDyAtlasComplete>();

	/// <summary>
	/// The atlas currently being processed, or UI_UNKNOW when idle. OnLoadComplete ignores results
	/// that arrive while it is UI_UNKNOW.
	/// </summary>
	private Enum_PrefabName loadAtlasName	= Enum_PrefabName.UI_UNKNOW;
	/// <summary>
	/// True while a UIPrefabPool load is outstanding, so only one request is in flight.
	/// </summary>
	private bool bLoad = false;

	public UIDyAtlas()
	{
	}

	public static UIDyAtlas Instance
	{
		get
		{
			if(_install == null)
			{
				_install = new UIDyAtlas();
			}
			return _install;
		}
	}

	public void UpdateLoadingBg(UISprite bgSpr)
	{
		// If the root has no such atlas, the sprite keeps its current atlas and name.
		UIAtlas at = Mgr.UI.Root.GetAtlas ("newUIsource_BG2");
		if (at == null)
			return;

		bgSpr.atlas = at;
		bgSpr.spriteName = "SceneLoading";
	}

	//描述：删除资源，如果指定spr则尝试只删除该图片资源对象
	//参数：objSpr：指定的图片对象
	public void DeactiveAtlas(Enum_PrefabName atlasName,UISprite objSpr = null,bool bGC = true)
	{
		UIAtlas atlas;
		mapAtlas.TryGetValue (atlasName,out atlas);
		bool bLoaded = atlas != null;

		// With recorded sprites and objSpr given, only that sprite is detached; the atlas, its
		// list and the cache entry remain. Without objSpr, every recorded sprite is detached and
		// both entries are removed. The prefab is unloaded only if the atlas was cached.
		List<LoadDyObjInfo> tlObj;
		objDict.TryGetValue (atlasName,out tlObj);
		if(tlObj == null)
		{
			if(objSpr != null)
				objSpr.atlas = null;
				
			atlas = null;
			if(mapAtlas.ContainsKey(atlasName))
			{
				mapAtlas.Remove(atlasName);
			}
			if(objDict.ContainsKey(atlasName))
			{
				objDict.Remove(atlasName);
			}

			if(bLoaded)
			{
				UIPrefabPool.Instance().UnLoadUIPrefab(atlasName);
			}
		}
		else
		{
			if(objSpr != null)
			{
				objSpr.atlas = null;
			}
			else
			{
				for(int i = 0;i < tlObj.Count;i ++)
				{
					tlObj[i].objSpr.atlas = null;
				}

				atlas = null;
				tlObj = null;
				if(mapAtlas.ContainsKey(atlasName))
				{
					mapAtlas.Remove(atlasName);
				}
				if(objDict.ContainsKey(atlasName))
				{
					objDict.Remove(atlasName);
				}
				
				if(bLoaded)
				{
					UIPrefabPool.Instance().UnLoadUIPrefab(atlasName);
				}
			}
		}

		return;
	}

	//描述：预加载atlas资源
	public void LoadAtlasAb(Enum_PrefabName atlasName,OnDyAtlasComplete callback = null)
	{
		UIAtlas atlas;
		mapAtlas.TryGetValue (atlasName,out atlas);
		// A cached atlas fires the callback at once. Otherwise the callback waits in
		// loadCompleteDict until the queued load finishes.
		if(atlas == null)
		{
			if(callback != null)
			{
				loadCompleteDict[atlasName] = callback;
			}

			if(loadAtlas.IndexOf(atlasName) == -1)
				loadAtlas.Add(atlasName);
			
			if(!bLoad)
				LoadAtlas();
		}
		else if(callback != null)
		{
			callback();
		}
	}

	//描述： 动态物件设置独立资源
	public void SetAtlas(UISprite objSpr,Enum_PrefabName atlasName,string sprName = "", OnDyAtlasComplete callback = null)
	{
		// The callback is stored before the cache check. When the atlas is already cached, it
		// still fires synchronously through LoadComplete below.
		if(callback != null)
		{
			loadCompleteDict[atlasName] = callback;
		}

		UIAtlas atlas;
		mapAtlas.TryGetValue (atlasName,out atlas);

		List<LoadDyObjInfo> tlInfo = null;

		if(atlas == null)
		{
			if(!objDict.ContainsKey(atlasName))
			{
				tlInfo = new List<LoadDyObjInfo>();
				objDict.Add(atlasName,tlInfo);
			}
			else
			{
				objDict.TryGetValue(atlasName,out tlInfo);
				// Covers a key that exists but maps to null; the new list replaces it at the
				// assignment below.
				if(tlInfo == null)
				{
					tlInfo = new List<LoadDyObjInfo>();
				}
			}
			tlInfo.Add(LoadDyObjInfo.ParseData(objSpr,sprName));
			objDict [atlasName] = tlInfo;
			
			if(loadAtlas.IndexOf(atlasName) == -1)
				loadAtlas.Add(atlasName);
			
			if(!bLoad)
				LoadAtlas();
		}
		else
		{
			objDict.TryGetValue (atlasName,out tlInfo);

			if(tlInfo == null)
			{
				tlInfo = new List<LoadDyObjInfo>();
				objDict.Add(atlasName,tlInfo);
			}
			// The sprite is recorded only if the atlas is not queued. A queued reload would
			// otherwise rebind it a second time.
			if(loadAtlas.IndexOf (atlasName) == -1)
			{
				tlInfo.Add(LoadDyObjInfo.ParseData(objSpr,sprName));
			}
			
			objSpr.atlas = atlas;
			// An empty sprName keeps the sprite's current spriteName.
			if(sprName != "")
			{
				objSpr.spriteName = sprName;
			}
			LoadComplete(atlasName);
		}
	}

	//描述：加载n个atlas资源
	private void LoadAtlas()
	{
		if(loadAtlas.Count == 0)
		{
			LoadAllComplete();
			return;
		}
		if(bLoad)
			return;

		// The head is removed before loading. A cached head is bound synchronously, and
		// UpdateUIAtlas calls back into LoadAtlas, so several cached names drain in one call
		// chain.
		loadAtlasName = loadAtlas [0];
		loadAtlas.RemoveAt (0);
		UIAtlas atlas;
		mapAtlas.TryGetValue (loadAtlasName,out atlas);

		if(atlas != null)
		{
			UpdateUIAtlas(atlas);
		}
		else
		{
			bLoad = true;
			UIPrefabPool.Instance().LoadUIPrefab(loadAtlasName,OnLoadComplete,false);
		}
	}

	//描述：图集资源加载完成
	private void OnLoadComplete(GameObject obj)
	{
		if(loadAtlasName == Enum_PrefabName.UI_UNKNOW)
			return;
		bLoad = false;
		// A null result skips this atlas and moves on to the next one in the queue.
		if(obj == null)
		{
			loadAtlasName = Enum_PrefabName.UI_UNKNOW;
			LoadAtlas();
			return;
		}
		UIAtlas atlas = obj.GetComponent<UIAtlas>();
		// The fetched atlas is cached before binding, so later SetAtlas calls bind directly
		// without loading.
		mapAtlas.Add (loadAtlasName,atlas);
		UpdateUIAtlas (atlas);
	}

	//描述：刷新图集内容
	private void UpdateUIAtlas(UIAtlas atlas)
	{
		List<LoadDyObjInfo> objList;
		objDict.TryGetValue (loadAtlasName,out objList);
		if(objList == null)
		{
			LoadComplete(loadAtlasName);
			loadAtlasName = Enum_PrefabName.UI_UNKNOW;
			LoadAtlas();
			return;
		}
		for(int i = 0;i < objList.Count;i ++)
		{
			// Entries stay in objDict after binding, so DeactiveAtlas can later detach these same
			// sprites.
			objList[i].objSpr.atlas = atlas;

			if(objList[i].sprName != "" && objList[i].sprName != null)
			{
				objList[i].objSpr.spriteName = objList[i].sprName;
			}
		}
		LoadComplete(loadAtlasName);
		loadAtlasName = Enum_PrefabName.UI_UNKNOW;
		LoadAtlas();
	}

	//描述：指定图集加载完成
	private void LoadComplete(Enum_PrefabName atlasName)
	{
		if(loadCompleteDict.ContainsKey(atlasName))
		{
			OnDyAtlasComplete callback;

			loadCompleteDict.TryGetValue(atlasName,out callback);
			
			// The callback is removed before it is invoked, so each one fires once. A callback may
			// register a new one for the same atlas.
			loadCompleteDict.Remove(atlasName);
			
			if(callback == null)
			{
				return;
			}
			callback();
		}
	}

	//描述： 所有图集全部加载完成
	private void LoadAllComplete()
	{
		loadAtlasName = Enum_PrefabName.UI_UNKNOW;
	}
}

/// <summary>
/// Pairs a sprite with the sprite name to apply once its atlas is bound; an empty or null name
/// leaves the current name.
/// </summary>
class LoadDyObjInfo
{
	public string 		sprName;
	public UISprite		objSpr;

	public static LoadDyObjInfo ParseData(UISprite objSpr,string sprName = "")
	{
		LoadDyObjInfo objInfo = new LoadDyObjInfo();
		objInfo.objSpr = objSpr;
		objInfo.sprName = sprName;
		return objInfo;
	}
}
