using UnityEngine;

/// <summary>
/// Serializable so Unity can show and store states in lists set up in the inspector.
/// </summary>
[System.Serializable]
public class StateBase
{
    //状态管理类
    public int curEffLayer = 1;																	//当前状态层数
    /// <summary>
    /// Holds four slots, one per stat change that can later be undone.
    /// </summary>
    public float[] changeRecord = new float[4];													//属性变化记录
    public System.Collections.Generic.List<GameObject> hitEffobj=new System.Collections.Generic.List<GameObject>();	//施放后，对其他对象加载的特效
    public System.Collections.Generic.List<GameObject> keepEffobj=new System.Collections.Generic.List<GameObject>();	//施放后，对自己本身加载的特效
    public CData_effect_Element m_effectInfo;													//当前技能属性实例
    public int effectID;																		//当前技能ID
    public int effectLevel;																		//被的技能等级
    /// <summary>
    /// DeleteState ends a state by setting this to zero; states with a negative value are left
    /// alone there.
    /// </summary>
    public float chanTatolTime;																	//改变属性总时间
    public int chanIntTime;																		//改变属性间隔（间歇性的）
    public CData_Skill_Element m_skillInfo;														//当前技能属性实例
    public int CurEffExistTime;																	//当前技能已经存在时间
    public Vector3 origPos = Vector3.zero;														//原始位置
    public Vector3 targetPos = Vector3.zero;													//目的位置
    public float protect;																		//保护罩的跳过的数
    public HeroProperty player;																	//状态的释放者
    public HeroProperty enemy;																	//状态的受体（关联对象）
    public Transform movetarget;																//状态的目标（传送，转移目标）
    public Vector3 midTargetPos=Vector3.zero;												//瞬步中解决转角等的一个中间坐标点
    public float targetForward;																	//对象的正面朝向
    public int hurtValue;																		//伤害值
    public bool firstTarget = true;															//是否传送的第二阶段
    public GameObject hitSoundobj=null;															//是否需要加入攻击音效
    public Vector3 timeAdd=Vector3.zero;														//跳转的间隔每个间隔时间的增长量
    public Vector3 timeAdd2=Vector3.zero;
    public bool haveSame;																		//是否已经有相同状态，且已经已改变属性

    /// <summary>
    /// Only 0 and 1 are used.
    /// </summary>
    public int beCrit;																			//被暴击（0无暴击，1有暴击）

    public StateBase Clone()
    {
        // A shallow copy, so object references stay shared with the source; changeRecord is
        // given its own copy.
        StateBase me = (StateBase)this.MemberwiseClone();
        me.changeRecord = (float[])this.changeRecord.Clone();
        // Each clone gets its own fresh, empty effect lists, so clearing or hiding a clone's
        // effects leaves the source's alone.
        me.hitEffobj = new System.Collections.Generic.List<GameObject>();
        me.keepEffobj = new System.Collections.Generic.List<GameObject>();
        return me;
    }
}
