/// <summary>
/// 技能状态。
/// </summary>
public enum SkillState
{
    /// <summary>
    /// Values run 0 to 7 in the listed order, and SS_Init is 0, so a default stSkillState starts in
    /// SS_Init.
    /// </summary>
    SS_Init = 0,
    SS_Sing = 1,
    SS_CastWait = 2,
    SS_Cast = 3,
    SS_Channel = 4,
    SS_WaitFnsh = 5,
    SS_Finish = 6,
    SS_Interupt = 7,
}

public struct stSkillState
{
    public SkillState state;
    public byte skltype;
    public byte mainskl;
    public byte subskl;
    public float ctrltm;
    public float fnshtm;
    public string str0;
    /// <summary>
    /// A default-initialized struct holds null here.
    /// </summary>
    public BulletBase bulfired;
    public byte chancount;
    public float chantime;
    public float ctrlchan;
    public float waitfnstm;
}
