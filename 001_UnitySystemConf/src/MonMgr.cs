/*
 * Runs the spring hunting road scene. It keeps five models in m_lMon: three monsters, then the
 * chest, with the hero last. Their world positions come from anchors in the spring hunting UI.
 * Progress repeats in cycles of three, and progress % 3 picks the hero's next stop (hero node,
 * boss or chest) through GetDstNode and GetDstPos. These stops also decide which monsters stay
 * visible. Create loads the models and sets the first target. Update, run each frame, waits for
 * all loads to finish, then moves the hero by copying a UI node that SetRoadAnimRun animates. On
 * arrival it runs its arrival handling once.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Security;

class MonMgr
{
    List<MonAttr> m_lMon = new List<MonAttr>();
    /// <summary>
    /// The minimum length required of each facing array and position array read from the config.
    /// </summary>
    int m_Num = 2;
    Vector3 m_heroDst;
    /// <summary>
    /// Set while the hero is moving, so that Update runs its arrival handling only once per trip.
    /// </summary>
    bool m_bFstToEndPos = true;
    /// <summary>
    /// False while the hero is travelling: MoveToDst clears it and arrival in Update sets it again.
    /// IsReadyToAutoOpenChest returns true only inside that window.
    /// </summary>
    bool m_bDirectToDst = true;
    bool m_bChangeMap = false;
    /// <summary>
    /// Makes the first IsReadyToMove after loading show the models and start the hero.
    /// </summary>
    bool m_bFirstCanMove = true;

    public bool ChangeMapFlag
    {
        get { return m_bChangeMap; }
        set { m_bChangeMap = value; }
    }
    
    /// <summary>
    /// Euler angles for the three monsters, the chest and the hero, in that order.
    /// </summary>
    Vector3 mFv;
    Vector3 mFv2;
    Vector3 mFv3;
    Vector3 mFv4;
    Vector3 mFv5;
    /// <summary>
    /// World positions: mPvw to mPvw3 are the monster anchors and mPvw4 is the chest. mPvw5 is
    /// player node 0, and mPvw6 to mPvw10 are player nodes 1 to 5. So node n from GetDstNode sits
    /// at player node n.
    /// </summary>
    Vector3 mPvw;
    Vector3 mPvw2;
    Vector3 mPvw3;
    Vector3 mPvw4;
    Vector3 mPvw5;
    Vector3 mPvw6;
    Vector3 mPvw7;
    Vector3 mPvw8;
    Vector3 mPvw9;
    Vector3 mPvw10;
    public int CurMapID = 0;

    /// <summary>
    /// Seconds spent moving on the current trip. Once it reaches m_maxMoveTime, IsNeedToMove snaps
    /// the hero onto the target.
    /// </summary>
    protected float m_fMoveTime = 0;
    protected float m_maxMoveTime = 5f;
    protected float m_PlayerSpeedAnim = 2.5f;

    public void Create(int mapID,bool playAnim)
    {
        Init(mapID,playAnim);
        SetFirstShowState();
    }

    public void Init(int mapID,bool playAnim)
    {
        // Map 0 is treated as map 1.
        if (mapID == 0)
        {
            mapID = 1;
        }
        CurMapID = mapID;
        int progress = (int)SystemGlobal.m_activity.m_NowProgress;

        CData_SpringHuntingMapCfg_Element dataElement = CData_SpringHuntingMapCfg.GetInstance().GetValue_ByID(mapID);
        if (dataElement.GetError() == false)
        {
            // Each scale is applied equally on all three axes.
            Vector3 monVec1 = new Vector3(dataElement.m_MonScale1, dataElement.m_MonScale1, dataElement.m_MonScale1);
            Vector3 monVec2 = new Vector3(dataElement.m_MonScale2, dataElement.m_MonScale2, dataElement.m_MonScale2);
            Vector3 monVec3 = new Vector3(dataElement.m_MonScale3, dataElement.m_MonScale3, dataElement.m_MonScale3);
            Vector3 boxVec = new Vector3(dataElement.m_ChestScale, dataElement.m_ChestScale, dataElement.m_ChestScale);
            Vector3 heroVec = new Vector3(dataElement.m_PlayerScale, dataElement.m_PlayerScale, dataElement.m_PlayerScale);

            if (dataElement.m_MonFaceTo1.Length < m_Num ||
                dataElement.m_MonFaceTo2.Length < m_Num ||
                dataElement.m_MonFaceTo3.Length < m_Num ||
                dataElement.m_ChestFaceTo.Length < m_Num)
            {
                return;
            }

            mFv = new Vector3(dataElement.m_MonFaceTo1[0], dataElement.m_MonFaceTo1[1], dataElement.m_MonFaceTo1[2]);
            mFv2 = new Vector3(dataElement.m_MonFaceTo2[0], dataElement.m_MonFaceTo2[1], dataElement.m_MonFaceTo2[2]);
            mFv3 = new Vector3(dataElement.m_MonFaceTo3[0], dataElement.m_MonFaceTo3[1], dataElement.m_MonFaceTo3[2]);
            mFv4 = new Vector3(dataElement.m_ChestFaceTo[0], dataElement.m_ChestFaceTo[1], dataElement.m_ChestFaceTo[2]);
            mFv5 = new Vector3(dataElement.m_PlayerFaceTo[0], dataElement.m_PlayerFaceTo[1], dataElement.m_PlayerFaceTo[2]);

            CData_SpringHuntingRoadGroup_Element roadDataEle = CData_SpringHuntingRoadGroup.GetInstance().GetValue_ByID(dataElement.m_RoadGroup);
            if (roadDataEle.GetError() == true)
            {
                return;
            }

            if (roadDataEle.m_MonsterPos1.Length < m_Num||
                roadDataEle.m_MonsterPos2.Length < m_Num||
                roadDataEle.m_MonsterPos3.Length < m_Num||
                roadDataEle.m_ChestPos.Length < m_Num)
            {
                return;
            }

            // TransformPoint(Vector3.zero) gives each anchor's world position, so the models line
            // up with the UI layout.
            mPvw = SpringHunting.GetInstance().m_uiActSpringHunting.m_MonsterPos1.transform.TransformPoint(Vector3.zero);
            mPvw2 = SpringHunting.GetInstance().m_uiActSpringHunting.m_MonsterPos2.transform.TransformPoint(Vector3.zero);
            mPvw3 = SpringHunting.GetInstance().m_uiActSpringHunting.m_MonsterPos3.transform.TransformPoint(Vector3.zero);
            mPvw4 = SpringHunting.GetInstance().m_uiActSpringHunting.m_ChestPos.transform.TransformPoint(Vector3.zero);
            mPvw5 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode0.transform.TransformPoint(Vector3.zero);
            mPvw6 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode1.transform.TransformPoint(Vector3.zero);
            mPvw7 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode2.transform.TransformPoint(Vector3.zero);
            mPvw8 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode3.transform.TransformPoint(Vector3.zero);
            mPvw9 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode4.transform.TransformPoint(Vector3.zero);
            mPvw10 = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerNode5.transform.TransformPoint(Vector3.zero);

            // Models are added only to an empty list. Calling Init again refreshes positions and
            // facings but creates no new models.
            if (m_lMon.Count == 0)
            {
                m_lMon.Add(new MonAttr(monVec1, mPvw, mFv, dataElement.m_MonModel1));
                m_lMon.Add(new MonAttr(monVec2, mPvw2, mFv2, dataElement.m_MonModel2));
                m_lMon.Add(new MonAttr(monVec3, mPvw3, mFv3, dataElement.m_MonModel3));
                m_lMon.Add(new MonAttr(boxVec, mPvw4, mFv4, dataElement.m_ChestModel));

                // With playAnim, the hero starts at the stop for the current progress and later
                // runs to the next one. Without it, he is placed at the next stop at once.
                // Example: progress 4 with playAnim false gives GetDstPos(5), the boss point
                // mPvw7.
                int signal = playAnim ? 0 : 1;
                Vector3 dstPos = GetDstPos((int)(progress + signal));
                if (IsSpringHuntingEnd())
                {
                    dstPos = mPvw9;
                }
                m_lMon.Add(new MonAttr(heroVec,dstPos , mFv5, GetPlayerName()));
                SpringHunting.GetInstance().SetBattleEffVisible((IsReadyToOpenChest() && signal == 1));
                SpringHunting.GetInstance().SetChestEffVisible(!IsReadyToOpenChest() && signal == 1);
            }
        }
    }

    /// <summary>
    /// Same hiding rules as ShowAllMon.
    /// </summary>
    public bool GetMonVisibleByIndex(int index)
    {
        if (index >= m_lMon.Count)
        {
            return false;
        }

        int progress = (int)SystemGlobal.m_activity.m_NowProgress;
        // Monster i (0 to 2) is hidden once the next node reaches i + 2, except at node 5.
        // Example: a next node of 3 hides monsters 0 and 1 and keeps monster 2.
        switch (index)
        {
            case 0:
                if (GetDstNode(progress + 1) >= 2 && GetDstNode(progress + 1) != 5)
                {
                    return false;
                }
                break;
            case 1:
                if (GetDstNode(progress + 1) >= 3 && GetDstNode(progress + 1) != 5)
                {
                    return false;
                }
                break;
            case 2:
                if (GetDstNode(progress + 1) >= 4 && GetDstNode(progress + 1) != 5)
                {
                    return false;
                }
                break;
            // The chest, the hero and any larger index count as visible.
            case 3:
            default:
                return true;
        }

        return true;
    }

    public void SetFirstShowState()
    {
        // GoToNextDst sets the target first. Setting m_bDirectToDst to true then keeps
        // IsReadyToAutoOpenChest false until the hero moves.
        GoToNextDst();
        m_bDirectToDst = true;
        SpringHunting.GetInstance().SetRoadMapCurtain(IsReadyToOpenChest());
        // Re-enables the first-show setup in IsReadyToMove.
        m_bFirstCanMove = true;
    }

    public bool IsSpringHuntingEnd()
    {
        bool bEnd = false;
        bEnd = SpringHunting.GetInstance().IsLastSpringHuntingEctype();
        // Counts as the end only on the last ectype while the chest is not waiting to be opened.
        bEnd &= !IsReadyToOpenChest();
        return bEnd;
    }

    public void ShowAllMon(bool bVisible = true)
    {
        // Monsters and the chest are hidden once the hunt has ended, even when true was passed.
        if (bVisible)
        {
            bVisible = !IsSpringHuntingEnd();
        }
        int progress = (int)SystemGlobal.m_activity.m_NowProgress;
        if (m_lMon.Count == 0)
        {
            return;
        }

        m_lMon[0].SetVisible((GetDstNode(progress + 1) >= 2 && GetDstNode(progress + 1) != 5) ? false : bVisible);
        m_lMon[1].SetVisible((GetDstNode(progress + 1) >= 3 && GetDstNode(progress + 1) != 5) ? false : bVisible);
        m_lMon[2].SetVisible((GetDstNode(progress + 1) >= 4 && GetDstNode(progress + 1) != 5) ? false : bVisible);
        // GetDstNode returns only values from 1 to 5, so the chest's visibility simply follows
        // bVisible.
        m_lMon[3].SetVisible((GetDstNode(progress + 1 ) > 5) ? false : bVisible);

        for (int i = 0; i < 4; ++i )
        {
            m_lMon[i].SetAnim("fight_idle");
        }

        // The hero is always shown.
        m_lMon[4].SetVisible(true);
    }

    public string GetPlayerName()
    {
        return MisaVia.LittlePackage.getMainHeroModelResName((byte)Data_HeroProperty.m_MainHeroID,
                UnitySystemConf.SystemData.m_stFashion.m_ucFashionID, false);
    }

    public Vector3 GetDstPos(int progress)
    {
        Vector3 dstPos = Vector3.zero;
        CData_Hero_Element heroEle = CData_Hero.GetInstance().GetValue_ByID(Data_HeroProperty.m_MainHeroID);
        if (heroEle.GetError() == false)
        {
            // Stops repeat every three progress steps. Example with award flag 0: progress 4 gives
            // 4 % 3 = 1 and (4 - 1) / 3 - 1 = 0, so the result is the chest reward point mPvw9.
            // Progress 5 gives the boss point mPvw7, and progress 6 gives the chest point mPvw8.
            // If the main hero has no row, the result is Vector3.zero.
            switch (progress % 3)
            {
                case 0:     //宝箱
                    dstPos = mPvw8;
                    break;
                case 1:     //主角位置
                    dstPos = mPvw6;
                    if (m_bChangeMap)
                    {
                        dstPos = mPvw10;
                    }
                    //背景地图在宝箱奖励阶段
                    if ((int)(progress - 1) / 3 - 1 == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag)
                    {
                        dstPos = mPvw9;
                    }
                    break;
                case 2:     //boss
                    dstPos = mPvw7;
                    break;
            }
        }

        return dstPos;
    }

    public int GetDstNode(int progress)
    {
        int nNode = 1;
        CData_Hero_Element heroEle = CData_Hero.GetInstance().GetValue_ByID(Data_HeroProperty.m_MainHeroID);
        if (heroEle.GetError() == false)
        {
            // Mirrors GetDstPos but returns a node number instead of a point: 1 hero, 2 boss, 3
            // chest, 4 chest reward, 5 map change. It returns node 1 when the main hero row is
            // missing.
            switch (progress % 3)
            {
                case 0:     //宝箱
                    nNode = 3;
                    break;
                case 1:     //主角位置
                    nNode = 1;
                    if (m_bChangeMap)
                    {
                        nNode = 5;
                    }
                    //背景地图在宝箱奖励阶段
                    if ((int)(progress - 1) / 3 - 1 == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag)
                    {
                        nNode = 4;
                    }
                    break;
                case 2:     //boss
                    nNode = 2;
                    break;
            }
        }

        return nNode;
    }
    
    public void Release()
    {
        // Destroys every model and resets the flags so that Create can rebuild the scene. CurMapID
        // and m_fMoveTime keep their values.
        foreach (MonAttr monAddr in m_lMon)
        {
            monAddr.Release();
        }
        m_lMon.Clear();
        m_bChangeMap = false;
        m_bFstToEndPos = true;
        m_bDirectToDst = true;
        m_bFirstCanMove = true;
    }

    public bool IsReadyToMove()
    {
        // Any model still loading holds back all movement. An empty list passes straight through
        // and returns true.
        if (null != m_lMon && m_lMon.Count != 0)
        {
            for (int i = 0; i < m_lMon.Count; i++)
            {
                if (!m_lMon[i].IsModelLoaded())
                    return false;
            }
        }

        // The first-show setup runs once after all five loads finish. m_bFirstCanMove then stays
        // false until SetFirstShowState or Release resets it.
        if ((m_lMon.Count == 5) && m_bFirstCanMove)
        {
            MonAttr monAttr = GetHero();
            ShowAllMon();
            SetPlayerSpeedAnim();
            m_bFirstCanMove = false;
            if (IsNeedToMove())
            {
                monAttr.SetAnim("run");
            }
        }
        return true;
    }

    public void SetPlayerSpeedAnim()
    {
        // Relies on the hero being the last entry.
        GameObject playerObj = m_lMon[m_lMon.Count - 1].GetModel();
        if (null == playerObj)
        {
            return;
        }

        ObjectOption playerControl = playerObj.GetComponent<ObjectOption>();
        if (playerControl)
        {
            playerControl.run_speed_animi = m_PlayerSpeedAnim;
        }
    }

    public bool IsNeedToMove()
    {
        if (m_lMon.Count > 0)
        {
            //the difference between the time of main player'mode
            // and the time caculated by progress
            if (m_fMoveTime >= m_maxMoveTime)
            {
                m_lMon[m_lMon.Count - 1].SetPos(m_heroDst);
            }
            // Unity's Vector3 equality is approximate, so the hero counts as arrived when he is
            // within a tiny distance of m_heroDst. After 5 seconds of MoveToDst calls, the hero is
            // snapped onto the target and this returns false.
            return (m_heroDst != m_lMon[m_lMon.Count - 1].GetPos());
        }

        return false;
    }

    public void SetHeroAnim(string anim)
    {
        if (m_lMon.Count > 0)
        {
            m_lMon[m_lMon.Count - 1].SetAnim(anim);
        }
    }

    public void SetHeroToIntialPos()
    {
        if (m_lMon.Count > 0)
        {
            m_lMon[m_lMon.Count - 1].SetPos(mPvw5);
        }
    }

    public bool IsReadyToAutoOpenChest()
    {
        int progress = SystemGlobal.m_activity.m_NowProgress;
        // Progress 3, 4 and 5 all give 3 / 3 - 1 = 0 through integer division. The chest opens
        // automatically only when that value equals the award flag while the hero is still
        // travelling.
        if ((int)progress / 3 - 1 == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag)
        {
            if (!m_bDirectToDst)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsReadyToOpenChest()
    {
        int progress = SystemGlobal.m_activity.m_NowProgress;
        return ((int)progress / 3 - 1 == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag);
    }

    public MonAttr GetHero()
    {
        if (m_lMon.Count > 0)
        {
            return m_lMon[m_lMon.Count - 1];
        }
        return null;
    }

    public void OpenChest()
    {
        // Acts only when the target is the chest reward point mPvw9.
        if (m_heroDst == mPvw9)
        {
            SpringHunting.GetInstance().OpenChest(null);
        }
    }

    public void MoveToDst()
    {
        MonAttr monAttr = GetHero();
        if (null != monAttr)
        {
            // The hero follows the UI's player node, which SetRoadAnimRun animates. Its world
            // position and rotation are copied on each call.
            Vector3 tmpPos = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerPos.transform.TransformPoint(Vector3.zero);
            Quaternion tmpRot = SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerPos.transform.rotation;
            monAttr.SetRot(tmpRot);
            monAttr.SetPos(tmpPos);
        }
        // Marking the trip lets Update run its arrival handling once the hero stops.
        m_bFstToEndPos = true;
        SpringHunting.GetInstance().SetBattleEffVisible(false);
        m_bDirectToDst = false;
        // Time.deltaTime is added on every call, so the timer counts seconds only if this runs
        // once per frame.
        m_fMoveTime += Time.deltaTime;
    }

    public void GoToNextDst()
    {
        MonAttr monAttr = GetHero();
        if (null != monAttr)
        {
            SpringHunting.GetInstance().SetBattleEffVisible(false);
            SpringHunting.GetInstance().SetChestEffVisible(false);
            // The target is the stop after the current progress, or the chest reward point once
            // the hunt has ended.
            m_heroDst = GetDstPos((int)(SystemGlobal.m_activity.m_NowProgress + 1));
            if (IsSpringHuntingEnd())
            {
                m_heroDst = mPvw9;
            }

            // Starts the UI road animation toward the node that MoveToDst then follows.
            SpringHunting.GetInstance().SetRoadAnimRun(GetDstNode((int)(SystemGlobal.m_activity.m_NowProgress + 1)));

            if (IsNeedToMove())
            {
                monAttr.SetAnim("run");
            }
        }
    }

    public bool IsReadyToChangeMap()
    {
        // A map change waits until the hero is heading for the map-change point mPvw10.
        if (m_bChangeMap&& (m_heroDst == mPvw10))
        {
            return true;
        }

        return false;
    }

    public bool IsThisRoadChestGet()
    {
        int progress = (int)SystemGlobal.m_activity.m_NowProgress;
        // Progress 0 does not count as a reached chest, even though 0 % 3 is 0.
        if ((progress % 3) == 0 && progress != 0)
        {
            if (IsReadyToOpenChest() || m_bChangeMap)
            {
                return true;
            }
        }

        return false;
    }

    public void ChangeMap()
    {
        // The flag is cleared first, which makes IsReadyToChangeMap false, so the curtain
        // animation starts only once.
        m_bChangeMap = false;
        SpringHunting.GetInstance().PlayMapCurtainAnim();
    }

    public void Update()
    {
        // Order on each frame: wait for the loads, handle arrival once, otherwise keep moving.
        if (!IsReadyToMove())
        {
            return;
        }
        else if (!IsNeedToMove())
        {
            if (!m_bFstToEndPos)
                return;
            SpringHunting.GetInstance().SetBattleEffPos();
            // The battle effect shows while the chest is not ready, and the chest effect shows
            // while it is. Both are hidden once the hunt has ended.
            SpringHunting.GetInstance().SetBattleEffVisible(IsReadyToOpenChest() == false);
            SetHeroAnim("fight_idle");
            SpringHunting.GetInstance().SetChestEffPos();
            SpringHunting.GetInstance().SetChestEffVisible(IsReadyToOpenChest());
            if (IsSpringHuntingEnd())
            {
                SpringHunting.GetInstance().SetBattleEffVisible(false);
                SpringHunting.GetInstance().SetChestEffVisible(false);
            }
            if (IsReadyToChangeMap())
            {
                ChangeMap();
            }
            m_bDirectToDst = true;
            m_bFstToEndPos = false;
            // Clearing m_bFstToEndPos makes later frames return early until MoveToDst starts a new
            // trip; the move timer restarts at 0.
            m_fMoveTime = 0;
        }
        else
        {
            MoveToDst();
        }
    }
}
