/*
 * Shows the vortex victory screen: earned stars, stage conditions and the items won. Active takes
 * the stage id and star count. ActiveComplete plays the header tween. The tween's finish callback
 * starts the star reveal, which Update advances every frame through RefreshStar. Conditions are
 * colored and ticked according to EctypeCondition.isStarCondReached. Reward icons are built from
 * the battle data in SystemGlobal, each scaling in with a staggered tween. Closing hands control
 * to BattleWinFrame.GoNext.
 */
using System.Collections.Generic;
using UnityEngine;

class CvortexWin : UIBasePanel
{
    public UI_VortexWinUI m_UIInfo;
    List<GameObject> _itemList = new List<GameObject>();
    UISprite[] _starObj;
    UILabel[] _conditionObj;
    /// <summary>
    /// Tick sprites whose fillAmount marks each condition as met (1) or not met (0).
    /// </summary>
    UISprite[] _conGouObj;
    int _curPassId;
    int _curStarNum;
    /// <summary>
    /// -1 means the reveal has not started; otherwise it is the index of the next star to show.
    /// </summary>
    int _curStarState = -1;
    /// <summary>
    /// Seconds since the reveal started; it accumulates only while the reveal is running.
    /// </summary>
    float _curTime = 0f;
    /// <summary>
    /// Replaced in InitView by the prefab label color and used for met conditions.
    /// </summary>
    Color _color = Color.white;
    /// <summary>
    /// Color used for unmet conditions.
    /// </summary>
    Color _colorNot = new Color(253f / 255, 253f / 255, 221f / 255);

    public CvortexWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = false;
    }

    public override void Active(object arg)
    {
        if (arg != null)
        {
            // The argument must be an object array holding the stage id and then the star count.
            object[] param = (object[])arg;
            _curPassId = (int)param[0];
            _curStarNum = (int)param[1];
        }
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        foreach (var item in _itemList)
        {
            GameObject.Destroy(item);
        }
        _itemList.Clear();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_VortexWinUI>();
        _starObj = new UISprite[] { m_UIInfo.m_Sprite_Star1, m_UIInfo.m_Sprite_Star2, m_UIInfo.m_Sprite_Star3 };
        _conditionObj = new UILabel[] { m_UIInfo.m_Label_ChallengeCon1, m_UIInfo.m_Label_ChallengeCon2, m_UIInfo.m_Label_ChallengeCon3 };
        _conGouObj = new UISprite[] { m_UIInfo.m_Sprite_ConGou1, m_UIInfo.m_Sprite_ConGou2, m_UIInfo.m_Sprite_ConGou3 };
        UIEventListener.Get(m_UIInfo.m_ButtoneClose).onClick = OnBtnClickClosed;
        // Read before any RefreshCondition call changes the label color, so it keeps the prefab's
        // color.
        _color = m_UIInfo.m_Label_ChallengeCon1.color;
        SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        RefreshAllView();
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    public override void Update()
    {
        base.Update();
        // Runs every frame; RefreshStar returns at once outside the reveal.
        RefreshStar();
    }

    void RefreshAllView()
    {
        PlayStarAnim();
        RefreshCondition(_curPassId, _curStarNum);
        RefreshReward();
    }

    void RefreshCondition(int passId, int starNum)
    {
        var element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (element.GetError())
            return;
        for (int i = 0; i < element.m_Condition.Length && i < _conditionObj.Length; i++)
        {
            var eleCon = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(element.m_Condition[i]);
            // Each condition's met state is checked against the stage's full condition list. The
            // loop stops at the last label slot.
            bool beReach = EctypeCondition.isStarCondReached(element.m_Condition, (EctypeConditionType)eleCon.m_ConditionType);
            _conditionObj[i].text = eleCon.m_ConditionDescript;
            int state = beReach ? 1 : 0;
            Color c = beReach ? _color : _colorNot;
            _conditionObj[i].color = c;
            // 1 shows the tick fully and 0 hides it.
            _conGouObj[i].fillAmount = state;
        }
    }

    void InitStar()
    {
        for (int i = 0; i < _starObj.Length; i++)
        {
            if (_starObj[i].enabled)
                _starObj[i].enabled = false;
        }
    }

    void PlayStarAnim()
    {
        InitStar();
        var tween = m_UIInfo.m_WinHeadBG.GetComponent<UITweener>();
        tween.ResetToBeginning();
        tween.SetStartToCurrentValue();
        // StartPlayStar runs when the header tween finishes, so the stars stay hidden until then.
        tween.SetOnFinished(StartPlayStar);
        tween.PlayForward();
        // The reveal state and timer are reset for each activation.
        _curStarState = -1;
        _curTime = 0f;
    }

    void StartPlayStar()
    {
        _curStarState = 0;
    }

    void RefreshStar()
    {
        // Stops once the earned stars or all three sprites are shown.
        if (_curStarState < 0 || _curStarState >= _curStarNum || _curStarState >= _starObj.Length)
            return;
        _curTime += Time.deltaTime;
        // Star n appears when the timer reaches n × 0.3 s: star 1 at once, star 2 at 0.3 s, star 3
        // at 0.6 s, with at most one star per frame.
        if (_curTime >= _curStarState * 0.3f)
        {
            if (!_starObj[_curStarState].enabled)
            {
                _starObj[_curStarState].enabled = true;
            }
            _curStarState++;
        }
    }

    void RefreshReward()
    {
        var element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(_curPassId);
        GameObject baseitemicon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        // Items come from the battle-begin data held in SystemGlobal, not from the stage config.
        var awardArray = SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo;
        int indexInList = 0;
        for (int i = 0; i < awardArray.Length; i++)
        {
            int itemId = (int)awardArray[i].m_uiItemID;
            int number = (int)awardArray[i].m_uiItemNum;
            GameObject go = GameObject.Instantiate(baseitemicon) as GameObject;
            go.transform.parent = m_UIInfo.m_ItemPos.transform;
            // Icons go left to right from x = 0 in 120-unit steps, with no centering.
            go.transform.localPosition = new Vector3(indexInList * 120, 0, 0);
            go.SetActive(true);
            // Each icon starts at zero scale and tweens to full size over 0.2 s.
            go.transform.localScale = Vector3.zero;
            // Unlike CVortexReward, the component is added to each clone here, not to the
            // template.
            UIEquipPro tempEquipPro = go.AddComponent<UIEquipPro>();
            tempEquipPro.SetItemPro(itemId);
            tempEquipPro.ShowNum(number);
            TweenScale tween = go.AddComponent<TweenScale>();
            tween.from = Vector3.zero;
            tween.to = Vector3.one;
            tween.duration = 0.2f;
            // Staggered start: the third icon begins growing after 0.2 s.
            tween.delay = 0.1f * indexInList;
            UIEventListener.Get(go).onPress = delegate(GameObject o, bool press)
            {
                if (press)
                {
                    ShowTip.Instance.Start(itemId, DescTipType.Item, go.transform, false);
                    return;
                }
                ShowTip.Instance.Close();
                return;
            };
            _itemList.Add(go);
            indexInList++;
        }
        GameObject.Destroy(baseitemicon);
    }

    void OnBtnClickClosed(GameObject go)
    {
        var panelwin = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
        // The victory frame decides what follows; this panel does not deactivate itself here.
        panelwin.GoNext();
    }
}
