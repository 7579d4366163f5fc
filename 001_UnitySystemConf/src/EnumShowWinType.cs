/// <summary>
/// Null is 0, so a default value shows no window part.
/// </summary>
internal enum EnumShowWinType
{
    Null = 0,                  //空类型
    ShowTitle = 1,             //冒频道
    ShowCondition = 2,         //条件
    ShowItem = 3,              //掉落物品
    ShowHero = 4,              //门客战力
    ShowEvaluation = 5,        //评价领取
    ShowDestory = 6            //自毁副本

}
