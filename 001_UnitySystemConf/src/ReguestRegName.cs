/// <summary>
/// 改名/注册名字的服务器返回码 (同 GameAllEx.RegistName_ReceiveEvent)
/// </summary>
internal enum ReguestRegName
{
    /// <summary>
    /// Server return codes that must match the server; codes 3 to 999 have no member.
    /// </summary>
    RegSucceed = 0,                     //成功
    RegNameIllegal_Length = 1,          //名字长度错误
    RegNameIllegal_Moneynotenough = 2,  //元宝不足
    RegNameIllegal_Repeat = 1000,       //名字已存在
    RegNameIllegal_Syntax = 1001,       //名字非法
    RegSystemErr = 1002,                //系统内部错误
    RegTimeOut = 1003,                  //超时错误
    RegMinLenth = 1004,                 //名字不符合规则
}
