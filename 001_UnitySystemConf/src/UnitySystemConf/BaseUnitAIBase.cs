using UnityEngine;
using System;
using System.Collections.Generic;

namespace UnitySystemConf
{
    /// <summary>
    /// Base of every fighter (BaseUnitAI): its team, grid place, model and animation, the
    /// knock-up flight, and the state fields the battle code and the Lua scripts read and write.
    /// The model is a child of the unit, loaded by name in changeUnit.
    /// </summary>
    public class BaseUnitAIBase : MonoBehaviour
    {
        public enum TeamType
        {
            PlayerTeam = 0,
            EmenyTeam = 1,
            FriendTeam = 2,
        }

        // Clip names of the unit models.
        public const string UNIT_NORMAL_ANIMA = "fight_idle";
        public const string UNIT_ROTATION_ANIMA = "rotate";
        public const string UNIT_RUN_ANIMA = "run";
        public const string UNIT_WALK_ANIMA = "walk";
        public const string UNIT_CHASE_ANIMA = "chase";
        public const string UNIT_ATTACK_ANIMA = "attack";
        public const string UNIT_DEAD_ANIMA = "dead";
        public const string UNIT_BEATTACK_ANIMA = "beattack";
        public const string UNIT_SPECIALIDLE_ANIMA = "specialidle";
        public const string UNIT_FLYDOWN_ANIMA = "fly_down";
        public const string UNIT_FLYUP_ANIMA = "fly_up";
        public const string UNIT_FLYBEATTACK_ANIMA = "fly_beattack";
        public const string UNIT_FLYDOWNBLEND_ANIMA = "fly_downblend";
        public const string UNIT_BREAK_ANIMA = "break";
        public const string UNIT_BREAKDEAD_ANIMA = "break_dead";
        public const string UNIT_CITYIDLE_ANIMA = "city_idle";
        public const string UNIT_VERIGO_ANIMA = "vertigo";

        // Values of unit_statues.
        public const int UNIT_NORMAL = 0;
        public const int UNIT_ROTATION = 1;
        public const int UNIT_RUN = 2;
        public const int UNIT_CHASE = 3;
        public const int UNIT_ATTACK = 4;
        public const int UNIT_ATTACK_LOOP = 5;
        public const int UNIT_DEAD = 6;

        /// <summary>
        /// Width of one grid in world units.
        /// </summary>
        public static readonly double gameGrid = 0.3;

        // The knock-up flight: launch speed and fall, in world units per second.
        private const float c_FloatUpSpeed = 2.5f;
        private const float c_FloatGravity = 6f;

        public HeroProperty m_Pro;
        public RoleStates baseRs;
        public BetterMain baseBt;
        public BaseAttack baseAt;
        public BaseRole baseRole;
        public string role_se;
        public string rolegunsound;
        public int isRunSt;
        public bool isAttack;
        public int monstertype;
        public bool isOnceLife;
        public int posNum;
        public int unit_id;
        public bool isSkill;
        public bool isSkill_kill;
        public int unit_statues = UNIT_NORMAL;
        public List<GameObject> skill_eff_list = new List<GameObject>();
        public AudioSource se1;
        public AudioSource se2;
        public AudioSource se3;
        /// <summary>
        /// 0 on the ground, 1 rising, 2 falling.
        /// </summary>
        public int flystatue;
        public int player_pos;
        public int player_sort;
        public TeamType myTeam = TeamType.PlayerTeam;
        public List<GameObject> effSing = new List<GameObject>();
        public List<GameObject> effAttStopTemp = new List<GameObject>();
        public List<GameObject> loopEffAtt = new List<GameObject>();
        public List<GameObject> m_StartEffs = new List<GameObject>();
        public float closeCameraPX;
        public float closeCameraPY;
        public float closeCameraPZ;
        public float closeCameraRX;
        public float closeCameraRY;
        public float closeCameraRZ;
        public float closeCameraTime;
        public string cameraBk;
        public int attackType;
        public float currentGrid;
        public GameObject gbt;
        public GameObject tagob;
        public Vector3 player_forword;
        public bool isON = true;
        public bool isPaused;
        public bool isFightSt;
        public bool isTouchSkillState;
        public CharLockType eLockType = CharLockType.eLT_UnLocked;
        public float animation_time;
        public string animation_name;
        public float distanTp = float.MaxValue;
        public float offgird = float.MaxValue;
        /// <summary>
        /// Blend time of the animations in seconds; also how long a unit waits after its own attack
        /// before a hit clip may interrupt it.
        /// </summary>
        public float animi_xi = 0.2f;
        public bool isStartFrist;
        public bool isZhengDui;
        public GameObject bulletManager;
        public GameObject moveTaget;
        public GameObject ft1;
        public GameObject ft2;
        public GameObject ft3;
        public Color m_mainColor = Color.white;
        public int BornEffectID;
        public float BodyScale = 1f;
        public bool isGunSkill;
        public int GunSklIdx;

        protected GameObject m_Model;
        protected ObjectOption m_ObjOption;
        protected Quaternion m_DstRotation = Quaternion.identity;
        /// <summary>
        /// Set while the unit is knocked into the air; the AI waits until it lands.
        /// </summary>
        protected bool m_isRefresh;
        /// <summary>
        /// Offsets of the model's points (PosEff) from the unit's root, kept by calOrgBonePos.
        /// </summary>
        protected Vector3[] m_ptOgrBones = new Vector3[(int)PosEff.PosEff_Off];

        private GameObject m_Shadow;
        private Transform m_FollowEffBind;
        private float m_fFloatGroundY;
        private float m_fFloatSpeed;
        private bool m_bFloatPaused;
        private Dictionary<Material, Shader> m_NormalShaders = new Dictionary<Material, Shader>();
        private static Shader s_shaderOutline = null;
        private static Shader s_shaderDeath = null;

        /// <summary>
        /// The model's parts that render it; null while there is no model.
        /// </summary>
        public List<GameObject> renderObject
        {
            get
            {
                if (m_ObjOption == null)
                {
                    return null;
                }
                return m_ObjOption.renderObject;
            }
        }

        /// <summary>
        /// The model's shadow, when it has one.
        /// </summary>
        public GameObject shadow
        {
            get { return m_Shadow; }
        }

        /// <summary>
        /// The transform that turns to face the unit's way: the model, or the unit while it has none.
        /// </summary>
        public Transform RotTform
        {
            get
            {
                if (m_Model != null)
                {
                    return m_Model.transform;
                }
                return transform;
            }
        }

        /// <summary>
        /// A point under the unit that effects following the unit hang on.
        /// </summary>
        public Transform FollowEffBind
        {
            get
            {
                if (m_FollowEffBind == null)
                {
                    GameObject bind = new GameObject("FollowEffBind");
                    bind.transform.parent = transform;
                    bind.transform.localPosition = Vector3.zero;
                    m_FollowEffBind = bind.transform;
                }
                return m_FollowEffBind;
            }
        }

        public virtual void Init(BetterMain bm)
        {
            baseBt = bm;
            unit_statues = UNIT_NORMAL;
            isON = true;
            isPaused = false;
            m_isRefresh = false;
            flystatue = 0;
            m_DstRotation = RotTform.rotation;
        }

        public void Start()
        {
            GetUpGird();
        }

        /// <summary>
        /// Sets unit_statues to one of the UNIT_* state values; a dead unit stops running.
        /// </summary>
        public void SetStates(int st)
        {
            unit_statues = st;
            if (st == UNIT_DEAD)
            {
                isRunSt = 0;
                isAttack = false;
            }
        }

        /// <summary>
        /// The grid the unit stands on, from its x.
        /// </summary>
        public void GetUpGird()
        {
            currentGrid = transform.position.x / (float)gameGrid;
        }

        /// <summary>
        /// Faces the unit the way its team looks: players to the right, the others to the left.
        /// </summary>
        public void TrunSelf()
        {
            float y = (myTeam == TeamType.PlayerTeam) ? 90f : -90f;
            m_DstRotation = Quaternion.Euler(new Vector3(0f, y, 0f));
            RotTform.rotation = m_DstRotation;
        }

        /// <summary>
        /// Whether the unit is in the given state: for B_Action, whether the special effect with
        /// that key (StateLogic.Action, RoleStates.specials) holds it.
        /// </summary>
        protected bool isOwnState(int behavior, int action)
        {
            if (behavior != StateLogic.Behavior.B_Action || baseRs == null)
            {
                return false;
            }
            return baseRs.specials.ContainsKey(action);
        }

        /// <summary>
        /// Loads the model of that name, puts it under the unit at scale sc in place of the old one
        /// and keeps the way the old one faced. Returns the new model, or null when the model is
        /// not loaded.
        /// </summary>
        public GameObject changeUnit(string name, float sc = 1f)
        {
            GameObject prefab = Game.ResourceManager.Instance.TryGetResObj(name, null, null, true, true, ResMgr.Resource.UFResUseType.NPC) as GameObject;
            if (prefab == null)
            {
                ILog.Warn("changeUnit: model " + name + " is not loaded");
                return null;
            }
            Quaternion rot = RotTform.rotation;
            if (m_Model != null)
            {
                Destroy(m_Model);
            }
            m_Model = Instantiate(prefab) as GameObject;
            m_Model.name = name;
            m_Model.transform.parent = transform;
            m_Model.transform.localPosition = Vector3.zero;
            m_Model.transform.localScale = Vector3.one * sc;
            m_Model.transform.rotation = rot;
            m_ObjOption = m_Model.GetComponent<ObjectOption>();
            Transform shadowTransform = m_Model.transform.FindChild("Shadow");
            m_Shadow = (shadowTransform != null) ? shadowTransform.gameObject : null;
            keepNormalShaders();
            onModelChanged();
            return m_Model;
        }

        /// <summary>
        /// Called after a new model is in place.
        /// </summary>
        protected virtual void onModelChanged()
        {
        }

        public Animation getAnimation()
        {
            if (m_Model == null)
            {
                return null;
            }
            return m_Model.animation;
        }

        /// <summary>
        /// The clip playing now, or null.
        /// </summary>
        public AnimationState getCurrentAniState()
        {
            Animation animi = getAnimation();
            if (animi == null)
            {
                return null;
            }
            foreach (AnimationState state in animi)
            {
                if (animi.IsPlaying(state.name))
                {
                    return state;
                }
            }
            return null;
        }

        public bool isPlayingAnim(string name)
        {
            Animation animi = getAnimation();
            return animi != null && animi.IsPlaying(name);
        }

        /// <summary>
        /// Blends to the clip with the given wrap mode; false when the model has no such clip.
        /// </summary>
        public bool playAnim(string name, WrapMode mode)
        {
            Animation animi = getAnimation();
            if (animi == null || animi[name] == null)
            {
                return false;
            }
            animi[name].wrapMode = mode;
            animi.CrossFade(name, animi_xi);
            return true;
        }

        /// <summary>
        /// Plays the effect prefab eff at the target, facing the way the unit faces, and keeps it
        /// with the skill's start effects.
        /// </summary>
        public GameObject StartEff_zhi(GameObject eff, GameObject target)
        {
            if (eff == null || target == null)
            {
                return null;
            }
            GameObject inst = Instantiate(eff, target.transform.position, RotTform.rotation) as GameObject;
            if (inst != null)
            {
                m_StartEffs.Add(inst);
            }
            return inst;
        }

        /// <summary>
        /// Prepares the knock-up flight: the unit is on the ground where it stands.
        /// </summary>
        protected void OnInitFloatingData()
        {
            m_fFloatGroundY = transform.position.y;
            m_fFloatSpeed = 0f;
            m_bFloatPaused = false;
            m_isRefresh = false;
            flystatue = 0;
        }

        /// <summary>
        /// The unit is knocked into the air (again, when it is already flying).
        /// </summary>
        public void OnFloatingEvent()
        {
            if (!m_isRefresh)
            {
                m_fFloatGroundY = transform.position.y;
            }
            m_isRefresh = true;
            m_bFloatPaused = false;
            m_fFloatSpeed = c_FloatUpSpeed;
            flystatue = 1;
            playFlyAnim(UNIT_FLYUP_ANIMA);
        }

        public bool isFloating()
        {
            return m_isRefresh;
        }

        /// <summary>
        /// One step of the flight: up, then down, until the unit is back on the ground.
        /// </summary>
        protected void OnFloatingRefresh(float dt)
        {
            if (m_bFloatPaused || flystatue == 0)
            {
                return;
            }
            Vector3 pos = transform.position;
            pos.y += m_fFloatSpeed * dt;
            m_fFloatSpeed -= c_FloatGravity * dt;
            if (m_fFloatSpeed < 0f && flystatue == 1)
            {
                flystatue = 2;
                playFlyAnim(UNIT_FLYDOWN_ANIMA);
            }
            if (pos.y <= m_fFloatGroundY)
            {
                pos.y = m_fFloatGroundY;
                m_fFloatSpeed = 0f;
                flystatue = 0;
            }
            transform.position = pos;
        }

        /// <summary>
        /// The flight stops where it is (flight pause).
        /// </summary>
        public void OnPausedStart()
        {
            m_bFloatPaused = true;
        }

        public void OnPausedEnd()
        {
            m_bFloatPaused = false;
        }

        /// <summary>
        /// The flight is over: the unit stands on the ground again.
        /// </summary>
        public void OnFlyEnd()
        {
            if (m_isRefresh)
            {
                Vector3 pos = transform.position;
                pos.y = m_fFloatGroundY;
                transform.position = pos;
            }
            m_isRefresh = false;
            m_bFloatPaused = false;
            m_fFloatSpeed = 0f;
            flystatue = 0;
        }

        private void playFlyAnim(string name)
        {
            Animation animi = getAnimation();
            if (animi == null || animi[name] == null)
            {
                return;
            }
            animi.Stop();
            animi[name].wrapMode = WrapMode.ClampForever;
            animi.Play(name);
        }

        /// <summary>
        /// Notes the shader of every part of the new model, and its colour as the main colour.
        /// </summary>
        private void keepNormalShaders()
        {
            m_NormalShaders.Clear();
            List<GameObject> parts = renderObject;
            if (parts == null)
            {
                return;
            }
            bool first = true;
            foreach (GameObject part in parts)
            {
                if (part == null || part.renderer == null)
                {
                    continue;
                }
                foreach (Material mtrl in part.renderer.materials)
                {
                    m_NormalShaders[mtrl] = mtrl.shader;
                    if (first)
                    {
                        m_mainColor = mtrl.color;
                        first = false;
                    }
                }
            }
        }

        private void setPartsShader(Shader shader)
        {
            List<GameObject> parts = renderObject;
            if (parts == null || shader == null)
            {
                return;
            }
            foreach (GameObject part in parts)
            {
                if (part == null || part.renderer == null)
                {
                    continue;
                }
                foreach (Material mtrl in part.renderer.materials)
                {
                    mtrl.shader = shader;
                }
            }
        }

        protected void switch2NormalShader()
        {
            foreach (KeyValuePair<Material, Shader> kv in m_NormalShaders)
            {
                if (kv.Key != null)
                {
                    kv.Key.shader = kv.Value;
                }
            }
        }

        /// <summary>
        /// The outline shader whose outline colour updateOutlineAnim animates.
        /// </summary>
        protected void switch2OutlineAnimShader()
        {
            if (s_shaderOutline == null)
            {
                s_shaderOutline = Shader.Find("MatCap/Detail Outlined");
            }
            setPartsShader(s_shaderOutline);
        }

        /// <summary>
        /// The dissolving shader of a dead body; its _Amount goes from 0 to 1.
        /// </summary>
        protected void switch2DeathShader()
        {
            if (s_shaderDeath == null)
            {
                s_shaderDeath = Shader.Find("Custom/Dissolve");
            }
            setPartsShader(s_shaderDeath);
        }
    }
}
