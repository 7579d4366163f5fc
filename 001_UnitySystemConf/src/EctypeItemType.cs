/// <summary>
/// The values run from -2 to 3. Negative values mean not rated or locked; One, Two and Finish are
/// 1, 2 and 3.
/// </summary>
public enum EctypeItemType
{
    Unkonwn = -2,//未知类型
    Lock = -1,//未完成
    Zero = 0,//完成、没有评价
    One,//1、2、3 是评价
    Two,
    Finish,//完成评价
};
