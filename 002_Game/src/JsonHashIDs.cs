/// <summary>
/// Holds string keys as static readonly fields with no behavior of their own. The value is what
/// counts at runtime, and it often differs from the field name in case or spelling: warReport holds
/// "warreport", languageid holds "LocalLangID", ArcSdkAdjustKey holds "AdjustKey". Because the
/// fields are static readonly rather than const, their values are read at runtime instead of being
/// copied into calling code at compile time. Renaming a field leaves its text untouched, while
/// changing a value alters the text that every user of the field receives.
/// </summary>
internal class JsonHashIDs
{
    public static readonly string LocalVersion = "LocalVersion";
    public static readonly string appPreStreamVersion = "appPreStreamVersion";
    public static readonly string commonPass = "CommonPass";
    public static readonly string eliteAch = "EliteAch";
    public static readonly string temple = "Temple";
    public static readonly string maincityshow = "maincityshow";
    public static readonly string devil = "Devil";
    /// <summary>
    /// The value is "Mail", not the field name.
    /// </summary>
    public static readonly string sysMail = "Mail";
    public static readonly string chapterTalk = "ChapterTalk";
    public static readonly string theFirstTalk = "TheFirstTalk";
    public static readonly string PVP = "PVP";
    public static readonly string PVPRankDef = "PVPRankDef";
    public static readonly string PVPRankAtt = "PVPRankAtt";

    /// <summary>
    /// 狼人贪吃节
    /// </summary>
    public static readonly string werewolf = "werewolf";

    /// <summary>
    /// 蜘蛛冠军赛
    /// </summary>
    public static readonly string spider = "spider";

    /// <summary>
    /// 春日野炊
    /// </summary>
    public static readonly string springhunting = "springhunting";

    /// <summary>
    /// 血族节
    /// </summary>
    public static readonly string BloodParty = "BloodParty";

    /// <summary>
    /// 活动21
    /// </summary>
    public static readonly string Activity21 = "Activity21";

    public static readonly string warReport = "warreport";
    /// <summary>
    /// AccoundID's value is all lower case, ServerID's is "Serverid", and MyServerID is a separate
    /// key with its own text.
    /// </summary>
    public static readonly string AccoundID = "accoundid";
    public static readonly string ServerID = "Serverid";
    public static readonly string MyServerID = "MyServerid";
    public static readonly string PlayMusic = "PlayMusic";
    public static readonly string PlaySound = "PlaySound";
    public static readonly string PushMsg = "PushMsg";
    public static readonly string RunEffect = "RunEffect";
    public static readonly string ForbittenAccount = "ForbittenAccount";
    public static readonly string GrowFundCalTime = "GrowFundCalTime";   //基金倒计时数据存储
    public static readonly string RechargeLvGiftCalTime = "RechargeLvGiftCalTime";//限时礼包倒计时数据存储
    public static readonly string RechargeLvGiftBuyFlag = "RechargeLvGiftBuyFlag"; //限时礼包购买标识

    /// <summary>
    /// 血族节节点
    /// </summary>
    public static readonly string BloodPartyPos = "BloodPartyPos"; //血族节节点
    public static readonly string WorldBoxPos = "WorldBoxPos"; //世界宝箱节点

    public static readonly string DebugLog = "DebugLog";
    public static readonly string Poster = "Poster";
    public static readonly string WelcomeSound = "WelcomeSound";
    public static readonly string NotifyScheduled2 = "NotifyScheduled2";
    public static readonly string NotifyAndroidNotifyID = "NotifyAndroidNotifyID";
    public static readonly string NotifyUnionID = "NotifyUnionID";
    public static readonly string PVPOldPoint = "PVPOldPoint";
    /// <summary>
    /// Six keys cross First and Second with plain, Def and Att variants; each value equals its
    /// field name.
    /// </summary>
    public static readonly string PVPMoreHeroFirst = "PVPMoreHeroFirst";
    public static readonly string PVPMoreHeroSecond = "PVPMoreHeroSecond";
    public static readonly string PVPMoreHeroFirstDef = "PVPMoreHeroFirstDef";
    public static readonly string PVPMoreHeroSecondDef = "PVPMoreHeroSecondDef";
    public static readonly string PVPMoreHeroFirstAtt = "PVPMoreHeroFirstAtt";
    public static readonly string PVPMoreHeroSecondAtt = "PVPMoreHeroSecondAtt";
    /// <summary>
    /// The value starts with a lower-case b, unlike the field name.
    /// </summary>
    public static readonly string BarTip = "barTip";
    public static readonly string PVPGunID = "PVPGunID";
    public static readonly string PVPMoreHeroGunID = "PVPMoreHeroGunID";
    public static readonly string VortexGunID = "VortexGunID";
    public static readonly string VortexPetID = "VortexPetID";
    public static readonly string CommonPetID = "CommonPetID";
    /// <summary>
    /// Vortex has only First and Second keys, without the Def and Att variants used for PVP.
    /// </summary>
    public static readonly string VortexMoreHeroFirst = "VortexMoreHeroFirst";
    public static readonly string VortexMoreHeroSecond = "VortexMoreHeroSecond";
    public static readonly string UnionPVPGunID = "UnionPVPGunID";
    public static readonly string UnionPvpFinalGunID = "UnionPvpFinalGunID";
    public static readonly string HasShootNum = "HasShootNum";
    public static readonly string FloatChatIconInfo = "FloatChatIconInfo";
    /// <summary>
    /// 公会赛奖励信息
    /// </summary>
    public static readonly string UnionPrizeFlag = "UnionPrizeFlag";
    public static readonly string UnionPvpFinalDefTeam = "UnionPvpFinalDefTeam";
    public static readonly string AutoFuck = "AutoFuck";
    public static readonly string SpeedFuck = "SpeedFuck";
    #region 商店红点
    /// <summary>
    /// Nine keys, ShopFlag_0 to ShopFlag_8, each value equal to its field name, so "ShopFlag_" plus
    /// an index from 0 to 8 yields the same text.
    /// </summary>
    public static readonly string ShopFlag_0 = "ShopFlag_0";
    public static readonly string ShopFlag_1 = "ShopFlag_1";
    public static readonly string ShopFlag_2 = "ShopFlag_2";
    public static readonly string ShopFlag_3 = "ShopFlag_3";
    public static readonly string ShopFlag_4 = "ShopFlag_4";
    public static readonly string ShopFlag_5 = "ShopFlag_5";
    public static readonly string ShopFlag_6 = "ShopFlag_6";
    public static readonly string ShopFlag_7 = "ShopFlag_7";
    public static readonly string ShopFlag_8 = "ShopFlag_8";
    #endregion 商店红点

    public static readonly string languageid = "LocalLangID";

    /// <summary>
    /// Five keys, PopIndex0 to PopIndex4, each value equal to its field name.
    /// </summary>
    public static readonly string PopIndex0 = "PopIndex0";
    public static readonly string PopIndex1 = "PopIndex1";
    public static readonly string PopIndex2 = "PopIndex2";
    public static readonly string PopIndex3 = "PopIndex3";
    public static readonly string PopIndex4 = "PopIndex4";

    public static readonly string ArcSdkAdjustKey = "AdjustKey";

    public static readonly string VerifyReceipt = "VerifyReceipt";

    /// <summary>
    /// Unlike the other values, this one ends with a colon.
    /// </summary>
    public static readonly string LOG_TAG = "yyjw:";
    public static readonly string FriendChat = "FriendChat";
}
