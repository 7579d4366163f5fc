/*
 * Maps Enum_PrefabName screen identifiers to prefab asset names, then uses those names to fetch,
 * load, instantiate and unload prefabs through UFResource. The constructor fills the name table
 * from a fixed list, then adds whatever the Lua function RegisterLuaPanels returns, numbering
 * those entries from 512. Loading has two paths. GetResObj returns an asset the resource layer
 * already holds, and LoadUIPrefab sends a request only when that lookup gives null, with the
 * outcome routed to LoadCompelte or LoadFail. Callbacks registered per screen wait in
 * m_ObjectCallback until GetPrefab sees an object whose name equals that screen's asset name,
 * while two public counters track how many requests have ended.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using LuaInterface;

using ResMgr.Resource;


/// <summary>
/// UI预置体管理
/// 通过代码接口来获取UIprefab预置体; 这儿会自动屏蔽掉国际化; 故读取的预置体都是简单中文,避免内存冲突(编辑器未开启预置体开关时)
/// </summary>
internal class UIPrefabPool
{
    /// <summary>
    /// Pending load callbacks, at most one per screen. A later registration for the same screen
    /// replaces the earlier one. Entries leave when GetPrefab invokes them or when UnLoadUIPrefab
    /// drops them. Because GetPrefab matches by asset name, two screens sharing one asset name are
    /// both served by a single load.
    /// </summary>
    Dictionary<Enum_PrefabName, ResMgr.Resource.OnReqGameObejctCallback> m_ObjectCallback = new Dictionary<Enum_PrefabName, ResMgr.Resource.OnReqGameObejctCallback>();
    //存储uiname
    Dictionary<Enum_PrefabName, string> m_prefabName = new Dictionary<Enum_PrefabName, string>();
    /// <summary>
    /// 获取UI对应的的预制体
    /// </summary>
    /// <returns></returns>
    public GameObject GetResObj(Enum_PrefabName nPrefabName)
    {
        string sUiName = ResName(nPrefabName);
        if (sUiName == "")
        {
            return null;
        }
        // The string overload is given GetPrefab as its callback, so any pending callback for a
        // screen with this asset name can be handed the object.
        GameObject go = GetResObj(sUiName, GetPrefab);
        return go;
    }

    /// <summary>
    /// 获取UI对应的预制体并实例化一个GAMEOJBECT
    /// </summary>
    /// <param name="nPrefabName"></param> 请求的UI的ENUM
    /// <param name="parent"></param>有限父物体
    /// <returns></returns>
    public GameObject DisplayResObj(Enum_PrefabName nPrefabName, GameObject parent = null)
    {
        // This method calls neither LoadUIPrefab nor UFResource.ReqGameObject, so a screen whose
        // asset is not yet available yields null here.
        GameObject Prefab = GetResObj(nPrefabName);
        if (Prefab == null)
        {
            return null;
        }
        // Instantiate copies the asset into the scene. The caller owns and places the copy, while
        // the asset stays with the resource layer for later displays.
        GameObject returnObj = UnityEngine.Object.Instantiate(Prefab) as GameObject;
        if (Prefab == null)
        {
            return null;
        }
        // Unity names a clone after its source with "(Clone)" appended. Restoring the plain prefab
        // name matters because InitUIScript builds the script type name from go.name: "UI_Bag"
        // gives "UI_BagUI", whereas "UI_Bag(Clone)UI" would match no type.
        returnObj.name = Prefab.name;
        // In editor-prefab mode the new instance itself is initialised here. Otherwise
        // LoadCompelte has already run InitUIScript on the asset (while bInternational is true),
        // and the clone is copied from that asset.
        if (ComFunc.UseEditorPrefab())
        {
            InitUIScript(returnObj);
        }
        if (parent != null)
        {
            // Assigning Transform.parent keeps the world pose. That is why the local position,
            // rotation and scale are reset right after: they put the instance exactly at the
            // parent's origin with unit scale.
            Transform transform = returnObj.transform;
            transform.parent = parent.transform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
            // GameObject.layer sets only the root object; children keep the layers stored in the
            // prefab.
            returnObj.layer = parent.layer;
            // Activation happens only in this branch. Without a parent, the instance keeps the
            // active state saved in the prefab.
            returnObj.SetActive(true);
        }
        return returnObj;
    }

    public GameObject GetResObj(string name, Action<UnityEngine.Object> callback = null)
    {
        // The request uses the Game usage type and the GameObject object type. The as cast gives
        // null when the result is null or is not a GameObject. Whether and when callback runs is
        // decided inside UFResource.GetResObj.
        GameObject go = UFResource.GetResObj(UFResUseType.Game, UFResourceObjectType.GameObject, name, callback) as GameObject;
        return go;
    }
    /// <summary>
    /// 获取UI预制体的资源名称; 在ui配一张枚举表进来，方便代码读取制定名称的ui预制体 (Enum_PrefabName)
    /// </summary>
    /// <param name="nPrefabName"></param>
    /// <returns></returns>
    public string ResName(Enum_PrefabName nPrefabName)
    {
        string sUiName = "";
        // For a key that is not in the table, TryGetValue sets sUiName to null and overwrites the
        // "" initialiser. An unregistered screen therefore yields null, not an empty string.
        m_prefabName.TryGetValue(nPrefabName, out sUiName);
        return sUiName;
    }
    /// <summary>
    /// 调用卸载一个UI预制体资源,bDestoryAllAsset如果为false，当存在其他的UI预制体引用到其引用到的一些其制资源时，不会被释放掉；当为ture时，调用则会释放掉其引用资源;
    /// </summary>
    /// <param name="ePrefabName"></param>
    /// <param name="bDestoryAllAsset"></param>
    public void UnLoadUIPrefab(Enum_PrefabName ePrefabName, bool bDestoryAllAsset = false)
    {
        // The pending callback is dropped first so that a later load of the same asset cannot fire
        // a callback meant for the screen being unloaded.
        if (m_ObjectCallback.ContainsKey(ePrefabName))
        {
            m_ObjectCallback.Remove(ePrefabName);
        }
        string name = ResName(ePrefabName);
        // Unloading goes by asset name. Screens that share a name, such as UI_Shop and UI_Shop1,
        // therefore lose the same asset together.
        UFResource.UnLoadAsset(UFResUseType.Game, UFResourceObjectType.GameObject, name, bDestoryAllAsset);
    }

    #region 加载UI预制体
    /// <summary>
    /// 加载ui预制体； bAutoDestory代表是否用完就自动立刻卸载掉
    /// </summary>
    /// <param name="nPrefabName"></param>
    /// <param name="bAutoDestory"></param>
    public void LoadUIPrefab( Enum_PrefabName nPrefabName, bool bAutoDestory = true)
    {
        // Passing a null callback leaves any callback already pending for this screen in place,
        // because the overload writes m_ObjectCallback only when objCallback is non-null.
        LoadUIPrefab(nPrefabName, null, bAutoDestory);
    }
    /// <summary>
    /// 加载ui预制体； bAutoDestory代表是否用完就自动立刻卸载掉, 当prefab加载完毕时会调用callback
    /// </summary>
    /// <param name="nPrefabName"></param>
    /// <param name="bAutoDestory"></param>
    public void LoadUIPrefab(Enum_PrefabName nPrefabName, OnReqGameObejctCallback objCallback, bool bAutoDestory = true)
    {
        // The callback is registered before the asset lookup below. If that lookup invokes
        // GetPrefab for an asset that is already available, the new callback is already there to
        // be found.
        if (objCallback != null)
        {
            if (m_ObjectCallback.ContainsKey(nPrefabName))
            {
                // Indexer assignment replaces the previous callback, so only the newest caller for
                // a screen is notified.
                m_ObjectCallback[nPrefabName] = objCallback;
            }
            else
            {
                m_ObjectCallback.Add(nPrefabName, objCallback);
            }
        }
        // The registered asset name is the only link between the screen and the resource layer. It
        // is used for the request and also for GetPrefab's callback match.
        string sUiName = ResName(nPrefabName);
        if (sUiName == "")
        {
            return;
        }
        // A non-null result means the asset is already available. In that case no request is sent
        // and neither counter changes.
        GameObject go = GetResObj(sUiName, GetPrefab);
        if (go == null)
        {
            // m_count rises once per request sent, and LoadCompelte or LoadFail each raise
            // m_LoadCompleteCount once, so the two are equal when every request has ended.
            // Example: two screens requested, one succeeds and one fails, giving m_count 2 and
            // m_LoadCompleteCount 2.
            m_count++;
            // bAutoDestory is forwarded to UFResource.ReqGameObject unchanged. Success arrives at
            // LoadCompelte and failure at LoadFail.
            UFResource.ReqGameObject(sUiName, LoadCompelte, LoadFail, bAutoDestory);
        }
    }
    #endregion
    #region  数目相关接口
    /// <summary>
    /// Number of ReqGameObject calls made since the last ResetLoad. An asset that was already
    /// available adds nothing.
    /// </summary>
    public int m_count = 0;
    /// <summary>
    /// Number of those requests that have ended, counting failures as well as successes. Comparing
    /// it with m_count gives load progress, for example 3 of 4.
    /// </summary>
    public int m_LoadCompleteCount = 0;
    /// <summary>
    /// Call this before starting a batch so both counters start together at zero. A request from an
    /// earlier batch that ends after the reset is still added to m_LoadCompleteCount.
    /// </summary>
    public void ResetLoad()
    {
        m_count = 0;
        m_LoadCompleteCount = 0;
    }
    #endregion
    /// <summary>
    /// Backing field of Instance(). It is set on the first call and returned by every later call.
    /// </summary>
    private static UIPrefabPool _Data = null;
    public Dictionary<Enum_PrefabName, GameObject> m_UI = new Dictionary<Enum_PrefabName, GameObject>();
    /// <summary>
    /// Read only by LoadCompelte. While it is true and editor prefabs are not in use, each newly
    /// loaded asset goes through InitUIScript. ReUIPrefabInternational sets it to true.
    /// </summary>
    public bool bInternational = true;
    public void ReUIPrefabInternational()
    {
        // The flag is set before the early return below, so assets that finish loading after this
        // call are handled by LoadCompelte's check even on that path.
        bInternational = true;
        //切换语言需要重新实例化一下
        if (ComFunc.UseEditorPrefab())
        {
            //编辑器下预制体用编辑器的
            return;
        }
        // Walks every entry in UFResource.CommonResObjPool and re-runs InitUIScript on each loaded
        // object, so instances created afterwards are copied from the re-initialised asset.
        foreach (var key in UFResource.CommonResObjPool.m_resObjDic.Keys)
        {
            // Entries may be null or not yet ready; only READY ones carry an object to initialise.
            UFResourceObject resObj = UFResource.CommonResObjPool.m_resObjDic[key];
            if (resObj != null)
            {
                if (resObj.Status == ResMgr.Resource.Status.READY)
                {
                    // The explicit cast requires every READY object in the pool to be a
                    // GameObject; any other type throws InvalidCastException here.
                    GameObject go = (GameObject)resObj.ResObj;
                    if (go != null)
                    {
                        // InitUIScript runs on the stored asset itself, not on instances already
                        // in the scene, so this loop leaves existing instances unchanged.
                        InitUIScript(go);
                    }
                }
            }
        }
    }
    private void LoadCompelte(GameObject go)
    {
        // The counter is raised first, so progress advances even if initialisation or a callback
        // below throws.
        m_LoadCompleteCount++;
        // Editor-prefab mode is excluded here because DisplayResObj initialises each instance in
        // that mode instead.
        if (bInternational && !ComFunc.UseEditorPrefab())
        {
            InitUIScript(go);
        }
        // Hands the loaded object to every pending callback whose screen's asset name equals
        // go.name.
        GetPrefab(go);
    }
	public static bool bUsePrefab = true;
    /// <summary>
    /// prefab的初始信息
    /// </summary>
    /// <param name="go"></param>
    public static void InitUIScript(GameObject go)
    {
        Mgr.UI.ReplacementLabel(go);
        if (null == go)
        {
            ILog.Warn("WarnException InitUIScript go is null");
            return;
        }
        // The script class name is the object name plus "UI". For example, an object named
        // "UI_HeroCard" is paired with a component type named "UI_HeroCardUI".
        string name = go.name + "UI";
        GUIMark mark = go.GetComponent<GUIMark>();
        // Objects without a GUIMark, or whose GUIMark has Open set to false, get no script
        // attached and no InitView call.
        if (mark != null && mark.Open)
        {
            // GetComponent(string) looks a component up by its type name, so an object that
            // already carries the script reuses it instead of getting a second one.
            Component uiinfo = go.GetComponent(name);
            UIScriptInfo UiScriptInfo = null;
            if (uiinfo != null)
            {
                // The as cast yields null if the found component does not derive from
                // UIScriptInfo.
                UiScriptInfo = uiinfo as UIScriptInfo;
            }
            else
            {
                // Type.GetType with an unqualified name searches only the calling assembly and
                // mscorlib. The script class must therefore be declared there, in the global
                // namespace, with exactly this name.
                Type type = Type.GetType(name);
                // AddComponent attaches a new instance of the resolved type, and the as cast
                // yields null if that type is not a UIScriptInfo.
                UiScriptInfo = go.AddComponent(type) as UIScriptInfo;

            }
            // InitView runs on every call where GUIMark is open, whether the component was found
            // or just added. Repeated calls, such as those from ReUIPrefabInternational, therefore
            // initialise the view again.
            UiScriptInfo.InitView();
        }
    }
    private void LoadFail(object obj)
    {
        ILog.Warn("LoadPrefab Fail:" + obj.ToString());
        // A failed request still counts as ended, so m_LoadCompleteCount can still reach m_count.
        // No pending callback is invoked or removed, so callbacks for that screen stay in
        // m_ObjectCallback.
        m_LoadCompleteCount++;
    }
    private void GetPrefab(UnityEngine.Object go)
    {
        // A null object matches no screen, so nothing is dispatched and every pending callback
        // stays registered.
        if (null == go)
        {
            return;
        }
        // Every screen with a pending callback whose registered asset name equals the loaded
        // object's name is collected. The object name must therefore equal the registered asset name.
        List<Enum_PrefabName> pending = new List<Enum_PrefabName>();
        // Keys are collected into a separate list first, because removing entries from a
        // Dictionary while enumerating it throws InvalidOperationException.
        foreach (var kv in m_ObjectCallback)
        {
            // ResName is evaluated for each pending key, so matching follows the name table.
            // Example: with UI_Shop and UI_Shop1 both pending and both mapped to "UI_Shop",
            // loading an object named "UI_Shop" fires both callbacks.
            if (ResName(kv.Key) == go.name)
            {
                pending.Add(kv.Key);
            }
        }
        if (pending.Count == 0)
        {
            return;
        }
        foreach (Enum_PrefabName ePending in pending)
        {
            OnReqGameObejctCallback callBack;
            // Re-checking the entry skips a key whose callback was removed while an earlier
            // callback in this loop was running.
            if (!m_ObjectCallback.TryGetValue(ePending, out callBack))
            {
                continue;
            }
            if (callBack!=null)
            {
                // The delegate is called through reflection, passing its Target and the object as
                // the single argument. Exceptions from the callback arrive wrapped in
                // TargetInvocationException. For a delegate that combines several methods, Method
                // and Target describe only the last one, so only that method runs.
                callBack.Method.Invoke(callBack.Target, new object[] { go });
            }
            // Removing the entry after invocation makes each registered callback fire at most
            // once.
            m_ObjectCallback.Remove(ePending);
        }
    }
    /// <summary>
    /// 初始化UI的名字
    /// </summary>
    void InitUIName()
    {
        // Each Add creates one screen-to-asset entry. Dictionary.Add throws ArgumentException on a
        // repeated key, so each enum value may appear only once, but asset names may repeat.
        // Loading, unloading and GetPrefab's matching all use the string, not the enum member's
        // name.
        m_prefabName.Add(Enum_PrefabName.UI_PreAtlas, "UI_PreAtlas");
        m_prefabName.Add(Enum_PrefabName.UI_CommonAtlas, "CommonAtlas");
		m_prefabName.Add(Enum_PrefabName.UI_CommonAtlas2, "CommonAtlas2");
		m_prefabName.Add(Enum_PrefabName.UI_CommonAtlas3, "CommonAtlas3");
        m_prefabName.Add(Enum_PrefabName.UI_herolist,"UI_herolist");
        m_prefabName.Add(Enum_PrefabName.UI_HerolistInfo,"UI_HerolistInfo");
        m_prefabName.Add(Enum_PrefabName.UI_HeroDetailInfo,"UI_HeroDetailInfo");
        m_prefabName.Add(Enum_PrefabName.UI_HeroSkills, "UI_HeroSkills");
        m_prefabName.Add(Enum_PrefabName.UI_HeroSkillDesTip, "UI_HeroSkillDesTip");
        m_prefabName.Add(Enum_PrefabName.UI_HeroEvolutionNew, "UI_HeroEvolutionNew");
        m_prefabName.Add(Enum_PrefabName.UI_HeroEquipIntensify, "UI_HeroEquipIntensify");
        m_prefabName.Add(Enum_PrefabName.UI_HeroDetailInfoPro, "UI_HeroDetailInfoPro");
        m_prefabName.Add(Enum_PrefabName.UI_EvolutionSucceed, "UI_EvolutionSucceed");
        m_prefabName.Add(Enum_PrefabName.UI_HeroHead2, "UI_HeroHead2");
        m_prefabName.Add(Enum_PrefabName.UIHeroEvolutionCurAllInfo, "UIHeroEvolutionCurAllInfo");
        m_prefabName.Add(Enum_PrefabName.UI_HeroEquipIntensifyInfo, "UI_HeroEquipIntensifyInfo");
        m_prefabName.Add(Enum_PrefabName.UI_HeroCard, "UI_HeroCard");
        m_prefabName.Add(Enum_PrefabName.UI_HeroEquips, "UI_HeroEquips");
        m_prefabName.Add(Enum_PrefabName.UI_ItemInfo, "UI_ItemInfo");
        m_prefabName.Add(Enum_PrefabName.UI_HeroEquipUpInfo, "UI_HeroEquipUpInfo");
        m_prefabName.Add(Enum_PrefabName.UI_LearnSkillInfo, "UI_LearnSkillInfo");
        m_prefabName.Add(Enum_PrefabName.UI_ItemCompound, "UI_ItemCompound");
        m_prefabName.Add(Enum_PrefabName.UI_ItemIcon, "UI_ItemIcon");
        m_prefabName.Add(Enum_PrefabName.UI_CompoundTip, "UI_CompoundTip");
        m_prefabName.Add(Enum_PrefabName.UI_MessageTip, "UI_MessageTip");
        m_prefabName.Add(Enum_PrefabName.UI_heroAddExp, "UI_heroAddExp");
        m_prefabName.Add(Enum_PrefabName.UI_heroAddExpHead, "UI_heroAddExpHead");
        m_prefabName.Add(Enum_PrefabName.UI_Talk, "UI_Talk");
        m_prefabName.Add(Enum_PrefabName.UI_Bag, "UI_Bag");
        m_prefabName.Add(Enum_PrefabName.UI_GetGold, "UI_GetGold");
        // The asset name differs from the enum member name here. UI_GetGoldHandEx loads
        // "UI_GetGoldHand", and GetPrefab matches callbacks for this screen against that string.
        m_prefabName.Add(Enum_PrefabName.UI_GetGoldHandEx, "UI_GetGoldHand");
		m_prefabName.Add(Enum_PrefabName.UI_GoldHandInfo, "UI_GetGoldInfo");
        m_prefabName.Add(Enum_PrefabName.UI_RechargeVip, "UI_RechargeVip");
        m_prefabName.Add(Enum_PrefabName.UI_RechargeFirst, "UI_RechargeFrist");
        m_prefabName.Add(Enum_PrefabName.UI_GrowFund, "UI_growfund");
        m_prefabName.Add(Enum_PrefabName.UI_GrowFundInfo, "UI_growfundInfo");
        m_prefabName.Add(Enum_PrefabName.UI_TaskDailyAward, "UI_TaskDailyAward");
        m_prefabName.Add(Enum_PrefabName.UI_RechargeInfo,"UI_RechargeInfo");
        m_prefabName.Add(Enum_PrefabName.UI_PVPEnter,"UI_PVPEnter");
        m_prefabName.Add(Enum_PrefabName.UI_PVPChoice,"UI_PVPChoice");
        m_prefabName.Add(Enum_PrefabName.UI_PVPRank,"UI_PvPRank");
        m_prefabName.Add(Enum_PrefabName.UI_LoginServer,"UI_LoginServer");
        m_prefabName.Add(Enum_PrefabName.UI_PVPPlayerInt, "UI_PvPPlayerInt");
        m_prefabName.Add(Enum_PrefabName.UI_PVPRankReward, "UI_PvPRankReward");
        m_prefabName.Add(Enum_PrefabName.UI_Introduction, "UI_Introduction");
        m_prefabName.Add(Enum_PrefabName.UI_IntroductionInfo, "UI_IntroductionInfo");
        m_prefabName.Add(Enum_PrefabName.UI_IntroductionReward, "UI_IntroductionReward");
        m_prefabName.Add(Enum_PrefabName.UI_GoldHandMessageBox, "UI_GetGoldHandConfirm");
        m_prefabName.Add(Enum_PrefabName.UI_Shop, "UI_Shop");
        // UI_Shop1 shares the asset name "UI_Shop" with UI_Shop, so both screens load, unload and
        // receive callbacks for the same asset.
        m_prefabName.Add(Enum_PrefabName.UI_Shop1, "UI_Shop");
        m_prefabName.Add(Enum_PrefabName.UI_ShopNew, "UI_ShopNew");
        m_prefabName.Add(Enum_PrefabName.UI_ShopAllListInfo, "UI_ShopAllListInfo");
        m_prefabName.Add(Enum_PrefabName.UI_ShopAllList, "UI_ShopAllList");
        m_prefabName.Add(Enum_PrefabName.UI_ShopItemCommonNew, "UI_ShopItemCommonNew");
        m_prefabName.Add(Enum_PrefabName.UI_ItemBuyInfo, "UI_ItemBuyInfo");

        m_prefabName.Add(Enum_PrefabName.UI_MonthRewardItem, "UI_MonthRewardItem");
        m_prefabName.Add(Enum_PrefabName.UI_MonthReward, "UI_MonthReward");
        m_prefabName.Add(Enum_PrefabName.UI_Dragon_All, "UI_Dragon_All");
        m_prefabName.Add(Enum_PrefabName.UI_Dragon_Feed, "UI_Dragon_Feed");
        m_prefabName.Add(Enum_PrefabName.UI_King, "UI_King");
        m_prefabName.Add(Enum_PrefabName.UI_MonthRewardVIPGet, "UI_MonthRewardVIPGet");
        m_prefabName.Add(Enum_PrefabName.UI_PlayerChat, "UI_PlayerChat");
        m_prefabName.Add(Enum_PrefabName.UI_FightShow, "UI_FightShow");
        m_prefabName.Add(Enum_PrefabName.UI_FightEffectText, "UI_FightEffectText");
        m_prefabName.Add(Enum_PrefabName.UI_CityMain, "UI_CityMain");
        
        m_prefabName.Add(Enum_PrefabName.UI_MonsterHead, "UI_MonsterHead");
        m_prefabName.Add(Enum_PrefabName.UI_ItemMonSampleTip, "UI_ItemMonSampleTip");
        m_prefabName.Add(Enum_PrefabName.UI_ItemSellInfo, "UI_ItemSellInfo");
        m_prefabName.Add(Enum_PrefabName.UI_TaskInfo, "UI_TaskInfo");
        // This name has no "UI_" prefix. When the asset passes through InitUIScript, the script
        // type searched for is "GetItemCommonUI".
        m_prefabName.Add(Enum_PrefabName.UI_GetItemCommon, "GetItemCommon");

        m_prefabName.Add(Enum_PrefabName.UI_TaskAddPower, "UI_TaskAddPower");
        m_prefabName.Add(Enum_PrefabName.UI_TaskMonthCard, "UI_TaskMonthCard");
        m_prefabName.Add(Enum_PrefabName.UI_ItemDrop, "UI_ItemDrop");

        //我的活动
        m_prefabName.Add(Enum_PrefabName.UI_BusAct, "UI_BusAct");
        m_prefabName.Add(Enum_PrefabName.UI_BusPresentCode, "UI_BusPresentCode");
        m_prefabName.Add(Enum_PrefabName.UI_BusActChallenge, "UI_BusActChallenge");
        m_prefabName.Add(Enum_PrefabName.UI_BusActDayWell, "UI_BusActDayWell");
        m_prefabName.Add(Enum_PrefabName.UI_BusActFestival, "UI_BusActFestival");
        m_prefabName.Add(Enum_PrefabName.UI_BusActInfo, "UI_BusActInfo");
        m_prefabName.Add(Enum_PrefabName.UI_PlayerIcon, "UI_PlayerIcon");
        m_prefabName.Add(Enum_PrefabName.UI_BusActRewardInfo, "UI_BusActRewardInfo");
        m_prefabName.Add(Enum_PrefabName.UI_BusActVIPGift, "UI_BusActVIPGift");
        m_prefabName.Add(Enum_PrefabName.UI_BusAchievement, "UI_BusAchievement");
        m_prefabName.Add(Enum_PrefabName.UI_BusLimitCharge, "UI_BusLimitCharge");
        m_prefabName.Add(Enum_PrefabName.UI_BusActVIPSingleGift, "UI_BusActVIPSingleGift");
        m_prefabName.Add(Enum_PrefabName.UI_BusExchangeShop, "UI_BusExchangeShop");
        m_prefabName.Add(Enum_PrefabName.UI_BusShotTurntable, "UI_BusShotTurntable");
        m_prefabName.Add(Enum_PrefabName.UI_BusExchangeShopInfo, "UI_BusExchangeShopInfo");
        m_prefabName.Add(Enum_PrefabName.UI_BusActVIPGiftBagInfo, "UI_BusActVIPGiftBagInfo");

        // The script type is derived from the asset name, not the enum name, so InitUIScript looks
        // for "UI_BattleUIMainUI" for this screen.
        m_prefabName.Add(Enum_PrefabName.UI_BattleMain, "UI_BattleUIMain");
        m_prefabName.Add(Enum_PrefabName.UI_BuyFatigueBrush, "UI_BuyFatigueBrush");
        m_prefabName.Add(Enum_PrefabName.UI_AchievementInfo, "UI_AchievementInfo");
        m_prefabName.Add(Enum_PrefabName.UI_MessageConfirm, "UI_MessageConfirm");
        m_prefabName.Add(Enum_PrefabName.UI_EMailContent, "UI_EMailContent");
        m_prefabName.Add(Enum_PrefabName.UI_EmailInfo, "UI_EmailInfo");
        m_prefabName.Add(Enum_PrefabName.UI_SystemEMail, "UI_SystemEmail");
        m_prefabName.Add(Enum_PrefabName.UI_GetItem, "UI_GetItem");
        m_prefabName.Add(Enum_PrefabName.UI_ShopSells, "UI_ShopSells");
        m_prefabName.Add(Enum_PrefabName.UI_CreatePlayer, "UI_CreatePlayer");
        m_prefabName.Add(Enum_PrefabName.UI_PlayerHeadMail, "UI_PlayerHeadMail");
        m_prefabName.Add(Enum_PrefabName.UI_battleNumber, "BattleNumber");
        
        m_prefabName.Add(Enum_PrefabName.UI_HeromainShowText, "UI_HeromainShowText");
        
        m_prefabName.Add(Enum_PrefabName.GetItemSimple, "GetItemSimple");
        m_prefabName.Add(Enum_PrefabName.UI_ShowSkillName, "UI_ShowSkillName");
        m_prefabName.Add(Enum_PrefabName.UI_HeromainShowTextFailure, "UI_HeromainShowTextFailure");

        m_prefabName.Add(Enum_PrefabName.UI_EctypeSweepInfo, "UI_EctypeSweepInfo");

        m_prefabName.Add(Enum_PrefabName.UI_PlayerHeadQuality, "UI_PlayerHeadQuality");
        m_prefabName.Add(Enum_PrefabName.UI_ItemFromInfo, "UI_ItemFromInfo");
        m_prefabName.Add(Enum_PrefabName.UI_ItemFromList, "UI_ItemFromList");
        m_prefabName.Add(Enum_PrefabName.UI_PlayerLoderUp, "UI_PlayerLoderUp");
        m_prefabName.Add(Enum_PrefabName.UI_StarReward, "UI_StarReward");
        m_prefabName.Add(Enum_PrefabName.UI_StarRewardInfo, "UI_StarRewardInfo");
        m_prefabName.Add(Enum_PrefabName.UI_HeroEquipOnebuttonInfo, "UI_HeroEquipOnebuttonInfo");
        m_prefabName.Add(Enum_PrefabName.UI_HeroRelShip, "UI_HeroRelShip");
        m_prefabName.Add(Enum_PrefabName.UI_HeroRelShipInfo, "UI_HeroRelShipInfo");
        m_prefabName.Add(Enum_PrefabName.UI_LordRank, "UI_LordRank");
        m_prefabName.Add(Enum_PrefabName.UI_Suit, "UI_Suit");
        m_prefabName.Add(Enum_PrefabName.UI_Treasure, "UI_Treasure");
        m_prefabName.Add(Enum_PrefabName.UI_SuitInfo, "UI_SuitInfo");
        m_prefabName.Add(Enum_PrefabName.UI_MapPoint_All, "UI_MapPoint_All");
        m_prefabName.Add(Enum_PrefabName.UI_LoadingBar, "UI_LoadingBar");
        m_prefabName.Add(Enum_PrefabName.UI_WarEnter, "UI_WarEnter");
        m_prefabName.Add(Enum_PrefabName.UI_WarChoice, "UI_WarChoice");
        m_prefabName.Add(Enum_PrefabName.UI_WarActDarkHunting, "UI_ActDarkHunting");
        m_prefabName.Add(Enum_PrefabName.UI_GuideTalk, "UI_GuideTalk");
        //10.2 添加
        m_prefabName.Add(Enum_PrefabName.HardTypePassFrame, "HardTypePassFrame");
        m_prefabName.Add(Enum_PrefabName.UI_PassItem, "UI_PassItem");
        m_prefabName.Add(Enum_PrefabName.UI_HardChallengeWin, "UI_HardChallengeWin");
        m_prefabName.Add(Enum_PrefabName.UI_ActSpringHunting, "UI_ActSpringHunting");
        m_prefabName.Add(Enum_PrefabName.UI_BlackHuntWin, "UI_BlackHuntWin");
        m_prefabName.Add(Enum_PrefabName.UI_Levelup, "UI_Levelup");
        m_prefabName.Add(Enum_PrefabName.UI_ShopItemCommon, "UI_ShopItemCommon");
        m_prefabName.Add(Enum_PrefabName.UI_ShopItemBig, "UI_ShopItemBig");
        m_prefabName.Add(Enum_PrefabName.UI_ShopItemPackage, "UI_ShopItemPackage");
        m_prefabName.Add(Enum_PrefabName.UI_ItemInfoNew, "UI_ItemInfoNew");
        m_prefabName.Add(Enum_PrefabName.UI_DiscountBuyConfirm, "UI_DiscountBuyConfirm");
        m_prefabName.Add(Enum_PrefabName.UI_SelHeroHead, "UI_SelHeroHead");
        m_prefabName.Add(Enum_PrefabName.UI_BossWarning, "UI_BossWarning");
        m_prefabName.Add(Enum_PrefabName.UI_PvPRankWarDate, "UI_PvPRankWarDate");
        m_prefabName.Add(Enum_PrefabName.UI_PvPRankWarDateInfo, "UI_PvPRankWarDateInfo");
        m_prefabName.Add(Enum_PrefabName.UI_RankList, "UI_RankList");
        m_prefabName.Add(Enum_PrefabName.UI_HeroAttribute, "UI_HeroAttribute");
        m_prefabName.Add(Enum_PrefabName.UI_RankListInfo_SpringHunting, "UI_RankListInfo_SpringHunting");
        m_prefabName.Add(Enum_PrefabName.BossBornCamera, "BossBornCamera");
        m_prefabName.Add(Enum_PrefabName.UI_BossBornBlackLine, "UI_BossBornBlackLine");
        m_prefabName.Add(Enum_PrefabName.UI_RoleFrame, "UI_RoleFrame");
        m_prefabName.Add(Enum_PrefabName.UI_StoryLineTalk, "UI_StoryLineTalk");
        m_prefabName.Add(Enum_PrefabName.MapFrame, "MapFrame");
        m_prefabName.Add(Enum_PrefabName.UI_Achievement, "UI_Achievement");
        m_prefabName.Add(Enum_PrefabName.UI_HeromainShowCrit2, "UI_HeromainShowCrit2");
        //10.8添加

        m_prefabName.Add(Enum_PrefabName.UI_EctypePass, "EctypePassFrame");
        m_prefabName.Add(Enum_PrefabName.UI_SelHero, "SelHero");
        m_prefabName.Add(Enum_PrefabName.UI_EctypeInfoGeneral, "UI_EctypeInfoGeneral");
        m_prefabName.Add(Enum_PrefabName.UI_EctypeResultWin, "UI_EctypeResultWin");
        m_prefabName.Add(Enum_PrefabName.UI_EctypeResultLose, "UI_EctypeResultLose");
        m_prefabName.Add(Enum_PrefabName.UI_BaoXiangGetInfo, "UI_BaoXiangGetInfo");
        m_prefabName.Add(Enum_PrefabName.UI_Task, "UI_Task");
        m_prefabName.Add(Enum_PrefabName.UI_TotalPower, "UI_TotalPower");
        //10.13添加
        m_prefabName.Add(Enum_PrefabName.UI_Battle_breakdown_combo, "UI_Battle_breakdown_combo");
        m_prefabName.Add(Enum_PrefabName.UI_Battle_crane_combo, "UI_Battle_crane_combo");
        //10.17添加
        m_prefabName.Add(Enum_PrefabName.UI_herolistRecommend, "UI_herolistRecommend");
        //10.20添加
        m_prefabName.Add(Enum_PrefabName.UI_Notice, "UI_Notice");
        //10.21添加
        m_prefabName.Add(Enum_PrefabName.UI_ChatPlayerInfo, "UI_ChatPlayerInfo");
        m_prefabName.Add(Enum_PrefabName.UI_ShowBossName, "UI_ShowBossName");
        //11.15加
        m_prefabName.Add(Enum_PrefabName.UI_PackageView, "UI_PackageView");
        m_prefabName.Add(Enum_PrefabName.UI_AnduyaBox, "UI_AnduyaBox");
        m_prefabName.Add(Enum_PrefabName.UI_ResourceBar, "UI_ResourceBar");
        m_prefabName.Add(Enum_PrefabName.UI_Summon, "UI_Summon");
        m_prefabName.Add(Enum_PrefabName.UI_PreLoading, "UI_FirstLoading");
        m_prefabName.Add(Enum_PrefabName.UI_ScenesLoading, "UI_ScenesLoading");
        m_prefabName.Add(Enum_PrefabName.UI_HPBar, "UI_HPBar");
        m_prefabName.Add(Enum_PrefabName.UI_GameRun, "Game_Run");
        m_prefabName.Add(Enum_PrefabName.UI_Atlas_GunMap1, "newUIsource_UIGunMap1");
        m_prefabName.Add(Enum_PrefabName.UI_Atlas_GunMap2, "newUIsource_UIGunMap2");
        m_prefabName.Add(Enum_PrefabName.UI_Atlas_PVP, "newUIsource_PvP");
        m_prefabName.Add(Enum_PrefabName.UI_Atlas_ActSpringHunting, "newUIsource_SpringHuntingMap1");
        m_prefabName.Add(Enum_PrefabName.UI_Atlas_SevenDay, "newUIsource_7day");
        m_prefabName.Add(Enum_PrefabName.UI_Atlas_Summon, "newUIsource_Summon");
        m_prefabName.Add(Enum_PrefabName.UI_Atlas_BigMap, "newUIsource_BigMapChange");
        m_prefabName.Add(Enum_PrefabName.UI_Atlas_Act, "newUIsource_Act");
        m_prefabName.Add(Enum_PrefabName.UI_BarPrefab, "UI_HeroLuckDraw");
        m_prefabName.Add(Enum_PrefabName.UI_PlayerChatEmotionSelection, "UI_PlayerChatEmotionSelection");
        m_prefabName.Add(Enum_PrefabName.UI_LuckyHead, "UI_LuckyHead");
        m_prefabName.Add(Enum_PrefabName.UI_BattlePause, "UI_BattlePause");
        m_prefabName.Add(Enum_PrefabName.UI_Tutorial, "UI_Tutorial");
        m_prefabName.Add(Enum_PrefabName.UI_RandomReward, "UI_RandomReward");
        m_prefabName.Add(Enum_PrefabName.UI_ReLoading, "UI_ReLoading");
        m_prefabName.Add(Enum_PrefabName.UI_WorldNotice, "UI_WorldNotice");
        m_prefabName.Add(Enum_PrefabName.UI_AchievementLvUp, "UI_AchievementLvUp");
        m_prefabName.Add(Enum_PrefabName.UI_7day, "UI_7day");
        m_prefabName.Add(Enum_PrefabName.UI_7dayInfo, "UI_7dayInfo");
        m_prefabName.Add(Enum_PrefabName.UI_FestivalActivity, "UI_FestivalActivity");
        m_prefabName.Add(Enum_PrefabName.UI_FestivalActivityInfo, "UI_FestivalActivityInfo");
        // Atlas_Arena reuses "newUIsource_PvP", the same asset as UI_Atlas_PVP, so a load or
        // unload of one affects the other.
        m_prefabName.Add(Enum_PrefabName.Atlas_Arena, "newUIsource_PvP");
        m_prefabName.Add(Enum_PrefabName.UI_HeroGet, "UI_HeroGet");
        m_prefabName.Add(Enum_PrefabName.UI_SweepInfo, "UI_SweepInfo");
        m_prefabName.Add(Enum_PrefabName.UI_Readme, "UI_Readme");
        m_prefabName.Add(Enum_PrefabName.UI_SelSummon, "UI_SelSummon");
        m_prefabName.Add(Enum_PrefabName.UI_TreasureDrop, "UI_TreasureDrop");
        m_prefabName.Add(Enum_PrefabName.UI_StoryLineTalk_city, "UI_StoryLineTalk_city");
        m_prefabName.Add(Enum_PrefabName.UI_ActSpringHuntingBattleInfo, "UI_ActSpringHuntingBattleInfo");
        m_prefabName.Add(Enum_PrefabName.UI_Point_All, "UI_Point_All");
        m_prefabName.Add(Enum_PrefabName.UI_SummonList, "UI_SummonList");
        m_prefabName.Add(Enum_PrefabName.UI_BlackLine, "UI_BlackLine");
        m_prefabName.Add(Enum_PrefabName.UI_LevelUpUnlock, "UI_LevelupUnlock");
        m_prefabName.Add(Enum_PrefabName.UI_SystemTip, "UI_SystemTip");
        m_prefabName.Add(Enum_PrefabName.UI_Poster, "UI_Poster");
        m_prefabName.Add(Enum_PrefabName.UI_PvPWin, "UI_PvPWin");
        m_prefabName.Add(Enum_PrefabName.UI_Atlas_Poster1, "newUIsource_PosterAtlas1");
        //3.10添加
        m_prefabName.Add(Enum_PrefabName.UI_ActSpringHuntingSweep, "UI_ActSpringHuntingSweep");
        //3.11
        m_prefabName.Add(Enum_PrefabName.UI_HerolistInt, "UI_HerolistInt");
        //3.13
        m_prefabName.Add(Enum_PrefabName.UI_PvPMoreHeroCheckList, "UI_PvPMoreHeroCheckList");
        //3.18
        m_prefabName.Add(Enum_PrefabName.UI_TalkAnimation, "UI_TalkAnimation");
        //3.26
        m_prefabName.Add(Enum_PrefabName.UI_OpenGift, "UI_OpenGift");
        m_prefabName.Add(Enum_PrefabName.UI_BattleData, "UI_BattleData");
        
        //4.14
        m_prefabName.Add(Enum_PrefabName.UI_HardChallengeReward, "UI_HardChallengeReward");
        m_prefabName.Add(Enum_PrefabName.UI_HardChallengeMain, "UI_HardChallengeMain");
        m_prefabName.Add(Enum_PrefabName.UI_BloodFeastWin, "UI_BloodFeastWin");

        //7.9添加
        m_prefabName.Add(Enum_PrefabName.UI_GunMain, "UI_GunMain");
        m_prefabName.Add(Enum_PrefabName.UI_GunUp, "UI_GunUp");
        m_prefabName.Add(Enum_PrefabName.UI_GunMasterUp, "UI_GunMasterUp");
        m_prefabName.Add(Enum_PrefabName.UI_SummonLevelup, "UI_SummonLevelup");
        
        //7.10添加
        m_prefabName.Add(Enum_PrefabName.UI_Charm, "UI_Charm");

        m_prefabName.Add(Enum_PrefabName.UI_SelGun, "UI_SelGun");
        m_prefabName.Add(Enum_PrefabName.UI_SummonHaloLvUp, "UI_SummonHaloLvUp");
        //8.8添加
        m_prefabName.Add(Enum_PrefabName.UI_HunterHome, "UI_HunterHome");
        m_prefabName.Add(Enum_PrefabName.UI_Gamestart, "UI_Gamestart");
        m_prefabName.Add(Enum_PrefabName.UI_HallFame, "UI_HallFame");
        m_prefabName.Add(Enum_PrefabName.UI_EctypeActUnlockShow, "UI_EctypeActUnlockShow");
        m_prefabName.Add(Enum_PrefabName.UI_PvPMoreHero, "UI_PvPMoreHero");
        m_prefabName.Add(Enum_PrefabName.UI_SelHeroMorePvP, "UI_SelHeroMorePvP");
        m_prefabName.Add(Enum_PrefabName.UI_TreasureTip, "UI_TreasureTip");
        //10.9 添加
        m_prefabName.Add(Enum_PrefabName.UI_GetItemNew, "UI_GetItemNew");
        m_prefabName.Add(Enum_PrefabName.UI_Territory, "UI_Territory");
        m_prefabName.Add(Enum_PrefabName.UI_TerritoryPoint, "UI_TerritoryPoint");
        m_prefabName.Add(Enum_PrefabName.UI_BUGLIST, "UI_Bug");
        m_prefabName.Add(Enum_PrefabName.UI_AchievementItemInfo, "UI_ShopGetItem");
        m_prefabName.Add(Enum_PrefabName.UI_TerritoryHeroHead, "UI_TerritoryHeroHead");
        //10.11 添加
        m_prefabName.Add(Enum_PrefabName.UI_PvPMoreHeroNewHeroIn, "UI_PvPMoreHeroNewHeroIn");
        m_prefabName.Add(Enum_PrefabName.UI_EctypeHelpHeroLogo, "UI_EctypeHelpHeroLogo");

        m_prefabName.Add(Enum_PrefabName.UI_Union, "UI_Union");
        m_prefabName.Add(Enum_PrefabName.UI_UnionInfo, "UI_UnionInfo");
        m_prefabName.Add(Enum_PrefabName.UI_UnionCreate, "UI_UnionCreate");
        m_prefabName.Add(Enum_PrefabName.UI_UnionBuild, "UI_UnionBuild");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPlayerList, "UI_UnionPlayerList");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPlayerInfo, "UI_UnionPlayerInfo");
        m_prefabName.Add(Enum_PrefabName.UI_UnionLevelUp, "UI_UnionLvUp");
        m_prefabName.Add(Enum_PrefabName.UI_UnionSacred, "UI_UnionSacred");
        m_prefabName.Add(Enum_PrefabName.UI_UnionSacredSkill, "UI_UnionSacredSkill");
        m_prefabName.Add(Enum_PrefabName.UI_UnionSacredFeedList, "UI_UnionSacredFeedList");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPlayerInformation, "UI_UnionPlayerInformation");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPReward, "UI_UnionPvPReward");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPVP, "UI_UnionPvP");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinalTeamList, "UI_UnionPvPFinalTeamList");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinalTeamInfo, "UI_UnionPvPFinalTeamInfo");
        //10.16添加
        m_prefabName.Add(Enum_PrefabName.UI_ChatAct, "UI_ChatAct");
        m_prefabName.Add(Enum_PrefabName.UI_UnionShop, "UI_UnionShop");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPRank, "UI_UnionPvPRank");
        m_prefabName.Add(Enum_PrefabName.UI_EctypeMenu, "UI_EctypeMenu");
        m_prefabName.Add(Enum_PrefabName.UI_LanguageChoice, "UI_LanguageChoice");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPointPvPWin, "UI_UnionPointPvPWin");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinal, "UI_UnionPvPFinal");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinalMapInfo, "UI_UnionPvPFinalMapInfo");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinalMap, "UI_UnionPvPFinalMap");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinalInfo, "UI_UnionPvPFinalInfo");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinalPlayerList, "UI_UnionPvPFinalPlayerList");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinalPlayerInfo, "UI_UnionPvPFinalPlayerInfo");

        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinalShowTeam, "UI_UnionPvPFinalShowTeam");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinalEditTeam, "UI_UnionPvPFinalEditTeam");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPFinalWin, "UI_UnionPvPFinalWin");
        m_prefabName.Add(Enum_PrefabName.UI_UnionPvPWarDateInfo, "UI_UnionPvPWarDateInfo");


        m_prefabName.Add(Enum_PrefabName.UI_ChatSoloAct, "UI_ChatSoloAct");
        
        //12.29 添加
        m_prefabName.Add(Enum_PrefabName.UI_Vortex, "UI_Vortex");
        m_prefabName.Add(Enum_PrefabName.UI_VortexPoint, "UI_VortexPoint");
        m_prefabName.Add(Enum_PrefabName.UI_VortexBattleInfo, "UI_VortexBattleInfo");
        m_prefabName.Add(Enum_PrefabName.UI_Vortex_GetReward, "UI_Vortex_GetReward");

        m_prefabName.Add(Enum_PrefabName.UI_VortexWin, "UI_VortexWin");
        m_prefabName.Add(Enum_PrefabName.UI_HeroCheats, "UI_HeroCheats");

        //3.12 添加
        m_prefabName.Add(Enum_PrefabName.UI_EctypeNoManLand, "UI_EctypeNoManLand");
        m_prefabName.Add(Enum_PrefabName.UI_EctypeNoManLandInfo, "UI_EctypeNoManLandInfo");
        m_prefabName.Add(Enum_PrefabName.UI_EctypeNoManLandRankReward, "UI_EctypeNoManLandRankReward");
        m_prefabName.Add(Enum_PrefabName.UI_BatiActiveText, "UI_BatiActiveText");
        m_prefabName.Add(Enum_PrefabName.UI_PvpRankDanAllInfo, "UI_PvpRankDanAllInfo");

        //3.14 添加
        m_prefabName.Add(Enum_PrefabName.UI_ChatInfoMini, "UI_ChatInfoMini");
        m_prefabName.Add(Enum_PrefabName.UI_PVPFirstRankUp, "UI_PVPFirstRankUp");
        m_prefabName.Add(Enum_PrefabName.UI_PlayerChatBlackList, "UI_PlayerChatBlackList");
        
        //3.17 添加
        m_prefabName.Add(Enum_PrefabName.UI_BusAcDayRecharge, "UI_BusAcDayRecharge");

        //3.18 添加
        m_prefabName.Add(Enum_PrefabName.UI_PVPShopNew, "UI_PVPShopNew");
        m_prefabName.Add(Enum_PrefabName.UI_BusActShare, "UI_BusActShare");
        m_prefabName.Add(Enum_PrefabName.UI_RechargeGift, "UI_RechargeGift");

        m_prefabName.Add(Enum_PrefabName.UI_NewServerActivity, "UI_NewServerActivity");
        m_prefabName.Add(Enum_PrefabName.UI_NewServerActivityInfo, "UI_NewServerActivityInfo");

        //8.28 添加
        m_prefabName.Add(Enum_PrefabName.UI_RechargeGiftNew, "UI_RechargeGiftNew");
        m_prefabName.Add(Enum_PrefabName.CLuckyDrawIns, "UI_LuckyDrawIns");
        m_prefabName.Add(Enum_PrefabName.UI_Friend, "UI_Friend");
        m_prefabName.Add(Enum_PrefabName.UI_MonthCard, "UI_MonthCard");
        m_prefabName.Add(Enum_PrefabName.UI_GetGemEffPos, "UI_GetGemEffPos");
        m_prefabName.Add(Enum_PrefabName.UI_AchievementComplete, "UI_AchievementComplete");

        m_prefabName.Add(Enum_PrefabName.UI_RechargeAddReward, "UI_RechargeAddReward");
        
        // 9.17添加
        m_prefabName.Add(Enum_PrefabName.UI_ShotTurntable_Push, "UI_ShotTurntable_Push");

        //11.22 添加

        m_prefabName.Add(Enum_PrefabName.UI_RechargeGiftInfo, "UI_RechargeGiftInfo");

        //12.8 添加
        m_prefabName.Add(Enum_PrefabName.UI_RechargeVIPExpAddShow, "UI_RechargeVIPExpAddShow");

        //12.10 添加
        m_prefabName.Add(Enum_PrefabName.UI_PVPLadding, "UI_PvPLadding");
        m_prefabName.Add(Enum_PrefabName.UI_PVPFightHistory, "UI_PVPFightHistory");
        m_prefabName.Add(Enum_PrefabName.UI_PVPRankUp, "UI_PVPRankUp");

        m_prefabName.Add(Enum_PrefabName.UI_PVPCase, "UI_PVPCase");
        m_prefabName.Add(Enum_PrefabName.UI_PVPCaseGet, "UI_PVPCaseGet");
        m_prefabName.Add(Enum_PrefabName.UI_PvPDefendWin, "UI_PvPDefendWin");

        m_prefabName.Add(Enum_PrefabName.UI_PVPLaddingMatch, "UI_PVPLaddingMatch");
        m_prefabName.Add(Enum_PrefabName.UI_PVPFightEnding, "UI_PVPFightEnding");

        //12.7 添加

        m_prefabName.Add(Enum_PrefabName.UI_PvPPointUP, "UI_PvPPointUP");
        m_prefabName.Add(Enum_PrefabName.UI_PvPResualt, "UI_PvPResualt");
        m_prefabName.Add(Enum_PrefabName.UI_PvPRankInstruction, "UI_PvPRankInstruction");

        //12.16 添加
        m_prefabName.Add(Enum_PrefabName.UI_Rank, "UI_Rank");

        //12.21添加
        m_prefabName.Add(Enum_PrefabName.UI_RechargePack, "UI_RechargePack");
        m_prefabName.Add(Enum_PrefabName.UI_RechargePackInfo, "UI_RechargePackInfo");
        m_prefabName.Add(Enum_PrefabName.UI_PVPRewardList, "UI_PVPRewardList");

        //12.23 添加
        m_prefabName.Add(Enum_PrefabName.UI_Activity, "UI_Activity");

        //12.29 添加
        m_prefabName.Add(Enum_PrefabName.UI_ObbDownLoader, "UI_ObbDownLoader");
        m_prefabName.Add(Enum_PrefabName.UI_MessageConfirmDownload, "UI_MessageConfirmDownload");
        m_prefabName.Add(Enum_PrefabName.UI_BusActDownload, "UI_BusActDownload");

        //12.30 添加
        m_prefabName.Add(Enum_PrefabName.UI_RechargeHeroPack, "UI_RechargeHeroPack");
        m_prefabName.Add(Enum_PrefabName.UI_RechargeHeroPackInfo, "UI_RechargeHeroPackInfo");
    }

    void LoadUIName()
    {
        // The fixed entries go in first, so a Lua-numbered key that equals one of their enum
        // values makes a later Add throw.
        InitUIName();
        // When GameAllEx.getLuaGameMain() returns null, only the fixed entries exist, and later
        // lookups of Lua-numbered screens find no name.
        LuaGameMain luaGame = GameAllEx.getLuaGameMain();
        if (luaGame != null)
        {
            // Each returned value is either a single panel name or a Lua table of names.
            object[] result = luaGame.ExcuGlobalLuaFunc("RegisterLuaPanels");
            if (result != null)
            {
                // Lua panels are numbered from 512 upward in the order they appear. Example: the
                // results "A", a table {"B", "C"}, then "D" give 512 A, 513 B, 514 C and 515 D.
                int iOffset = 512;
                foreach(object obj in result)
                {
                    // A result whose trimmed text is empty is skipped and uses no number.
                    string strName = obj.ToString().Trim();
                    if(!string.IsNullOrEmpty(strName))
                    {
                        // A result whose trimmed text is "table" is cast to LuaTable. Its values
                        // are numbered in the order LuaTable.Values enumerates them.
                        if(strName == "table")
                        {
                            LuaTable tabPanelNames = (LuaTable)obj;
                            // The foreach casts each value to string, so a non-string value in the
                            // table throws InvalidCastException.
                            foreach(string strObjName in tabPanelNames.Values)
                            {
                                // Null or empty entries inside the table are skipped and consume
                                // no number.
                                if(!string.IsNullOrEmpty(strObjName))
                                {
                                    // Add throws if this numeric key is already present, so no
                                    // Lua-assigned key may equal an enum value registered in
                                    // InitUIName.
                                    m_prefabName.Add((Enum_PrefabName)iOffset, strObjName);
                                    iOffset++;
                                }
                            }
                        }
                        else
                        {
                            // The trimmed text is stored, so surrounding whitespace returned by
                            // Lua does not become part of the asset name.
                            m_prefabName.Add((Enum_PrefabName)iOffset, strName);
                            iOffset++;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The first call builds the name table. This includes the call to RegisterLuaPanels, so
    /// scripted screens are registered only if the Lua main object exists at that moment.
    /// </summary>
    public static UIPrefabPool Instance()
    {
        // Later calls return this same object, so every caller of Instance() shares one name
        // table, one set of pending callbacks and one pair of counters.
        if (_Data == null)
        {
            _Data = new UIPrefabPool();
        }
        return _Data;
    }
    /// <summary>
    /// The constructor is public. Creating another UIPrefabPool builds a second, independent name
    /// table and calls RegisterLuaPanels again; its callbacks and counters are not shared with the
    /// Instance() object.
    /// </summary>
    public UIPrefabPool()
    {
        LoadUIName();
    }
}
