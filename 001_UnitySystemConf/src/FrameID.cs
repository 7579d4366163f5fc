/// <summary>
/// Values are implicit and sequential from UNKNOWN = 0, so inserting or reordering a member shifts
/// every later number; append new screens at the end if the numbers are stored or sent anywhere.
/// </summary>
public enum FrameID
{
    //不存在的UI
    UNKNOWN = 0,
    //封邑
    MAJORCITY_FRAME,
    //成就
    ACHIEVEMENT_FRAME,
    //荣耀殿堂
    SOULTEMPLE_FRAME,
    //任务
    TASK_FRAME,
    //boss塔精锐信息界面
    BOSSTOWERINFO_FRAME,
    //地图
    MAP_FRAME,
    //关卡关通行证(地图相关)
    ECTYPEPASS_FRAME,
    //通行证结算界面
    ECTYPEINFOGENERAL_FRAME,
    //三星奖商
    STARREWARD_FRAME,
    //选择英雄
    SELHERO_FRAME,
    //战报胜利界面(关卡，精英，噩梦)
    BATTLEWIN_FRAME,
    //战报失败界面(关卡，精英，噩梦)
    BATTLELOSE_FRAME,
    //宝箱奖品显示界面
    CHESTSREWARD_FRAME,
		//玩家之间的聊天
		PLAYERCHAT_FRAME,
		/// <summary>
		/// From here on each member keeps counting from the one before, so FRAME_BAG is one more
		/// than PLAYERCHAT_FRAME.
		/// </summary>
		FRAME_BAG,//背包界面UI
        FRAME_HERODETAILINFO,//英雄详细
        FRAME_HEROATTRIBUTE,//英雄属性UI
        FRAME_HEROEQUIPS,//英雄装备UI
        FRAME_HEROSKILLS,//英雄技能UI
        FRAME_TOTALPOWER,//战力UI
        FRAME_SCENESLOADING,//载入界面UI
        FRAME_HEROEVOLUTIONSUCCEED,//英雄进化成功
        FRAME_CITYMAIN,
        FRAME_FIGHTEFFECTTEXT,//伤害值飘字
        FRAME_HEROCARD,//英雄上阵
        FRAME_HEROEQUIPONEKEY,	//一键装备
        FRAME_ITEMINFO,//物品信息
        FRAME_HEROEQUIPUPINFO,//强化
        FRAME_HEROEVOLUTIONNEW,//进化
        FRAME_HERORELSHIP,//英雄羁绊
        FRAME_RECHARGEFIRST,//充值首冲
        FRAME_RECHARGEVIP,//充值VIP
        FRAME_HEROLIST,//英雄列表
        FRAME_ITEMCOMPOUND,//物品合成
        /// <summary>
        /// The FEAME spelling is the member name; references must use it as written.
        /// </summary>
        FEAME_LEARNSKILL,//英雄技能升级试炼
        FRAME_HEROEQUIPINTENSIFYINFO,//装备强化提示
        FRAME_GOLDHAND,//点金手
        FRAME_BUSINESSACT,//运营活动

        FRAME_BUSPRESENTCODE,//礼包码

        FRAME_BUSINESSACTCHALLENGE,//挑战排行

        FRAME_BUSINESSACTFESTIVAL,//节日活动

        FRAME_BUSINESSACTVIP,//会员专享

        FRAME_BUSACHIEVEMENT,//运营成就界面

        FRAME_BUSLIMITCHARGE, //限时充值

        FRAME_BUSINESSACTSINGLEGIFT, //单笔充值

        FRAME_BUSEXCHANGESHOP,//兑换商店

        FRAME_BUSSHOTTURNTABLE,//射击活动界面
        FRAME_BUSINESSACTDAYWELL,//每天福利

        FRAME_ROlEFRAME,//玩家状态界面

        FRAME_SUIT,//整备界面
		FRAME_PVPENTER,//决斗界面
        FRAME_DARKHUNTWIN,//地精矿井战报界面
        FRAME_ECTYPEELITEACHIEVEWIN,//精英成就界面UI
        FRAME_ECTYPEELITEACHIEVE,//精英成就战报
        FRAME_BATTELMAIN,//精英入口
        FRAME_PVPRANKACT,//决斗排行活动
		FRAME_PVPMOREHERO,//PvP意见选择多个英雄

        FRAME_INTRODUCTION,//达斯提F6

        FRAME_PLAYERINFO,//酒馆老板 辛巴德

        //战争
        FRAME_WARACTDARKHUNTING,//精英狩猎战争活动
        FRAME_SPRINGHUNTING,//春游狩猎
        FRAME_SPRINGHUNTINGSHOP,//春游商店
        FRAME_WARENTER,//战争入口
        FRAME_CREATEPLAERCHAT,//聊天
        FRAME_CREATEPLAYER,//创建角色
        FRAME_TREASURE,//藏宝图
        FRAME_LORDRANK,//领主等级排行
        FRAME_SYSMAIL,//系统邮件
		/// <summary>
		/// The FRFRAME prefix is part of these names; spell them as written.
		/// </summary>
		FRFRAME_BUYCONFIRM,//购买确认框
		FRFRAME_LEVEUP,//领主升级
        FRAME_LOGINSERVER,

		FRFRAME_MESSAGECONFIRM,//确认框
		FRFRAME_PlAYERHEAD,//领主头像
        FRAME_SHOPMGR,//商店
        FRAME_SHOP, //商店组件
        FRAME_EQUIOSHOP,//装备商店
        FRAME_EQUIOSHOPITEMINFO,//点击后的详细信息
        FRAME_ITEMFROM,//购买界面
        FRFRAME_SHOPSELL,//购买商店物品
        FRFRAME_ITEMSELL,//购买单个物品
        FRFRAME_MONTHREWARD,//月卡置灰显示界面
        FRFRAME_HEROEATEXP,//英雄吃经验

        FRFRAME_GROWFUND,//成长基金

        FRAME_HERODETAILINFOPRO,//英雄详细升级版

        FRAME_TASKDAILYAWARD,//日常任务领取奖励

        FRAME_NOTICE,//公告

        FRAME_CHATPLAYERINFO,//玩家聊天UI显示

        FRAME_SUMMON,//召唤界面

        FRAME_PACKAGEVIEW,

        FRAME_ANDUYABOX,//安督亚宝箱相关界面
        FRAME_PRELOADING,//预加载界面
        FRAME_RESOURCEBAR,  //资源条UI
        FRAME_BAR,  //通用进度条

        FRAME_EMOJ,//表情


        FRAME_BATTLEPAUSE,//战斗pause

        FRAME_FOCUSUI,//战斗表情
        FRAME_COMMONRANKLIST,//排行榜数通用界面

        FRAME_RANDOMREWARD,//创建角色随机取得英雄界面

        FRAME_RECONNECTION,//断线重连界面
        FRAME_ACHIEVEMENTLVUP,//成就升级界面

        FRAME_SEVENDAYACT,

        FRAME_GETHERO,//英雄获得界面

        FRAME_README,//阅读界面

        FRAME_TREASUREDROP,//火焰瓶子界面

        FRAME_TALK,//任务界面的对话界面

        FRAME_SUMMONLIST,//召唤英雄产出界面显示

        FRAME_MSGCDWINDOW,//举报聊天内容界面

        FRAME_SPRINGHUNTINGBATTLEINFO,//精英猎杀的排行榜界面

        FRAME_BLACKLINE,//相关画面移动时，黑线滚出的界面

        FRAME_LEVELUPUNLOCK,//等级升级解锁界面
		FRAME_SYSTEMTIP,//策划需求
		FRAME_POSTER,//海报界面
        FRAME_PVPWIN,//pvp胜利界面
        FRAME_SPRINGHUNTINGSWEEP,//春游精英狩猎扫荡动画界面

        FRAME_ECTYPESWEEPINFO,//关卡关扫荡界面

        FRAME_GUIDETALK,//引导对话界面

        FRAME_HEROLISTINT,//英雄详细升级版Int

        FRAME_PVPMOREHEROCHECK,//PvP意见选择多个英雄checkbox

        FRAME_TALKANIMATION,//对话框动画界面

        FRAME_OPENGIFT,//开礼包准备物品界面

        FRAME_BATTLEDATA,//战报数据

        FRAME_HARDCHALLENGEREWARD,//福卡挑战通关奖品

        FRAME_HARDCHALLENGEMAIN,//福卡挑战界面

        FRAME_BLOODPARTYWIN,//血盟战报界面

        FRAME_GUNSKILLMAIN,
        FRAME_GUNSKILLUP,
        FRAME_GUNMASTERUP,

        FRAME_SUMMONLEVELUP,//召唤师升级界面
        FRAME_SUITCHARM,//整备界面魔法值

        FRAME_SELGUN,

        FRAME_SUMMONHALOUP,

		FRAME_HUNTERHOME,//猎人之家
		FRAME_GAMESTART,//游戏开始界面

        FRAME_HALLFAME,

        FRAME_ECTYPEUNLOCKSHOW,//关卡解锁显示界面

        FRAME_TREASURETIP,

        FRAME_GETITEMNEW,//道具获得界面

        FRAME_TERRITORY,//领地界面

        FRAME_SELHEROMOREPVP,//PvP选英雄多选

        FRAME_ACHIEVEMENTITEMINFO,

        FRAME_PVPRANKWARDATE,//决斗排行版时间

        FRAME_PVPMOREHERONEWHEROIN,

        FRAME_UNION,//主界面

        FRAME_UNIONCREATE,//创建联盟
        FRAME_UNIONBUILD,//建造
        FRAME_UNIONPLAYERLIST,//成员列表界面
        /// <summary>
        /// FREAME is part of the name as written.
        /// </summary>
        FREAME_UNIONPLAYERINFORMATION,//成员基本消息界面
        FRAME_FESTIVALACTIVITY,//节日活動
		FRAME_UNIONLEVELUP,
		FRAME_UNITIONPVPREWARD,
        FRAME_UNITIONPVP,//联盟pvp个人胜利界面
        FRAME_CHATACT,//聊天活动界面

        FRAME_UNIONSHOP,//联盟商店
        FRAME_UNITIONPVPRANK,//排行


        FRAME_LANGUAGECHOICE,//语音

        FRAME_UNIONSACRED,//联盟个人供奉界面

        FRAME_FEEDLIST,//供奉界面

        FRAME_ECTYPEMENU,//联盟pvp报名界面

        FRAME_UNIONPOINTPVPWIN,//联盟pvp积分界面
        FRAME_UNIONPVPFINAL,//联盟pvp4强界面
        FRAME_UNIONPVPFINALMAP,//联盟pvp4强地图
        FRAME_UNIONPVPFINALTEAMLIST,//联盟pvp4强队伍列表界面
        FRAME_UNIONPVPFINALPLAYERLIST,//联盟pvp4强玩家列表界面
        FRAME_UNIONPVPFINALSHOWTEAM,//联盟pvp4强查看队伍防守阵型
        FRAME_UNIONPVPFINALEDITTEAM,//联盟pvp4强编辑队伍防守阵型
        FRAME_UNIONPVPFINALDETAILINFORMATION,//联盟pvp4强玩家详细消息
        FRAME_UNIONPVPFINALWIN,//联盟pvp4强结束界面
        FRAME_UNIONPVPWARDATEINFO,//联盟pvp赛程表

        FRAME_CHATSOLEACT,//聊天-独家活动

        FRAME_VORTEX,//漩涡界面
        FRAME_VORTEXBATTLEINFO,//漩涡战斗中的界面
        FRAME_VORTEXGETREWARD,//漩涡抽取奖励
        FRAME_VORTEXWIN,//漩涡战报界面

        FRAME_HEROCHEATS,  //boss塔阵型界面

        FRAME_WORLDNOTICECOMMON,//跑马灯通用界面

        FRAME_ECTYPENOMANLAND,//恶魔之域入口界面
        FRAME_ECTYPENOMANLANDINFO,//恶魔之域战斗准备界面
        FRAME_ECTYPENOMANLANDRANKREWARD,//恶魔之域排名奖励界面

        FRAME_WORLDNOTICEGLOBAL,//跑马灯全局界面

        FRAME_UI_BATIACTIVETEXT,//融合活动文字

        FRAME_PVPRANKDANALLINFO,//大师联赛详细

        FRAME_CHATMININEW,

        FRAME_PVPFIRSTRANKUP,

        FRAME_PLAYERCHATBLACKLIST,//聊天 玩家黑名单界面
        FRAME_BUSACDAYRECHARGE,//每日充值活动板

        FRAME_PVPSHOPNEW,//排位兑换商店板

        FRAME_BUSACTSHARE,//分享活动

        FRAME_NEWSERVERACTIVITY,

        FRAME_RECHARGEGIFT,
        /// <summary>
        /// Later members use UI_ and other prefixes but still continue the same implicit numbering.
        /// </summary>
        UI_RechargeGiftNew,
        CLuckyDrawIns,//幸运转盘
        UI_OprateWait,
        UI_Friend,
        UI_MonthCard,
        UI_GetGemEffPos,
        UI_AchievementComplete,
        UI_RechargeAddReward,
        UI_ShotTurntable_Push,
        UI_RechargeVIPExpAddShow,
        UI_PVPLadding,//排位赛准备界面
        UI_PVPFightHistory,//排位赛历史记录界面 
        UI_PVPRankUp,//排位赛表彰界面
        UI_PVPCase,//排位赛宝箱界面
        UI_PVPCaseGet,//排位赛宝箱领取界面
        UI_PvPDefendWin,//,排位赛获胜战斗界面
        UI_PVPLaddingMatch,//排位赛匹配动画累界面
        UI_PVPFightEnding,//排位赛换个对手界面
        UI_PvPPointUP,
        UI_PvPResualt,
        UI_PvPRankInstruction,
        UI_Rank,
        UI_RechargePack,
        UI_PVPRewardList,
        UI_Activity,
        UI_ObbDownLoader,
        UI_MessageConfirmDownload,
        UI_BusActDownload,
		/// <summary>
		/// Last member, so its value is the count of all members before it; appending after it
		/// keeps earlier values unchanged.
		/// </summary>
		UI_RechargeHeroPack
}
