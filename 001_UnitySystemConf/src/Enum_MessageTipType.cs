/// <summary>
/// 消息提示类型
/// </summary>
public enum Enum_MessageTipType
{

    /// <summary>
    /// 购买道具成功
    /// 注意：购买道具只允许成功一个
    ///       如果提示多个购买成功，面板关闭顺序有问题
    /// </summary>
    ShowMsg_Buy_Success,//购买成功


    /// <summary>
    ///  背包中有足够的道具
    /// </summary>
    ShowMsg_Enough_Item,


    /// <summary>
    /// 拥有足够的钻石
    /// </summary>
    ShowMsg_Enough_Money,


    /// <summary>
    /// 背包已满
    /// </summary>
    ShowMsg_Bag_Full,


    /// <summary>
    /// 购买背包次数已用完
    /// </summary>
    ShowMsg_Count_Full,
    /// <summary>
    /// 显示您还有没有拾取的东西
    /// </summary>
    ShowMsg_Have_Things,
    /// <summary>
    /// 英雄ID不存在，要刷新下门客
    /// </summary>
    ShowMsg_No_HeroID,
    /// <summary>
    /// 购买背包次数已用完
    /// </summary>
    ShowMsg_HandGold_Count_Full,

    /// <summary>
    /// 拥有足够的强化材料
    /// </summary>
    ShowMsg_Enough_Material,

    /// <summary>
    /// 主角名字长度错误！
    /// </summary>
    NameLengthWrong,

    /// <summary>
    /// 钻石不足
    /// </summary>
    DiamondNotEnough,

    /// <summary>
    /// 命名的名字已存在，请重新命名！
    /// </summary>
    NameExist,

    /// <summary>
    /// 命名的名字无效，请重新命名！
    /// </summary>
    NameInvalid,

    /// <summary>
    /// 系统错误，请重新登录或重新创建主角！
    /// </summary>
    SystemError,

    /// <summary>
    /// 商品已过期
    /// </summary>
    OutOfTime,

    /// <summary>
    /// 命名的名字长度不足！
    /// </summary>
    NameLengthNotEnough,

    /// <summary>
    /// 合成确认背包已满，询问是否需要打开背包购买
    /// </summary>
    ConfirmFull,

    /// <summary>
    /// 购买背包次数已用完
    /// </summary>
    BuyConfirmCountFull,
    /// <summary>
    /// 没有该道具
    /// </summary>
    Compound_NoItem,

    /// <summary>
    /// 指定的位置已达上阵位置
    /// </summary>
    SelHeroPosMax,

    /// <summary>
    /// 黄金手购买背包次数已用完
    /// </summary>
    GoldHandBuyConfirmCountFull,

    /// <summary>
    /// 进入副本等级不足，需要注册等级 
    /// </summary>
    EnterEctypeLeveNotEnought,

    /// <summary>
    /// 创建玩家，发生错误，请重新创建
    /// </summary>
    CreatePlayerWrong,

    /// <summary>
    /// 乱序战斗进入失败提示
    /// </summary>
    EctypeEnterCondErr,

    /// <summary>
    /// 进入世界地图，等级不足提示
    /// </summary>
    WorldMapEnterLimit,

	/// <summary>
	/// 进入活动关等级不足提示
	/// </summary>
	AcitityLevelLimit,

	/// <summary>
	/// 世界怒喊等级限制提升
	/// </summary>
	WorldChatLvLimit=13017,
};
