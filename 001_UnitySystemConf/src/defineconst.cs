/*
 * Shared constants, plus one static StringBuilder of capacity 128 that callers can reuse.
 */
using UnityEngine;
using System.Text;

class defineconst 
{
	public const int g_nDiamondItemID = 50;
	
	public const float gameGrid = 0.3f;
	
	public static StringBuilder s_sbComFmt = new StringBuilder(128);
	
	public const string c_CrystalDeadEffectN = "UnionBattle_EndBoom";
	
}
