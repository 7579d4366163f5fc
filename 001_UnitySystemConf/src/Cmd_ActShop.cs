/*
 * Client messages for the shooting activity, fame signature and kudos, the activity shop, and a
 * total-add notice. Each request fills only Serialize and each response only UnSerialize, leaving
 * the other side empty. The Put and Get calls run in field order, so that order is the wire
 * layout. Two responses also write shared state: shoot info copies its shoot count into
 * SystemGlobal.m_activity, and shop info rebuilds or patches
 * UnitySystemConf.SystemData.m_ActShopListInfo. The other responses keep their values in their own
 * fields for the caller to read after UnSerialize.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Both methods are empty, so this request and the next one add no fields to the packet.
/// </summary>
class CSMsgRequestActShootInfo : Wrapper
{ 
    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        
    }
};
class CSMsgRequestActShoot : Wrapper
{ 
    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        
    }
};
/// <summary>
/// Shoot-info reply: shoot times, cost gold and total gold, then a counted list of ushort item ids.
/// </summary>
class CCSMsgResponseActShootInfo : Wrapper
{
	public byte m_ucShootTimes = 0;
    public uint m_uiCostGold = 0;
    public uint m_uiTotalGetGold = 0;
    public List<ushort> m_vecItems = new List<ushort>();

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucShootTimes = pack.GetByte();
		// The count is pushed into SystemGlobal.m_activity as soon as it is read, before the rest
		// of the packet is parsed.
		SystemGlobal.m_activity.m_ucActShootTimes = m_ucShootTimes;
		m_uiCostGold = pack.GetUInt();
        m_uiTotalGetGold = pack.GetUInt();
        // The item count is a single byte, so at most 255 ushort ids follow, each appended to
        // m_vecItems.
        byte itemCount = pack.GetByte();
        for (int index = 0; index < itemCount; ++index)
        {
            m_vecItems.Add(pack.GetUShort());
        }
    }
};
class CCSMsgResponseActShoot : Wrapper
{
    public uint m_uiGetGold = 0;
    public uint m_uiCostGold = 0;
    public List<ushort> m_vecItems = new List<ushort>();

    public override void Serialize(Packet pack)
    {

    }

    /// <summary>
    /// Same counted-list layout as the shoot-info reply minus the shoot count: gold gained, gold
    /// spent, then a one-byte count of ushort ids.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_uiGetGold = pack.GetUInt();
        m_uiCostGold = pack.GetUInt();
        byte itemCount = pack.GetByte();
        for (int index = 0; index < itemCount; ++index)
        {
            m_vecItems.Add(pack.GetUShort());
        }
    }
};
/// <summary>
/// Writes the type byte first, then the signature bytes; its fields are declared after the methods.
/// </summary>
class CSMsgRequestEditFameSign : Wrapper
{
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        pack.PutBytes(m_szFameSign);
    }

    public override void UnSerialize(Packet pack)
    {

    }

    public byte m_ucType = 0;
    /// <summary>
    /// Has no initializer, so the caller assigns it before Serialize.
    /// </summary>
    public byte[] m_szFameSign;
};
/// <summary>
/// Writes the type byte, then the target account id as a uint.
/// </summary>
class CSMsgRequestAddKudoToFame : Wrapper
{
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }

    public byte m_ucType = 0;
    public uint m_uiAccountID = 0;
};

/// <summary>
/// This reply and the two other kudo replies below each read a single result byte into m_ucResult.
/// </summary>
class CSMsgResponseEditFameSign : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }

    public byte m_ucResult = 0;
};
class CSMsgResponseAddKudoToFame : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }

    public byte m_ucResult = 0;
};
/// <summary>
/// Writes only the target account id, with no type byte, unlike the fame version above.
/// </summary>
class CSMsgRequestAddKudo : Wrapper
{
    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack)
    {
    }

    public uint m_uiAccountID = 0;
};

class CSMsgResponseAddKudo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }

    public byte m_ucResult = 0;
};
/// <summary>
/// Sends only the one-byte shop id.
/// </summary>
class CSMsgRequestActShopInfo : Wrapper
{
    public byte m_ucShopID = 0;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucShopID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
};

/// <summary>
/// Reply holding shop records, each a shop id byte, a one-byte count and that many ushort buy
/// counts.
/// </summary>
class CCSMsgResponseActShopInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
       
    }

    public override void UnSerialize(Packet pack)
    {
        // Number of shop records that follow; it decides between patching one shop and rebuilding
        // the whole list.
        int total = pack.GetByte();

        // Patch path, taken only when exactly one record arrives and a list is already stored.
        // Example: stored shops 3 and 5 and an incoming record for shop 5 with counts [2, 0]; shop
        // 5's first two counts become 2 and 0, and shop 3 is untouched.
        if(1 == total && UnitySystemConf.SystemData.m_ActShopListInfo.Count > 0)
        {
            UnitySystemConf.SystemData.ActShopInfo shopInfoTemp = new UnitySystemConf.SystemData.ActShopInfo();

            shopInfoTemp.m_ucShopID = pack.GetByte();

            int itemCnt = pack.GetByte();
            List<ushort> buyCountTemp = new List<ushort>();
            for (int index1 = 0; index1 < itemCnt; ++index1)
            {
                buyCountTemp.Add(pack.GetUShort());
            }

            shopInfoTemp.m_BuyCnt = buyCountTemp;

            bool findExits = false;
            // Linear search by shop id; the first match ends the loop.
            for (int index = 0; index < UnitySystemConf.SystemData.m_ActShopListInfo.Count; ++index)
            {
                if (shopInfoTemp.m_ucShopID == UnitySystemConf.SystemData.m_ActShopListInfo[index].m_ucShopID)
                {
                    findExits = true;
                    for (int i = 0; i < shopInfoTemp.m_BuyCnt.Count; ++i )
                    {
                        // Counts are copied in place by position, so the stored list must hold at
                        // least as many entries as the incoming one; the temporary record is then
                        // dropped.
                        UnitySystemConf.SystemData.m_ActShopListInfo[index].m_BuyCnt[i] = shopInfoTemp.m_BuyCnt[i];
                    }

                    break;
                }
            }

            // An id not yet stored is appended as a new record instead.
            if(!findExits)
                UnitySystemConf.SystemData.m_ActShopListInfo.Add(shopInfoTemp);

            // Returns so the clear-and-rebuild path below does not run after a patch.
            return;
        }
        
        // Full rebuild for any other total. A total of 0 empties the list; a total of 1 with
        // nothing stored yet stores just that record.
        UnitySystemConf.SystemData.m_ActShopListInfo.Clear();

        // Each record gets its own fresh buy-count list, so stored records never share one.
        for (int index = 0; index < total; ++index)
        {
            UnitySystemConf.SystemData.ActShopInfo shopInfoTemp = new UnitySystemConf.SystemData.ActShopInfo();
            List<ushort> buyCountTemp = new List<ushort>();

            shopInfoTemp.m_ucShopID = pack.GetByte();

            int itemCnt = pack.GetByte();
            for(int index1 = 0; index1 < itemCnt; ++index1)
            {
                buyCountTemp.Add(pack.GetUShort());
            }

            shopInfoTemp.m_BuyCnt = buyCountTemp;

            UnitySystemConf.SystemData.m_ActShopListInfo.Add(shopInfoTemp);
        }
    }
};

/// <summary>
/// Buy request: the shop id, then the item index within that shop, one byte each.
/// </summary>
class CSMsgRequestBuyActShop : Wrapper
{
    public byte m_ucShopID = 0;
    public byte m_ucIndex = 0;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucShopID);
        pack.PutByte(m_ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {
    }
};

class CSMsgResponseBuyActShop : Wrapper
{
    public byte m_ucResult = 0;

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
};

/// <summary>
/// Notice of two uints, total added then today's added, read in that order.
/// </summary>
class S2CMsgNotifyTotalAddChange : Wrapper
{
    public uint         m_uiTotalAdd;
    public uint         m_uiTodayAdd;

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiTotalAdd = pack.GetUInt();
        m_uiTodayAdd = pack.GetUInt();
    }
};
