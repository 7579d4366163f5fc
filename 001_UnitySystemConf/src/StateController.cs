/*
 * Runs the per-battle status bookkeeping and the rage ("gun") meter for a battle scene. Awake
 * hands this instance to the shared StateLogic, loads the lord-level stat bonus and caches three
 * attribute names. After that, an outside caller drives myUpdate each frame, and unless
 * StatesPasueStart has set the pause flag it ticks every role's state list, adds time-based rage
 * and finishes rage trail effects. FixedUpdate separately steps the MoveByBezier singleton, which
 * flies rage and drop-item effects toward UI anchors and calls back XihunMoveOver or
 * dropItemMoveOver on arrival. Player rage goes through the PlayerRage setter so the charge bar
 * follows it, while enemy rage is a plain field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ResMgr.Resource;
using Game;

/// <summary>
/// 状态管理器
/// </summary>
public class StateController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Initialization during Awake, so it is null before this component wakes and
    /// refers to the most recently woken instance if several exist.
    /// </summary>
    public static StateController Instance = null;   //仅允许本身实例
    [HideInInspector]
    public List<RoleStates> m_RoleStates = new List<RoleStates>();   //玩家队列
    [HideInInspector]
    public List<GameObject> m_EnemyCamp = new List<GameObject>();    //敌人队列
    public GameObject showHitPos = null; //目标受击位置

    //血量相关
    public static string s_strDiKang = string.Empty;//抵抗
    public static string s_strShanBi = string.Empty;//闪避
    public static string s_strFanTan = string.Empty;//反弹

    public Dictionary<int, string[]> hitValues = new Dictionary<int, string[]>(); //治疗分4个参数，伤害分5个参数
    //0:受击者和对象(打：攻击者  疗：施法者)
    //1：值类型  0：闪避 1：普通伤害 2：暴击 3：治疗 4：反击 5：减疗  13：反弹  14：抵抗
    //2：属性    int:部位 0身体 1左手 2右手  float:血量(用来判断大小血)
    //3：当前总血量
    //4：职业过滤器

    private StateLogic m_StateLogic;
    private BetterMain m_BetterMain;
    public int bossPass = -1; //进入boss战
    private bool isPasueTime;
    /// <summary>
    /// Filled once in Initialization from the lord level; LordState adds its values onto heroes, so
    /// LordState must not run before Awake.
    /// </summary>
    private CData_Lords_Element m_lordState;     //领主加权的全程属性
    public int playerTotalLife = 0;               //玩家总血量
    public int curPlayerTotalLife = 0;            //玩家当前总血量
    public int monsterTotalLife = 0;              //怪物总血量
    public int curMonsterTotalLife = 0;           //怪物当前总血量
    public int Lordlevel = 0;                     //领主等级

    public List<HeroProperty> haveHaloRoleList = new List<HeroProperty>();

    //怒气
    public int m_RageMax = 1000;
    /// <summary>
    /// Accumulates seconds in RageAddTimer; only whole seconds are consumed, so the fraction
    /// carries over to the next call.
    /// </summary>
    private float m_curTime;
    /// <summary>
    /// Rage gained per whole second of fighting; from zero, player rage reaches the 1000 cap after
    /// 36 seconds (35 × 28 = 980, 36 × 28 = 1008).
    /// </summary>
    private int m_RageAddByTime = 28;
    /// <summary>
    /// Rage given to the opposing side for each kill in RageAddKill, and to the player for each
    /// entry handled in RageKillEffect's deferred removal loop.
    /// </summary>
    private int m_RageAddByKill = 150;
    /// <summary>
    /// Set only by the PlayerRage setter, and only when the battle UI info exists; isRageFull
    /// reports this flag rather than comparing the value.
    /// </summary>
    private bool bRageFull = false;
    public int PlayerRage
    {
        get
        {
            return m_PlayerRage;
        }
        set
        {
            // The raw value is stored first; clamping and the full flag only happen below when the
            // UI info exists, so without it PlayerRage can rise above m_RageMax.
            m_PlayerRage = value;
            if (UIBattleMain.Instance().m_UIInfo)
            {
                // Fill ratio of the charge bar, e.g. 500 / 1000 gives 0.5; a value of 1008 gives
                // 1.008, which takes the full branch below.
                float _value = (float)m_PlayerRage / (float)m_RageMax;
                UIBattleMain.Instance().m_UIInfo.m_Foreground_ChargeBar.fillAmount = _value;

                if (_value >= 1f)
                {
                    // Clamps to the cap so overflow from a timer tick or kill (e.g. 980 + 150 =
                    // 1130) is not kept.
                    m_PlayerRage = m_RageMax;
                    bRageFull = true;
                    //开启铭枪的效果伴着满枪播放的特效接口
                    UIBattleMain.Instance().ShowMingQiangEffect();
                }
                else
                {
                    bRageFull = false;
                    //不能开启铭枪的效果伴着满枪播放的特效接口
                    UIBattleMain.Instance().HideMingQiangEffect();
                }
            }
        }
    }

    //玩家是否怒气满 用于铭枪
    public bool isRageFull()
    {
        return bRageFull;
    }
    public bool isRageFullEnemy()
    {
        // Compares the value directly; enemyRage is capped only in RageAddTimer, so after a kill
        // or skill bonus it can sit above m_RageMax and this still returns true.
        return enemyRage >= m_RageMax;
    }

    //怪物的铭枪技能数据
    private bool beHaveGun = false;
    public bool beHaveGunEnemy = false;
    /// <summary>
    /// Backing field of PlayerRage; writing it directly skips the bar update, the clamp and the
    /// full flag.
    /// </summary>
    public int m_PlayerRage;
    public int enemyRage;

    //特效需要贝塞尔曲线移动
    private List<GameObject> m_ObjRageEffect = new List<GameObject>();
    /// <summary>
    /// Trail effects created by CreateMingQiangEffect2 with their spawn data; RageKillEffect
    /// removes and destroys the entries queued in removeObj2.
    /// </summary>
    private Dictionary<GameObject, EffectState> m_ObjRageEffect2 = new Dictionary<GameObject, EffectState>();
    /// <summary>
    /// Drop item objects mapped to the Time.time their flight began; PlayDropItemEffect uses the
    /// difference as elapsed time for its arc.
    /// </summary>
    public Dictionary<GameObject, float> m_ObjDropItemEffect = new Dictionary<GameObject, float>();
    /// <summary>
    /// Drop items that reached their target; filled by PlayDropItemEffect and emptied only by the
    /// DropItemTime coroutine after they are tweened and destroyed.
    /// </summary>
    private List<GameObject> DropItemremoveObj = new List<GameObject>();
    /// <summary>
    /// Spawn record for a rage trail effect: creation time, start position and a random value in
    /// [0.1, 1) picked in CreateMingQiangEffect2.
    /// </summary>
    private class EffectState
    {
        public float m_bornTime = 0f;
        public Vector3 m_orgPos = Vector3.zero;
        public float m_RandPath = 0f;
    }

    public Camera m_UICamera;
    /// <summary>
    /// Static, so configured targets are shared by every instance; PlayDropItemEffect takes the
    /// entry at each item's position in the dictionary and falls back to (1, -1, 0) when the list
    /// is shorter.
    /// </summary>
    public static List<Vector3> m_DropItemTargetPos = new List<Vector3>();//读取配置掉落目标

    private string _xihunEffectName2 = "Gunskill_nuqi_guiji";
    private string _xihunEffectName3 = "Gunskill_nuqi_light";
    public Vector3 m_RageEffectTargetPos = Vector3.zero;
    /// <summary>
    /// Vertical offset added to a finished effect's position before its trail starts in
    /// RageKillEffect.
    /// </summary>
    private float _rageEffectOff = 0f;
    /// <summary>
    /// Scratch lists for RageKillEffect so objects can be destroyed and removed after iterating,
    /// since changing a collection inside its own foreach throws.
    /// </summary>
    private List<GameObject> removeObj = new List<GameObject>();
    private List<GameObject> removeObj2 = new List<GameObject>();

    void Awake()
    {
        Initialization();
    }

    // Use this for initialization
    void Initialization()
    {
        // Set before anything else so StateLogic.Initialization and other code reached from here
        // can already use Instance.
        Instance = this;
        m_BetterMain = GetComponent<BetterMain>();
        Lordlevel = UnitySystemConf.SystemData.m_ucLevel;
        m_StateLogic = StateLogic.Instance();
        // The shared StateLogic gets this controller, and BulletTriggerAoe gets the same
        // StateLogic through a static field, so both work against this controller's role list.
        m_StateLogic.Initialization(this);
        BulletTriggerAoe.m_StateLogic = m_StateLogic;

        m_lordState = CData_Lords.GetInstance().GetValue_ByLordLv(Lordlevel);

        // Forces the 2D UI camera on, since every effect position in this class is converted
        // through it.
        m_UICamera = Mgr.UI.Root.ui_2D_Camera.camera;
        m_UICamera.gameObject.SetActive(true);
        MoveByBezier.Instance().Init();

        // Every player rage gain is gated by this flag; enemy rage starts disabled here and can
        // only be enabled from outside.
        beHaveGun = GunSkillData.GetInstance().GetBeHaveGun();
        beHaveGunEnemy = false;

        // Seeds from whole seconds since startup, e.g. Time.time 3.7 gives seed 3, so wakes within
        // the same second get the same sequence.
        GameRandom.SetSeed((uint)Time.time);

        // The three status names are static and looked up only while empty, so the lookup runs
        // once and later instances reuse the cached text.
        if (string.IsNullOrEmpty(s_strDiKang))
        {
            s_strDiKang = DataHelper.GetValue_ByIndex_AttributeName("Battlestatus_dikang").m_Name;
        }

        if (string.IsNullOrEmpty(s_strShanBi))
        {
            s_strShanBi = DataHelper.GetValue_ByIndex_AttributeName("Battlestatus_shanbi").m_Name;
        }

        if (string.IsNullOrEmpty(s_strFanTan))
        {
            s_strFanTan = DataHelper.GetValue_ByIndex_AttributeName("Battlestatus_fantan").m_Name;
        }
    }

    //状态计时
    public void myUpdate(float dt)
    {
        // When paused, state timers, timed rage and rage trail completion all stop; Bezier
        // movement in FixedUpdate keeps running.
        if (!isPasueTime)
        {
            Timer(dt);
            RageAddTimer(dt);
            RageKillEffect();
        }
    }

    private void FixedUpdate()
    {
        // Steps every Bezier move on the physics tick, independent of myUpdate and of the pause
        // flag.
        MoveByBezier.Instance().Update();
    }

    //技能拥有怒气
    public void CastAddRage(GameObject target, int rageValue)
    {
        // The side is decided by the target's RoleStates. Player rage goes through the setter so
        // the bar updates, while enemy rage is not capped here.
        if (target.GetComponent<RoleStates>().isplayer == true)
        {
            if (beHaveGun)
            {
                PlayerRage = PlayerRage + rageValue;
            }
        }
        else if (beHaveGunEnemy)
        {
            enemyRage += rageValue;
        }
    }

    public void RageAddTimer(float dt)
    {
        // No rage accrues while not fighting, while the screen is locked or while all AI is
        // paused; m_curTime does not advance then either, so that time is never credited later.
        if (false == m_BetterMain.m_Fighting || m_BetterMain.isLockScr() || m_BetterMain.m_bAllPauseAI)
        {
            return;
        }
        m_curTime += dt;
        // Strictly more than one second is needed, e.g. 1.3 s gives _sec = 1, adds 28 to each
        // enabled side and leaves 0.3 s; a long 2.4 s frame adds 56 at once.
        if (m_curTime > 1.0f)
        {
            int _sec = (int)m_curTime;
            
            if (beHaveGun)
            {
                PlayerRage += m_RageAddByTime * _sec;
            }
            if (beHaveGunEnemy)
            {
                enemyRage += m_RageAddByTime * _sec;
            }


            // Enemy rage is capped only here; player rage is capped by its setter.
            if (enemyRage > m_RageMax)
            {
                enemyRage = m_RageMax;
            }
            m_curTime -= _sec; 
        }
    }

    //击杀怒气
    public void RageAddKill(GameObject dead)
    {
        // Only a unit that is actually dead (curHP at or below 0) awards rage, so calling this on
        // a survivor does nothing.
        if (dead.GetComponent<HeroProperty>().curHP > 0)
        {
            return;
        }
        // A dead player unit feeds the enemy meter and a dead enemy feeds the player meter, each
        // only when that side has the gun skill.
        if (dead.GetComponent<RoleStates>().isplayer == true)
        {
            if (beHaveGunEnemy)
            {
                enemyRage += m_RageAddByKill;
            }
        }
        else
        {
            if (beHaveGun)
            { 
                PlayerRage += m_RageAddByKill;
            }
        }
    }

    /// <summary>
    /// Returns false when item is null or the trail could not be made. The item's world position
    /// goes through the main camera to screen space and back out through the UI camera, then z is
    /// zeroed so the effect sits on the UI plane.
    /// </summary>
    public bool CreatDropItemEffect(GameObject item, int relcount = 1)
    {
        if (item == null)
        {
            return false;
        }

        Vector3 Itempos = item.transform.position;
        Vector3 ItemScreenPos = UnityEngine.Camera.main.WorldToScreenPoint(Itempos);
        Vector3 _effectStartPos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(ItemScreenPos);
        _effectStartPos -= new Vector3(0, 0, _effectStartPos.z);

        //播放特效
        GameObject g = CreateMingQiangEffect3(_effectStartPos);
        if (null != g)
        {
            // The count is carried in the object's name; dropItemMoveOver parses it back with
            // int.Parse when the flight ends, so the name must stay a plain integer.
            g.name = relcount.ToString();
        }
        return null != g;
    }

    /// <summary>
    /// Coroutine that, after 2 s, tweens each arrived drop item to local position (600, 350, 0)
    /// over 1 s, waits that second, then destroys them and empties the list; items added during the
    /// second wait are destroyed without a tween.
    /// </summary>
    public IEnumerator DropItemTime()
    {
        yield return new WaitForSeconds(2);

        {
            TweenPosition _tw;
            foreach (GameObject i in DropItemremoveObj)
            {
                _tw = i.AddComponent<TweenPosition>();
                _tw.from = i.transform.localPosition;
                _tw.to = new Vector3(600, 350, 0);
                _tw.duration = 1;
            }
        }

        yield return new WaitForSeconds(1);

        {
            foreach (GameObject i in DropItemremoveObj)
            {
                Object.Destroy(i);
            }

            DropItemremoveObj.Clear();
        }
    }


    public void PlayDropItemEffect()
    {
        // Counts entries so the nth dictionary item uses the nth configured target.
        int tempi = 0;
        foreach (KeyValuePair<GameObject, float> itemPair in m_ObjDropItemEffect)
        {
            Vector3 _effectTargetPos = new Vector3(1.0f, -1.0f, 0); ;
            if (m_DropItemTargetPos.Count > tempi)
            {
                _effectTargetPos = m_DropItemTargetPos[tempi];
            }

            Transform _transform = itemPair.Key.transform;
            Vector3 _beginPos = _transform.position;
            // The arc pivots on the midpoint lowered by one unit; start and target become vectors
            // from that pivot and Slerp swings between them.
            Vector3 _controlPos = (_beginPos + _effectTargetPos) * 0.5f;

            _controlPos -= new Vector3(0, 1.0f, 0);

            Vector3 _m1 = _beginPos - _controlPos;
            Vector3 _m2 = _effectTargetPos - _controlPos;
            // The whole flight takes six seconds and Slerp clamps t to [0, 1]. Example: begin
            // (0,0,0) and target (2,0,0) give pivot (1,-1,0) and vectors (-1,1,0) and (1,1,0); at
            // t = 0.5 the result (0,1.414,0) plus the pivot puts the item at (1,0.414,0).
            float lerp = ((Time.time - itemPair.Value) / 6);
            _transform.position = Vector3.Slerp(_m1, _m2, lerp);
            _transform.position += _controlPos;

            // Unity's Vector3 equality is approximate, so this becomes true once t reaches 1 and
            // the item is queued.
            if (_transform.position == _effectTargetPos)
            {
                DropItemremoveObj.Add(itemPair.Key);
            }
            tempi++;
        }

        // Objects stay in DropItemremoveObj after removal here, so later calls simply find them
        // absent from the dictionary; DropItemTime clears the list.
        foreach (GameObject _obj in DropItemremoveObj)
        {
            m_ObjDropItemEffect.Remove(_obj);
        }
    }

    public void CreatRageKillEffect(GameObject dead)
    {
        // No kill trail in PVP or when the player lacks the gun skill.
        if (!beHaveGun ||
             SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }

        // Starts from the dead unit's hurt-effect mount point rather than its root transform.
        Vector3 deadpos = dead.GetComponent<BaseUnitAI>().PosDef2Transform(UnitySystemConf.PosEff.hurtEff).position;//死人位置

        if (null == Camera.main)
        {
            return;
        }

        // The main camera maps the world point to the screen and the UI camera maps it back to UI
        // space; if either camera is missing, the effect is silently skipped.
        Vector3 ItemScreenPos = Camera.main.WorldToScreenPoint(deadpos);

        if (null == Mgr.UI.Root.ui_2D_Camera)
        {
            return;
        }

        Vector3 _effectStartPos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(ItemScreenPos);
        _effectStartPos -= new Vector3(0, 0, _effectStartPos.z);

        //播放特效
        CreateMingQiangEffect2(_effectStartPos);
    }

    public void RageKillEffect()
    {
        if (!beHaveGun)
        {
            return;
        }

        foreach (GameObject g in m_ObjRageEffect)
        {
            // An effect counts as finished once layer 0's normalizedTime reaches 1, meaning its
            // current animation has played through once; it then spawns a trail from its position
            // raised by _rageEffectOff.
            if (g.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                Vector3 _startPos = g.transform.position + new Vector3(0, _rageEffectOff, 0);
                CreateMingQiangEffect2(_startPos);
                removeObj.Add(g);
            }
        }

        foreach(GameObject g in removeObj)
        {
            Destroy(g);
            m_ObjRageEffect.Remove(g);
        }

        removeObj.Clear();

        // Each object queued here is destroyed after 0.5 s, dropped from the trail dictionary and
        // grants m_RageAddByKill to the player through the setter, e.g. two entries add 300.
        foreach (GameObject g in removeObj2)
        {
            Destroy(g, 0.5f);
            m_ObjRageEffect2.Remove(g);

            //根据功能需求添加怒气
            PlayerRage = PlayerRage + m_RageAddByKill;
        }

        removeObj2.Clear();
    }

    /// <summary>
    /// Trail flights end in XihunMoveOver; drop item flights from CreateBezierMoving2 end in
    /// dropItemMoveOver.
    /// </summary>
    private void CreateBezierMoving(GameObject moveObj, float moveTime, Vector3 start, Vector3 control, Vector3 control2, Vector3 end)
    {
        MoveByBezier.Instance().Move(moveObj, moveTime, start, control, control2, end, new OnBezierMoveEnd(XihunMoveOver));
    }


    private void CreateBezierMoving2(GameObject moveObj, float moveTime, Vector3 start, Vector3 control, Vector3 control2, Vector3 end)
    {
        MoveByBezier.Instance().Move(moveObj, moveTime, start, control, control2, end, new OnBezierMoveEnd(dropItemMoveOver));
    }

    void dropItemMoveOver(GameObject dropItem)
    {
        // The end light is shown only if the resource loads and the UI view exists, but the box
        // counter below is updated either way.
        Object _Obj = ResourceManager.Instance.TryGetResObj("BaoxiangDropEndLight", null, null, true, true, UFResUseType.UFRes_MyBattle);
        if ((bool)_Obj && UIBattleMain.Instance().m_UIView != null)
        {
            Vector3 _UIshowPos = UIBattleMain.Instance().m_UIInfo.m_Sprite_BoxNumBG.transform.position;//boxnumbg

            var _effectObj = Instantiate(_Obj, _UIshowPos, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(_effectObj, UIBattleMain.Instance().m_UIInfo.m_Sprite_BoxNumBG);
        }

        // Adds the count carried in the item's name to the number shown on the box label, e.g.
        // label 3 and name 2 set the collected count to 5; both must parse as integers or
        // int.Parse throws.
        int _relcount = int.Parse(dropItem.name);
        int _curChcount = int.Parse(UIBattleMain.Instance().m_UIInfo.m_Label_BoxNum.text);
        UIBattleMain.Instance().setCollectedDropitem(_curChcount + _relcount);
    }

    private void XihunMoveOver(GameObject obj)
    {
        // Plays the arrival light at the rage target, drawn in front of the gun skill picture.
        Object _Obj = ResourceManager.Instance.TryGetResObj(_xihunEffectName3, null, null, true, true, UFResUseType.UFRes_MyBattle);

        if ((bool)_Obj)
        {
            var _effectObj = Instantiate(_Obj, m_RageEffectTargetPos, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(_effectObj, UIBattleMain.Instance().m_UIInfo.m_Sprite_GunSkillPic);
        }
    }

    private void CreateMingQiangEffect2(Vector3 pos)
    {
        // The round trip through the same UI camera returns the point at a new depth; subtracting
        // z puts it on z = 0.
        Vector3 ItemScreenPos = Mgr.UI.Root.ui_2D_Camera.camera.WorldToScreenPoint(pos);
        Vector3 _effectStartPos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(ItemScreenPos);
        _effectStartPos -= new Vector3(0, 0, _effectStartPos.z);

        Object _Obj = ResourceManager.Instance.TryGetResObj(_xihunEffectName2, null, null, true, true, UFResUseType.UFRes_MyBattle);
        if (!_Obj)
        {
            return;
        }

        var _effectObj = Instantiate(_Obj, _effectStartPos, Quaternion.identity) as GameObject;
        EffectState _states = new EffectState();
        _states.m_bornTime = Time.time;
        _states.m_orgPos = _effectStartPos;
        _states.m_RandPath = Random.Range(0.1f, 1f);
        // Each call instantiates a new object, so the key is always new and Add cannot collide.
        m_ObjRageEffect2.Add(_effectObj, _states);

        if (UIBattleMain.Instance().m_UIView != null)
        {
            ChangeRenderQueue.SetGoBeforeTarget(_effectObj, UIBattleMain.Instance().m_UIInfo.m_Sprite_GunSkillPic);
        }

        // The path takes 1.5 s and is given by the start, a control point 1.5 units above it, a
        // second control equal to the start, and m_RageEffectTargetPos as the end.
        CreateBezierMoving(_effectObj, 1.5f, _effectStartPos, _effectStartPos + new Vector3(0, 1.5f, 0), _effectStartPos + new Vector3(0, 0, 0), m_RageEffectTargetPos);
    }
    /// <summary>
    /// Returns the flying drop effect, or null when the resource is missing or the battle UI view
    /// is absent.
    /// </summary>
    private GameObject CreateMingQiangEffect3(Vector3 pos)
    {
        Vector3 ItemScreenPos = Mgr.UI.Root.ui_2D_Camera.camera.WorldToScreenPoint(pos);
        Vector3 _effectStartPos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(ItemScreenPos);
        _effectStartPos -= new Vector3(0, 0, _effectStartPos.z);

        Object _Obj = ResourceManager.Instance.TryGetResObj("BaoxiangDropTrace", null, null, true, true, UFResUseType.UFRes_MyBattle);
        if (_Obj == null)
        {
            ILog.Debug("BaoxiangDropTrace cannot loaded");
            return null;
        }



        var _effectObj = Instantiate(_Obj, _effectStartPos, Quaternion.identity) as GameObject;

        if (UIBattleMain.Instance().m_UIView != null)
        {
            ChangeRenderQueue.SetGoBeforeTarget(_effectObj, UIBattleMain.Instance().m_UIInfo.m_Sprite_BoxNumBG);//box
            Vector3 _UIshowPos = UIBattleMain.Instance().m_UIInfo.m_Sprite_BoxNumBG.transform.position;//boxnumbg
            Vector3 _movetarget = _UIshowPos - _effectStartPos;
            Vector3.Normalize(_movetarget);

            // Flies to the box counter's world position in 1 s with both control points at the
            // origin.
            CreateBezierMoving2(_effectObj, 1f, _effectStartPos, Vector3.zero, Vector3.zero, _UIshowPos);
        }
        else
        {
            ILog.Warn("dropeffect view is null");
            return null;
        }

        return _effectObj;
    }

    public void RageReset()
    {
        // Goes through the setter so the bar empties and the full-rage effect is hidden when the
        // UI exists.
        PlayerRage = 0;
    }

    private void Timer(float dt)
    {
        // Ticks every state of every registered role; null slots are skipped.
        for (int i = 0; i < m_RoleStates.Count; i++)
        {
            if (m_RoleStates[i] == null)
                continue;
            for (int j = 0; j < m_RoleStates[i].stateList.Count; j++)
            {
                StateBase stateBase = m_RoleStates[i].stateList[j];
                // Instant heal or damage, bullet AOE, control and boss-fight beating effects are
                // not ticked here; the boss check needs a BossFightBase on this object.
                if (stateBase.effectID != (int)global::EffectState.BloodAdd
                    && stateBase.effectID != (int)global::EffectState.BloodSubtract
                    && stateBase.effectID != (int)global::EffectState.BulletAoe
                    && stateBase.effectID != (int)global::EffectState.Control
                    && !GetComponent<BossFightBase>().IsBeatingEffectid(stateBase.effectID))
                {
                    // A move-speed buff on a target whose flight is paused has its time rolled
                    // back by the same amount added below, so the two steps cancel and its timers
                    // freeze for that tick.
                    if (stateBase.m_effectInfo.m_OperEnum == (int)global::EffectState.AddAttribute
                        && stateBase.m_effectInfo.m_Value0 == (float)AttributeFlag.Battlestatus_movespeed
                        && stateBase.enemy.GetComponent<RoleStates>().isFlightPause == true)  //暂停飞行buff状态
                    {
                        stateBase.CurEffExistTime -= (int)(dt * 1000);
                        stateBase.chanTatolTime += dt;  //伪状态 时间不能+ 防止血量上升
                    }
                    // Elapsed time grows in milliseconds (a 0.05 s tick adds 50) while the
                    // remaining time chanTatolTime shrinks in seconds.
                    stateBase.CurEffExistTime += (int)(dt * 1000);  //状态持续时间  50ms
                    stateBase.chanTatolTime -= dt;
                    //状态在战斗中生效
                    if (stateBase.m_effectInfo.m_OperEnum == (int)global::EffectState.SPSubtract      //过滤全角色rpsubtract用的aoe为时间状态的bug
                        && m_BetterMain != null && m_BetterMain.m_Fighting)
                    {
                        // SP-subtract states apply their debuff on every tick, but only while the
                        // battle is running.
                        m_StateLogic.Debuff(stateBase);
                    }
                    if (stateBase.chanTatolTime <= 0)    //暂停计时状态
                    {
                        // Once remaining time is used up, StateLogic ends the state; a state set
                        // to 0 by ClearState ends on its next tick.
                        m_StateLogic.StateOut(stateBase, false);
                    }
                    //状态目标处理
                    if (stateBase.movetarget != null
                        && stateBase.movetarget.GetComponent<RoleStates>().isMoving)
                    {
                        // Position updates for states tied to a moving target run only while that
                        // target's RoleStates reports it is moving.
                        m_StateLogic.MoveTarget(stateBase, dt);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ends every state with the given effect ID on every role, whatever time it has left.
    /// </summary>
    public void StateOut(int effectid)
    {
        for (int i = 0; i < m_RoleStates.Count; i++)
        {
            if (m_RoleStates[i] == null)
                continue;
            for (int j = 0; j < m_RoleStates[i].stateList.Count; j++)
            {
                StateBase stateBase = m_RoleStates[i].stateList[j];
                if (stateBase.effectID == effectid)
                {
                    m_StateLogic.StateOut(stateBase, false);
                }
            }
        }
    }

    public void StateAccount(HeroProperty player, HeroProperty enemy, int id, int level, int skillID)
    {
        m_StateLogic.StateLog(player, enemy, id, level, skillID);
    }

    public void StatesPasueStart(GameObject excludeObj = null)
    {
        // Stops myUpdate's ticking and every state effect except those whose caster or target is
        // excludeObj; StatesPasueEnd reverses both with the same exclusion.
        isPasueTime = true;
        StopAllEffect(excludeObj);
    }

    public void StatesPasueEnd(GameObject excludeObj = null)
    {
        isPasueTime = false;
        PlayAllEffect(excludeObj);
    }

    //胜利后清除状态（技能CD前置）
    public void ClearState()
    {
        // Zero remaining time makes Timer end each state on its next unpaused tick, except
        // AddSkillCold states, which keep running; states of the types Timer skips are not ended
        // this way.
        for (int i = 0; i < m_RoleStates.Count; i++)
        {
            if (m_RoleStates[i] != null)
            {
                for (int j = 0; j < m_RoleStates[i].stateList.Count; j++)
                {
                    if (m_RoleStates[i].stateList[j].effectID != (int)global::EffectState.AddSkillCold)
                    {
                        m_RoleStates[i].stateList[j].chanTatolTime = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    ///领主属性加权
    /// </summary>
    public void LordState(HeroProperty target)
    {
        // Adds the lord bonus field by field; nothing records that it was applied, so calling it
        // twice on one hero doubles the bonus.
        target.m_Hp += m_lordState.m_Hp;
        target.m_Att += m_lordState.m_Att;
        target.m_LightDef += m_lordState.m_LightDef;
        target.m_DarkDef += m_lordState.m_DarkDef;
        target.m_LightThrough += m_lordState.m_LightThrough;
        target.m_DarkThrough += m_lordState.m_DarkThrough;
        target.m_HitOdds += m_lordState.m_HitOdds;
        target.m_Dodge += m_lordState.m_Dodge;
        target.m_Sorb += m_lordState.m_Sorb;
        target.m_Crit += m_lordState.m_Crit;
        target.m_CritSub += m_lordState.m_CritSub;
        target.m_CritMultAdd += m_lordState.m_CritMultAdd;
        target.m_CritMultSub += m_lordState.m_CritMultSub;
        target.m_TreatAdd += m_lordState.m_TreatAdd;
        target.m_BeTreatAdd += m_lordState.m_BeTreatAdd;

        target.m_HpPer += m_lordState.m_HpPer;
        target.m_AttPer += m_lordState.m_AttPer;
        target.m_LightDefPer += m_lordState.m_LightDefPer;
        target.m_DarkDefPer += m_lordState.m_DarkDefPer;
        target.m_LightHurtAdd += m_lordState.m_LightHurtAdd;
        target.m_DarkHurtAdd += m_lordState.m_DarkHurtAdd;
        target.m_LightHurtSub += m_lordState.m_LightHurtSub;
        target.m_DarkHurtSub += m_lordState.m_DarkHurtSub;

        target.m_FloatRes += m_lordState.m_FloatRes;
        target.m_SilenceRes += m_lordState.m_SilenceRes;
        target.m_DizzyRes += m_lordState.m_DizzyRes;
        target.m_PushRes += m_lordState.m_PushRes;

        target.m_Block += m_lordState.m_Block;
        target.m_RealDamage += m_lordState.m_RealDamage;
        target.m_BaseMp += m_lordState.m_BaseMp;
        target.m_HpPassGrowth += m_lordState.m_HpPassGrowth;
        target.m_MpPassGrowth += m_lordState.m_MpPassGrowth;
        //倡灵追加克制属性
        target.m_HumanHurtAdd += m_lordState.m_HumanHurtAdd;
        target.m_BloodHurtAdd += m_lordState.m_BloodHurtAdd;
        target.m_WolfHurtAdd += m_lordState.m_WolfHurtAdd;
        target.m_DevilHurtAdd += m_lordState.m_DevilHurtAdd;
        target.m_HumanHurtSub += m_lordState.m_HumanHurtSub;
        target.m_BloodHurtSub += m_lordState.m_BloodHurtSub;
        target.m_WolfHurtSub += m_lordState.m_WolfHurtSub;
        target.m_DevilHurtSub += m_lordState.m_DevilHurtSub;
    }

    /// <summary>
    /// 停止/重启法力计时器
    /// </summary>
    public void StopMPTimer()
    {
        // Disabling each RoleStates component stops its own per-frame updates.
        foreach(RoleStates _roleState in m_RoleStates)
        {
            if (_roleState != null) _roleState.enabled = false;
        }
    }
    public void RestartMPTimer()
    {
        foreach (RoleStates _roleState in m_RoleStates)
        {
            // Only living roles below full MP are re-enabled; dead or full-MP roles stay disabled.
            if (_roleState != null && _roleState.m_HeroProperty.curHP > 0 && _roleState.m_HeroProperty.curMP < _roleState.m_HeroProperty.m_Mp)
                _roleState.enabled = true;
        }
    }

    /// <summary>
    /// 每波次开始的回血回蓝
    /// </summary>
    public void PassAddAtt()
    {
        foreach (RoleStates _roleState in m_RoleStates)
        {
            if (_roleState != null && _roleState.m_HeroProperty.curHP > 0)
            {
                // Adds the per-wave growth to living roles; no cap at max HP or MP is applied in
                // this method.
                _roleState.m_HeroProperty.curHP += _roleState.m_HeroProperty.m_HpPassGrowth;
                _roleState.m_HeroProperty.curMP += _roleState.m_HeroProperty.m_MpPassGrowth;
            }
        }
    }

    /// <summary>
    /// Public hooks that play or stop all state effects with no exclusion.
    /// </summary>
    public void OnPlayEffect()
    {
        PlayAllEffect();
    }

    public void OnStopEffect()
    {
        StopAllEffect();
    }

    /// <summary>
    /// Stops the hit and lasting effects of every state, skipping inactive or destroyed objects and
    /// any state whose player or enemy is excludeObj.
    /// </summary>
    private void StopAllEffect(GameObject excludeObj = null)
    {
        GameObject effectObj = null;

        foreach (RoleStates gos in m_RoleStates)
        {
            if (gos == null)
                continue;
            foreach (StateBase sb in gos.stateList)
            {
                if (excludeObj != null && (sb.player.gameObject == excludeObj || sb.enemy.gameObject == excludeObj))
                    continue;

                if (sb.hitEffobj != null)
                {
                    for (int i = 0; i < sb.hitEffobj.Count; i++)
                    {
                        effectObj = sb.hitEffobj[i];
                        if (effectObj && effectObj.activeSelf)
                        {
                            StaticMethod.StopEffect(effectObj);
                        }
                    }
                }
                if (sb.keepEffobj != null)
                {
                    for (int i = 0; i < sb.keepEffobj.Count; i++)
                    {
                        effectObj = sb.keepEffobj[i];
                        if (effectObj != null && effectObj.activeSelf)
                        {
                            StaticMethod.StopEffect(effectObj);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirrors StopAllEffect, resuming the same set of effects with the same exclusion.
    /// </summary>
    private void PlayAllEffect(GameObject excludeObj = null)
    {
        GameObject effectObj = null;

        foreach (RoleStates gos in m_RoleStates)
        {
            if (gos == null)
                continue;
            foreach (StateBase sb in gos.stateList)
            {
                if (excludeObj != null && (sb.player.gameObject == excludeObj || sb.enemy.gameObject == excludeObj))
                    continue;

                if (sb.hitEffobj != null)
                {
                    for (int i = 0; i < sb.hitEffobj.Count; i++)
                    {
                        effectObj = sb.hitEffobj[i];
                        if (effectObj && effectObj.activeSelf)
                        {
                            StaticMethod.PlayEffect(effectObj);
                        }
                    }
                }

                if (sb.keepEffobj != null)
                {
                    for (int i = 0; i < sb.keepEffobj.Count; i++)
                    {
                        effectObj = sb.keepEffobj[i];
                        if (effectObj != null && effectObj.activeSelf)
                        {
                            StaticMethod.PlayEffect(effectObj);
                        }
                    }
                }
            }
        }
    }
}
