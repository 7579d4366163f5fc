/*
 * Holds one Vector3, the only value a level-up record carries.
 */
using UnityEngine;

/*升级数据*/
public struct LevelupData
{
    public Vector3 m_Vc3;
}
