/*
 * Runs a reconnect panel that retries the server connection on a timer and then lets the player
 * retry by hand or exit to login. ActiveComplete resets the counter and the clock, so the first
 * Update sends a request at once because nReconnectionNum is zero. Every fSec seconds Update
 * closes any open socket and sends again until three requests have gone out. It then shows the
 * retry controls and stops the timer. Retry, ReconnectionOK and Exit all work through the shared
 * counter, and Close undoes the battle screen lock and releases the reconnect music.
 */
using System;
using UnityEngine;

internal class CReconnection : UIBasePanel
{
	public static CReconnection _Script;

	public GameObject m_UIView;

	public UI_ReLoadingUI m_UIinfo;

	/// <summary>
	/// Realtime clock value at the last send. Update compares it with fSec, and
	/// realtimeSinceStartup is not affected by Time.timeScale.
	/// </summary>
	private float fTimeTemp;

	/// <summary>
	/// Requests sent in the current automatic round. Zero makes Update send at once, and reaching 3
	/// ends the round.
	/// </summary>
	public int nReconnectionNum;

	private float fSec = 10f;

	private bool bStartTime = true;

	protected BetterMain baseBt;

	private GameObject musicobj;

	private string musicname = string.Empty;

	public CReconnection(FrameID id, global::Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
		CReconnection._Script = this;
	}

	public override void Active(object arg)
	{
		UnitySystemConf.GameBaseAll.m_bIsReconnect = false;
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		this.Creat();
		base.ActiveComplete();
		this.ShowUI();
		this.fTimeTemp = Time.realtimeSinceStartup;
		this.bStartTime = true;
		// Zero makes the next Update send the first request immediately.
		this.nReconnectionNum = 0;
	}

	public void Creat()
	{
		if (!base.BeCreate)
		{
			this.m_UIView = this.FrameObj;
			this.Initialization();
		}
	}

	private void Initialization()
	{
		this.m_UIinfo = this.m_UIView.GetComponent<UI_ReLoadingUI>();
		this.m_UIinfo.transform.localPosition = new Vector3(0f, 0f, -2000f);
		UIEventListener.Get(this.m_UIinfo.m_Button_Retry).onClick = new UIEventListener.VoidDelegate(this.Retry);
		UIEventListener.Get(this.m_UIinfo.m_Button_Exit).onClick = new UIEventListener.VoidDelegate(this.Exit);
		this.musicname = MusicPlayer.GetGameMusicName(MusicPlayer.MuscicType.MT_RECONNECT);
		// Music starts only if a name is configured and this panel is not already holding a music
		// object.
		if (!string.IsNullOrEmpty(this.musicname) && this.musicobj == null)
		{
			this.musicobj = MusicPlayer.StartPlayMusic(this.musicname, false, 1f, true);
		}
		this.m_UIinfo.m_Waiting.SetActive(false);
		this.m_UIinfo.m_Exit.SetActive(false);
		this.m_UIinfo.m_Retry.SetActive(false);
		CData_AttributeName_Element value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("ConnectingRetryTip");
		if (!value_ByIndex_AttributeName.GetError())
		{
			// The text table stores line breaks as the two characters "/n", and they are turned
			// into real newlines here.
			this.m_UIinfo.m_Label_RetryTip.text = value_ByIndex_AttributeName.m_Name.Replace("/n", "\n");
		}
		this.baseBt = BetterMain.s_BattleInst;
	}

	public void ReconnectionOK()
	{
		this.nReconnectionNum = 0;
		this.bStartTime = false;
		this.Close();
	}

	private void SendReconnection()
	{
		this.nReconnectionNum++;
		GameAllEx.Instance.SendReconnection();
	}

	private void Retry(GameObject go)
	{
		this.SendReconnection();
		this.m_UIinfo.m_Retry.SetActive(false);
		this.m_UIinfo.m_Sprite_juhua.gameObject.SetActive(true);
		this.m_UIinfo.m_Label_Tips.gameObject.SetActive(true);
		this.bStartTime = true;
		if (!string.IsNullOrEmpty(this.musicname) && this.musicobj == null)
		{
			this.musicobj = MusicPlayer.StartPlayMusic(this.musicname, false, 1f, true);
		}
		// Resetting after the send makes the next Update send once more and restart the clock. A
		// manual retry therefore sends twice in a row and then begins a fresh round of timed
		// sends.
		this.nReconnectionNum = 0;
	}

	private void Exit(GameObject go)
	{
		GameAllEx.Instance.GotoLoginScene();
		this.Close();
	}

	private void ShowUI()
	{
		UIButton retryButton = this.m_UIinfo.m_Button_Retry.GetComponent<UIButton>();
		if (retryButton != null)
		{
			// Manual retry is disabled in the home, none and newbie-battle scene types, leaving
			// only Exit there.
			bool isRetryBlocked = UISceneLoading.Instance.m_SceneType == SceneType.home || UISceneLoading.Instance.m_SceneType == SceneType.none || UISceneLoading.Instance.m_SceneType == SceneType.newbieBattle;
			retryButton.isEnabled = !isRetryBlocked;
		}
		this.m_UIinfo.m_Retry.SetActive(false);
		if (UISceneLoading.Instance.m_SceneType == SceneType.battle && this.baseBt)
		{
			// Locked here and unlocked in Close under the same battle-scene check.
			this.baseBt.startTutorilLockScr();
		}
	}

	public override void DeActive()
	{
		base.DeActive();
	}

	public void Close()
	{
		if (UISceneLoading.Instance.m_SceneType == SceneType.battle && this.baseBt)
		{
			this.baseBt.endTutorilLockScr();
		}
		if (this.musicobj != null)
		{
			MusicPlayer.DestoryMusic(this.musicobj);
		}
		this.DeActive();
	}

	public override void Update()
	{
		// This check runs every frame whatever bStartTime is.
		if (this.nReconnectionNum == 0)
		{
			this.fTimeTemp = Time.realtimeSinceStartup;
			this.SendReconnection();
		}
		if (this.bStartTime && Time.realtimeSinceStartup - this.fTimeTemp > this.fSec)
		{
			this.fTimeTemp = Time.realtimeSinceStartup;
			// With fSec at 10, send 1 happens at about 0 s, send 2 at about 10 s and send 3 at
			// about 20 s, and at about 30 s the retry controls appear.
			if (3 == this.nReconnectionNum)
			{
				this.bStartTime = false;
				this.m_UIinfo.m_Retry.SetActive(true);
				this.m_UIinfo.m_Sprite_juhua.gameObject.SetActive(false);
				this.m_UIinfo.m_Label_Tips.gameObject.SetActive(false);
				if (this.musicobj != null)
				{
					MusicPlayer.DestoryMusic(this.musicobj);
				}
			}
			else
			{
				// Drops a still-open socket so the next request starts from a closed connection.
				if (UnitySystemConf.GameBaseAll.mjfSorket.IsConnet())
				{
					UnitySystemConf.GameBaseAll.mjfSorket.Closed();
				}
				this.SendReconnection();
			}
		}
	}
}
