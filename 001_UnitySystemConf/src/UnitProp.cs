/// <summary>
/// Defines the shared contract for unit stats. Subclasses must supply the id, HP, consumed HP,
/// death, level, Clone and skill collection. MP, main skill, exp and star are plain overridable
/// auto-properties.
/// </summary>
abstract class UnitProp
{
    public abstract int ID { get; }
    public abstract int CurHP { get; set; }
    public virtual int CurMP { get; set; }
    public abstract int ConsumeHP { get; set; }//这个怪物能被攻击的最大值
    public virtual int MainSkill { get; set; }

    public abstract bool Dead { get; }

    public abstract int Level { get; set; }
    public virtual int Exp { get; set; }
    public virtual int Star { get; set; }

    public abstract UnitProp Clone();

    protected abstract void GetAllSkill();
}
