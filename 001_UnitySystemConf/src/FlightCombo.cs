/*
 * Keeps a shared list of combo UI objects and the per-combo statistics in EctypeCondition.
 * CreatComboUI raises the running count, lifetime total and best chain for the family the combo
 * type belongs to. DeleteCombo destroys the oldest list entry.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 连击统计
/// </summary>
public class FlightCombo
{
    public List<GameObject> m_comboUI = new List<GameObject>();

    //上限
    public int m_maxCount = 3;

    public Transform m_orgPosGo;

    private static FlightCombo cInstance;

    public static FlightCombo Instance()
    {
        if (cInstance == null)
            cInstance = new FlightCombo();

        return cInstance;
    }

    public void CreatComboUI(int id, GameObject player, GameObject enemy, FlightComboShow.ComboType comboType)
    {
        if(player == null)
        {
            return;
        }

		// Flight and sky hit, crane and crane hit, and break down and break hit each share one
		// counter set, while none changes nothing. For example, with a current count of 2 and a
		// max of 2, a flight combo leaves count 3, max 3 and the total one higher.
		switch(comboType)
		{
			// 飞：连击特效
			case FlightComboShow.ComboType.flight:
			case FlightComboShow.ComboType.skyHit:
				{
					EctypeCondition.s_FloatCombTotalCount++;
					EctypeCondition.s_FloatCombCount++;
					if (EctypeCondition.s_FloatCombMaxCount < EctypeCondition.s_FloatCombCount)
					{
						EctypeCondition.s_FloatCombMaxCount = EctypeCondition.s_FloatCombCount;
					}
				}
				break;
				// 仙鹤：连击特效
			case FlightComboShow.ComboType.crane:
			case FlightComboShow.ComboType.craneHit:
				{
					EctypeCondition.s_DDaCombTotalCount++;
					EctypeCondition.s_DDaCombCount++;
					if (EctypeCondition.s_DDaCombMaxCount < EctypeCondition.s_DDaCombCount)
					{
						EctypeCondition.s_DDaCombMaxCount = EctypeCondition.s_DDaCombCount;
					}
				}
				break;
				// 击落：连击特效
			case FlightComboShow.ComboType.breakDown:
			case FlightComboShow.ComboType.breakHit:
				{
					EctypeCondition.s_HitDCombTotalCount++;
					EctypeCondition.s_HitDCombCount++;
					if (EctypeCondition.s_HitDCombMaxCount < EctypeCondition.s_HitDCombCount)
					{
						EctypeCondition.s_HitDCombMaxCount = EctypeCondition.s_HitDCombCount;
					}
				}
				break;
		}

    }

    public void DeleteCombo()
    {
        // Removal is from the front, so entries leave in first-in, first-out order.
        if( m_comboUI.Count <= 0 )
            return;
        UnityEngine.Object.Destroy(m_comboUI[0]);
        m_comboUI.RemoveAt(0);
    }
}
