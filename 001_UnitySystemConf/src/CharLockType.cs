/// <summary>
/// Unnumbered members take 0, 1 and 2 in declaration order, so eLT_UnLocked is the default;
/// inserting a member renumbers the ones after it.
/// </summary>
public enum CharLockType        // 战斗中角色移动锁类型
{
    eLT_UnLocked,               // 可移   
    eLT_SkillCastLock,          // 技能锁
    eLT_Locked                  // 禁止移动锁 
}
