/*
 * Login request, send-only: Serialize writes the client version as a uint, then the user name and
 * password byte arrays.
 */
using ProtoCmd;

class C2SMsgLoginReq : Wrapper
{
	public uint m_uiClientVersion;
	public byte[] m_szUserName;	//当为号参设备是为设备ID	
	public byte[] m_szUserPwd;

	public C2SMsgLoginReq()
	{

	}


	public override void Serialize (Packet pack)
	{
		pack.PutUInt (m_uiClientVersion);
		pack.PutBytes(m_szUserName);
		pack.PutBytes(m_szUserPwd);

	}
	public override void UnSerialize (Packet pack)
	{
	}
};
