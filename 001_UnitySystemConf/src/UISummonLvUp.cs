/*
 * Lets the player level up a summon by holding one of three item buttons, each of which spends one
 * item per tick and flies an icon into the experience bar. While a button is held, Update calls
 * RefreshUpDate every frame; every m_gapTime seconds PlayEatExp reserves one item from the
 * predicted bag count and PlayIllation spawns a flying copy of that button's icon. MoveFlyObj
 * moves each copy toward the end point and, on arrival, AddExp raises the shown experience.
 * Arrivals marked m_beCallExp also send a use-item request for the batched count through
 * CallExpAdd. When the server answers, ReceiveLvUp or ReceiveRefresh reloads the bag counts and
 * pet data, and then plays the level-up effect if one was reached.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Data attached to each flying icon: the item it spends, whether its arrival sends the use
/// request, and how many items that request covers.
/// </summary>
public class SummonExpAddInfo : MonoBehaviour
{
    public int m_itemId;
    /// <summary>
    /// True only on the icon that closes a batch; its arrival calls CallExpAdd with m_curNum.
    /// </summary>
    public bool m_beCallExp;
    /// <summary>
    /// Running count within a batch: 1 on the first icon, and each later icon of the same item adds
    /// one until an icon with m_beCallExp set ends the batch.
    /// </summary>
    public int m_curNum;
}

class UISummonLvUp : UIBasePanel
{
    UI_SummonLevelupUI m_UIInfo;

    public int m_SummonId;

    /// <summary>
    /// m_curSummonCfg and m_petInfo are set in Active from the summon id, and every refresh method
    /// reads them.
    /// </summary>
    CData_Pet_Element m_curSummonCfg = new CData_Pet_Element();
    CCSMsgResponsePetInfo.PetInfo m_petInfo;

    GameObject m_model;
    GameObject m_effect;
    GameObject m_lvUpEffect;

    /// <summary>
    /// Filled from the PetLevelUpItem1..3 parameters in InitButton; index i always matches button
    /// i.
    /// </summary>
    int[] m_itemId = new int[3];        //对应Label_LevelItem0 - Label_LevelItem2中id数组
    int[] m_itemAddExp = new int[3];    //对应的增加的经验值数组

    GameObject[] m_lvUpButton;          //对应Button_LevelItem0 - Button_LevelItem2的数组
    UISprite[] m_lvUpButtonItemIcon;
    UILabel[] m_lvUpButtonItemNum;
    UILabel[] m_lvUpButtonItemExp;
    UISprite[] m_FlyPic;

    bool bePress;                       //是否一直按住按钮

    float m_gapTime = 0.1f;            //每次消耗间隔时间
    /// <summary>
    /// World units per second, used both by Vector3.MoveTowards and to size the fade and shrink
    /// tweens so that they end on arrival.
    /// </summary>
    float m_speed = 1.6f;
    /// <summary>
    /// Straight-line distance from each hidden icon template to the end point, measured once in
    /// InitButton.
    /// </summary>
    float[] m_distance = new float[3]; //飞行总长度

    float m_curPressTime;
    int m_curPressIndex;

    string m_StarEffectName = "pet_getsuccess_star";
    GameObject m_StarEffect;

    List<GameObject> m_FlyObj = new List<GameObject>();         //包含所有飞行的后的保存数据
    List<GameObject> m_FlyEndObj = new List<GameObject>();      //飞到终点后的保存数据

    string m_ButtonEffectName = "SummonAddExpItemPress_";
    string m_FlyEndEffectName = "SummonAddExpProLight";
    string m_LvUpEffectName = "SummonLevelUp";

    /// <summary>
    /// Experience inside the current level as shown on the bar; it grows only when an icon lands.
    /// </summary>
    float m_proExp;
    int m_proNeedExp;
    /// <summary>
    /// Predicted experience that counts icons still in flight; PlayEatExp uses it to decide early
    /// when a batch should end because the level will be reached.
    /// </summary>
    float m_curFakeExp;

    bool m_beLvUp = false;
    bool m_beCanUse;

    /// <summary>
    /// Items reserved by presses but not yet sent to the server; a nonzero value on release means a
    /// batch is still open.
    /// </summary>
    int[] _preItemPool = new int[3];       //界面上显示飞行到进度条的道具数量
    /// <summary>
    /// Count shown on the button label; AddExp lowers it as icons land.
    /// </summary>
    int[] _bagPool = new int[3];       //道具，重新赋值为包里显示数量
    /// <summary>
    /// Count PlayEatExp spends from at spawn time, so holding a button cannot reserve more items
    /// than the bag held at the last refresh.
    /// </summary>
    int[] _preBagPool = new int[3];       //道具，重新赋值为包里显示数量
    List<GameObject> _effectPool = new List<GameObject>();  //创建的特效


    /// <summary>
    /// The newest icon still in flight; PlayIllation continues its m_curNum, and releasing the
    /// button turns it into the batch-closing icon.
    /// </summary>
    GameObject lastFlyObj;
    string _addExpMusic = "addpetexp";
    List<GameObject> _addExpMusicObj = new List<GameObject>();
    string _lvUpMusic = "playerlevelup";
    GameObject _lvUpMusicObj;

    public UISummonLvUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
	{
        bHistory = false;
    }

    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_SummonLevelupUI>();
        SetScreenAdapt();
        m_lvUpButton = new GameObject[3]{ m_UIInfo.m_Button_LevelItem0, m_UIInfo.m_Button_LevelItem1, m_UIInfo.m_Button_LevelItem2};
        m_lvUpButtonItemIcon = new UISprite[3] { m_UIInfo.m_Background_LevelItem0, m_UIInfo.m_Background_LevelItem1, m_UIInfo.m_Background_LevelItem2 };
        m_lvUpButtonItemNum = new UILabel[3] { m_UIInfo.m_Label_LevelItem0, m_UIInfo.m_Label_LevelItem1, m_UIInfo.m_Label_LevelItem2 };
        m_lvUpButtonItemExp = new UILabel[3] { m_UIInfo.m_Label_AddexpValue0, m_UIInfo.m_Label_AddexpValue1, m_UIInfo.m_Label_AddexpValue2 };
        m_FlyPic = new UISprite[3] { m_UIInfo.m_Background_LevelFlyPic0, m_UIInfo.m_Background_LevelFlyPic1, m_UIInfo.m_Background_LevelFlyPic2 };

        InitButton();
    }

    /// <summary>
    /// arg must be the summon id boxed as an int. The pet record and config are looked up before
    /// base.Active so that the refresh the base triggers already has data. The summon list frame is
    /// then opened behind this panel if it is closed.
    /// </summary>
    public override void Active(object arg)
    {
        m_SummonId = (int)arg;
        m_petInfo = LeadSummon.Instance().m_SummonInfo[m_SummonId];
        m_curSummonCfg = LeadSummon.Instance().Pet(m_SummonId);
        base.Active(arg);

        IFrame frame = Mgr.UI.GetFrame(FrameID.FRAME_SUMMON);
        if (!frame.Actived)
        {
            frame.Active(null);
        }
    }

    /// <summary>
    /// The atlases are assigned before the base completes activation, and any level-up cue left
    /// from an earlier visit is hidden.
    /// </summary>
    protected override void ActiveComplete()
    {
        LoadAtlas();
        base.ActiveComplete();
        showLvupCue(false);
    }

    /// <summary>
    /// Destroys every model, effect and sound object this panel created and clears the pools, so a
    /// later Active starts without leftovers.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        if (m_model)
        {
            GameObject.Destroy(m_model);
            m_model = null;
        }

        if (m_effect)
        {
            GameObject.Destroy(m_effect);
            m_effect = null;
        }

        if (m_StarEffect)
        {
            GameObject.Destroy(m_StarEffect);
            m_StarEffect = null;
        }

        foreach (GameObject go in _effectPool)
        {
            if (go)
            {
                GameObject.Destroy(go);
            }
        }
        _effectPool.Clear();

        foreach (GameObject go in _addExpMusicObj)
        {
            if (go)
            {
                GameObject.Destroy(go);
            }
        }
        _addExpMusicObj.Clear();

        if (_lvUpMusicObj)
        {
            GameObject.Destroy(_lvUpMusicObj);
            _lvUpMusicObj = null;
        }

        m_lvUpEffect = null;
    }

    /// <summary>
    /// RefreshView and ReceiveRefresh both end with InitBagPool, which resets both item counters to
    /// the real bag contents and drops any prediction left from the last press.
    /// </summary>
    public override void RefreshView()
    {
        base.RefreshView();
        PlayTween();
        CreateModel();
        ShowSummonInfo();
        InitBagPool();
    }

    void InitBagPool()
    {
        for (int i = 0; i < m_lvUpButtonItemNum.Length; i++)
        {
            _bagPool[i] = _preBagPool[i] = StaticMethod.GetItemNumInBag(m_itemId[i]);
        }
    }

    public void ReceiveRefresh()
    {
        InitBagPool();
        CreateModel();
        ShowSummonInfo();
    }

    void PlayTween()
    {
        TweenScale tw = frameObj.GetComponent<TweenScale>();
        tw.ResetToBeginning();
        tw.PlayForward();
    }

    /// <summary>
    /// For each of the three slots, reads the item id and its experience value from parameter
    /// config. The button caption takes the config text with %d replaced by that value, and the
    /// press handler is hooked up. The template icon is hidden because only clones of it fly.
    /// </summary>
    void InitButton()
    {
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = ClosedView;
        for (int i = 0; i < m_itemId.Length; i++)
        {
            CData_ParameterConfig_Element cell;
            cell = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PetLevelUpItem" + (i + 1));
            m_itemId[i] = int.Parse(cell.m_Value);

            cell = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PetLevelUpItemValue" + (i + 1));
            m_itemAddExp[i] = int.Parse(cell.m_Value);

            CData_AttributeName_Element cellExp = DataHelper.GetValue_ByIndex_AttributeName("SummonLvUpItemExp" + (i + 1));
            m_lvUpButtonItemExp[i].text = cellExp.m_Name.Replace("%d", cell.m_Value);



            UIEventListener.Get(m_lvUpButton[i]).onPress = CallExpAddOnPress;
            m_FlyPic[i].gameObject.SetActive(false);
            // Measured while the templates are still at their layout positions; PlayIllation
            // divides this by m_speed to get the flight time.
            m_distance[i] = Vector3.Distance(m_FlyPic[i].transform.position, m_UIInfo.m_GameObject_FlyPicEndPos.transform.position);
        }
    }

    void LoadAtlas()
    {
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Background_LevelItem0, Enum_PrefabName.UI_Atlas_Summon, "");
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Background_LevelItem1, Enum_PrefabName.UI_Atlas_Summon, "");
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Background_LevelItem2, Enum_PrefabName.UI_Atlas_Summon, "");

        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Background_LevelFlyPic0, Enum_PrefabName.UI_Atlas_Summon, "");
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Background_LevelFlyPic1, Enum_PrefabName.UI_Atlas_Summon, "");
        UIDyAtlas.Instance.SetAtlas(m_UIInfo.m_Background_LevelFlyPic2, Enum_PrefabName.UI_Atlas_Summon, "");
    }

    bool bInitScreenAdapt = false;
    Vector3 m_GameObject_SummonModelVec3;
    /// <summary>
    /// The model's original local position is captured once so that repeated calls always offset
    /// from it and never add up. Nothing moves when the screen is not full screen and the camera
    /// FOV adapts instead.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (null == m_UIInfo)
        {
            return;
        }

        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_GameObject_SummonModelVec3 = m_UIInfo.m_GameObject_SummonModel.transform.localPosition;
        }

        float acX = m_GameObject_SummonModelVec3.x;
        // For example, an original y of 0 and m_fAdaptDeltaY of 40 put the model at y = -40.
        float acY = m_GameObject_SummonModelVec3.y - adapt.m_fAdaptDeltaY;
        float acZ = m_GameObject_SummonModelVec3.z;

        m_UIInfo.m_GameObject_SummonModel.transform.localPosition = new Vector3(acX, acY, acZ);
    }

    void ClosedView(GameObject go)
    {
        UILinkMgr.Instance.RemoveHistory(FrameID.FRAME_SUMMONLEVELUP, eUIPrioType.Prio_Default);
        DeActive();
    }

    /// <summary>
    /// While one button is held, only that button keeps its collider enabled, so no second button
    /// can start a press; on release all three are enabled again.
    /// </summary>
    void SetCollider(GameObject go, bool isPressed)
    {
        bool bEnabled = false;
        foreach (GameObject bt in m_lvUpButton)
        {
            if (go.collider != null)
            {
                //说明是按下
                if (isPressed)
                {
                    bEnabled = go == bt;
                }
                else //说明放开了
                {
                    bEnabled = !isPressed;
                }
                if (bt.collider.enabled != bEnabled)
                    bt.collider.enabled = bEnabled;
            }
        }
    }

    /// <summary>
    /// Handles both edges of a press. On press down it checks the level limits and records which
    /// button is held; bePress then drives the spawning from Update. On release it closes any open
    /// batch.
    /// </summary>
    void CallExpAddOnPress(GameObject go, bool isPressed)
    {
        bePress = isPressed;
        SetCollider(go, isPressed);

        if (isPressed)    //一直按下
        {
            // m_beCanUse is true while a press session is running; a second press down during it
            // is ignored.
            if (m_beCanUse)
                return;
            m_beCanUse = true;

            // Starting the timer at m_gapTime makes the first item fire on the very next Update,
            // with no delay.
            m_curPressTime = m_gapTime;
            m_curPressIndex = 0;
            m_beLvUp = false;

            // Restarts the landing experience from the label, which holds the value last written
            // by ShowSummonInfo or AddExp.
            m_proExp = int.Parse(m_UIInfo.m_Label_SummonExp.text);
            CData_PetExp_Element pelem = CData_PetExp.GetInstance().GetValue_ByPetLv(m_petInfo.m_ucPetLevel);
            CData_PetExp_Element pNextelem = CData_PetExp.GetInstance().GetValue_ByPetLv(m_petInfo.m_ucPetLevel + 1);

            // Spending stops when the account level is below the current pet level's requirement,
            // or when there is no next pet level; each case shows its own message tip.
            bool isYouKnowWhy = pelem.m_AccountLvLimit > UnitySystemConf.SystemData.m_ucLevel;

            if (isYouKnowWhy || pNextelem.GetError())
            {
                bePress = false;
                m_beCanUse = false;
                if (pNextelem.GetError())
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10204, null);
                }
                else if (isYouKnowWhy)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)10202, pelem.m_AccountLvLimit);
                }
                return;
            }

            for (int i = 0; i < m_lvUpButton.Length; i++)
            {
                if (go == m_lvUpButton[i])
                {
                    m_curPressIndex = i;
                    return;
                }
            }
        }
        else
        {
            // If items are reserved, the newest icon in flight is flagged so that its arrival
            // sends the use request for the whole batch.
            if (m_beCanUse && _preItemPool[m_curPressIndex] != 0)            //松开的同时，把最后飞行的道具转化成经验
            {
                if (lastFlyObj)
                {
                    SummonExpAddInfo info = lastFlyObj.GetComponent<SummonExpAddInfo>();
                    info.m_beCallExp = true;
                }
            }
            m_beCanUse = false;
        }
    }

    /// <summary>
    /// Clones the hidden icon under the button, named by its slot index so MoveFlyObj can recover
    /// the index. Over the flight time it fades to alpha 0.6 and shrinks to two thirds of its size.
    /// For example, a distance of 0.8 at speed 1.6 gives a 0.5 s flight.
    /// </summary>
    void PlayIllation(int index, bool beCall)
    {
        GameObject go = NGUITools.AddChild(m_lvUpButton[index], m_FlyPic[index].gameObject);
        go.name = index.ToString();
        go.SetActive(true);
        float tempTime = m_distance[index] / m_speed;
        TweenAlpha tws = TweenAlpha.Begin(go, tempTime, 0.6f);
        tws.method = UITweener.Method.EaseInOut;
        Vector3 startS = m_FlyPic[index].gameObject.transform.localScale;
        Vector3 backS = startS/1.5f;
        go.transform.localScale = startS;
        TweenScale.Begin(go, tempTime, backS);

        SummonExpAddInfo summonExp = go.AddComponent<SummonExpAddInfo>();
        summonExp.m_itemId = m_itemId[index];
        summonExp.m_beCallExp = beCall;
        summonExp.m_curNum = 1;

        // Continues the count from the newest icon of the same item unless that icon already
        // closes a batch. For example, icons 1, 2 and 3 of one item carry m_curNum 1, 2 and 3, and
        // the icon after a batch-closing one starts again at 1.
        if (lastFlyObj != null)
        {
            SummonExpAddInfo info = lastFlyObj.GetComponent<SummonExpAddInfo>();
            if (info.m_itemId == summonExp.m_itemId)
            {
                if (!info.m_beCallExp)
                {
                    summonExp.m_curNum = info.m_curNum + 1;
                }
            }
        }

        lastFlyObj = go;
        m_FlyObj.Add(go);

        // Each spawn also asks for a press effect; the callback finds the slot from the resource
        // name.
        Game.ResourceManager.Instance.AddTaskLoad(m_ButtonEffectName + index, CreateButtonEffect);
    }

    void CreateButtonEffect(Object effectRes)
    {
        if (!effectRes || !FrameObj.activeSelf)
        {
            return;
        }

        GameObject effectObj = GameObject.Instantiate(effectRes) as GameObject;
        // Relies on the loaded object's name being the requested key, for example the prefix
        // followed by 2 gives slot 2.
        int index = int.Parse(effectRes.name.Replace(m_ButtonEffectName, ""));
        effectObj.transform.parent = m_lvUpButtonItemIcon[index].transform;
        effectObj.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(effectObj, m_lvUpButtonItemExp[index]);
        _effectPool.Add(effectObj);
    }

    /// <summary>
    /// Runs every frame. Each icon moves toward the end point by m_speed × deltaTime. An icon
    /// counts as arrived when its position before this frame's move was within 0.001 of the end, so
    /// it lands one frame after reaching it.
    /// </summary>
    void MoveFlyObj()
    {
        foreach (GameObject fly in m_FlyObj)
        {
            int index = int.Parse(fly.name);
            Vector3 curPos = fly.transform.position;
            Vector3 endPos = m_UIInfo.m_GameObject_FlyPicEndPos.transform.position;

            fly.transform.position = Vector3.MoveTowards(curPos, endPos, Time.deltaTime * m_speed); // 开始jump
            if (Vector3.Distance(curPos, endPos) <= 0.001f)
            {
                if (lastFlyObj == fly)
                {
                    lastFlyObj = null;
                }

                m_FlyEndObj.Add(fly);

                SummonExpAddInfo addInfo = fly.GetComponent<SummonExpAddInfo>();
                // Each arrival adds one item's experience to the bar, whether or not it closes a
                // batch.
                AddExp(addInfo, index);

                if (addInfo.m_beCallExp)
                {
                    // The count sent is limited to what the player owns now; for example m_curNum
                    // 5 with 3 owned sends 3.
                    int ownedNum = StaticMethod.GetNum_ItemOrMoney(addInfo.m_itemId);
                    int realNum = addInfo.m_curNum > ownedNum ? ownedNum : addInfo.m_curNum;

                    CallExpAdd(addInfo.m_itemId, realNum);
                    // Resets the reserved count, or carries over the count of a newer icon of the
                    // same item that already started the next batch.
                    _preItemPool[index] = 0;
                    if (lastFlyObj != null)
                    {
                        SummonExpAddInfo tmpInfo = lastFlyObj.GetComponent<SummonExpAddInfo>();
                        if (tmpInfo.m_itemId == addInfo.m_itemId)
                        {
                            _preItemPool[index] = tmpInfo.m_curNum;
                        }
                    }
                }
            }
        }

        // Arrived icons are removed after the loop above, because removing from m_FlyObj while
        // iterating over it with foreach would throw.
        foreach (GameObject fly in m_FlyEndObj)
        {
            m_FlyObj.Remove(fly);
            GameObject.Destroy(fly);
            Game.ResourceManager.Instance.AddTaskLoad(m_FlyEndEffectName, CreateFlyEndEffect);
        }

        if (m_FlyEndObj.Count > 0)
        {
            m_FlyEndObj.Clear();
        }
    }

    /// <summary>
    /// Updates only the display: the button count, clamped at 0, and the bar. For example, 300 +
    /// 100 of 800 needed shows 400 and a fill of 0.5. A progress of 1 or more sets m_beLvUp for
    /// ReceiveLvUp.
    /// </summary>
    void AddExp(SummonExpAddInfo addInfo, int index)
    {
        _bagPool[index]--;
        m_proExp = m_proExp + m_itemAddExp[index];

        float progress = m_proExp / m_proNeedExp;
        if (progress >= 1)
        {
            m_beLvUp = true;
        }

        m_UIInfo.m_Label_SummonExp.text = m_proExp.ToString();
        m_UIInfo.m_SummonExp.value = progress;

        int bagNum = _bagPool[index];
        if (bagNum < 0)
        {
            bagNum = 0;
        }
        m_lvUpButtonItemNum[index].text = bagNum.ToString();

        GameObject go = MusicPlayer.StartPlayMusic(_addExpMusic, false, 1.0f);
        _addExpMusicObj.Add(go);
    }

    /// <summary>
    /// Plays only when m_beLvUp was set. Any earlier effect and sound are destroyed first, which
    /// also lets CreateLvUpExpEffect, which skips while m_lvUpEffect exists, create a new one.
    /// </summary>
    void RefreshLvUpEffect()
    {
        if (!m_beLvUp)
        {
            return;
        }

        //播放升级特效
        if (m_lvUpEffect)
        {
            GameObject.Destroy(m_lvUpEffect);
            m_lvUpEffect = null;
        }
        Game.ResourceManager.Instance.AddTaskLoad(m_LvUpEffectName, CreateLvUpExpEffect);

        showLvupCue(true);

        if (_lvUpMusicObj)
        {
            GameObject.Destroy(_lvUpMusicObj);
            _lvUpMusicObj = null;
        }

        GameObject tmpGo = MusicPlayer.StartPlayMusic(_lvUpMusic, false, 1.0f);
        _lvUpMusicObj = tmpGo;

        m_beLvUp = false;
    }

    /// <summary>
    /// Leaves any effect already present in place, so overlapping load requests produce one effect.
    /// </summary>
    void CreateLvUpExpEffect(Object effectRes)
    {
        if (!effectRes || !FrameObj.activeSelf ||
            m_lvUpEffect != null)
        {
            return;
        }

        m_lvUpEffect = GameObject.Instantiate(effectRes) as GameObject;
        m_lvUpEffect.transform.parent = m_UIInfo.m_GameObject_SummonLvUpEffPos.transform;
        m_lvUpEffect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_lvUpEffect, m_lvUpButtonItemExp[m_curPressIndex]);
        _effectPool.Add(m_lvUpEffect);
    }

    void CreateFlyEndEffect(Object effectRes)
    {
        if (!effectRes || !FrameObj.activeSelf)
        {
            return;
        }

        GameObject effectObj = GameObject.Instantiate(effectRes) as GameObject;
        effectObj.transform.parent = m_UIInfo.m_GameObject_FlyPicEndPos.transform; ;
        effectObj.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(effectObj, m_lvUpButtonItemExp[m_curPressIndex]);
        _effectPool.Add(effectObj);
    }

    /// <summary>
    /// Sends one use-item request for useCount items on this summon. Both the summon id and the
    /// count are cast to byte, so the count has to stay within 255.
    /// </summary>
    void CallExpAdd(int itemId, int useCount)    //转化成经验
    {
        C2SMsgUseItem msg = new C2SMsgUseItem();
        msg.m_ucHeroID = (byte)m_SummonId;
        msg.m_uiItemID = (uint)itemId;
        msg.m_usUseCount = (byte)useCount;
        object[] param = { msg };

        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, param);
    }

    /// <summary>
    /// Experience is shown relative to the current level. For example, a total of 1500 with
    /// thresholds of 1200 for this level and 2000 for the next shows 300 of 800 and a fill of
    /// 0.375.
    /// </summary>
    void ShowSummonInfo()
    {
        m_UIInfo.m_Label_SummonName.text = m_curSummonCfg.m_Name;
        m_UIInfo.m_Label_SummonLevelNum.text = m_petInfo.m_ucPetLevel.ToString();

        CData_PetExp_Element pelem = CData_PetExp.GetInstance().GetValue_ByPetLv(m_petInfo.m_ucPetLevel);
        CData_PetExp_Element pNextelem = CData_PetExp.GetInstance().GetValue_ByPetLv(m_petInfo.m_ucPetLevel + 1);

        bool bMax = false;

        bool beAccountLvLimit = pelem.m_AccountLvLimit > UnitySystemConf.SystemData.m_ucLevel;
        // With the account level too low or no next level, the current level stands in for the
        // next one, and the next-attribute and next-skill panels are hidden.
        if(beAccountLvLimit || pNextelem.GetError())
        {
            pNextelem = CData_PetExp.GetInstance().GetValue_ByPetLv(m_petInfo.m_ucPetLevel);
            bMax = true;
        }

        if (m_UIInfo.m_GameObject_NextSummonAtt.activeSelf == bMax)
        {
            m_UIInfo.m_GameObject_NextSummonAtt.SetActive(!bMax);
        }

        if (m_UIInfo.m_GameObject_NextSkill.activeSelf == bMax)
        {
            m_UIInfo.m_GameObject_NextSkill.SetActive(!bMax);
        }

        m_proExp = (long)m_petInfo.m_uiPetExp - pelem.m_PetExp;
        // Restarts the prediction from the real value, so predictions from an earlier press do not
        // carry over.
        m_curFakeExp = m_proExp;
        m_proNeedExp = pNextelem.m_PetExp - pelem.m_PetExp;

        m_UIInfo.m_Label_SummonExp.text = m_proExp.ToString();
        m_UIInfo.m_Label_SummonNextExp.text = m_proNeedExp.ToString();
        m_UIInfo.m_SummonExp.value = m_proExp / m_proNeedExp;

        CData_Skill_Element skillinfo = CData_Skill.GetInstance().GetValue_BySkillID(m_curSummonCfg.m_AddPetSkill);
        m_UIInfo.m_Label_SummonSkillName.text = skillinfo.m_SkillName;
        m_UIInfo.m_Sprite_SummonSkillIcon.spriteName = skillinfo.m_SkillIcon;
        m_UIInfo.m_Label_SummonSkillDec.text = StaticMethod.ShowSkillAllTip(m_curSummonCfg.m_AddPetSkill, m_petInfo.m_ucPetLevel);

        m_UIInfo.m_Label_NextSkillAttNum.text = UIHeroSkills.GetInstance().CreatSkillDes(m_curSummonCfg.m_AddPetSkill, m_petInfo.m_ucPetLevel + 1, true);


        for (int i = 0; i < m_lvUpButtonItemNum.Length; i++)
        {
            int bagNum = StaticMethod.GetItemNumInBag(m_itemId[i]);
            if (bagNum < 0)
            {
                bagNum = 0;
            }
            m_lvUpButtonItemNum[i].text = bagNum.ToString();
        }

        Game.ResourceManager.Instance.AddTaskLoad(m_curSummonCfg.m_ModelEffect, CreateSummonEffect);
        Game.ResourceManager.Instance.AddTaskLoad(m_StarEffectName, CreateStarEffect);
        
    }
    
    public void RefreshItemNum()
    {
        for (int i = 0; i < m_lvUpButtonItemNum.Length; i++)
        {
            m_lvUpButtonItemNum[i].text = StaticMethod.GetItemNumInBag(m_itemId[i]).ToString();
        }
    }

    /// <summary>
    /// Only when the summon list panel is open: it refreshes its list and detail for this summon
    /// and copies the attack value just written by CreateModel.
    /// </summary>
    void RefreshSummonView()
    {
        UISummon curSummon = Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON);
        if (curSummon.Actived)
        {
            curSummon.RefreshSummonList(m_SummonId);
            curSummon.RefreshShow(m_SummonId);
            curSummon.m_UIInfo.m_Label_SAttNum1.text = m_UIInfo.m_Label_AttNum1.text;
        }
    }

    /// <summary>
    /// Called after the server's reply. The data is refreshed first, so that RefreshLvUpEffect
    /// still reads the m_beLvUp value set during the press.
    /// </summary>
    public void ReceiveLvUp()   //接收回调后，刷新界面
    {
        ReceiveRefresh();
        RefreshSummonView();
        RefreshLvUpEffect();
    }

    void CreateStarEffect(Object effectRes)
    {
        if (null == effectRes || !FrameObj.activeSelf ||
            null != m_StarEffect)
        {
            return;
        }

        m_StarEffect = GameObject.Instantiate(effectRes) as GameObject;
        m_StarEffect.transform.parent = m_UIInfo.m_GameObject_EffectPosBGStar.transform; ;
        m_StarEffect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_StarEffect, m_UIInfo.m_Sprite_bgc5);
    }

    /// <summary>
    /// Finds the monster rows for the current and the next pet level from the hero skill's summon
    /// id. For example, a summon id of 5000 at level 3 reads row 5002 for the current level and
    /// 5003 for the next. Pets not yet owned count as level 1.
    /// </summary>
    void CreateModel()
    {
        CData_Skill_Element cell = CData_Skill.GetInstance().GetValue_BySkillID(m_curSummonCfg.m_AddHeroSkill);
        if (cell.GetError())
        {
            ILog.Debug("error---cannot find skill id=" + m_curSummonCfg.m_AddHeroSkill);
            return;
        }

        int petLevel = 1;
        CCSMsgResponsePetInfo.PetInfo m_SummonInfo;
        if (LeadSummon.Instance().m_SummonInfo.ContainsKey(m_curSummonCfg.m_PetID))
        {
            m_SummonInfo = LeadSummon.Instance().m_SummonInfo[m_curSummonCfg.m_PetID];
            petLevel = m_SummonInfo.m_ucPetLevel;
        }
        CData_Monster_Element monster = CData_Monster.GetInstance().GetValue_ByID(cell.m_SummonSkill - 1 + petLevel);
        CData_Monster_Element monsterActive = CData_Monster.GetInstance().GetValue_ByID(cell.m_SummonSkill + petLevel);
        CData_MonsterModle_Element monstermodel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monster.m_ModleID);
        if (monster.GetError() || monstermodel.GetError())
        {
            ILog.WarnFormat("error---cannot find monster id={0}", cell.m_SummonSkill);
            return;
        }
        
        CData_AttributeName_Element att = DataHelper.GetValue_ByIndex_AttributeName("Att");
        m_UIInfo.m_Label_AttName1.text = att.m_Name;
        m_UIInfo.m_Label_AttNum1.text = monster.m_Att.ToString();
        m_UIInfo.m_Label_NextAttNum1.text = monsterActive.m_Att.ToString();

        // The model loads asynchronously; CreateSummonModel finishes the setup.
        Game.ResourceManager.Instance.AddTaskLoad(monstermodel.m_UnitName, CreateSummonModel);
    }

    void CreateSummonModel(Object modelRes)
    {
        if (!modelRes)
        {            
            ILog.WarnFormat("CreateSummonModel call-back error");
            return;
        }

        // The same model is kept when the loaded resource has the same name, so refreshes do not
        // rebuild it.
        if (m_model)
        {
            if (m_model.name == modelRes.name)
            {
                return;
            }
            GameObject.Destroy(m_model);
            m_model = null;
        }

        m_model = GameObject.Instantiate(modelRes) as GameObject;
        m_model.name = modelRes.name;
        // Moves the model and all its children to layer 11 together, so they render as one.
        foreach (Transform t in m_model.GetComponentsInChildren<Transform>())
        {
            t.gameObject.layer = 11;
        }

        // The model is scaled by the panel's own scale times the config scale, then placed at the
        // model anchor facing the config angle and looped in its idle animation.
        m_model.transform.localScale = m_UIInfo.transform.localScale * m_curSummonCfg.m_ModelScale;
        m_model.transform.parent = m_UIInfo.m_GameObject_SummonModel.transform;
        m_model.transform.localPosition = Vector3.zero;
        m_model.transform.localRotation = Quaternion.Euler(new Vector3(0, m_curSummonCfg.m_ModelAngle, 0));
        m_model.transform.animation.Play("fight_idle");
        m_model.transform.animation.wrapMode = WrapMode.Loop;
        ChangeRenderQueue.SetGoBehindTarget(m_model, m_UIInfo.m_SummonExp_Background);
    }

    void CreateSummonEffect(Object effectRes)
    {
        if (!effectRes)
        {
            ILog.WarnFormat("CreateSummonModel call-back error");
            return;
        }

        // Kept if it is the same effect; otherwise the old one is destroyed and a new one is
        // placed at the model anchor on layer 11.
        if (m_effect)
        {
            if (effectRes.name == m_effect.name)
            {
                return;
            }
            GameObject.Destroy(m_effect);
        }

        m_effect = GameObject.Instantiate(effectRes, Vector3.zero, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
        m_effect.name = effectRes.name;
        foreach (Transform t in m_effect.GetComponentsInChildren<Transform>())
        {
            t.gameObject.layer = 11;
        }
        m_effect.transform.parent = m_UIInfo.m_GameObject_SummonModel.transform;
        m_effect.transform.localPosition = Vector3.zero;

        ChangeRenderQueue.SetGoBehindTarget(m_effect, m_UIInfo.m_SummonExp_Background);
    }

    public override void Update()
    {
        base.Update();
        RefreshUpDate();
        MoveFlyObj();
    }

    /// <summary>
    /// Adds frame time while the button is held and calls PlayEatExp each time it reaches
    /// m_gapTime, at most once per frame.
    /// </summary>
    void RefreshUpDate()
    {
        if (bePress)    //一直按下
        {
            m_curPressTime += Time.deltaTime;
            if (m_curPressTime >= m_gapTime)
            {
                m_curPressTime = 0;
                PlayEatExp();
            }
        }
    }

    /// <summary>
    /// Reserves one item per tick. The icon closes its batch when the predicted experience reaches
    /// the level requirement, when this was the last predicted item, or when 255 items are
    /// reserved. With no items left, the press ends and the item-source frame opens for that item.
    /// </summary>
    void PlayEatExp()
    {
        int count = _preBagPool[m_curPressIndex];
        if (count <= 0)
        {
            bePress = false;
            m_beCanUse = false;
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, m_itemId[m_curPressIndex]);
            return;
        }

        _preItemPool[m_curPressIndex]++;
        _preBagPool[m_curPressIndex]--;

        m_curFakeExp += m_itemAddExp[m_curPressIndex];
        m_beLvUp = false;

        if (m_curFakeExp >= m_proNeedExp ||
            _preBagPool[m_curPressIndex] <= 0 ||
            _preItemPool[m_curPressIndex] >= 255)        //说明可以升级了
        {
            if (m_curFakeExp >= m_proNeedExp)
            {
                m_beLvUp = true;
            }
            PlayIllation(m_curPressIndex, true);
        }
        else
        {
            PlayIllation(m_curPressIndex, false);
        }
    }

    /// <summary>
    /// Restarts every tweener under the cue so that it replays on each level-up instead of staying
    /// at its final state.
    /// </summary>
    void showLvupCue(bool show)
    {
        if (null == m_UIInfo ||
            null == m_UIInfo.m_Label_SummonLvUpEff)
        {
            return;
        }
        m_UIInfo.m_Label_SummonLvUpEff.gameObject.SetActive(show);
        if (show)
        { 
            GameObject go = m_UIInfo.m_Label_SummonLvUpEff.gameObject;
            UITweener[] twList = go.GetComponentsInChildren<UITweener>();
            foreach (UITweener tw in twList)
            {
                tw.ResetToBeginning();
                tw.PlayForward();
            }
        }
    }
}
