/*
 * Holds groups of resource name strings as public static lists: UI, fight, map, and a further
 * fight group labelled by inline tags. Each entry is a bare name with no folder or extension. Some
 * names appear in more than one list.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using GameCore;


namespace Game
{
    /// <summary>
    /// Has only static fields, so the lists are built once when the type is first used. They are
    /// shared, mutable objects, and anything a caller adds or removes stays for the rest of the
    /// run.
    /// </summary>
    public class ResData
    {
        //UI常驻资源
        public static List<string> preUIRes = new List<string>()
        {
	        "common_jm_levelup",
	        "common_guanka_guangzhu",
	        "common_ui_useEXP",
	        "common_ui_nuqi_press",
	        "UI_Gunskill_yinji",
	        "common_ui_vip",
	        "common_ui_shouchong",
	        "common_ui_shouchong_shanguang",
	        "common_ui_baoshi_xing",
	        "common_ui_SquareButton_during",
	        "common_ui_SquareButton",
        };

        #region Fight
        //FightPerfab资源
        public static List<string> preFightRes = new List<string>()
        {
	        "common_ui_fightshow",
	        "common_ui_nuqi_new01",
	        "common_ui_nuqi_new02",
	        "common_ui_nuqi_press",
	        "common_yanchen",
	        "common_jm_liuxing_chusheng",
	        "Gunskill_nuqi_guiji",
	        "Gunskill_nuqi_light",
            "common_ui_beatgame_bgeffect",
	        "common_ui_beatgame_start",
	        "common_ui_beatgame_downtimeeff",
            "common_ui_beatgame_restor",
	        "common_ui_beatgame_bgeffect2",
            "common_yanchen01",
            "Death_glow_sjh01",
	        "common_ui_yanhua",
	        "common_beijing",
	        "Gunskill_nuqi_full",
	        "common_ui_gunskillready",
	        "common_ui_beatgame_restorlight",
	        "common_ui_beatgame_downtimeeff_textidlel",
	        "last_mon_kill_glow",
	        "BattleDrop_baoxiang",
	        "BaoxiangDropStartLight",
	        "BaoxiangDropEndLight",
	        "BaoxiangDropTrace",
            "Bullet_attack_aoe",
            "esfog_dissolve",
            "Battle_TiBuChuChang",
        };



        #endregion Fight


        /// <summary>
        /// common_guanka_guangzhu is also in preUIRes. A caller that merges these lists sees that
        /// name twice unless it removes duplicates.
        /// </summary>
        public static List<string> mapList = new List<string>()
        {
            "map_baoxiang_02_keep",
            "map_baoxiang_02_open",
            "MapPoint_blood",
            "MapPoint_challenge",
            "MapPoint_hard",
            "MapPoint_normal",
            "MapPoint_hard_4",
            "MapPoint_normal_4",
            "common_ui_cloud",
            "common_guanka_guangzhu",
            "common_ui_jingying",
            "common_ui_CircleButtonFlash",
        };


        /// <summary>
        /// Entries are grouped under the inline labels above them. The labels are plain comments
        /// and have no effect on the list itself.
        /// </summary>
        public static List<string> preLuaFightRes = new List<string>()
        {
            // tianfu
	        "fire_yetong_at1",
	        "fire_yetong_at2_a",
	        "fire_qianye_at6_a",
            //time
            "fire_mon_daluer_at2",
            //magic gril
	        "fire_nvzhu_at1",
            //fd man
	        "fire_nanzhu_at1",
        };
    }
}
