/*
 * Drives the legacy Animation component on its own GameObject for hero and shop characters. For
 * heroes, SetRoleAnimation stores clip names and PlayAnimation starts an endless cycle: a looping
 * idle for 10 to 20 random seconds, then a one-shot action. PlayOneTime interrupts that cycle on a
 * touch and resumes it later. For the shop character, SetShopGirlAnim plays a welcome clip, then
 * starts an endless loop of special idle and plain idle, which the buy clip interrupts and
 * restarts. Several steps are scheduled with Invoke by method name, so renaming PlayNext, PlayIdle
 * or ResetUpdateState breaks them silently.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoleAnimation : MonoBehaviour
{
	/// <summary>
	/// When true, the free clip names are always used and the main ones are ignored.
	/// </summary>
	public bool IsReplace;

	/// <summary>
	/// Set to 1 by PlayOneTime and back to 0 three seconds later by ResetUpdateState.
	/// </summary>
	public int touchCnt;

	public string welcomeAni = string.Empty;

	public string special = string.Empty;

	public string idle = string.Empty;

	public string buyok = string.Empty;

	/// <summary>
	/// Number of special-idle lengths that SpecialAnimation waits before switching. Zero or less
	/// means one length.
	/// </summary>
	public int loopCnt = 3;

	public int roleId
	{
		get;
		set;
	}

	public string roleName
	{
		get;
		set;
	}

	public string mainIdle
	{
		get;
		set;
	}

	public string mainAction
	{
		get;
		set;
	}

	public string freeIdle
	{
		get;
		set;
	}

	public string freeAction
	{
		get;
		set;
	}

	public float rotationFX
	{
		get;
		set;
	}

	/// <summary>
	/// Raised by CreateRoleAnimation after its main action has run its full length.
	/// </summary>
	public event AnimationOver animationOver;

	/// <summary>
	/// Only stores the names. Playback starts with PlayAnimation.
	/// </summary>
	public void SetRoleAnimation(int heroId, string mainidle, string mainaction, string freeidle, string freeaction, string name, float rotationFix, bool replace)
	{
		this.roleId = heroId;
		this.roleName = name;
		this.mainIdle = mainidle;
		this.mainAction = mainaction;
		this.freeIdle = freeidle;
		this.freeAction = freeaction;
		this.rotationFX = rotationFix;
		this.IsReplace = replace;
	}

	public void PlayAnimation(int heroId)
	{
		if (base.gameObject && base.gameObject.activeSelf)
		{
			// Starts only while the object is active, and each call starts its own cycle.
			base.StartCoroutine(this.AutoPlayAnimation(heroId));
		}
	}

	private IEnumerator AutoPlayAnimation(int heroId)
	{
		while (base.gameObject != null && base.gameObject.activeSelf)
		{
			string action = this.freeIdle;
			string action2 = this.freeAction;
			// A main clip is used only when replacement is off and the clip exists. Otherwise the
			// free clip is used, and fight_idle is used if that is missing too.
			if (!this.IsReplace && base.gameObject.animation[this.mainIdle])
			{
				action = this.mainIdle;
			}
			if (!this.IsReplace && base.gameObject.animation[this.mainAction])
			{
				action2 = this.mainAction;
			}
			if (base.gameObject.animation[action])
			{
				base.gameObject.animation[action].wrapMode = WrapMode.Loop;
				base.gameObject.animation.Play(action);
			}
			else if (base.gameObject.animation["fight_idle"])
			{
				base.gameObject.animation["fight_idle"].wrapMode = WrapMode.Loop;
				base.gameObject.animation.Play("fight_idle");
			}
			// This wait runs in every pass, so the loop never spins within one frame even when no
			// clip exists.
			yield return new WaitForSeconds(UnityEngine.Random.Range(10f, 20f));
			// The one-shot action is skipped if it is already playing, and the loop returns to the
			// idle.
			if (!base.gameObject.animation.IsPlaying(action2) && base.gameObject.animation[action2])
			{
				base.gameObject.animation.Play(action2);
				base.gameObject.animation[action2].wrapMode = WrapMode.Once;
				yield return new WaitForSeconds(base.gameObject.animation[action2].length);
			}
			else if (!base.gameObject.animation.IsPlaying(action2) && base.gameObject.animation["fight_idle"])
			{
				base.gameObject.animation.Play("fight_idle");
				base.gameObject.animation["fight_idle"].wrapMode = WrapMode.Once;
				yield return new WaitForSeconds(base.gameObject.animation["fight_idle"].length);
			}
		}
		yield break;
	}

	public void PlayOneTime()
	{
		this.touchCnt = 1;
		base.Invoke("ResetUpdateState", 3f);
		string actionName = this.freeAction;
		if (!this.IsReplace && base.gameObject.animation[this.mainAction])
		{
			actionName = this.mainAction;
		}
		// If the action is missing or already playing, nothing is stopped and the idle cycle
		// carries on.
		if (!base.gameObject.animation.IsPlaying(actionName) && base.gameObject.animation[actionName])
		{
			// Stops the idle cycle and every other coroutine on this component. PlayNext restarts
			// the cycle after the action's length.
			base.StopAllCoroutines();
			base.gameObject.animation[actionName].wrapMode = WrapMode.Once;
			base.gameObject.animation.Play(actionName);
			base.Invoke("PlayNext", base.gameObject.animation[actionName].length);
		}
	}

	private void PlayNext()
	{
		// Dropping any other pending PlayNext means only one cycle is restarted here.
		base.CancelInvoke("PlayNext");
		base.StartCoroutine(this.AutoPlayAnimation(this.roleId));
	}

	private void ResetUpdateState()
	{
		base.CancelInvoke("ResetUpdateState");
		this.touchCnt = 0;
	}

	public void PlayNormalAnimation(string mainAction, string mainIdle)
	{
		base.StartCoroutine(this.CreateNormalAnimation(mainAction, mainIdle));
	}

	private IEnumerator CreateNormalAnimation(string mainAction, string mainIdle)
	{
		// If the action is missing or already playing, this goes straight to the looping idle.
		if (!base.gameObject.animation.IsPlaying(mainAction) && base.gameObject.animation[mainAction])
		{
			base.gameObject.animation[mainAction].wrapMode = WrapMode.Once;
			base.gameObject.animation.Play(mainAction);
			yield return new WaitForSeconds(base.gameObject.animation[mainAction].length);
		}
		if (base.gameObject.animation[mainIdle])
		{
			base.gameObject.animation[mainIdle].wrapMode = WrapMode.Loop;
			base.gameObject.animation.CrossFade(mainIdle);
		}
		yield break;
	}

	public void PlayRoleAnimation(string mainAction, string mainIdle, GameObject mainObj = null, GameObject idleObj = null)
	{
	}

	private IEnumerator CreateRoleAnimation(string mainAction, string mainIdle, GameObject mainObj, GameObject idleObj)
	{
		if (!base.gameObject.animation.IsPlaying(mainAction) && base.gameObject.animation[mainAction])
		{
			base.gameObject.animation[mainAction].wrapMode = WrapMode.Once;
			base.gameObject.animation.Play(mainAction);
			// While the action plays, idleObj is hidden and mainObj is shown. The swap reverses
			// when the idle starts.
			if (idleObj != null)
			{
				idleObj.SetActive(false);
			}
			if (mainObj != null)
			{
				mainObj.SetActive(true);
			}
			yield return new WaitForSeconds(base.gameObject.animation[mainAction].length);
			if (this.animationOver != null)
			{
				this.animationOver();
			}
		}
		if (base.gameObject.animation[mainIdle])
		{
			if (mainObj != null)
			{
				mainObj.SetActive(false);
			}
			if (idleObj != null)
			{
				idleObj.SetActive(true);
			}
			base.gameObject.animation[mainIdle].wrapMode = WrapMode.Loop;
			base.gameObject.animation.CrossFade(mainIdle);
		}
		yield break;
	}

	public void OnAnimationOver(AnimationOver e)
	{
		this.animationOver += e;
	}

	public void EndAnimationOver(AnimationOver e)
	{
		this.animationOver -= e;
	}

	public void PlayOnceAnimation(string animation, WrapMode mode = WrapMode.Loop)
	{
		// The default mode is Loop. A clip that is already playing is stopped along with every
		// other clip and replayed from the start.
		if (!base.gameObject.animation.IsPlaying(animation) && base.gameObject.animation[animation])
		{
			base.gameObject.animation[animation].wrapMode = mode;
			base.gameObject.animation.Play(animation);
		}
		else if (base.gameObject.animation[animation])
		{
			base.gameObject.animation.Stop();
			base.gameObject.animation[animation].wrapMode = mode;
			base.gameObject.animation.Play(animation);
		}
	}

	public void PlayCrossFadeOnceAnimation(string animation)
	{
		if (!base.gameObject.animation.IsPlaying(animation) && base.gameObject.animation[animation])
		{
			// Does nothing if the clip is already playing, so a repeat call does not restart the
			// fade.
			base.gameObject.animation[animation].wrapMode = WrapMode.Loop;
			base.gameObject.animation.CrossFade(animation);
		}
	}

	public void SetShopGirlAnim(string welcome, string mainIdle, string mainSpecialIdle, string buyAni)
	{
		this.buyok = buyAni;
		this.idle = mainIdle;
		this.special = mainSpecialIdle;
		this.welcomeAni = welcome;
		// The stored names are read later by PlayIdle, which the welcome clip schedules.
		this.PlayShopWelcomAni();
	}

	public void PlayShopBuyOKAni()
	{
		// Stops the running special and idle loop first. If the buy clip is missing, that loop
		// stays stopped.
		base.StopAllCoroutines();
		if (base.gameObject.animation && !base.gameObject.animation.IsPlaying(this.buyok) && base.gameObject.animation[this.buyok])
		{
			base.gameObject.animation[this.buyok].wrapMode = WrapMode.Once;
			base.gameObject.animation.Play(this.buyok);
			float length = base.gameObject.animation[this.buyok].length;
			// PlayIdle is called by name after the clip's length and restarts the special and idle
			// loop.
			base.Invoke("PlayIdle", length);
		}
	}

	public void PlayShopWelcomAni()
	{
		// If the welcome clip is missing or already playing, PlayIdle is never scheduled and the
		// loop does not start.
		if (!base.gameObject.animation.IsPlaying(this.welcomeAni) && base.gameObject.animation[this.welcomeAni])
		{
			base.gameObject.animation[this.welcomeAni].wrapMode = WrapMode.Once;
			base.gameObject.animation.Play(this.welcomeAni);
			float length = base.gameObject.animation[this.welcomeAni].length;
			base.Invoke("PlayIdle", length);
		}
	}

	private void PlayIdle()
	{
		// Cancelling first means pending calls from both the welcome clip and the buy clip start
		// only one loop.
		base.CancelInvoke("PlayIdle");
		this.PlaySpecialAnimation(this.special, this.idle);
	}

	public void PlaySpecialAnimation(string mainSpecialIdle, string mainIdle)
	{
		base.StartCoroutine(this.SpecialAnimation(mainSpecialIdle, mainIdle));
	}

	private IEnumerator SpecialAnimation(string mainSpecialIdle, string mainIdle)
	{
		// Runs until StopAllCoroutines is called or the object is deactivated or destroyed.
		for (;;)
		{
			if (!base.gameObject.animation.IsPlaying(mainSpecialIdle) && base.gameObject.animation[mainSpecialIdle])
			{
				base.gameObject.animation[mainSpecialIdle].wrapMode = WrapMode.Loop;
				base.gameObject.animation.Play(mainSpecialIdle);
				float timeLen = base.gameObject.animation[mainSpecialIdle].length;
				if (this.loopCnt > 0)
				{
					// A 2 s clip with loopCnt at 3 waits 6 s.
					timeLen *= (float)this.loopCnt;
				}
				yield return new WaitForSeconds(timeLen);
			}
			if (base.gameObject.animation[mainIdle])
			{
				base.gameObject.animation[mainIdle].wrapMode = WrapMode.Once;
				base.gameObject.animation.CrossFade(mainIdle);
				yield return new WaitForSeconds(base.gameObject.animation[mainIdle].length);
			}
			else
			{
				// Waiting one frame keeps the loop from spinning when the idle clip is missing.
				yield return null;
			}
		}
	}
}
