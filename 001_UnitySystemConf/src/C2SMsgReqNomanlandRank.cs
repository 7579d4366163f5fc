/*
 * Outgoing message whose only payload is the m_bBaseInfo flag, written as one bool; UnSerialize
 * reads nothing back.
 */
#region Using System Libraries

#endregion

class C2SMsgReqNomanlandRank : Wrapper
{
    public bool m_bBaseInfo;
#region implemented abstract members of Wrapper

    public override void Serialize(Packet pack)
    {
        pack.PutBool(m_bBaseInfo);
    }

    public override void UnSerialize(Packet pack)
    {
    }
#endregion
}
