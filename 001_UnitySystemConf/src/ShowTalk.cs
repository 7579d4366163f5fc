/*
 * Drives a staged pre-battle dialogue panel. Start stores the talk id and the finish callback and
 * activates the frame; ActiveComplete then counts the talk's stages and shows stage 1; each click
 * on the frame advances curTalk by one. Each stage puts the speaker's name and text on the left or
 * right side according to m_ModelPos and loads its model asynchronously. A model is instantiated
 * once per model key, cached in dic, and after that only shown or hidden. When the speaker model
 * changes, the old model plays its exit tween first, and the next stage is shown when that tween
 * finishes. After the last stage, DeActive destroys the cached models, resets the counters and
 * calls the finish callback with the talk id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Game;
using UnitySystemConf;

/// <summary>
/// 战前喊话小人
/// </summary>
class ShowTalk : UIBasePanel
{
    /// <summary>
    /// Set by the constructor, so it refers to the most recently constructed panel.
    /// </summary>
    public static ShowTalk Instance;
    public delegate void OnTalkFinish(int talkid);

    public static GameObject mTalk = null;
    /// <summary>
    /// Number of stages in the current talk, set by ShowDiag and reset to 0 by DestroyTalk; being
    /// static, it is shared by all instances.
    /// </summary>
    public static int mTalkNum = 0;
    public OnTalkFinish m_pTalkFnsh;
    public UI_TalkUI mUITalk;
    /// <summary>
    /// Cloned models keyed by the table's m_Model value, so a model used by several stages is
    /// instantiated only once; recreated empty by InitTalk, and its clones are destroyed by
    /// DestroyTalk.
    /// </summary>
    public Dictionary<string, GameObject> dic;
    /// <summary>
    /// Model most recently created or reused by CreateModel; playAction animates this object.
    /// </summary>
    public GameObject goclone;
    /// <summary>
    /// Talk id set by ShowDiag and used by every stage lookup after activation, while mTalkid is
    /// the id given to Start and passed on to ShowDiag.
    /// </summary>
    public int mTalkID;
    private int mTalkid;
    /// <summary>
    /// Guards ActiveComplete so the talk is set up once per activation cycle; DestroyTalk sets it
    /// back to true.
    /// </summary>
    private bool IsShowDiag = true;             // 是否需要显示对话
    /// <summary>
    /// One-based stage index; stages run from 1 to mTalkNum, and the talk counts as finished once
    /// this exceeds mTalkNum.
    /// </summary>
    public int curTalk = 1;

    /// <summary>
    /// The frame's original local position is cached on the first adapted call, so every later call
    /// offsets from it rather than from a position that has already moved.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 frameObjVec3;

    public ShowTalk(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id,resName,impower)
    {
        Instance = this;
        bHistory = true;
    }

    protected override void InitView()
    {
        base.InitView();
        mTalk = frameObj;
        mUITalk = mTalk.GetComponent<UI_TalkUI>();
        UIEventListener.Get(frameObj).onClick = OnClick;
        SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        ScreenAdapt cScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // No offset is applied when the adapter is not full screen and adapts through the camera
        // field of view.
        if (!cScreenAdapt.m_bUseFullScreen && cScreenAdapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            frameObjVec3 = frameObj.transform.localPosition;
        }

        float x = frameObjVec3.x ;
        // Example: an original y of 100 with m_fAdaptDeltaY 20 gives 80 on every call, not 80 and
        // then 60.
        float y = frameObjVec3.y - cScreenAdapt.m_fAdaptDeltaY ;
        float z = frameObjVec3.z;

        frameObj.transform.localPosition = new Vector3(x, y,z);
    }

    public bool Start(int Talkid, OnTalkFinish fnsh)
    {
        m_pTalkFnsh = fnsh;
        mTalkid = Talkid;
        // curTalk is 1 here after DestroyTalk, so this checks that the talk's first stage exists
        // before the frame is activated.
        CData_Talk_Element eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkid, curTalk);
        if (eTalk.GetError())
        {
            return false;
        }
        Mgr.UI.Active(FrameID.FRAME_TALK);
        // Returns true only when stage 1 carries a non-zero m_TalkID; otherwise it returns false
        // even though the frame was already activated.
        if (CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(Talkid, 1).m_TalkID != 0)
            return true;
        return false;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Setup runs on the first completion after DestroyTalk only; later completions leave the
        // current stage as it is.
        if (IsShowDiag)
        {
            InitTalk();
            ShowDiag(mTalkid);
            IsShowDiag = false;
        }
    }

    public void InitTalk()
    {
        if (null != dic)
            dic.Clear();
        // Replaces the cache with an empty dictionary; the clones themselves are destroyed only by
        // DestroyTalk.
        dic = new Dictionary<string, GameObject>();
    }

    public override void DeActive()
    {
        base.DeActive();
        // ResetModelState inside OnFinished hides the model of stage curTalk - 1. DestroyTalk then
        // resets curTalk and the setup guard before the callback runs, so a Start issued from the
        // callback begins at stage 1.
        OnFinished();
        DestroyTalk();
        if (m_pTalkFnsh != null)
        {
            m_pTalkFnsh(mTalkID);
        }
    }

    private void OnFinished()
    {
        // Shows stage curTalk: it hides the previous stage's model, fills the labels and starts
        // loading the model. It is reached directly or through an exit tween's onFinished.
        ResetModelState();
        CData_Talk_Element eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk);
        if (eTalk.GetError())
        {
            return;
        }
        SetTalkData();
        OnCreatePlayer(eTalk);
    }

    private void ResetModelState()
    {
        // Hides the cached model of stage curTalk - 1. OnClick calls this before incrementing and
        // OnFinished calls it after, so moving from stage 2 to stage 3 hides the models of stages
        // 1 and 2.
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

    public void DestroyTalk()
    {
        // Resets the setup guard and the stage counters so the next activation starts the talk
        // again from stage 1.
        IsShowDiag = true;
        if (null != dic)
        {
            foreach (GameObject go in dic.Values)
            {
                UnityEngine.Object.Destroy(go);
            }
            dic.Clear();
        }
        curTalk = 1;
        mTalkNum = 0;
    }

    public bool IsTalkFinished()
    {
        // Example: with 3 stages, the third click sets curTalk to 4 and ends the talk.
        return curTalk > mTalkNum;
    }
    public void OnClick(GameObject go)
    {
        ResetModelState();
        curTalk += 1;
        if (IsTalkFinished())
        {
            DeActive();
        }
        else
        {
            ShowNextTalk();
        }
    }
    public void ShowNextTalk()
    {
        bool isSame = true;
        CData_Talk_Element eTalk = null;
        CData_Talk_Element eOldTalk = null;
        if (curTalk > 1)
        {
            eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk);
            if (eTalk.GetError())
                return;
            eOldTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk - 1);
            if (eOldTalk.GetError())
                return;
            // Two stages share a model when their m_Model keys match; in that case no exit tween
            // is played.
            isSame = eTalk.m_Model == eOldTalk.m_Model;
        }

        // When the speaker changes, the old side first plays its exit tweens (group 1). Their
        // finish calls OnFinished, which shows the new stage.
        if (!isSame && curTalk > 1 && null != eOldTalk)
        {
            mUITalk.m_LeftModelOutPos.SetActive(eOldTalk.m_ModelPos == 1);
            mUITalk.m_RightModelOutPos.SetActive(eOldTalk.m_ModelPos == 2);
            SetAnimPlayByGroup(eOldTalk, 1);
        }
        else
        {
            OnFinished();
        }
    }
    public void SetAnimPlayByGroup(CData_Talk_Element eTalk, int group)
    {
        TweenPosition[] datas = null;
        // m_ModelPos 1 is the left side and 2 the right side; any other value leaves datas null,
        // and nothing plays.
        if (eTalk.m_ModelPos == 1)
        {
            datas = mUITalk.m_LeftModelOutPos.GetComponents<TweenPosition>();
        }
        else if (eTalk.m_ModelPos == 2)
        {
            datas = mUITalk.m_RightModelOutPos.GetComponents<TweenPosition>();
        }
        if (null == datas)
            return;
        for (int i = 0; i < datas.Length; i++)
        {
            // Every tween on the side is disabled, and only those whose tweenGroup equals group
            // restart from the beginning; CreateModel passes group 0 and ShowNextTalk passes group
            // 1.
            datas[i].enabled = false;
            if (datas[i].tweenGroup == group)
            {
                if (group == 1)
                    EventDelegate.Add(datas[i].onFinished, OnFinished);
                datas[i].enabled = true;
                datas[i].ResetToBeginning();
                datas[i].PlayForward();
            }
        }
    }
    private void playAction(CData_Talk_Element eTalk)
    {

        // Returns when the model has no clip named by m_Action.
        if (!goclone.animation[eTalk.m_Action])
            return;
        WrapMode mWrapMode = WrapMode.Once;
        // m_ActionType 0 plays the clip once and 1 loops it; any other value plays it once, and 2
        // also queues a looping fight_idle clip after it when the model has one.
        switch (eTalk.m_ActionType)
        {
            case 0:
                mWrapMode = WrapMode.Once;
                break;
            case 1:
                mWrapMode = WrapMode.Loop;
                break;
        }
        goclone.animation[eTalk.m_Action].wrapMode = mWrapMode;
        goclone.animation.Play(eTalk.m_Action);
        if (eTalk.m_ActionType == 2)
        {
            if (goclone.animation["fight_idle"])
            {
                goclone.animation["fight_idle"].wrapMode = WrapMode.Loop;
                goclone.animation.PlayQueued("fight_idle");
            }
        }
    }
    private void CreateModel(UnityEngine.Object obj)
    {
        if (null == obj)
            return;
        CData_Talk_Element eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk);
        if (eTalk.GetError())
            return;
        string modelname = GetModelName(eTalk);
        // Loads finish asynchronously, so a loaded object whose name no longer matches the current
        // stage's model is ignored.
        if (modelname != obj.name)
            return;
        // An m_Model of "0" means the stage has no model.
        if (!IsTalkFinished() && eTalk.m_Model != "0")
        {
            if (!dic.ContainsKey(eTalk.m_Model))
            {
                goclone = (GameObject)UnityEngine.Object.Instantiate(obj);
                goclone.transform.localScale *= eTalk.m_ModelZoom;          //根据表格要求调整缩放
                int layer = UnityEngine.LayerMask.NameToLayer("GameUI");    //设置所有子节点为layer
                ComFunc.ChangeLayer(goclone, false, layer);
                // Cached before parenting, so a later stage with the same key reuses this clone
                // instead of instantiating a new one.
                dic.Add( eTalk.m_Model, goclone);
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
                // Zeroed after parenting so that the clone sits at its side's anchor.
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
    public void SetTalkData()
    {
        CData_Talk_Element eTalk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(mTalkID, curTalk);
        if (eTalk.GetError())
        {
            return;
        }
        string name = eTalk.m_Name;
        // A speaker name of exactly "player" is shown as the player's name, and every "player" in
        // the text is replaced in the same way.
        if (eTalk.m_Name == "player")
        {
            name = SystemData.m_strName;
        }
        if (eTalk.m_ModelPos == 1)
        {
            mUITalk.m_Label_name.text = name;
            mUITalk.m_Label_text.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
            mUITalk.m_Label_text.text = eTalk.m_TalkString.Replace("player", SystemData.m_strName);
        }
        else if (eTalk.m_ModelPos == 2)
        {
            mUITalk.m_Label_name2.text = name;
            mUITalk.m_Label_text2.onAddEmoj = GameUtility.GetInstance().SetEmojAtlas;
            mUITalk.m_Label_text2.text = eTalk.m_TalkString.Replace("player", SystemData.m_strName);
        }

        // Only the side that matches m_ModelPos is shown; a value other than 1 or 2 hides both
        // label groups and both model anchors.
        mUITalk.m_TalkGroup1.SetActive(eTalk.m_ModelPos == 1);
        mUITalk.m_TalkGroup2.SetActive(eTalk.m_ModelPos == 2);
        mUITalk.m_LeftModelOutPos.SetActive(eTalk.m_ModelPos == 1);
        mUITalk.m_RightModelOutPos.SetActive(eTalk.m_ModelPos == 2);
    }
    public void OnCreatePlayer(CData_Talk_Element eTalk)
    {
        if (eTalk.m_Model != "0")
        {
            // The model name can differ from m_Model (see GetModelName), and CreateModel compares
            // the loaded object's name against it.
            string modelname = GetModelName(eTalk);
            ResourceManager.Instance.TryGetResObj(modelname, CreateModel);
        }
    }
    public string GetModelName(CData_Talk_Element eTalk)
    {
        string modelname = eTalk.m_Model;
        // When the speaker name contains "player" and a fashion is equipped, the suit's unit model
        // is used instead; a unit name of one character or less keeps m_Model.
        if (modelname != "0"
            && eTalk.m_Name.Contains("player")
            && SystemData.m_stFashion.m_ucFashionID > 0)
        {
            CData_Suit_Element eSuit = CData_Suit.GetInstance().GetValue_BySuitID(SystemData.m_stFashion.m_ucFashionID);
            if (!eSuit.GetError() && eSuit.m_UnitName.Length > 1)
                modelname = eSuit.m_UnitName;
        }
        return modelname;
    }
    // TalkID - 对话的ID号
    // 这里从csv请求对话的内容。对话Help.csv里头有转义、发言人、对话内容、发言人的动作，是否循环播放等等。
    public void ShowDiag(int TalkID)
    {
        mTalkID = TalkID;
        Dictionary<int, CData_Talk_Element> table_index = CData_Talk.GetInstance().GetValue_ByTalkID(TalkID);
        // An empty talk leaves mTalkNum unchanged and shows nothing.
        if (table_index.Count == 0)
        {
            return;
        }
        // The number of entries for the talk id is taken as the stage count, so stages are looked
        // up as 1 to mTalkNum.
        mTalkNum = table_index.Count;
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
