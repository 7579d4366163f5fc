/*
 * Lazily created singleton that routes shop server messages. Received shop data is cached per shop
 * ID in SystemGlobal, together with the server time of receipt. It is then forwarded to the union
 * shop panel for shop 8 and to the general shop panel for every other ID. SendShopInfo builds and
 * sends the open-shop request. Achievement purchase replies update a flag array in system data and
 * go to both shop panels, and also to the union build panel while it is active.
 */
using UnityEngine;

public class UishopMessage
{
    private static UishopMessage instance;
    public static UishopMessage GetInstance()
    {
        if (instance == null)
        {
            instance = new UishopMessage();
        }
        return instance;
    }

    // 商店信息更新
    public void ShopInfo_ReceiveEvent(ShopReceiveWrap temp)
    {
        if (SystemGlobal.ShopData.ContainsKey(temp.m_ucShopID))
        {
            // An existing entry is replaced only when the reply carries items, so an empty reply
            // keeps the cached items. A new shop ID is stored even when its reply is empty.
            if (temp.m_vecShopItem.Length > 0)
            {
                SystemGlobal.ShopData[temp.m_ucShopID] = temp;
            }
        }
        else
        {
            SystemGlobal.ShopData.Add(temp.m_ucShopID, temp);
        }
        // The refresh time is updated on every reply, including empty ones that left the cached
        // items unchanged.
        if (SystemGlobal.ShopLastRefreshTime.ContainsKey(temp.m_ucShopID))
        {
            SystemGlobal.ShopLastRefreshTime[temp.m_ucShopID] = CTools.Instance().GetSeverTime();
        }
        else
        {
            uint lastTime = CTools.Instance().GetSeverTime();
            SystemGlobal.ShopLastRefreshTime.Add(temp.m_ucShopID, lastTime);
        }
        OnShopInfoReceived(temp);
    }

    public void OnShopInfoReceived(ShopReceiveWrap temp)
    {
        byte shopId = temp.m_ucShopID;
        switch (shopId)
        {
                // 帮派商店
            case 8:
                Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).OnShopDataReceived(temp);
                break;
            default:
                Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).OnShopInfoReceived(temp);
                break;
        }
    }
    // 发送请求商店信息
    public void SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType m_type, byte shopID)
    {
        C2SMsgOpenPlayerShop_Req open_Req = new C2SMsgOpenPlayerShop_Req();
        open_Req.m_ucShopID = shopID;
        open_Req.m_ucType = (byte)m_type;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_PLAYERSHOPITEM, new object[] { open_Req });
    }
    //========================成就商店================================
    public void AchevementItemsInfo_ReceiveEvent(S2CMsgResBuyAchieveShopItem temp)
    {
        UnitySystemConf.SystemData.m_AchevementItemsInfo = CTools.Instance().SetFlagStateForByteArray(UnitySystemConf.SystemData.m_AchevementItemsInfo, temp.m_Num);
        OnAchievementInfoReceived(temp);
    }
    public void OnAchievementInfoReceived(S2CMsgResBuyAchieveShopItem temp)
    {
        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).AchevementItemsInfo_ReceiveEvent(temp);
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).AchevementItemsInfo_ReceiveEvent(temp);
        // The red point is refreshed only while the union build panel is active.
        if (Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).Actived)
        {
            Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).RefreshUnionShopRedPoint();
        }
    }
}
