/// <summary>
/// 提示客户端，显示的消息类型
/// </summary>
public enum ShowMsgType
{
    /// <summary>
    /// Starts at zero and counts up by one, so the order of members fixes their values.
    /// </summary>
    ShowMsg_Buy_Success = 0,    //购买成功
    ShowMsg_Enough_Item,        //道具不足
    ShowMsg_Enough_Money,       //货币不足
    ShowMsg_Bag_Full,           //背包格子已满
    ShowMsg_Count_Full,         //购买次数达到上限
    ShowMsg_Have_Things,        //已经拥有
    ShowMsg_No_HeroID,         //没有指定的英雄
    ShowMsg_HandGold_Count_Full, //领金币次数已经达到上限
    ShowMsg_Enough_Material, //素材不足
}
