/*
 * Tracks a boss's shield value during a fight and switches the battle into a timed beating mode
 * when the shield breaks. SetTargetInfo reads shield, combo and damage thresholds from the monster
 * tables. UpdateBossSafeValueByCombo and UpdateBossSafeValueByHurt drain curBossValue, and at zero
 * BeatingTimeMode buffs the players, debuffs the boss, tints the screen and moves the camera. The
 * owner must call myUpdate each frame. It fires the delayed special effect, counts down the
 * beating window, calls ResetBeatingMode (which raises the shield for next time) and then runs a
 * cooldown during which shield updates are ignored.
 */
using UnityEngine;
using System.Collections;
using ResMgr;

public class BossFightBase : MonoBehaviour {
	/// <summary>
	/// Number of combo hits per shield drop; each time the count is reached, comBossSafeValue is
	/// taken off the shield.
	/// </summary>
	public int comValue { get; set; }

	public                  int   comBossSafeValue { get; set; }
	/// <summary>
	/// hurtPercent is the share of max HP that counts as one damage step, and hurtBossSafeValue is
	/// the shield removed per step; deltaHp is derived from hurtPercent.
	/// </summary>
	public                  int   hurtPercent      { get; set; }
	public                  int   hurtBossSafeValue { get; set; }
	/// <summary>
	/// bossSafeValue is the shield maximum shown on the bar, and curBossValue is the live value
	/// that combos and damage reduce.
	/// </summary>
	public                  int   bossSafeValue   { get; set; }
	/// <summary>
	/// Length in seconds of the beating window; Start replaces it with the BeatgameTime config
	/// value when one is present.
	/// </summary>
	public                  float beatingTime     = 10f;
	public                  float endTime         = 5f;
	public const            float c_fColdTime     = 5.0f;
	/// <summary>
	/// While true, SetTargetInfo ignores new targets; ResetBeatingMode clears it so the boss data
	/// is read again.
	/// </summary>
	protected               bool  getBoss;
	public                  int   nowCom;
	protected               BetterMain betMain;
	/// <summary>
	/// Amount the shield maximum grows on each ResetBeatingMode.
	/// </summary>
	public                  int         bossDeltaValue;
	public                  float       maxHp;
	public                  int         deltaHp;
	public                  int         allHurt;
	public                  float       curBossValue;
	public                  int         effectid;
	/// <summary>
	/// bossEffList keeps the boss debuff ids so ResetBeatingMode can remove them; effectIdList
	/// gathers every buff and debuff id applied, for IsBeatingEffectid.
	/// </summary>
	private                 int[]       bossEffList;
	public                  float       coldTime;
	public                  int         targetId;
	public                  GameObject  targetBoss;
	public                  GameObject  effctBgObj;
	public                  GameObject  effctBgObj2;
	public                  GameObject  sliderEffet;
	public                  GameObject  sliderEffetTxt;
	public                  GameObject  uiBgEffect;
	private                 ArrayList   effectIdList = new ArrayList();
	/// <summary>
	/// Seconds left until PlaySpecialEffect fires; only myUpdate counts it down, and 0 means
	/// nothing is pending.
	/// </summary>
	private                 float       m_fPlaySpeEff;
	/// <summary>
	/// Seconds the camera holds on the boss. This delays the special effect and slider, and
	/// lengthens the screen tint.
	/// </summary>
	public                  float       holdtm = 3.0f;
	public                  float       distance = 3.0f;
	public                  float       ht = 1.0f;
	public                  float       angle;
	/// <summary>
	/// waitFag is true while the beating window runs; waitintTime is the seconds elapsed in it.
	/// </summary>
	private                 bool        waitFag;
	private                 float       waitintTime;
	private                 bool        firstCnt;

	void Start() {
		if (betMain == null) {
			betMain = GetComponent<BetterMain>();
		}
		m_fPlaySpeEff = 0f;
		//读取击打游戏参数表
		CData_ParameterConfig_Element Ele = CData_ParameterConfig.GetInstance().GetValue_ByIndex("BeatgameTime");
		if (!Ele.GetError()) {
			if (!string.IsNullOrEmpty(Ele.m_Value)) {
				// InvariantCulture keeps a value such as "10.5" parsing the same under any locale.
				beatingTime = float.Parse(Ele.m_Value, System.Globalization.CultureInfo.InvariantCulture);
			}
		}
	}

	public void SetTargetInfo(GameObject target) {
		//弱点构建成功后  获取boss的信息
		if (target != null && !getBoss) {
			HeroProperty thero = target.GetComponent<HeroProperty>();
			if (thero ) {
				CData_Monster_Element Ele = CData_Monster.GetInstance().GetValue_ByID(thero.heroID);
				if (!Ele.GetError()) {
					CData_MonstermMurgalized_Element Ele1 = CData_MonstermMurgalized.GetInstance().GetValue_ByMurgalizedID(Ele.m_MurgalizedID);
					if (Ele1.GetError()) {
						return;
					}
					// The limit array needs at least two entries: [0] is the starting shield and
					// [1] the growth per reset. With fewer entries the boss is not taken.
					if (Ele1.m_BeatGameValueLimit.Length > 1) {
						targetId = thero.heroID;
						curBossValue = bossSafeValue = Ele1.m_BeatGameValueLimit[0];
						bossDeltaValue = Ele1.m_BeatGameValueLimit[1];
						// getBoss and the boss fields are set before the isDead check below, so a
						// boss that is already dead stays recorded but its view is not shown.
						getBoss = true;
						targetBoss = target;
						int[] bossHurtArr = Ele1.m_BeatGameHurt;
						if (bossHurtArr.Length > 1) {
							//safeValue
							hurtPercent = bossHurtArr[0];
							hurtBossSafeValue = bossHurtArr[1];
						}
						int[] bossComArr = Ele1.m_BeatGameCombo;
						if (bossComArr.Length > 1) {
							comValue = bossComArr[0];
							comBossSafeValue = bossComArr[1];
						}
						maxHp = (int) thero.maxHp;
						// The cast applies to maxHp before the integer division, so maxHp 2550
						// with hurtPercent 10 gives 2550/100 = 25, and 25*10 = 250.
						deltaHp = (int) thero.maxHp / 100 * hurtPercent;
						BaseUnitAI baseAI = targetBoss.GetComponent<BaseUnitAI>();
						if (baseAI.isDead()) {
							return;
						}
						UIBattleMain.Instance().SetBossView(true);
					}
				}
			}
		}
	}

	public void UpdateBossSafeValueByCombo() {
		// A really dead boss ends the mode with isdead true, which also drops targetBoss.
		if (targetBoss != null && targetBoss.GetComponent<BaseUnitAI>().isRealDead()) {
			//结束boss击打模式
			ResetBeatingMode(true);
			return;
		}
		if (isInColdTime()) {
			return;
		}
		nowCom += 1;
		// Example: comValue 5 and comBossSafeValue 10 on a shield of 30 take 10 off every fifth
		// combo, so the shield breaks on combo 15.
		if (nowCom == comValue) {
			curBossValue -= comBossSafeValue;
			int val = 0;
			if (curBossValue < 0) {
				val = 0;
			} else {
				val = (int) curBossValue;
			}
			UIBattleMain.Instance().SetBossSafeValue(val, bossSafeValue);
			nowCom = 0;
			if (curBossValue <= 0) {
				//进入boss击打模式
				BaseUnitAI baseAI = targetBoss.GetComponent<BaseUnitAI>();
				if (baseAI.isDead()) {
					return;
				}
				BeatingTimeMode();
			}
		}
	}

	public void UpdateBossSafeValueByHurt(int hurt) {
		if (targetBoss != null && targetBoss.GetComponent<BaseUnitAI>().isRealDead()) {
			//结束boss击打模式
			ResetBeatingMode(true);
			return;
		}
		if (isInColdTime()) {
			return;
		}
		allHurt += hurt;
		if (deltaHp > 0 && allHurt >= deltaHp) {
			// Example: deltaHp 250 and allHurt 600 give 2 steps, removing 2*hurtBossSafeValue; the
			// 100 left over carries to the next hit.
			int deltaPercent = allHurt / deltaHp;
			curBossValue -= deltaPercent * hurtBossSafeValue;
			allHurt -= deltaHp * deltaPercent;
			float val = 0f;
			if (curBossValue < 0) {
				val = 0;
			} else {
				val = curBossValue;
			}
			UIBattleMain.Instance().SetBossSafeValue(val, bossSafeValue);
			if (curBossValue <= 0) {
				//进入boss击打模式
				BaseUnitAI baseAI = targetBoss.GetComponent<BaseUnitAI>();
				if (baseAI.isDead()) {
					return;
				}
				BeatingTimeMode();
			}
		}
	}

	void shakeshake() {
		this.CancelInvoke("shakeshake");
		ShakeCamera comShake = BetterMain.m_comShakeCamera;
		comShake.SetShake(2);
	}

	/// <summary>
	/// Starts the beating sequence on a timeline counted from now. The camera shakes at 0.5s,
	/// PlaySpecialEffect follows at holdtm+0.5 via myUpdate, the slider effect at holdtm+1, and the
	/// tint lasts holdtm+beatingTime.
	/// </summary>
	public void BeatingTimeMode() {
		betMain.beatingMode = true;
		m_fPlaySpeEff = this.holdtm + 0.5f;
		this.Invoke("PlaySliderEffet", this.holdtm + 1.0f);
		UIBattleMain.Instance().LowerViewExit();
		GetObj("common_ui_beatgame_start");
		UIBattleMain.Instance().showBeating();
		this.Invoke("shakeshake", 0.5f);
		Color bc = new Color(0f, 0f, 0f);
		// Color takes components from 0 to 1, so the 8-bit values are divided by 255.
		bc.r = 172f / 255f;
		bc.g = 23f / 255f;
		bc.b = 23f / 255f;
		betMain.fillScreenColor(this.holdtm + beatingTime, bc, false);
		betMain.CloseScene(false);
		//boss buff
		if (targetBoss != null) {
			// Every player gets the hero table's beating buff, and its id is recorded once for
			// IsBeatingEffectid and later removal.
			foreach (BaseUnitAI baseAI in betMain.playerList) {
				HeroProperty heroPro = baseAI.GetComponent<HeroProperty>();
				CData_Hero_Element Ele = CData_Hero.GetInstance().GetValue_ByID(heroPro.heroID);
				if (!Ele.GetError()) {
					effectid = Ele.m_BeatGameBuffAdd;
					betMain.BaseAttackUnit(heroPro, heroPro, 0, 1, 0, effectid,0,0);
					if (!effectIdList.Contains(effectid)) {
						effectIdList.Add(effectid);
					}
				}
				RoleStates rs = baseAI.GetComponent<RoleStates>();
				if (!rs.enabled) {
					//如果是关的，则开
					rs.enabled = true;
				}
			}

			if (targetBoss) {
				HeroProperty heroPro = targetBoss.GetComponent<HeroProperty>();
				// Debuffs are applied only if the object still holds the boss picked in
				// SetTargetInfo.
				if (heroPro.heroID == targetId) {
					CData_Monster_Element Ele = CData_Monster.GetInstance().GetValue_ByID(targetId);
					if (!Ele.GetError()) {
						CData_MonstermMurgalized_Element Ele1 = CData_MonstermMurgalized.GetInstance().GetValue_ByMurgalizedID(Ele.m_MurgalizedID);
						if (!Ele1.GetError()) {
							bossEffList = Ele1.m_BeatGameDebuff;
							if (bossEffList.Length > 0) {
								for (int i = 0; i < bossEffList.Length; i++) {
									betMain.BaseAttackUnit(heroPro, heroPro, 0, 1, 0, bossEffList[i],0,0);
								    if (!effectIdList.Contains(bossEffList[i]))
								    {
								        effectIdList.Add(bossEffList[i]);
								    }
								}
							}
						}
					}
				}
			}
			
			// Player AI stays off during the camera intro; PlaySpecialEffect turns it back on.
			betMain.turnPlayerAI(false);
		}
		if (UISceneLoading.Instance != null) {
			UISceneLoading.Instance.BeatMusicTime(true);
		}
		//mycam
		betMain.gameCameraFadetoPos(targetBoss, this.holdtm, this.angle, distance, this.ht, true, false);
		betMain.startLockScr(null, this.holdtm + 0.5f);
	}

	/// <summary>
	/// Runs from Invoke at holdtm+1 and creates the bar effect only once; ResetBeatingMode destroys
	/// it.
	/// </summary>
	private void PlaySliderEffet() {
		this.CancelInvoke("PlaySliderEffet");
		if (sliderEffet == null) {
			sliderEffet = GetObj("common_ui_beatgame_downtimeeff", UIBattleMain.Instance().m_UIInfo.m_GameObject_BossBrokenBarEffpos.transform);
			ChangeRenderQueue.SetGoBeforeTarget(sliderEffet, UIBattleMain.Instance().m_UIInfo.m_Foreground_BossBrokenBar);
		}
	}

	/// <summary>
	/// Ends the beating mode. With isdead false (the window timed out) the boss stays targeted for
	/// another round; with true the target and boss view are dropped.
	/// </summary>
	public void ResetBeatingMode(bool isdead=false) {//isdead 角色是否死亡 true为死亡
		betMain.beatingMode = false;
		getBoss = false;
		//boss盾牌增加
		bossSafeValue = bossSafeValue + bossDeltaValue;
		curBossValue = bossSafeValue;
		UIBattleMain.Instance().Clear();
		UIBattleMain.Instance().SetBossShieldBrokenView(false);
		betMain.fillScreenColor(0, betMain.m_camBkColor, true);
		betMain.CloseScene(true);
		if (effctBgObj) {
			effctBgObj.SetActive(false);
		}
		GetObj("common_ui_beatgame_restorlight");
		if (sliderEffet) {
			GameObject.Destroy(sliderEffet);
		}
		if (sliderEffetTxt) {
			GameObject.Destroy(sliderEffetTxt);
		}
		if (uiBgEffect) {
			GameObject.Destroy(uiBgEffect);
		}

		// Each player gets 500 MP and an enabled RoleStates, and the beating buff state is
		// removed.
		for (int i = 0; i < betMain.playerList.Count; i++) {
			HeroProperty heroPro = betMain.playerList[i].GetComponent<HeroProperty>();
			heroPro.curMP = 500;
			RoleStates rs = betMain.playerList[i].GetComponent<RoleStates>();
			if (!rs.enabled) {
				//如果是关的，则开
				rs.enabled = true;
			}
			CData_Hero_Element Ele = CData_Hero.GetInstance().GetValue_ByID(heroPro.heroID);
			if (!Ele.GetError()) {
				betMain.scller.StateOut(Ele.m_BeatGameBuffAdd);
			}
		}
		if (targetBoss && bossEffList != null && bossEffList.Length > 0) {
			for (int i = 0; i < bossEffList.Length; i++) {
				betMain.scller.StateOut(bossEffList[i]);
			}
		}

		if (UISceneLoading.Instance != null) {
			UISceneLoading.Instance.BeatMusicTime(false);
		}
		if (isdead) {
			targetBoss = null;
			waitFag = false;
			UIBattleMain.Instance().SetBossView(false);
		}
	}

	/// <summary>
	/// Reached from myUpdate once m_fPlaySpeEff runs out. Setting waitFag starts the beating-window
	/// countdown there.
	/// </summary>
	private void PlaySpecialEffect() {
		waitFag = true;
		UIBattleMain.Instance().LowerViewEnter();
		betMain.turnPlayerAI(true);
		UIBattleMain.Instance().SetBossShieldBrokenView(true);
		if (uiBgEffect == null) {
			uiBgEffect = GetObj("common_ui_beatgame_bgeffect2");
		}
		if (effctBgObj == null) {
			effctBgObj = GetObj("common_ui_beatgame_bgeffect", betMain.gameObject.transform);
		}
		if (effctBgObj) {
			effctBgObj.SetActive(true);
		}
		this.Invoke("PlaySliderTxtEffect", 2.0f);
		Color bc = new Color(0f, 0f, 0f);
		bc.r = 26f / 255f;
		bc.g = 18f / 255f;
		bc.b = 18f / 255f;
		// A dark tint replaces the red one from BeatingTimeMode, for the same holdtm+beatingTime
		// span.
		betMain.fillScreenColor(this.holdtm + beatingTime, bc, false);
	}

	private void PlaySliderTxtEffect() {
		this.CancelInvoke("PlaySliderTxtEffect");
		if (sliderEffetTxt == null) {
			sliderEffetTxt = GetObj("common_ui_beatgame_downtimeeff_textidlel", UIBattleMain.Instance().m_UIInfo.m_GameObject_BossBrokenBarEffpos.transform);
			ChangeRenderQueue.SetGoBeforeTarget(sliderEffetTxt, UIBattleMain.Instance().m_UIInfo.m_Foreground_BossBrokenBar);
		}
	}

	/// <summary>
	/// Returns a new copy of the named resource prefab, or null if it is not loaded. With a parent
	/// it is placed at the parent's origin, and the prefab's PartoceSystemManager may move it onto
	/// a transform picked by the parent's BaseUnitAI.
	/// </summary>
	public GameObject GetObj(string name, Transform parentTran = null) {
		GameObject o = Game.ResourceManager.Instance.TryGetResObj(name) as GameObject;
		Transform targetTran = null;
		GameObject returnObj = null;
		if(o){
			returnObj = Object.Instantiate(o, o.transform.position, o.transform.rotation) as GameObject;
			returnObj.transform.localPosition = Vector3.zero;
			if (parentTran != null) {
				returnObj.transform.parent = parentTran;
				returnObj.transform.localPosition = Vector3.zero;
				PartoceSystemManager comPSM = o.GetComponent<PartoceSystemManager>();
				if (comPSM != null) {
					UnitySystemConf.PosEff Eff = comPSM.EffPosSet;
					BaseUnitAI enemyAI = parentTran.GetComponent<BaseUnitAI>();
					if (enemyAI!=null) {
						targetTran = enemyAI.PosDef2Transform(Eff);
					}
					if (targetTran != null) {
						//鉴于各个设计需求不同，这里从动态表中配置读取，区别处理
						if (comPSM.isFollowBip) {
							returnObj.transform.parent = targetTran;
						} else if (comPSM.isFollow) {
							returnObj.transform.parent = parentTran;
						}
					}
				}
			}
			return returnObj;
		}
		return null;
	}

	/// <summary>
	/// This is not a Unity message, so it runs only when other code passes it the frame delta.
	/// </summary>
	public void myUpdate(float dt) {
		if (m_fPlaySpeEff > 0) {
			m_fPlaySpeEff -= dt;
			if (m_fPlaySpeEff <= 0) {
				PlaySpecialEffect();
			}
		}
		if (targetBoss && betMain) {
			if (waitFag) {
				// The window counts only while the screen is not locked, so the camera intro set
				// by startLockScr is not counted.
				if (!betMain.isLockScr()) {//开场相机演出结束
					waitintTime += dt;
					if (waitintTime <= beatingTime) {
						UIBattleMain.Instance().SetBossBrokenValue(beatingTime - waitintTime, beatingTime);
					} else {
						firstCnt = false;
						waitintTime = 0.0f;
						waitFag = false;
						// When the window runs out the mode ends without death, and a c_fColdTime
						// cooldown starts.
						ResetBeatingMode();
						coldTime = c_fColdTime;
					}
				}
			} else {//演出结束之后的boss冷却过程
				if (!betMain.isLockScr() && isInColdTime()) {
					updateColdTime(dt);
				}
			}
		}
	}

	/// <summary>
	/// Linear search, so that other code can tell whether an effect id came from a beating mode.
	/// </summary>
	public bool IsBeatingEffectid(int effectid) {
		for (int i = 0; i < effectIdList.Count;i++ )
		{
			if ((int)effectIdList[i]==effectid)
		    {
		        return true;
		    }
		}
		return false;
	}

	bool isInColdTime() {
		return coldTime > 0;
	}

	void updateColdTime(float dt) {
		if (coldTime <= 0) {
			return;
		}
		coldTime -= dt;
		if (coldTime <= 0) {
			coldTime = 0.0f;
		}
		// The shield bar shows cooldown progress: with 2s left of 5 it shows 3 of 5.
		UIBattleMain.Instance().SetBossSafeValue(c_fColdTime - coldTime, c_fColdTime);
	}
}
