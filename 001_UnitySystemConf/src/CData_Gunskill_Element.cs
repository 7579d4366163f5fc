/*
 * Holds one gun skill row: localized names, skill and evolution ids, picture and model names, and
 * the model's position, rotation and scale. It is read from and written to a Packet in one fixed
 * order.
 */
using UnityEngine;
 
public class CData_Gunskill_Element 
{
public int m_GunID;
public string m_GunName;
public string m_EvolutionGunName;
public int m_GunskillID;
public int m_EvolutionLv;
public int m_EvolutionKillID;
public string m_GunPic;
public string m_GunModel;
public Vector3 m_GunModlePos;
public Vector3 m_GunModleRot;
public float m_GunModleScale;

	/// <summary>
	/// True until set otherwise, so GetError() can mark an element that was never filled from data.
	/// </summary>
	public bool m_bError = true;
    public bool GetError()
    {
		return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    /// <summary>
    /// The two names are replaced by their CLanguage.getLanStr text. Position and rotation are read
    /// as Vector3 values, and the order must match Serialize.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_GunID = sPack.GetInt();
        m_GunName = sPack.GetString();
        m_GunName = CLanguage.getLanStr(m_GunName);
        m_EvolutionGunName = sPack.GetString();
        m_EvolutionGunName = CLanguage.getLanStr(m_EvolutionGunName);
        m_GunskillID = sPack.GetInt();
        m_EvolutionLv = sPack.GetInt();
        m_EvolutionKillID = sPack.GetInt();
        m_GunPic = sPack.GetString();
        m_GunModel = sPack.GetString();
        m_GunModlePos = sPack.GetVector3();
        m_GunModleRot = sPack.GetVector3();
        m_GunModleScale = sPack.GetFloat();
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_GunID);
        sPack.PutStringNoZeroEnd(m_GunName);
        sPack.PutStringNoZeroEnd(m_EvolutionGunName);
        sPack.PutInt(m_GunskillID);
        sPack.PutInt(m_EvolutionLv);
        sPack.PutInt(m_EvolutionKillID);
        sPack.PutStringNoZeroEnd(m_GunPic);
        sPack.PutStringNoZeroEnd(m_GunModel);
        sPack.PutVector3(m_GunModlePos);
        sPack.PutVector3(m_GunModleRot);
        sPack.PutFloat(m_GunModleScale);
    }

}
