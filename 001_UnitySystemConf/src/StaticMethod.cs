/*
 * Collects static helpers for a Unity game client: effect and animation control, UI icon building,
 * config-table lookups, and many "red dot" checks that decide whether a feature has something the
 * player can act on now. Nearly every method reads global player state from SystemData and config
 * rows through CData_* singletons, and treats a row whose GetError() is true as missing. The
 * red-dot checks are layered: BeRedMainHero and BeRedHeroList OR together smaller tests, and
 * BeRedHero ORs the per-hero tests for equipment, skills, evolution, intensify and cheats. Some
 * methods share PlayerPrefs keys suffixed with the player uID, so SetOpenShopTime writes the stamp
 * that ShopRefFlag reads and SaveHeroList writes the lists that GetHeroList reads. Two static
 * fields, the shared random generator and RandomList, carry state from one call to the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnitySystemConf;
using UnityEngine;

/// <summary>
/// Members are static; inheriting MonoBehaviour lets CreateItemIcon call Instantiate and Destroy
/// without qualifying them.
/// </summary>
public class StaticMethod : MonoBehaviour
{
    /// <summary>
    /// Shared by IsMustPopRechargePack and GetSendTicketType, so successive draws come from one
    /// random sequence.
    /// </summary>
    public static System.Random ro = new System.Random();
    /// <summary>
    /// Pool of draws for IsMustPopRechargePack; it persists between calls and is refilled only once
    /// it becomes empty, so values are drawn without replacement across calls.
    /// </summary>
    public static List<int> RandomList = new List<int>();

    #region Unity相关函数

    /// <summary>
    /// Plays a named clip on the model's legacy Animation component as a loop, stopping every other
    /// clip. When the clip is absent it logs the clip count and every state name, then returns
    /// without changing what is playing.
    /// </summary>
    public static void ModelAction(GameObject Model, string ActionName)
    {
        var clip = Model.animation.GetClip(ActionName);
        if (!clip)
        {
            ILog.Debug("Model=" + Model.name + "---animation count=" + Model.animation.GetClipCount());
            foreach (AnimationState aniState in Model.animation)
            {
                ILog.Debug("Model=" + Model.name + "--------------animation---(" + aniState.name + ")");
            }
            return;
        }

        Model.animation.clip = clip;
        Model.animation.Play(ActionName, PlayMode.StopAll);
        Model.animation.wrapMode = WrapMode.Loop;
    }

    /// <summary>
    /// Removes every MonoBehaviour on the object, including a StaticMethod if one is attached;
    /// Unity carries out these destroys at the end of the frame, so the components still exist for
    /// the rest of the current frame.
    /// </summary>
    public static void DestroyAllScript(GameObject go)
    {
        MonoBehaviour[] allScripts = go.GetComponents<MonoBehaviour>();
        foreach (var m in allScripts)
        {
            UnityEngine.Object.Destroy(m);
        }
    }

    /// <summary>
    /// Draws one value per call from the pool 0 to 9; when the drawn value equals num / 2, which is
    /// 5, it raises SystemData.m_bLoseFlag. Nothing in this method clears the flag.
    /// </summary>
    public static void IsMustPopRechargePack()
    {
        int num = 10;
        int i;
        // The pool is refilled only when empty, so ten calls pass before the values can start to
        // repeat.
        if (RandomList.Count == 0)
        {
            for (i = 0; i < num; i++)
            {
                RandomList.Add(i);
            }
        }

        int id = ro.Next(0, RandomList.Count - 1);
        if (RandomList[id] == num / 2)
        {
            SystemData.m_bLoseFlag = true;
        }
        // Removing the drawn entry shrinks the pool, so the next call draws only from what
        // remains.
        RandomList.RemoveAt(id);
    }

    /// <summary>
    /// Returns the type of the first open-server activity, among types 19 and 20, whose first row
    /// is live today, or 0 if none is. A row is live when the open-server day count is at least its
    /// start and either its end is 0, taken as open-ended, or the day is at most its end. Example:
    /// start 3, end 7 and day 5 returns that type; day 8 does not.
    /// </summary>
    public static int GetOpenServerActType()
    {
        List<int> typeIdList = new List<int>() {19,20};
        for (int n = 0; n < typeIdList.Count; n++)
        {
            CData_Achievement_Element ele = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(typeIdList[n], 1);
            // Types with no first-index row are skipped and the search goes on.
            if (ele.GetError()) continue;
            if (SystemData.m_iOpenServerDayNum >= ele.m_StartTime && ele.m_EndTime == 0)
            {
                return ele.m_Type;
            }
            if (SystemData.m_iOpenServerDayNum >= ele.m_StartTime && SystemData.m_iOpenServerDayNum <= ele.m_EndTime)
            {
                return ele.m_Type;
            }
        }
        return 0;
    }

    /// <summary>
    /// Applies the same live-window test as GetOpenServerActType to the rank-front-1 row of every
    /// type in the rank activity table; the first live type in dictionary enumeration order wins,
    /// and 0 is returned otherwise.
    /// </summary>
    public static int GetOpenServerRankActType()
    {
        Dictionary<int, Dictionary<int, CData_ActivityRank_Element>> typeIdDic = CData_ActivityRank.GetInstance().GetAll();
        foreach (KeyValuePair<int, Dictionary<int, CData_ActivityRank_Element>> pair in typeIdDic)
        {
            CData_ActivityRank_Element ele = CData_ActivityRank.GetInstance().GetValue_ByTypeAndRankFront(pair.Key, 1);
            if (ele.GetError()) continue;
            if (SystemData.m_iOpenServerDayNum >= ele.m_ActivityTimeStart && ele.m_ActivityTimeEnd == 0)
            {
                return ele.m_Type;
            }
            if (SystemData.m_iOpenServerDayNum >= ele.m_ActivityTimeStart && SystemData.m_iOpenServerDayNum <= ele.m_ActivityTimeEnd)
            {
                return ele.m_Type;
            }
        }
        return 0;
    }

    /// <summary>
    /// Cost grows with level times a multiplier that rises by one every 30 levels. Example: base
    /// 100, step 10, level 35 gives 100 + (35 / 30 + 1) * 10 * 35 = 100 + 2 * 350 = 800, while
    /// level 29 gives 100 + 1 * 290 = 390.
    /// </summary>
    public static int GetSkillNeedGold(int iBaseNum, int iAddVal, int iSkillLevel)
    {
        return iBaseNum + (iSkillLevel / 30 + 1) * iAddVal * iSkillLevel;
    }

    /// <summary>
    /// Freezes an effect hierarchy in place: legacy animations stop, Animators get speed 0,
    /// particle systems pause, the root Animator is disabled and each PartoceSystemManager is told
    /// to pause. Null or inactive objects are left alone.
    /// </summary>
    public static void StopEffect(GameObject go)
    {
        if (go == null || go.activeSelf == false)            
            return;

        foreach (Animation anim in go.GetComponentsInChildren<Animation>())
        {
            anim.Stop();
        }

        foreach (Animator anim in go.GetComponentsInChildren<Animator>())
        {
            anim.speed = 0;
        }

        foreach (ParticleSystem particle in go.GetComponentsInChildren<ParticleSystem>())
        {
            if (particle.isPaused == false)            
                particle.Pause();            
        }

        // The disabled root Animator is what isEffectPaused reads when no PartoceSystemManager
        // reports a pause, which lets PlayEffect see that the effect was stopped.
        Animator selfAnim = go.GetComponent<Animator>();
        if (selfAnim != null)        
            selfAnim.enabled = false;

        PartoceSystemManager[] pmArryray = go.GetComponentsInChildren<PartoceSystemManager>();
        foreach (PartoceSystemManager pm in pmArryray)
        {
            pm.puase();
        }
    }

    /// <summary>
    /// Reverses StopEffect, but only when isEffectPaused reports the hierarchy as paused, so
    /// calling it on an effect that is running does not restart its animations and particles.
    /// </summary>
    public static void PlayEffect(GameObject go)
    {
        if (go == null || go.activeSelf == false)            
            return;

        if (!isEffectPaused(go))
            return;


        // Animation.Play with no name plays each component's default clip.
        foreach (Animation anim in go.GetComponentsInChildren<Animation>())
        {
            anim.Play();
        }

        foreach (Animator anim in go.GetComponentsInChildren<Animator>())
        {
            anim.speed = 1;
        }

        foreach (ParticleSystem particle in go.GetComponentsInChildren<ParticleSystem>())
        {
            particle.Play();
        }

        Animator selfAnim = go.GetComponent<Animator>();
        if (selfAnim != null)        
            selfAnim.enabled = true;        

        PartoceSystemManager[] pmArryray = go.GetComponentsInChildren<PartoceSystemManager>();
        foreach (PartoceSystemManager pm in pmArryray)
        {
            pm.resume();
        }
    }

    /// <summary>
    /// Checks in a fixed priority: any PartoceSystemManager reporting a pause means paused;
    /// otherwise, if the root has an Animator, its disabled state alone decides and particles are
    /// not checked; otherwise any paused ParticleSystem means paused.
    /// </summary>
    public static bool isEffectPaused(GameObject go)
    {
        PartoceSystemManager[] pmArryray = go.GetComponentsInChildren<PartoceSystemManager>();
        foreach (PartoceSystemManager pm in pmArryray)
        {
            if (pm.isPuased())
                return true;
        }

        Animator selfAnim = go.GetComponent<Animator>();
        if (selfAnim != null)        
            return selfAnim.enabled == false;        

        foreach (ParticleSystem particle in go.GetComponentsInChildren<ParticleSystem>())
        {
            if (particle.isPaused)            
                return true;            
        }

        return false;
    }

    #endregion

    #region 策划功能函数

    /// <summary>
    /// Quality tier is the level divided by ten with integer division. Example: level 25 gives tier
    /// 2 and level 9 gives 0.
    /// </summary>
    public static int GetQualityColor(int m_CurLv)
    {
        int add = 0;
        return m_CurLv / 10 + add;
    }

    /// <summary>
    /// Maps the tier from GetQualityColor to a bracketed hex color tag for UI label markup; tiers 1
    /// to 6 each have their own tag, and any other tier, including 0 for levels below 10, falls
    /// back to the tier 1 tag.
    /// </summary>
    public static string QualityColor(int m_CurLv)
    {
        string colorTag = string.Empty;
        int qualityColor = GetQualityColor(m_CurLv);
        switch (qualityColor)
        {
            case 1:
                colorTag = "[feffd2]";
                break;
            case 2:
                colorTag = "[38B4FF]";
                break;
            case 3:
                colorTag = "[FF00FF]";
                break;
            case 4:
                colorTag = "[FF7800]";
                break;
            case 5:
                colorTag = "[FF0000]";
                break;
            case 6:
                colorTag = "[FFFFFF]";
                break;
            default:
                colorTag = "[feffd2]";
                break;
        }
        return colorTag;
    }

    /// <summary>
    /// The frame sprite name is the prefix plus the raw tier, so level 25 yields role_kuang_2 and
    /// levels below 10 yield role_kuang_0.
    /// </summary>
    public static string QualityRimName(int m_CurLv)
    {
        string rimName = "role_kuang_" + GetQualityColor(m_CurLv);
        return rimName;
    }

    /// <summary>
    /// Picture index for an intensify level: levels 0 to 59 map to 1 to 6 in steps of ten, and
    /// anything from 60 up is capped at 7. Example: 0 gives 1, 35 gives 4, 59 gives 6, 80 gives 7.
    /// </summary>
    private static int GetIntensifyLvPic(int m_CurLv)
    {
        int lv = 0;
        if (m_CurLv < 60)
        {
            lv = m_CurLv / 10 + 1;
        }
        else
        {
            lv = 7;
        }
        return lv;
    }

    /// <summary>
    /// Badge sprite name; it shares the index from GetIntensifyLvPic with GetIntensifyBgName, so
    /// badge and background always use the same number.
    /// </summary>
    public static string GetIntensifyPicName(int m_CurLv)
    {
        int lv = GetIntensifyLvPic(m_CurLv);
        return "EquipAddValueLvPic_" + lv;
    }

    public static string GetIntensifyBgName(int m_CurLv)
    {
        int lv = GetIntensifyLvPic(m_CurLv);
        return "EquipAddValueLvPicBG_" + lv;
    }

    /// <summary>
    /// 获取背包中的物品数量
    /// </summary>
    public static int GetItemNumInBag(int itemId)
    {
        // Items missing from the bag count as zero instead of throwing.
        if (SystemData.m_BagData.ContainsKey(itemId))
        {
            return SystemData.m_BagData[itemId];
        }
        return 0;
    }

    /// <summary>
    /// 是否有抽卡券
    /// </summary>
    public static bool IsHasTicket()
    {
        // The total is the sum for items 909 and 910, each read through GetNum_ItemOrMoney, so
        // each is taken from a currency or the bag according to its config type.
        bool resutl = GetNum_ItemOrMoney(909) + GetNum_ItemOrMoney(910) > 0;
        return resutl;
    }

    public static int GetTicketNum()
    {
        return GetNum_ItemOrMoney(909) + GetNum_ItemOrMoney(910);
    }

    /// <summary>
    /// 获取抽卡券类型
    /// </summary>
    /// <returns></returns>
    public static int GetSendTicketType()
    {
        // Picks which of the two ticket kinds to send, weighting by the count of 910 against the
        // combined total; type 31 is the default. Example: three of 909 and two of 910 draw g from
        // Next(1, 5), that is 1 to 4, and g of 1 or 2 selects 32.
        int type = 31;
        if (ro != null)
        {
            int num909 = GetNum_ItemOrMoney(909);
            int num910 = GetNum_ItemOrMoney(910);
            int g = ro.Next(1, num909 + num910);
            if (g <= num910)
            {
                type = 32;
            }
            // Keeps 32 from being chosen when no 910 is held.
            if (type == 32 && num910 == 0)
            {
                type = 31;
            }
        }
        return type;
    }

    /// <summary>
    /// 功能-获取背包中的物品数量或金钱
    /// </summary>
    public static int GetNum_ItemOrMoney(int nItemID)
    {
        // Config type 6 marks a currency, read from the money fields; every other type is read
        // from the bag, and an id with no item config yields 0.
        int count = 0;
        CData_Item_Element itemEle = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
        if (!itemEle.GetError())
        {
            if (6 == itemEle.m_Type)
            {
                count = StaticMethod.GetMoneyNumById(nItemID);
            }
            else
            {
                count = StaticMethod.GetItemNumInBag(nItemID);
            }
        }
        return count;
    }

    /// <summary>
    /// 功能-获取英雄阵容下标
    /// </summary>
    public static string GetHeroSingSpriteName(int camp, int sing)
    {
        // Builds camp-specific sprite names: camp 1 adds light, camp 2 adds dark and any other
        // camp adds nothing. Example: camp 2, sing 3 gives herologodark_3, while camp 0 gives
        // herologo_3.
        string name = "herologo";
        if (camp == 1)
        {
            name += "light";
        }
        else if (camp == 2)
        {
            name += "dark";
        }
        name = name + "_" + sing;
        return name;
    }

    /// <summary>
    /// 功能-数组转成字符串
    /// </summary>
    public static string AttayToString(int[] arr)
    {
        // Builds with a trailing separator, then trims the last character. Example: {1, 2, 3}
        // builds "1;2;3;" and returns "1;2;3"; an empty array returns an empty string.
        string joined = string.Empty;
        for (int i = 0; i < arr.Length; i++)
        {
            joined = joined + arr[i] + ";";
        }
        return joined.Length > 0 ? joined.Substring(0, joined.Length - 1) : joined;
    }

    /// <summary>
    /// 动画连播
    /// </summary>
    public static void PlayAnimation(MonoBehaviour tar, Animation ani, params string[] animationName)
    {
        // Only one chain runs per target behaviour: a chain started earlier for the same target is
        // stopped before the new one is registered and started, so rapid calls do not interleave
        // clips.
        IEnumerator running;
        if (s_AnimChains.TryGetValue(tar, out running) && running != null)
        {
            tar.StopCoroutine(running);
        }
        IEnumerator chain = PlayNextAnimation(ani, animationName);
        s_AnimChains[tar] = chain;
        tar.StartCoroutine(chain);
    }

    /// <summary>
    /// Latest animation coroutine per target behaviour; PlayAnimation uses it to find and stop the
    /// previous chain.
    /// </summary>
    private static Dictionary<MonoBehaviour, IEnumerator> s_AnimChains = new Dictionary<MonoBehaviour, IEnumerator>();

    /// <summary>
    /// Plays each named clip in turn with every other clip stopped, and waits that clip's length in
    /// seconds before moving to the next.
    /// </summary>
    private static IEnumerator PlayNextAnimation(Animation ani, string[] animationName)
    {
        foreach (string _name in animationName)
        {
            string _sft_anim_name = _name;
            ani.Play(_sft_anim_name, PlayMode.StopAll);
            yield return new WaitForSeconds(ani.GetClip(_sft_anim_name).length);
        }
    }

    /// <summary>
    ///  进入副本
    /// </summary>
    public static bool CanGoToEctype(int ectypeId, MapSource En = MapSource.none)
    {
        // Both the battle config and the story config must exist for the stage; a missing row
        // returns false without showing a message.
        CData_EctypeCfg_Element pEctypeCfg_element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(ectypeId);
        if (pEctypeCfg_element.GetError()) return false;
        CData_EctypeStoryCfg_Element pEctypeStoryCfg_element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ectypeId);
        if (pEctypeStoryCfg_element.GetError()) return false;
        // Level gate: tip 10018 is shown with the required level as its argument.
        if (pEctypeCfg_element.m_EctypeLvLimit > SystemData.m_ucLevel)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)10018, new object[1] { pEctypeCfg_element.m_EctypeLvLimit });
            return false;
        }
        // Stages are compared as chapter * 1000 + index. Example: chapter 3, index 5 gives 3005.
        int index = pEctypeStoryCfg_element.m_ChapterID * 1000 + pEctypeCfg_element.m_index;
        // romanIndex is the next playable stage from saved progress for ordinary (ability 1) or
        // elite (ability 2) stages; other abilities keep int.MaxValue and so always pass. Example:
        // ordinary progress on map 3 at index 4 gives 3005, which allows stage 3005 and blocks
        // 3006.
        int romanIndex = int.MaxValue;
        if (pEctypeStoryCfg_element.m_EctypeAbility == 1)
            romanIndex = SystemData.m_ucNowOrdinaryMapID * 1000 + SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        if (pEctypeStoryCfg_element.m_EctypeAbility == 2)
            romanIndex = SystemData.m_ucNowEliteMapID * 1000 + SystemData.m_ucNowEliteEctypeIndex + 1;

        switch (En)
        {
            // When opened from a task, the target becomes the plain m_index of the first story
            // row, in table enumeration order, that shares this stage's grid id; that value has no
            // chapter * 1000 part.
            case MapSource.task:
                {
                    foreach (var item in CData_EctypeStoryCfg.GetInstance().GetAll())
                    {
                        if (item.Value.m_EctypeGID == pEctypeStoryCfg_element.m_EctypeGID)
                        {
                            var pTaskLogineEctypeCfg_element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(item.Value.m_EctypeID);

                            index = pTaskLogineEctypeCfg_element.m_index;
                            break;
                        }
                    }
                    break;
                }
            default:
                break;
        }

        // Progress has not reached the target: tip 10090 is shown and entry is refused.
        if (romanIndex < index)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10090, null);
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 物品icon - 包括弹出tip
    /// </summary>
    public static GameObject CreateItemIcon(int itemId, int itemNum, GameObject parent, Vector3 pos, float fScale = 1f, bool bShowTip = true)
    {
        // The pooled template gets a UIEquipPro before it is cloned so the copy carries one too;
        // the template is destroyed once the clone exists, so only the returned copy remains.
        GameObject newObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        newObj.AddComponent<UIEquipPro>();
        GameObject tempObj = Instantiate(newObj) as GameObject;
        tempObj.SetActive(true);
        tempObj.transform.parent = parent.transform;
        tempObj.transform.localPosition = pos;
        tempObj.transform.localScale = Vector3.one * fScale;
        UIEquipPro equipPro = tempObj.GetComponent<UIEquipPro>();
        equipPro.SetItemPro(itemId);
        // The count is shown only when the amount is positive.
        equipPro.ShowNum(itemNum, itemNum > 0);
        if (bShowTip)
        {
            UIEventListener event_obj = UIEventListener.Get(tempObj);
            // Press shows details and release closes the tip. Items of type 7 or 5 map to a hero
            // id by subtracting 1000 or 100 and open the hero list frame instead, e.g. a type 5
            // item 1105 opens hero 1005; other types, or a missing item config, show the item tip
            // anchored on the icon.
            event_obj.onPress = (GameObject o, bool press) =>
            {
                if (press == true)
                {
                    CData_Item_Element itemElement = CData_Item.GetInstance().GetValue_ByItemID(itemId);
                    if (!itemElement.GetError())
                    {
                        int id = 0;
                        if (itemElement.m_Type == 7)
                        {
                            id = itemId - 1000;
                        }
                        else if (itemElement.m_Type == 5)//英雄碎片
                        {
                            id = itemId - 100;
                        }
                        if (id != 0)
                        {
                            CHerolistInt.ShowArg argObj = new CHerolistInt.ShowArg() { m_heroId = id, m_openFrom = CHerolistInt.OpenFrom.LuckDarw };
                            Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, argObj, true, eUIPrioType.Prio_Default);
                            return;
                        }
                    }
                    ShowTip.Instance.Start(itemId, DescTipType.Item, tempObj.transform, true);
                }
                else
                {
                    ShowTip.Instance.Close();
                }
            };
        }
        Destroy(newObj);
        return tempObj;
    }

    /// <summary>
    /// 副本战役界面
    /// </summary>
    public static void OpenEctypeView(int ectypeId)
    {
        // Does nothing when the stage pass frame is already open or CanGoToEctype refuses, and
        // that refusal may already have shown a tip.
        if (Mgr.UI.GetFrame(FrameID.ECTYPEPASS_FRAME).Actived)
        {
            return;
        }
        if (!StaticMethod.CanGoToEctype(ectypeId, MapSource.none))
        {
            return;
        }
        CData_EctypeStoryCfg_Element ectypStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ectypeId);
        // The story row's ability value is cast straight to the pass type enum; the same value,
        // plus chapter, stage and grid ids, is pushed to the frame and the world map model before
        // the frame is activated.
        PassTypeEnmu passType = (PassTypeEnmu)ectypStoryCfg.m_EctypeAbility;
        EctypePassFrame.m_PassType = passType;
        Mgr.Prop.WorldMap.PassType = passType;
        Mgr.Prop.WorldMap.SetMapID(ectypStoryCfg.m_ChapterID);
        Mgr.Prop.WorldMap.SetPassID(ectypeId);
        Mgr.Prop.WorldMap.SetGridID(ectypStoryCfg.m_EctypeGID);
        EctypePassFrame firstMapPassFrame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        firstMapPassFrame.m_openTargetPassId = ectypeId;
        Mgr.UI.Active(FrameID.ECTYPEPASS_FRAME, null, true, eUIPrioType.Prio_Window);
    }

    /// <summary>
    /// 功能-获取充值限购数量
    /// </summary>
    public static byte GetLimitNum(byte RecharpeID)
    {
        // A hero pack entry overrides a charge entry with the same id; an id found in neither
        // yields 0.
        byte LimitNum = 0;
        if (SystemData.m_DicChargedata.ContainsKey(RecharpeID))
        {
            LimitNum = SystemData.m_DicChargedata[RecharpeID].m_ucReChargeCount;
        }
        if (SystemData.m_DicHeroPackData.ContainsKey(RecharpeID))
        {
            LimitNum = SystemData.m_DicHeroPackData[RecharpeID].m_ucReChargeCount;
        }
        return LimitNum;
    }

    /// <summary>
    /// 头像框
    /// </summary>
    public static void SetPlayHeadBoxPic(UISprite pic, int picId)
    {
        // Frames are head type 2; an unknown id leaves the sprite unchanged.
        CData_PlayerHead_Element eleHead = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)EnPlayerHead.HeadType_2, picId);
        if (eleHead.GetError())
        {
            return;
        }
        pic.spriteName = eleHead.m_HeadIcon;
    }

    /// <summary>
    /// 头像
    /// </summary>
    public static void SetPlayHeadPic(UISprite pic, int picId)
    {
        // Portraits are head type 1. The atlas is picked from the icon name, one for names
        // containing mon_ and another for names containing HeroHead; if neither matches, or no
        // loaded atlas has that name, the sprite keeps its current atlas and only its sprite name
        // changes.
        CData_PlayerHead_Element eleHead = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)EnPlayerHead.HeadType_1, picId);
        if (eleHead.GetError())
        {            
            return;
        }
        string atlas = string.Empty;
        if (eleHead.m_HeadIcon.Contains("mon_"))
        {
            atlas = "newUIsource_Icon6"; 
        }
        else if (eleHead.m_HeadIcon.Contains("HeroHead"))
        {
            atlas = "newUIsource_Icon4";
        }
        foreach (UIAtlas atlasTemp in Mgr.UI.CommAtlas.m_IconAtlas.Values)
        {
            if (atlasTemp && atlasTemp.name == atlas)
            {
                pic.atlas = atlasTemp;
                break;
            }
        }
        pic.spriteName = eleHead.m_HeadIcon;
    }
    /// <summary>
    /// Uses the same name-to-atlas rule as SetPlayHeadPic but returns the atlas instead of
    /// assigning it; returns null for an empty name, a name that matches neither rule, or when the
    /// shared icon atlas table is not loaded.
    /// </summary>
    public static UIAtlas GetHeadAtlas(string heroPic)
    {
        if (string.IsNullOrEmpty(heroPic))
        {
            return null;
        }
        UIAtlas atlasRes = null;
        string atlas = string.Empty;
        if (heroPic.Contains("mon_"))
        { 
            atlas = "newUIsource_Icon6";
        }
        else if (heroPic.Contains("HeroHead"))
        {
            atlas = "newUIsource_Icon4";
        }
        if (Mgr.UI.CommAtlas != null && Mgr.UI.CommAtlas.m_IconAtlas != null)
        {
            foreach (UIAtlas atlasTemp in Mgr.UI.CommAtlas.m_IconAtlas.Values)
            {
                if (atlasTemp && atlasTemp.name == atlas)
                {
                    atlasRes = atlasTemp;
                    break;
                }
            }
        }
        return atlasRes;
    }
    /// <summary>
    /// 在目标位置播放特效
    /// (给已经设rot朝向的特效粒子dstobj-vehicle，播放子弹特效prof-bullet)
    /// </summary>
    public static GameObject playEffectAtGobj(GameObject prof, GameObject dstobj, Quaternion rot, float sc = 1f)
    {
        // Spawns a pooled copy of the effect prefab at the target's bind point named by the
        // prefab's PartoceSystemManager, returning null when the prefab, its manager, the target's
        // BaseUnitAI or the pooled instance is missing. The manager's flags then decide
        // attachment: isFollow parents it to the unit's follow bind, isFollowBip to a helper under
        // the bind point, and otherwise it stays unparented in world space.
        if (prof == null)
            return null;
        PartoceSystemManager psys = prof.GetComponent<PartoceSystemManager>();
        if (psys == null)
            return null;
        PosEff efpos = psys.EffPosSet;
        BaseUnitAI com = dstobj.GetComponent<BaseUnitAI>();
        if (com == null)
            return null;
        Transform bindPos = com.PosDef2Transform(efpos);
        GameObject eff = EffectsPool.newEffect(prof.name, sc, bindPos.position);
        if (eff == null)
            return null;
        eff.transform.position = bindPos.position;
        eff.transform.rotation = rot;
        if (psys.isFollow)
        { //tag是飞行的，要携带走，会增加特效消耗
            // Subtracting the bind-to-follow offset on x and z only moves the effect to the follow
            // bind's horizontal position while keeping the bind point's height. Example: bind at
            // (2, 1, 3) and follow bind at (0, 0, 0) give (0, 1, 0).
            Vector3 deltaPos = bindPos.position - com.FollowEffBind.transform.position;
            Vector3 npos = eff.transform.position;
            npos.x -= deltaPos.x;
            npos.z -= deltaPos.z;
            eff.transform.position = npos;
            eff.transform.parent = com.FollowEffBind;
        }
        else if (psys.isFollowBip)
        {
            // The effect is detached first so its position and rotation are world values, then
            // placed at the origin under a fresh helper that also starts at the origin; it
            // therefore sits at the helper's local origin and moves with the helper once the
            // helper is placed under the bind point.
            eff.transform.parent = null;
            GameObject bindBip = new GameObject("bindeff");
            if (psys.AdjustRot)
            {//方向传过来了，这里自己根据打开的txshader方向先预设一下角度
                // With AdjustRot the effect gets a fixed 90 degree tilt about x inside the helper,
                // and the helper takes the bind point's rotation, so the two combine.
                eff.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
            }
            eff.transform.position = Vector3.zero;
            eff.transform.parent = bindBip.transform;

            bindBip.transform.parent = bindPos;
            bindBip.transform.position = bindPos.position;
            if (psys.AdjustRot)
            {
                bindBip.transform.rotation = bindPos.rotation;
            }
        }
        return eff;
    }

    /// <summary>
    /// 功能-获取翻牌位置
    /// </summary>
    public static int GetTwoBit(byte[] m_ucBitArray, int Pos)
    {
        // Reads a 2-bit slot from a packed byte array, with slots numbered from 1; slot p occupies
        // bits 2(p-1) and 2(p-1)+1. Example: slot 3 is bit offset 4 in byte 0, giving (b >> 4) &
        // 3, and slot 5 is offset 8, the low two bits of byte 1. Slots past the array read as 0.
        int Result = 0;
        Pos = (Pos - 1) * 2;
        int nMaxBit = m_ucBitArray.Length * 8;
        // Offsets are even and the bit count is a multiple of 8, so passing this check means both
        // bits of the slot lie inside one byte.
        if (Pos < nMaxBit - 1)
        {
            int n = Pos / 8;
            int nShift = Pos % 8;
            Result = (m_ucBitArray[n] >> nShift) & 3;
        }
        else
            Result = 0;
        return Result;
    }
    /// <summary>
    /// 设置翻牌位
    /// </summary>
    public static void SetTwoBit(byte[] m_ucBitArray, int Pos, int ucNum)
    {
        // Writes a 2-bit value in the slot layout GetTwoBit reads; values above 3 and slots past
        // the array are ignored. The slot is cleared with the inverted mask before the new bits
        // are ORed in, so old bits never linger. Example: slot 2 with value 2 clears bits 2 and 3
        // of byte 0 and then sets bit 3.
        if (ucNum > 3)
            return;
        int nMaxBit = m_ucBitArray.Length * 8;
        Pos = (Pos - 1) * 2;
        if (Pos < nMaxBit - 1)
        {
            int n = Pos / 8;
            int nShift = Pos % 8;
            m_ucBitArray[n] &= (byte)~(3 << nShift);
            m_ucBitArray[n] |= (byte)(ucNum << nShift);
        }
    }
    #region 功能红点

    /// <summary>
    /// 获取章节可扫荡的次数
    /// </summary>
    public static int GetEctypeCanEnterCount(int passId)
    {
        // Remaining sweeps for a stage. Ordinary stages give current stamina divided by the
        // stage's power cost, e.g. 50 at 6 per run gives 8; elite stages give configured entries
        // minus entries already used on the world map model. Other ability values give 0, as does
        // a missing battle config.
        int enterCount = 0;
        CData_EctypeStoryCfg_Element pEctypeStoryCfg_element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeCfg_Element pEctypeCfg_element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (pEctypeCfg_element.GetError())
        {
            ILog.Debug("ectypeId error,id=" + passId);
            return 0;
        }
        if (pEctypeStoryCfg_element.m_EctypeAbility == 1)
        {//普通
            int curNum = (int)SystemData.m_ucFatigue; //当前体力
            enterCount = curNum / pEctypeCfg_element.m_NeedPower;
        }
        else if (pEctypeStoryCfg_element.m_EctypeAbility == 2)
        {//精英
            enterCount = pEctypeCfg_element.m_EnterNum; //次数
            int nTwoEnterNum = Mgr.Prop.WorldMap.GetEctypeEnterCount(passId);
            enterCount -= nTwoEnterNum;
        }
        return enterCount;
    }

    /// <summary>
    /// 刷新副本主页的红点(战役10-3)
    /// </summary>
    public static void RefreshRedLead()
    {
        // Pushes the refresh to the city main frame and the stage menu, each only while it is
        // active.
        UI_CityMainLogic cityMainFrame = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (cityMainFrame.Actived)
        {
            cityMainFrame.RefreshRedLead();
        }
        MapEctypeMenu ectypeMenu = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        if (ectypeMenu.Actived)
        {
            ectypeMenu.RefreshRedLead();
        }
    }

    /// <summary>
    /// 主圆面-红点-英雄列表
    /// </summary>
    public static void RefreshRedHeroList()
    {
        // Same pattern as RefreshRedLead, for the hero list marker.
        UI_CityMainLogic cityMainFrame = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (cityMainFrame.Actived)
        {
            cityMainFrame.RefreshRedHeroList();
        }
        MapEctypeMenu ectypeMenu = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        if (ectypeMenu.Actived)
        {
            ectypeMenu.RefreshRedHeroList();
        }
    }
    /// <summary>
    /// 刷新副本主页的红点(日常任务10_8)
    /// </summary>
    public static void RefreshDayTaskEffect()
    {
        // Skipped while ordinary progress is still on map 1 below index 10.
        if (SystemData.m_ucNowOrdinaryMapID == 1 && SystemData.m_ucNowOrdinaryEctypeIndex < 10)
        {
            return;
        }
        UI_CityMainLogic cityMainFrame = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (cityMainFrame.Actived)
        {
            cityMainFrame.RefreshTaskEffect();
        }
        MapEctypeMenu ectypeMenu = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        if (ectypeMenu.Actived)
        {
            ectypeMenu.RefreshTaskEffect();
        }
    }
    /// <summary>
    /// 主将红点
    /// </summary>
    public static bool BeRedMainHero()
    {
        // Short-circuit OR: evaluation stops at the first feature that reports something to do.
        return BeRedSuit() || BeRedCharm() || BeRedLord() || BeRedTreasure() || BeRedGun() || BeRedSummon();
    }

    /// <summary>
    /// 红点-时装
    /// </summary>
    public static bool BeRedCharm()
    {
        bool BeRed = false;
        return BeRed;
    }
    /// <summary>
    /// 红点-统帅
    /// </summary>
    public static bool BeRedLord()
    {
        // Lord upgrade marker from player level 22 up: the next command level must have config,
        // total ability must reach its requirement and the bag must hold that level's count of
        // item 40. At the top command level the next row is missing, so the result is false.
        bool BeRed = false;
        if (SystemData.m_ucLevel < 22)
        {
            return BeRed;
        }
        CData_Lords_Element lordsElement = CData_Lords.GetInstance().GetValue_ByLordLv(SystemData.m_ucCommandLv + 1);
        if (!lordsElement.GetError())
        {
            int power = GameUtility.GetInstance().GetAllAbility();
            if (lordsElement.m_NeedAllAbility <= power && StaticMethod.GetItemNumInBag(40) >= lordsElement.m_OneTimeUseItemNum)
            {
                BeRed = true;
            }
        }
        return BeRed;
    }
    /// <summary>
    /// 红点-秘宝
    /// </summary>
    public static bool BeRedTreasure()
    {
        // Gated by player level 9 and ordinary stage index 15. For treasure i (id i + 1) the
        // stored value is compared with chip counts, so it acts as chips done and the next chip
        // row is that value + 1. A treasure that needs another waits until the needed treasure's
        // stored value equals its total chip rows; any treasure whose next chip cost is covered
        // sets the marker.
        bool BeRed = false;
        if (SystemData.m_ucLevel < 9)
        {
            return BeRed;
        }
        if (SystemData.m_ucNowOrdinaryEctypeIndex < 15)
        {
            return BeRed;
        }
        for (int i = 0; i < SystemData.m_vecTreasure.Count; i++)
        {
            int treasureChipIndex = SystemData.m_vecTreasure[i];
            CData_Treasure_Element treasureDta = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(i + 1, treasureChipIndex + 1);
            if (!treasureDta.GetError())
            {
                if (treasureDta.m_NeedTreasureID != 0)
                {
                    Dictionary<int, CData_Treasure_Element> treasure = CData_Treasure.GetInstance().GetValue_ByTreasureID(treasureDta.m_NeedTreasureID);
                    if (SystemData.m_vecTreasure[treasureDta.m_NeedTreasureID - 1] != treasure.Count)
                    {
                        continue;
                    }
                }
                if (StaticMethod.GetItemNumInBag(treasureDta.m_NeedItemID) >= treasureDta.m_NeedItemNum)
                {
                    BeRed = true;
                    break;
                }
            }
        }
        return BeRed;
    }
    /// <summary>
    /// 红点-外观
    /// </summary>
    public static bool BeRedSuit()
    {
        // Walks suits in table enumeration order against the owned-fashion bitmask. Because the
        // mask is halved before each test, the first suit reads bit 1, the second bit 2, and so
        // on; a suit qualifies when its bit is clear, it belongs to the main hero and the bag
        // holds enough of its unlock item.
        bool BeRed = false;
        Dictionary<int, CData_Suit_Element> suitEleAll = CData_Suit.GetInstance().GetAll();

        UInt32 existData = SystemData.m_stFashion.m_uiHaveFashion;
        foreach (CData_Suit_Element suitEle in suitEleAll.Values)
        {
            existData /= 2;
            int itemId = suitEle.m_SuitUnlockItem;
            if ((existData % 2) == 0 && suitEle.m_HeroID == Data_HeroProperty.MainHeroID && StaticMethod.GetItemNumInBag(itemId) >= suitEle.m_ItemNum)
            {
                BeRed = true;
                break;
            }
        }
        return BeRed;
    }
    /// <summary>
    /// 红点--(英雄-武将,未招募道具)，列表中只要有一个就红点
    /// </summary>
    public static bool BeRedHeroList()
    {
        // Copies the config dictionary so the main hero can be added without touching the shared
        // table; the placeholder row only makes the loop visit that id. Owned heroes go through
        // BeRedHero, unowned ones through BeRedCallHero, and the first hit ends the loop.
        bool BeReb = false;
        Dictionary<int, CData_HeroAdd_Element> heroAddAll = CData_HeroAdd.GetInstance().GetAll();
        Dictionary<int, CData_HeroAdd_Element> heroAddAllTemp = new Dictionary<int, CData_HeroAdd_Element>(heroAddAll);
        if (!heroAddAllTemp.ContainsKey(Data_HeroProperty.MainHeroID))
            heroAddAllTemp.Add(Data_HeroProperty.MainHeroID, new CData_HeroAdd_Element());//把主角也加进来
        foreach (int heroId in heroAddAllTemp.Keys)
        {
            if (SystemData.m_heroInfos.ContainsKey(heroId))
            {
                if (BeRedHero(heroId))
                {
                    BeReb = true;
                    break;
                }
            }
            else
            {
                if (BeRedCallHero(heroId))
                {
                    BeReb = true;
                    break;
                }
            }
        }
        return BeReb;
    }

    /// <summary>
    /// 红点-未招募英雄道具满足招募材料
    /// </summary>
    public static bool BeRedCallHero(int heroId)
    {
        // Recruit marker: true once the bag holds the first recruit item in the required amount;
        // only m_CostItemID1 is checked.
        bool BeReb = false;
        CData_HeroAdd_Element pHeroAddEle = CData_HeroAdd.GetInstance().GetValue_ByID(heroId);
        //招募材料
        if (StaticMethod.GetItemNumInBag(pHeroAddEle.m_CostItemID1) >= pHeroAddEle.m_CostItemNum1)
        {
            BeReb = true;
        }
        return BeReb;        
    }
    /// <summary>
    /// 红点-已拥有英雄(有满足的资源)
    /// </summary>
    public static bool BeRedHero(int heroId)
    {
        // Short-circuit OR over the per-hero checks, each of which returns false for heroes not
        // owned.
        return BeRedEquip(heroId) || BeRedSkill(heroId) || BeRedEvolution(heroId) || BeRedIntensify(heroId) || BeRedCheats(heroId) ;
    }

    /// <summary>
    /// 红点-英雄装备,英雄可装备并有装备,且材料满足升级条件,缺一不可
    /// </summary>
    public static bool BeRedEquip(int heroId)
    {
        // Walks five equipment slots through the low five bits of m_heroEquips, lowest first. For
        // a slot whose bit is clear and whose configured item level is within the hero's level,
        // the marker is set when the bag already holds that item or UIItemCompound reports it can
        // be composed from the bag.
        if (!SystemData.m_heroInfos.ContainsKey(heroId)) return false;
        SystemData.HeroKeyInfo heroInfo = SystemData.m_heroInfos[heroId];
        Class_HeroProperty heroPropCfg = Data_HeroProperty.GetData().m_Data[heroId];
        int nHeroEquip = heroInfo.m_heroEquips;
        for (int j = 0; j < 5; j++)
        {
            if ((nHeroEquip % 2) == 0)
            {//已装备
                CData_Item_Element cDataItemEle = heroPropCfg.m_equip[(int)j];
                int needItemID = cDataItemEle.m_ItemID;
                if (cDataItemEle.m_ItemLevel <= heroInfo.m_heroLevel)//判断是否可以装配此装备(达到升级条件)
                {
                    if (SystemData.m_BagData.ContainsKey(needItemID))
                    {//判断是否已有下一级装备
                        return true;
                    }
                    bool bIsFormula = UIItemCompound.ShowCanCompose(needItemID, SystemData.m_BagData);
                    if (bIsFormula)
                    {//判断是否可合成
                        return true;
                    }
                }
            }
            nHeroEquip /= 2;
        }
        return false;
    }
    /// <summary>
    /// 红点-英雄技能
    /// </summary>
    public static bool BeRedSkill(int heroId)
    {
        // Clones the born-skill list so the shared config is not modified, then puts the hero's
        // current skill id in slot 1. Slots 1 to 4 are compared with m_heroSkills[0..3]; a slot
        // whose skill has no config logs a warning and ends the whole check with false.
        if (!SystemData.m_heroInfos.ContainsKey(heroId))
            return false;
        SystemData.HeroKeyInfo heroInfo = SystemData.m_heroInfos[heroId];
        Class_HeroProperty heroPropCfg = Data_HeroProperty.GetData().m_Data[heroId];        
        int[] skillArry = (int[])heroPropCfg.m_heroInfo.m_BornSkill.Clone();
        skillArry[1] = (int)heroInfo.m_uiSkillID;
        for (int i = 1; i < 5; i++)
        {
            CData_Skill_Element cskillDataEle = CData_Skill.GetInstance().GetValue_BySkillID(skillArry[i]);
            if (cskillDataEle.GetError())
            {
                ILog.WarnFormat("no Skill csv ,id={0}", skillArry[i]);

                return false;
            }

            if (heroInfo.m_heroStage >= cskillDataEle.m_NeedEquipLv)//判断是否可以装配此技能
            {
                int nConut = cskillDataEle.m_MaxLvLimit;
                int nLv = heroInfo.m_heroSkills[i - 1];
                // A skill can level when the hero's level exceeds the skill level by more than
                // m_MaxLvLimit, with the gold cost from GetSkillNeedGold. Example: hero level 40,
                // skill level 30 and limit 5 give 10 > 5, so it qualifies if gold covers the cost.
                if (heroInfo.m_heroLevel - nLv > nConut)//可升级
                {
                    int neednum = GetSkillNeedGold(cskillDataEle.m_NeedGold, cskillDataEle.m_NeedGoldLv, nLv);

                    if (SystemData.m_uiGold >= neednum)//金币满足
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 红点-火炮
    /// </summary>
    public static bool BeRedGun()
    {
        // Non-short-circuit |=, so all four guns are queried; a gun counts toward the marker when
        // IsGunCanUp returns 0.
        bool bRed = false;
        bRed |= (0 == GunSkillData.GetInstance().IsGunCanUp(1));
        bRed |= (0 == GunSkillData.GetInstance().IsGunCanUp(2));
        bRed |= (0 == GunSkillData.GetInstance().IsGunCanUp(3));
        bRed |= (0 == GunSkillData.GetInstance().IsGunCanUp(4));
        return bRed;
    }
    #endregion


    /// <summary>
    /// 打开主角背包,10_3-16，进入战斗界面时提示资源不足而图标显示规则修改
    /// </summary>
    public static void OpenBag()
    {
        // Opens the role frame on its bag tab at default priority.
        Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Bag, true, eUIPrioType.Prio_Default);
    }
    /// <summary>
    /// 功能-获取英雄可涨到的最大品阶
    /// </summary>
    public static int GetHeroMaxQualityLevel(int heroid)
    {
        CData_Hero_Element dataHero = CData_Hero.GetInstance().GetValue_ByID(heroid);
        return dataHero.m_MaxQuality;
    }

    /// <summary>
    /// 功能-获取英雄可涨到的最大等级
    /// </summary>
    public static int GetHeroMaxUpLevel(int heroid, ref bool bTopMost)
    {
        // Heroes not owned get the fixed cap 90 with bTopMost false. Owned heroes get the cap for
        // their current quality, and bTopMost is raised when that quality already reaches the
        // hero's maximum.
        bTopMost = false;
        int MaxQua = GetHeroMaxQualityLevel(heroid);
        SystemData.HeroKeyInfo heroInfo = null;
        SystemData.m_heroInfos.TryGetValue(heroid, out heroInfo);
        if (heroInfo == null)
            return 90;
        if (heroInfo.m_heroQuality >= MaxQua)
            bTopMost = true;
        int retLv = GetMaxUpLevelByQuality(heroInfo.m_heroQuality);
        return retLv;
    }

    /// <summary>
    /// 功能-获取给定品阶对应的最大可涨等级
    /// </summary>
    public static int GetMaxUpLevelByQuality(int nQ)
    {
        // Scans exp table type 2 for the highest level whose quality requirement is met. Example:
        // rows needing quality 0, 1 and 2 for levels 30, 60 and 90 give 60 for quality 1; a
        // quality below every requirement gives 0.
        Dictionary<int, CData_Exp_Element> dictExp = CData_Exp.GetInstance().GetValue_Bytype(2);
        int maxLv = 0;
        foreach (KeyValuePair<int, CData_Exp_Element> kpair in dictExp)
        {
            if (nQ >= kpair.Value.m_NeedQuality && maxLv < kpair.Value.m_Level)
                maxLv = kpair.Value.m_Level;
        }
        return maxLv;
    }

    /// <summary>
    /// 功能-获取给定等级对应的最大可涨等级
    /// </summary>
    public static int GetMaxUpLevelByLevel(int nLevel, out int nNeedQuality)
    {
        // nNeedQuality is assigned before the error check, so callers receive the row's field even
        // when the level has no row and 0 is returned.
        CData_Exp_Element levelData = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, nLevel); 
        nNeedQuality = levelData.m_NeedQuality;
        if (levelData.GetError())
            return 0;
        return GetMaxUpLevelByQuality(levelData.m_NeedQuality);
    }
    /// <summary>
    /// 红点-英雄进化
    /// </summary>
    public static bool BeRedEvolution(int heroId)
    {
        // Evolution marker: a next quality row must exist and the hero must be below its maximum
        // quality. All costs come from the current quality row: fragments, two material items and
        // one currency, and every one must be covered.
        if (!SystemData.m_heroInfos.ContainsKey(heroId)) return false;

        SystemData.HeroKeyInfo heroInfo = SystemData.m_heroInfos[heroId];
        int nQualityLevel = heroInfo.m_heroQuality;
        CData_HeroQuality_Element pCurQualityEle = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(heroId, nQualityLevel);
        CData_HeroQuality_Element pNextQualityEle = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(heroId, nQualityLevel + 1);
        int heroMaxQueLv = GetHeroMaxQualityLevel(heroId);

        if ((pNextQualityEle.GetError() == false) && (nQualityLevel < heroMaxQueLv))
        {
            int nItemID = pCurQualityEle.m_CostItemID;  //英雄碎片            
            if (StaticMethod.GetItemNumInBag(nItemID) >= pCurQualityEle.m_CostItemNum
             && StaticMethod.GetItemNumInBag(pCurQualityEle.m_MaterialItemID1) >= pCurQualityEle.m_MaterialItemNum1
             && StaticMethod.GetItemNumInBag(pCurQualityEle.m_MaterialItemID) >= pCurQualityEle.m_MaterialItemNum
             && StaticMethod.GetMoneyNumById(pCurQualityEle.m_MoneyID) >= pCurQualityEle.m_Money)
            {//升品条件都满足
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 功能-获取货币ID的当前拥有数量
    /// </summary>
    public static int GetMoneyNumById(int moneyId)
    {
        // Maps money ids to SystemData balances; ids outside the listed cases return 0, and the
        // two equipment money values are cast to int.
        int moneyNum = 0;
        switch ((MoneyID)moneyId)
        {
            case MoneyID.Money_ID_Diamond://钻石
                moneyNum = SystemData.m_uiDamond;
                break;
            case MoneyID.Money_ID_Gold://金币
                moneyNum = SystemData.m_uiGold;
                break;
            case MoneyID.Money_ID_Fatigue://Vit
                moneyNum = SystemData.m_ucFatigue;
                break;
            case MoneyID.Money_ID_ArenaGold://竞技币id 58
                moneyNum = SystemData.m_uiArenaGold;
                break;
            case MoneyID.Money_ID_BossGold://讨伐币id 53
                moneyNum = SystemData.m_uiCursadeGold;
                break;
            case MoneyID.Money_ID_MedalGold://星耀币id 56
                moneyNum = SystemData.m_uiMedalGold;
                break;
            case MoneyID.Money_ID_EquipMoney1:
                moneyNum = (int)SystemData.m_uiEquipMoney1;
                break;
            case MoneyID.Money_ID_EquipMoney2:
                moneyNum = (int)SystemData.m_uiEquipMoney2; ;
                break;

        }
        return moneyNum;
    }

    /// <summary>
    /// 红点-英雄强化
    /// </summary>
    public static bool BeRedIntensify(int heroId)
    {
        // Needs the intensify function open and the hero owned. For equipment types 1 to 5 the
        // current level, taken from m_heroEquipIntensify at type - 1, and the next level are
        // looked up; only the next row's level, stage, item and money requirements decide, and a
        // slot with no next row is skipped.
        bool bRet = false;
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_IntensifyButton, false))
        {
            return false;
        }
        if (!SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return false;
        }
        SystemData.HeroKeyInfo heroInfo = SystemData.m_heroInfos[heroId];
        List<int> EquipIntensifyValue = heroInfo.m_heroEquipIntensify;
        for (int i = 1; i < 6; i++)
        {
            CData_EquipIntensify_Element cur_IntensifyValue = CData_EquipIntensify.GetInstance().GetValue_ByTypeAndIntenLv(i, EquipIntensifyValue[i - 1]);
            CData_EquipIntensify_Element next_IntensifyValue = CData_EquipIntensify.GetInstance().GetValue_ByTypeAndIntenLv(i, EquipIntensifyValue[i - 1] + 1);
            if (!cur_IntensifyValue.GetError() || !next_IntensifyValue.GetError())
            {
                if (!next_IntensifyValue.GetError())
                {
                    if (heroInfo.m_heroLevel >= next_IntensifyValue.m_Needlv && heroInfo.m_heroStage >= next_IntensifyValue.m_Needstage
                        && StaticMethod.GetItemNumInBag(next_IntensifyValue.m_CostItemID1) >= next_IntensifyValue.m_CostItemNum1 && StaticMethod.GetMoneyNumById(next_IntensifyValue.m_MoneyID) >= next_IntensifyValue.m_Money)
                    {                        
                        bRet = true;
                        break;
                    }
                }
            }
        }
        return bRet;
    }

    /// <summary>
    /// 红点-英雄战术
    /// </summary>
    public static bool BeRedCheats(int heroId)
    {
        // Cheats marker: the hero must reach the opening quality from BeOpenCheats, and then
        // either the order or a cheat skill must be upgradable.
        bool bRet = false;
        if (!SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return false;
        }
        SystemData.HeroKeyInfo heroInfo = SystemData.m_heroInfos[heroId];

        if (BeOpenCheats(heroId))
        {
            if (BeCanCheatsOrderUp(heroId) || BeCanCheatsSkillUp(heroId))
            {
                bRet = true;
            }
        }
        return bRet;
    }

    /// <summary>
    ///  红点-战术是否已开启 品阶限制
    /// </summary>
    public static bool BeOpenCheats(int heroId)
    {
        bool bRet = false;
        if (!SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return false;
        }
        SystemData.HeroKeyInfo heroInfo = SystemData.m_heroInfos[heroId];

        // The threshold comes from the HeroCheatsOpen parameter; when the row is missing or not a
        // number it stays 0, so every owned hero counts as open.
        CData_ParameterConfig_Element open_quality = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsOpen");

        int open_quality_lv = 0;
        if (!open_quality.GetError())
        {
            int.TryParse(open_quality.m_Value, out open_quality_lv);
        }

        bRet = heroInfo.m_heroQuality >= open_quality_lv;//品阶
        return bRet;
    }


    /// <summary>
    /// 红点-令符强化
    /// </summary>
    public static bool BeCanCheatsOrderUp(int heroId)
    {
        // The next order level is current + 1 and must not exceed the number of order rows for the
        // hero. Checks then run in order: hero level, money 51, the first order item from the bag,
        // and the second requirement through GetNum_ItemOrMoney so it may be an item or a
        // currency.
        bool bRet = false;
        if (!SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return false;
        }
        SystemData.HeroKeyInfo heroInfo = SystemData.m_heroInfos[heroId];

        if (BeOpenCheats(heroId))//开启
        {
            int cur_order = heroInfo.m_ucCheatOrder;
            int max_cheat_orderLv = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroId(heroId).Count;//最大令符等级

            int add_order = cur_order + 1;//下一个令符等级
            if (add_order <= max_cheat_orderLv)
            {
                CData_HeroCheatsOder_Element oderCheat = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroIdAndCheatsOderLv(heroId, add_order);
                if (!oderCheat.GetError())
                {
                    if (heroInfo.m_heroLevel >= oderCheat.m_NeedLv)
                    {
                        int own_money = StaticMethod.GetMoneyNumById(51); //当前金币

                        int need_money = oderCheat.m_Money;//所需金币
                        if (own_money >= need_money)
                        {
                            int need_item1 = oderCheat.m_OderItemID;//需要的物品1
                            int own_num1 = StaticMethod.GetItemNumInBag(need_item1);//当前拥有
                            int need_num1 = oderCheat.m_OderItemNum;//所需数量
                            if (own_num1 >= need_num1)
                            {

                                int need_item2 = oderCheat.m_OderItemID2;//需要的物品2
                                int own_num2 = StaticMethod.GetNum_ItemOrMoney(need_item2);//当前拥有
                                int need_num2 = oderCheat.m_OderItemNum2;//所需数量
                                if (own_num2 >= need_num2)
                                {
                                    bRet = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        return bRet;
    }

    /// <summary>
    /// Sends an order request for the given charge id under message id 1175; no reply is handled
    /// here.
    /// </summary>
    public static void SendRequestGetOrderMsg(byte ucChargeID)
    {
        CSMsgRequestGetOrder csMsg = new CSMsgRequestGetOrder { m_ucChargeID = ucChargeID };
        AppInvoker.CallServer(1175, csMsg);
    }

    /// <summary>
    ///  红点-技能强化
    /// </summary>
    public static bool BeCanCheatsSkillUp(int heroId)
    {
        // Cheat skill rows are keyed from 1, so key k maps to m_vecCheatSkill[k - 1], and keys
        // outside the list are skipped. A skill qualifies when the order level meets the row, the
        // next level stays within the limit, and money and both items cover costs that rise every
        // ten levels. Example: base money 1000, add 200, next level 25 needs 1000 + 2 * 200 =
        // 1400.
        bool bRet = false;
        if (!SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return false;
        }
        SystemData.HeroKeyInfo heroInfo = SystemData.m_heroInfos[heroId];

        Dictionary<int, CData_HeroCheats_Element> cheats = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroId);
        
        foreach (KeyValuePair<int, CData_HeroCheats_Element> pair in cheats)
        {
            int SkillIndex = pair.Key - 1;
            if (SkillIndex < 0 || SkillIndex >= heroInfo.m_vecCheatSkill.Count)
                continue;

            int heroOrderLv = heroInfo.m_ucCheatOrder; //英雄令符等级

            if (heroOrderLv >= pair.Value.m_CheatsOderLv)//需要令符等级
            {
                int skillLv = heroInfo.m_vecCheatSkill[SkillIndex];//技能等级 

                int NextSkillLv = skillLv + 1;

                int SkillLvLimited = pair.Value.m_SkillLvLimited;//技能上限

                if (NextSkillLv <= SkillLvLimited)//加上等级后没有超上限
                {
                    int haveMoney = StaticMethod.GetMoneyNumById(51); //当前金币

                    int conseMoney = pair.Value.m_Money + (NextSkillLv / 10) * pair.Value.m_MoneyAdd;//所需金币(主角可突破技能是及级递增，其它无影响)

                    if (haveMoney < conseMoney)
                        continue;

                    int item1 = pair.Value.m_SkillItemID;//需要的技能天赋书1

                    int ownItemNum1 = StaticMethod.GetItemNumInBag(item1);//当前拥有

                    int needItemNum1 = pair.Value.m_SkillItemNum + (NextSkillLv / 10) * pair.Value.m_SkillItemNumAdd;//所需数量（主角可突破技能是及级递增，其它无影响）

                    if (ownItemNum1 < needItemNum1)
                        continue;

                    int item2 = pair.Value.m_SkillItemID2;//需要的技能天赋书2

                    int ownItemNum2 = StaticMethod.GetNum_ItemOrMoney(item2);//当前拥有

                    int needItemNum2 = pair.Value.m_SkillItemNum2 + (NextSkillLv / 10) * pair.Value.m_SkillItemNumAdd2;//所需数量（主角可突破技能是及级递增，其它无影响）

                    if (ownItemNum2 >= needItemNum2)
                    {
                        bRet = true;
                        break;
                    }
                }
            }

        }
        return bRet;
    }

    /// <summary>
    /// 红点-召唤
    /// </summary>
    public static bool BeRedSummon()
    {
        // True as soon as any pet type in the pet table passes BeRedSummonByID.
        bool bRet = false;
        Dictionary<int, Dictionary<int, CData_Pet_Element>> pPetTypeAllData = CData_Pet.GetInstance().GetAll();
        foreach (KeyValuePair<int, Dictionary<int, CData_Pet_Element>> pPetTypePair in pPetTypeAllData)
        {//类型 比如Steel，Wind..类型中包含诸多等级信息
            if (BeRedSummonByID(pPetTypePair.Key))
            {
                bRet = true;
                break;
            }
        }
        return bRet;
    }

    public static bool BeRedSummonByID(int petId)
    {
        // Locked pets, absent from the summon info, are judged on their level rows; every path in
        // the loop body ends in break or return, so only the first row in enumeration order
        // decides. It passes when the player level and the material pair (item id at [0], count at
        // [1]) are met and every listed hero id of 1 or more is owned, with 1 and 2 replaced by
        // the main hero.
        Dictionary<int, CCSMsgResponsePetInfo.PetInfo> sumSysDic = LeadSummon.Instance().m_SummonInfo;
        Dictionary<int, Dictionary<int, CData_Pet_Element>> pPetTypeAllData = CData_Pet.GetInstance().GetAll();

        if (!pPetTypeAllData.ContainsKey(petId))
            return false;
        if (!sumSysDic.ContainsKey(petId))
        {
            //第一等级未解锁
            foreach (KeyValuePair<int, CData_Pet_Element> pPetLvPair in pPetTypeAllData[petId])
            {
                if (pPetLvPair.Value.m_Lvlimite > SystemData.m_ucLevel || (pPetLvPair.Value.m_Material != null && GetItemNumInBag(pPetLvPair.Value.m_Material[0]) < pPetLvPair.Value.m_Material[1]))
                    break;

                bool bheroids = false;

                foreach (int needHero in pPetLvPair.Value.m_NeedHero)
                {
                    int heroId = needHero;
                    if (heroId == 1 || heroId == 2)
                    {
                        heroId = Data_HeroProperty.MainHeroID;
                    }
                    if ((heroId >= 1 && !SystemData.m_heroInfos.ContainsKey(heroId)))
                    {
                        bheroids = true;
                        break;
                    }
                }
                if (bheroids)//当前的专属英雄未招募
                    break; 
                return true;
            }
        }
        else 
        {
            //已解锁
            int petLv = sumSysDic[petId].m_ucPetLevel;//当前召唤物的等级
            int nowExp = (int)sumSysDic[petId].m_uiPetExp;//当前召唤物的经验
            // Unlocked pets must reach the current level's account level limit, and a next level
            // row must exist.
            CData_PetExp_Element cPetExpDataNow = CData_PetExp.GetInstance().GetValue_ByPetLv(petLv);


            //到达召唤物等级是否能自动提升信息
            if (cPetExpDataNow.m_AccountLvLimit > SystemData.m_ucLevel)//到达召唤物等级提升自动经验的账号等级限制
            {
                return false;
            }

            //弄清需要升级多少经验
            CData_PetExp_Element cPetExpData = CData_PetExp.GetInstance().GetValue_ByPetLv(petLv + 1);
            if (cPetExpData.GetError())
                return false;
            int needExp = cPetExpData.m_PetExp - nowExp;//需要消耗的道具对应的经验

            //召唤物升级可用道具按优先级品质排序
            int ownItemExp = 0;

            // Adds the exp of up to three level-up items, named by parameters PetLevelUpItem1 to
            // PetLevelUpItem3, until their bag total covers the exp still needed. Example: 500
            // needed, item 1 gives 3 * 100 = 300 and item 2 adds 2 * 150 = 300, reaching 600 and
            // returning true.
            for (int i = 0; i < 3; i++)
            {
                CData_ParameterConfig_Element elePara = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PetLevelUpItem" + (i + 1));
                if (elePara.GetError())
                    continue;
                int nItemID = int.Parse(elePara.m_Value);

                CData_Item_Element itemEle = CData_Item.GetInstance().GetValue_ByItemID(nItemID);

                if (itemEle.GetError())
                    continue;

                ownItemExp += StaticMethod.GetItemNumInBag(nItemID) * itemEle.m_Value;
                if (ownItemExp >= needExp)
                {
                    return true;
                }
            }
        }      
        return false;
    }
    #endregion

    #region 定时提示
    /// <summary>
    /// 今日是否有红点任务
    /// </summary>
    public static bool IsHasDayTask()
    {
        bool hasTask = false;
        return hasTask;
    }
    /// <summary>
    /// 进入战斗世界地图场景
    /// </summary>
    public static void BattleMapEnter()
    {
        (Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame).PlayMarkAnim = true;
        // The map frame is flagged to play its mark animation, then the scene named worldmap_ plus
        // the current map id is loaded.
        UISceneLoading.Instance.StartLoadScene("worldmap_" + Mgr.Prop.WorldMap.MapID, true);
    }
    /// <summary>
    /// Joins the skill's tip text, with each literal /n turned into a real line break, and the
    /// growth text from CreatSkillDes wrapped in a color tag closed by [-]; an unknown skill gives
    /// an empty string.
    /// </summary>
    public static string ShowSkillAllTip(int skillId, int skillLv)
    {
        string tip = string.Empty;
        CData_Skill_Element skillEle = CData_Skill.GetInstance().GetValue_BySkillID(skillId);
        if (!skillEle.GetError())
        {
            //主动技能增长描述
            string strvalue = UIHeroSkills.GetInstance().CreatSkillDes(skillId, skillLv, true);

            tip = skillEle.m_SkillTipText.Replace("/n", "\n") + "\n[ffd85a]" + strvalue + "[-]";
        }
        return tip;
    }
    #endregion

    #region 数据计算

    //通过 经验和经验表  获取等级
    public static int GetNowLevelByExp(float baseExp, int m_type)
    {
        // Rounds the exp, then walks the level rows of the given table type in enumeration order,
        // with the top level taken as the row count. Below a row's requirement returns the level
        // before it, an exact match returns that level, and above the top requirement returns the
        // top level. Example: rows 1: 0, 2: 100, 3: 200 with exp 150 return 2 at row 3, and exp
        // 250 returns 3 at the first row.
        int exp = Mathf.RoundToInt(baseExp);
        Dictionary<int, CData_Exp_Element> dicexp = CData_Exp.GetInstance().GetValue_Bytype(m_type);
        int MaxLv = dicexp.Count;
        CData_Exp_Element expMax = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, MaxLv);
        if (expMax.GetError())//最大值的报错直接返回满级
        {
            return MaxLv;
        }
        foreach (CData_Exp_Element expdata in dicexp.Values)
        {
            if (exp < expdata.m_NeedExp)
            {
                return expdata.m_Level - 1;
            }
            if (exp == expdata.m_NeedExp)
            {
                return expdata.m_Level;
            }
            if (exp > expMax.m_NeedExp)
            {
                return MaxLv;
            }
        }
        return 0;
    }
    #endregion

    //监听战斗玩法怪物死亡，回复我方大招能量
    public static void AddMpByKill(GameObject killer)
    {
        // Only killers with a HeroProperty whose monsterType is 0 gain energy. The amount comes
        // from the BattleRestoreMp parameter, 0 if missing, and is shown as a floating number over
        // the killer.
        if (!killer)
        {
            return;
        }
        HeroProperty en = killer.GetComponent<HeroProperty>();
        if (en == null || en.monsterType != 0)
        {
            return;
        }
        int restore = 0;
        CData_ParameterConfig_Element data = CData_ParameterConfig.GetInstance().GetValue_ByIndex("BattleRestoreMp");
        if (!data.GetError())
        {
            restore = int.Parse(data.m_Value);
        }
        if (en == null)
        {
            return;
        }
        en.curMP += restore;
        BattleNumberPool.Instance().CreateSimpleNum(killer, "ffff00", restore);
    }

    //存储角色（不重复）
    public static void AddGOjb2List(GameObject obj, List<GameObject> list)
    {
        // Linear scan by reference, so each object is stored once; a null object or list does
        // nothing.
        if (obj == null || list == null) return;
        int imax = list.Count;
        for (int i = 0; i < imax; ++i)
        {
            if (list[i] == obj)
                return;
        }
        list.Add(obj);
    }

    /// <summary>
    /// 加载实时现价格及原价
    /// </summary>
    public static void RefPrice(UILabel ulNow, UILabel ulOld, byte ucID)
    {
        // The current price label shows USD and cents / 100, e.g. 499 gives "USD 4.99", unless a
        // display string is set, which replaces it. Discount text falls back to the charge id 0
        // row of the same type, and the old price label gets the value CTools derives from the
        // current label text and that discount.
        if (!SystemData.m_DicChargeInfo.ContainsKey(ucID))
        {
            return;
        }
        SystemData.ChargeInfo MyChargeInfo = SystemData.m_DicChargeInfo[ucID];

        ulNow.text = "USD " + (MyChargeInfo.m_iCash / 100f).ToString();
        if (!string.IsNullOrEmpty(MyChargeInfo.m_strMoneyShow))
        {
            ulNow.text = MyChargeInfo.m_strMoneyShow;
        }

        CData_RechargeText_Element pChargeTextElement = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(MyChargeInfo.m_ucType, MyChargeInfo.m_ucChargeID);
        if (pChargeTextElement.GetError())
        {
            pChargeTextElement = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(MyChargeInfo.m_ucType, 0);
        }

        string pricestr = ulNow.text;
        string NewPrice = CTools.Instance().GetNewPrice(pricestr, pChargeTextElement.m_Discount);

        ulOld.text = NewPrice;
    }

    public static int GoldByCompound(int itemId)
    {
        // Gold needed to obtain an item by composing: an owned item costs 0, otherwise its compose
        // price plus the recursive cost of each material. Example: A priced 50 needing B and C,
        // with B owned and C priced 20 with no materials, gives 50 + 0 + 20 = 70.
        int gold = 0;
        if (!SystemData.m_BagData.ContainsKey(itemId))
        {
            CData_Compose_Element cDataComponeEle = CData_Compose.GetInstance().GetValue_ByID(itemId);

            gold += cDataComponeEle.m_ComposePrice;
            int[] prices = cDataComponeEle.m_MaterialEquipID;
            for (int i = 0; i < prices.Length; i++)
            {
                gold += GoldByCompound(prices[i]);
            }
        }
        return gold;
    }
    public static void SafePlayUITweener(Transform widget, bool forward = true)
    {
        // Runs every UITweener on an active widget in the chosen direction, resetting each to its
        // beginning right after the play call; null or inactive widgets are ignored.
        if (null == widget || (widget.gameObject.activeSelf == false))
            return;
        UITweener[] twens = widget.GetComponents<UITweener>();
        foreach (UITweener uiTweener in twens)
        {
            if (null == uiTweener)
                continue;

            if (forward == true)
            {
                uiTweener.PlayForward();
            }
            else
            {
                uiTweener.PlayReverse();
            }
            uiTweener.ResetToBeginning();
        }
    }

    /// <summary>
    /// Single-tweener variant: only the first UITweener on the widget is played and reset.
    /// </summary>
    public static void SafePlayUITweenerSingle(Transform widget, bool forward = true)
    {
        if (null == widget || (widget.gameObject.activeSelf == false))
            return;
        UITweener twen = widget.GetComponent<UITweener>();
        if (null != twen)
        {
            if (forward == true)
            {
                twen.PlayForward();
            }
            else
            {
                twen.PlayReverse();
            }
            twen.ResetToBeginning();
        }
    }

    public static void PlayHeroSound(int heroid)
    {
        // Voice lines are a semicolon-separated list and one is picked at random; Random.Range
        // with ints excludes the upper bound, so r stays inside the array. The name is reduced to
        // a bare file name before playing.
        CData_Hero_Element DbHeroElm = CData_Hero.GetInstance().GetValue_ByID(heroid);
        if (DbHeroElm.GetError())
        {
            return;
        }
        if (DbHeroElm.m_HeroSound.Length > 0)
        {
            string[] strs = DbHeroElm.m_HeroSound.Split(';');
            if (strs.Length > 0)
            {
                int r = Mathf.FloorToInt(UnityEngine.Random.Range(0, strs.Length));
                MusicPlayer.StartPlayMusic(AdjustSoundResName(strs[r]), false, 1f, true);
            }
        }
    }
    /// <summary>
    /// 显示英雄现有装备信息
    /// </summary>
    public static void PressHeroIcon(GameObject go, int heroId)
    {
        // Reuses or adds a UIherohead, stores the hero id on it and routes presses to it,
        // replacing any earlier press handler on the object.
        UIherohead handle = go.GetComponent<UIherohead>();
        if (!handle)
        {
            handle = go.AddComponent<UIherohead>();
        }
        handle.m_heroId = heroId;
        UIEventListener.Get(go).onPress = handle.PressHeroIcon;
    }

    /// <summary>
    /// 世界积分侠客奖励领取
    /// </summary>
    public static bool BeRedUnionPvpReward()
    {
        //当前积分
        if (SystemData.m_UnionPVPInfo == null)
            return false;
        //已领取的领赏位标识
        if (SystemData.m_UnionInfo == null)
            return false;

        // Walks reward tiers in table enumeration order, where tier n's claimed flag is bit n + 5
        // of m_uiBitFlag. The loop stops at the first tier the current points do not reach, and
        // any reached tier whose bit is clear sets the marker. Example: 350 points with tiers at
        // 100, 300 and 500 checks bits 5 and 6 only.
        uint Curpoint = SystemData.m_UnionPVPInfo.m_uiTotalPoint;
        uint RewardBitFlag = SystemData.m_UnionInfo.m_uiBitFlag;

        var rewardmp = CData_UnionBattlePointReward.GetInstance().GetAll();
        if (rewardmp == null)
            return false;
        int index = 0;

        foreach (KeyValuePair<int, CData_UnionBattlePointReward_Element> pair in rewardmp)
        {
            if (pair.Value.m_NeedUnionBattlePoint > Curpoint)
            {
                break;
            }
            bool bget = CTools.Instance().GetBitFlag_UInt32(RewardBitFlag, (index + 5));
            if (!bget)
            {//没领取
                return true;
            }
            index++;
        }

        return false;
    }

    #region 战斗系统
    /// <summary>
    /// 通过怪物slk静态表id获取开战载入地图中sp脚本配置的怪物列表中的位置索引
    /// </summary>
    public static int getEnemyTeamCfgPos(int slkid)
    {
        // In PVE the slot index comes from the monster's model row, otherwise from the hero row; a
        // missing monster gives 0.
        if (SystemGlobal.isPVE())
        {
            CData_Monster_Element heroEle = CData_Monster.GetInstance().GetValue_ByID(slkid);
            if (heroEle.GetError())
                return 0;
            CData_MonsterModle_Element modelEle = CData_MonsterModle.GetInstance().GetValue_ByModleID(heroEle.m_ModleID);
            return modelEle.m_MonsterPose;
        }
        CData_Hero_Element ele = CData_Hero.GetInstance().GetValue_ByID(slkid);
        return ele.m_Pose;
    }

    /// <summary>
    /// 功能-通过英雄或怪物的模型slkid来获取对应的头像图片名
    /// </summary>
    public static string getEnemyTeamCfgHeadSpr(int slkid)
    {
        // Same source split as getEnemyTeamCfgPos; a missing monster gives an empty name.
        if (SystemGlobal.isPVE())
        {
            CData_Monster_Element heroEle = CData_Monster.GetInstance().GetValue_ByID(slkid);
            if (heroEle.GetError())
                return "";
            CData_MonsterModle_Element modelEle = CData_MonsterModle.GetInstance().GetValue_ByModleID(heroEle.m_ModleID);
            return modelEle.m_HeadPic;
        }
        CData_Hero_Element ele = CData_Hero.GetInstance().GetValue_ByID(slkid);
        return ele.m_HeadPic;
    }

    /// <summary>
    /// 获取主角和宠物对应的火炮id
    /// </summary>
    public static byte GetCurPetID()
    {
        // In Vortex stages a nonzero vortex pet id overrides the normal one, and 0 falls back to
        // it.
        byte nPetID = SystemData.m_ucPetID;
        if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (byte)EctypeType.Vortex && SystemData.m_CurVortexPetID != 0)
        {
            nPetID = (byte)SystemData.m_CurVortexPetID;
        }
        return nPetID;
    }

    /// <summary>
    /// 获取召唤物最大等级
    /// </summary>
    public static int GetPetMaxLv(int nPetID) 
    {
        // The max pet level is the number of level rows configured for that pet.
        Dictionary<int, CData_Pet_Element> petData = CData_Pet.GetInstance().GetValue_ByPetID(nPetID);
        return petData.Count;
    }

    /// <summary>
    /// 设置主角和宠物对应火炮id
    /// </summary>
    public static void SetCurPetID(int nPetID)
    {
        // In Vortex stages only the vortex slot is written and the normal pet id is untouched;
        // elsewhere the id is truncated to a byte.
        if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (byte)EctypeType.Vortex)
        {
            SystemData.m_CurVortexPetID = nPetID;
            return;
        }
        SystemData.m_ucPetID = (byte)nPetID;
    }

    /// <summary>
    /// 商店红点总入口
    /// </summary>
    public static bool IsShopRed()
    {
        // True as soon as any shop in the refresh table has a refresh due per ShopRefFlag.
        bool IsKnock = false;
        Dictionary<int, CData_ShopBrush_Element> ele = CData_ShopBrush.GetInstance().GetAll();
        foreach (CData_ShopBrush_Element _ele in ele.Values)
        {
            if (ShopRefFlag(_ele.m_ShopType))
            {
                IsKnock = true;
                break;
            }
        }
        return IsKnock;
    }

    /// <summary>
    /// 记录商店每次打开时的整点时间
    /// </summary>
    /// <param name="nShopID"></param>
    public static void SetOpenShopTime(int nShopID)
    {
        // Stores a four-digit day-and-hour stamp under ShopFlag_ plus the shop id plus the player
        // uID, which ShopRefFlag reads later. Listed shop types store the stamp, other types store
        // -1, and shops with no refresh config store nothing.
        CData_ShopBrush_Element ele = CData_ShopBrush.GetInstance().GetValue_ByShopType(nShopID);
        if (ele.GetError())
        {
            return;
        }
        string ShopFlag = "ShopFlag_" + nShopID;
        string time = string.Empty;
        System.DateTime systime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        switch (nShopID)
        {
            case (int)ShopType.NORMAL:
            case (int)ShopType.RANDOM:
            case (int)ShopType.TREASURE:
            case (int)ShopType.BOSS:
            case (int)ShopType.CHALLENGE:
            case (int)ShopType.LADDER:
            case (int)ShopType.PVP:
            case (int)ShopType.PVPMORE:
                {
                    //记录当前的天和整点值
                    string day; string hour;
                    // Values below 10 get a leading zero because 0 + string concatenates. Example:
                    // day 7 at hour 9 gives "0709", which ShopRefFlag parses as 709, that is day 7
                    // and hour 9.
                    hour = systime.Hour > 9 ? systime.Hour.ToString() : 0 + systime.Hour.ToString();
                    day = systime.Day > 9 ? systime.Day.ToString() : 0 + systime.Day.ToString();
                    time = day + hour;
                }
                break;
            default:
                time = "-1";
                break;
        }
        PlayerPrefs.SetString(ShopFlag + UnitySystemConf.SystemData.uID, time);
    }

    /// <summary>
    /// 商店红点
    /// </summary>
    public static bool ShopRefFlag(int nShopID)
    {
        bool IsRed = false;
        CData_ShopBrush_Element ele = CData_ShopBrush.GetInstance().GetValue_ByShopType(nShopID);
        if (ele.GetError())
        {
            return false;
        }
        #region 确认当前商店类型
        // A missing stamp leaves oldtime at -1, whose day part -1 / 100 is 0 and matches no
        // calendar day, so a shop never opened counts as refreshed.
        string ShopFlag = "ShopFlag_" + nShopID;
        string time = PlayerPrefs.GetString(ShopFlag + UnitySystemConf.SystemData.uID);
        System.DateTime systime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        int oldtime = -1;

        if (!string.IsNullOrEmpty(time))
        {
            oldtime = int.Parse(time);
        }
        switch (nShopID)
        {
            case (int)ShopType.NORMAL:
            case (int)ShopType.RANDOM:
            case (int)ShopType.TREASURE:
            case (int)ShopType.BOSS:
            case (int)ShopType.CHALLENGE:
            case (int)ShopType.LADDER:
                //存储刷新的天时分要进行读取
                {
                    int vaildtime = 0;
                    // Finds the latest configured refresh hour already passed. Example: hours 9,
                    // 12, 21 at hour 14 pass 9 and 12 and set vaildtime to 12 at the 21 entry; at
                    // hour 22 the last-entry branch sets 21.
                    for (int i = 0; i < ele.m_Time.Length; i++)
                    {
                        int mintime = ele.m_Time[0];
                        if (i > 0)
                        {
                            mintime = ele.m_Time[i - 1];
                        }
                        if (systime.Hour < ele.m_Time[i])
                        {
                            vaildtime = mintime;
                            break;
                        }
                        else if (systime.Hour >= ele.m_Time[ele.m_Time.Length - 1])
                        {
                            vaildtime = ele.m_Time[ele.m_Time.Length - 1];
                            break;
                        }
                    }

                    // The stamp splits back into day and hour, e.g. 709 gives day 7 and hour 9; a
                    // refresh is due on a new day, or when the latest refresh hour is later than
                    // the hour of the last opening.
                    int oldday = oldtime / 100; int oldminTime = oldtime % 100;
                    if (oldday != systime.Day) //如果刷新的天不一样
                    {
                        IsRed = true; //直接跳转刷新
                    }
                    else if (vaildtime > oldminTime) //如果天是相同的，上次的刷新时间小于配置值就置红
                    {
                        IsRed = true;
                    } 
                }
                break;
            case (int)ShopType.PVP:
            case (int)ShopType.PVPMORE:
                {
                    // PVP shops refresh once, at their first configured hour. On the same day it
                    // is due if now is past that hour and the last opening was before it; on a
                    // different day it is due if now is past it or the last opening was before it.
                    int refhour = ele.m_Time[0];

                    int oldday = oldtime / 100; int oldminTime = oldtime % 100;

                    if (oldday == systime.Day && 
                        systime.Hour >= refhour && oldminTime < refhour)
                    {
                        IsRed = true;
                    }
                    else if (oldday != systime.Day && (systime.Hour >= refhour || oldminTime < refhour))
                    {
                        IsRed = true;
                    }
                }
                break;
            default:
                IsRed = false; //找不到当前界面的映射类型置灰
                break;
        }
        #endregion
        // Even a due refresh shows nothing unless the shop's entrance can be opened.
        int enOpenInfo = Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).
            CheckCanOpen((CShopMgr.enShopType)ele.m_ShopEntrance);
        //开放等级控制权最大
        bool bCanOpen = enOpenInfo == 0; // CheckCanOpen gives 0 when the shop can be opened
        if (IsRed)
            return bCanOpen;
        else
            return false;
    }

    public static string getEnemyTeamCfgUnitName(int slkid, out float bodyscale, out int monstype, out int posidx)
    {
        // Outputs default to scale 1, type 1 and slot 1. In PVE they come from the monster and its
        // model, and a missing monster returns an empty name with the defaults; otherwise only the
        // slot comes from the hero row.
        bodyscale = 1.0f;
        monstype = 1;
        posidx = 1;
        if (SystemGlobal.isPVE())
        {
            CData_Monster_Element heroEle = CData_Monster.GetInstance().GetValue_ByID(slkid);
            if (heroEle.GetError())
                return "";
            CData_MonsterModle_Element modelEle = CData_MonsterModle.GetInstance().GetValue_ByModleID(heroEle.m_ModleID);
            bodyscale = modelEle.m_Scale;
            monstype = heroEle.m_MonsterType;
            posidx = modelEle.m_MonsterPose;
            return modelEle.m_UnitName;
        }        
        CData_Hero_Element ele = CData_Hero.GetInstance().GetValue_ByID(slkid);
        posidx = ele.m_Pose;
        return ele.m_UnitName;
    }


    //从战斗模块获取当前使用的火炮id
    public static int getBattleCurGunID()
    {
        // Chooses the gun id by battle mode in priority order: normal PVP, then multi-player PVP
        // by subtype, then Vortex stages; anything else, including subtype BaType_NONE, gives 0.
        int gunid = 0;
        if (SystemGlobal.isNormalPVP())
        {
            gunid = SystemData.m_GurPVPSelGun;
        }
        else if (SystemGlobal.isMorePVP())
        {
            switch (SystemGlobal.s_morePvpBattleType)
            {
                case subMorePvpBattleType.BaType_NONE:
                    break;
                case subMorePvpBattleType.BaType_MOREPVP:
                    gunid = SystemData.m_PVPMoreHeroGunID;
                    break;
                case subMorePvpBattleType.BaType_GroupBattle:
                    gunid = SystemData.m_CurUnionPVPAttGunID;
                    break;
                case subMorePvpBattleType.BaType_GroupFinal:
                    gunid = SystemData.m_CurFinalAttGunID;
                    break;
            }
        }
        else if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (byte)EctypeType.Vortex)
        {
            gunid = SystemData.m_CurVortexGunID;
        }
        return gunid;
    }

    /// <summary>
    /// 获取渠道号
    /// </summary>
    public static int getChannelID()
    {
        // The channel id is read from the AndroidChanelID parameter; a missing row or non-numeric
        // value gives 0.
        int channelid = 0;
        string channel = string.Empty;

        channel = "AndroidChanelID";
        if (!string.IsNullOrEmpty(channel))
        {
            CData_ParameterConfig_Element data = CData_ParameterConfig.GetInstance().GetValue_ByIndex(channel);
            if (!data.GetError())
            {
                int.TryParse(data.m_Value, out channelid);
            }
        }
        return channelid;
    }
    #endregion

    public static PoolHeroDataDB_Simple ToPoolHeroDataDB_Simple(PoolUnionPointTopTen en)
    {
        PoolHeroDataDB_Simple dbdata = new PoolHeroDataDB_Simple();
        dbdata.m_uiAccountID = en.m_uiAccountID;
        dbdata.m_szSrcName = en.m_szSrcName;
        dbdata.m_ucLevel = en.m_ucLevel;
        dbdata.m_ucVIPLv = en.m_ucVIPLv;
        dbdata.m_ucHeadID = en.m_ucHeadID;
        dbdata.m_ucFrameID = en.m_ucFrameID;

        dbdata.m_uiGroupID = en.m_uiGroupID;
        dbdata.m_strGroupName = en.m_strGroupName;

        // The ranking value is the sum of the extra and base group battle points, cast to uint.
        dbdata.m_uiVal = (uint)(en.m_iGBattleExtraPoint + en.m_usGroupBattleBasePoint);

        return dbdata;
    }

    /// <summary>功能-获取本地时区与格林尼治标准时间相差的时分.
    /// </summary>
    public static float GetLocalTimeZoneF()
    {
        float uniTimeZone = 0.0f;
        try
        {
            // Local time minus UTC, split into hours plus a fraction from the minutes, e.g. +5:30
            // gives 5.5 and -3:30 gives -3.5; an exception is logged and 0 is returned.
            DateTime localTime = DateTime.Now;
            DateTime utcTime = DateTime.UtcNow;
            TimeSpan span = localTime.Subtract(utcTime);
            uniTimeZone = span.Hours + span.Minutes / 60f;
        }
        catch (Exception e)
        {
            ILog.Warn(e.Message);
        }
        ILog.Debug("GetLocalTimeZoneF " + uniTimeZone);
        return uniTimeZone;
    }
    public static PoolHeroDataDB_Simple ToPoolHeroDataDB_Simple(SystemData.PlayerRankInfo en)
    {
        PoolHeroDataDB_Simple dbdata = new PoolHeroDataDB_Simple();
        dbdata.m_uiAccountID = en.m_uiAccountID;
        dbdata.m_szSrcName = en.m_strName;
        dbdata.m_ucLevel = en.m_ucLevel;
        dbdata.m_ucVIPLv = en.m_ucVipLv;
        dbdata.m_ucHeadID = en.m_ucHeadID;
        dbdata.m_ucFrameID = en.m_ucFrameID;

        dbdata.m_uiGroupID = en.m_uiGuildID;
        dbdata.m_strGroupName = en.m_strGroupName;
        dbdata.m_uiVal = en.m_uiVal;
        dbdata.m_uiLadderScore = en.m_uiLadderScore;
        dbdata.m_ucLadderRankIndex = en.m_ucLadderRankIndex;
        dbdata.m_uiRankInPool = en.m_uiRankInPool;

        // Heroes are indexed by id; a repeated hero id makes Dictionary.Add throw
        // ArgumentException.
        Dictionary<int, SystemData.HeroInfo_Simple> dict = new Dictionary<int, SystemData.HeroInfo_Simple>();
        for (int i = 0; i < en.m_astHeroes.Count; i++)
        {
            dict.Add(en.m_astHeroes[i].m_heroID, en.m_astHeroes[i]);
        }
        dbdata.m_heroInfos = dict;
        return dbdata;
    }

    #region  玩法战队界面用到.
    public static GameObject ShowMyHead(GameObject objparent)
    {
        // Takes a pooled player icon, attaches it at the parent's origin at unit scale, and fills
        // portrait, frame and level, hiding the VIP badge. SetPlayHeadPic selects the atlas, and
        // the sprite name is then set again from the same type 1 row.
        GameObject headObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
        UI_PlayerIconUI icon = headObj.GetComponent<UI_PlayerIconUI>();

        icon.transform.parent = objparent.transform;
        headObj.transform.localScale = Vector3.one;
        headObj.transform.localPosition = new Vector3(0, 0, 0);
        headObj.SetActive(true);
        int head = SystemData.m_ucHeadID;
        int frame = SystemData.m_ucFrameID;
        int lv = SystemData.m_ucLevel;
        StaticMethod.SetPlayHeadPic(icon.m_Sprite_PlayerHead, head);
        icon.m_Sprite_PlayerHead.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)EnPlayerHead.HeadType_1, head).m_HeadIcon;
        icon.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)EnPlayerHead.HeadType_2, frame).m_HeadIcon;
        icon.m_Label_LvNum.text = lv.ToString();
        icon.m_Sprite_Vip.gameObject.SetActive(false);
        return headObj;
    }
    /// <summary>
    /// Same steps as ShowMyHead, filled from the given record instead of the local player's data.
    /// </summary>
    public static GameObject ShowPlayerHead(PoolHeroDataDB info, GameObject objparent)
    {
        GameObject headObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
        UI_PlayerIconUI icon = headObj.GetComponent<UI_PlayerIconUI>();
        headObj.transform.parent = objparent.transform;
        headObj.transform.localScale = Vector3.one;
        headObj.transform.localPosition = new Vector3(0, 0, 0);
        headObj.SetActive(true);
        int head = info.m_ucHeadID;
        int frame = info.m_ucFrameID;
        int lv = info.m_ucLevel;
        StaticMethod.SetPlayHeadPic(icon.m_Sprite_PlayerHead, head);
        icon.m_Sprite_PlayerHead.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)EnPlayerHead.HeadType_1, head).m_HeadIcon;
        icon.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)EnPlayerHead.HeadType_2, frame).m_HeadIcon;
        icon.m_Label_LvNum.text = lv.ToString();
        icon.m_Sprite_Vip.gameObject.SetActive(false);
        return headObj;
    }

    /// <summary>
    /// 功能-一个可以点击出tips的英雄头像,用于热点玩法
    /// </summary>
    public static GameObject ShowHeroInfoSimple(SystemData.HeroKeyInfo HeroInfo, GameObject objparent, Vector3 posMove)
    {
        // Places a pooled hero head at 0.8 scale, fills it from a trimmed copy of the hero info
        // and wires the press handler; PressHeroIcon finds the UIherohead added just before.
        const float scale = 0.8f;
        GameObject heroicon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
        heroicon.transform.parent = objparent.transform;
        heroicon.transform.localPosition = posMove;
        heroicon.transform.localScale = new Vector3(scale, scale, scale);
        heroicon.SetActive(true);
        UIherohead Uiheadcom = heroicon.AddComponent<UIherohead>();
        Uiheadcom.SetHeroHeadEx_Simple(StaticMethod.HeroKeyInfoToHeroInfo_Simple(HeroInfo));
        StaticMethod.PressHeroIcon(heroicon, HeroInfo.m_heroID);

        return heroicon;
    }
    public static SystemData.HeroKeyInfo HeroInfo_SimpleToHeroKeyInfo(SystemData.HeroInfo_Simple HeroInfo)
    {
        SystemData.HeroKeyInfo keyInfo = new SystemData.HeroKeyInfo();

        return keyInfo;
    }
    public static SystemData.HeroInfo_Simple HeroKeyInfoToHeroInfo_Simple(SystemData.HeroKeyInfo HeroInfo)
    {
        // Copies only id, level, quality and stage; the other fields stay at their defaults.
        SystemData.HeroInfo_Simple simpleInfo = new SystemData.HeroInfo_Simple();
        simpleInfo.m_heroID = HeroInfo.m_heroID;
        simpleInfo.m_heroLevel = HeroInfo.m_heroLevel;
        simpleInfo.m_heroQuality = HeroInfo.m_heroQuality;
        simpleInfo.m_heroStage = HeroInfo.m_heroStage;
        return simpleInfo;
    }
    public static bool IsCanSeeRecharge(byte ucID)
    {
        // A pack is visible when it has charge data that has not expired, with expiry 0 taken as
        // none, and charge info exists. Type 7 ignores level; other types need the player level
        // within min and max inclusive.
        bool bSee = false;
        if (SystemData.m_DicChargedata.ContainsKey(ucID))
        {
            uint timenet = CTools.Instance().GetSeverTime();
            bool issee = timenet < SystemData.m_DicChargedata[ucID].m_uiExpiredTime || SystemData.m_DicChargedata[ucID].m_uiExpiredTime == 0;
            if (issee)
            {
                if (SystemData.m_DicChargeInfo.ContainsKey(ucID))
                {
                    SystemData.ChargeInfo Data = SystemData.m_DicChargeInfo[ucID];
                    if (Data.m_ucType == 7)
                    {
                        bSee = true;
                    }
                    else
                    {
                        if (SystemData.m_ucLevel >= Data.m_ucLvMin && SystemData.m_ucLevel <= Data.m_ucLvMax)
                        {
                            bSee = true;
                        }
                    }
                }
            }
        }

        return bSee;
    }
    public static bool IsRechargePackType(byte ucID)
    {
        // Pack types are 6, 7 and 8.
        bool brecharge = false;
        if (SystemData.m_DicChargeInfo.ContainsKey(ucID))
        {
            SystemData.ChargeInfo chargeInfo = SystemData.m_DicChargeInfo[ucID];
            brecharge = chargeInfo.m_ucType == 7 || chargeInfo.m_ucType == 6 || chargeInfo.m_ucType == 8;
        }
        return brecharge;
    }

    public static bool IsRechargeHeroPackType(byte ucID)
    {
        bool isfind = false;
        if (SystemData.m_DicChargeInfo.ContainsKey(ucID))
        {
            SystemData.ChargeInfo chargeInfo = SystemData.m_DicChargeInfo[ucID];
            isfind = (chargeInfo.m_ucType == (byte)(EnHeroPackType.HeroPack));
        }
        return isfind;
    }

    /// <summary>
    /// Bumps the local purchase counter that GetLimitNum reads back; unknown ids are ignored.
    /// </summary>
    public static void RefRechargePackCount(byte ucID)
    {
        if (SystemData.m_DicChargedata.ContainsKey(ucID))
        {
            SystemData.m_DicChargedata[ucID].m_ucReChargeCount++;
        }
    }

    public static void RefRechargeHeroPackCount(byte ucID)
    {
        if (SystemData.m_DicHeroPackData.ContainsKey(ucID))
        {
            SystemData.m_DicHeroPackData[ucID].m_ucReChargeCount++;
        }
    }

    public static uint RechargePackTime(byte ucID)
    {
        uint timer = 0;
        if (SystemData.m_DicChargedata.ContainsKey(ucID))
        {
            timer = SystemData.m_DicChargedata[ucID].m_uiExpiredTime;
        }
        return timer;
    }

    /// <summary>
    /// A pack is at its limit when the count from GetLimitNum equals m_ucBuyNum and m_ucBuyNum is
    /// nonzero, so a buy number of 0 never limits.
    /// </summary>
    public static bool IsRechargePackLimit(byte ucID)
    {
        if (!SystemData.m_DicChargeInfo.ContainsKey(ucID))
        {
            return false;
        }
        SystemData.ChargeInfo _ChargeInfo = SystemData.m_DicChargeInfo[ucID];
        int nBuyNum = _ChargeInfo.m_ucBuyNum;
        byte LimitNum = StaticMethod.GetLimitNum(ucID);
        if (LimitNum == nBuyNum && nBuyNum != 0)
        {
            return true;
        }
        return false;
    }

    public static string NearRechargePackTime()
    {
        // Finds the earliest expiry among pack-type entries and formats it as HH:mm:ss through
        // CTools; with no pack entries the result is an empty string.
        uint nearTime = uint.MaxValue;
        foreach (KeyValuePair<byte, SystemData.RechargeData> pair in SystemData.m_DicChargedata)
        {
            if (!StaticMethod.IsRechargePackType(pair.Key))
                continue;
            if (nearTime > pair.Value.m_uiExpiredTime)
            {
                nearTime = pair.Value.m_uiExpiredTime;
            }
        }
        string str = string.Empty;
        if (nearTime != uint.MaxValue)
        {
            str = CTools.Instance().GetCalTimeTextEx(nearTime, "HH:mm:ss");
        }
        return str;
    }

    public static void SaveHeroList(int passId, PVPActType pvpType, List<byte> heroList)
    {
        // Hero ids are stored slash-terminated, e.g. 3 and 7 give "3/7/". The list is saved under
        // the mode key plus uID when the mode has a key, and always under the main city key.
        string heroIds = string.Empty;
        foreach (byte hero in heroList)
        {
            heroIds = heroIds + hero.ToString() + "/";
        }
        string jsonId = StaticMethod.GetHeroListJsonId(passId, pvpType);
        if (jsonId != string.Empty)
        {
            jsonId += UnitySystemConf.SystemData.uID;
            PlayerPrefs.SetString(jsonId, heroIds);
        }
        //保存一份在获取主城界面显示的英雄列表
        PlayerPrefs.SetString(JsonHashIDs.maincityshow + UnitySystemConf.SystemData.uID, heroIds);
    }

    public static string GetHeroListJsonId(int passId, PVPActType pvpType = PVPActType.Unkonwn)
    {
        // An explicit PVP type takes precedence over the stage config. Otherwise stage types map
        // to shared keys, and listed types with no key, as well as unlisted types, return an empty
        // string, so no per-mode list is saved for them.
        string key = string.Empty;
        CData_EctypeCfg_Element ectypeData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (PVPActType.Unkonwn == pvpType)
        {
            switch ((EctypeType)ectypeData.m_EctypeDifficulty)
            {
                case EctypeType.Unkonwn:
                case EctypeType.Normal:
                case EctypeType.Elite://精英，普通
                case EctypeType.Finish:
                case EctypeType.BossTower:
                case EctypeType.PlunderCastle:
                case EctypeType.Castle:
                case EctypeType.Lair:
                case EctypeType.Boss:
                case EctypeType.Dragon:
                case EctypeType.Devil:
                case EctypeType.RandPos:
                case EctypeType.Temple:
                case EctypeType.PlunderRandPos:
                case EctypeType.GuardLine:
                case EctypeType.PVPMoreHero:
                case EctypeType.UnionPVPMoreHero:
                case EctypeType.UnionPvpFinal:
                case EctypeType.MilitaryRank:
                case EctypeType.Vortex:
                    break;
                case EctypeType.Flag:
                case EctypeType.NomanLand:
                    key = JsonHashIDs.commonPass;    //无主之地合并至一般副本内
                    break;
                case EctypeType.Activity14:
                case EctypeType.Activity16:
                    key = JsonHashIDs.werewolf;				
                    break;
                case EctypeType.Activity15:
                case EctypeType.Activity17:
                    key = JsonHashIDs.spider;				
                    break;
                case EctypeType.Activity18:
                    key = JsonHashIDs.springhunting;        
                    break;
                case EctypeType.PVP:
                    key = JsonHashIDs.PVP;
                    break;
                case EctypeType.Activity21:
                    key = JsonHashIDs.Activity21;
                    break;
                case EctypeType.Chests:
                    key = JsonHashIDs.BloodParty;
                    break;
            }
        }
        else
        {
            switch (pvpType)
            {
                case PVPActType.PVPRankDef:
                    key = JsonHashIDs.PVP;
                    break;
                case PVPActType.PVPRankAtt:
                    key = JsonHashIDs.PVPRankAtt;
                    break;
            }
        }
        return key;
    }

    public static int[] GetHeroList(int passId, PVPActType pvpType)
    {
        // When the mode key has no saved list the common stage list is used instead; modes with no
        // key return an empty array.
        string key = GetHeroListJsonId(passId, pvpType);
        int[] heroList = new int[0];
        string savedHeroes = string.Empty;
        if (key != string.Empty)
        {
            savedHeroes = PlayerPrefs.GetString(key + UnitySystemConf.SystemData.uID);
            if (string.IsNullOrEmpty(savedHeroes))
            {
                savedHeroes = PlayerPrefs.GetString(JsonHashIDs.commonPass + UnitySystemConf.SystemData.uID);
            }
        }
        if (!string.IsNullOrEmpty(savedHeroes))
        {
            heroList = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(savedHeroes, '/'));
        }
        return heroList;
    }

    public static List<byte> GetSaveHeroListById(int passId, PVPActType pvpType = PVPActType.Unkonwn)
    {
        // Drops ids with no hero config or no recruited hero, so saved lists are filtered against
        // current ownership before use.
        int[] heroes = StaticMethod.GetHeroList(passId, pvpType);
        List<byte> heroList = new List<byte>();
        //检查英雄是否存在,并且招募了
        foreach (int heroid in heroes)
        {
            CData_Hero_Element heroele = CData_Hero.GetInstance().GetValue_ByID(heroid);
            if (!heroele.GetError() && SystemData.GetHeroInfoById(heroid) != null)
            {
                heroList.Add((byte)heroid);
            }
        }
        return heroList;
    }
    /// <summary>
    /// Sums the final ability of the listed heroes, skipping id 0 and ids with no property data.
    /// </summary>
    public static int GetTeamAbility(List<byte> heroList)
    {
        int power = 0;
        foreach (byte heroId in heroList)
        {
            //检查英雄是否存在
            if (heroId != 0 && Data_HeroProperty.GetData().m_Data.ContainsKey(heroId))
            {
                power += Data_HeroProperty.GetData().m_Data[heroId].m_FinalAbility;
            }
        }
        return power;
    }
    public static string formatTimeSpanString(TimeSpan remainTm)
    {
        // Reuses the shared StringBuilder in defineconst: it is emptied, filled and turned into a
        // new string. Only the Hours part of the span is used, so 1 day 2 h 3 min 4 s prints
        // 02:03:04.
        if (defineconst.s_sbComFmt.Length > 0)
        {
            defineconst.s_sbComFmt.Remove(0, defineconst.s_sbComFmt.Length);
        }
        try
        {
            defineconst.s_sbComFmt.AppendFormat(@"{0:D2}:{1:D2}:{2:D2}", remainTm.Hours, remainTm.Minutes, remainTm.Seconds);
        }
        catch (Exception e)
        {
            ILog.Warn(e.Message);
        }
        return defineconst.s_sbComFmt.ToString();
    }


    public static bool IsPlayPopNum(byte ucReason, bool bDiamond)
    {
        // For diamond changes every reason leaves the result true; for item changes only lucky
        // draw, share and mystery rewards suppress the pop-up number.
        bool bret = true;

        if (bDiamond)
        {
            switch (ucReason)
            {
                case (byte)MoneyFromType.eGCR_GM:
                    break;
                case (byte)MoneyFromType.eGCR_Cash:
                    break;
                case (byte)MoneyFromType.eGCR_ShopBuy:
                    break;
                case (byte)MoneyFromType.eGCR_PlayerShopRefresh:
                    break;
                case (byte)MoneyFromType.eGCR_PlayerShopBuy:
                    break;
                case (byte)MoneyFromType.eGCR_HandGold:
                    break;
                case (byte)MoneyFromType.eGCR_BuyFatigue:
                    break;
                case (byte)MoneyFromType.eGCR_TalkHorn:
                    break;
                case (byte)MoneyFromType.eGCR_WorldStarAward:
                    break;
                case (byte)MoneyFromType.eGCR_AchieveAward:
                    break;
                case (byte)MoneyFromType.eGCR_SignAward:
                    break;
                case (byte)MoneyFromType.eGCR_EctypeAward:
                    break;
                case (byte)MoneyFromType.eGCR_Mail:
                    break;
                case (byte)MoneyFromType.eGCR_Task:
                    break;
                case (byte)MoneyFromType.eGCR_RegisterName:
                    break;
                case (byte)MoneyFromType.eGCR_BuyPVPFightCount:
                    break;
                case (byte)MoneyFromType.eGCR_CrusadeAward:
                    break;
                case (byte)MoneyFromType.eGCR_CrusadeBuy:
                    break;
                case (byte)MoneyFromType.eGCR_LuaScriptsAdd:
                    break;
                case (byte)MoneyFromType.eGCR_LuaScriptsMinus:
                    break;
                case (byte)MoneyFromType.eGCR_TurnCard:
                    break;
                case (byte)MoneyFromType.eGCR_LuckDraw:
                    break;
                case (byte)MoneyFromType.eGCR_VipGift:
                    break;
                case (byte)MoneyFromType.eGCR_GiftAward:
                    break;
                case (byte)MoneyFromType.eGCR_BuyPVPCD:
                    break;
                case (byte)MoneyFromType.eGCR_RandAttr:
                    break;
                case (byte)MoneyFromType.eGCR_Shoot:
                    break;
                case (byte)MoneyFromType.eGCR_Hunter:
                    break;
                case (byte)MoneyFromType.eGCR_ReplaceReceiveFatigue:
                    break;
                case (byte)MoneyFromType.eGCR_Territory:
                    break;
                case (byte)MoneyFromType.eGCR_MultiPvp:
                    break;
                case (byte)MoneyFromType.eGCR_Holiday:
                    break;
                case (byte)MoneyFromType.eGCR_GroupPrayAdd:
                    break;
                case (byte)MoneyFromType.eGCR_GroupPrayMinus:
                    break;
                case (byte)MoneyFromType.eGCR_GroupCreate:
                    break;
                case (byte)MoneyFromType.eGCR_IWeb:
                    break;
                case (byte)MoneyFromType.eGCR_Final:
                    break;
                case (byte)MoneyFromType.eGCR_BuyMaelstrom:
                    break;
                case (byte)MoneyFromType.eGCR_CancelHeroCheats:
                    break;
                case (byte)MoneyFromType.eGCR_NomanlandRefresh:
                    break;
                case (byte)MoneyFromType.eGCR_NomanlandBuyTimes:
                    break;
                case (byte)MoneyFromType.eGCR_SpaceMazeOpenMystery:
                    break;
                case (byte)MoneyFromType.eGCR_MonthCard:
                    break;
                case (byte)MoneyFromType.eGCR_ForceOpenMystery:
                    break;
                case (byte)MoneyFromType.eGCR_LadderSeason:
                    break;
                case (byte)MoneyFromType.eGCR_LadderAdvanced:
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (ucReason)
            {
                case (byte)ChangeBagWrap.eItemAddReason.eIAR_LuckDraw: //is replaced information, will not play.
                    bret = false;
                    break;
                case (byte)ChangeBagWrap.eItemAddReason.eIAR_Share:
                    bret = false;
                    break;
                case (byte)ChangeBagWrap.eItemAddReason.eIAR_MysteryReward:
                    bret = false;
                    break;
                default:
                    break;
            }
        }

        return bret;
    }
    #endregion
    #region 相机与组件
    /// <summary>
    /// 获取主场景使用的相机
    /// </summary>
    public static Camera GetMain3DCamera()
    {
        // Camera.main returns the first enabled camera tagged MainCamera, or null if there is
        // none.
        return Camera.main;
    }

    /// <summary>将获取的字串中的音乐名兼容为仅文件名
    ///musicName = devui_skillActive.ogg关联需求
    ///path1 = Assets/GameAsset/Sound/Sound_MusicUI/devui_skillActive.ogg,
    ///path2 = Sound_MusicUI/devui_skillActive.ogg,
    ///path3 = "0"
    /// </summary>
    public static string AdjustSoundResName(string musicName)
    {
        // Null, empty and "0" all map to an empty string. Backslashes become slashes so both path
        // styles are stripped, e.g. Sound\a.ogg gives a.ogg.
        if (string.IsNullOrEmpty(musicName))
            return string.Empty; 
        if ((musicName.CompareTo("0")) == 0)
            return string.Empty;
        musicName = musicName.Replace("\\", "/"); //格式为/，便于调整
        int last_slash = musicName.LastIndexOf("/");
        if (last_slash >= 0)
        {
            musicName = musicName.Substring(last_slash + 1);
        }
        return musicName;
    }
    #region UI相机
    /// <summary>获取UI相机
    /// </summary>
    public static Camera GetUICamera()
    {
        // Returns null while the UI root or its 2D camera object is not set up.
        if (null == Mgr.UI.Root || null == Mgr.UI.Root.ui_2D_Camera)
        {
            return null;
        }
        return Mgr.UI.Root.ui_2D_Camera.GetComponent<Camera>();
    }
    #endregion
    /// <summary>
    /// 绝对获取， context时无该组件的情况下自动 AddComponent 添加该组件。
    /// 该方法只能在游戏运行时使用，在Editor模式下使用该方法，将会自动挂载该脚本。
    /// 谨慎使用该方法，如果预设体没有该组件，会增加预设体的尺寸。
    /// </summary>
    public static T AbsoluteGetComponent<T>(GameObject target) where T : Component
    {
        if (null == target)
        {
            return null;
        }

        T com = target.GetComponent<T>();

        if (null == com)
        {
            com = target.AddComponent<T>();
        }

        return com;
    }

    /// <summary>
    /// Identifies the text encoding from the first two bytes by byte-order mark: the first two
    /// bytes of the UTF-8 mark, UTF-16 big-endian or UTF-16 little-endian. Missing files, files
    /// shorter than two bytes and files with no mark get Encoding.Default.
    /// </summary>
    public static Encoding GetFileEncodeType(string filen)
    {
        if (System.IO.File.Exists(filen) == false)
            return Encoding.Default;

        FileStream fs = new FileStream(filen, FileMode.Open, FileAccess.Read);

        if (fs != null)
        {
            BinaryReader r = new BinaryReader(fs);
            byte[] ss = r.ReadBytes(2);
            r.Close();
            fs.Close();
            // The >= 239 test sends any first byte below all three marks straight to the default.
            if (ss.Length >= 2 && ss[0] >= 239)
            {
                if (ss[0] == 239 && ss[1] == 187)
                {
                    return Encoding.UTF8;
                }
                else if (ss[0] == 254 && ss[1] == 255)
                {
                    return Encoding.BigEndianUnicode;
                }
                else if (ss[0] == 255 && ss[1] == 254)
                {
                    return Encoding.Unicode;
                }
                else
                {
                    return Encoding.Default;
                }
            }
        }
        return Encoding.Default;
    }


 #region VIP等级
    /// <summary>
    /// 通过VIP经验值计算VIP等级
    /// </summary>
    /// <param name="nVIPExp"></param>
    /// <returns></returns>
    public static int CalcuVIPLevel(int nVIPExp)
    {
        // Walks VIP rows in table enumeration order and keeps the last key whose recharge
        // requirement is met, stopping at the first that is not. Example: rows 1: 100, 2: 500, 3:
        // 2000 with 600 exp give level 2, and less than 100 gives 0.
        int nRetLv = 0;//VIP等级：至少为0级
        Dictionary<int, CData_Vip_Element> vipData = CData_Vip.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_Vip_Element> pair in vipData)
        {
            if (pair.Value.m_RechargeValue > nVIPExp)
            {
                break;
            }
            nRetLv = pair.Key;
        }
        return nRetLv;
    }
    #endregion
    #endregion
    /// <summary>
    /// 功能-判断数组中是否包含指定值，允许拆箱比较
    /// </summary>
    public static bool ArrayHas<T>(T[] ary, T key) where T : IComparable
    {
        // Compares with CompareTo, so value types match by value, and returns on the first match.
        foreach (T val in ary)
        {
            if (val.CompareTo(key) == 0)
            { return true; }
        }
        return false;
    }
}
