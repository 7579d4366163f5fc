/*
 * Runs a click-through dialogue made of numbered stages: each stage shows a speaker name, a line
 * of text and an optional 3D model anchored on the left or the right. Start stores the callback
 * and talk id and activates the frame; the first ActiveComplete after that calls InitTalk and
 * ShowDiag, which read the stage count and show stage curTalk. Each click hides the previous
 * stage's model and advances curTalk, then either closes the panel or shows the next stage,
 * sometimes after an exit tween. Models load asynchronously and are cached in dic by model key
 * until DestroyTalk. DeActive tears everything down and then calls m_pTalkFnsh with the talk id.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

class ShowTalk : UIBasePanel
{
	//播放完成函数的定义
	public delegate void OnTalkFinish(int talkid);

	public OnTalkFinish m_pTalkFnsh = null;

    /// <summary>
    /// The constructor assigns this, so it points at the most recently constructed panel.
    /// </summary>
    public static ShowTalk Instance = null;

	public ShowTalk(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
        Instance = this;
        this.bHistory = true;
	}

	/// <summary>
	/// Model cache keyed by a stage's m_Model string. Values are live clones parented under the
	/// left or right anchor. A speaker who returns in a later stage reuses the same clone, which
	/// DestroyTalk destroys.
	/// </summary>
	public Dictionary<string, GameObject> dic = null;
	/// <summary>
	/// The clone most recently created or reused by CreateModel; playAction animates this object.
	/// </summary>
	public GameObject goclone = null;

	//提供对象
	public static GameObject mTalk = null;
	//对话数目
	public static int mTalkNum = 0;

    public UI_TalkUI mUITalk = null;

	//对话当前进度
	public int curTalk = 1;
    /// <summary>
    /// mTalkID is set by ShowDiag and used by all stage lookups. mTalkid is set by Start and handed
    /// to ShowDiag from ActiveComplete, so the lookups use the new id only after activation
    /// completes.
    /// </summary>
    public int mTalkID = 0;
	int mTalkid = 0;

	protected override void InitView()
	{
		base.InitView();

		mTalk = frameObj;
        mUITalk = mTalk.GetComponent<UI_TalkUI>();
		// A click anywhere on the frame advances the dialogue.
		UIEventListener.Get(frameObj).onClick = OnClick;

        SetScreenAdapt();
	}

    private bool bInitScreenAdapt = false;
    private Vector3 frameObjVec3;
    /// <summary>
    /// Returns without moving the frame when camera FOV adaptation is used without full screen.
    /// Otherwise it offsets the frame from the position cached on the first call, so repeated calls
    /// do not accumulate. For example, an original y of 0 with m_fAdaptDeltaY 20 always gives y
    /// -20.
    /// </summary>
    public override void SetScreenAdapt()
    {
        ScreenAdapt stScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!stScreenAdapt.m_bUseFullScreen && stScreenAdapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            frameObjVec3 = frameObj.transform.localPosition;
        }

        float fX = frameObjVec3.x;
        float fY = frameObjVec3.y - stScreenAdapt.m_fAdaptDeltaY;
        float fZ = frameObjVec3.z;
        frameObj.transform.localPosition = new Vector3(fX, fY, fZ);
    }

	//开始对话
	private bool IsShowDiag = true;
	/// <summary>
	/// Returns false without activating when stage curTalk (normally 1) is missing. Otherwise it
	/// activates the frame and returns true only if stage 1 has a nonzero m_TalkID. The dialogue
	/// itself is built later in ActiveComplete.
	/// </summary>
	public bool Start(int Talkid,OnTalkFinish fnsh)
	{
		m_pTalkFnsh = fnsh;
        
        mTalkid = Talkid;
        
		CData_Talk_Element eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkid, curTalk);
		if (eTalk.GetError())
		{
			return false;
		}
        
		Mgr.UI.Active(FrameID.FRAME_TALK, null);
		if (CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(Talkid, 1).m_TalkID != 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		if (IsShowDiag)
		{
			InitTalk();
			ShowDiag(mTalkid);
			IsShowDiag = false;
		}
	}

	/// <summary>
	/// Replaces the cache with an empty dictionary; clones from the earlier cache are not destroyed
	/// here.
	/// </summary>
	public void InitTalk()
	{
		if (dic != null)
		{
			dic.Clear();
		}
		dic = new Dictionary<string, GameObject>();
	}
	

	/// <summary>
	/// The order matters. OnFinished runs on the current stage, then DestroyTalk clears the models
	/// and counters, and the callback runs last. DestroyTalk leaves mTalkID untouched, so the
	/// callback still receives the id that just ended.
	/// </summary>
	public override void DeActive()
	{
		base.DeActive();
        OnFinished();
		DestroyTalk();
        
		if (m_pTalkFnsh != null)
			m_pTalkFnsh(mTalkID);
	}

	/// <summary>
	/// Shows stage curTalk: hides the previous stage's model, fills the labels, and requests the
	/// model. It is reached directly from ShowNextTalk or as the finish handler of an exit tween.
	/// </summary>
	private void OnFinished()
	{
		ResetModelState();
		CData_Talk_Element eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk);
		if (eTalk.GetError())
		{
			return;
		}

        SetTalkData();
		OnCreatePlayer(eTalk);
	}

    /// <summary>
    /// Hides the model used by stage curTalk - 1, if that stage exists and its model is cached.
    /// When the same speaker continues, CreateModel reactivates the cached clone.
    /// </summary>
    private void ResetModelState()
	{
		CData_Talk_Element eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk - 1);
		if (eTalk.GetError())
		{
			return;
		}
		if (dic.ContainsKey(eTalk.m_Model))
		{
			dic[eTalk.m_Model].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Destroys every cached clone and resets curTalk to 1 and mTalkNum to 0, so the next Start
	/// begins at the first stage.
	/// </summary>
	public void DestroyTalk()
	{
		IsShowDiag = true;
		if (dic != null)
		{
			foreach (GameObject v in dic.Values)
			{
				UnityEngine.Object.Destroy(v);
			}
			dic.Clear();
		}
		curTalk = 1;
		mTalkNum = 0;
	}

	/// <summary>
	/// With 3 stages, clicks move curTalk to 2, then 3, then 4; the dialogue counts as finished at
	/// 4.
	/// </summary>
	public bool IsTalkFinished()
	{
		return curTalk > mTalkNum;
	}
	/// <summary>
	/// Hides the earlier model before incrementing, then either closes the panel through DeActive
	/// or moves on to the next stage.
	/// </summary>
	public void OnClick(GameObject go)
	{
		ResetModelState();
		
		curTalk++;
		if (IsTalkFinished())
		{
			DeActive();
			return;
		}

        ShowNextTalk();
	}


    /// <summary>
    /// Compares the model key of stage curTalk with that of curTalk - 1. At stage 1 there is no
    /// previous stage, so it is treated as the same speaker. A missing stage returns without
    /// showing anything.
    /// </summary>
    public void ShowNextTalk()
    {
        bool bSameModel = true;
        CData_Talk_Element eTalk = null;
        CData_Talk_Element eCurTalk = null;
        if (curTalk > 1)
        {
            eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk);
            if (eTalk.GetError())
            {
                return;
            }

            eCurTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk-1);
            if (eCurTalk.GetError())
            {
                return;
            }

            bSameModel = eTalk.m_Model == eCurTalk.m_Model;
            
        }

        // Only when the speaker changes is the old model's exit tween (group 1) played; its finish
        // calls OnFinished to show the next stage. With the same speaker OnFinished is called
        // directly.
        if (!bSameModel && curTalk > 1 && eCurTalk != null)
        {
            // Only the outgoing speaker's side anchor is active, so its exit tween is visible.
            mUITalk.m_LeftModelOutPos.SetActive(1 == eCurTalk.m_ModelPos);
            mUITalk.m_RightModelOutPos.SetActive(2 == eCurTalk.m_ModelPos);
            SetAnimPlayByGroup(eCurTalk, 1);
        }
        else
        {
            OnFinished();
        }
    }

    /// <summary>
    /// Disables every TweenPosition on the anchor for the stage's side, then restarts from the
    /// beginning those whose tweenGroup matches. Group 0 is the entrance played by CreateModel;
    /// group 1 is the exit and also registers OnFinished. A model position other than 1 or 2 plays
    /// nothing.
    /// </summary>
    public void SetAnimPlayByGroup(CData_Talk_Element eTalk, int group)
    {
        TweenPosition[] tween = null;
        if (eTalk.m_ModelPos == 1)
        {
            tween = mUITalk.m_LeftModelOutPos.GetComponents<TweenPosition>();
        }
        else if (eTalk.m_ModelPos == 2)
        {
            tween = mUITalk.m_RightModelOutPos.GetComponents<TweenPosition>();
        }

        if (tween == null)
        {
            return;
        }

        for (int i = 0; i < tween.Length; i++)
        {
            tween[i].enabled = false;
            if (tween[i].tweenGroup == group)
            {
                if (group == 1)
                {
                    EventDelegate.Add(tween[i].onFinished, OnFinished);
                }
                tween[i].enabled = true;
                tween[i].ResetToBeginning();
                tween[i].PlayForward();
            }
        }
    }

	/// <summary>
	/// Does nothing if the clip named m_Action is absent. Action type 1 loops and every other type
	/// plays once. Type 2 additionally queues a looping "fight_idle" after the action when that
	/// clip exists.
	/// </summary>
	private void playAction(CData_Talk_Element eTalk)
	{
		if (!goclone.animation[eTalk.m_Action])
			return;

		WrapMode mode = WrapMode.Once;
        switch (eTalk.m_ActionType)
        {
            case 0:
                mode = WrapMode.Once;
                break;
            case 1:
                mode = WrapMode.Loop;
                break;
            default:
                break;
        }

		goclone.animation[eTalk.m_Action].wrapMode = mode;
		goclone.animation.Play(eTalk.m_Action);

		if (eTalk.m_ActionType == 2 && goclone.animation["fight_idle"])
		{
			goclone.animation["fight_idle"].wrapMode = WrapMode.Loop;
			goclone.animation.PlayQueued("fight_idle");
		}
	}

	/// <summary>
	/// The resource manager calls this when a load finishes. The loaded object is used only if its
	/// name matches the model name for the current stage, so a load for a stage that has already
	/// been left is ignored.
	/// </summary>
	void CreateModel(UnityEngine.Object obj)
	{
		if (null == obj)
		{
			return;
		}

		CData_Talk_Element eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk);
		if (eTalk.GetError())
		{
			return;
		}
        string szModelName = GetModelName(eTalk);
        if (szModelName != obj.name)
        {
            return;
        }
		// A model key of "0" means the stage has no model.
		if (!IsTalkFinished() && eTalk.m_Model!= "0")
		{
			if (!dic.ContainsKey(eTalk.m_Model))
			{
				goclone = (GameObject)UnityEngine.Object.Instantiate(obj);
                // Scales the prefab's own scale; for example, zoom 1.5 on (1,1,1) gives
                // (1.5,1.5,1.5).
                goclone.transform.localScale = eTalk.m_ModelZoom * goclone.transform.localScale;
                //Layer改成GameUI
                int gameUI = LayerMask.NameToLayer("GameUI");
                ComFunc.ChangeLayer(goclone, false, gameUI);
				// The cache key is m_Model even when GetModelName loaded a fashion model under a
				// different name.
				dic.Add(eTalk.m_Model, goclone);
				goclone.transform.eulerAngles = new Vector3(0, eTalk.m_RotateValue, 0);

				if (eTalk.m_ModelPos == 1)
				{
					mUITalk.m_LeftModelOutPos.SetActive(true);
                    goclone.transform.eulerAngles = new Vector3(0, eTalk.m_RotateValue, 0);
					goclone.transform.parent = mUITalk.m_LeftModelOutPos.transform;
				}
				else if (eTalk.m_ModelPos == 2)
				{
					mUITalk.m_RightModelOutPos.SetActive(true);
                    goclone.transform.eulerAngles = new Vector3(0, eTalk.m_RotateValue, 0);
					goclone.transform.parent = mUITalk.m_RightModelOutPos.transform;
				}
				// Zeroing the local position after parenting places the model on the anchor's
				// origin.
				goclone.transform.localPosition = Vector3.zero;
			}
			else
			{
				goclone = dic[eTalk.m_Model];
                goclone.gameObject.SetActive(true);
                goclone.transform.eulerAngles = new Vector3(0, eTalk.m_RotateValue, 0);
			}

			SetAnimPlayByGroup(eTalk, 0);

			playAction(eTalk);
		}
	}

    /// <summary>
    /// A stage name of "player" shows the player's name, and every "player" inside the text is
    /// replaced with it. m_ModelPos 1 fills the first label pair and 2 fills the second, and only
    /// that side's text group and model anchor stay active.
    /// </summary>
    public void SetTalkData()
    {
        CData_Talk_Element eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk);
        if (eTalk.GetError())
        {
            return;
        }

        string szName = eTalk.m_Name;
        if (eTalk.m_Name == "player")
        {
            szName = UnitySystemConf.SystemData.m_strName;
        }

        if (eTalk.m_ModelPos == 1)
        {
            mUITalk.m_Label_name.text = szName;
            mUITalk.m_Label_text.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
            mUITalk.m_Label_text.text = eTalk.m_TalkString.Replace("player", UnitySystemConf.SystemData.m_strName);
        }
        else if (eTalk.m_ModelPos == 2)
        {
            mUITalk.m_Label_name2.text = szName;
            mUITalk.m_Label_text2.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
            mUITalk.m_Label_text2.text = eTalk.m_TalkString.Replace("player", UnitySystemConf.SystemData.m_strName);
        }
        mUITalk.m_TalkGroup1.SetActive(1 == eTalk.m_ModelPos);
        mUITalk.m_TalkGroup2.SetActive(2 == eTalk.m_ModelPos);

        mUITalk.m_LeftModelOutPos.SetActive(1 == eTalk.m_ModelPos);
        mUITalk.m_RightModelOutPos.SetActive(2 == eTalk.m_ModelPos);
    }

	/// <summary>
	/// Loads by the resolved model name and passes CreateModel as the completion callback.
	/// </summary>
	public void OnCreatePlayer(CData_Talk_Element eTalk)
	{
		if (eTalk.m_Model!= "0")
		{
            string szModelName = GetModelName(eTalk);
            Game.ResourceManager.Instance.TryGetResObj(szModelName, CreateModel, null, true, true, ResMgr.Resource.UFResUseType.UFResUse_Mut);
		}
	}

    //获取正确的模型名字
    public string GetModelName(CData_Talk_Element eTalk)
    {
        string szModelName = eTalk.m_Model;
        if (szModelName != "0" && eTalk.m_Name.Contains("player") && UnitySystemConf.SystemData.m_stFashion.m_ucFashionID > 0)
        {
            CData_Suit_Element eSuit = CData_Suit.GetInstance().GetValue_BySuitID(UnitySystemConf.SystemData.m_stFashion.m_ucFashionID);
            if (!eSuit.GetError() && eSuit.m_UnitName.Length > 1)
            {
                szModelName = eSuit.m_UnitName;
            }
        }
        return szModelName;
    }


	//对话内容
	public void ShowDiag(int TalkID)
	{
        mTalkID = TalkID;
		Dictionary<int, CData_Talk_Element> vecDiag = CData_Talk.GetInstance().GetValue_ByTalkID(TalkID);
		if (vecDiag.Count == 0)
		{
			return;
		}

		mTalkNum = vecDiag.Count;
		if (!IsTalkFinished())
		{
			CData_Talk_Element eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk);
			if (eTalk.GetError())
			{
				return;
			}
            SetTalkData();
			OnCreatePlayer(eTalk);
		}
	}
}
