/*
 * Declares the object layer numbers and the coarse login state shared across the game code.
 */
using UnityEngine;

using ICSharpCode.SharpZipLib.Zip;


/// 物体层
public enum GameLayer
{
    Default = 0,

    /// <summary>
    /// Unity layer numbers run from 0 to 31, so every value here must stay within that range.
    /// </summary>
    gameControl = 8,
    player = 9,
    monster = 10,
    GameUI = 11,
    hurtEffect = 12,
    PlayerTrigger = 13,
    background = 14,
    touchCollider = 15,
    environment = 16,
    effect = 17,
    terrain = 18,
    SkillCamera = 19,
    SkillBG = 20,
    UIEffect = 21,
    UI_2D_Info = 22,
    BossBornCamera = 23,
    LightAndTerrainFilter = 24,
}

// 游戏状态
public enum GameState
{
    NotInGame,
    NotCreatePlayer,
    AlreadyInGame
}
