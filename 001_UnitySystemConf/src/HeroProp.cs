/*
 * Holds a hero's runtime stats (HP, consumed HP, MP, level, exp, star, main skill) and reads its
 * static data from the hero config table by id on every access. GetAllSkill builds SkillInfo from
 * the config's born skills. SkillInfo is keyed first by born skill id and then by each skill id in
 * that skill's chain. Clone produces a new HeroProp that carries the id and the progression
 * values.
 */
using System.Collections.Generic;

/// <summary>
/// 武将属性
/// </summary>
class HeroProp : UnitProp
{
    private int id;

    /// <summary>
    /// Nothing is cached: each read looks the id up again. An instance made with the parameterless
    /// constructor keeps id 0, so it looks up id 0.
    /// </summary>
    public CData_Hero_Element Config
    {
        get
        {
            return CData_Hero.GetInstance().GetValue_ByID(id);
        }
    }

    public int[] BornSkill
    {
        get
        {
            return Config.m_BornSkill;
        }
    }

    /// <summary>
    /// 所有的技能id
    /// </summary>
    Dictionary<int, Dictionary<int, CData_Skill_Element>> skillInfo = new Dictionary<int, Dictionary<int, CData_Skill_Element>>();
    public Dictionary<int, Dictionary<int, CData_Skill_Element>> SkillInfo
    {
        get { return skillInfo; }
    }

    public HeroProp()
    {
    }

    public HeroProp(int heroId)
    {
        this.id = heroId;
    }

    /// <summary>
    /// Follows each born skill's chain through m_SkillActive[0] until 0, storing each skill of
    /// the chain in skillInfo under its born skill id.
    /// </summary>
    protected override void GetAllSkill()
    {
        // Clearing first means a rebuild replaces the earlier chains instead of adding to them.
        skillInfo.Clear();
        for (int i = 0; i < BornSkill.Length; i++)
        {
            int end = BornSkill[i];
            Dictionary<int, CData_Skill_Element> chain = new Dictionary<int, CData_Skill_Element>();
            // The chain is stored before it is filled, so a born skill id of 0 still gets an
            // entry, holding an empty dictionary. Example: born skill 101 whose m_SkillActive[0]
            // is 102, and 102's is 0, gives skillInfo[101] = {101, 102}.
            skillInfo[BornSkill[i]] = chain;
            while (end != 0)
            {
                CData_Skill_Element sen = CData_Skill.GetInstance().GetValue_BySkillID(end);
                chain[end] = sen;
                end = sen.m_SkillActive[0];
            }
        }
    }

    public override int ID
    {
        get { return id; }
    }

    private int curhp;
    public override int CurHP
    {
        get { return curhp; }
        set { curhp = value; }
    }

    private int consumehp;
    public override int ConsumeHP
    {
        get { return consumehp; }
        set { consumehp = value; }
    }



    private int curmp;
    public override int CurMP
    {
        get
        {
            return curmp;
        }
        set
        {
            curmp = value;
        }
    }


    private bool dead;
    public override bool Dead
    {
        // A hero at 0 HP or below is dead. Reading this also updates the dead field that Clone
        // copies.
        get { return (dead = CurHP <= 0); }
    }

    private int level;
    public override int Level
    {
        get { return level; }
        set { level = value; }
    }

    private int mainSkill;
    public override int MainSkill
    {
        get { return mainSkill; }
        set { mainSkill = value; }
    }

    private int exp;
    public override int Exp
    {
        get { return exp; }
        set { exp = value; }
    }

    private int star;
    public override int Star
    {
        get
        {
            return star;
        }
        set
        {
            star = value;
        }
    }


    /// <summary>
    /// Copies id, level, exp, star and the stored dead flag. HP, consumed HP and MP start at 0,
    /// mainSkill keeps its default 0 and SkillInfo starts empty.
    /// </summary>
    public override UnitProp Clone()
    {
        HeroProp hp = new HeroProp();
        hp.id = this.id;
        hp.curhp = 0;
        hp.consumehp = 0;
        hp.curmp = 0;
        hp.dead = this.dead;
        hp.level = this.level;
        hp.exp = this.exp;
        hp.star = this.star;
        return hp;
    }
}
