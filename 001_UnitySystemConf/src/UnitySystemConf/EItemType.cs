namespace UnitySystemConf
{
    /// <summary>
    /// 奖励物品ID (同 MoneyID): 50 钻石
    /// </summary>
    public enum EItemType
    {
        ItemType_Diamond = 50,
    }
}
