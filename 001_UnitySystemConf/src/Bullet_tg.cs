/*
 * Extends HeroProperty with projectile-style data: a grid size constant, attack values and
 * offsets, bone anchor transforms and a list of effect string arrays.
 */
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;
using Game; 
using LuaInterface;

public class Bullet_tg : HeroProperty
{
	protected const float gameGrid = 0.30f; // 在当前的游戏中格子的大小
	public List<string[]> bot_eff;
	public string bot_eff_pos;
	public int attTag = 2;
	
	public int attack;
	public int off_x = 1;
	public int off_y = 1;
	public int currentGrid; // 当前的格子...
	
	//骨骼角色
	public Transform pos_Head;
	public Transform pos_Body;
    public Transform pos_LeftHand;
    public Transform pos_RightHand;
	public Transform pos_Foot;//这里是预设起来的，也不一定用到所有的

    public string bindTargetSE; // 绑定整体目标（字串方式） // 模型类型
    /// <summary>
    /// Empties bot_eff but keeps the list object; a null list is skipped.
    /// </summary>
    public void reset()
    {
        if (bot_eff != null)
        {
            bot_eff.Clear();
        }
    }

    public void DeadMe(float hit)
    {
        // Destroys the whole GameObject at once; hit is not used.
        Destroy(gameObject);
    }
}
