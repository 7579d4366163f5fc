/// <summary>
/// 商店类型(商店ID): 普通/随机/宝物与竞技场商店同 UIShop.ShopID 的 0,1,2,3; 公会商店从 8 开始
/// </summary>
internal enum ShopType
{
    NORMAL = 0,
    RANDOM = 1,
    TREASURE = 2,
    PVP = 3,
    BOSS = 4,
    CHALLENGE = 5,
    LADDER = 6,
    PVPMORE = 7,
}
