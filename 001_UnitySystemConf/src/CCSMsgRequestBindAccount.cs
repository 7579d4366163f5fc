/*
 * Request carrying two strings, the new user identity and then the token, written in that order.
 */
#region Using System Libraries

#endregion

//客户端请求绑定平台账号
public class CCSMsgRequestBindAccount : Wrapper
{
    public string m_strNewUserIdentity;
    public string m_strToken;
    public override void Serialize(Packet pack)
    {
        pack.PutString(m_strNewUserIdentity);
        pack.PutString(m_strToken);
    }

    public override void UnSerialize(Packet pack)
    {
        // 客户端无用
    }

}
