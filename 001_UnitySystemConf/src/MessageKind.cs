/// <summary>
/// Numbers on the wire are the integer values of these members, not their names. Inserting,
/// removing or reordering a member without an explicit value shifts every implicit value after it,
/// up to the next explicit one. Client and server must change together.
/// </summary>
public enum MessageKind
{
    /// <summary>
    /// Request codes from here up to ID_C2S_PLAYER_END (2999) form the player block. The BEGIN and
    /// END members are range markers, and each following member counts up from the last explicit
    /// value.
    /// </summary>
    ID_C2S_PLAYER_BEGIN = 1000,     //用户相关
    ID_C2S_REQUESTLOGIN, //请求登录
    ID_C2S_REQUESTVERIFYPWD,    //密码验证
    ID_C2S_REQUESTLOGOUT,   //请求退出
    ID_C2S_REQUESTREGISTER,//请求注册
    ID_C2S_REQUESTHELLO,//验证连接
    ID_C2S_REQUESTTALK, //世界聊天
    ID_C2S_REQUESTMOVE,
    ID_C2S_REQUESTVERIFYTOKEN,  //TOKEN验证
    ID_C2S_REQUESTVERIFYSIGN,//验证签到
    ID_C2S_REQ_VERIFY_RECEIPT,//验证苹果
    ID_C2S_REQ_GET_CHARGELIST,//获取充值档次数据
    ID_C2S_REQ_ACTIVITY_REWARD,//领取公告奖励
    /// <summary>
    /// Hero and gameplay requests restart at 1100, so this block runs 1101, 1102 and so on up to
    /// 1123.
    /// </summary>
    ID_C2S_ENTERHEROHALL = 1100,    //请求进入英雄大厅，就是随从列表
    ID_C2S_WEAREQUIP,   //穿装备
    ID_C2S_UPDATEQUALITY,//进阶英雄
    ID_C2S_UPGRID_LEVEL,//强化装备
    ID_C2S_HERO_AWAKE,  //英雄觉醒
    ID_C2S_HERO_AWAKE_RECEIVE,  //领取英雄升级奖励
    ID_C2S_UP_SKILL_LEVEL,  //英雄技能升级
    ID_C2S_REQ_WORLD,   //获取世界地图数据
    ID_C2S_RECEIVESTARAWARD,//领取星级奖励
    ID_C2S_COMPOSEEQUIP,//合成
    ID_C2S_GETSHOPITEM,//获取商城数据
    ID_C2S_BUY_ITEM,//购物
    ID_C2S_PLAYERSHOPITEM,//请求商店列表
    ID_C2S_BUYPLAYERSHOPITEM,//请求购买玩家商店道具
    ID_C2S_CALLHERO,  //招募英雄
    ID_C2S_USE_ITEM,//使用道具
    ID_C2S_BEGIN_BATTLE,    //开始战斗
    ID_C2S_BATTLE_OVER, //战斗结束
    ID_C2S_RECEIVE_ACHIEVE_AWARD,//领取成就奖励
    ID_C2S_CHANGEACHIEVEDATA,//修改成就数据
    ID_C2S_OPEMDROPITEM,//请求开启掉落整包
    ID_C2S_COMLETETASK_REQ,//完成任务
    ID_C2S_USEHANDGOLD,//请求完成新手引导任务
    ID_C2S_GETACTIVITYDATA_REQ,//请求获取活动数据
    /// <summary>
    /// Pinned to 1125, so 1124 is never assigned. Members through ID_C2S_FEED_DRAGON_REQ then run
    /// up to 1129.
    /// </summary>
    ID_C2S_SIGN_REQ = 1125, //签到领取
    ID_C2S_RECEIVE_BOSSTOWER_REQ,  //领取BOSS塔奖励
    ID_C2S_RESET_BOSS_TOWER_REQ,   //重置BOSS塔
    ID_C2S_BOSS_TOWER_REDUCE_HP,   //打掉Boss血量
    ID_C2S_FEED_DRAGON_REQ,//喂养神龙
    /// <summary>
    /// 1130 to 1133 are skipped, and 1135 is skipped after this one because the next member is
    /// pinned to 1136.
    /// </summary>
    ID_C2S_PLUNDER_CASTLE_REQ = 1134,  //领取掠夺收益
    ID_C2S_SELL_SOME_ITEM = 1136,  //批量出售物品
    ID_C2S_RECEIVE_VIP_SIGN_AWARD_REQ,   //领取VIP签到奖励
    ID_C2S_SELL_ITEM,//出售物品
    ID_C2S_RETROACTIVE_SIGN_REQ,  //补签
    ID_C2S_GetPVP,    //请求获取战役列表
    ID_C2S_EnterPVP, //进入PVP
    ID_C2S_PVPEnd,   //结束PVP
    /// <summary>
    /// Counting on from 1136 already gives 1143 here. The explicit value holds it at 1143 if
    /// members are added or removed above.
    /// </summary>
    ID_C2S_SWEEP_REQ = 1143,//副本扫荡
    ID_C2S_UP_DRAGON_SKILL_REQ,  //升级神龙技能
    ID_C2S_GetGradeInfo,  //请求段位数据
    ID_C2S_GetGradeMatcher,  //请求段位对手
    ID_C2S_EnterGradeMatch,  //进入段位战
    ID_C2S_GradeMatchEnd,    //段位战结束
    ID_C2S_GradeInit,        //段位初始化
    ID_C2S_BUY_FATIGUE_REQ, //购买体力
    ID_C2S_BUY_RESECTYPECOUNT_REQ,  //购买图标次数
    ID_C2S_GET_MAIL,    //请求获取邮件动态数据
    ID_C2S_DEL_MAIL,    //删除邮件
    ID_C2S_ChangePVPDefence, //设置PVP防守
    ID_C2S_ChangeGradeDefence, //设置段位防守
    ID_C2S_RegisterName,       //提交注册名字
    ID_C2S_CHANGE_HEAD_REQ,           //换头像
    ID_C2S_ONE_KEY_EQUIP_REQ,           //一键装备
    ID_C2S_ONE_KEY_COMPOSEEQUIP_REQ,    //一键合成
    ID_C2S_ADD_LORD_EXP_REQ,    //获取军团经验
    ID_C2S_ACTIVITYEVENT,		
    ID_C2S_CALL_FASHION_REQ,    //召唤时装
    ID_C2S_REQ_RAND_ATTR,       //随机属性词条
    ID_C2S_GETGOLDFLAG,
    ID_C2S_CHANGE_FASHION_REQ,  //切换时装
    ID_C2S_RECTASKACTYVITY_AWARD_REQ,//领取活动奖励
    ID_C2S_UP_TREASURE_LEVEL_REQ, //天赋升级
    ID_C2S_RECEIVE_FATIGUE_REQ, //领取每日体力
    ID_C2S_RECEIVE_CRUSADE_AWARD_REQ,   //领取副本奖励
    ID_C2S_CRUSADE_HURT_MONSTER_BLOOD,  //副本伤害怪血量
    ID_C2S_RECEIVE_CRUSADE_PROGRESS_AWARD_REQ,  //领取进度奖励
    ID_C2S_GET_CRUSADE_RANK_REQ,    //获取副本伤害排行
    ID_C2S_ADDPVPFIGHTCOUNT,//增加竞技场挑战次数
    ID_C2S_REQ_CARD_VERIFY,
    ID_C2S_REQ_GET_ORDER,
    ID_C2S_REQ_DRAWINFO,
    ID_C2S_REQ_LUCKDRAW,
    ID_C2S_REQ_TURN_CARD,
    ID_C2S_REQ_PVP_INFO,
    ID_C2S_REQ_ALLCHARGENUM,
    ID_C2S_REQ_SENVEN_DAY,
    ID_C2S_REQ_OPEN_PET,
    ID_C2S_REQ_SET_PET,
    ID_C2S_REQ_WORLD_RAND,
    ID_C2S_REQ_BUS_ACT_REWARD,
    ID_C2S_REQ_SAVE_ROOKIE_STEP,
    ID_C2S_REQ_BUY_ACHIEVE_SHOP_ITEM,
    ID_C2S_REQ_RANK_INFO,
    ID_C2S_REQ_CRUSADE_RESTART, //重开副本
    ID_C2S_REQ_BUY_PVP_CD,      //PVP购买冷却时间
    ID_C2S_REQ_CRUSADE_SWEEP,   //副本扫荡
    ID_C2S_REQ_ELITE_FLAG,    //设置精英开启标志
    /// <summary>
    /// Implicit counting ends at 1192 on ID_C2S_REQ_ELITE_FLAG. The next three are pinned out of
    /// order: pet info is 1193, gun is 1194 and random attribute is 1195. Implicit counting
    /// continues from 1195, so the exchange request below is 1196.
    /// </summary>
    ID_C2S_REQ_UP_GUN = 1194,    //提升炮
    ID_C2S_REQ_PET_INFO = 1193,    //请求宠物信息
    ID_C2S_REQ_USE_RAND_ATTR = 1195, // 使用被随机出得属性
    ID_C2S_REQ_BUY_ACT_SHOP,//兑换奖励
    ID_C2S_REQ_ACT_SHOP_INFO,//兑换数据信息
    ID_C2S_REQ_ACT_SHOOT_INFO,//竞技数据信息
    ID_C2S_REQ_ACT_SHOOT,//竞技
    ID_C2S_REQ_UPLOAD_VOICE,
    ID_C2S_REQ_DOWNLOAD_VOICE,
    ID_C2S_REQ_HUNTER_INFO,
    ID_C2S_REQ_HUNTER_REFRESH,
    ID_C2S_REQ_EDIT_FAME_SIGN,
    ID_C2S_REQ_ADD_KUDO_TO_FAME,
    ID_C2S_REQ_MULTIPVP_OPPONENT,
    ID_C2S_REQ_MULTIPVP_START,
    ID_C2S_REQ_MULTIPVP_END,
    ID_C2S_REQ_EDIT_MULTIPVP_HERO,
    ID_C2S_REQ_GET_TERRITORY_INFO,
    ID_C2S_REQ_BEGIN_TERRITORY_PATROL,
    ID_C2S_REQ_GET_TERRITORY_REWARD,
    ID_C2S_REQ_UPLOAD_FAME_VOICE,
    ID_C2S_REQ_DOWNLOAD_FAME_VOICE,
    ID_C2S_REQ_GET_BATTLE_REPORT,            //请求获取战报
    ID_C2S_REQ_GET_GROUP_INFO,                  //获取军团信息
    ID_C2S_REQ_CREATE_GROUP,                    //创建军团
    ID_C2S_REQ_SEARCH_GROUP,                    //搜索军团
    ID_C2S_REQ_JOIN_GROUP,                      //申请加入军团
    ID_C2S_REQ_GET_GROUP_MEMBERS,               //获取军团人员
    ID_C2S_REQ_QUIT_GROUP,                      //退团
    ID_C2S_REQ_KICK_GROUP_MEMBER,               //请出军团成员
    ID_C2S_REQ_APPOINT_GROUP_JOB,               //任命副团长
    ID_C2S_REQ_DISBAND_GROUP,                   //解散军团
    ID_C2S_REQ_GET_GROUP_JOIN_LIST,             //获取军团申请处理列表
    ID_C2S_REQ_JOIN_GROUP_APPLY_PROCESS,        //处理军团申请
    ID_C2S_REQ_MODIFY_GROUP_DECLARE,            //修改军团宣言
    ID_C2S_REQ_MODIFY_GROUP_NOTICE,             //军团修改公告
    ID_C2S_REQ_GROUP_PRAY,			//军团许愿
    /// <summary>
    /// Group pray implicitly gets 1229. This member is pinned to 1232, and the two holiday members
    /// after it take 1230 and 1231. Members are therefore not in numeric order here.
    /// </summary>
    ID_C2S_REQ_GET_GROUP_PRAY_REWARD = 1232,	//获取军团许愿奖励
    ID_C2S_REQ_GET_HOLIDAY_REWARD = 1230,      //领取神龙觉醒节日奖励
    ID_C2S_REQ_GET_HOLIDAY,             //请求领取活动奖励
    /// <summary>
    /// Re-pinned to 1233 so that counting continues after the pray reward and does not collide with
    /// it.
    /// </summary>
    ID_C2S_REQ_GROUP_BATTLE_OPPONENT = 1233,   //势力分布对手
    ID_C2S_REQ_GROUP_BATTLE_START,      //开始攻打
    ID_C2S_REQ_GROUP_BATTLE_END,        //攻打结束
    ID_C2S_REQ_GET_GROUP_MONEY,         //领取军团银币
    ID_C2S_REQ_GROUP_BATTLE_CHANGE_DEF, //改变防守英雄
    ID_C2S_REQ_GROUP_BATTLE_INFO,	//玩家进入 请求势力分布信息
    ID_C2S_REQ_GROUP_BATTLE_POINT_REWARD,	//获取狗粮或阵营奖励
    ID_C2S_REQ_BUY_GROUP_BATTLE, //购买体力
    ID_C2S_REQ_GET_GROUP_RANK,	//获取军团排行榜
    ID_C2S_REQ_FINAL_POS,	//决战排位
    ID_C2S_REQ_FINAL_DISPTEAM, //摆放英雄
    ID_C2S_REQ_FINAL_DISPROLE,	//摆放角色
    ID_C2S_REQ_FINAL_DISPPOWER, //摆放能量炮
    ID_C2S_REQ_FINAL_START, 	//决战开始
    ID_C2S_REQ_FINAL_END,	//决战结束
    ID_C2S_REQ_FINAL_GET_MYTEAM,//查自己的队伍
    ID_C2S_REQ_FINAL_GET_ALLTEAM,//查全部队伍情况
    ID_C2S_REQ_FINAL_CANCELTEAM,//撤换队伍
    ID_C2S_REQ_FINAL_SIGNTEAM,//报名
    ID_C2S_REQ_FINAL_KEYDISPTEAM, //摆放重点武将
    ID_C2S_REQ_FINAL_OPPOGROUP,   //查看对手派系情况
    ID_C2S_REQ_GET_GROUP_NEWS_LIST,   //查看派系消息
    ID_C2S_REQ_FINAL_USEDHERO,	//查看不可部署的武将
    ID_C2S_REQ_GET_GROUP_TIP,	//查看军团过往记录
    ID_C2S_REQ_MODIFY_GROUP_NAME,	//修改军团名称
    ID_C2S_REQ_FINAL_RANK,	//查排行
    ID_C2S_REQ_FINAL_LAST_POS,//上届排位
    ID_C2S_REQ_FINAL_OPEN_FLAG,//决战开启
    ID_C2S_REQ_FINAL_TOP,	//决战前后三名
    ID_C2S_REQ_BUY_MALL_ITEM,	// 购买
    ID_C2S_REQ_EQUIP_MONEYS,	//银冲装备
    ID_C2S_REQ_MAELSTROM_INFO,	//漩涡挑战信息
    ID_C2S_REQ_BUY_MAELSTROM_CNT,	//购买漩涡次数
    ID_C2S_REQ_GROUP_BOSS_INFO,		// 军团boss信息
    ID_C2S_REQ_FEED_GROUP_BOSS,		//攻打军团boss
    ID_C2S_REQ_UP_GROUP_BOSS_SKILL,	//军团boss技能升级	
    ID_C2S_REQ_GROUP_SKILL_INFO,	// 获取军团技能信息
    ID_C2S_REQ_OPEN_FUNCTION_INFO,//功能预览开启
    ID_C2S_REQ_LUCK_DRAW_HOT_INFO,//全服福利轮盘信息
    ID_C2S_REQ_LUCK_DRAW_HOT,//全服福利轮盘抽奖
    ID_C2S_REQ_UP_HERO_CHEAT,	//羁绊挑战 升级
    ID_C2S_REQ_CANCEL_HERO_CHEAT,//放弃挑战
    ID_C2S_REQ_PLAYER_GP_RANK,	//  功勋榜
    ID_C2S_REQ_NOMANLAND_INFO,	//请求无人之地信息
    ID_C2S_REQ_NOMANLAND_REFRESH,	//无人之地刷新
    ID_C2S_REQ_NOMANLAND_BUY_TIMES,	//无人之地排位赛 购买次数
    ID_C2S_REQ_NOMANLAND_RANK,		//请求无人之地功勋排行榜
    ID_C2S_REQ_GET_RANK_MATCH_NUM,	//获取排位次数
    /// <summary>
    /// Implicit counting before this reached 1280 on ID_C2S_REQ_GET_RANK_MATCH_NUM. From here the
    /// values are 1296 to 1299, with bind account at 1299.
    /// </summary>
    ID_C2S_REQ_KTALK = 1296,    //KTALK
    ID_C2S_REQ_ADD_KUDO,        //添加Kudo
    ID_C2S_REQ_SHARE,           //分享

    ID_C2S_REQ_BIND_ACCOUNT,    //绑定账户

    /// <summary>
    /// Pinned to 1302 even though it belongs to the territory patrol requests that sit near 1217.
    /// </summary>
    ID_C2S_REQ_END_TERRITORY_PATROL = 1302,          //结束巡查
    ID_C2S_REQ_GET_ACCOUNT_INFO = 1310, //请求获取账户信息
    ID_C2S_REQ_GET_ACCOUNT_INFO_BY_ID, //请求获取账户信息 ByID
    ID_C2S_REQ_GET_ACCOUNT_INFO_BY_NAME, //请求获取账户信息 ByName
    ID_C2S_REQ_FRIENDS_LIST = 1330,              //请求获取好友列表
    ID_C2S_REQ_RECOM_NEW_FRIENDS,   //随便瞅瞅
    ID_C2S_REQ_ADD_NEW_FRIEND,      //添加新朋友
    ID_C2S_REQ_ADD_FRIENDS_LIST,    //搜索列表
    ID_C2S_REQ_ACCEPT_ADD_FRIEND,   //接受添加好友
    ID_C2S_REQ_DENY_ADD_FRIEND,     //拒绝添加好友
    ID_C2S_REQ_DEL_FRIEND,          //删除好友
    ID_C2S_REQ_FRIEND_OFFLINE_CHATMSG,  //请求好友离线聊天记录
    ID_C2S_REQ_CONTACTERS_LIST,         //获取最近联系人列表
    ID_C2S_REQ_CONTACTER_OFFLINE_CHATMSG,   //请求最近联系人离线聊天记录
    ID_C2S_REQ_SEARCH_FRIEND_INFO,            //搜索好友信息
    ID_C2S_REQ_SEND_FRIEND_FATIGUE,    //赠送体力
    ID_C2S_REQ_GET_FRIEND_FATIGUE,    //领取体力

    /// <summary>
    /// Friend requests end at 1342. Ladder requests start at 1351, with begin at 1353 and end at
    /// 1354.
    /// </summary>
    ID_C2S_REQ_LADDER_INFO = 1351,             //请求获取天梯信息
    ID_C2S_REQ_LADDER_MATCH,        //匹配数据
    ID_C2S_REQ_LADDER_BATTLE_BEGIN, //开始战斗
    ID_C2S_REQ_LADDER_BATTLE_END,   //结束战斗
    ID_C2S_REQ_LADDER_BATTLE_RECORD, //发送战斗记录
    ID_C2S_REQ_LADDER_SEASON_RECORD, //获取赛季战绩
    ID_C2S_REQ_LADDER_DEFENCE_INFO,  //获取防守信息
    ID_C2S_REQ_LADDER_SEASON_REWARD, //领取赛季奖励
    ID_C2S_REQ_LADDER_RANKINPOOL,   //请求获取天梯排名前几的
    ID_C2S_REQ_LADDER_PLAYER_DATA,  //请求获取天梯玩家信息
    ID_C2S_REQ_LADDER_EXAM_INFO,    //请求获取天梯考核赛信息
    ID_C2S_REQ_LADDER_QUIT_EXAM,    //请求退出考核赛

    ID_C2S_REQ_GET_MYSTERYLIST = 1377,
    ID_C2S_REQ_STARTOPEN_MYSTERY,
    ID_C2S_REQ_TAKE_MYSTERYREWARD,

    ID_C2S_REQ_ACTIVITYRANK_GET_ACTIVE = 1380,
    ID_C2S_REQ_ACTIVITYRANK_GET_RANKDATA,

    /// <summary>
    /// Recharge activity requests use 2901 to 2903, still inside the player block.
    /// </summary>
    ID_C2S_REQ_GET_RELOAD_VER = 2901,
    ID_C2S_REQ_RECHARGE_GET_ALL_INFO,		//获取所有活动信息
    ID_C2S_REQ_RECHARGE_GET_ACTIVE_DATA,	//获取某个活动数据

    ID_C2S_PLAYER_END = 2999,

    /// <summary>
    /// Room requests occupy 3000 to 3099. Only 3001 to 3005 are defined.
    /// </summary>
    ID_C2S_ROOM_BEGIN = 3000, //房间相关
    ID_C2S_REQUESTCREATEROOM,//请求创建房间
    ID_C2S_REQUESTENTERROOM,    //请求进入房间
    ID_C2S_REQUESTLEAVEROOM,   //请求离开房间
    ID_C2S_REQUESTCHANGEREADY,//请求切换准备状态
    ID_C2S_REQUESTSTARTGAME,//请求开始游戏

    ID_C2S_ROOM_END = 3099,

    /// <summary>
    /// Range reserved for game logic. No members sit between these markers.
    /// </summary>
    ID_C2S_GAMELOGIC_BEGIN = 3100,
                        //游戏逻辑相关
                        //room part

    ID_C2S_GAMELOGIC_END = 3199,

    ID_C2S_GMCOMMAND = 4999,//GM命令




    /// <summary>
    /// Server-to-client codes start at 5001. A response's number is not found by adding a fixed
    /// offset to its request's number. For example, the hero hall request is 1100 but its response
    /// is 5014. Responses are matched to requests by name.
    /// </summary>
    ID_S2C_RESPONSELOGIN = 5001,
    ID_S2C_RESPONSELOGOUT = 5003,
    ID_S2C_RESPONSEREGISTER = 5004,
    ID_S2C_RESPONSEHELLO = 5005,
    ID_S2C_RESPONSETALK = 5006,
    ID_S2C_RESPONSECREATEROOM = 5007,
    ID_S2C_RESPONSEENTERROOM = 5008,
    ID_S2C_RESPONSELEAVEROOM = 5009,
    ID_S2C_RESPONSECHANGEREADY = 5010,
    ID_S2C_RESPONSESTARTGAME = 5011,
    ID_S2C_RESPONSEMOVE = 5012,
    /// <summary>
    /// Counts from 5014, so ID_S2C_RECEIVE_ACHIEVE_AWARD ends up at 5033.
    /// </summary>
    ID_S2C_ENTERHEROHALL = 5014,//请求英雄大厅，就是随从列表
    ID_S2C_WEAREQUIP,//穿装备
    ID_S2C_UPDATEQUALITY,//进阶英雄
    ID_S2C_UPGRID_LEVEL,//强化装备
    ID_S2C_HERO_AWAKE,  //英雄觉醒
    ID_S2C_HERO_AWAKE_RECEIVE,  //英雄觉醒奖励
    ID_S2C_UP_SKILL_LEVEL,  //升级英雄技能
    ID_S2C_CHANGE_BAG, //同步背包
    ID_S2C_CHANGE_MONEY,//同步货币数据
    ID_S2C_CHANGE_DATA,//同步其他共变数值
    ID_S2C_ENTERWORLDMAP,//请求进入世界地图
    ID_S2C_RECEIVESTARAWARD,//领取星级数据
    ID_S2C_COMPOSEEQUIP,//合成
    ID_S2C_GETSHOPITEM,//返回商店数据
    ID_S2C_SHOWMSG,//提示消息
    ID_S2C_PLAYERSHOPITEM,//返回玩家商店列表
    ID_S2C_ADDHERO,//同步英雄存档
    ID_S2C_BEGIN_BATTLE,
    ID_S2C_BATTLE_OVER,
    ID_S2C_RECEIVE_ACHIEVE_AWARD,//领取成就奖励
    /// <summary>
    /// Pinned at 5300, apart from its neighbours. The next member is re-pinned to 5035, so 5034
    /// goes unused.
    /// </summary>
    ID_S2C_PLAYERLIST = 5300,
    ID_S2C_COMLETETASK_RET = 5035,//任务完成
    ID_S2C_ACCEPT_TASK,//同步玩家可接任务
    ID_S2C_OPEMDROPITEM,//开启可掉落物品
    ID_S2C_BUYPLAYERSHOPITEMRET,//返回购买玩家商店物品
    ID_S2C_GETACTIVITYDATA_RET,//返回活动数据

    /// <summary>
    /// Pinned to 5041 after 5039. Values 5041 to 5046 run through the feed dragon response.
    /// </summary>
    ID_S2C_USEHANDGOLD = 5041,//请求完成新手任务
    ID_S2C_SIGN_RET,//签到返回
    ID_S2C_UNLOCK_BOSS_TOWER,  //  开启BossTower
    ID_S2C_RECEIVE_BOSSTOWER_RET, //领取BOSS塔奖励
    ID_S2C_RESET_BOSS_TOWER_RET,   //重置BOSS塔
    ID_S2C_FEED_DRAGON_RET, //喂养神龙返回
    /// <summary>
    /// Values 5053 to 5055 cover the PVP members.
    /// </summary>
    ID_S2C_GetPVP = 5053,   //同步战役信息
    ID_S2C_EnterPVP,   //进入PVP
    ID_S2C_PVPEnd,     //PVP结束
    /// <summary>
    /// The dragon skill response is 5057 and sweep is 5056, listed out of numeric order. Grade
    /// responses are pinned back to 5058 so counting resumes after the larger of the two.
    /// </summary>
    ID_S2C_UP_DRAGON_SKILL_RET = 5057, //玩家升级龙脉技能
    ID_S2C_SWEEP_RET = 5056, //副本扫荡
    ID_S2C_GetGradeInfo = 5058,//请求段位数据
    ID_S2C_GetGradeMatcher,//请求段位匹配
    ID_S2C_EnterGradeMatch,//请求段位进入战斗
    ID_S2C_GradeMatchEnd,//请求结束段位战斗
    ID_S2C_GradeInit,//请求段位初始化

    /// <summary>
    /// Continues from 5062, so the members run 5063 to 5066. The next explicit 5068 leaves 5067
    /// unused.
    /// </summary>
    ID_S2C_BUY_FATIGUE_RET, //购买体力
    ID_S2C_BUY_RESECTYPECOUNT_RET,  //购买图标次数返回
    ID_S2C_GET_MAIL,    //返回邮件
    ID_S2C_DEL_MAIL,    //同步邮件
    ID_S2C_ChangePVPDefence = 5068,//更新PVP防守部队
    ID_S2C_ChangeGradeDefence,//更新段位防守部队
    ID_S2C_RegisterName,     //返回注册后的名字
    ID_S2C_CHANGE_HEAD_RET,           //返回换头像
    ID_S2C_ONE_KEY_EQUIP_RET,           //一键装备返回
    ID_S2C_ONE_KEY_COMPOSEEQUIP_RET,    //一键合成返回
    ID_S2C_ADD_LORD_EXP_RET,//领取军团经验
    ID_S2C_ACTIVITYEVENT,
    ID_S2C_CALL_FASHION_RET,    //召唤时装
    ID_S2C_UP_AURE_LEVEL_RET,   //提升灵魂
    ID_S2C_GETGOLDFLAG,
    ID_S2C_CHANGE_FASHION_RET,  //切换时装
    ID_S2C_RECTASKACTYVITY_AWARD_RET,//领取活动奖励
    ID_S2C_UP_TREASURE_LEVEL_RET, //天赋升级返回
    ID_S2C_UNLOCK_NEW_SKILL,    //解锁新技能
    ID_S2C_RECEIVE_FATIGUE_RET, //领取体力返回
    ID_S2C_ADD_DRAK_HUNT_ECTYPE,    //添加龙脉副本物品掉落
    ID_S2C_RECEIVE_CRUSADE_PROGRESS_AWARD_RET,  //返回领取进度奖励
    ID_S2C_GET_CRUSADE_RANK_RET,    //返回副本伤害排行
    ID_S2C_ADDPVPFIGHTCOUNT,//增加竞技场挑战次数
    ID_S2C_RES_CARD_VERIFY,
    ID_S2C_RES_GET_ORDER,
    ID_S2C_RES_DRAWINFO,//获取转盘信息
    ID_S2C_RES_LUCKDRAW,//抽奖
    ID_S2C_RES_VERIFYSIGN,
    ID_S2C_NOTIFY_TURN_CARD,//通知可以转牌了
    ID_S2C_RES_TURN_CARD,//转牌返回
    ID_S2C_RES_PVP_INFO,
    ID_S2C_RES_ALLCHARGENUM,//返回总充值数据
    ID_S2C_RES_SENVEN_DAY,
    ID_S2C_RES_WORLD,//返回关卡信息
    ID_S2C_RES_OPEN_PET,//解锁宠物
    ID_S2C_RES_WORLD_RAND,
    ID_S2C_RES_BUS_ACT_REWARD,
    ID_S2C_RES_BUY_ACHIEVE_SHOP_ITEM,//成就商店购买返回
    ID_S2C_RES_RANK_INFO,//排行榜
    ID_S2C_RES_CRUSADE_RESTART, //重开副本
    ID_S2C_RES_BUY_PVP_CD,//PVP购买冷却
    ID_S2C_RES_CRUSADE_SWEEP,//副本扫荡
    ID_S2C_RES_ELITE_FLAG,  //精英副本开启返回
    /// <summary>
    /// Implicit counting stops at 5107 on the elite flag response. Gun is 5109, pet info is 5108
    /// and random attribute is 5110, matching the swapped order of the request block.
    /// </summary>
    ID_S2C_RES_UP_GUN = 5109,  //炮提升
    ID_S2C_RES_PET_INFO = 5108,//结果:宠物信息
    ID_S2C_RES_USE_RAND_ATTR = 5110, // 使用被随机出得属性
    ID_S2C_RES_BUY_ACT_SHOP,//兑换奖励结果
    ID_S2C_RES_ACT_SHOP_INFO,//兑换数据信息
    ID_S2C_RES_ACT_SHOOT_INFO,//竞技数据信息
    ID_S2C_RES_ACT_SHOOT,//竞技结果
    ID_S2C_RES_UPLOAD_VOICE,
    ID_S2C_RES_DOWNLOAD_VOICE,
    ID_S2C_RES_HUNTER_INFO,
    ID_S2C_RES_HUNTER_REFRESH,
    ID_S2C_RES_EDIT_FAME_SIGN,
    ID_S2C_RES_ADD_KUDO_TO_FAME,
    ID_S2C_RES_MULTIPVP_OPPONENT,
    ID_S2C_RES_MULTIPVP_START,
    ID_S2C_RES_MULTIPVP_END,
    ID_S2C_RES_EDIT_MULTIPVP_HERO,
    ID_S2C_RES_GET_TERRITORY_INFO,
    ID_S2C_RES_BEGIN_TERRITORY_PATROL,
    ID_S2C_RES_GET_TERRITORY_REWARD,
    ID_S2C_RES_UPLOAD_FAME_VOICE,
    ID_S2C_RES_DOWNLOAD_FAME_VOICE,
    ID_S2C_RES_GET_BATTLE_REPORT,
    /// <summary>
    /// Group list response is 5126. Members after it keep counting up to 5147 on the territory
    /// patrol end response.
    /// </summary>
    ID_S2C_RES_GROUP_LIST,                      //获取军团列表
    ID_S2C_RES_PLAYER_GROUP_INFO,               //获取个人军团信息
    ID_S2C_RES_CREATE_GROUP,                    //创建军团
    ID_S2C_RES_JOIN_GROUP,                      //申请加入军团
    ID_S2C_RES_GET_GROUP_MEMBERS,               //获取军团人员
    ID_S2C_RES_QUIT_GROUP,                      //退团
    ID_S2C_RES_KICK_GROUP_MEMBER,               //请出军团成员
    ID_S2C_RES_APPOINT_GROUP_JOB,               //任命副团长
    ID_S2C_RES_DISBAND_GROUP,                   //解散军团
    ID_S2C_RES_GET_GROUP_LIST,                  //获取军团列表(按钮数量)
    ID_S2C_RES_JOIN_GROUP_APPLY_PROCESS,        //处理军团申请
    ID_S2C_RES_MODIFY_GROUP_DECLARE,            //修改军团宣言
    ID_S2C_RES_MODIFY_GROUP_NOTICE,             //军团修改公告
    ID_S2C_RES_GROUP_PRAY,			//军团许愿
    ID_S2C_RES_GET_GROUP_PRAY_REWARD,	//获取军团许愿奖励
    ID_S2C_RES_GET_GROUP_MONEY,         //领取军团银币
    ID_S2C_RES_END_TERRITORY_PATROL, //结束巡查
    /// <summary>
    /// Pinned at 5150. Counting then runs to 5200 on the rank match count response.
    /// </summary>
    ID_S2C_RES_GET_HOLIDAY_REWARD = 5150,  //领取神龙觉醒节日奖励
    ID_S2C_RES_GET_HOLIDAY,         //请求领取活动奖励
    ID_S2C_RES_GROUP_BATTLE_OPPONENT,//势力分布对手
    ID_S2C_RES_GROUP_BATTLE_START,  //开始攻打
    ID_S2C_RES_GROUP_BATTLE_END,    //攻打结束
    ID_S2C_RES_GROUP_BATTLE_CHANGE_DEF,//改变防守英雄
    ID_S2C_RES_GROUP_BATTLE_INFO,	//玩家进入 请求势力分布信息
    ID_S2C_RES_GROUP_BATTLE_POINT_REWARD,	//获取狗粮或阵营奖励
    ID_S2C_RES_BUY_GROUP_BATTLE,	//购买派系战 次数
    ID_S2C_RES_GET_GROUP_RANK,		//获取军团排行榜
    ID_S2C_RES_FINAL_POS,	//决战排位
    ID_S2C_RES_FINAL_DISPTEAM,//摆放英雄
    ID_S2C_RES_FINAL_DISPROLE, //摆放角色
    ID_S2C_RES_FINAL_DISPPOWER,	//摆放能量炮
    ID_S2C_RES_FINAL_START,	//决战开始
    ID_S2C_RES_FINAL_END,	//决战结束
    ID_S2C_RES_FINAL_GET_MYTEAM,//查自己队伍
    ID_S2C_RES_FINAL_GET_ALLTEAM,//查全部队伍情况
    ID_S2C_RES_FINAL_CANCELTEAM,//撤换队伍
    ID_S2C_RES_FINAL_SIGNTEAM,//报名
    ID_S2C_RES_FINAL_KEYDISPTEAM,//摆放重点武将
    ID_S2C_RES_FINAL_OPPOGROUP,//查看对手派系情况
    ID_S2C_RES_GET_GROUP_NEWS_LIST,  //获取派系新闻
    ID_S2C_RES_FINAL_USEDHERO,//查看不可部署的武将
    ID_S2C_RES_GET_GROUP_TIP,//获取军团提示
    ID_S2C_RES_MODIFY_GROUP_NAME,//修改名称
    ID_S2C_RES_FINAL_RANK,//排行
    ID_S2C_RES_FINAL_LAST_POS,//上届排位
    ID_S2C_RES_FINAL_OPEN_FLAG,	//决战开启
    ID_S2C_RES_FINAL_TOP,	//冠亚季军
    ID_S2C_RES_BUY_MALL_ITEM,	// 购买
    ID_S2C_RES_EQUIP_MONEYS,	//银冲装备
    ID_S2C_RES_MAELSTROM_INFO,	//漩涡挑战信息
    ID_S2C_RES_BUY_MAELSTROM_CNT, //购买漩涡次数
    ID_S2C_RES_GROUP_BOSS_INFO,		// 军团boss信息
    ID_S2C_RES_FEED_GROUP_BOSS, //攻打军团boss
    ID_S2C_RES_UP_GROUP_BOSS_SKILL,	//军团boss技能升级
    ID_S2C_RES_GROUP_SKILL_INFO,	// 获取军团技能信息
    ID_S2C_RES_OPEN_FUNCTION_INFO,//功能预览开启
    ID_S2C_RES_LUCK_DRAW_HOT_INFO,//全服福利轮盘信息
    ID_S2C_RES_LUCK_DRAW_HOT,//全服福利轮盘抽奖
    ID_S2C_RES_UP_HERO_CHEAT,	//羁绊挑战 升级
    ID_S2C_RES_CANCEL_HERO_CHEAT,//放弃挑战
    ID_S2C_RES_PLAYER_GP_RANK,	//  功勋榜
    ID_S2C_RES_PLAYER_SIMPLE_GP_RANK,	//  功勋榜(简)
    ID_S2C_RES_NOMANLAND_INFO,	//无人之地信息
    ID_S2C_RES_NOMANLAND_REFRESH,	//无人之地刷新
    ID_S2C_RES_NOMANLAND_BUY_TIMES,	//无人之地排位赛 购买次数
    ID_S2C_RES_NOMANLAND_RANK_BASE,	//无人之地功勋排行概要
    ID_S2C_RES_NOMANLAND_RANK_DETAIL,//无人之地功勋排行详细
    ID_S2C_RES_GET_RANK_MATCH_NUM,	//获取排位次数
    /// <summary>
    /// Values 5215 to 5218 here, then the receipt, charge list and reward responses take 5219 to
    /// 5221 by implicit counting.
    /// </summary>
    ID_S2C_RES_KTALK = 5215,   //KTALK
    ID_S2C_RES_ADD_KUDO,       //添加Kudo
    ID_S2C_RES_SHARE,          //分享
    ID_S2C_RES_BIND_ACCOUNT,   //绑定账户

    ID_S2C_RES_VERIFY_RECEIPT, //验证收据，充值成功
    ID_S2C_RES_GET_CHARGELIST, //获取充值档次数据
    ID_S2C_RES_ACTIVITY_REWARD,//领取公告奖励

    /// <summary>
    /// Only one account info response exists, at 5310, for all three account info requests.
    /// </summary>
    ID_S2C_RES_GET_ACCOUNT_INFO = 5310, //返回获取账户信息
    ID_S2C_RES_FRIENDS_LIST = 5330,                 //返回好友列表
    ID_S2C_RES_RECOM_NEW_FRIENDS, //随便瞅瞅
    ID_S2C_RES_ADD_NEW_FRIEND,     //添加新朋友
    ID_S2C_RES_ADD_FRIENDS_LIST,     //搜索列表
    ID_S2C_RES_ACCEPT_ADD_FRIEND,   //接受添加好友
    ID_S2C_RES_DENY_ADD_FRIEND,     //拒绝添加好友
    ID_S2C_RES_DEL_FRIEND,          //删除好友
    ID_S2C_RES_OFFLINE_CHATMSG,     //同步聊天记录
    ID_S2C_RES_CONTACTERS_LIST,     //获取最近联系人列表
    /// <summary>
    /// Pinned to 5341 after contacters list at 5338, leaving 5339 and 5340 unused. The friend and
    /// contacter offline chat requests have no matching response names.
    /// </summary>
    ID_S2C_RES_SEND_FRIEND_FATIGUE = 5341,     //赠送体力
    ID_S2C_RES_GET_FRIEND_FATIGUE,     //领取体力

    /// <summary>
    /// Ladder battle end is listed before begin here, so end is 5353 and begin is 5354. This is the
    /// reverse of the request numbering.
    /// </summary>
    ID_S2C_RES_LADDER_INFO = 5351,             //返回获取天梯信息
    ID_S2C_RES_LADDER_MATCH,        //返回匹配数据
    ID_S2C_RES_LADDER_BATTLE_END,   //返回结束战斗
    ID_S2C_RES_LADDER_BATTLE_BEGIN,   //返回开始战斗
    ID_S2C_RES_LADDER_BATTLE_RECORD, //返回战斗记录
    ID_S2C_RES_LADDER_SEASON_RECORD, //获取赛季战绩
    ID_S2C_RES_LADDER_DEFENCE_INFO,  //获取防守信息
    ID_S2C_RES_LADDER_SEASON_REWARD, //领取赛季奖励
    ID_S2C_RES_LADDER_RANKINPOOL,   //返回获取天梯排名前几
    ID_S2C_RES_LADDER_PLAYER_DATA,  //返回获取天梯玩家信息
    ID_S2C_RES_LADDER_EXAM_INFO,    //返回获取天梯考核赛信息
    ID_S2C_RES_LADDER_QUIT_EXAM,    //返回退出考核赛

    /// <summary>
    /// Mystery responses use 5375 to 5377. The activity rank members are pinned right after, at
    /// 5378.
    /// </summary>
    ID_S2C_RES_GET_MYSTERYLIST = 5375,
    ID_S2C_RES_OPEN_MYSTERY,
    ID_S2C_RES_TAKE_MYSTERYREWARD,

    ID_S2C_RES_ACTIVITYRANK_GET_ACTIVE = 5378,
    ID_S2C_RES_ACTIVITYRANK_GET_RANKDATA,

    /// <summary>
    /// Recharge activity responses use 8001 to 8003.
    /// </summary>
    ID_S2C_RES_GET_RELOAD_VER = 8001,
    ID_S2C_RES_RECHARGE_GET_ALL_INFO,		//获取所有活动信息
    ID_S2C_RES_RECHARGE_GET_ACTIVE_DATA,	//获取某个活动数据

    /// <summary>
    /// Server-pushed notifications that answer no request start at 9001. Implicit counting runs
    /// through ID_S2C_NOTIFYHORN2 at 9030.
    /// </summary>
    ID_S2C_NOTIFYSERVERKICK = 9001, //被系统踢下线
    ID_S2C_NOTIFYSHOWMSG,//客户端提示信息
    ID_S2C_NOTIFYHORN,//收到小喇叭
    ID_S2C_NOTIFYENTERROOM,//玩家进入房间
    ID_S2C_NOTIFYLEAVEROOM,//玩家退出房间
    ID_S2C_NOTIFYCHANGEREADY,//玩家切换准备状态
    ID_S2C_WORLDNOTICE,//系统通告，包含在线人数
    ID_S2C_NOTIFYSIGN,//每日签到成功
    ID_S2C_NEW_MAIL,    //新邮件
    ID_S2C_NOTIFYGOLDFLAG,
    ID_S2C_NOTIFY_PET_INFO,//通知：宠物信息
    ID_S2C_NOTIFY_TOTALADD_CHANGE,//全服累充数据变更
    ID_S2C_NOTIFY_NEWHORN,      //军团喊话
    ID_S2C_NOTIFY_FORBID,       //玩家的禁言状态发生了变更
    ID_S2C_NOTIFY_TALK,
    ID_S2C_NOTIFY_RESET_DATA,       //重置数据
    ID_S2C_NOTIFY_SERVER_OPEN_TIME, //开服时间状态
    ID_S2C_NOTIFY_BATTLE_REPORT, //战报
    ID_S2C_NOTIFY_JOIN_GROUP_RES,     //申请结果
    ID_S2C_NOTIFY_HOLIDAY_FLAG3,	//节日活动期间 剩余狗粮没指针可以打的提示
    ID_S2C_NOTIFY_FINAL_POSSTATUS,
    ID_S2C_NOTIFY_KICK_GROUP_MEMBER,                //被踢出军团广播
    ID_S2C_NOTIFY_GROUP_POINT_CHANGE,	//派系势力分布有变化
    ID_S2C_NOTIFY_FINAL_DISPROLE,//通知佩戴角色
    ID_S2C_NOTIFY_FINAL_DISPPOWER, //通知佩戴能量炮
    ID_S2C_NOTIFY_FINAL_DISPTEAM,//佩戴武将 广播
    ID_S2C_NOTIFY_FINAL_CANCELTEAM,//撤换广播
    ID_S2C_NOTIFY_FINAL_KEYDISPTEAM,//重点武将
    ID_S2C_NOTIFY_CHEST_ITEM,   //通知开启宝箱获得物品
    ID_S2C_NOTIFYHORN2,      //军团喊话
    /// <summary>
    /// Pinned to 9033, leaving 9031 and 9032 unused. The limit flag member below is 9036.
    /// </summary>
    ID_S2C_NOTIFY_KTALK = 9033,
    ID_S2C_NOTIFY_AWARD_BEGIN,
    ID_S2C_NOTIFY_AWARD_END,

    ID_S2C_NOTIFY_LIMITFLAG,		//限时活动开始结束

    /// <summary>
    /// Friend notifications use 9037 to 9041.
    /// </summary>
    ID_S2C_NTF_ACCEPT_ADD_FRIEND = 9037,    //通知添加好友
    ID_S2C_NTF_DEL_FRIEND,          //通知删除好友
    ID_S2C_NTF_RECV_MSG_FROM_FRIEND, //通知好友好友发来消息
    ID_S2C_NTF_ADD_FRIEND_APPLY,     //通知收到添加好友申请请求
    ID_S2C_NTF_FRIEND_SEND_FATIGUE,     //通知好友赠送体力

    /// <summary>
    /// Pinned at 9100, although it is listed before members with smaller values.
    /// </summary>
    ID_S2C_NTF_ORDER_COMPLETE = 9100,

    /// <summary>
    /// Pinned back to 9051. Nothing takes an implicit value after it, because the next member is
    /// pinned too.
    /// </summary>
    ID_S2C_NTF_LADDER_ATTACKED = 9051,   //通知被攻击

    /// <summary>
    /// Mystery notifications use 9055 to 9057, and rank changed is pinned to 9058.
    /// </summary>
    ID_S2C_NTF_NEW_MYSTERY = 9055,
    ID_S2C_NTF_OPENING_MYSTERY,
    ID_S2C_NTF_DECS_MYSTERY_OPENING,
    ID_S2C_NTF_ACTIVITYRANK_RANK_CHANGED = 9058,


}
