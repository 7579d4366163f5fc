/*
 * Holds a monster's runtime HP values and reads its static data, including born skills and level,
 * from the monster config table by id. GetAllSkill walks each born skill's chain through
 * m_SkillActive[0]. It appends every skill id and its config to two parallel lists, so index i of
 * AllSkillID matches index i of AllSkillCfg.
 */
using System.Collections.Generic;

class MonsterProp : UnitProp
{
    private int id;

    public CData_Monster_Element Config
    {
        get
        {
            return CData_Monster.GetInstance().GetValue_ByID(id);
        }
    }

    public int[] BornSkill
    {
        get { return Config.m_BornSkill; }
    }

    /// <summary>
    /// 所有的技能id
    /// </summary>
    List<int> allSkillID = new List<int>();
    public List<int> AllSkillID
    {
        get { return allSkillID; }
    }

    /// <summary>
    /// 所有的技能配置
    /// </summary>
    List<CData_Skill_Element> allSkillCfg = new List<CData_Skill_Element>();
    public List<CData_Skill_Element> AllSkillCfg
    {
        get
        {
            return allSkillCfg;
        }
    }

    public MonsterProp()
    {
    }

    public MonsterProp(int id)
    {
        this.id = id;
    }

    protected override void GetAllSkill()
    {
        for (int i = 0; i < BornSkill.Length; i++)
        {
            int id = BornSkill[i];
            //循环出技能
            while (id != 0)
            {
                // Example: born skill 201 whose m_SkillActive[0] is 202, and 202's is 0, adds 201
                // then 202 to AllSkillID, with their configs at the same indexes in AllSkillCfg.
                CData_Skill_Element cfg = CData_Skill.GetInstance().GetValue_BySkillID(id);
                allSkillID.Add(id);
                allSkillCfg.Add(cfg);

                //找后技能
                id = cfg.m_SkillActive[0];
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

    public override bool Dead
    {
        get
        {
            // HP of 0 or below counts as dead, so a new instance reads as dead until CurHP is set
            // above 0.
            if (CurHP <= 0)
                return true;
            else
                return false;
        }
    }

    private int level;
    public override int Level
    {
        get { return Config.m_Level; }
        set { level = value; }
    }

    public override UnitProp Clone()
    {
        // The copy carries only the id. Its HP values start at 0 and its skill lists start empty.
        return new MonsterProp(id);
    }
}
