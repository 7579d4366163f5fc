/*
 * Enumerates hurt kinds numbered 1 to 5, with none as 0.
 */
using UnityEngine;

public enum MonsterBeHurtType
{
	none = 0,
	type1 = 1,
	type2 = 2,
	type3 = 3,
	type4 = 4,
	type5 = 5,
}
