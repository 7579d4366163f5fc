/*
 * Applies reward items to the player's global data in UnitySystemConf.SystemData. Each reward is
 * first offered to AddMoney, which adds currency IDs to their own counters and can refresh the
 * matching resource-bar display. Every other ID is added to the bag dictionary, keyed by item ID.
 * IsMoney and AddMoney list the same IDs, so IsMoney tells in advance which path AddItem takes.
 * One shared instance is created lazily by GetInstance.
 */
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;

public class BagMgr
{
    static BagMgr m_Instance = null;
    /// <summary>
    /// Creates the instance on the first call and returns that same instance afterwards.
    /// </summary>
    public static BagMgr GetInstance()
    {
        if (m_Instance == null)
            m_Instance = new BagMgr();

        return m_Instance;
    }

    //判断金钱类物品
    public bool IsMoney(int itemID)
    {
        // IDs 57 and 59 lie between listed IDs but are not treated as money, so AddItem puts them
        // in the bag.
        switch (itemID)
        {
            //钻石
            case 50:
            //金币
            case 51:
            //体力
            case 52:
            //竞技场点
            case 53:
            //春节点
            case 54:
            //爱心点
            case 55:
            //猎人点
            case 56:
            //国王荣誉
            case 58:
            //节日点1
            case 60:
            //节日点2
            case 61:
            //公会点
            case 62:
            //装备点
            case 63:
            //野外点
            case 64: return true;

            default: return false;
        }
    }

    //加入奖励货币类物品
    public bool AddMoney(AwardItemInfo itemInfo,bool bPlayEff = false)
    {
        // Returns true once the amount is added, which stops AddItem; returns false for any other
        // ID. Only IDs 50, 51, 52, 54, 63 and 64 refresh the resource bar, and only when bPlayEff
        // is set; the rest change their counter silently.
        switch (itemInfo.uiItemID)
        {
            //钻石
            case 50:
                {
                    // The amount is cast to int before adding; cases 63 and 64 add uiItemNum
                    // without a cast.
                    UnitySystemConf.SystemData.m_uiDamond += (int)itemInfo.uiItemNum;
                    if (bPlayEff)
                    {
                        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetDiamond();
                    }
                    return true;
                }
            //金币
            case 51:
                {
                    UnitySystemConf.SystemData.m_uiGold += (int)itemInfo.uiItemNum;
                    if (bPlayEff)
                    {
                        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetMoney();
                    }
                    return true;
                }
            //体力
            case 52:
                {
                    UnitySystemConf.SystemData.m_ucFatigue += (int)itemInfo.uiItemNum;
                    if (bPlayEff)
                    {
                        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetFatigue();

                    }
                    return true;
                }
            //竞技场点
            case 53:
                {
                    UnitySystemConf.SystemData.m_uiArenaGold += (int)itemInfo.uiItemNum;
                    return true;
                }
            //春节点
            case 54:
                {
                    UnitySystemConf.SystemData.m_uiCursadeGold += (int)itemInfo.uiItemNum;
                    if (bPlayEff)
                    {
                        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetSpringHuntCoin();
                    }
                    return true;
                }
            //爱心点
            case 55:
                {
                    UnitySystemConf.SystemData.m_uiMedalGold += (int)itemInfo.uiItemNum;
                    return true;
                }

            //猎人点
            case 56:
                {
                    UnitySystemConf.SystemData.m_HunterMoney += (int)itemInfo.uiItemNum;
                    return true;
                }

            case 58:
                {
                    UnitySystemConf.SystemData.m_iKingMedal += (int)itemInfo.uiItemNum;
                    return true;
                }

            //节日点1
            case 60:
                {
                    UnitySystemConf.SystemData.m_iHolidayMoney1 += (int)itemInfo.uiItemNum;
                    return true;
                }
            //节日点2
            case 61:
                {
                    UnitySystemConf.SystemData.m_iHolidayMoney2 += (int)itemInfo.uiItemNum;
                    return true;
                }
            //公会点
            case 62:
                {
                    UnitySystemConf.SystemData.m_iUnionMoney += (int)itemInfo.uiItemNum;
                    return true;
                }
            case 63:
                {
                    UnitySystemConf.SystemData.m_uiEquipMoney1 += itemInfo.uiItemNum;
                    if (bPlayEff)
                    {
                        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetEquipShop();
                    }
                    return true;
                }
            case 64:
                {
                    UnitySystemConf.SystemData.m_uiEquipMoney2 += itemInfo.uiItemNum;
                    if (bPlayEff)
                    {
                        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetNoManLand();
                    }
                    return true;
                }
            default: return false;
        }
    }

    /// <summary>
    /// Each item goes through the single-item overload with its default bPlayEff of true, so
    /// currency rewards in the list refresh the resource bar.
    /// </summary>
    public void AddItem(List<AwardItemInfo> lItemInfo)
    {
        foreach (AwardItemInfo aitem in lItemInfo)
        {
            AddItem(aitem);
        }
    }
    //加入奖励物品
    public void AddItem(AwardItemInfo itemInfo, bool bPlayEff = true)
    {
        // Currencies never reach the bag. This overload's bPlayEff defaults to true, while
        // AddMoney's defaults to false.
        if (AddMoney(itemInfo,bPlayEff))
            return;

        // Existing entries accumulate: owning 3 and receiving 2 leaves 5. A new ID is inserted
        // with the reward count, so duplicate IDs in one list also add up.
        if (UnitySystemConf.SystemData.m_BagData.ContainsKey((int)itemInfo.uiItemID))
        {
            //已拥有的这种物品数量加上奖励的这种物品数量
            UnitySystemConf.SystemData.m_BagData[(int)itemInfo.uiItemID] = UnitySystemConf.SystemData.m_BagData[(int)itemInfo.uiItemID] + (int)itemInfo.uiItemNum;
        }
        else
        {
            UnitySystemConf.SystemData.m_BagData.Add((int)itemInfo.uiItemID, (int)itemInfo.uiItemNum);
        }
      

    }   
}
