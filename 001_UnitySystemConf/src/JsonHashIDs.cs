using UnityEngine;










/// <summary>
/// Keys for records in the JsonMgr file. Each value is the prefix of a stored line, before the
/// backtick. Changing a value leaves existing saved data under the old key, where it is no longer
/// found. A value must not contain a backtick, or lookups by key fail.
/// </summary>
internal class JsonHashIDs



{



	/// <summary>
	/// Each field is a separate key. Two fields with the same string read and write the same
	/// record.
	/// </summary>
	public static readonly string LocalVersion = "LocalVersion";







	public static readonly string appPreStreamVersion = "appPreStreamVersion";



	/// <summary>



	/// 通行证的信息



	/// </summary>



	public static readonly string commonPass = "CommonPass";



	/// <summary>



	/// 精英成就的记录



	/// </summary>



	public static readonly string eliteAch = "EliteAch";



	/// <summary>



	/// 古庙数据记录



	/// </summary>



	public static readonly string temple = "Temple";



	/// <summary>



	/// 主界面 addevent



	/// </summary>



	public static readonly string maincityshow = "maincityshow";



	/// <summary>



	/// 恶魔来袭的数据记录



	/// </summary>



	public static readonly string devil = "Devil";



	/// <summary>



	/// 系统邮件数据记录



	/// </summary>



	public static readonly string sysMail = "Mail";



	/// <summary>



	/// 章节过场对话数据记录



	/// </summary>



	public static readonly string chapterTalk = "ChapterTalk";



	/// <summary>



	/// 前置剧情过场对话记录 是否看过某个指引过场



	/// </summary>



	public static readonly string theFirstTalk = "TheFirstTalk";



	/// <summary>



	/// pvp英雄信息



	/// </summary>



	public static readonly string PVP = "PVP";



	/// <summary>



	/// pvp防守信息



	/// </summary>



	public static readonly string PVPRankDef = "PVPRankDef";



	/// <summary>



	/// pvp进攻信息



	/// </summary>



	public static readonly string PVPRankAtt = "PVPRankAtt";



	/// <summary>



	/// werewolf评分信息



	/// </summary>



	public static readonly string werewolf = "werewolf";



	/// <summary>



	/// spider信息



	/// </summary>



	public static readonly string spider = "spider";



	/// <summary>



	/// springhunting



	/// </summary>



	public static readonly string springhunting = "springhunting";



	/// <summary>



	/// 流血盛宴



	/// </summary>



	public static readonly string BloodParty = "BloodParty";



	/// <summary>



	/// 生财有道



	/// </summary>



	public static readonly string Activity21 = "Activity21";



	/// <summary>



	/// 内政评分信息



	/// </summary>



	public static readonly string warReport = "warreport";



	/// <summary>



	/// 统一记录账号id



	/// </summary>



	public static readonly string AccoundID = "accoundid";



	/// <summary>



	/// 记录上一次登陆服务器



	/// </summary>



	public static readonly string ServerID = "Serverid";



	/// <summary>



	/// 记录自己登陆的公会服务器



	/// </summary>



	public static readonly string MyServerID = "MyServerid";



	/// <summary>



	/// 播放音乐



	/// </summary>



	public static readonly string PlayMusic = "PlayMusic";



	/// <summary>



	/// 播放音效



	/// </summary>



	public static readonly string PlaySound = "PlaySound";



	/// <summary>



	/// 推送设置



	/// </summary>



	public static readonly string PushMsg = "PushMsg";



	/// <summary>



	/// 特效设置



	/// </summary>



	public static readonly string RunEffect = "RunEffect";



    /// <summary>
    /// 封号
    /// </summary>
    public static readonly string ForbittenAccount = "ForbittenAccount";

    /// <summary>
    /// These three keys have no description. What they store is defined only by their callers.
    /// </summary>
    public static readonly string GrowFundCalTime = "GrowFundCalTime";
    public static readonly string RechargeLvGiftCalTime = "RechargeLvGiftCalTime";
    public static readonly string RechargeLvGiftBuyFlag = "RechargeLvGiftBuyFlag";



    /// <summary>
    /// 记录Boss战位置
    /// </summary>
    public static readonly string BloodPartyPos = "BloodPartyPos";

    /// <summary>
    /// 记录 世界箱子 位置
    /// </summary>
    public static readonly string WorldBoxPos = "WorldBoxPos";

    /// <summary>
    /// 调试信息
    /// </summary>
    public static readonly string DebugLog = "DebugLog";

	/// <summary>
	/// 海报
	/// </summary>
	public static readonly string Poster = "Poster";

    /// <summary>
    /// 进入游戏音效
    /// </summary>
    public static readonly string WelcomeSound = "WelcomeSound";



	/// <summary>


	/// Notify记录



	/// </summary>



	public static readonly string NotifyScheduled2 = "NotifyScheduled2";





    /// <summary>
    /// 社团通知使用的安卓标识
    /// </summary>
    public static readonly string NotifyAndroidNotifyID = "NotifyAndroidNotifyID";

	/// <summary>


	/// 记录通知社团type



	/// </summary>



	public static readonly string NotifyUnionID = "NotifyUnionID";





	/// <summary>


	/// PVP恶魔来袭



	/// </summary>



	public static readonly string PVPOldPoint = "PVPOldPoint";





    /// <summary>
    /// Paired keys for the first and second team, each with its own defence and attack variants.
    /// </summary>
    public static readonly string PVPMoreHeroFirst = "PVPMoreHeroFirst";

    public static readonly string PVPMoreHeroSecond = "PVPMoreHeroSecond";

    public static readonly string PVPMoreHeroFirstDef = "PVPMoreHeroFirstDef";

    public static readonly string PVPMoreHeroSecondDef = "PVPMoreHeroSecondDef";

    public static readonly string PVPMoreHeroFirstAtt = "PVPMoreHeroFirstAtt";

    public static readonly string PVPMoreHeroSecondAtt = "PVPMoreHeroSecondAtt";





	/// <summary>



	/// PVP巅峰对决



	/// </summary>



	public static readonly string BarTip = "barTip";





	/// <summary>



	/// PVP 场地卡ID



	/// </summary>



	public static readonly string PVPGunID = "PVPGunID";



    /// <summary>



    /// PVP巅峰对决(多英雄)



    /// </summary>



    public static readonly string PVPMoreHeroGunID = "PVPMoreHeroGunID";



    /// <summary>



    /// 抢夺上阵战场卡ID



    /// </summary>



    public static readonly string VortexGunID = "VortexGunID";



    /// <summary>



    /// 抗议上阵战宠卡ID



    /// </summary>



    public static readonly string VortexPetID = "VortexPetID";



    /// <summary>



    /// 普通战斗上阵的战宠卡ID



    /// </summary>



    public static readonly string CommonPetID = "CommonPetID";



    /// <summary>



    /// 恶魔来袭(多英雄)上阵Top



    /// </summary>



    public static readonly string VortexMoreHeroFirst = "VortexMoreHeroFirst";



    /// <summary>



    /// 恶魔来袭(多英雄)上阵Down



    /// </summary>



    public static readonly string VortexMoreHeroSecond = "VortexMoreHeroSecond";





	/// <summary>


	/// PVP工会荣耀



	/// </summary>


	public static readonly string UnionPVPGunID = "UnionPVPGunID";



	/// <summary>
	/// The final-round variant is stored apart from UnionPVPGunID.
	/// </summary>
	public static readonly string UnionPvpFinalGunID = "UnionPvpFinalGunID";



	/// <summary>



	/// 每次进游戏会重置



	/// </summary>



	public static readonly string HasShootNum = "HasShootNum";



	/// <summary>



	/// 保存漂浮聊天气泡



	/// </summary>



	public static readonly string FloatChatIconInfo = "FloatChatIconInfo";





	/// <summary>



	/// 工会领取到的奖励标示



	/// </summary>



	public static readonly string UnionPrizeFlag = "UnionPrizeFlag";





	/// <summary>


	/// 总决赛防守队ID



	/// </summary>


	public static readonly string UnionPvpFinalDefTeam = "UnionPvpFinalDefTeam";





    /// <summary>
    /// 背景音乐设置里的 自动横扫
    /// </summary>
    public static readonly string AutoFuck = "AutoFuck";

    /// <summary>
    /// 极速横扫
    /// </summary>
    public static readonly string SpeedFuck = "SpeedFuck";

    /// <summary>
    /// 商城道具购买标示
    /// </summary>
    public static readonly string ShopFlag_0 = "ShopFlag_0";

    /// <summary>
    /// 商城道具购买标示
    /// </summary>
    public static readonly string ShopFlag_1 = "ShopFlag_1";

    /// <summary>
    /// 商城道具购买标示
    /// </summary>
    public static readonly string ShopFlag_2 = "ShopFlag_2";

    /// <summary>
    /// 商城道具购买标示
    /// </summary>
    public static readonly string ShopFlag_3 = "ShopFlag_3";

    /// <summary>
    /// 商城道具购买标示
    /// </summary>
    public static readonly string ShopFlag_4 = "ShopFlag_4";

    /// <summary>
    /// 商城道具购买标示
    /// </summary>
    public static readonly string ShopFlag_5 = "ShopFlag_5";

    /// <summary>
    /// 商城道具购买标示
    /// </summary>
    public static readonly string ShopFlag_6 = "ShopFlag_6";

    /// <summary>
    /// 商城道具购买标示
    /// </summary>
    public static readonly string ShopFlag_7 = "ShopFlag_6";

    /// <summary>
    /// 商城道具购买标示
    /// </summary>
    public static readonly string ShopFlag_8 = "ShopFlag_6";



    /// <summary>
    /// 语言版本号
    /// </summary>
    public static readonly string languageid = "LocalLangID";



    /// <summary>
    /// One key per index, from 0 to 4.
    /// </summary>
    public static readonly string PopIndex0 = "PopIndex0";



    public static readonly string PopIndex1 = "PopIndex1";



    public static readonly string PopIndex2 = "PopIndex2";



    public static readonly string PopIndex3 = "PopIndex3";



    public static readonly string PopIndex4 = "PopIndex4";



    /// <summary>



    /// Adjust Key 



    /// </summary>



    public static readonly string ArcSdkAdjustKey = "AdjustKey";



	/// <summary>


	/// X-Mas : 验证返利中使用的IAP包Receipt(litedb)



	/// </summary>


	public static readonly string VerifyReceipt = "VerifyReceipt";





    /// <summary>
    /// Log Tag
    /// </summary>
    public static readonly string LOG_TAG = "yyjw:";

    /// <summary>
    /// Keys that are not used for file lines, such as LOG_TAG, share this class, but they are still
    /// plain strings.
    /// </summary>
    public static readonly string FriendChat = "FriendChat";

}
