/*
 * Enums and callback delegates shared by the resource loader. A use type picks the pool a resource
 * lives in, and an object type picks what is taken out of a finished download. Status tracks how a
 * resource's load is going. Each alias has the same value as an earlier member, and pools are
 * keyed by that value, so an alias names the same pool as its original.
 */
namespace ResMgr.Resource
{
    using UnityEngine;

    /// <summary>
    /// 资源的用途：决定资源的路径和放在哪个池里。
    /// 几个旧名字是同一种用途（同一个值）。
    /// </summary>
    public enum UFResUseType
    {
        None = 0,
        Prefab_UI,
        Prefab_PersistantArt,
        Prefab_GeneralArt,
        Prefab_EffDepend,
        Prefab_Audio,
        ConfigBytes,
        UFRes_UI_View,
        UFRUTYPE_NORMAL,
        RTInstance,
        RTTexture,
        NPC,
        BattleStuff,
        OtherNoDestroy,
        OnlyEditor,
        UFRes_InBattle,
        UFRes_MyBattle,
        Effect,
        Res,
        Character,
        UI,
        MainCity,
        UF_USE_TEMPORARY_RES,
        RUT_Temporary,
        Res2D,

        /// <summary>
        /// From here on each name equals an earlier member, so requests made with Game and with
        /// Prefab_UI land in one pool.
        /// </summary>
        Game = Prefab_UI,
        UFResUseType_Persist = Prefab_PersistantArt,
        UFResUseType_Level = Prefab_GeneralArt,
        UFResUseType_EffDepend = Prefab_EffDepend,
        UFResUseType_Music = Prefab_Audio,
        // 这些用途加载的都是关卡里用的美术模型
        UFResource_Effect = Prefab_GeneralArt,
        USE_RUNTIME = Prefab_GeneralArt,
        UFSharePrefab = Prefab_GeneralArt,
        BattleMap = Prefab_GeneralArt,
        NetOrExternalResource = Prefab_GeneralArt,
        Res3D = Prefab_GeneralArt,
        UFRUT_UI = Prefab_GeneralArt,
    }

    /// <summary>
    /// 资源对象的类型：加载完后从 WWW 取出什么
    /// </summary>
    public enum UFResourceObjectType
    {
        GameObject = 0,
        UFROT_Texture,
        UFResourceObjectType_Extended,
        Text,
        Bytes,

        /// <summary>
        /// Equal to GameObject (0), which GetObjFromWWW handles by loading a GameObject from the
        /// bundle.
        /// </summary>
        UFResourceObjectType_Prefab = GameObject,
    }

    /// <summary>
    /// 资源对象的状态
    /// </summary>
    public enum Status
    {
        None = 0,
        Loading,
        READY,
        Failed,

        /// <summary>
        /// Valid equals READY, so a check against either one matches a loaded resource.
        /// </summary>
        Valid = READY,
    }

    public delegate void OnReqBytesCallback(byte[] bytes);
    public delegate void OnReqTextCallback(string text);
    public delegate void OnReqGameObejctCallback(GameObject go);
    public delegate void OnReqTextureCallback(Texture texture);
    public delegate void OnReqFailback(object obj);
}
