/*
 * Tracks one character's combat state: lists of active StateBase effects, immunity and restriction
 * flags, and the link between its MP and its on-screen skill button. Start binds the button
 * through the battle UI, and Init resets the state list and caches HeroProperty and BetterMain.
 * myUpdate passes a time step to AddMPTimer only while the fight is running, unlocked and
 * unpaused, and only while the hero has HP. When MP reaches its cap, AddMPTimer enables the
 * button, may start guidance and a button effect, and disables this component. DeleteState and
 * DistroyEffect clear ultimate-skill states and the button effects.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleStates : MonoBehaviour
{
    //实体状态
    public List<StateBase> stateList = new List<StateBase>(); //保存技能释放后的状态
    public Dictionary<int, int> specials = new Dictionary<int, int>();
    [HideInInspector]
    public List<StateBase> HaloInfo = new List<StateBase>(); //光环状态
    [HideInInspector]
    public List<StateBase> phyReboundList = new List<StateBase>(); //物理反弹列表
    [HideInInspector]
    public List<StateBase> magReboundList = new List<StateBase>(); //法术反弹列表
    public List<StateBase> state_14_Auto = new List<StateBase>(); //自动出现状态
    public bool effectIsFirst = true; //释放的技能只影响第一次碰到的对手
    public float saveHurt; //保存受到的总伤害用于反弹反伤等
    public int hitTotalValue; //多次攻击的情况下保存总伤害
    public bool isplayer; //是否为玩家控制的角色
    public bool isMoving; //是否在移动
    public bool isIce; //是否冰冻
    public bool isSavingHurt; //是否保护伤害，如反弹，反伤之类
    public bool haveProtect; //是否有护罩，如吸收伤害之类
    public bool isFlight; //是否腾空
    public bool isFlightPause; //是否腾空暂停
    public bool phyNullity; //是否免疫物理攻击
    public bool magNullity; //是否免疫法术攻击
    public bool moveNullity; //是否免疫减速
    public bool controlNulity; //是否免疫控制
    public bool changeProNulity; //是否免疫改变属性
    public bool stateNulity; //是否免疫禁锢，如眩晕定身等
    public bool canotMoving; //不可移动
    public bool canotNurmalAtt; //不可普通攻击
    public bool canotSkill; //不可释放技能
    public bool canotBeTarget; //不可选为目标
    public bool canotShowModel; //不可显示模型（显示影子）

    public HeroProperty m_HeroProperty; //角色属性
    public Vector3 savePos = Vector3.zero; //用于瞬移lastTime计算移动距离

    //技能相关
    public GameObject gameRun;
    public List<Vector3> haveHalo = new List<Vector3>(); //光环列表


    //UI

    public GameObject m_UIButton = null;
    public Transform m_effPos = null;
    public BetterMain m_BetterMain = null;
    public GameObject m_effect_1 = null;
    public GameObject m_effect_2 = null;
    /// <summary>
    /// Set true once MP reaches m_Mp and cleared when MP is back at 0 while a button is bound; it
    /// is read only through GetCanCastSkill.
    /// </summary>
    bool canCastSkill = false;

    public float m_AllHurtNum;//记录受到的总体伤害

    private void SetCanCastSkill(bool gFlag)
    {
        canCastSkill = gFlag;
    }
    private bool GetCanCastSkill()
    {
        return canCastSkill;
    }
    /// <summary>
    /// 清除大招带出的状态
    /// </summary>
    public void DeleteState()
    {
        // States are collected first and their times are zeroed in a second pass, so only matching
        // states are changed.
        List<StateBase> bb = new List<StateBase>();
        for (int i = 0; i < stateList.Count; i++)
        {
            // For example, a state with effectID 3 and chanTatolTime 2.5 is collected, its self
            // effects are hidden and then its time is set to 0; a state with effectID 10 or a time
            // of -1 is left as it is.
            if (stateList[i].effectID != 10 && stateList[i].chanTatolTime >= 0)//non-dotEffect
            {
                bb.Add(stateList[i]);
                //清除自身状态特效
                for (int ii = 0; ii < stateList[i].keepEffobj.Count; ii++)
                {
                    GameObject effobj = stateList[i].keepEffobj[ii];
                    if (effobj != null)
                    {
                        effobj.SetActive(false);
                    }
                }
                stateList[i].keepEffobj.Clear();
            }
        }
        for (int j = 0; j < bb.Count; j++)
        {
            bb[j].chanTatolTime = 0;
        }
        
	    // This also resets effectIsFirst to true.
	    DistroyEffect();

    }

    //更新大招UI显示以及MP自增属性
    public void AddMPTimer(float dt)
    {
        // Fetched lazily in case Init has not run on this object.
        if (m_HeroProperty == null)
        {
            m_HeroProperty = this.gameObject.GetComponent<HeroProperty>();
        }
        // Full-MP branch: with curMP 100 and m_Mp 100, the button collider is enabled and the
        // skill becomes castable.
        if (m_HeroProperty.curMP >= m_HeroProperty.m_Mp)
        {
            if (m_UIButton != null)
            {
                m_UIButton.collider.enabled = true;
                if(isplayer)
                {
                    CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(m_HeroProperty.heroID);
                    if(element.GetError() == false)
                    {
						// Guidance starts only for a positive step that the current guide id has
						// not passed.
						int step = CTutorial.CheckBattleGuide(CTutorial.TutorialFightOp.FOP_SkillBtn , m_HeroProperty.heroID , element.m_UseSkill);
						if(step > 0 && CTutorial.GetGuideId() <= step)
							CTutorial.StartGuide(step , CTutorial.GetStepId() , m_BetterMain);
                    }

					// The button effect is skipped at the low performance level.
					bool _pller = PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.PERFLEVEL_LOW;
					if( ! _pller)
						UIBattleMain.Instance().ShowButtonEffect(this);
                }
            }
            SetCanCastSkill(true);
            if (m_UIButton != null)
            {
                // Once MP is full and a button is bound, this component disables itself and the UI
                // refreshes that button's state.
                this.enabled = false;
                UIBattleMain.Instance().CheckSkillBtnState(m_UIButton);
            }
        }
        else if (m_HeroProperty.curMP == 0)
        {
            // The flag is cleared only when MP is exactly 0; in-between values keep it.
            if (m_UIButton != null && GetCanCastSkill())
            {
                SetCanCastSkill(false);
            }
            if (isplayer)
            {
                DistroyEffect();
            }
        }
        // Growth is applied on every call, after the checks and also at full MP, and is not
        // clamped here; m_MpTimeGrowth 5 with dt 0.02 adds 0.1.
        m_HeroProperty.curMP += m_HeroProperty.m_MpTimeGrowth * dt;
    }

    public void DistroyEffect()
    {
        //dispose UI effect on skillButton.
        if(m_effect_1 != null)
        {
            // m_effect_1 is destroyed, while m_effect_2 is only hidden.
            GameObject.Destroy(m_effect_1);
        }
        if(m_effect_2 != null)
        {
            m_effect_2.SetActive(false);
        }
        effectIsFirst = true;
    }

    public void Init(BetterMain bm)
    {
        // Replaces the list, so any states added earlier are dropped.
        stateList = new List<StateBase>();
        m_HeroProperty = this.GetComponent<HeroProperty>();

        m_BetterMain = bm;

        m_AllHurtNum = 0;
    }
    public void Start()
    {
        //init skill button
        BaseUnitAI ownerAI = this.gameObject.GetComponent<BaseUnitAI>();
        // Bench units get no skill button.
        if (!ownerAI.IsBench)
        {
            int buttonIndex = UIBattleMain.Instance().GetButton(this.gameObject);
            // A negative index means the UI has no button for this object.
            if (buttonIndex >= 0)
            {
                m_UIButton = UIBattleMain.Instance().m_heroButton[buttonIndex];
                return;
            }
            //为了避免宝箱状态的人物找不到button
            HeroProperty property = this.gameObject.GetComponent<HeroProperty>();
            if(null!=property)
            {
                // Fallback: heroes with ID 1 or 2 take the last button in the list.
                if(property.heroID==1 || property.heroID == 2)
                {
                    GameObject[] buttonlist = UIBattleMain.Instance().m_heroButton;
                    if(buttonlist.Length>0)
                    {
                        m_UIButton = UIBattleMain.Instance().m_heroButton[buttonlist.Length-1];
                    }
                }
            }
        }        
    }
    //计算mp自增属性
    public void myUpdate(float dt)
    {
        // Returns silently before Init, or once the hero has no HP left.
        if (m_HeroProperty == null || m_BetterMain == null)
            return;
        if (m_HeroProperty.curHP <= 0)
            return ;
        if (m_BetterMain.m_Fighting && !m_BetterMain.isLockScr()&&!m_BetterMain.m_bAllPauseAI)
        {
            AddMPTimer(dt);
        }
    }
}
