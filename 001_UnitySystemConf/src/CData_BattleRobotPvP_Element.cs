/*
 * Holds one record of integer and integer-array fields and converts it to and from a Packet.
 * UnSerialize and Serialize use the same field order, and that order alone defines the binary
 * layout.
 */
using UnityEngine;
   public class CData_BattleRobotPvP_Element
{
public int m_TempleID;
public int m_TeamID;
public int m_HeroID;
public int m_AccountLv;
public int m_HeroLevel;
public int[] m_HeroQuality;
public int m_HeroState;
public int[] m_Equip;
public int[] m_GridLevel;
public int[] m_SkillLevel;
public int[] m_Treasure;
public int[] m_Relation;
public int[] m_suitcharm;
public int m_Lord;
public int[] m_NameID;
public int[] m_FrameID;
public int[] m_PetID;
public int m_PetLv;
public int m_PetAuraLv;
public int[] m_GunID;
public int m_GunLv;
public int m_GunAuraLv;
public int[] m_AlternateHeroID;
public int m_AlternateHeroAttTemple;
public int m_StandardPower;
public bool GetError()
{
 return m_bError;
}
public void SetError(bool bError)
{
 m_bError = bError;
}
/// <summary>
/// Scalars use GetInt and arrays use GetIntAry1; the record has no field tags, so a mismatch of
/// kind or order at one position misreads every field after it.
/// </summary>
public void UnSerialize(Packet sPack)
{
 m_TempleID = sPack.GetInt();
 m_TeamID = sPack.GetInt();
 m_HeroID = sPack.GetInt();
 m_AccountLv = sPack.GetInt();
 m_HeroLevel = sPack.GetInt();
 m_HeroQuality = sPack.GetIntAry1();
 m_HeroState = sPack.GetInt();
 m_Equip = sPack.GetIntAry1();
 m_GridLevel = sPack.GetIntAry1();
 m_SkillLevel = sPack.GetIntAry1();
 m_Treasure = sPack.GetIntAry1();
 m_Relation = sPack.GetIntAry1();
 m_suitcharm = sPack.GetIntAry1();
 m_Lord = sPack.GetInt();
 m_NameID = sPack.GetIntAry1();
 m_FrameID = sPack.GetIntAry1();
 m_PetID = sPack.GetIntAry1();
 m_PetLv = sPack.GetInt();
 m_PetAuraLv = sPack.GetInt();
 m_GunID = sPack.GetIntAry1();
 m_GunLv = sPack.GetInt();
 m_GunAuraLv = sPack.GetInt();
 m_AlternateHeroID = sPack.GetIntAry1();
 m_AlternateHeroAttTemple = sPack.GetInt();
 m_StandardPower = sPack.GetInt();
}
/// <summary>
/// Mirrors UnSerialize position for position, with PutIntAry1 wherever UnSerialize calls
/// GetIntAry1.
/// </summary>
public void Serialize(ref Packet sPack)
{
 sPack.PutInt(m_TempleID);
 sPack.PutInt(m_TeamID);
 sPack.PutInt(m_HeroID);
 sPack.PutInt(m_AccountLv);
 sPack.PutInt(m_HeroLevel);
 sPack.PutIntAry1(m_HeroQuality);
 sPack.PutInt(m_HeroState);
 sPack.PutIntAry1(m_Equip);
 sPack.PutIntAry1(m_GridLevel);
 sPack.PutIntAry1(m_SkillLevel);
 sPack.PutIntAry1(m_Treasure);
 sPack.PutIntAry1(m_Relation);
 sPack.PutIntAry1(m_suitcharm);
 sPack.PutInt(m_Lord);
 sPack.PutIntAry1(m_NameID);
 sPack.PutIntAry1(m_FrameID);
 sPack.PutIntAry1(m_PetID);
 sPack.PutInt(m_PetLv);
 sPack.PutInt(m_PetAuraLv);
 sPack.PutIntAry1(m_GunID);
 sPack.PutInt(m_GunLv);
 sPack.PutInt(m_GunAuraLv);
 sPack.PutIntAry1(m_AlternateHeroID);
 sPack.PutInt(m_AlternateHeroAttTemple);
 sPack.PutInt(m_StandardPower);

}
    /// <summary>
    /// Starts true; SetError(false) marks the element as loaded, as the table loaders above do for
    /// their elements.
    /// </summary>
    public bool    m_bError = true;
};
