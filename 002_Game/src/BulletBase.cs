/*
 * Launches a skill's projectile from the caster (`selfUnit`) and configures it to fly at and
 * strike its target. StartAtt first picks the attack definition from the caster's BaseAttack
 * according to `isStSkill`. It then spawns the projectile in one of several ways chosen by
 * `skill_type` and `pramcan1`. If a target unit is set, it attaches or resets the hit, trigger and
 * effect components, fills in BulletHurt, optionally calls a Lua hook, and resets the trigger
 * last. `baseBt` must be set through setBetterM first, because StartAtt returns at once while it
 * is null.
 */
using UnityEngine;

/// <summary>
/// selfUnit, tagtUnit, isStSkill, curr_bo and action_id are inherited members that StartAtt reads,
/// so they must be filled in before each call.
/// </summary>
public class BulletBase : UnitySystemConf.BulletBaseObject
{
	/// <summary>
	/// Supplies the fixed spawn points beStart and beEnd, the skill-target lookup and the lock flag
	/// checked in DaZhaoChuLi.
	/// </summary>
	public BetterMain baseBt;
	
	public void setBetterM(BetterMain bm)
	{
		baseBt = bm;
	}
	
	/// <summary>
	/// channel 0 always allows the Lua hook and bind effects; channel 1 allows them only when the
	/// attack's LuaSurpport is 2 or its eff_hit_isloop is 1.
	/// </summary>
	public void StartAtt(int channel = 0)
	{
		if (null == baseBt)
		{
			return;
		}
		// triggered skills use the caster's current skill step, normal skills use combo curr_bo at
		// step action_id, and passive skills use the first passive entry.
		UnitySystemConf.RoleAttackBase roleAtt = null;
		if (isStSkill == (int)ECAST_SKILL_TYPE.TRIGGEREDSKILL)
		{
			BaseAttack bat = selfUnit.GetComponent<BaseAttack>();
			roleAtt = bat.CurActSkillAction.m_Actions[bat.CurActSkillAction.currentSk];
		}
		else if (isStSkill == (int)ECAST_SKILL_TYPE.NORMALSKILL)
		{
			roleAtt = selfUnit.GetComponent<BaseAttack>().m_ActionsList[curr_bo].m_Actions[action_id];
		}
		else if (isStSkill == (int)ECAST_SKILL_TYPE.PASSIVESKILL)
		{
			roleAtt = selfUnit.GetComponent<BaseAttack>().m_Actions_pt[0];
		}
		string bulletParaent = roleAtt.attack_type[0][0];
		// An empty or "0" scale field leaves the scale at 1, while "1.5" parses to 1.5.
		float bulletScale = 1;
		if (!string.IsNullOrEmpty(roleAtt.attack_type[0][1]) && roleAtt.attack_type[0][1] != "0")
		{
			bulletScale = float.Parse (roleAtt.attack_type[0][1]);
		}
		Vector3 SkillStartPos = Vector3.zero;
		
		GameObject bullet = null;
		if (roleAtt.skill_type == 5)
		{
			// With pramcan1 2, the projectile appears at a fixed scene point instead of on the
			// caster: beStart for the blue team and beEnd for the other team.
			if (roleAtt.pramcan1 == 2)
			{
				if (ENUM_TEAM_TYPE.TEAM_BLUE == selfUnit.GetComponent<BaseUnitAI>().myTeam)
				{
					bullet = BulletBase.newBullet(roleAtt.attack_type[0][0], bulletScale);
					if (bullet == null)
					{
						return;
					}
					bullet.transform.position = baseBt.beStart.transform.position;
					bullet.transform.rotation = Quaternion.Euler(bullet.transform.rotation.x, 0, bullet.transform.rotation.z);
				}
				else
				{
					bullet = BulletBase.newBullet(roleAtt.attack_type[0][0], bulletScale);
					if (bullet == null)
					{
						return;
					}
					bullet.transform.position = baseBt.beEnd.transform.position;
					bullet.transform.rotation = new Quaternion(bullet.transform.rotation.x, 0, bullet.transform.rotation.z, bullet.transform.rotation.w);
				}
				SkillStartPos = bullet.transform.position;
			}
			else {
				// StartBullet3 receives whether the caster is on the blue team, and the start
				// position is the caster itself.
				if (ENUM_TEAM_TYPE.TEAM_BLUE == selfUnit.GetComponent<BaseUnitAI>().myTeam)
				{
					bullet = StartBullet3(bulletParaent, selfUnit, true, bulletScale);
				}
				else {
					bullet = StartBullet3(bulletParaent, selfUnit, false, bulletScale);
				}
				SkillStartPos = selfUnit.transform.position ;
			}
		}
		else if (roleAtt.skill_type == 6)
		{
			if (roleAtt.pramcan1 == 2)
			{
				if (ENUM_TEAM_TYPE.TEAM_BLUE == selfUnit.GetComponent<BaseUnitAI>().myTeam)
				{
					bullet = BulletBase.newBullet(roleAtt.attack_type[0][0], bulletScale);
					if (bullet == null)
					{
						return;
					}
					bullet.transform.position = baseBt.beStart.transform.position;
					bullet.transform.rotation = Quaternion.Euler(bullet.transform.rotation.x, bullet.transform.rotation.y, bullet.transform.rotation.z);
				}
				else
				{
					bullet = BulletBase.newBullet(roleAtt.attack_type[0][0], bulletScale);
					if (bullet == null)
					{
						return;
					}
					bullet.transform.position = baseBt.beEnd.transform.position;
					bullet.transform.rotation = new Quaternion(bullet.transform.rotation.x, 180, bullet.transform.rotation.z, bullet.transform.rotation.w);
				}
				SkillStartPos = bullet.transform.position;
			}
			else {
				if (ENUM_TEAM_TYPE.TEAM_BLUE == selfUnit.GetComponent<BaseUnitAI>().myTeam)
				{
					bullet = StartBullet3(bulletParaent, selfUnit, true, bulletScale);
				}
				else {
					bullet = StartBullet3(bulletParaent, selfUnit, false, bulletScale);
				}
				SkillStartPos = selfUnit.transform.position;
			}
		}
		else if (roleAtt.skill_type == 0)
		{
			if (ENUM_TEAM_TYPE.TEAM_BLUE == selfUnit.GetComponent<BaseUnitAI>().myTeam)
			{
				bullet = StartBullet1(bulletParaent, selfUnit, bulletScale);
			}
			else {
				bullet = StartBullet1(bulletParaent, selfUnit, bulletScale);
			}
			SkillStartPos = selfUnit.transform.position;
		}
		else {
			if (ENUM_TEAM_TYPE.TEAM_BLUE == selfUnit.GetComponent<BaseUnitAI>().myTeam)
			{
				bullet = StartBullet2(bulletParaent, selfUnit, bulletScale);
			}
			else {
				bullet = StartBullet2(bulletParaent, selfUnit, bulletScale);
			}
			SkillStartPos = selfUnit.transform.position;
		}

		if (null == bullet)
		{
			return;
		}

		bullet.SetActive(true);

		// Without a target unit, the projectile is activated but none of its hit components are
		// configured.
		if (tagtUnit != null && bullet != null)
		{
			Vector3 HitTargetPos = tagtUnit.transform.position;
			// This reads the member roleAtt of this object, not the local chosen above.
			UnitySystemConf.PosEff teHitTargetPos = (UnitySystemConf.PosEff)this.roleAtt.BulHitTargetPos;
			BaseUnitAI ubase = tagtUnit.GetComponent<BaseUnitAI>();
			HitTargetPos = BaseUnitAI.PosDef2Pos(teHitTargetPos, ubase, Vector3.zero);
			// Components are added only when missing, so a reused projectile keeps its existing
			// instances and gets reset below.
			BulletTriggerAoe bullettrigeraoe = bullet.GetComponent<BulletTriggerAoe>();
			if (null == bullettrigeraoe)
			{
				bullettrigeraoe = bullet.AddComponent<BulletTriggerAoe>();
			}
			PartoceSystemManager pms = bullet.GetComponent<PartoceSystemManager>();
			if (null != pms)
			{
				pms.DelayTime = 0;
			}
			Bullet_tg bntg = bullet.GetComponent<Bullet_tg>();
			if (null == bntg)
			{
				bntg = bullet.AddComponent<Bullet_tg>();
			}
			bntg.reset();
			// BulletHurt is fetched but never added, so the spawned prefab must already carry one.
			BulletHurt bullethurt = bullet.GetComponent<BulletHurt>();
			bullethurt.target = baseBt.GetSkillTarget(selfUnit, roleAtt.target_tp, 
			                                      roleAtt.pramcan1, roleAtt.pramcan2,
			                                      roleAtt.pramcan4);
			bullethurt.selfObject = selfUnit;
			bullethurt.setTargetPos(HitTargetPos, tagtUnit.transform.position);
			bullethurt.isStart = true;
			bullethurt.skill_type = this.roleAtt.skill_type;
			bullethurt.off_x = this.roleAtt.off_x;
			bullethurt.off_y = this.roleAtt.off_y;
			
			bullethurt.curr_bo = curr_bo;
			bullethurt.action_id = action_id;
			bullethurt.isStartSkill = isStSkill;
			
			// InitBullet receives the start position, and the speed and fire-position settings are
			// written after it.
			bullethurt.InitBullet( this.roleAtt.skill_type, baseBt, SkillStartPos );
			bullethurt.bullet.bulletAttribute.m_MoveSpeed= roleAtt.flyspeed;
			bullethurt.FireTargetPos = this.roleAtt.BulHitTargetPos;

			// For example, LuaSurpport 1 on channel 1 skips Lua, while LuaSurpport 2 runs it on
			// either channel.
			bool use_lua = roleAtt.LuaSurpport > 0 && (channel == 0 || roleAtt.LuaSurpport == 2);
			if (use_lua)
			{
				LuaGameMain luagm = GameAllEx.getLuaGameMain();
				if (luagm)
				{
					string skill_perfab = "funcOnSkillCast" + roleAtt.skill_id;
					// The slot count is the caster plus every listed unit, or the caster plus one
					// single target, e.g. 3 listed units give 4 slots.
					byte arg_num = 1;
					if (bullethurt.demList.Count > 0)
					{
						arg_num += (byte)bullethurt.demList.Count;
					}
					else if(bullethurt.target != null)
					{
						++arg_num;
					}
					object[] args = new object[arg_num];
					args[0] = selfUnit;
					int argi = 1;
					// Null, AI-less or dead units are skipped without shrinking the array, so each
					// skip leaves a null slot at its end.
					if (bullethurt.demList.Count > 0)
					{
						for (int i = 0; i < bullethurt.demList.Count; ++i)
						{
							GameObject go = bullethurt.demList[i];
							if (go == null)
							{
								continue;
							}
							BaseUnitAI ai = go.GetComponent<BaseUnitAI>();
							if (ai == null)
							{
								continue;
							}
							if (ai.isDead())
							{
								continue;
							}
							args[argi] = go;
							++argi;
						}
					}
					else if (bullethurt.target != null)
					{
						args[argi] = bullethurt.target;
						++argi;
					}
					luagm.ExcuGlobalLuaFunc(skill_perfab, args);
				}
			}

			Bullet_tg tgbulle = bullet.GetComponent<Bullet_tg>();
			if (tgbulle != null 
			    && roleAtt.eff_bindtargets != null && roleAtt.eff_bindtargets.Count > 0)
			{
				int bind_num = roleAtt.eff_bindtargets.Count;
				if (null != tgbulle)
				{
					if (tgbulle.bot_eff == null)
					{
						tgbulle.bot_eff = new System.Collections.Generic.List<string[]>();
					}
					// The list is cleared on every call, so when the channel condition below
					// fails, no bind effects remain from an earlier shot.
					tgbulle.bot_eff.Clear();
					System.Collections.Generic.List<string[]> bind_target_list = tgbulle.bot_eff;
					if (channel == 0 
					    || (channel == 1 && roleAtt.eff_hit_isloop == 1))
					{
						for (int i = 0; i < bind_num; ++i)
						{
							bind_target_list.Add(roleAtt.eff_bindtargets[i]);
						}
					}
				}
			}

			if (tgbulle != null)
			{
				tgbulle.bindTargetSE = roleAtt.strBindTargetSE;
			}

			bullet.GetComponent<Bullet_tg>().m_Att = roleAtt.attack;
			// The trigger is reset last, once damage, effects and attack values are in place.
			bullettrigeraoe.reset(baseBt, SkillStartPos);
		}
	}

	/// <summary>
	/// While baseBt is locked, the given effect object is moved to a different render layer;
	/// otherwise it is left unchanged.
	/// </summary>
	protected override void DaZhaoChuLi(GameObject effbt)
	{
		if(baseBt.isLocked)
		{
			ObjectManager.OnModificationLayer(effbt, 19, -1);	// 变更为第19层
		}
	}
	
}
