/// <summary>
/// 统计事件的状态序号(SdkConector.GetAdustState/SetAdustState), 与 adjustToken 序号一致
/// </summary>
internal enum EADJUSTSTATE
{
    ADJUST_STATE_CHOOSEROLE = 1,    //选择角色
}
