/// <summary>
/// Declares callback types for atlas, scene-switch and byte-array results, and enums for scenes,
/// group flag bit positions and download kinds.
/// </summary>
public delegate void OnDyAtlasComplete();

public delegate void OnSwitchComplete(SceneType sceneType);

public delegate void OnReqFileBytesCallback(byte[] text);

public enum SceneType
{
    none = -1,
    login,
    mainCity,
    map,
    battle,
    initBattle,      //新手战斗
    newbieBattle,
	CreatPlayer,
    ShopScene,      //商城场景
    BarScene,       //小黑屋
    /// <summary>
    /// Some names share a value: NONE and initGame equal none (-1), home equals mainCity (1), and
    /// ST_BATTLE_ECTYPE equals battle (3). Because of this, both names of a pair cannot be case
    /// labels in the same switch.
    /// </summary>
    NONE = none,
    initGame = none,    // the start scene, before the first switch
    home = mainCity,
    ST_BATTLE_ECTYPE = battle,
}

//军团祈祷奖池界面的位入军团身上的flag字段1~2分别表示
public enum eGroupFlagPos
{
    eGFP_PrayStart = 0, //0~2
    eGFP_PrayEnd = 3,
    eGFP_PointRewardStart = 5, //5~31
    eGFP_PointRewardEnd = 31,
    eGFP_End = 32, //flag总共32位
}
public enum eDownloadType
{
    Type_Unkown = -1,
    Type_Zip,
    Type_Text,
    Type_Texture
}
