/*
 * Drives one battle unit in a side-scrolling, grid-based fight. Update is empty, so per-frame work
 * runs in myUpdate, which receives a frame time from outside. It first does upkeep (MP-full time,
 * status states, trigger skills, corpse fade, afterimages). It then runs FightAI, which advances
 * the skill state machine in m_SkillState, and MoveAI, which walks the unit along x toward its
 * target until the target's grid offset fits the action's att_far. Positions map to a float grid
 * at 0.3 world units per cell. Kills are parked in m_CheckDeads and resolved through checkDeads,
 * so a victim's real death waits until no teammate still holds it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

public class BaseUnitAI : BaseUnitAIBase
{
    /// <summary>
    /// Arrival and range tolerance in world units. isTargetInRang multiplies a grid difference by
    /// 0.3 before comparing with it, so a range short by less than about 0.0167 of a cell still
    /// counts as in range.
    /// </summary>
    private const float c_MovePrecision = 0.005f;
    public TrigerSkillBase trigerSkill;
    protected bool m_bInAttRank;
    /// <summary>
    /// Seconds the unit waits before acting. resetAI sets it, and updateAIDelay counts it down only
    /// while the unit is in attack rank or on the bench. isAIDelayLimit reports it as a block while
    /// it stays above zero.
    /// </summary>
    private float m_fAIDelayTm;
    /// <summary>
    /// Corpse timer used by updateDeadBodyStay. Positive values are the wait before
    /// switch2DeathShader. It then keeps running negative to drive the dissolve and sinking, until
    /// about -3.5.
    /// </summary>
    protected float m_fDeadBodyStayTm;
    protected GameObject m_effRun;
    protected bool m_bCanUseActSkl;
    /// <summary>
    /// Pool of afterimage clones. createSnaps reuses any entry whose time0 has run out before it
    /// instantiates another copy of the unit's model.
    /// </summary>
    protected List<stOnePlayerSnapshoot> m_listSnaps;
    /// <summary>
    /// With m_fCreateInterv and m_fSnaptime0 this describes an afterimage burst. The count is how
    /// many snapshots are still owed, the interval is the spacing between them, and m_fSnaptime0
    /// counts down to the next one. snapshoots sets these; snap_one and updateSnaps consume them.
    /// </summary>
    private int m_nCreateSnapsCount;
    private float m_fCreateInterv;
    private float m_fSnaptime0;
    private bool m_bSnaping;
    protected Transform m_GridBase;
    /// <summary>
    /// Skill in progress. It records which list it comes from (skltype), the entry in that list
    /// (mainskl), the chained step (subskl), the phase, the phase timer ctrltm, the overall limit
    /// fnshtm, the channel tick fields and the reused bullet object.
    /// </summary>
    protected stSkillState m_SkillState;
    /// <summary>
    /// Only the x component is used; MoveAI and calMoveDis treat it as the x coordinate to stop at.
    /// </summary>
    protected Vector3 m_MoveDst;
    protected bool m_bMove2Right;
    protected ulong m_ID;
    /// <summary>
    /// Counts successful startSkill calls since resetAI. While it is still zero, MoveAI drops and
    /// re-picks the target when a walk ends out of range.
    /// </summary>
    protected uint m_nSkillCount;
    protected Transform m_tFixpos;
    /// <summary>
    /// Victims this unit has marked but not yet sent to real2Die. checkDeads releases them, and
    /// isDeadCatched creates the list on first use.
    /// </summary>
    protected List<BaseUnitAI> m_CheckDeads;
    protected bool m_bRealDead;
    private GameObject m_pSummonOwner;
    /// <summary>
    /// Effects created for this unit through OnSelfCreateCombEff. DelAllOwnCombEff destroys them
    /// when a skill finishes or is interrupted, and when the unit dies.
    /// </summary>
    protected List<GameObject> m_OwnCombEffs;
    /// <summary>
    /// Copy of m_SkillState.fnshtm, refreshed while updateSkill counts the finish timer down.
    /// </summary>
    public float skillcd;
    private bool m_isBench;
    private byte m_byClrIdx;
    private float m_fInitMin;
    private float m_fInitMax;
    private bool m_bOutlineAnim;
    /// <summary>
    /// Inclusive drop index range. The constructor's 1..0 is empty, so getDropitemCount returns 0
    /// until setDropitemIdx is called.
    /// </summary>
    protected byte m_byDropIdxBegin;
    protected byte m_byDropIdxEnd;
    /// <summary>
    /// Target captured by fireCurrentSkill when an action has needSaveTarget set; resetAI clears
    /// it.
    /// </summary>
    public GameObject m_savedTarget;
    /// <summary>
    /// Counts only those myUpdate calls that pass the dt and active checks.
    /// </summary>
    private ulong m_ulFrames;
    public GameObject m_HpRoot;
    protected GameObject m_objTianWangEffect;
    /// <summary>
    /// Latch so that startSkill checks the battle-shield tutorial at most once for this unit.
    /// </summary>
    private bool isFirstBattleGuide;

    public float LastAttTime { get; set; }

    public float GroupSkillFnshTm { get; set; }

    public Color SnapColor { get; set; }

    public bool SnapAddtive { get; set; }

    public string UnitName { get; set; }

    public bool IsSummon { get; set; }

    /// <summary>
    /// Reads as null unless IsSummon is true, even when an owner has been stored.
    /// </summary>
    public GameObject SummonOwner
    {
        get
        {
            if (!IsSummon)
            {
                return null;
            }
            return m_pSummonOwner;
        }
        set
        {
            m_pSummonOwner = value;
        }
    }

    public float AutoDeadTm { get; set; }

    public GameObject SummonBornEff { get; set; }

    public float SummonBornEffSc { get; set; }

    public bool IsDarked { get; set; }

    public bool IsBench
    {
        get
        {
            return m_isBench;
        }
        set
        {
            m_isBench = value;
        }
    }

    /// <summary>
    /// When false, myUpdate stops after the refresh check, so the unit neither turns, fights nor
    /// moves.
    /// </summary>
    protected bool m_NewAILogic = true;
    /// <summary>
    /// Outline colour channels for updateOutlineAnim. m_aryAnimIdxs maps m_byClrIdx to the channel
    /// being animated, and m_fAnimFoward is its signed rate in units per second, flipped at each
    /// bound.
    /// </summary>
    private float[] m_aryRBG = new float[3];
    private byte[] m_aryAnimIdxs = new byte[] { 2, 0, 1, 2, 0, 1 };
    private float m_fAnimFoward = 2f;

    /// <summary>
    /// Starts on main entry 0 with skill type 1 (the plain attack in getRoleAtt), with no summon or
    /// darkening and an empty drop range.
    /// </summary>
    public BaseUnitAI()
    {
        m_SkillState.state   = SkillState.SS_Init;
        m_SkillState.mainskl = 0;
        m_SkillState.subskl  = 0;
        m_SkillState.skltype = 1;
        IsSummon             = false;
        IsDarked             = false;
        m_byDropIdxBegin     = 1;
        m_byDropIdxEnd       = 0;
        m_savedTarget = null;
    }

    /// <summary>
    /// Tells whether the skill area should extend to the right. With no target it falls back to
    /// team side, true for the player team; otherwise it is true when the target's x is greater
    /// than this unit's x.
    /// </summary>
    public bool isSkillFilterRight()
    {
        if (null == tagob)
        {
            return myTeam == TeamType.PlayerTeam;
        }
        return tagob.transform.position.x - transform.position.x > 0f;
    }

    /// <summary>
    /// Returns the unit to a clean pre-fight state. It sets the AI delay, leaves attack rank,
    /// refreshes the skill button, drops the target, zeroes the finish timer and skill count, and
    /// clears status states. With setStartSkl, the starting skill type is taken from the
    /// spellEffType of the first action of behaviour 0, when such an action exists.
    /// </summary>
    public void resetAI(float fdelayt, bool setStartSkl = false)
    {
        m_bInAttRank       = false;
        m_fAIDelayTm       = fdelayt;
        m_bCanUseActSkl    = false;
        RoleStates baseRs0 = gameObject.GetComponent <RoleStates>();

        UIBattleMain.Instance().CheckSkillBtnState(baseRs0.m_UIButton);

        tagob                = null;
        m_SkillState.skltype = 1;
        BaseAttack baseAt0   = GetComponent <BaseAttack>();
        if (baseAt0 != null)
        {
            if (setStartSkl)
            {
                if (baseAt0.m_ActionsList.Count > 0)
                {
                    UnitSkillBase skillBase = baseAt0.m_ActionsList[0];
                    if (skillBase.m_Actions.Count > 0)
                    {
                        RoleAttackBase roleAtt = skillBase.m_Actions[0];
                        m_SkillState.skltype = (byte)roleAtt.spellEffType;
                    }
                }
            }
        }
        m_SkillState.fnshtm = 0f;
        m_SkillState.state  = SkillState.SS_Init;
        m_nSkillCount       = 0;
        if (null != baseRs)
        {
            baseRs.DeleteState();
        }
        m_savedTarget = null;
    }
    /// <summary>
    /// The delay counts down only after stopMoveToFight has put the unit in attack rank, or while
    /// it sits on the bench. A walking unit therefore keeps its full delay until it reaches range.
    /// </summary>
    protected void updateAIDelay(float dt)
    {
        if (m_bInAttRank || IsBench)
        {
            if (m_fAIDelayTm > 0f)
            {
                m_fAIDelayTm -= dt;
            }
        }
    }

    /// <summary>
    /// Runs only after real death. The timer first counts down to 0 and swaps in the death shader.
    /// It then runs negative while the _Amount value on each material rises as -t*0.3. For example,
    /// at t = -2 the amount is 0.6.
    /// </summary>
    protected void updateDeadBodyStay(float dt)
    {
        if (unit_statues == StateLogic.Enum_State.S_Dead && m_bRealDead)
        {
            // On the low memory level the corpse is released and hidden at once, with no fade.
            if (PreformanceStrategy.Instance.memoryPreformanceLv == ePreformanceLv.PrefLvLow)
            {
                freeRes();
                gameObject.SetActive(false);
                return;
            }
            if (m_fDeadBodyStayTm > 0f)
            {
                m_fDeadBodyStayTm -= dt;
                if (m_fDeadBodyStayTm <= 0f)
                {
                    switch2DeathShader();
                }
            }
            else if (m_fDeadBodyStayTm > -3.5f)
            {
                // At roughly t = -1.33 the amount passes 0.4 and the unit moves to the monster
                // layer. Near t = -3.33 it reaches 1, and the resources are freed and the object
                // deactivated. Because myUpdate returns for inactive objects, the fade stops
                // there.
                m_fDeadBodyStayTm -= dt;
                float ftm = -m_fDeadBodyStayTm * 0.3f;

                if (ftm >= 1f)
                {
                    freeRes();
                    gameObject.SetActive(false);
                }

                if (ftm >= 0.4f)
                {
                    ObjectManager.OnModificationLayer(gameObject, LayerMask.NameToLayer("monster"), -1);
                }

                if (renderObject != null)
                {
                    foreach (GameObject part in renderObject)
                    {
                        if (part != null)
                        {
                            foreach (Material mtrl in part.renderer.materials)
                            {
                                mtrl.SetFloat("_Amount", ftm);
                            }
                        }
                    }
                }
                // Sinks the corpse 0.03 world units per second while it dissolves.
                Vector3 pos0 = transform.position;
                pos0.y -= dt * 0.03f;
                transform.position = pos0;
            }
        }
    }

    protected bool isAIDelayLimit()
    {
        return m_fAIDelayTm > 0f;
    }

    public void SetFightStart()
    {
        isFightSt = true;
    }

    /// <summary>
    /// Player units face +x (yaw 90) and enemies face -x (yaw -90). The rotation is applied at once
    /// as well as stored as the slerp goal.
    /// </summary>
    public void setTeamType(TeamType team)
    {
        myTeam = team;
        if (myTeam == TeamType.PlayerTeam)
        {
            m_DstRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
        }
        else
        {
            m_DstRotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));
        }
        
        RotTform.rotation = m_DstRotation;
    }

    /// <summary>
    /// Returns a clone posed at the model's current position, rotation and scale, and points
    /// snapout at its pool entry. An idle pooled entry is reused as is. Otherwise the model
    /// resource named by UnitName is instantiated, its renderers are collected and the entry is
    /// added to the pool. It returns null when the resource or the instance is missing.
    /// </summary>
    private GameObject createSnaps(ref stOnePlayerSnapshoot snapout)
    {
        GameObject clone = null;
        if (m_listSnaps != null)
        {
            foreach (stOnePlayerSnapshoot snap in m_listSnaps)
            {
                if (snap.time0 <= 0f)
                {
                    snapout = snap;
                    // Scale is the model's local scale times the root's x scale, so afterimages
                    // match a resized unit.
                    snap.clone.transform.position = m_Model.transform.position;
                    snap.clone.transform.rotation = RotTform.rotation;
                    snap.clone.transform.localScale = m_Model.transform.localScale * transform.localScale.x;
                    snap.clone.SetActive(true);
                    return snap.clone;
                }
            }
        }
        GameObject objres = (Game.ResourceManager.Instance.TryGetResObj(UnitName,null, null, true, true, ResMgr.Resource.UFResUseType.NPC) as GameObject);
        if (objres == null)
        {
            return null;
        }
        clone = Instantiate(objres) as GameObject;
        if (clone == null)
        {
            return null;
        }

        clone.transform.rotation = RotTform.rotation;
        clone.transform.position = m_Model.transform.position;
        clone.transform.localScale = m_Model.transform.localScale * transform.localScale.x;

        snapout = new stOnePlayerSnapshoot();
        Renderer[] render = clone.GetComponentsInChildren<Renderer>(true);
        snapout.render.Clear();
        for (int i = 0; i < render.Length; i++)
        {
            snapout.render.Add(render[i].gameObject);
        }
        // Hides the clone's Shadow child, so afterimages leave no ground shadow.
        Transform foot = clone.gameObject.transform.FindChild("Shadow");
        if (foot != null)
        {
            foot.gameObject.SetActive(false);
        }
        if (m_listSnaps == null)
        {
            m_listSnaps = new List<stOnePlayerSnapshoot>();
        }
        snapout.clone = clone;
        m_listSnaps.Add(snapout);

        return clone;
    }

    /// <summary>
    /// Makes one afterimage that fades over staytm seconds. It swaps each renderer to a transparent
    /// or additive shader, tints it with SnapColor, and freezes the clone in the live unit's
    /// current pose. It returns null for stay times of 0.1 s or less, or when there is no model, no
    /// clone, or no legacy Animation on the clone.
    /// </summary>
    public stOnePlayerSnapshoot snap_one(float staytm)
    {
        if (staytm <= 0.1 || null == m_Model)
        {
            return null;
        }
        stOnePlayerSnapshoot new_shoot = new stOnePlayerSnapshoot();
        GameObject clone = createSnaps(ref new_shoot);
        if (clone == null)
        {
            return null;
        }
        if (null == clone.animation)
        {
            return null;
        }
        if (null == s_shaderTransDiff)
        {
            s_shaderTransDiff = Shader.Find("Transparent/Diffuse");
        }
        Shader shader = s_shaderTransDiff;
        new_shoot.additive = SnapAddtive;

        if (SnapAddtive)
        {
            if (null == s_shaderAdditive)
            {
                s_shaderAdditive = Shader.Find("Particles/Additive");
            }
            shader = s_shaderAdditive;
        }

        if (shader != null)
        {
            foreach (GameObject goPart in new_shoot.render)
            {
                goPart.renderer.material.shader = shader;
            }
        }

        new_shoot.time0 = staytm;
        // Alpha drops at av per second so it reaches zero when time0 runs out. For example, alpha
        // 0.3 over 0.4 s gives 0.75 per second.
        new_shoot.av = SnapColor.a / staytm;
        if (SnapAddtive)
        {
            foreach (GameObject goPart in new_shoot.render)
            {
                goPart.renderer.material.SetVector("_TintColor", SnapColor);
            }
        }
        else
        {
            foreach (GameObject goPart in new_shoot.render)
            {
                goPart.renderer.material.color = SnapColor;
            }
        }

        // Plays the clip the unit is showing, falling back to fight_idle. It then stops every
        // state and copies time and weight from the matching live state, so the clone holds the
        // exact pose.
        AnimationState curAni = getCurrentAniState();
        string name = "fight_idle";
        if (curAni != null)
        {
            name = curAni.name;
        }
        if (clone.animation[name] != null)
        {
            clone.animation.Play(name);
        }
        AnimationState new_state;



        foreach (AnimationState ani in clone.animation)
        {
            new_state = ani;
            clone.animation[new_state.name].speed = 0f;
            foreach (AnimationState state in getAnimation())
            {
                if (new_state.name == state.name)
                {
                    new_state.time = state.time;
                    new_state.weight = state.weight;
                    break;
                }
            }
        }
        // Each snapshot uses up one of the burst count and restarts the spacing timer. This also
        // applies to single snapshots made outside a burst.
        m_nCreateSnapsCount--;
        m_fSnaptime0 = m_fCreateInterv;
        new_shoot.scaleto = new_shoot.clone.transform.localScale.x;
        new_shoot.sv = 0f;
        return new_shoot;
    }

    /// <summary>
    /// Starts a burst of count afterimages spread over time0 seconds. For example, 4 over 0.8 s
    /// gives one every 0.2 s, the first made now. Each afterimage lingers 0.4 s. Requests with
    /// fewer than 1 snapshot or under 0.1 s are ignored.
    /// </summary>
    public void snapshoots(int count, float time0)
    {
        if (count < 1 || time0 < 0.1f)
        {
            return;
        }
        m_fCreateInterv       = time0 / (float)count;
        m_nCreateSnapsCount   = count;
        m_bSnaping            = true;
        snap_one(0.4f);
    }

    /// <summary>
    /// Makes one additive yellow afterimage that also grows while it fades. scaleto is a multiple
    /// of the unit's current model scale.
    /// </summary>
    public void circleOutSnap(float time0, float scaleto)
    {
        SnapAddtive = true;
        SnapColor   = new Color(1f, 1f, 0.36f, 0.3f);
        stOnePlayerSnapshoot snap = snap_one(time0);
        if (snap == null)
        {
            return;
        }

        if (null == m_Model)
        {
            return;
        }

        float org = m_Model.transform.localScale.x * transform.localScale.x;
        snap.scaleto = scaleto * org;
        // Growth rate per second. For example, model scale 1, root scale 1, scaleto 2 and time0
        // 0.5 give a target of 2 and sv = (2 - 1) / 0.5 = 2.
        snap.sv = (snap.scaleto - transform.localScale.x) / time0;
    }

    /// <summary>
    /// Spawns the remaining burst snapshots as their spacing elapses. Then, for each pooled
    /// afterimage, it fades the alpha (_TintColor for additive, material colour otherwise), grows
    /// it when sv is positive, and hides it once time0 runs out. Hidden entries become reusable.
    /// </summary>
    private void updateSnaps(float dt)
    {
        if (m_bSnaping)
        {
            if (m_fSnaptime0 > 0f)
            {
                m_fSnaptime0 -= dt;
            }
            if (m_fSnaptime0 <= 0f && m_nCreateSnapsCount > 0)
            {
                snap_one(0.4f);
            }
            if (m_nCreateSnapsCount <= 0)
            {
                m_bSnaping = false;
            }
        }
        if (m_listSnaps == null || m_listSnaps.Count < 1)
        {
            return;
        }
        foreach (stOnePlayerSnapshoot snapshoot in m_listSnaps)
        {
            if (snapshoot.time0 <= 0f)
            {
                snapshoot.clone.SetActive(false);
            }
            else
            {
                if (snapshoot.additive)
                {
                    foreach (GameObject goPart in snapshoot.render)
                    {
                        Color clColor = goPart.renderer.material.GetVector("_TintColor");
                        clColor.a -= dt * snapshoot.av;
                        goPart.renderer.material.SetVector("_TintColor", clColor);
                    }
                }
                else
                {
                    foreach (GameObject goPart in snapshoot.render)
                    {
                        Color color0 = goPart.renderer.material.color;
                        color0.a -= dt * snapshoot.av;
                        goPart.renderer.material.color = color0;
                    }
                }
                // Compares against the smallest positive float, so any positive rate grows the
                // clone.
                if (snapshoot.sv > 1.401298E-45f)
                {
                    snapshoot.clone.gameObject.transform.localScale += new Vector3(dt * snapshoot.sv, dt * snapshoot.sv, dt * snapshoot.sv);
                }
                snapshoot.time0 -= dt;
            }
        }
    }

    /// <summary>
    /// Hidden holder for the BulletHurt that SetTargetList uses. It is static, so units share one,
    /// and it is parented to whichever unit first creates it.
    /// </summary>
    private static GameObject s_trigbulbase = null;

    public static float s_fAIDelayCell = 0.8f;

    private static Shader s_shaderTransDiff = null;

    private static Shader s_shaderAdditive = null;
    
    /// <summary>
    /// Static counter shared by every instance; Awake hands out its value and increments it.
    /// </summary>
    public static ulong m_sID = 1uL;

    /// <summary>
    /// Gives the unit an id that is unique among instances made since startup. isTargetPosOccupied
    /// and the death bookkeeping compare units by this id.
    /// </summary>
    public void Awake()
    {
        m_ID = m_sID;
        m_sID++;
    }

    /// <summary>
    /// Wires the unit to its battle and sibling components. It clears the real-death flag before
    /// base.Init runs, defaults the attack position to the root, links HeroProperty back to this
    /// AI, and initialises RoleStates with the battle. It adds and starts a TrigerSkillBase if none
    /// is present, then computes the grid, plays idle and builds the HP bar holder.
    /// </summary>
    public override void Init(BetterMain bm)
    {
        m_bRealDead = false;
        base.Init(bm);

        if (m_ObjOption != null && m_ObjOption.attPos == null)
        {
            m_ObjOption.attPos = transform;
        }
        m_Pro          = GetComponent<HeroProperty>();
        m_Pro.m_aiFter = this;
        baseRole       = GetComponent<BaseRole>();
        if (null == baseRs)
        {
            baseRs = GetComponent <RoleStates>();
        }
        if (null != baseRs)
        {
            baseRs.Init(bm);
        }
        baseBt     = bm;
        baseAt     = GetComponent<BaseAttack>();

        trigerSkill = GetComponent<TrigerSkillBase>();
        if (trigerSkill == null)
        {
            trigerSkill = gameObject.AddComponent<TrigerSkillBase>();
        }
        if (trigerSkill)
        {
            trigerSkill.Start();
        }
       
        LastAttTime       = 0f;
        GroupSkillFnshTm  = 0f;
        m_MoveDst         = Vector3.zero;
        GetGridSelf();
        switch2IdleAction();
        initHpBar();
    }

    /// <summary>
    /// Creates the child holder for the HP bar as a UIPanel on the hurtEffect layer. It is scaled
    /// to 0.003 at the unit's origin, and depth -10 sorts it behind other panels.
    /// </summary>
    void initHpBar()
    {
        m_HpRoot       = new GameObject("HPUIPanel");
        m_HpRoot.gameObject.layer = LayerMask.NameToLayer("hurtEffect");
        m_HpRoot.transform.localScale = Vector3.one * 0.003f;
        m_HpRoot.transform.parent = transform;
        m_HpRoot.transform.localPosition = Vector3.zero;
        UIPanel uiPanel = m_HpRoot.AddComponent<UIPanel>();
        uiPanel.depth = -10;
        
    }

    /// <summary>
    /// A unit that starts with 0.1 HP or less is killed at once: it is marked dead, plays the
    /// normal death and goes straight to real2Die.
    /// </summary>
    protected void Start()
    {
        base.Start();
        if (m_Pro.curHP <= 0.1f)
        {
            DeadMe(1f, null);
            switch2DeadAction(StateLogic.Enum_Dead.normal);
            real2Die();
        }
    }

    public void setPosition(Vector3 v)
    {
        transform.position = v;
    }

    public Vector3 getPostion()
    {
        return transform.position;
    }

    public bool isMoving()
    {
        return isRunSt > 0;
    }

    /// <summary>
    /// True while the phase has a numeric value from 1 to 5, or while at least 0.05 s remain on the
    /// finish timer. A skill therefore counts as ongoing until fnshtm almost expires, even after
    /// its animation ends.
    /// </summary>
    public bool isAttacking()
    {
        if ((int)m_SkillState.state >= 1 && (int)m_SkillState.state <= 5)
        {
            return true;
        }
        if (m_SkillState.fnshtm >= 0.05f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Lets a busy unit walk only once it has spent waitfnstm seconds in wait-finish. MoveAI asks
    /// for 1 s, so a unit holds its spot for a second after a skill's channel ends.
    /// </summary>
    public bool attackStateCanMove(float waitfnstm = 0.5f)
    {
        if (!isAttacking())
        {
            return true;
        }
        return  m_SkillState.state == SkillState.SS_WaitFnsh && m_SkillState.waitfnstm >= waitfnstm;
    }

    /// <summary>
    /// False while the phase has a numeric value from 1 to 4.
    /// </summary>
    public bool isCanNextWave()
    {
        return (int)m_SkillState.state < 1 || (int)m_SkillState.state > 4;
    }

    /// <summary>
    /// Counts how long MP has stayed full during live fighting and resets the count when MP drops.
    /// Dead units, screen lock and pauses in fighting leave the count unchanged.
    /// </summary>
    private void freshMPTime(float dt)
    {
        if (isDead() || m_Pro == null)
        {
            return;
        }
        if (baseBt.isLockScr() || !baseBt.m_Fighting)
        {
            return;
        }
        if (MathFComp.MoreEqThan(m_Pro.curMP, m_Pro.m_Mp))
        {
            m_Pro.MpFullSum += dt;
            return;
        }
        m_Pro.MpFullSum = 0f;
    }

    void Update()
    {
    }

    /// <summary>
    /// Order matters. Status states and trigger skills still tick while the unit is locked, but the
    /// lock returns before any AI runs. Outline, delay, corpse, attack timer and afterimages come
    /// next. Refresh, the AI switch and an unstarted fight each return before the fight and move
    /// AI.
    /// </summary>
    public virtual void myUpdate(float dt)
    {
        int heroID = m_Pro.heroID;
        if (dt <= float.Epsilon || !gameObject.activeSelf)
        {
            return;
        }

        m_ulFrames++;
        freshMPTime(dt);
        if (null != baseRs && baseRs.enabled)
        {
            baseRs.myUpdate(dt);
        }

        if (null != trigerSkill)
        {
            trigerSkill.myUpdate(dt);
        }
        
        if (eLockType == CharLockType.eLT_Locked)
        {
            return;
        }
        if (!isDead() && m_bOutlineAnim)
        {
            updateOutlineAnim(dt);
        }
        updateAIDelay(dt);
        updateDeadBodyStay(dt);
        LastAttTime += dt;
        updateSnaps(dt);

        // After a chained skill ends, GroupSkillFnshTm is set to 1. It climbs here, and from 1.5
        // on (0.5 s later) the unit turns to its target as soon as it is unpaused and standing
        // still; only then is it reset.
        if (GroupSkillFnshTm > 0.5f && isFightSt)
        {
            GroupSkillFnshTm += dt;
            if (GroupSkillFnshTm >= 1.5f)
            {
                if (!isPaused)
                {
                    if (baseRs && !baseRs.isMoving)
                    {
                        if (tagob)
                        {
                            faceTarget(tagob, 2, false);
                            GroupSkillFnshTm = 0f;
                        }
                    }
                }
            }
        }
        if (m_isRefresh)
        {
            OnFloatingRefresh(dt);
            return;
        }

        if (!m_NewAILogic)
        {
            return;
        }

        // Eases toward m_DstRotation at a factor of dt*20 per frame. OctopusTrap units never turn.
        if (monstertype != Common_ExportEnum.MonsterType.OctopusTrap && RotTform.rotation != m_DstRotation)
        {
            RotTform.rotation = Quaternion.Slerp(RotTform.rotation, m_DstRotation, dt * 20f);
        }

        if (!isFightSt)
        {
            return;
        }

        if (!isDead())
        {
            // Summons with a lifetime lose it per frame and are removed once it falls to 0.05 s or
            // less. Frames in which that happens skip the AI.
            if (IsSummon && AutoDeadTm > 0.05f)
            {
                AutoDeadTm -= dt;
                if (AutoDeadTm <= 0.05f)
                {
                    SummonForce2Die();
                    return;
                }
            }
        }

        FightAI(dt);
        MoveAI(dt);
    }

    /// <summary>
    /// Removes a summon without the DeadMe path. It marks it dead, clears its states, stops it
    /// fighting, hides it, spawns the birth effect at its position as a vanish effect, zeroes HP
    /// and marks the death real.
    /// </summary>
    public void SummonForce2Die()
    {
        SetStates(StateLogic.Enum_State.S_Dead);
        if (baseRs)
        {
            baseRs.DeleteState();
        }
        isFightSt = false;
        gameObject.SetActive(false);
        if (SummonBornEff != null)
        {
            GameObject eff = Instantiate(SummonBornEff, transform.position, Quaternion.identity) as GameObject;
            if (eff != null)
            {
                EffectScaler.Instance.UpdateScaler(eff, SummonBornEffSc);
            }
        }
        if (m_Pro)
        {
            m_Pro.curHP = 0f;
        }

        m_bRealDead = true;
    }

    /// <summary>
    /// Reads the action at currentSk within the behaviour at currentBeha, returning null when the
    /// behaviour index is past the list.
    /// </summary>
    public RoleAttackBase GetCurrentRoleAttackBase()
    {
        if (baseAt.currentBeha >= baseAt.m_ActionsList.Count)
        {
            return null;
        }
        UnitSkillBase skillBase = baseAt.m_ActionsList[baseAt.currentBeha];
        if (skillBase.currentSk > skillBase.m_Actions.Count)
        {
            return null;
        }
        return skillBase.m_Actions[(int)skillBase.currentSk];
    }

    /// <summary>
    /// Reads from the active-skill slot with no bounds check, so CurActSkillAction must be set and
    /// currentSk must be a valid index.
    /// </summary>
    public RoleAttackBase GetCurrentSkillActionBase()
    {
        UnitSkillBase skillBase = baseAt.CurActSkillAction;
        return skillBase.m_Actions[(int)skillBase.currentSk];
    }

    public UnitSkillBase GetCurrentUnitSkillBase()
    {
        if (baseAt.currentBeha > baseAt.m_ActionsList.Count)
        {
            return null;
        }
        return baseAt.m_ActionsList[baseAt.currentBeha];
    }

    /// <summary>
    /// Freezes the pooled effects bound to this unit and disables every child Animator.
    /// OnPlaySameEffect undoes both.
    /// </summary>
    public void OnPausedSameEffect()
    {
        EffectsPool.PauseEffect(gameObject, true);
        Animator[] anis = gameObject.GetComponentsInChildren<Animator>();
        foreach (Animator ani in anis)
        {
            ani.enabled = false;
        }
    }

    /// <summary>
    /// Stops each live effect in the list and skips null or inactive entries.
    /// </summary>
    private void StopEffSing(List<GameObject> objList)
    {
        if (objList == null)
        {
            return;
        }
        int count = objList.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject go = objList[i];
            if (go != null && go.activeSelf)
            {
                StaticMethod.StopEffect(go);
            }
        }
    }

    /// <summary>
    /// Replays each live effect in the list; startSkill uses it on the start effects before adding
    /// sing effects.
    /// </summary>
    private void PlayEffect(List<GameObject> objList)
    {
        if (objList == null)
        {
            return;
        }
        for (int i = 0; i < objList.Count; i++)
        {
            GameObject go = objList[i];
            if (go != null && go.activeSelf)
            {
                StaticMethod.PlayEffect(go);
            }
        }
    }

    public void OnPlaySameEffect()
    {
        EffectsPool.PauseEffect(gameObject, false);
        Animator[] anis = gameObject.GetComponentsInChildren<Animator>();
        foreach (Animator ani in anis)
        {
            ani.enabled = true;
        }
    }

    /// <summary>
    /// Moves the four skill-effect lists to a layer, such as during a skill-camera shot.
    /// restoreSkillEff2ItsOwnLayer puts them back.
    /// </summary>
    public void modifySkillEffectsLayer(int layer, int exlayer = 0)
    {
        ObjectManager.OnModificationLayer(m_StartEffs, layer, exlayer);
        ObjectManager.OnModificationLayer(effSing, layer, exlayer);
        ObjectManager.OnModificationLayer(effAttStopTemp, layer, exlayer);
        ObjectManager.OnModificationLayer(loopEffAtt, layer, exlayer);
    }

    public void restoreSkillEff2ItsOwnLayer()
    {
        ObjectManager.restoreSkillEff2ItsOwnLayer(m_StartEffs);
        ObjectManager.restoreSkillEff2ItsOwnLayer(effSing);
        ObjectManager.restoreSkillEff2ItsOwnLayer(effAttStopTemp);
        ObjectManager.restoreSkillEff2ItsOwnLayer(loopEffAtt);
    }
  
    /// <summary>
    /// Empties the four effect lists, destroying their objects when clearCatch is true and only
    /// hiding them otherwise.
    /// </summary>
    private void clearSkillEffects(bool clearCatch = false)
    {
        DestoryEffs(m_StartEffs,clearCatch);
        DestoryEffs(effSing, clearCatch);
        DestoryEffs(effAttStopTemp, clearCatch);
        DestoryEffs(loopEffAtt, clearCatch);
    }

    /// <summary>
    /// The list is cleared in both modes, so hidden objects are no longer tracked by this unit.
    /// </summary>
    public void DestoryEffs(List<GameObject> effs, bool destroy = false)
    {
        if (effs == null || effs.Count == 0)
        {
            return;
        }
        int i = 0;
        for (; i < effs.Count; i++)
        {
            GameObject go = effs[i];
            if (go == null)
            {
                continue;
            }
            if (destroy)
            {
                GameObject.Destroy(go);
                go = null;
            }
            else
            {
                go.SetActive(false);
            }
        }
        effs.Clear();
    }

    /// <summary>
    /// Stops walking and the AI flag. In beating mode an enemy with a vertigo clip crossfades to it
    /// in a loop; outside it, the unit loops fight_idle. It then hides the run effect and refreshes
    /// the skill button.
    /// </summary>
    public void OnPausedAI()
    {
        isRunSt = 0;
        isON    = false;
        Animation animi = getAnimation();
        if (animi != null)
        {
            if (baseBt != null && baseBt.beatingMode)
            {
                if (myTeam == TeamType.EmenyTeam && animi[UNIT_VERIGO_ANIMA])
                {
                    animi.Stop();
                    animi.CrossFade(UNIT_VERIGO_ANIMA, 0.4f);
                    animi[UNIT_VERIGO_ANIMA].wrapMode = WrapMode.Loop;
                }
            }
            else
            {
                animi["fight_idle"].wrapMode = WrapMode.Loop;
                animi.CrossFade("fight_idle", 0.4f);
            }
        }
        enableRunEff(false);
        RoleStates baseRs0 = gameObject.GetComponent<RoleStates>();    
        UIBattleMain.Instance().CheckSkillBtnState(baseRs0.m_UIButton);
    }

    /// <summary>
    /// Turns the AI back on. It shows the run effect when the target is out of range and returns to
    /// a looping idle when nothing meaningful is playing.
    /// </summary>
    public void OnPlayAI()
    {
        RoleStates baseRs0 = gameObject.GetComponent<RoleStates>();

        isON = true;

        if (!isTargetInRang((byte)0))
        {
            enableRunEff(true);
        }
        Animation animi = getAnimation();
        if (!isAnimationPlaying() && null != animi)
        {
            animi.CrossFade("fight_idle", 0.4f);  
            animi["fight_idle"].wrapMode = WrapMode.Loop;
        }
        UIBattleMain.Instance().CheckSkillBtnState(baseRs0.m_UIButton);
    }
    
    /// <summary>
    /// Runs the skill state machine only for an active, unpaused, living unit. A unit that is
    /// walking with no skill pending skips it, so skills start from MoveAI and not here.
    /// </summary>
    protected void FightAI(float dt)
    {     
        if (!isON)
        {
            return;
        }
        if (isPaused)
        {
            return;
        }
        if (isDead())
        {
            return;
        }
        if (isMoving() && !isAttacking())
        {
            return;
        }
        if (m_isRefresh)
        {
            return;
        }
        updateSkill(dt);
    }

    /// <summary>
    /// In range when the fire range covers the offset. Otherwise it is in range when the gap,
    /// converted to world units, is under c_MovePrecision. For example, range 3 and offset 3.01
    /// give 0.003 and count as in range.
    /// </summary>
    bool isTargetInRang(float FireRang, float Off)
    {
        if (FireRang >= Off)
        {
            return true;
        }
        return Mathf.Abs(FireRang - Off) * 0.3f < c_MovePrecision;
    }

    /// <summary>
    /// Uses offgird, so GetGridSelf or FindNearestEmy must have refreshed it. A non-zero skltype0
    /// checks that skill type's first action instead of the current one.
    /// </summary>
    public bool isTargetInRang(byte skltype0 = 0)
    {
        float FireRang = getMyCurrentFireRange(skltype0);
        return isTargetInRang(FireRang, offgird);
    }

    /// <summary>
    /// Returns att_far in grid cells for the first step of the current skill. It uses the plain
    /// attack while in wait-finish and falls back to 2 cells with no target or no action. Values
    /// below 1 are raised to 1.
    /// </summary>
    private float getMyCurrentFireRange(byte skltype0)
    {
        if (tagob == null)
        {
            return 2f;
        }
        byte skltype   = m_SkillState.skltype;
        byte mainslk   = m_SkillState.mainskl;
        if (m_SkillState.state == SkillState.SS_WaitFnsh)
        {
            skltype = 1;
            mainslk = 0;
        }
        if (skltype0 > 0)
        {
            skltype = skltype0;
        }
        RoleAttackBase roleAtt = getRoleAtt(skltype, mainslk, 0);
        float fireRang         = 2f;
        if (roleAtt != null)
        {
            fireRang = roleAtt.att_far;
        }
        if (fireRang < 1f)
        {
            fireRang = 1f;
        }
        return fireRang;
    }

    /// <summary>
    /// Grid cells still to close before attacking. When already in range it returns 0.1, so
    /// stepForward still nudges a little.
    /// </summary>
    private float getMyMaxDisCanAtt()
    {
        float fireRang        = getMyCurrentFireRange(0);
        if (fireRang >= offgird || Mathf.Abs(fireRang - offgird) * 0.3f < c_MovePrecision)
        {
            return 0.1f;
        }
        return Mathf.Abs(offgird - fireRang);
    }

    /// <summary>
    /// Called on reaching range. It puts the unit in attack rank, which starts the AI delay, then
    /// tries to act. It idles while busy, delayed or under a forced stop. When skills are blocked
    /// it uses the plain attack, otherwise the current main skill. If nothing starts it falls back
    /// to idle.
    /// </summary>
    protected void stopMoveToFight()
    {
        enableRunEff(false);
        isRunSt      = 0;
        m_bInAttRank = true;
        if (baseRs.canotNurmalAtt && baseRs.canotSkill)
        {
            return;
        }
        if (isAttacking() || isAIDelayLimit() || baseBt.ForceTerminateType != SituationType.Req_Err)
        {
            idle(monstertype != Common_ExportEnum.MonsterType.OctopusTrap);
            return;
        }
        if (baseBt.IsBattleOver || !baseBt.m_Fighting)
        {
            return;
        }
        if (baseRs.canotSkill)
        {
            // att_far is in grid cells and distanTp in world units, hence the 0.3. For example,
            // att_far 3 allows the plain attack within 0.9 units.
            if (!baseRs.canotNurmalAtt && distanTp <= baseAt.m_Actions_pt[0].att_far * 0.3f)
            {
                if (startSkill(1, 0, 0))
                {
                    return;
                }
            }
        }
        else if (startSkill(2, (byte)baseAt.currentBeha, 0))
        {
            return;
        }
        idle(true);
    }

    /// <summary>
    /// Only an idle unit reverts to idle animation. Dead, paused, moving, in the skill action or in
    /// the A_2h action it stays put. In the A_Idle action it plays vertigo instead. force restarts
    /// idle even while a clip is still playing. A pending forced stop is then passed to the battle.
    /// </summary>
    public void idle(bool force = false)
    {
        if (isDead())
        {
            return;
        }
        if (isPaused)
        {
            return;
        }
        if (isMoving())
        {
            return;
        }
        if (isOwnState(StateLogic.Behavior.B_Action, StateLogic.Action.A_2h))
        {
            return;
        }
        if (isOwnState(StateLogic.Behavior.B_Action, StateLogic.Action.A_Idle))
        {
            if (!isPlayingAnim(UNIT_VERIGO_ANIMA))
            {
                switch2VerigoAction();
            }
            return;
        }
        else if (isOwnState(StateLogic.Behavior.B_Action, StateLogic.Action.A_Skill))
        {
            return;
        }
        if (force || !isAnimationPlaying())
        {
            switch2IdleAction();
        }
        if (baseBt.ForceTerminateType != SituationType.Req_Err)
        {
            baseBt.ForceTerminate(baseBt.ForceTerminateType);
        }
    }

    /// <summary>
    /// Counts the unit as idle with no current clip, while running, or while on fight_idle.
    /// </summary>
    protected bool isIdle()
    {
        AnimationState curAni = getCurrentAniState();
        if (curAni == null)
        {
            return true;
        }
        if (curAni.name == UNIT_RUN_ANIMA)
        {
            return true;
        }
        if (curAni != null && curAni.name != "fight_idle")
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Re-picks a target when the current one is missing or dead. With none left, the unit idles
    /// and the battle is told: the player side readies the next wave and the enemy side triggers
    /// ShowMyDead.
    /// </summary>
    private void checkAttTarget()
    {
        if (tagob == null || tagob.GetComponent<BaseUnitAI>().isDead())
        {
            tagob = null;
            FindNearestEmy(baseBt.curreWave);
        }
        if (tagob == null)
        {
            idle(true);
            if (myTeam == TeamType.PlayerTeam && !hasMoreEnemy())
            {
                baseBt.setReady2NextWave();
            }
            else if (myTeam == TeamType.EmenyTeam && !hasMoreEnemy())
            {
                baseBt.ShowMyDead();
            }
        }
    }
    
    /// <summary>
    /// Walks the unit toward its target in steps. Each step sets a nearby destination
    /// (stepForward), and calMoveDis advances toward it each frame. On arrival the unit fights if
    /// in range; otherwise it steps again. A busy unit moves only after 1 s of wait-finish.
    /// </summary>
    protected void MoveAI(float dt)
    {        
        if (IsBench && isAIDelayLimit())
        {
            return;
        }
        if (isRunSt == 0 && !isON)
        {
            return;
        }
        if (isPaused)
        {
            return;
        }
        if (isDead())
        {
            return;
        }
        if (!isCanNextWave())
        {
            return;
        }
        if (!attackStateCanMove(1f))
        {
            return;
        }
        // Traps never move. They only refresh grid and target and attack once something is in
        // range.
        if (monstertype == Common_ExportEnum.MonsterType.OctopusTrap)
        {
            GetGridSelf();
            checkAttTarget();
            if (isTargetInRang((byte)0) && !isAttacking())
            {
                stopMoveToFight();
            }
            return;
        }
        if (m_Pro.curHP <= 0.1f)
        {
            DeadMe(1f, null);
        }
        if (baseRs.canotMoving)
        {
            return;
        }
        if (m_isRefresh)
        {
            return;
        }
        // On arrival, the player side tells the battle the fight has started and the team position
        // is adjusted. When in range, x snaps exactly to the destination before the grid is
        // recomputed and the attack begins.
        if (isMoving())
        {
            if (calMoveDis(dt))
            {
                isRunSt = 0;
                if (myTeam == TeamType.PlayerTeam)
                {
                    baseBt.FightStart();
                }
                baseBt.adjustBattlePos(myTeam);
                if (baseRole.isPaiLei)
                {
                    baseRole.speedcan = 1f;
                }
                GetGridSelf();
                if (isTargetInRang((byte)0))
                {
                    transform.position = new Vector3(m_MoveDst.x, transform.position.y, transform.position.z);
                    GetGridSelf();
                    m_bCanUseActSkl    = true;
                    checkSklBtnState();
                    stopMoveToFight();
                    return;
                }
                else
                {
                    // Before the first skill, an out-of-range arrival re-picks the nearest enemy,
                    // because the original choice may no longer be closest.
                    if (m_nSkillCount < 1)
                    {
                        tagob = null;
                         FindNearestEmy(baseBt.curreWave);
                    }
                }
                // calMove is false so the new step only sets the destination; movement resumes
                // next frame.
                stepForward(false, dt);
            }
            return;
        }
        checkAttTarget();
        if (isTargetInRang((byte)0))
        {
            stopMoveToFight();
            return;
        }
        stepForward(true, dt);
    }

    /// <summary>
    /// Starts a walk to v's x coordinate unless it is within 0.001 of the current x. Direction
    /// comes from the sign of the gap.
    /// </summary>
    public void setMoveDst(Vector3 v)
    {
        float dx = v.x - transform.position.x;
        if (Mathf.Abs(dx) < 0.001f)
        {
            return;
        }
        m_MoveDst.x    = v.x;
        isRunSt        = 1;
        m_bMove2Right  = dx > 0f;
        switch2RunAction();
    }

    /// <summary>
    /// Places the unit at x = 0.3*currentGrid + 0.06. For example, grid 5 gives 1.56. Bench-less or
    /// once-only units are left where they are.
    /// </summary>
    void adjust2GridCenter()
    {
        if (m_GridBase == null || isOnceLife)
        {
            return;
        }
        float px = 0.3f * currentGrid;
        px += 0.06f;
        Vector3 pos = transform.position;
        pos.x = px;
        transform.position = pos;
        GetGridSelf();
    }

    /// <summary>
    /// Advances one frame toward m_MoveDst and returns true on arrival. The step is speedcan*dt*2,
    /// and any step of 0.3 or more is cut to 0.24. For example, speedcan 1 and dt 0.03 move 0.06.
    /// Reaching or passing the destination, or ending within 0.005 of it, counts as arrival. Facing
    /// is set to the walking direction.
    /// </summary>
    protected bool calMoveDis(float dt)
    {
        if (!isMoving())
        {
            return true;
        }
        float px = transform.position.x;
        bool  rt = false;
        float df = 0f;
        if (m_bMove2Right)
        {
            m_DstRotation      = Quaternion.Euler(new Vector3(0f, 90f, 0f));
            df                 = baseRole.speedcan * dt * 2f;
            if (df >= 0.3f)
            {
                df = 0.24f;
            }
            px                 = transform.position.x + df;
            if (px > m_MoveDst.x || Mathf.Abs(px - m_MoveDst.x) < c_MovePrecision)
            {
                rt             = true;
            }
        }
        else
        {
            m_DstRotation      = Quaternion.Euler(new Vector3(0f, -90f, 0f));
            df                 = baseRole.speedcan * dt * 2f;
            if (df >= 0.3f)
            {
                df = 0.24f;
            }
            px                 = transform.position.x - df;
            if (px < m_MoveDst.x || Mathf.Abs(px - m_MoveDst.x) < c_MovePrecision)
            {
                rt             = true;
            }
        }
        transform.position     = new Vector3(px, transform.position.y, transform.position.z);
        return rt;
    }

    /// <summary>
    /// Sets the next short destination toward the target. It uses the remaining gap in cells,
    /// capped at 0.5, times 0.3. For example, offset 6 with range 2 leaves 4 cells, capped at 0.5,
    /// so the step ends 0.15 units closer. Nothing happens without a target.
    /// </summary>
    protected void stepForward(bool calMove = true, float dt = 0.03f)
    {    
        float offgrid2        = getMyMaxDisCanAtt();
        if (offgrid2 > 0.5f)
        {
            offgrid2          = 0.5f;
        }
        if (tagob == null)
        {
            return;
        }
        if (tagob.transform.position.x > transform.position.x)
        {
            m_MoveDst.x       = transform.position.x + 0.3f * offgrid2;
            m_DstRotation     = Quaternion.Euler(new Vector3(0f, 90f, 0f));
            m_bMove2Right     = true;
        }
        else
        {
            m_MoveDst.x       = transform.position.x - 0.3f * offgrid2;
            m_DstRotation     = Quaternion.Euler(new Vector3(0f, -90f, 0f));
            m_bMove2Right     = false;
        }
        switch2RunAction();
        isRunSt               = 1;
        if (calMove)
        {
            calMoveDis(dt);
        }
    }

    public RoleAttackBase getCurRoleAtt()
    {
        RoleAttackBase retRoleAtt = getRoleAtt(m_SkillState.skltype, m_SkillState.mainskl, m_SkillState.subskl);
        return retRoleAtt;
    }

    /// <summary>
    /// Returns the next step of a chained skill (skill_type_tg "1"), or null when the current skill
    /// is not chained or is on its last step.
    /// </summary>
    public RoleAttackBase getNextRoleAtt()
    {
        RoleAttackBase curActBase = getCurRoleAtt();
        if (curActBase == null)
        {
            return null;
        }
        if (curActBase.skill_type_tg != "1")
        {
            return null;
        }
        UnitSkillBase skillBase = sklbaseBySkltype(m_SkillState.skltype, m_SkillState.mainskl);
        if (skillBase == null)
        {
            return null;
        }
        if (skillBase.currentSk == skillBase.allSk - 1)
        {
            return null;
        }
        byte sub = (byte)(skillBase.currentSk + 1);
        return getRoleAtt(m_SkillState.skltype, m_SkillState.mainskl, sub);
    }

    /// <summary>
    /// Type 3 reads the active-skill slot, type 2 reads entry mainslk of m_ActionsList, and any
    /// other type returns the plain attack m_Actions_pt[0]. Out-of-range indices return null for
    /// types 2 and 3.
    /// </summary>
    public RoleAttackBase getRoleAtt(byte skltype, byte mainslk, byte sub = 0)
    {
        if (skltype == 3)
        {
            if (sub >= baseAt.CurActSkillAction.m_Actions.Count)
            {
                return null;
            }
            return baseAt.CurActSkillAction.m_Actions[(int)sub];
        }
        else if (skltype == 2)
        {
            if (mainslk >= baseAt.m_ActionsList.Count)
            {
                return null;
            }
            if (sub >= baseAt.m_ActionsList[(int)mainslk].m_Actions.Count)
            {
                return null;
            }
            return baseAt.m_ActionsList[(int)mainslk].m_Actions[(int)sub];
        }
        return baseAt.m_Actions_pt[0];
    }

    /// <summary>
    /// Reports no enemies while the battle carries any forced stop other than Req_Err, so a forced
    /// stop ends the wave logic as if the field were clear.
    /// </summary>
    public bool hasMoreEnemy()
    {
        if (baseBt.ForceTerminateType != SituationType.Req_Err)
        {
            return false;
        }
        List<BaseUnitAI> eList = getEnemyList();
        foreach (BaseUnitAI e in eList)
        {
            if (null == e)
            {
                continue;
            }
            if (!e.isDead())
            {
                return true;
            }
        }
        return false;
    }

    public bool hasMoreFriend()
    {
        if (baseBt.ForceTerminateType != SituationType.Req_Err)
        {
            return false;
        }
        List<BaseUnitAI> eList = getTeamateList();
        foreach (BaseUnitAI e in eList)
        {
            if (!e.isDead())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Base version returns null; callers here assume a real list, so a battle unit must come from
    /// a type that supplies one.
    /// </summary>
    public virtual List<BaseUnitAI> getEnemyList()
    {
        return null;
    }

    /// <summary>
    /// True when a living enemy with the given heroID remains; freeRes uses it before unloading a
    /// hero's skill resources in PVP.
    /// </summary>
    protected bool hasAliveEnemy(int heroid)
    {
        List<BaseUnitAI> eList = getEnemyList();
        if (eList == null)
        {
            return false;
        }

        int cnt = eList.Count;
        for (int i = 0; i < cnt; i++)
        {
            BaseUnitAI e = eList[i];
            if (null == e)
            {
                continue;
            }
            if (!e.isDead())
            {
                if (e.m_Pro.heroID == heroid)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public virtual List<BaseUnitAI> getTeamateList()
    {
        return null;
    }

    /// <summary>
    /// True when another unit of either side stands within rad of pos on both x and z, a square box
    /// rather than a circle. The unit itself is skipped by id.
    /// </summary>
    public bool isTargetPosOccupied(Vector3 pos, float rad = 0.2f)
    {
        List<BaseUnitAI> tList = getTeamateList();
        GameObject tAi = null;
        for (int i = 0; i < tList.Count; i++)
        {
            BaseUnitAI ai = tList[i];
            if (ai == null)
            {
                continue;
            }
            if (ai.m_ID == m_ID)
            {
                continue;
            }
            tAi = ai.gameObject;
            if (null == tAi)
            {
                continue;
            }
            if (Mathf.Abs(pos.x - tAi.transform.position.x) < rad && Mathf.Abs(pos.z - tAi.transform.position.z) < rad)
            {
                return true;
            }
        }
        tList = getEnemyList();
        for (int j = 0; j < tList.Count; j++)
        {
            BaseUnitAI baseUnitAI = tList[j];
            if (baseUnitAI == null)
            {
                continue;
            }
            tAi = baseUnitAI.gameObject;
            if (null == tAi)
            {
                continue;
            }
            if (Mathf.Abs(pos.x - tAi.transform.position.x) < rad && Mathf.Abs(pos.z - tAi.transform.position.z) < rad)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shared death path. It removes the HP bar, releases pending kills, drops skill and owned
    /// effects and stops fighting. It grants the killer its MP reward and tells each living unit's
    /// trigger skill about the death. It does not change the unit's state or call real2Die.
    /// </summary>
    public virtual bool DeadMe(float hit = 0f, GameObject killer = null)
    {
        MonsterHpBar.Instance().DeleteUI(m_Pro);
        checkDeads();
        clearSkillEffects(false);
        forceEndSkill();
        DelAllOwnCombEff();
        isFightSt = false;
        StaticMethod.AddMpByKill(killer);
        
        List<BaseUnitAI> cmpList = getEnemyList();
        if (cmpList.Count > 0)
        {
            for (int i = 0; i < cmpList.Count; i++)
            {
                BaseUnitAI ai = cmpList[i];
                if (ai == null || ai.isDead())
                {
                    continue;
                }
                TrigerSkillBase trigSkill = ai.GetComponent<TrigerSkillBase>();
                if (trigSkill != null)
                {
                    trigSkill.AddDeadCnt(killer, gameObject);
                }
            }
        }
        List<BaseUnitAI> teamList = getTeamateList();
        if (cmpList.Count > 0)
        {
            for (int j = 0; j < teamList.Count; j++)
            {
                BaseUnitAI ai3 = teamList[j];
                if (ai3 == null || ai3.isDead())
                {
                    continue;
                }
                TrigerSkillBase trigSkill = ai3.GetComponent<TrigerSkillBase>();
                if (trigSkill != null)
                {
                    trigSkill.AddDeadCnt(killer, gameObject);
                }
            }
        }
        if (null != m_objTianWangEffect)
        {
            GameObject.Destroy(m_objTianWangEffect);
            m_objTianWangEffect = null;
        }

        return true;
    }

    /// <summary>
    /// Cancels a walk by setting the destination to the current x.
    /// </summary>
    public void RestAIMov()
    {
        m_MoveDst.x = transform.position.x;
        isRunSt     = 0;
    }

    /// <summary>
    /// Keeps the current target while it lives, or while the current action has HoldTarget set, and
    /// only refreshes the distances. Otherwise it takes the living enemy nearest on x, skipping
    /// summons when this unit is a summon and skipping untargetable units. The unit faces each new
    /// nearer pick.
    /// </summary>
    public void FindNearestEmy(int wave)
    {
        RoleAttackBase actBase      = getRoleAtt(m_SkillState.skltype, m_SkillState.mainskl, m_SkillState.subskl);

        if (tagob != null)
        {
            if (!tagob.GetComponent<BaseUnitAI>().isDead() || (actBase != null && actBase.HoldTarget > 0))
            {
                distanTp       = Mathf.Abs(transform.position.x - tagob.transform.position.x);
                offgird        = Mathf.Abs(tagob.GetComponent<BaseUnitAI>().currentGrid - currentGrid);
                return;
            }
        }
        // A dead target stays referenced, so distances are set to 1000 to let any living enemy
        // beat it in the loop.
        if (tagob != null && tagob.GetComponent<BaseUnitAI>().unit_statues == StateLogic.Enum_State.S_Dead)
        {
            distanTp           = 1000f;
            offgird            = 1000f;
        }
        List<BaseUnitAI> cmpList = getEnemyList();
        foreach (BaseUnitAI ai in cmpList)
        {
            if (ai == null || ai.isDead())
            {
                continue;
            }
            if (IsSummon && ai.GetComponent<BaseUnitAI>().IsSummon)
            {
                continue;
            }
            if (tagob == null)
            {
                tagob              = ai.gameObject;
                distanTp           = Mathf.Abs(transform.position.x - tagob.transform.position.x);
                offgird            =  tagob.GetComponent<BaseUnitAI>().currentGrid - currentGrid;
                continue;
            }
            if (ai.gameObject == tagob)
            {
                continue;
            }
            if (ai.GetComponent<RoleStates>().canotBeTarget)
            {
                continue;
            }
            float juliMy = Mathf.Abs(transform.position.x - ai.transform.position.x);
            bool lessThan = MathFComp.LessThan(juliMy, distanTp);
            bool  eqThan = MathFComp.Equal(juliMy, distanTp);
            if (!lessThan && !eqThan)
            {
                continue;
            }
            if (lessThan)
            {
                distanTp       = juliMy;
                tagob          = ai.gameObject;
                if (tagob.transform.position.x >= transform.position.x)
                {
                    m_DstRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
                }
                else
                {
                    m_DstRotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));
                }
            }
            else if (eqThan)
            {
                // On an equal distance the enemy with the lower HP fraction wins. For example, 40%
                // replaces a target at 60%.
                float tagnowBlood = 1f;
                float nowBlood      = 1f;
                HeroProperty tagpro = tagob.GetComponent<HeroProperty>();
                HeroProperty mypro  = ai.GetComponent<HeroProperty>();
                tagnowBlood         = tagpro.curHP / tagpro.m_Hp;
                nowBlood            = mypro.curHP / mypro.m_Hp;
                
                if (MathFComp.LessThan(nowBlood, tagnowBlood))
                {
                    tagob = ai.gameObject;
                }
            }
        }
        // Recomputes both distances with absolute values for the final pick.
        if (tagob != null && !tagob.GetComponent<BaseUnitAI>().isDead())
        {
            distanTp = Mathf.Abs(transform.position.x - tagob.transform.position.x);
            offgird = Mathf.Abs(tagob.GetComponent<BaseUnitAI>().currentGrid - currentGrid);
        }
    }

    /// <summary>
    /// Bench units have no button to refresh.
    /// </summary>
    private void checkSklBtnState()
    {
        if (m_isBench)
        {
            return;
        }

        RoleStates baseRs0 = gameObject.GetComponent<RoleStates>();
        if (baseRs0 == null)
        {
            return;
        }

        UIBattleMain.Instance().CheckSkillBtnState(baseRs0.m_UIButton);
    }

    /// <summary>
    /// Begins one step of a skill and enters the sing phase. The first step (sub 0) must be in
    /// range, releases pending kills, sets the overall finish timer from attack_cd and resets the
    /// chain index; later steps skip these. It then turns the unit, plays sounds, start and sing
    /// effects and animation, and returns false when it cannot start.
    /// </summary>
    protected bool startSkill(byte skltype, byte mainslk, byte sub = 0)
    {
        if (baseRs.isMoving)
        {
            return false;
        }
        if (unit_statues == StateLogic.Enum_State.S_Dead)
        {
            return false;
        }
        GetGridSelf();
        if (sub == 0)
        {
            if (!isTargetInRang(skltype))
            {
                return false;
            }
            checkDeads();
        }
        RoleAttackBase roleAtt = getRoleAtt(skltype, mainslk, sub);
        if (roleAtt == null)
        {
            return false;
        }
        // OnSkillStarted runs before m_SkillState is overwritten. An active skill's
        // CheckInteruptSkill(10) therefore sees and interrupts the skill that was running.
        m_nSkillCount++;
        OnSkillStarted(roleAtt, skltype, sub);
        m_SkillState.mainskl = mainslk;
        m_SkillState.subskl  = sub;
        m_SkillState.state   = SkillState.SS_Sing;
        m_SkillState.skltype = skltype;
        if (sub == 0)
        {
            m_SkillState.fnshtm = roleAtt.attack_cd / 1000f;
            UnitSkillBase skillBase = null;
            if (skltype == 2)
            {
                skillBase = baseAt.m_ActionsList[(int)mainslk];
            }
            else if (skltype == 3)
            {
                skillBase = baseAt.CurActSkillAction;
            }
            if (skillBase != null)
            {
                skillBase.currentSk = 0;
            }
        }
        // Sing time scales with attack speed per mille, clamped to 0.3..1.7. For example,
        // sing_time 800 with m_AttSpeed 1000 gives 0.8 s, and m_AttSpeed 2500 is clamped to 1.7
        // and gives 1.36 s.
        float attspeed = m_Pro.m_AttSpeed / 1000f;
        if (attspeed < 0.3f)
        {
            attspeed = 0.3f;
        }
        else if (attspeed > 1.7f)
        {
            attspeed = 1.7f;
        }
        m_SkillState.ctrltm = roleAtt.sing_time / 1000f;
        m_SkillState.ctrltm *= attspeed;
        // Skill types 1 and 6 face straight ahead for the team's side. Other types turn to the
        // chosen target unless the action holds its target.
        if (roleAtt.skill_type == 1 || roleAtt.skill_type == 6)
        {
            if (myTeam == TeamType.PlayerTeam)
            {
                faceTarget(new Vector3(transform.position.x + 1f, transform.position.y, transform.position.z), true);
            }
            else
            {
                faceTarget(new Vector3(transform.position.x - 1f, transform.position.y, transform.position.z), true);
            }
        }
        else if (roleAtt.HoldTarget <= 0)
        {
            faceTarget(GetTheOneTg(roleAtt), (int)roleAtt.skill_type, true);
        }
        m_bCanUseActSkl = roleAtt.DisablePowerSkill != 1;
        checkSklBtnState();
        if (ComFunc.isStringValued(roleAtt.se1))
        {
            MusicPlayer.StartPlayMusic(roleAtt.se1, false, 1f, true);
        }
        if (m_StartEffs == null)
        {
            m_StartEffs = new List<GameObject>();
        }
        
        if (roleAtt.firstEffs != null)
        {
            int j;
            for (j = 0; j < roleAtt.firstEffs.Count; j++)
            {
                GameObject goEffStart = playSkillEffect(roleAtt.firstEffs[j], gameObject, Quaternion.Euler(new Vector3(0f, RotTform.rotation.eulerAngles.y - 90f, 0f)));
                if (goEffStart != null)
                {
                    StaticMethod.AddGOjb2List(goEffStart, m_StartEffs);
                    EffectsPool.OnEffectBind(gameObject, goEffStart);
                }
            }
        }
        // Each entry names an effect and a scale. For skill types 2 and 3 on the high memory
        // level, they appear at the hit point that SetTargetList has just computed and go to the
        // battle's global hit effects. Otherwise one copy is bound to each target.
        string[][] startEff = roleAtt.m_StartBindTargetEffect;
        int k;
        if (startEff != null
            && startEff.Length >= 1)
        {
            var targetList = SetTargetList(roleAtt, m_SkillState.subskl + 1);
            if (roleAtt.skill_type == 2 || roleAtt.skill_type == 3)
            {
                if (PreformanceStrategy.Instance.memoryPreformanceLv == ePreformanceLv.PrefLvHigh
                       && null != s_trigbulbase)
                {
                    BulletHurt bulletHurt = s_trigbulbase.GetComponent<BulletHurt>();
                    if (null != bulletHurt)
                    {
                        for (k = 0; k < startEff.Length; k++)
                        {
                            GameObject go = EffectsPool.newEffect(startEff[k][0], float.Parse(startEff[k][1], System.Globalization.CultureInfo.InvariantCulture), bulletHurt.m_vLogicDest);
                            if (null != go)
                            {
                                go.transform.position = bulletHurt.m_vLogicDest;
                                baseBt.addGlobalHitEffs(go);
                            }
                        }
                    }
                }
            }
            else
            {
                if (targetList != null && targetList.Count > 0)
                {
                    foreach (GameObject target in targetList)
                    {
                        for (k = 0; k < startEff.Length; k++)
                        {
                            GameObject goEffTarget = playSkillEffect(startEff[k], target, Quaternion.Euler(new Vector3(0f, RotTform.rotation.eulerAngles.y - 90f, 0f)));
                            if (goEffTarget != null)
                            {
                                StaticMethod.AddGOjb2List(goEffTarget, m_StartEffs);
                                EffectsPool.OnEffectBind(gameObject, goEffTarget);
                            }
                        }
                    }
                }
            }
           
        }
        // Sing effects attach at the body position when the action names none. Start effects are
        // replayed first.
        if (roleAtt.singEffFst != null && m_ObjOption != null)
        {
            if (roleAtt.singEffFst_pos == null)
            {
                roleAtt.singEffFst_pos = m_ObjOption.pos_Body;
            }
            PlayEffect(m_StartEffs);
            for (int i = 0; i < roleAtt.singEffFst.Count; i++)
            {
                GameObject goEffSing = playSkillEffect(roleAtt.singEffFst[i], gameObject, 
                    Quaternion.Euler(new Vector3(0f, RotTform.rotation.eulerAngles.y - 90f, 0f)));
                if (goEffSing != null)
                {
                    if (effSing == null)
                    {
                        effSing = new List<GameObject>();
                    }
                    StaticMethod.AddGOjb2List(goEffSing, effSing);
                    EffectsPool.OnEffectBind(gameObject, goEffSing);
                }
            }
        }
        float isRest = 0f;
        Animation animi = getAnimation();
        // With both a first and a sing clip, the first plays once and the looping sing clip is
        // queued behind it. Otherwise whichever clip exists plays alone.
        if (null != animi)
        {
            bool flagFirst = ComFunc.isStringValued(roleAtt.firstAnimiName) && animi[roleAtt.firstAnimiName] != null;
            bool flagSing  = ComFunc.isStringValued(roleAtt.singAnimiName) && animi[roleAtt.singAnimiName] != null;
            if (flagFirst && flagSing)
            {
                switch2AttackAction(roleAtt.firstAnimiName, WrapMode.Default, roleAtt.firstAnimiSpeed);
                animi[roleAtt.singAnimiName].wrapMode = WrapMode.Loop;
                animi[roleAtt.singAnimiName].speed    = roleAtt.singAnimiSpeed;
                animi.CrossFadeQueued(roleAtt.singAnimiName, animi_xi);
            }
            else if (flagFirst)
            {
                switch2AttackAction(roleAtt.firstAnimiName, WrapMode.Default, roleAtt.firstAnimiSpeed);
                isRest += animi[roleAtt.firstAnimiName].length / roleAtt.firstAnimiSpeed;
            }
            else if (flagSing)
            {
                switch2AttackAction(roleAtt.singAnimiName, WrapMode.Loop, roleAtt.singAnimiSpeed);
                isRest += animi[roleAtt.singAnimiName].length / roleAtt.singAnimiSpeed;
            }
        }
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            if (roleAtt.skill_id == 100340)
            {
                UIBattleMain.Instance().fTotorialEndTime = 10f;
            }
        }

        // Checks the battle-shield tutorial once for a player unit and starts it when its id is at
        // or past the current guide id.
        if (!isFirstBattleGuide && myTeam == TeamType.PlayerTeam)
        {
            isFirstBattleGuide = true;
            int Id = CTutorial.CheckBattleGuide(CTutorial.TutorialFightOp.FOP_BattleShield, Data_HeroProperty.MainHeroID);
            if (Id > 0 && Id >= CTutorial.GetGuideId())
            {
                CTutorial.Begin(Id, baseBt);
            }
        }
        return true;
    }

    /// <summary>
    /// Hands the current step to a BulletBase that does the hit work. One bullet holder per unit is
    /// kept in m_SkillState.bulfired and reused across casts, with the action's timing, effect and
    /// position fields copied onto it. Nothing happens without an action or a target.
    /// </summary>
    protected void fireCurrentSkill()
    {
        RoleAttackBase roleAtt = getRoleAtt(m_SkillState.skltype, m_SkillState.mainskl, m_SkillState.subskl);
        if (roleAtt == null)
        {
            return;
        }

        if (tagob == null)
        {
            return;
        }

        GameObject bulManager = null;
        if (m_SkillState.bulfired == null)
        {
            bulManager = new GameObject("bulletManager");
            bulManager.AddComponent<BulletBase>();
        }
        else
        {
            bulManager = m_SkillState.bulfired.gameObject;
        }
        BulletBase tempbul = bulManager.GetComponent<BulletBase>();
        m_SkillState.bulfired        = tempbul;
        tempbul.selfUnit             = gameObject;
        tempbul.tagtUnit             = tagob;
        tempbul.curr_bo              = m_SkillState.mainskl;
        tempbul.action_id            = m_SkillState.subskl;
        tempbul.isStSkill            = m_SkillState.skltype;
        tempbul.roleAtt.totalChanTime = roleAtt.totalChanTime;
        tempbul.roleAtt.chanTime     = roleAtt.chanTime;
        tempbul.roleAtt.sing_time_temp = 0;

        tempbul.baseBt               = baseBt;
        tempbul.roleAtt.skill_id     = roleAtt.skill_id;
        tempbul.roleAtt.flyspeed      = roleAtt.flyspeed;
        tempbul.roleAtt.eff_hit_isloop = roleAtt.eff_hit_isloop;
        tempbul.roleAtt.eff_attack_hit_isloop = roleAtt.eff_attack_hit_isloop;
        tempbul.roleAtt.sing_time_temp      = 0;
        tempbul.roleAtt.totalChanTime_temp      = roleAtt.totalChanTime * roleAtt.att_cd_xi / 1000;
        tempbul.roleAtt.chanTime_temp       = roleAtt.chanTime_temp * roleAtt.att_cd_xi / 1000;
        tempbul.roleAtt.skill_type          = roleAtt.skill_type;
        tempbul.roleAtt.off_x               = roleAtt.off_x;
        tempbul.roleAtt.off_y               = roleAtt.off_y;

        tempbul.roleAtt.eff_attack_hits     = roleAtt.eff_attack_hits;

        tempbul.roleAtt.bulletHight         = roleAtt.bulletHight;
        tempbul.roleAtt.BulFirePos          = roleAtt.BulFirePos;
        tempbul.roleAtt.BulHitTargetPos     = roleAtt.BulHitTargetPos;
        tempbul.roleAtt.LuaSurpport         = roleAtt.LuaSurpport;
        tempbul.roleAtt.objatttypeins       = roleAtt.objatttypeins;
        m_SkillState.bulfired.setBetterM(baseBt);
        m_SkillState.bulfired.StartAtt(0);

        if (roleAtt.needSaveTarget)
        {
            m_savedTarget = GetTheOneTg(roleAtt);
        }
        ShakeCamer(roleAtt.shakeid);
    }

    /// <summary>
    /// Moves from sing to cast. It fires the bullet, starts the attack effects and animation,
    /// counts the cast for triggers, then goes straight into the channel phase. Casting of the
    /// player skill type 1 or 2 adds rage.
    /// </summary>
    protected bool castSkill(byte skltype, byte mainslk, byte sub = 0)
    {
        bool isScreenLocked;
        // While another unit holds the screen lock, a casting-locked active skill is fully locked
        // and waits in CastWait. updateSkill retries every frame until the lock clears.
        if (skltype == 3 && eLockType == CharLockType.eLT_SkillCastLock)
        {
            isScreenLocked = baseBt.isLockScr();
            if (isScreenLocked)
            {
                Lock();
                m_SkillState.state  = SkillState.SS_CastWait;
                m_SkillState.ctrltm = 0.1f;
                return true;
            }
        }
        RoleAttackBase roleAtt = getRoleAtt(skltype, mainslk, sub);
        if (roleAtt == null)
        {
            return false;
        }
        // These two skill ids first run the battle's gun focus shot and wait one retry. On the
        // retry the phase is CastWait, not sing, so the cast goes ahead.
        if (roleAtt.skill_id == 60010 || roleAtt.skill_id == 60015)
        {
            if (skltype == 3 && m_SkillState.state == SkillState.SS_Sing)
            {
                GameObject tgsk = GetTheOneTg(roleAtt);
                if (tgsk == null)
                {
                    tgsk = tagob;
                }
                baseBt.startGunSkillFoucs(1.5f, gameObject, tgsk);
                m_SkillState.state  = SkillState.SS_CastWait;
                m_SkillState.ctrltm = 0.1f;
                return true;
            }
        }
        m_SkillState.mainskl = mainslk;
        m_SkillState.subskl  = sub;
        m_SkillState.state   = SkillState.SS_Cast;
        m_SkillState.skltype = skltype;
        if (trigerSkill)
        {
            trigerSkill.SetAttackCnt(roleAtt.spellEffType);
            trigerSkill.UseSkillCnt(roleAtt.skill_id);
        }
        onCurrentSkillCasting(roleAtt);
        if (ComFunc.isStringValued(roleAtt.se2))
        {
            MusicPlayer.StartPlayMusic(roleAtt.se2, false, 1f, true);
        }
        if (roleAtt.skillLoopAttackEffect != null)
        {
            int k;
            GameObject goSkillEff;
            for (k = 0; k < roleAtt.skillLoopAttackEffect.Count; k++)
            {
                goSkillEff = playSkillEffect(roleAtt.skillLoopAttackEffect[k], gameObject, Quaternion.Euler(new Vector3(0f, RotTform.rotation.eulerAngles.y - 90f, 0f)));
                if (goSkillEff != null)
                {
                    StaticMethod.AddGOjb2List(goSkillEff, loopEffAtt);
                    EffectsPool.OnEffectBind(gameObject, goSkillEff);
                }
            }
        }
        if (roleAtt.eff_attack_hits != null)
        {
            if (effAttStopTemp == null)
            {
                effAttStopTemp = new List<GameObject>();
            }
            int k;
            GameObject goSkillEff;
            for (k = 0; k < roleAtt.eff_attack_hits.Count; k++)
            {
                goSkillEff = playSkillEffect(roleAtt.eff_attack_hits[k], gameObject, Quaternion.Euler(new Vector3(0f, RotTform.rotation.eulerAngles.y - 90f, 0f)));
                if (goSkillEff != null)
                {
                    StaticMethod.AddGOjb2List(goSkillEff, effAttStopTemp);
                    EffectsPool.OnEffectBind(gameObject, goSkillEff);
                }
            }
        }
        Animation animi = getAnimation();
        if (null != animi)
        {
            bool flagSing = ComFunc.isStringValued(roleAtt.attackAnimiName) && animi[roleAtt.attackAnimiName] != null;
            bool flagLoop = ComFunc.isStringValued(roleAtt.skillLoopAttack) && animi[roleAtt.skillLoopAttack] != null;
            if (flagSing && flagLoop)
            {
                switch2AttackAction(roleAtt.attackAnimiName, WrapMode.Default, roleAtt.attackAnimiSpeed);
                animi[roleAtt.skillLoopAttack].wrapMode = WrapMode.Loop;
                animi[roleAtt.skillLoopAttack].speed    = roleAtt.skillLoopAttackSpeed;
                animi.CrossFadeQueued(roleAtt.skillLoopAttack, animi_xi);
            }
            else if (flagSing)
            {
                switch2AttackAction(roleAtt.attackAnimiName, WrapMode.Default, roleAtt.attackAnimiSpeed);
            }
            else if (flagLoop)
            {
                switch2AttackAction(roleAtt.skillLoopAttack, WrapMode.Loop, roleAtt.skillLoopAttackSpeed);
            }
        }
        // Fire comes before channel because channelSkill replaces the phase and timers that the
        // bullet setup reads.
        fireCurrentSkill();
        channelSkill(skltype, mainslk, sub);
        if (m_SkillState.skltype == 1 || m_SkillState.skltype == 2)
        {
            baseBt.scller.CastAddRage(gameObject, roleAtt.addpow);
        }
        return true;
    }

    /// <summary>
    /// Sets the channel length from totalChanTime and the tick count as the smaller of ChannCount
    /// and totalChanTime/chanTime, or 5 when chanTime is 0. For example, 2000 ms total, 500 ms
    /// ticks and ChannCount 3 give 3 ticks 0.5 s apart. With no ticks, ctrlchan is -1 so none fire.
    /// </summary>
    protected bool channelSkill(byte skltype, byte mainslk, byte sub = 0)
    {
        RoleAttackBase roleAtt = getRoleAtt(skltype, mainslk, sub);
        if (roleAtt == null)
        {
            return false;
        }
        m_SkillState.mainskl = mainslk;
        m_SkillState.subskl  = sub;
        m_SkillState.state   = SkillState.SS_Channel;
        m_SkillState.skltype = skltype;
        m_SkillState.ctrltm   = roleAtt.totalChanTime / 1000f;
        m_SkillState.str0     = roleAtt.skillLoopAttack;
        int cnt               = 5;
        if (roleAtt.chanTime > 0)
        {
            cnt               = roleAtt.totalChanTime / roleAtt.chanTime;
        }
        m_SkillState.chancount = (byte)Mathf.Min((int)roleAtt.ChannCount, cnt);
        m_SkillState.chantime  = roleAtt.chanTime / 1000f;
        m_SkillState.ctrlchan  = m_SkillState.chantime;
        if (m_SkillState.chancount < 1)
        {
            m_SkillState.ctrlchan = -1f;
        }
        return true;
    }

    /// <summary>
    /// Ends the skill without the finishSkill follow-up, so pending kills and the next main skill
    /// are not handled here.
    /// </summary>
    protected void forceEndSkill()
    {
        m_SkillState.state  = SkillState.SS_Finish;
        m_SkillState.fnshtm = 0f;
    }

    private UnitSkillBase sklbaseBySkltype(byte skltype, byte mainslk)
    {
        UnitSkillBase skillBase = null;
        if (skltype == 2)
        {
            skillBase = baseAt.m_ActionsList[(int)mainslk];
        }
        else if (skltype == 3)
        {
            skillBase = baseAt.CurActSkillAction;
        }
        return skillBase;
    }

    /// <summary>
    /// Called when a chained step's channel ends. It advances the chain and starts the next step,
    /// which skips the range check. After the last step it resets the chain, marks the group done
    /// for the face-target timer, idles and releases pending kills.
    /// </summary>
    protected bool triggerNextSubSkill(byte skltype, byte mainslk)
    {
        m_bCanUseActSkl     = true;
        checkSklBtnState();
        m_SkillState.state  = SkillState.SS_WaitFnsh;

        UnitSkillBase skillBase = sklbaseBySkltype(skltype, mainslk);
        if (skillBase == null)
        {
            return false;
        }    
        int sub = step2NextSkill(skillBase);
        if (sub < 0)
        {  
            GroupSkillFnshTm = 1f;
            idle(false);
            checkDeads();
            return false;
        }
        startSkill(m_SkillState.skltype, m_SkillState.mainskl, (byte)sub);
        return true;
    }

    /// <summary>
    /// Runs when the finish timer expires. It releases pending kills, rotates to the next main
    /// skill, and idles unless the skill was interrupted or the unit is in an A_2h or A_GetProp
    /// action. It then resets the step to the chosen entry, kills once-only units, readies the next
    /// wave for a player unit with no enemies left, and drops owned effects.
    /// </summary>
    protected bool finishSkill(byte skltype, byte mainslk, byte sub = 0)
    {
        SkillState staBuf = m_SkillState.state;
        checkDeads();
        m_SkillState.state = SkillState.SS_Finish;
        m_bCanUseActSkl    = true;
        checkSklBtnState();
        step2NextMainSkl();
        if (staBuf != SkillState.SS_Interupt && !isOwnState(StateLogic.Behavior.B_Action, StateLogic.Action.A_2h) && !isOwnState(StateLogic.Behavior.B_Action, StateLogic.Action.A_GetProp))
        {
            idle(false);
        }
        m_SkillState.mainskl = (byte)baseAt.currentBeha;
        m_SkillState.subskl  = 0;
        if (isOnceLife)
        {
            DeadMe(1f, null);
        }
        if (myTeam == TeamType.PlayerTeam && !hasMoreEnemy())
        {
            baseBt.setReady2NextWave();
        }
        DelAllOwnCombEff();
        return true;
    }

    /// <summary>
    /// Moves currentBeha round-robin to the next entry that has an action and passes its Lua
    /// condition. With fewer than 2 entries it stays. For example, with 3 entries at index 2 it
    /// tries 0, 1, then 2 itself. The skill type always becomes 2.
    /// </summary>
    private void step2NextMainSkl()
    {
        m_SkillState.skltype = 2;
        if (baseAt.allBeha < 2)
        {
            return;
        }
        for (int i = 1; i <= baseAt.allBeha; i++)
        {
            int beha0   = baseAt.currentBeha + i;
            beha0       %= baseAt.allBeha;
            RoleAttackBase roleAtt = getRoleAtt(m_SkillState.skltype, (byte)beha0, 0);
            if (roleAtt != null)
            {
                bool canban = true;
                // LuaCon names a global Lua function and one argument. The function receives this
                // unit and that argument, and its first result, if any, decides whether the entry
                // may be used.
                if (roleAtt.LuaCon != null && roleAtt.LuaCon.Length >= 2)
                {
                    LuaGameMain gm = GameAllEx.getLuaGameMain();
                    if (gm)
                    {
                        object[] oparam = new object[]
                        {
                            gameObject, 
                            roleAtt.LuaCon[1]
                        };

                        object[] res = gm.ExcuGlobalLuaFunc(roleAtt.LuaCon[0], oparam);
                        if (res != null && res.Length > 0)
                        {
                            object ibn = res[0];
                            if (ibn != null)
                            {
                                canban = (bool)ibn;
                            }
                        }
                    }
                }
                if (canban)
                {
                    baseAt.currentBeha = beha0;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Breaks off the current skill. It plays the hit reaction, re-enables the active skill, marks
    /// the phase interrupted, rotates the main skill, starts the group timer and releases pending
    /// kills and owned effects. Enemy interruptions are counted for stage conditions.
    /// </summary>
    public bool interuptSkill()
    {
        Animation animi = getAnimation();
        if (null != animi)
        {
            animi.Stop();
            if (animi.GetClip(UNIT_BEATTACK_ANIMA) != null)
            {
                animi.Play(UNIT_BEATTACK_ANIMA);
            }
        }
        m_bCanUseActSkl = true;

        RoleStates baseRs0 = gameObject.GetComponent<RoleStates>();    
        UIBattleMain.Instance().CheckSkillBtnState(baseRs0.m_UIButton);

        m_SkillState.state = SkillState.SS_Interupt;
        step2NextMainSkl();
        GroupSkillFnshTm = 1f;
        checkDeads();
        DelAllOwnCombEff();
        if (myTeam == TeamType.EmenyTeam)
        {
            EctypeCondition.s_InteruptEnemyCount++;
        }
        return true;
    }

    /// <summary>
    /// One channel tick. It fires the bullet's second stage, shakes the camera, replays looping hit
    /// effects, then re-arms the tick timer while ticks remain.
    /// </summary>
    private void channelOnce()
    {
        if (m_SkillState.bulfired)
        {
            m_SkillState.bulfired.StartAtt(1);
        }
        RoleAttackBase roleAtt = getRoleAtt(m_SkillState.skltype, m_SkillState.mainskl, m_SkillState.subskl);
        if (roleAtt != null)
        {
            if (ComFunc.isStringValued(roleAtt.shakeid))
            {
                ShakeCamer(roleAtt.shakeid);
            }
            if (roleAtt.eff_attack_hits != null && roleAtt.eff_attack_hit_isloop == 1)
            {
                for (int i = 0; i < roleAtt.eff_attack_hits.Count; i++)
                {
                    GameObject goEffStart = playSkillEffect(roleAtt.eff_attack_hits[i], gameObject, 
                        Quaternion.Euler(new Vector3(0f, RotTform.rotation.eulerAngles.y - 90f, 0f)));
                    if (goEffStart != null)
                    {
                        StaticMethod.AddGOjb2List(goEffStart, effAttStopTemp);
                        EffectsPool.OnEffectBind(gameObject, goEffStart);
                    }
                }
            }
        }
        m_SkillState.chancount -= 1;
        if (m_SkillState.chancount > 0)
        {
            m_SkillState.ctrlchan = m_SkillState.chantime;
        }
    }

    /// <summary>
    /// Advances the skill one frame, with dt capped at 0.1 s. The finish timer bounds the whole
    /// skill; when it expires, finishSkill runs regardless of phase. With no finish time left, a
    /// busy unit is marked finished. Within that window, ctrltm moves sing to cast and ends the
    /// channel.
    /// </summary>
    protected void updateSkill(float dt)
    {
        if (dt > 0.1f)
        {
            dt = 0.1f;
        }
        if (m_SkillState.fnshtm > 0f)
        {
            m_SkillState.fnshtm -= dt;
            skillcd = m_SkillState.fnshtm;
            if (m_SkillState.fnshtm <= 0f)
            {
                finishSkill(m_SkillState.skltype, m_SkillState.mainskl, m_SkillState.subskl);
                return;
            }
        }
        else
        {
            if (isAttacking())
            {
                m_SkillState.state = SkillState.SS_Finish;
            }
            return;
        }
        if (!isAttacking())
        {
            return;
        }
        // CastWait ignores ctrltm and retries castSkill every frame.
        if (m_SkillState.state == SkillState.SS_CastWait)
        {
            castSkill(m_SkillState.skltype, m_SkillState.mainskl, m_SkillState.subskl);
            return;
        }
        if (m_SkillState.state == SkillState.SS_Channel)
        {
            if (m_SkillState.ctrlchan > 0f)
            {
                m_SkillState.ctrlchan -= dt;
                if (m_SkillState.ctrlchan <= 0f)
                {
                    channelOnce();
                }
            }
            Animation animi = getAnimation();
            // Keeps the loop clip running through the channel when something else has replaced it.
            if (null != animi && (!animi.isPlaying || (ComFunc.isStringValued(m_SkillState.str0) && !animi.IsPlaying(m_SkillState.str0))) && animi[m_SkillState.str0] != null)
            {
                animi[m_SkillState.str0].wrapMode = WrapMode.Loop;
                animi.Play(m_SkillState.str0);
            }
        }
        else if (m_SkillState.state == SkillState.SS_WaitFnsh)
        {
            m_SkillState.waitfnstm += dt;
        }
        if (m_SkillState.ctrltm < 0f)
        {
            return;
        }
        m_SkillState.ctrltm -= dt;
        if (m_SkillState.ctrltm <= 0f)
        {
            // When the channel time runs out, a chained step starts the next one. Otherwise the
            // unit enters wait-finish with its timer zeroed, which lets MoveAI move it again after
            // 1 s.
            switch (m_SkillState.state)
            {
                case SkillState.SS_Sing:
                    castSkill(m_SkillState.skltype, m_SkillState.mainskl, m_SkillState.subskl);
                    break;
                case SkillState.SS_Channel:
                    {
                        if (ComFunc.isStringValued(m_SkillState.str0) && isPlayingAnim(m_SkillState.str0))
                        {
                            Animation animi = getAnimation();
                            if (null != animi && animi[m_SkillState.str0] != null)
                            {
                                animi[m_SkillState.str0].wrapMode = WrapMode.Default;
                            }
                            idle(true);
                        }
                        RoleAttackBase roleAtt = getRoleAtt(m_SkillState.skltype, m_SkillState.mainskl, m_SkillState.subskl);
                        if (roleAtt != null && roleAtt.skill_type_tg == "1")
                        {
                            triggerNextSubSkill(m_SkillState.skltype, m_SkillState.mainskl);
                        }
                        else
                        {
                            GroupSkillFnshTm      = 1f;
                            m_SkillState.state    = SkillState.SS_WaitFnsh;
                            m_SkillState.waitfnstm = 0f;
                            m_bCanUseActSkl       = true;
                            checkSklBtnState();
                            checkDeads();
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Grid index is x/0.3 as a float. For example, x 1.5 gives grid 5. Exactly 0 is treated as
    /// grid 1. It also refreshes the distances to the target, or sets them to float.MaxValue
    /// without one so range checks fail.
    /// </summary>
    public void GetGridSelf()
    {
        float ori_Grid   = 0f;
        Vector3 pos      = getPostion();
        float pos_x      = pos.x - ori_Grid;
        if (pos_x < 0f)
        {
            currentGrid  = pos_x / 0.3f;
        }
        else if (pos_x > 0f)
        {
            currentGrid  = pos_x / 0.3f;
        }
        else
        {
            currentGrid  = 1f;
        }
        if (tagob != null)
        {
            distanTp     = Mathf.Abs(pos.x - tagob.transform.position.x);
            offgird      = Mathf.Abs(tagob.GetComponent<BaseUnitAI>().currentGrid - currentGrid);
        }
        else
        {
            distanTp     = float.MaxValue;
            offgird      = float.MaxValue;
        }
    }

    /// <summary>
    /// The string "0" means no shake; other values are parsed as a shake id, and parse errors are
    /// logged as warnings.
    /// </summary>
    public void ShakeCamer(string skid)
    {
        try
        {
            if (skid != "0")
            {
                int number = int.Parse(skid);
                BetterMain.m_comShakeCamera.StartShake(number);
            }
    
        }
        catch (System.Exception e)
        {
            ILog.Warn(e.Message);
        }   
        
    }

    /// <summary>
    /// Chooses a hit reaction. Flying units play the flying hit. Grounded units skip it while
    /// rooted (except traps and the idle action) or in several special action states. Otherwise it
    /// plays when dead, or when enough time has passed since the last attack and the current clip
    /// can be interrupted. Dead units then queue a looping vertigo or idle pose.
    /// </summary>
    public void Hitme(Bullet_tg eff = null)
    {
        Animation animi = getAnimation();
        if (null == animi)
        {
            return;
        }
        if (baseRs.isFlight)
        {
            if (animi[UNIT_FLYBEATTACK_ANIMA] != null)
            {
                animi.Stop();
                animi.Play(UNIT_FLYBEATTACK_ANIMA);
            }
        }
        else
        {
            if (!isDead() && baseRs.canotMoving && m_Pro.monsterType != Common_ExportEnum.MonsterType.OctopusTrap && !isOwnState(StateLogic.Behavior.B_Action, StateLogic.Action.A_Idle))
            {
                return;
            }
            if (isOwnState(StateLogic.Behavior.B_Action, 32) || isOwnState(StateLogic.Behavior.B_Action, StateLogic.Action.A_2h) || isOwnState(StateLogic.Behavior.B_Action, 41) || isOwnState(StateLogic.Behavior.B_Action, 50) || isOwnState(StateLogic.Behavior.B_Action, 51))
            {
                return;
            }
            if (isDead() || (LastAttTime > animi_xi && (isPlayingAnim(UNIT_BEATTACK_ANIMA) || isPlayingAnim("fight_idle") || !animi.isPlaying || isOwnState(StateLogic.Behavior.B_Action, StateLogic.Action.A_Idle))))
            {
                if (animi.GetClip(UNIT_BEATTACK_ANIMA) != null)
                {
                    animi.Stop();
                    animi.Play(UNIT_BEATTACK_ANIMA);
                }
            }
        }
        if (isDead())
        {
            string deadanim = "fight_idle";
            if (animi[UNIT_VERIGO_ANIMA] != null)
            {
                deadanim = UNIT_VERIGO_ANIMA;
            }
            animi[deadanim].wrapMode = WrapMode.Loop;
            animi.CrossFadeQueued(deadanim, animi_xi);
        }
    }

    /// <summary>
    /// Hides the looping attack effects and stops tracking them.
    /// </summary>
    public void DesLoopEffAtt()
    {
        if (loopEffAtt == null)
        {
            return;
        }
        int i = 0;
        for (; i < loopEffAtt.Count; i++)
        {
            GameObject effS = loopEffAtt[i];
            if (effS != null)
            {
                effS.SetActive(false);
            }
        }
        loopEffAtt.Clear();
    }

    /// <summary>
    /// Only for a running kill skill. It sets the group time of both the active slot and the
    /// current behaviour to -10000 and clears the skill flags.
    /// </summary>
    public void EndSkill()
    {
        if (isSkill)
        {
            if (isSkill_kill)
            {
                baseAt.CurActSkillAction.grouptime_temp = -10000;
                isSkill        = false;
                isSkill_kill   = false;
                GetCurrentUnitSkillBase().grouptime_temp = -10000;
            }
        }
    }

    /// <summary>
    /// While flying, plays the rise clip when flystatue is 1 and the fall clip when it is 2.
    /// </summary>
    public void SetPlayerAnimi(int unitstatus)
    {
        Animation animi = getAnimation();
        if (animi == null)
        {
            return;
        }
        if (baseRs.isFlight)
        {
            animi.Stop();
            if (flystatue == 1)
            {
                animi.Play(UNIT_FLYUP_ANIMA);
            }
            else if (flystatue == 2)
            {
                animi.Play(UNIT_FLYDOWN_ANIMA);
            }
        }
    }

    /// <summary>
    /// Plays a clip with the given wrap mode and speed. Replaying the same clip restarts it. When
    /// nothing is playing or an attack clip is current, it switches instantly; otherwise it
    /// crossfades over animi_xi. Missing clips are ignored.
    /// </summary>
    protected void switch2AttackAction(string actname, WrapMode mode = WrapMode.Default, float speed = 1f)
    {
        if (actname == null || actname.Length < 1)
        {
            return;
        }
        Animation animi = getAnimation();
        if (animi == null)
        {
            return;
        }
        if (animi[actname] == null)
        {
            return;
        }
        animi[actname].wrapMode = mode;
        animi[actname].speed    = speed;
        AnimationState curAni   = getCurrentAniState();
        if (curAni != null && curAni.name == actname)
        {
            animi.Stop();
        }
        if (curAni == null || curAni.name.Contains(UNIT_ATTACK_ANIMA))
        {
            animi.Play(actname);
            return;
        }
        animi.CrossFade(actname, animi_xi);
    }

    /// <summary>
    /// In PVE the main hero with living teammates loops the weak clip instead of dying. Otherwise
    /// the death clip follows the death kind; crane deaths fall back to the normal clip when no
    /// break clip exists.
    /// </summary>
    public void switch2DeadAction(StateLogic.Enum_Dead dead)
    {
        Animation animi = getAnimation();
        if (animi == null)
        {
            return;
        }
        HeroProperty pro0 = GetComponent<HeroProperty>();
        if (pro0.heroID == Data_HeroProperty.MainHeroID 
            && SystemGlobal.s_BattleType == BattleType.BaType_PVE
            && hasMoreFriend())
        {
            if (animi["weak"] != null)
            {
                animi["weak"].wrapMode = WrapMode.Loop;
                animi.CrossFade("weak");
            }
            return;
        }
        string deadAnima;
        switch (dead)
        {
            case StateLogic.Enum_Dead.normal:
                {
                    if (animi[UNIT_DEAD_ANIMA] != null)
                    {
                        animi[UNIT_DEAD_ANIMA].wrapMode = WrapMode.ClampForever;
                        animi.CrossFade(UNIT_DEAD_ANIMA);
                    }
                }
                break;
            case StateLogic.Enum_Dead.flight:
                {
                    if (animi[UNIT_FLYBEATTACK_ANIMA] != null)
                    {
                        animi.Stop();
                        animi[UNIT_FLYBEATTACK_ANIMA].wrapMode = WrapMode.Once;
                        animi.Play(UNIT_FLYBEATTACK_ANIMA);
                    }
                }
                break;
            case StateLogic.Enum_Dead.crane:
                {
                    deadAnima = UNIT_BREAKDEAD_ANIMA;
                    if (animi[deadAnima] != null)
                    {
                        animi.Stop();
                        animi[deadAnima].wrapMode = WrapMode.Once;
                        animi.Play(deadAnima);
                    }
                    else
                    {
                        if (animi[UNIT_DEAD_ANIMA] != null)
                        {
                            animi[UNIT_DEAD_ANIMA].wrapMode = WrapMode.ClampForever;
                            animi.CrossFade(UNIT_DEAD_ANIMA);
                        }
                    }
                }
                break;
            default:
                {
                    if (animi[UNIT_DEAD_ANIMA] != null)
                    {
                        animi[UNIT_DEAD_ANIMA].wrapMode = WrapMode.ClampForever;
                        animi.CrossFade(UNIT_DEAD_ANIMA);
                    }
                }
                break;
        }
    }

    public void switch2VerigoAction()
    {
        if (isDead())
        {
            return;
        }
        Animation animi = getAnimation();
        if (null == animi)
        {
            return;
        }
        if (animi[UNIT_VERIGO_ANIMA] == null)
        {
            return;
        }
        animi[UNIT_VERIGO_ANIMA].wrapMode = WrapMode.Loop;
        animi.CrossFade(UNIT_VERIGO_ANIMA);
    }

    /// <summary>
    /// Clip speed is speedcan times the model's run_speed_animi. It is only set when the run clip
    /// starts, so a speed change mid-run shows on the next start.
    /// </summary>
    public void switch2RunAction()
    {
        Animation animi = getAnimation();
        if (animi == null)
        {
            return;
        }
        if (animi[UNIT_RUN_ANIMA] == null)
        {
            return;
        }
        if (!animi.IsPlaying(UNIT_RUN_ANIMA))
        {
            animi[UNIT_RUN_ANIMA].wrapMode = WrapMode.Loop;
            float f0                       = 1f;

            if (m_ObjOption != null)
            {
                f0                           = m_ObjOption.run_speed_animi;
            }
            animi[UNIT_RUN_ANIMA].speed    = baseRole.speedcan * f0;
            animi.CrossFade(UNIT_RUN_ANIMA);
        }
    }

    public void switch2IdleAction()
    {
        Animation animi = getAnimation();
        if (animi)
        {
            animi["fight_idle"].wrapMode = WrapMode.Loop;
            animi.CrossFade("fight_idle", 0.2f);
        }
    }

    public void switch2SpcIdleAction()
    {
        Animation ani = getAnimation();
        if (ani == null)
        {
            return;
        }
        if (ani[UNIT_SPECIALIDLE_ANIMA] == null)
        {
            return;
        }
        ani[UNIT_SPECIALIDLE_ANIMA].wrapMode = WrapMode.Loop;
        ani.Play(UNIT_SPECIALIDLE_ANIMA);
    }

    /// <summary>
    /// Advances the chain index and returns it, or wraps to 0 and returns -1 from the last step.
    /// For example, with allSk 3, index 1 becomes 2, and index 2 returns -1.
    /// </summary>
    protected int step2NextSkill(UnitSkillBase skbase0 = null)
    {
        UnitSkillBase skillBase = skbase0;
        if (skbase0 == null)
        {
            skillBase = GetCurrentUnitSkillBase();
        }
        if (skillBase.currentSk >= (skillBase.allSk - 1))
        {
            skillBase.currentSk = 0;
            return -1;
        }
        skillBase.currentSk++;
        return skillBase.currentSk;
    }

    /// <summary>
    /// Sets whether the active skill may be used. When the action has an afterimage, it reads
    /// AfterImageColor as alpha, red, green, blue and an optional additive flag above 0.5. It reads
    /// AfterImageInfo as total time and spacing. For example, 0.6 and 0.2 give a burst of 3.
    /// </summary>
    protected void onCurrentSkillCasting(RoleAttackBase rabase = null)
    {
        if (rabase == null)
        {
            rabase = GetCurrentRoleAttackBase();
        }
        m_bCanUseActSkl = rabase.DisablePowerSkill == 0;
        checkSklBtnState();
        if (rabase.CastCauseAfterImage <= 0)
        {
            return;
        }
        if (rabase.AfterImageColor.Length >= 4)
        {
            SnapColor = new Color(rabase.AfterImageColor[1], rabase.AfterImageColor[2], rabase.AfterImageColor[3], rabase.AfterImageColor[0]);
        }
        SnapAddtive = false;
        if (rabase.AfterImageColor.Length >= 5)
        {
            SnapAddtive = rabase.AfterImageColor[4] > 0.5f;
        }
        if (rabase.AfterImageInfo.Length < 2)
        {
            return;
        }
        int count = (int)(rabase.AfterImageInfo[0] / rabase.AfterImageInfo[1]);
        snapshoots(count, rabase.AfterImageInfo[0]);
    }

    /// <summary>
    /// The active skill needs a living, unpaused, fighting unit with the skill enabled and the
    /// battle running. The cast limit must not be reached, the target must be in range, and the
    /// unit must be free to use skills and standing still. An active skill that is still busy also
    /// blocks it.
    /// </summary>
    public bool canUseActiveSkill()
    {
        if (isDead())
        {
            return false;
        }
        if (isPaused)
        {
            return false;
        }
        if (!m_bCanUseActSkl)
        {
            return false;
        }
        if (!isFightSt)
        {
            return false;
        }
        if (!baseBt.m_Fighting)
        {
            return false;
        }
        if (!isCanNextWave() && m_SkillState.skltype == 3)
        {
            return false;
        }
        if (EctypeCondition.s_ActSklCastCount >= EctypeCondition.s_MaxActSklCount)
        {
            return false;
        }
        if (!isTargetInRang((byte)0))
        {
            return false;
        }
        RoleStates baseRs0 = gameObject.GetComponent<RoleStates>();
        if (null == baseRs0)
        {
            return false;
        }
        if (baseRs0.canotSkill)
        {
            return false;
        }
        if (baseRs0.isMoving)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Turns toward another unit on the horizontal plane; traps and the unit itself are ignored.
    /// </summary>
    public void faceTarget(GameObject gb, int skill_type = 0, bool immediate = false)
    {
        if (gb == null || monstertype == Common_ExportEnum.MonsterType.OctopusTrap)
        {
            return;
        }
        if (gb == gameObject)
        {
            return;
        }
        Vector3 pos = gb.transform.position;
        pos.y = transform.position.y;
        faceTarget(pos, immediate);
    }

    /// <summary>
    /// Builds the turn from the current forward to the target direction and adds the current yaw.
    /// Points under 0.1 units away are ignored. Without immediate, myUpdate eases toward the new
    /// rotation.
    /// </summary>
    public void faceTarget(Vector3 pos, bool immediate = false)
    {
        if (Vector3.Distance(pos, transform.position) < 0.1f)
        {
            return;
        }
        Vector3 vector = pos - transform.position;
        vector = Vector3.Normalize(vector);
        Quaternion q = Quaternion.FromToRotation(RotTform.transform.forward, vector);
        Vector3 eulerAngles = q.eulerAngles;
        eulerAngles.y += RotTform.rotation.eulerAngles.y;
        m_DstRotation = Quaternion.Euler(eulerAngles);
        if (immediate)
        {
            RotTform.transform.rotation = m_DstRotation;
        }
    }

    /// <summary>
    /// Extra start-up for an active skill. It delays the auto-cast timer, interrupts the running
    /// skill, enables states, plays the cast sound (gun sound, role sound or BigSkillCast), and
    /// locks the screen for skilltime_uk milliseconds. A camera effect adds a screen tint scaled
    /// from 0..255 and darkens other units outside beating mode, then shows the skill name.
    /// </summary>
    protected virtual void onActiveSkillStarted(RoleAttackBase attbase)
    {
        baseBt.AutoFtAckSklTm = -1f;
        CheckInteruptSkill(10);
        baseRs.enabled        = true;
        if (isGunSkill)
        {
            if (rolegunsound != null)
            {
                if (rolegunsound != "")
                {
                    MusicPlayer.StartPlayMusic(rolegunsound, false, 1f, true);
                }
            }
        }
        else
        {
            if (role_se != null)
            {
                if (role_se != "")
                {
                    MusicPlayer.StartPlayMusic(role_se, false, 1f, true);
                }
                else
                {
                    MusicPlayer.StartPlayMusic("BigSkillCast", false, 1f, true);
                }
            }
            else
            {
                MusicPlayer.StartPlayMusic("BigSkillCast", false, 1f, true);
            }
        }
        if (baseAt.CurActSkillAction.skilltime_uk > 0)
        {
            baseBt.startLockScr(gameObject, (float)baseAt.CurActSkillAction.skilltime_uk / 1000f + ((SystemGlobal.s_BattleType == BattleType.BaType_PVP) ? 0f : 0f));
        }
        if (attbase.CamEffectID <= 0)
        {
            return;
        }
        CData_SkillCameraEffect_Element cData_SkillCameraEffect_Element = CData_SkillCameraEffect.GetInstance().GetValue_BySkillCameraID(attbase.CamEffectID);
        if (!cData_SkillCameraEffect_Element.GetError())
        {
            float ftmtime = (float)cData_SkillCameraEffect_Element.m_SkillCameraKeepTime * 1f / 1000f;
            CData_EctypeScene_Element cData_EctypeScene_Element = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
            if (!baseBt.beatingMode)
            {
                Color clColor = new Color(0f, 0f, 0f);
                if (cData_SkillCameraEffect_Element.m_SkillCameraClr.Length >= 3)
                {
                    clColor.r = (float)cData_SkillCameraEffect_Element.m_SkillCameraClr[0] / 255f;
                    clColor.g = (float)cData_SkillCameraEffect_Element.m_SkillCameraClr[1] / 255f;
                    clColor.b = (float)cData_SkillCameraEffect_Element.m_SkillCameraClr[2] / 255f;
                }
                if (CGMCmd.s_EnableFullScr)
                {
                    baseBt.fillScreenColor(ftmtime, clColor, false);
                }
                if (CGMCmd.s_EnableChangeL)
                {
                    baseBt.darkAllExcept(null, gameObject, null, true);
                }
            }
        }
        if (attbase.ShowSkillName <= 0)
        {
            return;
        }
        CTools.Instance().playTextEffect(attbase.SkillName, (float)cData_SkillCameraEffect_Element.m_SkillCameraKeepTime * 1f / 1000f);
    }

    /// <summary>
    /// Bookkeeping at each step start, done only while the battle runs. It counts skills per side,
    /// restarts the attack timer, and clears old effects on the first step. It may zoom the camera,
    /// whose x above 200 is read as milliseconds, or slow time. Lua-supported skills call a global
    /// function named funcOnSkillSing plus the skill id, such as funcOnSkillSing1001.
    /// </summary>
    protected void OnSkillStarted(RoleAttackBase attbase, byte skltype = 2, byte sub = 0)
    {
        if (!baseBt.m_Fighting)
        {
            return;
        }
        if (myTeam == TeamType.PlayerTeam)
        {
            baseBt.m_uiTeamPlayerTotalSklCnt++;
        }
        else
        {
            baseBt.m_uiTeamEnemyTotalSklCnt++;
        }
        LastAttTime = 0f;
        if (sub == 0)
        {
            clearSkillEffects(false);
        }
        if (skltype == 3 && sub == 0)
        {
            onActiveSkillStarted(attbase);
        }
        CData_EctypeScene_Element cData_EctypeScene_Element = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
        Vector3 camerPos = attbase.GetCloseCamera();
        if (cData_EctypeScene_Element.m_StaticCamera < 1 && camerPos.x > 200f
            && baseBt.isGameCameraRestored())
        {
            baseBt.gameCameraFadetoTarget(gameObject, camerPos.x / 1000f, camerPos.y, camerPos.z, true);
        }
        int mtime = 0;
        int dtime = 0;
        mtime = attbase.GetSlowCamera(out dtime);
        if (mtime > 0 && dtime > 0)
        {
            baseBt.slomo(0.1f, dtime / 1000f, mtime / 1000f);
        }
        GroupSkillFnshTm = 0f;
        if (attbase.LuaSurpport > 0)
        {
            LuaGameMain gm = GameAllEx.getLuaGameMain();
            if (gm)
            {
                string funcname = "funcOnSkillSing" + attbase.skill_id;
                GameObject skOwner = GetTheOneTg(attbase);
                if (skOwner)
                {
                    object[] oparam = new object[]
                    {
                        gameObject, 
                        skOwner
                    };
                    gm.ExcuGlobalLuaFunc(funcname, oparam);
                }
            }
        }
    }

    public GameObject GetTheOneTg(RoleAttackBase roleatt)
    {
        if (roleatt == null)
        {
            return null;
        }
        return baseBt.GetSkillTarget(gameObject, roleatt.target_tp, roleatt.pramcan1, roleatt.pramcan2, roleatt.pramcan4);
    }

    /// <summary>
    /// Runs the shared hidden BulletHurt with this action's targeting and returns its target list.
    /// index is the 1-based step, stored 0-based. The same object is reused by every unit, so the
    /// list reflects the latest call.
    /// </summary>
    public List<GameObject> SetTargetList(RoleAttackBase roleatt, int index)
    {
        if (null == s_trigbulbase)
        {
            s_trigbulbase = new GameObject("trigbulbase");
            s_trigbulbase.SetActive(false);
            s_trigbulbase.transform.parent = transform;
            s_trigbulbase.AddComponent<BulletHurt>();
        }
        BulletHurt bHurt = s_trigbulbase.GetComponent<BulletHurt>();
        if (bHurt == null)
        {
            return null;
        }
        if (roleatt != null)
        {
            bHurt.target     = baseBt.GetSkillTarget(gameObject, roleatt.target_tp, roleatt.pramcan1, roleatt.pramcan2, roleatt.pramcan4);
            bHurt.selfObject = gameObject;
            bHurt.isStart    = true;
            bHurt.skill_type = roleatt.skill_type;
            bHurt.off_x      = roleatt.off_x;
            bHurt.off_y      = roleatt.off_y;
            bHurt.action_id  = index - 1;
            bHurt.isStartSkill = roleatt.spellEffType;
            bHurt.InitBullet(roleatt.skill_type, baseBt, bHurt.transform.position);
            bHurt.FireTargetPos = roleatt.BulHitTargetPos;
        }

        return bHurt.demList;
    }

    /// <summary>
    /// Lists the units an action would hit by grid cell. Casting the float grid to int puts units
    /// in whole cells. A facing yaw above 180 means facing -x, and the window is built so off_x
    /// reaches forward and off_y backward. For example, grid 5 facing +x with off_x 3 and off_y 1
    /// covers 4 to 8.
    /// </summary>
    public List<GameObject> calDamageListBySkill(RoleAttackBase roleatt)
    {
        List<GameObject> damageList = new List<GameObject>();

        if (null == roleatt)
        {
            return damageList;
        }
        byte skillType = roleatt.skill_type;
        if (skillType == 1)
        {
            int grid0 = 0;
            int grid1 = 0;

            Quaternion rot0 = this.RotTform.rotation;
            if (rot0.eulerAngles.y > 180f)
            {
                grid0 = (int)currentGrid - roleatt.off_x;
                grid1 = (int)currentGrid + roleatt.off_y;
            }
            else
            {
                grid0 = (int)currentGrid - roleatt.off_y;
                grid1 = (int)currentGrid + roleatt.off_x;
            }
            // target_tp 1 selects the opposing side and 2 the unit's own side, read from either
            // team. Enemies come from the current wave's list, whose index is curreWave - 1.
            if ((myTeam == TeamType.PlayerTeam && roleatt.target_tp == 1) || (myTeam == TeamType.EmenyTeam && roleatt.target_tp == 2))
            {
                EmenyTeams eTeam = baseBt.emenyAllList[baseBt.curreWave - 1];
                foreach (BaseUnitAI machine in eTeam.emenyList)
                {
                    if (null != machine && null != machine.baseRs && !machine.baseRs.canotBeTarget)
                    {
                        float tmpGrid = machine.currentGrid;
                        int grid= (int)tmpGrid;
                        if (grid >= grid0 && grid <= grid1)
                        {
                            damageList.Add(machine.gameObject);
                        }
                    }
                }
            }
            else if ((myTeam == TeamType.EmenyTeam && roleatt.target_tp == 1) || (myTeam == TeamType.PlayerTeam && roleatt.target_tp == 2))
            {
                for (int k = 0; k < baseBt.playerList.Count; k++)
                {
                    BaseUnitAI ai = baseBt.playerList[k];
                    if (null != ai && null != ai.baseRs && !ai.baseRs.canotBeTarget)
                    {
                        float tmpgrid = ai.currentGrid;
                        int grid = (int)tmpgrid;
                        if (grid >= grid0 && grid <= grid1)
                        {
                            damageList.Add(ai.gameObject);
                        }
                    }
                }
            }
        }
        else if (skillType == 2)
        {
            // Type 2 centres the same window on the chosen target's grid, or on cell 0 when no
            // target is found.
            GameObject tag = this.tagob;

            int skilPramCanl2 = 0;
            if (roleatt.pramcan1 == 2 || roleatt.pramcan1 == 3 || roleatt.pramcan1 == 1)
            {
                tag = GetTheOneTg(roleatt);
                if (tag)
                {
                    skilPramCanl2 = (int)tag.GetComponent<BaseUnitAI>().currentGrid;
                }
            }
            else if (roleatt.pramcan1 == 1)
            {
                skilPramCanl2 = (int)tag.GetComponent<BaseUnitAI>().currentGrid;
            }

            int grid0 = 0;
            int grid1 = 0;
            Quaternion rot0 = this.RotTform.rotation;
            if (rot0.eulerAngles.y > 180f)
            {
                grid0 = skilPramCanl2 - roleatt.off_x;
                grid1 = skilPramCanl2 + roleatt.off_y;
            }
            else
            {
                grid0 = skilPramCanl2 - roleatt.off_y;
                grid1 = skilPramCanl2 + roleatt.off_x;
            }
            //first get fighting team accroding curwave and team
            //then check each enemy pos in attack range or not

            if ((myTeam == TeamType.PlayerTeam && roleatt.target_tp == 1) || (myTeam == TeamType.EmenyTeam && roleatt.target_tp == 2))
            {               
                EmenyTeams eTeam = baseBt.emenyAllList[baseBt.curreWave - 1];
                foreach (BaseUnitAI machine in eTeam.emenyList)
                {
                    if (null != machine && null != machine.baseRs && !machine.baseRs.canotBeTarget)
                    {
                        int grid = (int)machine.GetComponent<BaseUnitAI>().currentGrid;
                        if (grid >= grid0 && grid <= grid1)
                        {
                            damageList.Add(machine.gameObject);
                        }
                    }
                }
            }
            else if ((myTeam == TeamType.EmenyTeam && roleatt.target_tp == 1) || (myTeam == TeamType.PlayerTeam && roleatt.target_tp == 2))
            {
                for (int k = 0; k < baseBt.playerList.Count; k++)
                {
                    BaseUnitAI ai = baseBt.playerList[k];
                    if (null != ai && null != ai.baseRs && !ai.baseRs.canotBeTarget)
                    {
                        int grid = (int)ai.GetComponent<BaseUnitAI>().currentGrid;
                        if (grid >= grid0 && grid <= grid1)
                        {
                            damageList.Add(ai.gameObject);
                        }
                    }
                }
            }
        }
        else if (skillType == 3)
        {
            // Type 3 places the window pramcan2 cells ahead of the unit when pramcan1 is 1, and
            // otherwise at absolute cell pramcan2. For the player side the window then spreads by
            // off_x forward and off_y back.
            if (myTeam == TeamType.PlayerTeam)
            {
                EmenyTeams eTeam = baseBt.emenyAllList[baseBt.curreWave - 1];
                int grid0        = roleatt.pramcan1;
                int grid1        = roleatt.pramcan2;
                int dGrid        = (int)this.currentGrid;
                int tmpG0        = 0;
                int tmpG1        = 0;
                if (grid0 == 1)
                {
                    Quaternion rot0 = RotTform.rotation;
                    if (rot0.eulerAngles.y > 180f)
                    {
                        tmpG0 = dGrid - grid1 - roleatt.off_x;
                        tmpG1 = dGrid - grid1 + roleatt.off_y;
                    }
                    else
                    {
                        tmpG0 = dGrid + grid1 - roleatt.off_y;
                        tmpG1 = dGrid + grid1 + roleatt.off_x;
                    }
                }
                else
                {
                    Quaternion rot0 = RotTform.rotation;
                    if (rot0.eulerAngles.y > 180f)
                    {
                        tmpG0 = grid1 - roleatt.off_x;
                        tmpG1 = grid1 + roleatt.off_y;
                    }
                    else
                    {
                        tmpG0 = grid1 - roleatt.off_y;
                        tmpG1 = grid1 + roleatt.off_x;
                    }
                }
                foreach (BaseUnitAI machine in eTeam.emenyList)
                {
                    if (null != machine && null != machine.baseRs && !machine.baseRs.canotBeTarget)
                    {
                        float tgrid = machine.currentGrid;
                        int grid = (int)tgrid;
                        if (grid >= tmpG0 && grid <= tmpG1)
                        {
                            damageList.Add(machine.gameObject);
                        }
                    }
                }
            }
            else
            {
                int grid0 = roleatt.pramcan1;
                int grid1 = roleatt.pramcan2;
                int dGrid = (int)this.currentGrid;
                int tmpG0 = 0;
                int tmpG1 = 0;
                if (grid0 == 1)
                {
                    Quaternion rot0 = RotTform.rotation;
                    if (rot0.eulerAngles.y > 180f)
                    {
                        tmpG0 = dGrid - grid1 - roleatt.off_x;
                        tmpG1 = dGrid - grid1 + roleatt.off_y;
                    }
                    else
                    {
                        tmpG0 = dGrid + grid1 - roleatt.off_x;
                        tmpG1 = dGrid + grid1 + roleatt.off_y;
                    }
                }
                else if (grid0 == 2)
                {
                    Quaternion rot0 = transform.rotation;
                    if (rot0.eulerAngles.y > 180f)
                    {
                        tmpG0 = grid1 - roleatt.off_x;
                        tmpG1 = grid1 + roleatt.off_y;
                    }
                    else
                    {
                        tmpG0 = grid1 - roleatt.off_x;
                        tmpG1 = grid1 + roleatt.off_y;
                    }
                }
                foreach (BaseUnitAI ai in baseBt.playerList)
                {
                    int grid = (int)ai.currentGrid;
                    if (null != ai && null != ai.baseRs && !ai.baseRs.canotBeTarget && grid >= tmpG0 && grid <= tmpG1)
                    {
                        damageList.Add(ai.gameObject);
                    }
                }
                
            }
        }
        else if (skillType == 5)
        {
            // Type 5 uses the same self-centred window as type 1, but always aims at the other
            // side.
            int grid0 = 0;
            int grid1 = 0;
            Quaternion qut = RotTform.rotation;
            if (qut.eulerAngles.y > 180f)
            {
                grid0 = (int)this.currentGrid - roleatt.off_x;
                grid1 = (int)this.currentGrid + roleatt.off_y;
            }
            else
            {
                grid0 = (int)this.currentGrid - roleatt.off_y;
                grid1 = (int)this.currentGrid + roleatt.off_x;
            }
            if (myTeam == TeamType.PlayerTeam)
            {
                EmenyTeams eTeam = baseBt.emenyAllList[baseBt.curreWave - 1];
                foreach (BaseUnitAI machine in eTeam.emenyList)
                {
                    if (null != machine && null != machine.baseRs && !machine.baseRs.canotBeTarget)
                    {
                        int grid = (int)machine.currentGrid;
                        if (grid >= grid0 && grid <= grid1)
                        {
                            damageList.Add(machine.gameObject);
                        }
                    }
                }
            }
            else
            {
                foreach (BaseUnitAI ele in baseBt.playerList)
                {
                    if (null != ele && null != ele.baseRs && !ele.baseRs.canotBeTarget)
                    {
                        int grid = (int)ele.currentGrid;
                        if (grid >= grid0 && grid <= grid1)
                        {
                            damageList.Add(ele.gameObject);
                        }
                    }
                }
            }
        }
        else if (skillType == 6)
        {
            // Type 6 hits a line. With pramcan1 1 it covers the pramcan2 cells in front of the
            // unit, excluding its own cell. Otherwise an enemy unit hits players at cell 24 -
            // pramcan2 or above, and a player unit hits enemies at cell pramcan2 or below.
            int grid1 = roleatt.pramcan2;
            if (myTeam != TeamType.PlayerTeam)
            {
                if (roleatt.pramcan1 == 1)
                {
                    foreach (BaseUnitAI ele in baseBt.playerList)
                    {
                        if (ele != null && ele.baseRs != null && !ele.baseRs.canotBeTarget && ele.currentGrid >= currentGrid - grid1 && ele.currentGrid < currentGrid)
                        {
                            damageList.Add(ele.gameObject);
                        }
                    }
                }
                else
                {
                    foreach (BaseUnitAI ele in baseBt.playerList)
                    {
                        if (ele != null && ele.baseRs && !ele.baseRs.canotBeTarget && ele.currentGrid >= 24 - grid1)
                        {
                            damageList.Add(ele.gameObject);
                        }
                    }
                    
                }
            }
            else
            {
                EmenyTeams eTeam = baseBt.emenyAllList[baseBt.curreWave - 1];
                if (roleatt.pramcan1 == 1)
                {
                    foreach (BaseUnitAI ele in eTeam.emenyList)
                    {
                        if (ele != null && ele.baseRs != null && !ele.baseRs.canotBeTarget && ele.currentGrid <= currentGrid + grid1 && ele.currentGrid > currentGrid)
                        {
                            damageList.Add(ele.gameObject);
                        }
                    }
                }
                else
                {
                    foreach (BaseUnitAI ele in eTeam.emenyList)
                    {
                        if (ele != null && ele.baseRs != null && !ele.baseRs.canotBeTarget && ele.currentGrid <= grid1)
                        {
                            damageList.Add(ele.gameObject);
                        }
                    }
                }
            }
        }

        return damageList;
    }

    /// <summary>
    /// Tests whether a break of the given type stops the sing or channel. Type 10 always breaks
    /// without the break display; otherwise the type's digits must appear in the action's break
    /// string, and "0" means never. A type 2 that fails shows the resist text. It returns true only
    /// for a successful type 2 break or outside sing and channel.
    /// </summary>
    public bool CheckInteruptSkill(int type)
    {
        bool rt            = true;
        RoleAttackBase atkb = getRoleAtt(m_SkillState.skltype, m_SkillState.mainskl, m_SkillState.subskl);
        if (atkb == null)
        {
            return false;
        }
        bool isInterrupted         = false;
        bool isResisted         = false;
        if (m_SkillState.state == SkillState.SS_Sing)
        {
            if (type == 10 || (atkb.singBrackType != "0" && atkb.singBrackType.Contains(type.ToString())))
            {
                isInterrupted      = true;
                if (type != 2)
                {
                    rt     = false;
                }
                if (type != 10)
                {
                    EndSkillDaDuan();
                }
            }
            else
            {
                rt = false;
                if (type == 2)
                {
                    isResisted  = true;
                }
            }
        }
        else if (m_SkillState.state == SkillState.SS_Channel)
        {
            if (type == 10 || (atkb.chanBrackType != "0" && atkb.chanBrackType.Contains(type.ToString())))
            {
                isInterrupted        = true;
                if (type != 2)
                {
                    rt       = false;
                }
                if (type != 10)
                {
                    EndSkillDaDuan();
                }
            }
            else
            {
                rt           = false;
                if (type == 2)
                {
                    isResisted    = true;
                }
            }
        }
        if (isInterrupted)
        {
            interuptSkill();
        }
        else if (isResisted)
        {
            FightEffectText.TextStruct ts = new FightEffectText.TextStruct
            {
                showText  = StateController.s_strDiKang,
                bPlayer   = gameObject.GetComponent<RoleStates>().isplayer,
                orgPos    = PosDef2Transform(PosEff.NoEff).position
            };
            Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT, ts);
        }
        return rt;
    }

    public void setRunEffect(UnityEngine.GameObject effectPrefab)
    {
        // The effect is parented to the unit so it follows it; enableRunEff shows it while
        // walking.
        m_effRun = playSkillEffect(effectPrefab, base.gameObject, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0f, RotTform.rotation.eulerAngles.y - 90f, 0f)), true);
        if (m_effRun != null)
        {
            m_effRun.transform.parent = base.gameObject.transform;
        }
    }

    public void enableRunEff(bool enable)
    {
        if (m_effRun == null)
        {
            return;
        }
        m_effRun.SetActive(enable);
    }

    /// <summary>
    /// Adds the common_hero_tianwang effect to the unit once; DeadMe destroys it.
    /// </summary>
    public void setTianWangEffect()
    {
        if (null != m_objTianWangEffect)
        {
            return;
        }
        GameObject tianWangPrefab = (Game.ResourceManager.Instance.TryGetResObj("common_hero_tianwang", null, null, true, true, ResMgr.Resource.UFResUseType.NPC) as GameObject);
        if (null == tianWangPrefab)
        {
            return;
        }
        m_objTianWangEffect = playSkillEffect(tianWangPrefab, gameObject, Quaternion.Euler(new Vector3(0f, RotTform.rotation.eulerAngles.y - 90f, 0f)), true);
        if (m_objTianWangEffect != null)
        {
            m_objTianWangEffect.transform.parent = gameObject.transform;
        }
    }

    public static GameObject playSkillEffect(GameObject prof, GameObject dstobj, Quaternion rot, bool follow = false)
    {
        return StaticMethod.playEffectAtGobj(prof, dstobj, rot, 1f);
    }

    /// <summary>
    /// effInfo holds the resource name and an optional scale parsed with invariant culture. The
    /// effect spawned on the target moves to the SkillCamera layer while that target's skill camera
    /// is active, unless it is on the hurtEffect layer.
    /// </summary>
    public static GameObject playSkillEffect(string[] effInfo, GameObject dstobj, Quaternion rot, bool follow = false)
    {
        string name0     = effInfo[0];
        GameObject prof = (Game.ResourceManager.Instance.TryGetResObj(name0, null, null, true, true, ResMgr.Resource.UFResUseType.NPC) as GameObject);
        if (prof == null)
        {
            return null;
        }
        float rs         = 1f;
        if (effInfo.Length >= 2)
        {
            rs           = float.Parse(effInfo[1], System.Globalization.CultureInfo.InvariantCulture);
        }
        GameObject eff0  = StaticMethod.playEffectAtGobj(prof, dstobj, rot, rs);
        if (eff0 == null)
        {
            return null;
        }
        BaseUnitAI baseAi0 = dstobj.GetComponent<BaseUnitAI>();
        if (null != baseAi0 && baseAi0.baseBt.isSkillCameraActive())
        {
            if (eff0.layer != LayerMask.NameToLayer("hurtEffect"))
            {
                ObjectManager.OnModificationLayer(eff0, LayerMask.NameToLayer("SkillCamera"), -1);
            }
        }
        return eff0;
    }

    /// <summary>
    /// offgird of -1 means unknown and fails the check.
    /// </summary>
    protected bool IsInAttackRange()
    {
        return offgird != -1f && offgird <= GetCurrentRoleAttackBase().att_far;
    }

    /// <summary>
    /// Dead once the state says so or HP goes below zero, whichever comes first.
    /// </summary>
    public bool isDead()
    {
        return unit_statues == StateLogic.Enum_State.S_Dead || (m_Pro != null && m_Pro.curHP < 0f);
    }

    /// <summary>
    /// Dead and past the deferred real2Die step.
    /// </summary>
    public bool isRealDead()
    {
        if (!isDead())
        {
            return false;
        }
        return m_bRealDead;
    }

    /// <summary>
    /// Shows the break marker, hides the start, sing and loop effects and recycles every pooled
    /// effect bound to this unit.
    /// </summary>
    public void EndSkillDaDuan()
    {
        baseBt.ShowDaDuan(gameObject);
        if (m_StartEffs != null)
        {
            GameObject goEffStart;
            for (int i = 0; i < m_StartEffs.Count; i++)
            {
                goEffStart = m_StartEffs[i];
                if (goEffStart)
                {
                    goEffStart.SetActive(false);
                }
            }
            m_StartEffs.Clear();
        }
        if (effSing != null)
        {
            GameObject goEffSing;
            for (int j = 0; j < effSing.Count; j++)
            {
                goEffSing = effSing[j];
                if (goEffSing != null)
                {
                    goEffSing.SetActive(false);
                }
            }
            effSing.Clear();
        }
        if (loopEffAtt != null)
        {
            GameObject goEffLoop;
            for (int k = 0; k < loopEffAtt.Count; k++)
            {
                goEffLoop = loopEffAtt[k];
                if (goEffLoop != null)
                {
                    goEffLoop.SetActive(false);
                }
            }
            loopEffAtt.Clear();
        }
        EffectsPool.OnRecycleAll(gameObject);
    }

    public Transform PosDef2Transform(PosEff pos)
    {
        Transform rt = gameObject.transform;
        if (m_ObjOption == null)
        {
            return rt;
        }
        return m_ObjOption.PosDef2Transform(pos);
    }

    /// <summary>
    /// Returns the world position of a defined point plus an offset. The offset's x and z are
    /// swapped and it is rotated by the unit's yaw minus 90, so it follows the unit's facing.
    /// </summary>
    public static Vector3 PosDef2Pos(PosEff pos, BaseUnitAI baseai, Vector3 offset)
    {
        Vector3 rt    = Vector3.zero;
        Transform tf0 = baseai.PosDef2Transform(pos);
        rt            = tf0.position;
        if (tf0)
        {
            rt            = tf0.position;
            if (offset != Vector3.zero)
            {
                Transform tHost = baseai.transform;
                Vector3 offset2 = CameraMotion.rotateVector3(new Vector3(offset.z, offset.y, offset.x), new Vector3(0f, 1f, 0f), tHost.transform.eulerAngles.y - 90f, false);
                rt           += offset2;
            }
        }
        return rt;
    }

    /// <summary>
    /// Stores each defined point's offset from the root, from BeAttackBegin up to value 13;
    /// onModelChanged refreshes them.
    /// </summary>
    public void calOrgBonePos()
    {
        for (PosEff eff0 = PosEff.BeAttackBegin; (int)eff0 <= 13; eff0++)
        {
            m_ptOgrBones[(int)eff0] = PosDef2Transform(eff0).position - transform.position;
        }
    }

    /// <summary>
    /// Indexes outside 0 to 9 return zero.
    /// </summary>
    public Vector3 getOrgBonePos(PosEff type)
    {
        int id = (int)type;
        Vector3 rt = Vector3.zero;
        if (id < 0 || id >= 10)
        {
            return rt;
        }
        return m_ptOgrBones[id];
    }

    /// <summary>
    /// Marks a victim for deferred real death, once per id.
    /// </summary>
    public void addDeadBeChecked(BaseUnitAI death)
    {
        if (isDeadCatched(death))
        {
            return;
        }
        m_CheckDeads.Add(death);
    }

    public bool canYourEnemyReal2Die()
    {
        return true;
    }

    private bool isDeadCatched(BaseUnitAI death)
    {
        if (death == null)
        {
            return false;
        }
        if (m_CheckDeads == null)
        {
            m_CheckDeads = new List<BaseUnitAI>();
        }
        foreach (BaseUnitAI bai in m_CheckDeads)
        {
            if (bai.m_ID == death.m_ID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when a teammate other than this unit, compared by id, still holds the victim.
    /// </summary>
    private bool isDeadCatchedInMyTeamates(BaseUnitAI death)
    {
        List<BaseUnitAI> tList = getTeamateList();
        foreach (BaseUnitAI bai in tList)
        {
            if (bai.m_ID != m_ID && bai.isDeadCatched(death))
            {
                return true;
            }
        }
        return false;
    }

    public virtual void real2Die()
    {
    }

    /// <summary>
    /// Sends each marked victim to real2Die unless a teammate still holds it, then clears the list.
    /// A kill shared by several attackers becomes real when the last holder lets it go.
    /// </summary>
    protected void checkDeads()
    {
        if (m_CheckDeads == null)
        {
            return;
        }
        foreach (BaseUnitAI bai in m_CheckDeads)
        {
            if (!isDeadCatchedInMyTeamates(bai))
            {
                bai.real2Die();
            }
        }
        m_CheckDeads.Clear();
    }

    /// <summary>
    /// Units without RoleStates can always be targeted.
    /// </summary>
    public bool canBeTarget()
    {
        if (null == baseRs)
        {
            return true;
        }
        if (baseRs.canotBeTarget)
        {
            return false;
        }
        return true;
    }

    public ObjectOption getOOption()
    {
        return m_ObjOption;
    }

    protected override void onModelChanged()
    {
        base.onModelChanged();
        calOrgBonePos();
    }

    /// <summary>
    /// Scales a summon's stats from its owner. The summon's own values are read as per-mille of the
    /// owner's maximums. For example, m_Hp 500 with an owner maxHp of 8000 gives 4000, and the
    /// summon starts at full HP. Only protype 0 is handled.
    /// </summary>
    public void calSummonProperty(GameObject owner, byte protype = 0)
    {
        if (owner == null)
        {
            return;
        }
        HeroProperty pro0 = owner.GetComponent<HeroProperty>();
        if (pro0 == null)
        {
            return;
        }
        if (protype != 0)
        {
            return;
        }
        if (m_Pro == null)
        {
            m_Pro = GetComponent<HeroProperty>();
        }
        if (m_Pro == null)
        {
            return;
        }

        float fdu0 = m_Pro.m_Hp / 1000f;
        m_Pro.m_Hp = fdu0 * pro0.maxHp;
        m_Pro.maxHp = m_Pro.m_Hp;
        m_Pro.curHP = m_Pro.m_Hp;

        fdu0 = m_Pro.m_Att / 1000f;
        m_Pro.m_Att = fdu0 * pro0.maxAtt;
        m_Pro.maxAtt = m_Pro.m_Att;

        fdu0 = m_Pro.m_LightDef / 1000f;
        m_Pro.m_LightDef = fdu0 * pro0.maxLightDef;
        m_Pro.maxLightDef = m_Pro.m_LightDef;

        fdu0 = m_Pro.m_DarkDef / 1000f;
        m_Pro.m_DarkDef = fdu0 * pro0.maxDarkDef;
        m_Pro.maxDarkDef = m_Pro.m_DarkDef; 
    }

    /// <summary>
    /// A looping attack clip during a skill always counts as playing. Other clips count while more
    /// than 0.08 s remain.
    /// </summary>
    protected bool isAnimationPlaying()
    {
        AnimationState curAni = getCurrentAniState();
        if (curAni != null && curAni.wrapMode == WrapMode.Loop && curAni.name.Contains(UNIT_ATTACK_ANIMA) && isAttacking())
        {
            return true;
        }
        return !(curAni == null || curAni.time >= curAni.length) && curAni.length - curAni.time > 0.08f;
    }

    /// <summary>
    /// Tries the active skill, either a gun skill by index (needing full rage) or the unit's own
    /// kill skill (needing MP). It requires the first action's range to reach the nearest enemy. On
    /// success it counts the cast, logs a PVE key frame, and spends MP (disabling the button) or
    /// resets rage.
    /// </summary>
    public bool SkillStart(UISprite up, GameObject uiButton = null, int isgunskl = -1)
    {
        GunSklIdx        = isgunskl >= 0 ? isgunskl : 0;

        float rangeByCur = 2f;
        if (isgunskl >= 0)
        {
            if (myTeam == TeamType.EmenyTeam)
            {
                if (!baseBt.scller.isRageFullEnemy())
                {
                    return false;
                }
            }
            else
            {
                if (!baseBt.scller.isRageFull())
                {
                    return false;
                }
            }
            if (GunSklIdx >= baseAt.m_GunActionsList.Count)
            {
                return false;
            }
            if (baseAt.m_GunActionsList[GunSklIdx].allSk < 1)
            {
                return false;
            }
            baseAt.CurActSkillAction = baseAt.m_GunActionsList[GunSklIdx];
        }
        else
        {
            if (baseAt.kill_action.allSk < 1)
            {
                return false;
            }
            if (m_Pro == null)
            {
                return false;
            }
            // MP within 2 of full is accepted. For example, 98.5 of 100 passes.
            if (m_Pro.curMP < m_Pro.m_Mp && Mathf.Abs((m_Pro.curMP - m_Pro.m_Mp)) > 2f)
            {
                return false;
            }
            baseAt.CurActSkillAction = baseAt.kill_action;
        }
        if (baseAt.CurActSkillAction.m_Actions.Count < 1 || baseAt.CurActSkillAction.m_Actions[0] == null)
        {
            return false;
        }
        if (baseAt.CurActSkillAction.m_Actions != null && baseAt.CurActSkillAction.m_Actions.Count > 0)
        {
            rangeByCur = baseAt.CurActSkillAction.m_Actions[0].att_far;
        }
        // A failed range check restores the previous target so the search does not change who the
        // unit was fighting.
        GameObject bufobj = tagob;
        FindNearestEmy(baseBt.curreWave);
        if (!isTargetInRang(rangeByCur, offgird))
        {
            if (SystemGlobal.s_BattleType == BattleType.BaType_PVE)
            {
                baseBt.addKeyFrame(2, (uint)m_Pro.heroID, (ushort)((isgunskl != -1) ? isgunskl : 5));
            }
            if (bufobj != null)
            {
                tagob = bufobj;
            }
            return false;
        }
        if (myTeam == TeamType.PlayerTeam && EctypeCondition.s_ActSklCastCount >= EctypeCondition.s_MaxActSklCount)
        {
            return false;
        }
        if (uiButton)
        {
            Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN).SkillEffect(uiButton);
        }
        if (up)
        {
            up.fillAmount = 0f;
        }
        if (startSkill(3, 0, 0))
        {
            if (myTeam == TeamType.PlayerTeam)
            {
                EctypeCondition.s_ActSklCastCount++;
                EctypeCondition.freshView(EctypeConditionType.LimitCondBegin);
                if (SystemGlobal.s_BattleType == BattleType.BaType_PVE)
                {
                    baseBt.addKeyFrame(0, (uint)m_Pro.heroID, (ushort)((isgunskl == -1) ? 5 : isgunskl));
                }
            }
            if (isgunskl < 0)
            {
                if (uiButton != null)
                {
                    uiButton.collider.enabled = false;
                }
                GetComponent<HeroProperty>().curMP = 0f;
                baseRs.enabled = true;
            }
            else if (this.myTeam == TeamType.PlayerTeam)
            {
                baseBt.scller.RageReset();
            }
            else
            {
                baseBt.scller.enemyRage = 0;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Auto-casts the active skill outside PVP for non-summons when auto fight is on or the battle
    /// asked this hero to try. Auto fight waits 0.6 s after the last cast. A requested hero uses
    /// the requested gun skill or its own skill; auto fight then uses full MP or, for hero ids 1
    /// and 2, the rage gun skill.
    /// </summary>
    public bool autoActiveSkill()
    {
        if (!isON)
        {
            return false;
        }
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return false;
        }
        if (baseBt == null || (!baseBt.AutoFight && m_Pro.heroID != baseBt.m_nTryAcSklHeroID) || !baseBt.m_Fighting)
        {
            return false;
        }
        if (IsSummon)
        {
            return false;
        }
        if (baseBt.AutoFight && baseBt.AutoFtAckSklTm < 0.6f)
        {
            return false;
        }
        if (!hasMoreEnemy())
        {
            return false;
        }
        if (!canUseActiveSkill())
        {
            return false;
        }
        if (m_Pro.heroID == baseBt.m_nTryAcSklHeroID)
        {
            if (baseBt.m_nTryGunSklIdx >= 0)
            {
                if (StateController.Instance.isRageFull())
                {
                    UIBattleMain.Instance().gunSkill(baseBt.m_nTryGunSklIdx);
                    return true;
                }
            }
            else if (m_Pro.curMP >= m_Pro.m_Mp)
            {
                UIBattleMain.Instance().Skill(baseRs.m_UIButton);
                return true;
            }
        }
        if (baseBt.AutoFight)
        {
            if (m_Pro.curMP >= m_Pro.m_Mp)
            {
                return UIBattleMain.Instance().Skill(baseRs.m_UIButton);
            }
            if (StateController.Instance.isRageFull())
            {
                if (m_Pro.heroID == 1 || m_Pro.heroID == 2)
                {
                    return UIBattleMain.Instance().gunSkill(-1);
                }
            }
        }
        return false;
    }

    public void OnSelfCreateCombEff(GameObject eff)
    {
        if (m_OwnCombEffs == null)
        {
            m_OwnCombEffs = new List<GameObject>();
        }
        m_OwnCombEffs.Add(eff);
    }

    /// <summary>
    /// Destroys every owned effect and empties the list.
    /// </summary>
    public void DelAllOwnCombEff()
    {
        if (m_OwnCombEffs == null)
        {
            return;
        }
        for (int i = 0; i < m_OwnCombEffs.Count; i++)
        {
            if (m_OwnCombEffs[i] != null)
            {
                GameObject.Destroy(m_OwnCombEffs[i]);
            }
            m_OwnCombEffs[i] = null;
        }
        m_OwnCombEffs.Clear();
    }

    /// <summary>
    /// Locking is two-stage. An active skill still singing first gets a cast lock that lets it keep
    /// animating until it reaches cast. A second call, or any other case, fully locks the unit,
    /// freezing effects and animation and making myUpdate skip the AI.
    /// </summary>
    public void Lock()
    {
        if (eLockType == CharLockType.eLT_Locked)
        {
            return;
        }
        if (m_SkillState.skltype == 3 && m_SkillState.state == SkillState.SS_Sing && eLockType != CharLockType.eLT_SkillCastLock)
        {
            eLockType = CharLockType.eLT_SkillCastLock;
        }
        else
        {
            eLockType = CharLockType.eLT_Locked;
        }
        if (eLockType != CharLockType.eLT_Locked)
        {
            return;
        }
        OnPausedSameEffect();
        LockAnimation(true);
    }

    /// <summary>
    /// Sets every clip speed to 0, or to 1 on release, whatever speed it had before.
    /// </summary>
    private void LockAnimation(bool bLock)
    {
        Animation animi = getAnimation();
        if (animi == null)
        {
            return;
        }
        foreach (AnimationState ani in animi)
        {
            animi[ani.name].speed = bLock ? 0 : 1;
        }
    }

    /// <summary>
    /// Clears any lock, but restores effects and animation only after a full lock, since the cast
    /// lock froze nothing.
    /// </summary>
    public void Unlock()
    {
        bool wasLocked = eLockType == CharLockType.eLT_Locked;
        eLockType = CharLockType.eLT_UnLocked;
        if (!wasLocked)
        {
            return;
        }
        OnPlaySameEffect();
        LockAnimation(false);
    }

    /// <summary>
    /// Darkening puts the model on the player layer. Undarkening uses the SkillCamera layer while
    /// the skill camera is active, and the player layer otherwise.
    /// </summary>
    public void setDark(bool dark)
    {
        GameObject modifyObj = gameObject;
        if (null != m_Model)
        {
            modifyObj = m_Model.gameObject;
        }
        if (dark)
        {
            ObjectManager.OnModificationLayer(modifyObj, LayerMask.NameToLayer("player"));
        }
        else
        {
            if (null != baseBt.m_SkillCamera && baseBt.m_SkillCamera.camera.gameObject.activeSelf)
            {
                ObjectManager.OnModificationLayer(modifyObj, LayerMask.NameToLayer("SkillCamera"));
            }
            else
            {
                ObjectManager.OnModificationLayer(modifyObj, LayerMask.NameToLayer("player"));
            }
        }
        IsDarked = dark;
    }

    /// <summary>
    /// Bounces one colour channel between the bounds at m_fAnimFoward per second and applies it
    /// only to materials using the MatCap/Detail Outlined shader. With m_byClrIdx at 0, as
    /// setOutlineAnim leaves it, the animated value is m_aryRBG[2], which feeds the colour's green.
    /// </summary>
    private void updateOutlineAnim(float dt)
    {
        if (null == m_Model)
        {
            return;
        }
        byte idx0 = m_aryAnimIdxs[m_byClrIdx];
        m_aryRBG[idx0] += dt * m_fAnimFoward;
        if (m_aryRBG[idx0] < m_fInitMin)
        {
            m_aryRBG[idx0] = m_fInitMin;
            m_fAnimFoward = -m_fAnimFoward;
        }
        else if (m_aryRBG[idx0] > m_fInitMax)
        {
            m_aryRBG[idx0] = m_fInitMax;
            m_fAnimFoward = -m_fAnimFoward;
        }
        Color newClr = new Color(m_aryRBG[0], m_aryRBG[2], m_aryRBG[1]);
        foreach (GameObject goPart in renderObject)
        {
            if (goPart != null)
            {
                Shader sd0 = goPart.renderer.material.shader;
                if (sd0.name != "MatCap/Detail Outlined")
                {
                    continue;
                }
                goPart.renderer.material.SetColor("_OutlineColor", newClr);
            }
        }
    }

    /// <summary>
    /// Bounds within 0.1 of each other turn the effect off and restore the normal shader. For
    /// example, fmin 0.2 and fmax 1 keep red at 1 and blue at 0.2 while green bounces between 0.2
    /// and 1, 0.4 s per sweep. With no delay one step is applied at once.
    /// </summary>
    public void setOutlineAnim(float fmin, float fmax, float delay = 0f)
    {
        if (Mathf.Abs(fmin - fmax) < 0.1f)
        {
            m_bOutlineAnim = false;
            switch2NormalShader();
            return;
        }
        switch2OutlineAnimShader();
        m_bOutlineAnim      = true;
        m_aryRBG[0]         = fmax;
        m_aryRBG[1]         = fmin;
        m_aryRBG[2]         = fmin;
        m_fInitMax          = fmax;
        m_fInitMin          = fmin;
        m_fAnimFoward       = 2f;
        m_byClrIdx          = 0;
        if (delay < 1.401298E-45f)
        {
            updateOutlineAnim(0.1f);
        }
    }

    public void setDropitemIdx(byte idx0, byte idx1)
    {
        m_byDropIdxBegin = idx0;
        m_byDropIdxEnd   = idx1;
    }

    /// <summary>
    /// Inclusive count. For example, 2 to 4 gives 3, and an end below the begin gives 0.
    /// </summary>
    public byte getDropitemCount()
    {
        if (m_byDropIdxEnd < m_byDropIdxBegin)
        {
            return 0;
        }
        return (byte)(m_byDropIdxEnd - m_byDropIdxBegin + 1);
    }

    /// <summary>
    /// Shows or hides each render part of the model.
    /// </summary>
    public void showRender(bool show = true)
    {
        List<GameObject> clonesList0 = renderObject;
        if (clonesList0 == null)
        {
            return;
        }
        foreach (GameObject go0 in clonesList0)
        {
            if (go0)
            {
                go0.SetActive(show);
            }
        }
    }

    /// <summary>
    /// Ice freezes animation, turns off hit blush and tints the model. Clearing it restores
    /// animation and the main colour.
    /// </summary>
    public void showIceState(bool bIce)
    {
        LockAnimation(bIce);
        if (bIce)
        {
            HitBlush hb0 = GetComponent<HitBlush>();
            if(null != hb0) hb0.enabled=false;
        }
        if (bIce)
        {
            setRenderColor(new Color(0.07450981f, 0.5254902f, 0.6745098f, 1f));
            return;
        }
        setRenderColor(m_mainColor);
    }

    private void setRenderColor(Color color)
    {
        if (renderObject == null)
        {
            return;
        }
        foreach (GameObject part in renderObject)
        {
            if (part != null)
            {
                foreach (Material mtrl in part.renderer.materials)
                {
                    mtrl.color = color;
                }
            }
        }
    }

    /// <summary>
    /// Releases the model and its art. It keeps them while the team list has fewer than 5 entries,
    /// or for the main hero when myTeam's value is 0. In PVP, once no living enemy shares the hero
    /// id, that hero's born skill resources are unloaded. On the low memory level unused assets are
    /// purged.
    /// </summary>
    public void freeRes()
    {
        List<BaseUnitAI> tm = getTeamateList();
        if (tm.Count < 5 || (int)this.myTeam == 0 && m_Pro.heroID == Data_HeroProperty.MainHeroID)
        {
            return;
        }
        if (null != m_Model)
        {
            UnityEngine.Object.Destroy(m_Model);
            m_Model = null;
        }
        Game.ResourceManager.Instance.UnLoadGeneralArtRes(m_Pro.heroUnitName);
        clearSkillEffects(true);

        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP && !hasAliveEnemy(m_Pro.heroID))
        {
            CData_Hero_Element table0 = CData_Hero.GetInstance().GetValue_ByID(m_Pro.heroID);
            if (!table0.GetError())
            {
                int cnt0 = table0.m_BornSkill.Length;
                for (int idx0 = 0; idx0 < cnt0; idx0++)
                {
                    Game.ResourceManager.Instance.unLoadSkillResByID(table0.m_BornSkill[idx0]);
                }
            }
        }
        if (PreformanceStrategy.Instance.memoryPreformanceLv == ePreformanceLv.PrefLvLow)
        {
            Resources.UnloadUnusedAssets();
        }
    }
}
